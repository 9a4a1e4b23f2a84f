/*
 * One palette level and no 2P set, so GetPalDt always uses palDt.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy19Ex01 : AnimeDt_Base {
	static readonly Pal[,] pal = {
		{ Pal._19BilZ1, Pal.WhiteAll, Pal.WhiteAll },
	};
	protected override Pal[,] palDt { get { return pal; } }
}
