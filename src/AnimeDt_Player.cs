using UnityEngine;

public class AnimeDt_Player : MonoBehaviour {
}
