/*
 * One palette level and no 2P set, so palDt always applies.
 */
using UnityEngine;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDt_Enemy24Ex06 : AnimeDt_Base {
	static readonly Pal[,] pal = {
		{ Pal._24JimZ1, Pal._24JimZ2, Pal._24JimZ3 },
	};
	protected override Pal[,] palDt { get { return pal; } }
}
