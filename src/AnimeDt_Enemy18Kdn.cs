using UnityEngine;

public class AnimeDt_Enemy18Kdn : MonoBehaviour {
}
