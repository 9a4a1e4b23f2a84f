/*
 * A single palette level; with no 2P set, palDt serves both cases.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy20Ex02 : AnimeDt_Base {
	static readonly Pal[,] pal = {
		{ Pal._20JimZ1, Pal.WhiteAll, Pal.WhiteAll },
	};
	protected override Pal[,] palDt { get { return pal; } }
}
