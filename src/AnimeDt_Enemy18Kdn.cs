/*
 * Two palette levels with a 2P set; headbuttJump_f makes the base headbutt use its airborne
 * variant, which loops on the last koma.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy18Kdn : AnimeDt_Base {
	static readonly Pal[,] pal = {
		{ Pal._18KdnA1, Pal._18KdnA2, Pal._18KdnA3 },
		{ Pal._18KdnB1, Pal._18KdnB2, Pal._18KdnB3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._18Kdna1, Pal._18KdnA2, Pal._18KdnA3 },
		{ Pal._18Kdnb1, Pal._18KdnB2, Pal._18KdnB3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }
	protected override bool headbuttJump_f { get { return true; } }
}
