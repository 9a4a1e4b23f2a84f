/*
 * Holds the stage's grid and progress state and answers queries on it: stageMapDt is a chip map
 * indexed [row z, column x], stageMatGmDt holds one record per gimmick number that chips point to,
 * stageAreaDt holds per-area scroll limits, stageFarPosDt holds off-screen entry points, and
 * enmStDt arranges enemies by area and slot. InitStageDts builds a walled flat map while stgChip_f
 * is unset, sized from the EnemyStatus objects in the scene, then fills areas, far positions and
 * per-scene features. Enemy tables must be filled in order: InitStgEnemyDtA, then SetStgEnemyDtA
 * per enemy, then SetStgEnemyDtB, which reads the maxima the middle step gathered. During play
 * SetDeadFlag and the wait helpers release enemies along their chains, IsAllDeadState arms
 * allDeadWait_dc when the next area's enemies are down, and the result methods lock input and set
 * missionClear_dc.
 */
using System;
using UnityEngine;

public partial class StageMng : MonoBehaviour
{
	/// <summary>
	/// Levels a gimmick's run of widArr chips in row posArrZ to the height of one neighbour, taken
	/// only at the run's first column: the row in front (posArrZ + 1) by default, or the one behind
	/// (posArrZ - 1) with deepArr_f. Example: posArrX 10, posArrZ 4, widArr 3 sets chips (4,10),
	/// (4,11) and (4,12) to the height of (5,10), or of (3,10) when deepArr_f is set.
	/// </summary>
	public void SetMapNewFloorForDoor(int _gmNo, bool deepArr_f, bool flatToBeam_f, bool edgeToFlat = false)
	{
		int num = this.stageMatGmDt[_gmNo].posArrX;
		int num2 = this.stageMatGmDt[_gmNo].posArrZ;
		int num3 = this.stageMatGmDt[_gmNo].widArr;
		// The front row is read before the branch, so posArrZ + 1 must lie inside the map even
		// when deepArr_f picks the back row.
		int height = this.stageMapDt[num2 + 1, num].height;
		if (deepArr_f)
		{
			height = this.stageMapDt[num2 - 1, num].height;
		}
		for (int i = 0; i < num3; i++)
		{
			this.stageMapDt[num2, num + i].height = height;
			if (flatToBeam_f)
			{
				this.stageMapDt[num2, num + i].beam_f = true;
			}
			// Runs after the beam step, so with both flags set the chips end with beam_f false.
			if (edgeToFlat)
			{
				this.stageMapDt[num2, num + i].edge_f = false;
				this.stageMapDt[num2, num + i].beam_f = false;
			}
		}
	}

	/// <summary>
	/// Replaces the area table with areaNo fresh records and tells refObj the same count; an
	/// earlier table is dropped, and 0 leaves an empty table.
	/// </summary>
	public void SetInitMapArea(int areaNo)
	{
		this.stageAreaDt = new StageMng.mapStageArea[areaNo];
		this.stageAreaMax = areaNo;
		this.refObj.InitPersonTotalAreaNo(areaNo);
		for (int i = 0; i < areaNo; i++)
		{
			this.stageAreaDt[i] = new StageMng.mapStageArea();
		}
	}

	/// <summary>
	/// Scales the given limits by 5, turns the vertical ones around against _stgHeight, and adds
	/// fixed widths to the right and lower limits. Example with _stgHeight 216, _limU and _limD 0,
	/// and _limL = _limR = 320: limU 1080, limD (216 - 184) * 5 = 160, limL 1600, limR (320 + 384)
	/// * 5 = 3520.
	/// </summary>
	public void SetMapAreaDt(int _areaNo, int _limL, int _limU, int _limR, int _limD, int _stgHeight, Konst._K.enLimitCheckType _limitCheckType, Konst._K.enLimitArrowType _arrowType)
	{
		this.stageAreaDt[_areaNo].limU = (int)((float)(_stgHeight - _limU) * 5f);
		this.stageAreaDt[_areaNo].limD = (int)((float)(_stgHeight - (_limD + 184)) * 5f);
		this.stageAreaDt[_areaNo].limL = (int)((float)_limL * 5f);
		this.stageAreaDt[_areaNo].limR = (int)((float)(_limR + 384) * 5f);
		this.stageAreaDt[_areaNo].clear_f = false;
		this.stageAreaDt[_areaNo].arrowType = _arrowType;
		this.stageAreaDt[_areaNo].limitCheckType = _limitCheckType;
	}

	/// <summary>
	/// Clears the mission once stgAreaNo reaches stageAreaMax - 1, or stageAreaMax itself for
	/// mission 2. Example: stageAreaMax 5 clears at stgAreaNo 4 in the other missions but needs 5
	/// in mission 2. A scene that GetMissionNoFromStatgeNo does not list gives mission 0 and never
	/// clears here. On clear it sets the fader to 0.75, locks input, sets a 180 countdown, raises
	/// the stored progress and plays the clear music.
	/// </summary>
	private void IsMissionClear()
	{
		int missionNoFromStatgeNo = this.GetMissionNoFromStatgeNo();
		int num = this.stageAreaMax - 1;
		if (missionNoFromStatgeNo == 2)
		{
			num = this.stageAreaMax;
		}
		if (missionNoFromStatgeNo > 0 && this.stageAreaMax > 0 && num <= this.stgAreaNo)
		{
			this.bltObj.SetFaderColor(0.75f);
			this.refObj.cmnDt.missionClear_f = true;
			this.SetDenyInput(true);
			this.refObj.cmnDt.missionClear_dc = 180;
			// Read before any write, so it holds the earlier best mission, or -1 when no progress
			// was saved yet.
			int @int = SecuredPlayerPrefs.GetInt("saveDtKeyStgClear", -1);
			// The story stat only rises: SetStat runs when this mission is at least the stored
			// value, while StoreStats runs on every clear.
			if (SteamManager.Initialized)
			{
				int num2 = 0;
				bool flag = Steamworks.SteamUserStats.GetStat("STAT_STORY", out num2);
				if (missionNoFromStatgeNo >= num2)
				{
					flag = Steamworks.SteamUserStats.SetStat("STAT_STORY", missionNoFromStatgeNo);
				}
				flag = Steamworks.SteamUserStats.StoreStats();
			}
			if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear"))
			{
				// Clearing a mission not above the saved value leaves the save, the character
				// flags and the 180 countdown as they are; only a new best extends the countdown
				// to 240.
				if (@int < missionNoFromStatgeNo)
				{
					SecuredPlayerPrefs.SetInt("saveDtKeyStgClear", missionNoFromStatgeNo);
					this.SetSaveDt();
					// Reads back the value just written, so the index passed is
					// missionNoFromStatgeNo - 1, for example 2 after clearing mission 3.
					this.SetPlayableCharFlags(SecuredPlayerPrefs.GetInt("saveDtKeyStgClear", -1) - 1, true);
					this.refObj.cmnDt.missionClear_dc = 240;
				}
			}
			else
			{
				// On the first save the progress is written and the countdown extended, but
				// SetPlayableCharFlags is not called on this path.
				SecuredPlayerPrefs.SetInt("saveDtKeyStgClear", missionNoFromStatgeNo);
				this.SetSaveDt();
				this.refObj.cmnDt.missionClear_dc = 240;
			}
			this.SndBGM.SetBGMMissionClear(this.kDt.bgmRetro_f);
		}
	}

