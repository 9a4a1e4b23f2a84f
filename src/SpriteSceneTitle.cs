using UnityEngine;

public class SpriteSceneTitle : MonoBehaviour {
}
