using UnityEngine;
using Funk;
using Konst;

public class InitAfterAllLoad : MonoBehaviour {
	RefereeObj				refObj;

	void Awake () {
		refObj = GameObject.Find ("RefereeObject").GetComponent<RefereeObj>();
	}
	
	// Use this for initialization
	void Start () {
		// This runs in Start, so it comes after every Awake in the scene, including the one that
		// finds refObj.
		refObj.InitCharacterAnmieObject ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
