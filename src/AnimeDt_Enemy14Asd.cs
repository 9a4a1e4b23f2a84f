/*
 * One palette level plus a 2P set, so only enemy level 1 is recoloured.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy14Asd : AnimeDt_Base {
	static readonly Pal[,] pal = {
		{ Pal._14AsdA1, Pal._14AsdA2, Pal._14AsdA3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._14Asha1, Pal._14AsdA2, Pal._14AsdA3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }
}
