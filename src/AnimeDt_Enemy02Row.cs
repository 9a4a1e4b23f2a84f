/*
 * Recolours this enemy at two levels, with an alternate set for same-colour 2P play.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy02Row : AnimeDt_Base {
	/// <summary>
	/// GetPalDt reads row enmLv − 1 and returns early for levels outside these two rows.
	/// </summary>
	static readonly Pal[,] pal = {
		{ Pal._02RowA1, Pal._02RowA2, Pal._02RowA3 },
		{ Pal._02RowB1, Pal._02RowB2, Pal._02RowB3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._02RowA1, Pal._02Rowa2, Pal._02RowA3 },
		{ Pal._02RowB1, Pal._02Rowb2, Pal._02RowB3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }
}
