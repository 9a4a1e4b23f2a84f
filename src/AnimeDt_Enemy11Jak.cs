/*
 * A single palette level plus a 2P set, so GetPalDt recolours only enemy level 1.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy11Jak : AnimeDt_Base {
	static readonly Pal[,] pal = {
		{ Pal._11JakA1, Pal._11JakA2, Pal._11JakA3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._11Jaka1, Pal._11Jaka2, Pal._11JakA3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }
}