	/// <summary>
	/// Ends a duel with the same input lock and 180 countdown as a mission clear and then shows the
	/// result display. In an online duel each side hears the clear music only for its own win, the
	/// host for edr_Win1P and the guest for edr_Win2P, and the failure music otherwise; off-line
	/// duels always play the clear music.
	/// </summary>
	public void SetDuelWinLose()
	{
		this.refObj.cmnDt.missionClear_f = true;
		this.SetDenyInput(true);
		this.refObj.cmnDt.missionClear_dc = 180;
		if (this.kDt.GetGameMenu() == Konst._K.enGameMenu.egm_OnlineDuel)
		{
			if (SingletonMonoBehaviour<InputReceiver>.Instance.isHost)
			{
				if (this.refObj.duelResult == Konst._K.enDuelResult.edr_Win1P)
				{
					this.SndBGM.SetBGMMissionClear(this.kDt.bgmRetro_f);
				}
				else
				{
					this.SndBGM.SetBGMMissionFaild(this.kDt.bgmRetro_f);
				}
			}
			else if (this.refObj.duelResult == Konst._K.enDuelResult.edr_Win2P)
			{
				this.SndBGM.SetBGMMissionClear(this.kDt.bgmRetro_f);
			}
			else
			{
				this.SndBGM.SetBGMMissionFaild(this.kDt.bgmRetro_f);
			}
		}
		else
		{
			this.SndBGM.SetBGMMissionClear(this.kDt.bgmRetro_f);
		}
		this.bltObj.SetDuelWinLoseDisplay();
	}

	/// <summary>
	/// Ends a survival run with a 75 countdown, shorter than the 180 of a clear, and leaves the
	/// music as it is.
	/// </summary>
	public void SetSurvivalGameOver()
	{
		this.refObj.cmnDt.missionClear_f = true;
		this.SetDenyInput(true);
		this.refObj.cmnDt.missionClear_dc = 75;
		this.bltObj.SetSurvivalGameOverDisplay();
	}

	/// <summary>
	/// Resets the per-enemy staging table before SetStgEnemyDtA fills it: two player entries with
	/// personID -1 and a fixed 50 enemy records, so person numbers passed later must be 0..49. The
	/// area maxima and the 2P-only and local-only counts start from 0.
	/// </summary>
	private void InitStgEnemyDtA()
	{
		this.plMChipDt = new StageMng.PlayerMapChipDt[2];
		for (int i = 0; i < 2; i++)
		{
			this.plMChipDt[i] = new StageMng.PlayerMapChipDt();
			this.plMChipDt[i].personID = -1;
		}
		this.enemyStgDt = new StageMng.EnemyStgDt[50];
		for (int j = 0; j < 50; j++)
		{
			this.enemyStgDt[j] = new StageMng.EnemyStgDt();
			this.enemyStgDt[j].only2P_f = false;
			this.enemyStgDt[j].onlyLocal_f = false;
			this.enemyStgDt[j].areaNo = 0;
			this.enemyStgDt[j].areaInNo = 0;
			this.enemyStgDt[j].nextChNo = 0;
			this.enemyStgDt[j].enemyNo = 0;
			this.enemyStgDt[j].togetherChNo = 0;
		}
		this.maxAreaNo = 0;
		this.maxAreaEnemyNo = 0;
		this.count2P = 0;
		this.countLocal = 0;
	}

	/// <summary>
	/// Stores one enemy's placement at index _personNo, which also becomes its enemyNo, and updates
	/// the counts SetStgEnemyDtB depends on. A repeated _personNo overwrites the record but adds to
	/// enemyTotalNowNo and the flag counts again. The area and slot maxima only grow, so the later
	/// grid is as large as the largest values ever passed.
	/// </summary>
	public void SetStgEnemyDtA(int _personNo, bool _only2P_f, bool _onlyLocal_f, int _areaNo, int _areaInNo, int _nextChNo, int _togetherChNo)
	{
		this.enemyStgDt[_personNo].only2P_f = _only2P_f;
		this.enemyStgDt[_personNo].onlyLocal_f = _onlyLocal_f;
		this.enemyStgDt[_personNo].areaNo = _areaNo;
		this.enemyStgDt[_personNo].areaInNo = _areaInNo;
		this.enemyStgDt[_personNo].nextChNo = _nextChNo;
		this.enemyStgDt[_personNo].enemyNo = _personNo;
		this.enemyStgDt[_personNo].togetherChNo = _togetherChNo;
		if (_only2P_f)
		{
			this.count2P++;
		}
		if (_onlyLocal_f)
		{
			this.countLocal++;
		}
		if (this.maxAreaNo < _areaNo)
		{
			this.maxAreaNo = _areaNo;
		}
		if (this.maxAreaEnemyNo < _areaInNo)
		{
			this.maxAreaEnemyNo = _areaInNo;
		}
		this.enemyTotalNowNo++;
	}

