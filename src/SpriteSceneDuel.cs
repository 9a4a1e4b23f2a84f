using UnityEngine;

public class SpriteSceneDuel : MonoBehaviour {
}
