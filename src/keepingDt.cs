using UnityEngine;

public class keepingDt : ScriptableObject {
}
