/*
 * One recolour level and no 2P set; the base animation applies unchanged.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy21Ex03 : AnimeDt_Base {
	static readonly Pal[,] pal = {
		{ Pal._21SonZ1, Pal.WhiteAll, Pal.WhiteAll },
	};
	protected override Pal[,] palDt { get { return pal; } }
}
