/*
 * Supplies two recolour levels and a 2P variant set, with no animation overrides.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy10Cdy : AnimeDt_Base {
	/// <summary>
	/// Levels outside rows 0–1 return early from GetPalDt without recolouring.
	/// </summary>
	static readonly Pal[,] pal = {
		{ Pal._10CodA1, Pal._10CodA2, Pal._10CodA3 },
		{ Pal._10CodB1, Pal._10CodB2, Pal._10CodB3 },
	};
	static readonly Pal[,] pal2P = {
		{ Pal._10CodA1, Pal._10Coda2, Pal._10Coda3 },
		{ Pal._10CodB1, Pal._10Codb2, Pal._10Codb3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
	protected override Pal[,] palDt2P { get { return pal2P; } }
}
