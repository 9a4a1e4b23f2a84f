using UnityEngine;

public class AnimeDt_Enemy25Ex07 : MonoBehaviour {
}
