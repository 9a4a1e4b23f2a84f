using UnityEngine;

public class AnimeDt_Enemy01Wil : MonoBehaviour {
}
