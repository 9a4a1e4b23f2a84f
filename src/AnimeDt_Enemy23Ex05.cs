using UnityEngine;
using Konst;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy23Ex05 : AnimeDt_Base {
	static readonly Pal[,] pal = {
		{ Pal._23RanZ1, Pal._23RanZ2, Pal.WhiteAll },
	};
	protected override Pal[,] palDt { get { return pal; } }

	// 頭突きは突進：4コマ目で先頭に戻る（Base00Player.SetAnimeDt）
	protected override int[] MvDt(_K.enActMv enActMv) {
		if (enActMv == _K.enActMv.eam_headbutt) {
			return new int[] { 0, 4,BS,AH, 4,BS,AH, 4,BS,AH, 4,BS,AH };
		}
		return base.MvDt(enActMv);
	}
}
