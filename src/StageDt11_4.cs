using UnityEngine;

public class StageDt11_4 : MonoBehaviour {
}
