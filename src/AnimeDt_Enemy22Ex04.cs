/*
 * One palette level, used even for 2P, since there is no 2P set.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy22Ex04 : AnimeDt_Base {
	static readonly Pal[,] pal = {
		{ Pal._22SeiZ1, Pal.WhiteAll, Pal.WhiteAll },
	};
	protected override Pal[,] palDt { get { return pal; } }
}
