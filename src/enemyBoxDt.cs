using UnityEngine;

public class enemyBoxDt : ScriptableObject {
}
