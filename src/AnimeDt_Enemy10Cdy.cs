using UnityEngine;

public class AnimeDt_Enemy10Cdy : MonoBehaviour {
}
