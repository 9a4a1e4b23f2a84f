using UnityEngine;

public class enemyAtkDt : ScriptableObject {
}
