/*
 * Four palette levels with a 2P set, plus rushing forms of the elbow and the aerial headbutt.
 */
using UnityEngine;
using Konst;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy05Abo : AnimeDt_Base {
	static readonly Pal[,] pal = {
		{ Pal._05AboA1, Pal._05AboA2, Pal._05AboA3 },
		{ Pal._05AboB1, Pal._05AboB2, Pal._05AboB3 },
		{ Pal._05AboC1, Pal._05AboC2, Pal._05AboC3 },
		{ Pal._05AboD1, Pal._05AboD2, Pal._05AboD3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._05AboA1, Pal._05AboA2, Pal._05Aboa3 },
		{ Pal._05AboB1, Pal._05AboB2, Pal._05Abob3 },
		{ Pal._05AboC1, Pal._05AboC2, Pal._05Aboc3 },
		{ Pal._05AboD1, Pal._05AboD2, Pal._05Abod3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }

	// 肘・空中頭突きは突進：4コマ目で先頭に戻る（Base00Player.SetAnimeDt）、突進中の追加入力で6コマ目（爪）・7コマ目（蹴り）へ（RefereeObj.SetAttackStateEnm）
	protected override int[] MvDt(_K.enActMv enActMv) {
		// Both rush specs have seven koma looping to 0: five 4-frame rush koma, then a 5-frame
		// punch box and a 6-frame kick box at indices 5 and 6. Every other move uses the base
		// table.
		if (enActMv == _K.enActMv.eam_elbow) {
			return new int[] { 0, 4,BS,AE, 4,BS,AE, 4,BS,AE, 4,BS,AE, 4,BS,AE, 5,BS,AP, 6,BS,AK };
		}
		if (enActMv == _K.enActMv.eam_sobut) {
			return new int[] { 0, 4,BS,AH, 4,BS,AH, 4,BS,AH, 4,BS,AH, 4,BS,AH, 5,BS,AP, 6,BS,AK };
		}
		return base.MvDt(enActMv);
	}
}
