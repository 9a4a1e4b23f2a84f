using UnityEngine;

public class AnimeDt_Enemy29Ex11 : MonoBehaviour {
}
