/*
 * Two palette levels with a 2P set; all animation comes from the base tables.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy17Aym : AnimeDt_Base {
	/// <summary>
	/// GetPalDt returns early for levels past the second row.
	/// </summary>
	static readonly Pal[,] pal = {
		{ Pal._17AymA1, Pal._17AymA2, Pal._17AymA3 },
		{ Pal._17AymB1, Pal._17AymB2, Pal._17AymB3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._17Ayma1, Pal._17AymA2, Pal._17AymA3 },
		{ Pal._17Aymb1, Pal._17AymB2, Pal._17AymB3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }
}