	/// <summary>
	/// Regroups the staged records into enmStDt[areaNo, areaInNo]. Example: enemies in areas 1..3
	/// with slots up to 2 give a 4 by 3 grid. Only records with areaNo above 0 are copied, so row 0
	/// and unused cells keep enemyNo 0, and two enemies given the same area and slot leave only the
	/// later one.
	/// </summary>
	public void SetStgEnemyDtB()
	{
		int num = this.maxAreaNo + 1;
		int num2 = this.maxAreaEnemyNo + 1;
		this.enmStDt = new StageMng.EnemyStgDt[num, num2];
		for (int i = 0; i < num; i++)
		{
			for (int j = 0; j < num2; j++)
			{
				this.enmStDt[i, j] = new StageMng.EnemyStgDt();
				this.enmStDt[i, j].only2P_f = false;
				this.enmStDt[i, j].onlyLocal_f = false;
				this.enmStDt[i, j].areaNo = 0;
				this.enmStDt[i, j].areaInNo = 0;
				this.enmStDt[i, j].nextChNo = 0;
				this.enmStDt[i, j].waitChNo = 0;
				this.enmStDt[i, j].togetherChNo = 0;
				this.enmStDt[i, j].enemyNo = 0;
				this.enmStDt[i, j].dead_f = false;
				this.enmStDt[i, j].deadWait_f = false;
			}
		}
		// Counts down the enemies still to place so the scan stops, and links the chains, as soon
		// as the last expected one is copied.
		int num3 = this.enemyTotalNowNo;
		for (int k = 0; k < 50; k++)
		{
			if (this.enemyStgDt[k].areaNo > 0)
			{
				int areaInNo = this.enemyStgDt[k].areaInNo;
				int areaNo = this.enemyStgDt[k].areaNo;
				this.enmStDt[areaNo, areaInNo].enemyNo = this.enemyStgDt[k].enemyNo;
				this.enmStDt[areaNo, areaInNo].only2P_f = this.enemyStgDt[k].only2P_f;
				this.enmStDt[areaNo, areaInNo].onlyLocal_f = this.enemyStgDt[k].onlyLocal_f;
				this.enmStDt[areaNo, areaInNo].nextChNo = this.enemyStgDt[k].nextChNo;
				this.enmStDt[areaNo, areaInNo].togetherChNo = this.enemyStgDt[k].togetherChNo;
				this.enmStDt[areaNo, areaInNo].areaNo = areaNo;
				this.enmStDt[areaNo, areaInNo].areaInNo = areaInNo;
				num3--;
				if (num3 <= 0)
				{
					// Passes the slot count as arrX and the area count as arrY, matching
					// SetNextToWaitChr's loops over areas then slots.
					this.SetNextToWaitChr(num2, num);
					return;
				}
			}
		}
	}

	/// <summary>
	/// Turns chain numbers into wait flags within each area: a slot's nextChNo marks that slot as
	/// waiting and records which slot leads to it, and its togetherChNo marks the partner as
	/// waiting. Example: enmStDt[1,0].nextChNo 2 sets enmStDt[1,2].waitChNo to 0 and its deadWait_f
	/// to true. Chain numbers must stay below arrX or the index throws.
	/// </summary>
	private void SetNextToWaitChr(int arrX, int arrY)
	{
		for (int i = 0; i < arrY; i++)
		{
			for (int j = 0; j < arrX; j++)
			{
				int num = 0;
				if (i >= 0 && j >= 0)
				{
					num = this.enmStDt[i, j].nextChNo;
				}
				if (num > 0 && i >= 0 && this.enmStDt[i, num] != null)
				{
					this.enmStDt[i, num].waitChNo = j;
					this.enmStDt[i, num].deadWait_f = true;
				}
				int togetherChNo = this.enmStDt[i, j].togetherChNo;
				if (togetherChNo > 0)
				{
					this.enmStDt[i, togetherChNo].deadWait_f = true;
				}
			}
		}
	}

	/// <summary>
	/// Finds an enemy's cell by scanning areas then slots and stops at the first match; with no
	/// match the ref values stay as the caller set them. Row 0 is never filled, so enemyNo 0 always
	/// resolves to [0, 0].
	/// </summary>
	private void GetEnemyStatusFromEnemyNo(int enemyNo, ref int _areaNo, ref int _areaInNo)
	{
		int num = this.maxAreaNo + 1;
		int num2 = this.maxAreaEnemyNo + 1;
		for (int i = 0; i < num; i++)
		{
			for (int j = 0; j < num2; j++)
			{
				if (this.enmStDt[i, j].enemyNo == enemyNo)
				{
					_areaNo = i;
					_areaInNo = j;
					return;
				}
			}
		}
	}

	/// <summary>
	/// Records a kill: marks the cell dead, reports the kill to kDt for enemy-type persons, frees
	/// the person, runs the all-dead check, then releases the next enemy in the chain and that
	/// enemy's partner. dead_f is set before IsAllDeadState so this kill is already counted there.
	/// Example: killing [1,0] with nextChNo 2 clears deadWait_f on [1,2], and on [1,3] as well when
	/// [1,2].togetherChNo is 3.
	/// </summary>
	public void SetDeadFlag(int enemyNo)
	{
		int num = 0;
		int num2 = 0;
		this.GetEnemyStatusFromEnemyNo(enemyNo, ref num, ref num2);
		this.enmStDt[num, num2].dead_f = true;
		if (this.refObj.personRefDt[enemyNo].personTypeNo == Konst._K.enPersonTypeNo.ept_Enm)
		{
			if (this.refObj.personRefDt[enemyNo].a_charNo == 1)
			{
				this.kDt.SetBeatEnemyNo(0, 1, true);
			}
			else
			{
				this.kDt.SetBeatEnemyNo(0, 1, false);
			}
		}
		this.refObj.personRefDt[enemyNo].use_f = false;
		// Only a person that had entered an area (apr_AreaNo above -1) is reported to refObj;
		// resetting apr_AreaNo to -1 afterwards keeps a second call for the same enemy from
		// reporting again.
		if (this.refObj.personRefDt[enemyNo].apr_AreaNo > -1)
		{
			this.refObj.SetAddPersonTotalAreaNo(num, true);
		}
		this.refObj.personRefDt[enemyNo].apr_AreaNo = -1;
		this.IsAllDeadState(enemyNo);
		int num3 = this.enmStDt[num, num2].nextChNo;
		if (num3 > 0 && num >= 0)
		{
			if (this.enmStDt[num, num3] != null)
			{
				this.enmStDt[num, num3].deadWait_f = false;
			}
			int togetherChNo = this.enmStDt[num, num3].togetherChNo;
			if (togetherChNo > 0)
			{
				this.enmStDt[num, togetherChNo].deadWait_f = false;
			}
		}
	}

