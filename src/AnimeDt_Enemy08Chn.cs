/*
 * Provides two palette levels and a 2P set, and leaves the animation tables as the base builds
 * them.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy08Chn : AnimeDt_Base {
	/// <summary>
	/// Each row is one enemy level, counted from 1.
	/// </summary>
	static readonly Pal[,] pal = {
		{ Pal._08ChnA1, Pal._08ChnA2, Pal._08ChnA3 },
		{ Pal._08ChnB1, Pal._08ChnB2, Pal._08ChnB3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._08ChnA1, Pal._08Chna2, Pal._08ChnA3 },
		{ Pal._08ChnB1, Pal._08Chnb2, Pal._08ChnB3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }
}
