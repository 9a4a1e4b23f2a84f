using UnityEngine;

public class AIAtkProbsDt : ScriptableObject {
}