	/// <summary>
	/// Releases this enemy when the slot it waits on is already dead, then releases its own
	/// successor once it is no longer waiting. A waitChNo of 0 is taken as no predecessor here.
	/// </summary>
	public void SetDead2PEnemyTo1PEnemy(int enemyNo)
	{
		int num = 0;
		int num2 = 0;
		this.GetEnemyStatusFromEnemyNo(enemyNo, ref num, ref num2);
		int num3 = this.enmStDt[num, num2].waitChNo;
		if (num3 > 0 && this.enmStDt[num, num3].dead_f)
		{
			this.enmStDt[num, num2].deadWait_f = false;
		}
		int num4 = this.enmStDt[num, num2].nextChNo;
		if (!this.enmStDt[num, num2].deadWait_f && num4 > 0)
		{
			this.enmStDt[num, num4].deadWait_f = false;
		}
	}

	/// <summary>
	/// Releases this enemy's partner only once the enemy itself is no longer waiting; a waiting
	/// enemy returns with nothing changed.
	/// </summary>
	public void SetTogetherChar(int enemyNo)
	{
		int num = 0;
		int num2 = 0;
		this.GetEnemyStatusFromEnemyNo(enemyNo, ref num, ref num2);
		if (this.enmStDt[num, num2].deadWait_f)
		{
			return;
		}
		int togetherChNo = this.enmStDt[num, num2].togetherChNo;
		if (togetherChNo > 0)
		{
			this.enmStDt[num, togetherChNo].deadWait_f = false;
		}
	}

	/// <summary>
	/// Because the lookup starts from [0, 0], a number not in the grid reads that cell's flag.
	/// </summary>
	public bool IsDeadWait(int enemyNo)
	{
		bool deadWait_f = false;
		int num = 0;
		int num2 = 0;
		this.GetEnemyStatusFromEnemyNo(enemyNo, ref num, ref num2);
		deadWait_f = this.enmStDt[num, num2].deadWait_f;
		return deadWait_f;
	}

	public void IsAllDeadState(int enemyNo)
	{
		int num = this.maxAreaNo + 1;
		int num2 = this.maxAreaEnemyNo + 1;
		int num3 = 0;
		int num4 = 0;
		int num5 = 0;
		int num6 = 0;
		int num7 = this.stgAreaNo + 1;
		// Past the last wave the clamped row holds no enemy with a higher areaNo, so every count
		// is 0 and the check passes with nothing left.
		if (num7 > this.maxAreaNo)
		{
			num7 = this.maxAreaNo;
		}
		if (num2 > 0)
		{
			for (int i = 0; i < num2; i++)
			{
				if (num7 >= 0)
				{
					if (this.enmStDt[num7, i].enemyNo >= 0 && this.enmStDt[num7, i].areaNo > this.stgAreaNo && this.refObj.personRefDt[this.enmStDt[num7, i].enemyNo].inItemNo < 0)
					{
						num3++;
						if (this.enmStDt[num7, i].dead_f)
						{
							num6++;
						}
						if (this.enmStDt[num7, i].only2P_f)
						{
							num4++;
						}
						if (this.enmStDt[num7, i].onlyLocal_f)
						{
							num5++;
						}
					}
				}
			}
		}
		if (!this.IsForceAddAreaNo() && ((!SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking && !SingletonMonoBehaviour<NetworkManager>.Instance.disconnectMatch && this.refObj.GetGameMode() != Konst._K.enGameMode.egm_1P && num3 <= num6) || (!SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking && !SingletonMonoBehaviour<NetworkManager>.Instance.disconnectMatch && this.refObj.GetGameMode() == Konst._K.enGameMode.egm_1P && num3 - num4 <= num6) || ((SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking || SingletonMonoBehaviour<NetworkManager>.Instance.disconnectMatch) && num3 - num5 <= num6)))
		{
			// The countdown is armed only when it stands at 0, so later kills do not restart it;
			// it is 40, or 124 when the enemy just killed has charTypeNo eet_Bru.
			if (this.allDeadWait_dc == 0)
			{
				this.allDeadWait_dc = 40;
				if (this.refObj.personRefDt[enemyNo].charTypeNo == Konst._K.enEnemyTypeNo.eet_Bru)
				{
					this.allDeadWait_dc = 124;
				}
			}
		}
		// The counts are stored even when the check fails, so they reflect the last call.
		this.useEnemy_c_I = num3;
		this.dead_c_I = num6;
	}

	/// <summary>
	/// Maps the loaded scene name to a mission number from 1 to 12; other scenes give 0, which
	/// IsMissionClear treats as no mission.
	/// </summary>
	public int GetMissionNoFromStatgeNo()
	{
		int result = 0;
		string loadedLevelName = Application.loadedLevelName;
		switch (loadedLevelName)
		{
		case "Stage01-2":
			result = 1;
			break;
		case "Stage02-1":
			result = 2;
			break;
		case "Stage03-2":
			result = 3;
			break;
		case "Stage04-2":
			result = 4;
			break;
		case "Stage05-1":
			result = 5;
			break;
		case "Stage06-3":
			result = 6;
			break;
		case "Stage07-2":
			result = 7;
			break;
		case "Stage08-4":
			result = 8;
			break;
		case "Stage09-3":
			result = 9;
			break;
		case "Stage10-9":
			result = 10;
			break;
		case "Stage11-5":
			result = 11;
			break;
		case "Stage12-2":
			result = 12;
			break;
		}
		return result;
	}

	/// <summary>
	/// Allocates 16 far-position records, all zero, so GetFarPosDt answers 0, 0 for a type that
	/// SetFarPosDt never set.
	/// </summary>
	public void SetInitFarPosDt()
	{
		this.stageFarPosDt = new StageMng.mapFarPosDt[16];
		for (int i = 0; i < 16; i++)
		{
			this.stageFarPosDt[i] = new StageMng.mapFarPosDt();
			this.stageFarPosDt[i].limitLArr = 0;
			this.stageFarPosDt[i].posLDArrX = 0;
			this.stageFarPosDt[i].posLDArrZ = 0;
			this.stageFarPosDt[i].posLCArrX = 0;
			this.stageFarPosDt[i].posLCArrZ = 0;
			this.stageFarPosDt[i].posLSArrX = 0;
			this.stageFarPosDt[i].posLSArrZ = 0;
			this.stageFarPosDt[i].limitRArr = 0;
			this.stageFarPosDt[i].posRDArrX = 0;
			this.stageFarPosDt[i].posRDArrZ = 0;
			this.stageFarPosDt[i].posRCArrX = 0;
			this.stageFarPosDt[i].posRCArrZ = 0;
			this.stageFarPosDt[i].posRSArrX = 0;
			this.stageFarPosDt[i].posRSArrZ = 0;
		}
	}

