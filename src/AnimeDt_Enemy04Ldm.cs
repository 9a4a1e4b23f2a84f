using UnityEngine;

public class AnimeDt_Enemy04Ldm : MonoBehaviour {
}
