using UnityEngine;

// The two stages that end with their helicopter (SetSceneScreenHeriM2/M8), in the plain layout of InitStageDts:
// the areas and the gimmick tiles their code moves on (SetForceAddAreaNo) and the doors that open (SetAddStgAreaNo).
public partial class StageMng : MonoBehaviour
{
	// Areas beyond one a wave: Stage02-1's helicopter pad after its last wave (area 6), where SetSceneScreenHeriM2 clears the
	// mission (IsMissionClear wants mission 2 at area stageAreaMax, past the last area that SetAddStgAreaNo goes to).
	private int GetHeriStageAddAreaNo(Konst._K.enStageSeq stgNo)
	{
		return stgNo == Konst._K.enStageSeq.ess_02_1 ? 1 : 0;
	}

	// Stage08-4's area screens (their first chip) overlap, half a screen on from area 1 to area 5 and 12 chips on at door 6,
	// and its floor is 17 rows deep, so that the recover points of SetRecoverPointArr (areas 1-6, 8 and 9: chips 15-122,
	// depth rows up to 17) lie on the floor of their area's screen; area 0, left at once, shares area 1's.
	private static readonly int[] M8_AREA_CHIP_X = { 4, 4, 28, 52, 76, 100, 100, 112, 112, 112, 112 };

	private int GetStageAreaChipX(Konst._K.enStageSeq stgNo, int area)
	{
		// Other stages place area n at STG_MARGIN_CHIP_X + n × STG_SCREEN_CHIP_X. Stage08-4 reads
		// its table instead, so its area must stay within 0-10.
		return stgNo == Konst._K.enStageSeq.ess_08_4 ? M8_AREA_CHIP_X[area] : STG_MARGIN_CHIP_X + STG_SCREEN_CHIP_X * area;
	}

	private int GetHeriStageAddRowNo(Konst._K.enStageSeq stgNo)
	{
		return stgNo == Konst._K.enStageSeq.ess_08_4 ? 9 : 0;
	}

	private void SetHeriStageDts(Konst._K.enStageSeq stgNo)
	{
		switch (stgNo)
		{
		case Konst._K.enStageSeq.ess_02_1:
			// area 5 (the last wave) moves on tile 2 at the right of its screen to the pad on the same screen (area 6)
			this.stageAreaDt[6] = this.stageAreaDt[5];
			this.SetHeriStageTiles(stgNo, 2, 5, 1, this.mapChipMax_Z - 2, 2);
			break;
		case Konst._K.enStageSeq.ess_08_4:
			// areas 1-4 move on tiles 7-10 across the floor, 5 on wave 6, 6 on door 6 in the back wall (opens at area 6),
			// 7 on tile 17 before door 16 (opens to a beam at area 7) to the helicopter on the same screen (area 8),
			// 8 after the helicopter, 9 on the last wave (10)
			for (int area = 1; area <= 4; area++)
			{
				this.SetHeriStageTiles(stgNo, area + 6, area, 1, this.mapChipMax_Z - 2, 2);
			}
			// The first chip returned by SetHeriStageTiles goes on to SetMapGimmickDt with the
			// same width of 8.
			this.SetMapGimmickDt(6, this.SetHeriStageTiles(stgNo, 6, 6, 0, 0, 8), 0, 8);
			this.SetMapGimmickDt(16, this.SetHeriStageTiles(stgNo, 17, 7, 1, 1, 8), 0, 8);
			this.stageAreaDt[8] = this.stageAreaDt[7];
			break;
		}
	}

	// Tiles of gimmick gmNo on the rows z0..z1 (0: the back wall, then the floor), wid chips at the right end of area's screen
	// before the 2 chips that a player does not reach (16 dots inside the camera's edge, Base00Player.MoveFloor.cs); their first chip.
	private int SetHeriStageTiles(Konst._K.enStageSeq stgNo, int gmNo, int area, int z0, int z1, int wid)
	{
		// This is the screen's right end, less the 2 unreachable chips and the tile width. With
		// wid 2, the tiles start 4 chips before the right end.
		int arrX = this.GetStageAreaChipX(stgNo, area) + STG_SCREEN_CHIP_X - 2 - wid;
		// Rows z0 to z1 inclusive, so z1 - z0 + 1 rows are written.
		this.SetMapChips(arrX, wid, z0, z1 - z0 + 1, chip => chip.gimmickNo = gmNo);
		return arrX;
	}
}