	/// <summary>
	/// efp_None and efp_Max are ignored; other types map to records from 0 by their distance from
	/// efp_Type1, so efp_Type1 fills record 0.
	/// </summary>
	public void SetFarPosDt(Konst._K.enFarPosType _farPosNo, int _limLAr, int _posLDArX, int _posLDArZ, int _posLCArX, int _posLCArZ, int _posLSArX, int _posLSArZ, int _limRAr, int _posRDArX, int _posRDArZ, int _posRCArX, int _posRCArZ, int _posRSArX, int _posRSArZ)
	{
		if (_farPosNo == Konst._K.enFarPosType.efp_None || _farPosNo == Konst._K.enFarPosType.efp_Max)
		{
			return;
		}
		int num = (int)(_farPosNo - Konst._K.enFarPosType.efp_Type1);
		this.stageFarPosDt[num].limitLArr = _limLAr;
		this.stageFarPosDt[num].posLDArrX = _posLDArX;
		this.stageFarPosDt[num].posLDArrZ = _posLDArZ;
		this.stageFarPosDt[num].posLCArrX = _posLCArX;
		this.stageFarPosDt[num].posLCArrZ = _posLCArZ;
		this.stageFarPosDt[num].posLSArrX = _posLSArX;
		this.stageFarPosDt[num].posLSArrZ = _posLSArZ;
		this.stageFarPosDt[num].limitRArr = _limRAr;
		this.stageFarPosDt[num].posRDArrX = _posRDArX;
		this.stageFarPosDt[num].posRDArrZ = _posRDArZ;
		this.stageFarPosDt[num].posRCArrX = _posRCArX;
		this.stageFarPosDt[num].posRCArrZ = _posRCArZ;
		this.stageFarPosDt[num].posRSArrX = _posRSArX;
		this.stageFarPosDt[num].posRSArrZ = _posRSArZ;
	}

	/// <summary>
	/// Picks an entry point for a far-position type: the side is the one farther from posPX, and
	/// one of three depths comes from RandomSeedManager with a key built from this object's name.
	/// Ties go to the left. Example: limitLArr 10, limitRArr 57 and posPX 20 give distances 10 and
	/// 37, so the right-side point is used. Survival ignores both: even person numbers enter right
	/// and personNo % 3 picks the depth. efp_None and efp_Max return with the ref values unchanged.
	/// </summary>
	public void GetFarPosDt(Konst._K.enFarPosType _farPosNo, ref int _posArX, ref int _posArZ, int posPX, Konst._K.enStageSeq stgNo, int personNo, string name)
	{
		if (_farPosNo == Konst._K.enFarPosType.efp_None || _farPosNo == Konst._K.enFarPosType.efp_Max)
		{
			return;
		}
		int num = (int)(_farPosNo - Konst._K.enFarPosType.efp_Type1);
		int num2 = UnityEngine.Random.Range(0, 3);
		num2 = SingletonMonoBehaviour<RandomSeedManager>.Instance.getIntValue(0, 3, base.gameObject.transform.name + "GETFAR");
		bool flag = false;
		if (Mathf.Abs(posPX - this.stageFarPosDt[num].limitLArr) < Mathf.Abs(posPX - this.stageFarPosDt[num].limitRArr))
		{
			flag = true;
		}
		if (stgNo == Konst._K.enStageSeq.ess_Survival)
		{
			flag = false;
			if (personNo % 2 == 0)
			{
				flag = true;
			}
			num2 = personNo % 3;
		}
		// Variant 0 takes the D point, 1 the S point and 2 the C point; with the far positions
		// InitStageDts sets these are depths 2, 6 and 4.
		switch (num2)
		{
		case 0:
			_posArX = this.stageFarPosDt[num].posLDArrX;
			_posArZ = this.stageFarPosDt[num].posLDArrZ;
			if (flag)
			{
				_posArX = this.stageFarPosDt[num].posRDArrX;
			}
			if (flag)
			{
				_posArZ = this.stageFarPosDt[num].posRDArrZ;
			}
			break;
		case 1:
			_posArX = this.stageFarPosDt[num].posLSArrX;
			_posArZ = this.stageFarPosDt[num].posLSArrZ;
			if (flag)
			{
				_posArX = this.stageFarPosDt[num].posRSArrX;
			}
			if (flag)
			{
				_posArZ = this.stageFarPosDt[num].posRSArrZ;
			}
			break;
		default:
			_posArX = this.stageFarPosDt[num].posLCArrX;
			_posArZ = this.stageFarPosDt[num].posLCArrZ;
			if (flag)
			{
				_posArX = this.stageFarPosDt[num].posRCArrX;
			}
			if (flag)
			{
				_posArZ = this.stageFarPosDt[num].posRCArrZ;
			}
			break;
		}
	}

	/// <summary>
	/// Toggles a blinking floor run: vanishing saves the run's current height into defHeight and
	/// sets the run to the height of the chip in front of its first column, and appearing writes
	/// defHeight back. The caller must keep defHeight between the two calls. Example: a run at
	/// height 1 with height 0 in front drops to 0 with defHeight 1, then returns to 1.
	/// </summary>
	public void SetBlinkFloorHeight(int gmNo, bool vanish_f, ref int defHeight)
	{
		int num = this.stageMatGmDt[gmNo].posArrX;
		int num2 = this.stageMatGmDt[gmNo].posArrZ;
		int num3 = this.stageMatGmDt[gmNo].widArr;
		int height = defHeight;
		if (vanish_f)
		{
			defHeight = this.stageMapDt[num2, num].height;
			height = this.stageMapDt[num2 + 1, num].height;
			this.stageMatGmDt[gmNo].vanishFloorAppear_f = false;
		}
		else
		{
			this.stageMatGmDt[gmNo].vanishFloorAppear_f = true;
		}
		for (int i = 0; i < num3; i++)
		{
			this.stageMapDt[num2, num + i].height = height;
		}
	}

	/// <summary>
	/// Gear state is kept per gimmick number and read back by IsGearSpinning.
	/// </summary>
	public void SetSpinningGearFlag(int gmNo, bool gearSpinning_f)
	{
		this.stageMatGmDt[gmNo].gearSpinning_f = gearSpinning_f;
	}

	public bool IsGearSpinning(int gmNo)
	{
		return this.stageMatGmDt[gmNo].gearSpinning_f;
	}

