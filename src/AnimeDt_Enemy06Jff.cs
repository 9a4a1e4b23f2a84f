using UnityEngine;

public class AnimeDt_Enemy06Jff : MonoBehaviour {
}
