using UnityEngine;

public partial class Base01Enemy : MonoBehaviour {

	/* ANIMATION */
	public int getAnimeFr () { return animeFrPr; }
}
