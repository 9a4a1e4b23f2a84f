using UnityEngine;

public class AnimeDt_Enemy20Ex02 : MonoBehaviour {
}
