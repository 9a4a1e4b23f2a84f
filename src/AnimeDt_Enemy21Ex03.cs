using UnityEngine;

public class AnimeDt_Enemy21Ex03 : MonoBehaviour {
}
