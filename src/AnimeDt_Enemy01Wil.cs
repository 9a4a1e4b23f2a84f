/*
 * Gives this enemy two palette levels, plus a separate set used when both players share colours.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy01Wil : AnimeDt_Base {
	/// <summary>
	/// The row is the enemy level minus one; the columns become pal0, pal1 and pal2.
	/// </summary>
	static readonly Pal[,] pal = {
		{ Pal._01WilA1, Pal._01WilA2, Pal._01WilA3 },
		{ Pal._01WilB1, Pal._01WilB2, Pal._01WilB3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._01WilA1, Pal._01Wila2, Pal._01Wila3 },
		{ Pal._01WilB1, Pal._01Wilb2, Pal._01Wilb3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }
}
