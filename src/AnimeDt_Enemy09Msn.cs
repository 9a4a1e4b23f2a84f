using UnityEngine;

public class AnimeDt_Enemy09Msn : MonoBehaviour {
}
