/*
 * Two palette levels plus a 2P set; the base tables supply all animation.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy04Ldm : AnimeDt_Base {
	/// <summary>
	/// The three entries per row fill pal0, pal1 and pal2 for that enemy level.
	/// </summary>
	static readonly Pal[,] pal = {
		{ Pal._04LdmA1, Pal._04LdmA2, Pal._04LdmA3 },
		{ Pal._04LdmB1, Pal._04LdmB2, Pal._04LdmB3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._04LdmA1, Pal._04Ldma2, Pal._04Ldma3 },
		{ Pal._04LdmB1, Pal._04Ldmb2, Pal._04Ldmb3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }
}
