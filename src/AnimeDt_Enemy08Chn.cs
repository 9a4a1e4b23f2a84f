using UnityEngine;

public class AnimeDt_Enemy08Chn : MonoBehaviour {
}
