using UnityEngine;

public class AnimeDt_Enemy22Ex04 : MonoBehaviour {
}
