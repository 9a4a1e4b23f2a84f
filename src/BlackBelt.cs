using UnityEngine;

public class BlackBelt : MonoBehaviour {
}
