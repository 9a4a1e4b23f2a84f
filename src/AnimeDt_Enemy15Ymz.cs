using UnityEngine;

public class AnimeDt_Enemy15Ymz : MonoBehaviour {
}
