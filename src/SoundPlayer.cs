using UnityEngine;

public class SoundPlayer : MonoBehaviour {
}
