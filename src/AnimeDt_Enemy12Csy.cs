using UnityEngine;

public class AnimeDt_Enemy12Csy : MonoBehaviour {
}
