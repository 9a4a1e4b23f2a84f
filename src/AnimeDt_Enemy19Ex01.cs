using UnityEngine;

public class AnimeDt_Enemy19Ex01 : MonoBehaviour {
}
