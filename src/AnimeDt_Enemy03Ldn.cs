/*
 * Supplies two levels of palettes and a 2P variant set, with no other overrides.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy03Ldn : AnimeDt_Base {
	/// <summary>
	/// Level 1 reads the first row and level 2 the second; other levels keep the caller's colours.
	/// </summary>
	static readonly Pal[,] pal = {
		{ Pal._03LdnA1, Pal._03LdnA2, Pal._03LdnA3 },
		{ Pal._03LdnB1, Pal._03LdnB2, Pal._03LdnB3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._03Ldna1, Pal._03Ldna2, Pal._03Ldna3 },
		{ Pal._03Ldnb1, Pal._03Ldnb2, Pal._03Ldnb3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }
}
