using UnityEngine;

public class AnimeDt_Enemy13Snn : MonoBehaviour {
}
