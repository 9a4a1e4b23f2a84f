using UnityEngine;

public class AnimeDt_Enemy05Abo : MonoBehaviour {
}
