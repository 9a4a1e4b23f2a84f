/*
 * Two palette levels and a 2P set, with animation taken from the base.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy15Ymz : AnimeDt_Base {
	/// <summary>
	/// Row enmLv − 1; other levels keep the caller's colours.
	/// </summary>
	static readonly Pal[,] pal = {
		{ Pal._15YmzA1, Pal._15YmzA2, Pal._15YmzA3 },
		{ Pal._15YmzB1, Pal._15YmzB2, Pal._15YmzB3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._15YmzA1, Pal._15Ymza2, Pal._15YmzA3 },
		{ Pal._15YmzB1, Pal._15Ymzb2, Pal._15YmzB3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }
}
