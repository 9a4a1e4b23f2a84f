using UnityEngine;

public class LogWriter : MonoBehaviour {
}
