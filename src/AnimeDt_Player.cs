/*
 * Player-side overrides of the base animation: a 10-koma death, a single-koma bakuma, overloads
 * that also report the usable koma count, and a throw start height taken from the hold height.
 */
using UnityEngine;
using Konst;

public class AnimeDt_Player : AnimeDt_Base {

	// プレイヤーの死亡は dead[] の10コマ
	protected override int[] DmDt(_K.enActDm enActDm) {
		if (enActDm == _K.enActDm.ead_death) {
			return new int[] { 0, 6,BL,A0, 6,BL,A0, 6,BL,A0, 6,BL,A0, 6,BL,A0, 6,BL,A0, 6,BL,A0, 6,BL,A0, 6,BL,A0, 6,BL,A0 };
		}
		return base.DmDt(enActDm);
	}

	// プレイヤーの獏魔脚は bakuma[] の1コマ
	protected override int[] MvDt(_K.enActMv enActMv) {
		if (enActMv == _K.enActMv.eam_bakuma) {
			return new int[] { 0, 8,BA,AJ };
		}
		return base.MvDt(enActMv);
	}

	public void NewAnimeMvDt(_K.enActMv enActMv, ref int[,] animePr, ref int animeLp, ref int animMax) {
		NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
		// Example: punchA's 3 koma build 4 rows, so animMax is 3.
		animMax = animePr.GetLength(0) - 1;	// 空きのコマの前まで
	}

	public void NewAnimeDmDt(_K.enActDm enActDm, ref int[,] animePr, ref int animeLp, ref int animMax) {
		NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
		animMax = animePr.GetLength(0) - 1;	// 空きのコマの前まで
	}

	// 表は呼ばれる度に作るので、前もって用意するものはない
	public void InitAnimeDtPlayer() {
	}

	// 投げの高さだけ持つ高さにする（ほかはアイテムの値のまま）
	public bool GetThrowItemDt(_K.enItemName itemName, _K.enItemThrowDt throwDt, ref float value) {
		// Any other throw value returns false and leaves value untouched.
		if (throwDt != _K.enItemThrowDt.eit_posInitY) {
			return false;
		}
		value = GetItemHoldY((int)itemName - 1);
		return true;
	}
}
