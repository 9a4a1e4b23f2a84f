/*
 * One palette level, with longer custom specs for the headbutt and bakuma.
 */
using UnityEngine;
using Konst;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy23Ex05 : AnimeDt_Base {
	static readonly Pal[,] pal = {
		{ Pal._23RanZ1, Pal._23RanZ2, Pal.WhiteAll },
	};
	protected override Pal[,] palDt { get { return pal; } }

	// 頭突きは突進：4コマ目で先頭に戻る（Base00Player.SetAnimeDt）、突進中の追加入力で6・10コマ目へ（RefereeObj.SetAttackStateEnm）
	protected override int[] MvDt(_K.enActMv enActMv) {
		// Ten koma looping to 0: five 4-frame headbutt koma, then punch, punch, kick, an empty
		// 6-frame koma and a final kick.
		if (enActMv == _K.enActMv.eam_headbutt) {
			return new int[] { 0, 4,BS,AH, 4,BS,AH, 4,BS,AH, 4,BS,AH, 4,BS,AH, 5,BS,AP, 5,BS,AP, 5,BS,AK, 6,BS,A0, 6,BS,AK };
		}
		// 天殺・爆魔の8コマ目までの追加入力で爆魔の9コマ目へ
		if (enActMv == _K.enActMv.eam_bakuma) {
			// Nine koma looping to 8, the last koma.
			return new int[] { 8, 4,BC,A0, 4,BA,AJ, 4,BA,AJ, 4,BA,AJ, 4,BA,AJ, 4,BA,AJ, 4,BA,AJ, 4,BA,AJ, 8,BA,AJ };
		}
		return base.MvDt(enActMv);
	}
}
