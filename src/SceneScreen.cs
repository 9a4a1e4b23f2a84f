using UnityEngine;

public class SceneScreen : MonoBehaviour {
}
