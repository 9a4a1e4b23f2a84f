using UnityEngine;

public class StGmkAnm : MonoBehaviour {
}
