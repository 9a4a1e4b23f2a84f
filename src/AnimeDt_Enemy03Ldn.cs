using UnityEngine;

public class AnimeDt_Enemy03Ldn : MonoBehaviour {
}
