using UnityEngine;

public class PlayerAtkPoints : ScriptableObject {
}
