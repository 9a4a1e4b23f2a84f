using UnityEngine;

public class AnimeDt_Enemy23Ex05 : MonoBehaviour {
}
