using UnityEngine;
using Konst;
using Funk;

public class PlayerDebugSetting : MonoBehaviour {

	//デバック用
	public _K.enEnemyTypeNo	debugEnemy = _K.enEnemyTypeNo.ett_enm00;
	public _K.enEnmLv debugEnemyLv = _K.enEnmLv.txLv_00;
	public _K.enEnemyTypeNo	debugEnemy2P = _K.enEnemyTypeNo.ett_enm00;
	public _K.enEnmLv debugEnemyLv2P = _K.enEnmLv.txLv_00;

}
