using UnityEngine;

public class AnimeDt_Enemy16Sen : MonoBehaviour {
}
