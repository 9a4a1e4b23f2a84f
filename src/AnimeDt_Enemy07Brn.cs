using UnityEngine;

public class AnimeDt_Enemy07Brn : MonoBehaviour {
}
