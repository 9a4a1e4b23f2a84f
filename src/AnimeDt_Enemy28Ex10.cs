using UnityEngine;

public class AnimeDt_Enemy28Ex10 : MonoBehaviour {
}
