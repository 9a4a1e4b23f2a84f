using UnityEngine;

public class AnimeDt_Enemy11Jak : MonoBehaviour {
}