	/// <summary>
	/// Marks a recovery point passed when the chip at arrX, arrZ belongs to the gimmick
	/// GetCheckGmNoForRecoverPoint names for this scene and area; that lookup answers 0 for none,
	/// so chips without a gimmick never mark anything. Where the lookup skips passed points, the
	/// next call watches the following one.
	/// </summary>
	public void SetRecoverPointFlag(int arrX, int arrZ)
	{
		int gimmickNo = this.stageMapDt[arrZ, arrX].gimmickNo;
		int checkGmNoForRecoverPoint = this.GetCheckGmNoForRecoverPoint();
		if (checkGmNoForRecoverPoint != 0 && checkGmNoForRecoverPoint == gimmickNo && !this.stageMatGmDt[gimmickNo].recoverPointThru_f)
		{
			this.stageMatGmDt[gimmickNo].recoverPointThru_f = true;
		}
	}

	/// <summary>
	/// Overwrites the respawn position and direction for the listed scenes and areas and leaves the
	/// inputs unchanged elsewhere. Stage02-1 is handled before the switch, which has no case for
	/// it. num flips the recovery gimmick's row for the height lookup: with mapChipMax_Z 10 and
	/// posArrZ 4 it is 5.
	/// </summary>
	public void SetRecoverPointArr(ref float _pX, ref float _pY, ref float _pZ, ref float _dir)
	{
		int checkGmNoForRecoverPoint = this.GetCheckGmNoForRecoverPoint();
		bool recoverPointThru_f = this.stageMatGmDt[checkGmNoForRecoverPoint].recoverPointThru_f;
		int posArrX = this.stageMatGmDt[checkGmNoForRecoverPoint].posArrX;
		int posArrZ = this.stageMatGmDt[checkGmNoForRecoverPoint].posArrZ;
		int num = this.mapChipMax_Z - 1 - this.stageMatGmDt[checkGmNoForRecoverPoint].posArrZ;
		if (Application.loadedLevelName == "Stage02-1" && this.stgAreaTransition_f)
		{
			if (this.stgAreaNo == 3)
			{
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 115, 18, 18, 1f);
				_pY = 8880f;
			}
			if (this.stgAreaNo == 4)
			{
				if (this.kDt.GetGameMode() == Konst._K.enGameMode.egm_1P)
				{
					this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 197, 19, 19, 1f);
					_pY = 9000f;
				}
				else
				{
					float num2 = this.refObj.personRefDt[0].posX;
					if (num2 < this.refObj.personRefDt[1].posX)
					{
						num2 = this.refObj.personRefDt[1].posX;
					}
					// In two-player area 4 the camera's x decides: at 7040 or beyond players
					// return at chip 197, before it at chip 160.
					num2 = this.goCam.transform.position.x;
					if (num2 >= 7040f)
					{
						this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 197, 19, 19, 1f);
						_pY = 9000f;
					}
					else
					{
						this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 160, 18, 18, 1f);
						_pY = 8880f;
					}
				}
			}
		}
		string loadedLevelName = Application.loadedLevelName;
		switch (loadedLevelName)
		{
		case "Stage01-2":
			switch (this.stgAreaNo)
			{
			case 2:
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 52, 3, 3, 1f);
				break;
			case 3:
			case 4:
			case 5:
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 226, 3, 3, 1f);
				_pY = 6330f;
				break;
			}
			break;
		case "Stage06-2":
			if (recoverPointThru_f && this.stgAreaNo == 2)
			{
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, posArrX, num, posArrZ, -1f);
			}
			if (this.stgAreaNo == 3)
			{
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, posArrX, num, posArrZ, 1f);
			}
			if (this.stgAreaNo == 4)
			{
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, posArrX, num, posArrZ, 1f);
			}
			break;
		case "Stage07-2":
			switch (this.stgAreaNo)
			{
			case 0:
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 35, 6, 6, -1f);
				break;
			case 1:
				// Checks 18 before 17 so the later point wins once both are passed; with neither
				// passed players return at chip 35.
				if (this.stageMatGmDt[18].recoverPointThru_f)
				{
					this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 8, 8, 8, -1f);
				}
				else if (this.stageMatGmDt[17].recoverPointThru_f)
				{
					this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 43, 8, 8, -1f);
				}
				else
				{
					this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 35, 6, 6, 1f);
				}
				break;
			case 2:
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 12, 9, 9, 1f);
				break;
			case 3:
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 48, 9, 9, 1f);
				_pY += 2076f;
				break;
			case 4:
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 83, 9, 9, 1f);
				_pY += 2076f;
				break;
			case 5:
				if (this.stageMatGmDt[19].recoverPointThru_f)
				{
					this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 141, 9, 9, 1f);
				}
				else
				{
					this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 103, 9, 9, 1f);
				}
				_pY = 9500f;
				break;
			case 6:
				break;
			}
			break;
		case "Stage08-4":
			switch (this.stgAreaNo)
			{
			case 1:
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 15, 10, 10, 1f);
				break;
			case 2:
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 46, 10, 10, 1f);
				break;
			case 3:
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 85, 10, 10, 1f);
				break;
			case 4:
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 90, 10, 10, 1f);
				break;
			case 5:
			case 6:
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 113, 13, 6, 1f);
				break;
			case 8:
			case 9:
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 122, 17, 17, 1f);
				_pY = 9700f;
				break;
			}
			break;
		case "Stage11-4":
			switch (this.stgAreaNo)
			{
			case 3:
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 154, 2, 2, 1f);
				_pY += 2176f;
				break;
			case 4:
				this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 200, 2, 2, 1f);
				break;
			case 2:
				if (this.stageMatGmDt[11].recoverPointThru_f)
				{
					this.SetXYZDirDt(ref _pX, ref _pY, ref _pZ, ref _dir, 114, 2, 2, 1f);
				}
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Converts chip coordinates to world units: 40 per chip in x and z with z shifted by 35, and y
	/// from the chip height at arrX, arrY as (height * 8 + lowestFloor) * 5. Example: arrX 52, arrZ
	/// 3, height 0 and lowestFloor 24 give x 2080, z 155, y 120; height 4 gives y 280. Several
	/// callers then replace or raise _pY.
	/// </summary>
	private void SetXYZDirDt(ref float _posX, ref float _posY, ref float _posZ, ref float _dir, int arrX, int arrY, int arrZ, float dir)
	{
		_posX = (float)(arrX * 40);
		_posZ = (float)(arrZ * 40) + 35f;
		_dir = dir;
		_posY = ((float)this.GetMapChipHeight(arrX, arrY) * 8f + this.lowestFloor) * 5f;
	}

	/// <summary>
	/// Names the recovery gimmick to watch for the current scene and area, 0 when none. Where an
	/// area has two points the first one not yet passed is returned, so passing it moves the watch
	/// to the next; Stage07-2 area 5 falls back to 19 once 20 is passed.
	/// </summary>
	private int GetCheckGmNoForRecoverPoint()
	{
		int result = 0;
		string loadedLevelName = Application.loadedLevelName;
		switch (loadedLevelName)
		{
		case "Stage06-2":
			if (this.stgAreaNo == 2)
			{
				result = 12;
			}
			if (this.stgAreaNo == 3)
			{
				result = 15;
			}
			if (this.stgAreaNo == 4)
			{
				result = 16;
			}
			break;
		case "Stage08-4":
			if (this.stgAreaNo == 2 && !this.stageMatGmDt[8].recoverPointThru_f)
			{
				result = 8;
			}
			else if (this.stgAreaNo == 3 && !this.stageMatGmDt[9].recoverPointThru_f)
			{
				result = 9;
			}
			break;
		case "Stage11-4":
			switch (this.stgAreaNo)
			{
			case 2:
				if (!this.stageMatGmDt[11].recoverPointThru_f)
				{
					result = 11;
				}
				else if (!this.stageMatGmDt[7].recoverPointThru_f)
				{
					result = 7;
				}
				break;
			case 3:
				result = 10;
				break;
			}
			break;
		case "Stage07-2":
			switch (this.stgAreaNo)
			{
			case 1:
				if (!this.stageMatGmDt[17].recoverPointThru_f)
				{
					result = 17;
				}
				else if (!this.stageMatGmDt[18].recoverPointThru_f)
				{
					result = 18;
				}
				break;
			case 2:
				result = 16;
				break;
			case 3:
				result = 11;
				break;
			case 4:
				result = 12;
				break;
			case 5:
				if (!this.stageMatGmDt[20].recoverPointThru_f)
				{
					result = 20;
				}
				else
				{
					result = 19;
				}
				break;
			}
			break;
		}
		return result;
	}

	public void SetConveyerDt(int gmNo, bool cnvMinus_f, float cnvSpeed)
	{
		this.stageMatGmDt[gmNo].cnvMinus_f = cnvMinus_f;
		this.stageMatGmDt[gmNo].cnvSpeed = cnvSpeed;
	}

	/// <summary>
	/// Finds the conveyor through the chip's gimmick number and signs its speed: cnvSpeed 2 with
	/// cnvMinus_f reads -2. A chip without a gimmick reads gimmick 0's record.
	/// </summary>
	public float GetConveyerSpeed(int arrX, int arrZ)
	{
		int gimmickNo = this.stageMapDt[arrZ, arrX].gimmickNo;
		float num = this.stageMatGmDt[gimmickNo].cnvSpeed;
		if (this.stageMatGmDt[gimmickNo].cnvMinus_f)
		{
			num *= -1f;
		}
		return num;
	}

	public float GetGimmickLiftDt(int gmNo)
	{
		return this.stageMatGmDt[gmNo].liftHeight;
	}

	/// <summary>
	/// Stores a lift's state per gimmick number; posX is 0 when left out, and GetLiftSpeedDt
	/// returns all of it but the height and posX.
	/// </summary>
	public void SetGimmickLiftDt(int gmNo, float liftHeight, float liftSpeed, bool liftDown_f, float liftLowest, float posX = 0f)
	{
		this.stageMatGmDt[gmNo].liftHeight = liftHeight;
		this.stageMatGmDt[gmNo].liftSpeed = liftSpeed;
		this.stageMatGmDt[gmNo].liftDown_f = liftDown_f;
		this.stageMatGmDt[gmNo].liftLowest = liftLowest;
		this.stageMatGmDt[gmNo].liftPosX = posX;
	}

	public void GetLiftSpeedDt(int gmNo, ref float liftSpeed, ref bool liftDown_f, ref float liftLowest)
	{
		liftSpeed = this.stageMatGmDt[gmNo].liftSpeed;
		liftDown_f = this.stageMatGmDt[gmNo].liftDown_f;
		liftLowest = this.stageMatGmDt[gmNo].liftLowest;
	}

	// Stage data: one plain layout for every stage. A flat floor between a front and a back wall, walls at both ends,
	// and one area a screen wide per wave that the scene's enemies name (EnemyStatus.areaNo 1..n), plus the last area
	// after the last wave; the areas lie side by side from left to right (Stage08-4's overlap, StageMng.HeriStages.cs).
	private const int STG_SCREEN_CHIP_X = 48;	// 384 dots / 8
	private const int STG_MARGIN_CHIP_X = 4;	// off-screen floor left of the first and right of the last area (far positions)
	private const int STG_CHIP_Z = 10;			// depth 0 and 9 are walls, 1..8 floor
	private const int STG_WALL_HEIGHT = 100;
	private const int STG_LOWEST_FLOOR = 24;	// floor height in dots: its front edge lies just above the 32-dot status belt
	private const int STG_HEIGHT = 216;			// one screen high
	private const int STG_START_POS_X = 640;
	private const int STG_START_POS_Z = 200;
	private const int STG_GIMMICK_NO = 21;		// empty gimmicks up to the highest number the code names (Stage07-2: 20)
	private const int STG_PIT_HEIGHT = -15;		// a pit's floor lies as low as the one off the map (GetFloorDt)

	/// <summary>
	/// Sets the start position on every call but builds the map only while stgChip_f is unset. The
	/// wave count is the highest areaNo among all EnemyStatus components under Char/EnemyPrefabs,
	/// inactive ones included; with no such object it is 0 and the stage gets one area plus any
	/// extra areas. The map reaches the last area's left chip plus a screen and the margin, and its
	/// border rows and columns get STG_WALL_HEIGHT.
	/// </summary>
	public void InitStageDts(Konst._K.enStageSeq stgNo, ref int posX, ref int posZ)
	{
		posX = STG_START_POS_X;
		posZ = STG_START_POS_Z;
		if (this.stgChip_f)
		{
			return;
		}
		this.stgChip_f = true;
		int waveNo = 0;
		GameObject goEnemy = GameObject.Find("Char/EnemyPrefabs");
		if (goEnemy != null)
		{
			foreach (EnemyStatus enmSt in goEnemy.GetComponentsInChildren<EnemyStatus>(true))
			{
				waveNo = Mathf.Max(waveNo, enmSt.areaNo);
			}
		}
		int areaNo = waveNo + 1 + this.GetHeriStageAddAreaNo(stgNo);
		this.mapChipMax_X = this.GetStageAreaChipX(stgNo, areaNo - 1) + STG_SCREEN_CHIP_X + STG_MARGIN_CHIP_X;
		this.mapChipMax_Z = STG_CHIP_Z + this.GetHeriStageAddRowNo(stgNo);
		this.lowestFloor = STG_LOWEST_FLOOR;
		this.stageMapDt = new StageMng.mapChipProp[this.mapChipMax_Z, this.mapChipMax_X];
		for (int z = 0; z < this.mapChipMax_Z; z++)
		{
			for (int x = 0; x < this.mapChipMax_X; x++)
			{
				this.stageMapDt[z, x] = new StageMng.mapChipProp();
				if (z == 0 || z == this.mapChipMax_Z - 1 || x == 0 || x == this.mapChipMax_X - 1)
				{
					this.stageMapDt[z, x].height = STG_WALL_HEIGHT;
				}
			}
		}
		// The gimmick records are created before InitStageFeatureDts points chips at gimmick
		// numbers.
		this.SetInitMapGimmick(STG_GIMMICK_NO);
		this.InitStageFeatureDts();
		this.SetInitMapArea(areaNo);
		for (int i = 0; i < areaNo; i++)
		{
			int arrL = this.GetStageAreaChipX(stgNo, i);	// the area's screen: chips arrL..arrR
			int arrR = arrL + STG_SCREEN_CHIP_X - 1;
			// Passing arrL * 8 as both left and right makes SetMapAreaDt's limits span exactly the
			// area's 48 chips: limL = arrL * 40 and limR = arrL * 40 + 1920, which is 48 chips at
			// 40 units each.
			this.SetMapAreaDt(i, arrL * 8, 0, arrL * 8, 0, STG_HEIGHT, Konst._K.enLimitCheckType.elc_L, Konst._K.enLimitArrowType.ela_R1);
			// Only the first FAR_POS_NO areas get far positions; with arrL 4 the left points lie
			// at chip 1 and the right ones at chip 54.
			if (i < FAR_POS_NO)
			{
				// wave i+1 comes in with efp_Type(i+1): 3 chips off either side of the screen, front/middle/back
				this.SetFarPosDt(Konst._K.enFarPosType.efp_Type1 + i, arrL, arrL - 3, 2, arrL - 3, 4, arrL - 3, 6, arrR, arrR + 3, 2, arrR + 3, 4, arrR + 3, 6);
			}
		}
		this.SetHeriStageDts(stgNo);
	}

	// The stage features on the plain layout, where the player reaches them from the start (x 640: chip 16, depth row 4;
	// rows are stageMapDt's first index, 0 the back wall, 9 the front one).
	private void InitStageFeatureDts()
	{
		switch (Application.loadedLevelName)
		{
		case "Stage05-2":
			// a floor 4 chips high at the back (x 16..23, rows 1..3), its ladder in front (ladderNo 2: GetLadderX's 740..815),
			// a beam out of its front row to the right, and a pit (no floor) on the left
			this.SetMapChips(16, 8, 1, 3, chip => chip.height = 4);
			this.SetMapChips(24, 8, 3, 1, chip => { chip.height = 4; chip.beam_f = true; });
			int ladderFloorNo = 0;
			for (int x = 18; x < 20; x++)
			{
				this.stageMapDt[4, x].ladder_f = true;
				// The same ladderFloorNo is passed by ref for both ladder chips, so whatever the
				// first call writes back is seen by the second.
				this.SetLadderFloorNo(4, x, ref ladderFloorNo, 0);
			}
			this.SetMapChips(8, 4, 1, 8, chip => chip.height = STG_PIT_HEIGHT);
			// left of the start in the front rows (5..8) a block a chip high, an edge before it in rows 5 and 6
			this.SetMapChips(13, 1, 5, 4, chip => chip.height = 1);
			this.SetMapChips(14, 1, 5, 2, chip => chip.edge_f = true);
			break;
		case "Stage06-2":
			// water a chip below the floor on the left, where a landing splashes
			this.SetMapChips(8, 4, 1, 8, chip => { chip.height = -2; chip.splash_f = true; });
			break;
		case "Stage08-3":
			// the gimmicks that the start's StGmkAnm objects drive: right of the start a conveyor across the floor (1) and a
			// blinking floor a chip high in the start's row (2), left of it a lift in the start's depth (3: its readers take the
			// row as z / 40, the depth from the front) and a gear across the floor (4)
			this.SetMapChips(17, 3, 1, 8, chip => chip.gimmickNo = 1);
			this.SetMapChips(22, 8, 4, 1, chip => { chip.height = 1; chip.gimmickNo = 2; });
			this.SetMapGimmickDt(2, 22, 4, 8);
			this.SetMapChips(13, 2, 5, 1, chip => chip.gimmickNo = 3);
			this.SetMapChips(7, 2, 1, 8, chip => chip.gimmickNo = 4);
			break;
		case "Stage12-1":
			// the elevator's floor (1) left of the start, in the row where the moving elevator holds the players (z 315,
			// SetHeightFromElevator; its readers take the row as z / 40)
			this.SetMapChips(13, 2, 7, 1, chip => chip.gimmickNo = 1);
			break;
		// the tile across the floor in the second area (x 2400) that SetForceAddAreaNo moves on from area 1
		case "Stage06-1":
		case "Stage10-2":
			this.SetMapChips(60, 2, 1, 8, chip => chip.gimmickNo = 2);
			break;
		case "Stage07-2":
			this.SetMapChips(60, 2, 1, 8, chip => chip.gimmickNo = FAR_POS_NO);	// 16, by the name SetForceAddAreaNo gives it
			// before it the second area's recover point (17: a fall then brings 1P back at its chip 43) and a pit in the start's row and the one in front
			this.SetMapChips(54, 2, 1, 8, chip => chip.gimmickNo = 17);
			this.SetMapChips(56, 2, 4, 2, chip => chip.height = STG_PIT_HEIGHT);
			break;
		}
	}

	/// <summary>
	/// Applies set to every chip in the rectangle of widX columns from arrX and widZ rows from
	/// arrZ; a width of 0 does nothing and a rectangle past the map throws. Example: (8, 4, 1, 8)
	/// covers x 8..11 in rows 1..8, 32 chips.
	/// </summary>
	private void SetMapChips(int arrX, int widX, int arrZ, int widZ, Action<StageMng.mapChipProp> set)
	{
		for (int z = arrZ; z < arrZ + widZ; z++)
		{
			for (int x = arrX; x < arrX + widX; x++)
			{
				set(this.stageMapDt[z, x]);
			}
		}
	}
}
