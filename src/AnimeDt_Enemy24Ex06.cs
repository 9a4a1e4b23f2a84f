using UnityEngine;

public class AnimeDt_Enemy24Ex06 : MonoBehaviour {
}
