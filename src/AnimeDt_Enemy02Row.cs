using UnityEngine;

public class AnimeDt_Enemy02Row : MonoBehaviour {
}
