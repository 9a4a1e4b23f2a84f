using UnityEngine;

public class AnimeDt_Enemy14Asd : MonoBehaviour {
}
