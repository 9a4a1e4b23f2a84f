using UnityEngine;

public class AnimeDt_Enemy17Aym : MonoBehaviour {
}
