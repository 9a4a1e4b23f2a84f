/*
 * A single palette level; GetPalDt uses it for 2P as well.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy25Ex07 : AnimeDt_Base {
	static readonly Pal[,] pal = {
		{ Pal._25UnkZ1, Pal._25UnkZ2, Pal._25UnkZ3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
}
