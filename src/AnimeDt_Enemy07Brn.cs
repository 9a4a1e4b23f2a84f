/*
 * Two palette levels with a 2P set, wider grasp-release offsets, and the jumping headbutt variant.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy07Brn : AnimeDt_Base {
	static readonly Pal[,] pal = {
		{ Pal._07BrnA1, Pal._07BrnA2, Pal._07BrnA3 },
		{ Pal._07BrnB1, Pal._07BrnB2, Pal._07BrnB3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._07Brna1, Pal._07BrnA2, Pal._07BrnA3 },
		{ Pal._07Brnb1, Pal._07BrnB2, Pal._07BrnB3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }

	// 体が大きいので掴みから離れる位置が遠い
	static readonly float[] grpRel = { 34,0, 34,0, 32,0, 2,10, 36,0, 2,0, 34,0, 34,0, 34,0, 34,0 };
	/// <summary>
	/// Most x offsets are the standard value plus 4 dots; modes 3 and 5 instead sit at 2 dots, and
	/// mode 3 is raised to 10.
	/// </summary>
	protected override float[] grpRelDt { get { return grpRel; } }
	protected override bool headbuttJump_f { get { return true; } }
}
