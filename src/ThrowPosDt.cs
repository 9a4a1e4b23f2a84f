using UnityEngine;

public class ThrowPosDt : ScriptableObject {
}
