/*
 * Holds inspector-editable enemy type and level choices for player one and two, defaulting to
 * eet_non and eel_Lv00.
 */
using UnityEngine;
using Konst;
using Funk;

public class PlayerDebugSetting : MonoBehaviour {

	//デバック用
	public _K.enEnemyTypeNo	debugEnemy = _K.enEnemyTypeNo.eet_non;
	public _K.enEnmLv debugEnemyLv = _K.enEnmLv.eel_Lv00;
	public _K.enEnemyTypeNo	debugEnemy2P = _K.enEnemyTypeNo.eet_non;
	public _K.enEnmLv debugEnemyLv2P = _K.enEnmLv.eel_Lv00;

}
