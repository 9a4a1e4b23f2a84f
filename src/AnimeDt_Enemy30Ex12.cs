using UnityEngine;

public class AnimeDt_Enemy30Ex12 : MonoBehaviour {
}
