/*
 * Two palette levels with a 2P set, and no animation changes.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy06Jff : AnimeDt_Base {
	/// <summary>
	/// Row enmLv − 1 is used; enemy levels beyond two leave colours unchanged.
	/// </summary>
	static readonly Pal[,] pal = {
		{ Pal._06JffA1, Pal._06JffA2, Pal._06JffA3 },
		{ Pal._06JffB1, Pal._06JffB2, Pal._06JffB3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._06JffA1, Pal._06JffA2, Pal._06Jffa3 },
		{ Pal._06JffB1, Pal._06JffB2, Pal._06Jffb3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }
}
