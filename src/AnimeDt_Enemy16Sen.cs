/*
 * Provides two recolour levels and a 2P variant set, and no animation changes.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy16Sen : AnimeDt_Base {
	/// <summary>
	/// Each row fills pal0 to pal2 for one enemy level.
	/// </summary>
	static readonly Pal[,] pal = {
		{ Pal._16SenA1, Pal._16SenA2, Pal._16SenA3 },
		{ Pal._16SenB1, Pal._16SenB2, Pal._16SenB3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._16SenA1, Pal._16Sena2, Pal._16SenA3 },
		{ Pal._16SenB1, Pal._16Senb2, Pal._16SenB3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }
}
