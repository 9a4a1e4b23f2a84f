/*
 * Two palette levels with a separate set for same-colour 2P; animation comes from the base.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy09Msn : AnimeDt_Base {
	/// <summary>
	/// GetPalDt picks the row at enemy level minus one.
	/// </summary>
	static readonly Pal[,] pal = {
		{ Pal._09MsnA1, Pal._09MsnA2, Pal._09MsnA3 },
		{ Pal._09MsnB1, Pal._09MsnB2, Pal._09MsnB3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._09MsnA1, Pal._09Msna2, Pal._09Msna3 },
		{ Pal._09MsnB1, Pal._09Msnb2, Pal._09Msnb3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }
}
