/*
 * Drives scene progression and reads the stage's chip grid for StageMng. Switches on the loaded
 * level name pick the next level for the story chain and for the duel and survival modes.
 * End-of-run paths save progress in SecuredPlayerPrefs and, for survival, in a Steam stat. Lookup
 * helpers classify the loaded level: its sequence enum, its map size, whether it is a cut-scene
 * screen and whether it uses the long fade. The rest reads and fills stageMapDt, indexed [arrZ,
 * arrX], where arrZ = mapChipMax_Z - 1 - chip Z and GetFloorDt and SetBeamFloorSpDt derive chips
 * from dot positions at 40 per chip; SetInitMapGimmick must run before the gimmick setters.
 */
using UnityEngine;

public partial class StageMng : MonoBehaviour {

	/// <summary>
	/// Called when a stage ends normally and picks the next level from Application.loadedLevelName.
	/// Both stamina start values are set first, and SceneLoadWait runs unless a duel is waiting for
	/// its next round. Story stages jump to their between-stage scene. The duel and survival
	/// entries load nothing and only move their result state forward, and a level not listed here
	/// loads nothing.
	/// </summary>
	public void ChangeSceneDtForNormalFlow ()
	{
		kDt.SetStaminaStageStart (128, false);
		kDt.SetStaminaStageStart (128, true);
		if (this.duelResultMenu != StageMng.enDuelResultMode.erm_onNextDuleWait)
		{
			SingletonMonoBehaviour<NetworkManager>.Instance.SceneLoadWait ();
		}
		string s = Application.loadedLevelName;
		switch (s)
		{
		case "Stage01-2":
			Application.LoadLevel("Scene02-01to02");
			break;
		case "Stage02-1":
			Application.LoadLevel("Scene03-02to03");
			break;
		case "Stage03-2":
			Application.LoadLevel("Scene04-03to04");
			break;
		case "Stage04-2":
			Application.LoadLevel("Scene05-04to05");
			break;
		case "Stage05-1":
			Application.LoadLevel("Scene06-05to06");
			break;
		case "Stage06-3":
			Application.LoadLevel("Scene07-06to07");
			break;
		case "Stage07-2":
			Application.LoadLevel("Scene08-07to08");
			break;
		case "Stage08-4":
			Application.LoadLevel("Scene09-08to09");
			break;
		case "Stage09-3":
			Application.LoadLevel("Scene10-09to10");
			break;
		case "Stage10-9":
			Application.LoadLevel("Scene11-10to11");
			break;
		case "Stage11-5":
			Application.LoadLevel("Scene12-11to12");
			break;
		// On the final stage the 1P clear flag is always written, and the 2P flag too whenever
		// GetGameMode is nonzero; cutScene_f then sends play to the title instead of the ending.
		case "Stage12-2":
			SetClearChrDt(false);
			if (kDt.GetGameMode() != 0)
			{
				SetClearChrDt(true);
			}
			if (kDt.cutScene_f)
			{
				Application.LoadLevel("Scene00-Title");
			}
			else
			{
				Application.LoadLevel("Scene13-Ending");
			}

			break;

		// Only the WinLose to Result step happens here; any other duel result state is left as it
		// is.
		case "Duel01Battle":
			if (this.refObj.duelResultState == Konst._K.enDuelResultState.eds_WinLose)
			{
				this.refObj.duelResultState = Konst._K.enDuelResultState.eds_Result;
			}
			break;
		// Progress is saved only on the GameOver to ResultA step, so a repeat call once the state
		// is ResultA writes nothing again.
		case "Stage00-0Survival":
			if (this.refObj.survivalResultState == Konst._K.enSurvivalResultState.ess_GameOver)
			{
				this.refObj.survivalResultState = Konst._K.enSurvivalResultState.ess_ResultA;
				SetSurvivalProgress ();
			}
			break;
		}
	}
		
	/// <summary>
	/// Records how far a survival run got. Steam is touched only on floors 5 to 40 in steps of 5,
	/// and only when SteamManager is initialized. The local best floor in SecuredPlayerPrefs can
	/// only rise.
	/// </summary>
	private void SetSurvivalProgress ()
	{
		SetPlayableCharFlagForStory ();
		switch (kDt.svNumDt.floorNo)
		{
		case 5:
		case 10:
		case 15:
		case 20:
		case 25:
		case 30:
		case 35:
		case 40:
			// The stat is raised only when the current floor is at least the stored one: stored 15
			// and floor 20 writes 20, while stored 25 and floor 20 leaves 25. StoreStats is called
			// either way, and the returned flags are not checked.
			if (SteamManager.Initialized)
			{
				int num = 0;
				bool flag = Steamworks.SteamUserStats.GetStat ("STAT_SURVIVALFLOOR", out num);
				if (kDt.svNumDt.floorNo >= num)
				{
					flag = Steamworks.SteamUserStats.SetStat ("STAT_SURVIVALFLOOR", kDt.svNumDt.floorNo);

				}
				flag = Steamworks.SteamUserStats.StoreStats ();


			}
			break;
		}

		// With a saved value, the floor is written only when it is strictly higher. With no key
		// yet, floor 0 is never saved, so the key first appears on floor 1 or above.
		if (SecuredPlayerPrefs.HasKey("saveDtKeySurvivalFloor"))
		{
			if (SecuredPlayerPrefs.GetInt("saveDtKeySurvivalFloor", 0) < kDt.svNumDt.floorNo)
			{
				SecuredPlayerPrefs.SetInt ("saveDtKeySurvivalFloor", kDt.svNumDt.floorNo);
				SecuredPlayerPrefs.Save ();
			}
		}
		else
		{
			if (kDt.svNumDt.floorNo > 0)
			{
				SecuredPlayerPrefs.SetInt ("saveDtKeySurvivalFloor", kDt.svNumDt.floorNo);
				SecuredPlayerPrefs.Save ();
			}
		}
	}

	/// <summary>
	/// Marks the character just played as having cleared the story, then recounts all clear flags.
	/// Nothing is written when startStChange_f is set. set2P_f switches the lookup to the second
	/// player's character.
	/// </summary>
	private void SetClearChrDt (bool set2P_f = false)
	{
		if (kDt.startStChange_f == true)
		{
			return;
		}

		Konst._K.enEnemyTypeNo typeNo = kDt.GetPlayerTypeFromUseChrNo(false);
		if (set2P_f == true)
		{
			typeNo = kDt.GetPlayerTypeFromUseChrNo(true);
		}
			
		// Lin and LinM share one key, as do Cas and Sha. A type with no case writes no flag, but
		// the count and Save below still run.
		switch (typeNo)
		{
		case Konst._K.enEnemyTypeNo.eet_Wil:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear01Wil", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Row:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear02Row", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Lin:
		case Konst._K.enEnemyTypeNo.eet_LinM:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear03Lin", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Abo:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear05Abo", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Jef:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear06Jef", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Bru:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear07Bru", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Chi:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear08Chi", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Mas:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear09Mas", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Cod:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear10Cod", true);
			break;

		case Konst._K.enEnemyTypeNo.eet_Jak:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear11Jak", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Cas:
		case Konst._K.enEnemyTypeNo.eet_Sha:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear12Okd", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Ash:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear14Ash", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Yam:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear15Yam", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Soe:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear16Soe", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Ayu:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear17Ayu", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Kod:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear18Kod", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Ex04:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear19Sei", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Ex05:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear20Ran", true);
			break;
		case Konst._K.enEnemyTypeNo.eet_Ex07:
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClear21Unk", true);
			break;
		}



		// Counts the 19 per-character keys the switch above can set; a missing key counts as not
		// cleared.
		int clearStageNum = 0;
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear01Wil"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear01Wil", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear02Row"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear02Row", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear03Lin"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear03Lin", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear05Abo"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear05Abo", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear06Jef"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear06Jef", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear07Bru"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear07Bru", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear08Chi"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear08Chi", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear09Mas"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear09Mas", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear10Cod"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear10Cod", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear11Jak"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear11Jak", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear12Okd"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear12Okd", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear14Ash"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear14Ash", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear15Yam"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear15Yam", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear16Soe"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear16Soe", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear17Ayu"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear17Ayu", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear18Kod"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear18Kod", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear19Sei"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear19Sei", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear20Ran"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear20Ran", false)) { clearStageNum++; }
		}
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear21Unk"))
		{
			if (SecuredPlayerPrefs.GetBool("saveDtKeyStgClear21Unk", false)) { clearStageNum++; }
		}

		// 19 is the number of keys counted, so the all-clear flag is set only once every one of
		// them is true; it is never cleared here.
		if (clearStageNum >= 19)
		{
			SecuredPlayerPrefs.SetBool ("saveDtKeyStgClearAll", true);
		}
		SecuredPlayerPrefs.Save ();

	}

	/// <summary>
	/// Loads the next level when the player chooses to go on, or reloads the current one when
	/// _resetSt_f is true; SceneLoadWait runs first in both cases. Within a stage group each
	/// sub-stage leads to the next, and a group's last sub-stage leads to its between-stage scene.
	/// </summary>
	public void ChangeSceneDtFromButtom (bool _resetSt_f)
	{
		SingletonMonoBehaviour<NetworkManager>.Instance.SceneLoadWait ();
		Debug.Log("ChangeSceneDtFromButtom");
		if (_resetSt_f == true)
		{
			// もう一回同じステージを出す
			Application.LoadLevel (Application.loadedLevelName);
		}
		else
		{
			switch (Application.loadedLevelName)
			{
			case "Stage01-1":
				Application.LoadLevel("Stage01-2");
				break;
			case "Stage01-2":
				Application.LoadLevel("Scene02-01to02");
				break;
			case "Stage02-1":
				Application.LoadLevel("Scene03-02to03");
				break;
			case "Stage03-2":
				Application.LoadLevel("Scene04-03to04");
				break;
			case "Stage04-2":
				Application.LoadLevel("Scene05-04to05");
				break;
			case "Stage05-3":
				Application.LoadLevel("Scene06-05to06");
				break;
			case "Stage06-3":
				Application.LoadLevel("Scene07-06to07");
				break;
			case "Stage07-2":
				Application.LoadLevel("Scene08-07to08");
				break;
			case "Stage08-4":
				Application.LoadLevel("Scene09-08to09");
				break;
			case "Stage09-3":
				Application.LoadLevel("Scene10-09to10");
				break;
			case "Stage10-9":
				Application.LoadLevel("Scene11-10to11");
				break;
			case "Stage11-5":
				Application.LoadLevel("Scene12-11to12");
				break;
			case "Stage12-2":
				Application.LoadLevel("Scene13-Ending");
				break;
			case "Stage03-1":
				Application.LoadLevel("Stage03-2");
				break;
			case "Stage04-1":
				Application.LoadLevel("Stage04-2");
				break;
			case "Stage05-1":
				Application.LoadLevel("Scene06-05to06");
				break;
			case "Stage05-2":
				Application.LoadLevel("Stage05-3");
				break;
			case "Stage06-1":
				Application.LoadLevel("Stage06-2");
				break;
			case "Stage06-2":
				Application.LoadLevel("Stage06-3");
				break;
			case "Stage07-1":
				Application.LoadLevel("Stage07-2");
				break;
			case "Stage08-1":
				Application.LoadLevel("Stage08-2");
				break;
			case "Stage08-2":
				Application.LoadLevel("Stage08-3");
				break;
			case "Stage08-3":
				Application.LoadLevel("Stage08-4");
				break;
			case "Stage09-1":
				Application.LoadLevel("Stage09-3");
				break;
			case "Stage09-2":
				Application.LoadLevel("Stage09-3");
				break;
			
			case "Stage10-1":
				Application.LoadLevel("Stage10-2");
				break;
			case "Stage10-2":
				Application.LoadLevel("Stage10-3");
				break;
			case "Stage10-3":
				Application.LoadLevel("Stage10-4");
				break;
			case "Stage10-4":
				Application.LoadLevel("Stage10-5");
				break;
			case "Stage10-5":
				Application.LoadLevel("Stage10-6");
				break;
			case "Stage10-6":
				Application.LoadLevel("Stage10-7");
				break;
			case "Stage10-7":
				Application.LoadLevel("Stage10-8");
				break;
			case "Stage10-8":
				Application.LoadLevel("Stage10-9");
				break;
			case "Stage11-1":
				Application.LoadLevel("Stage11-2");
				break;
			case "Stage11-2":
				Application.LoadLevel("SceneStage11-3");
				break;
			case "SceneStage11-3":
				Application.LoadLevel("Stage11-4");
				break;
			case "Stage11-4":
				Application.LoadLevel("Stage11-5");
				break;
			case "Stage12-1":
				Application.LoadLevel("Stage12-2");
				break;
			// Survival restarts by resetting the floor through SetSurvivalFloorNo before reloading
			// the same level.
			case "Stage00-0Survival":
				kDt.SetSurvivalFloorNo(0, 1);
				Application.LoadLevel("Stage00-0Survival");
				break;

			// Any level name not listed, such as the between-stage scenes or the title, goes to
			// the first stage.
			default:
				Application.LoadLevel("Stage01-1");
				break;
			}
		}
	}

	/// <summary>
	/// Maps a level name to its enStageSeq value. Both "SceneStage11-3" and "Stage11-3" give
	/// ess_11_3. An unknown name gives ess_01_1, so callers cannot tell an unknown name from
	/// "Stage01-1".
	/// </summary>
	public Konst._K.enStageSeq GetStageSeqNo(string _sceneName)
	{
		Konst._K.enStageSeq res = Konst._K.enStageSeq.ess_01_1;
		switch (_sceneName)
		{
		case "Stage01-1":
			res = Konst._K.enStageSeq.ess_01_1;
			break;
		case "Stage01-2":
			res = Konst._K.enStageSeq.ess_01_2;
			break;
		case "Stage02-1":
			res = Konst._K.enStageSeq.ess_02_1;
			break;
		case "Stage03-1":
			res = Konst._K.enStageSeq.ess_03_1;
			break;
		case "Stage03-2":
			res = Konst._K.enStageSeq.ess_03_2;
			break;
		case "Stage04-1":
			res = Konst._K.enStageSeq.ess_04_1;
			break;
		case "Stage04-2":
			res = Konst._K.enStageSeq.ess_04_2;
			break;
		case "Stage05-1":
			res = Konst._K.enStageSeq.ess_05_1;
			break;
		case "Stage05-2":
			res = Konst._K.enStageSeq.ess_05_2;
			break;
		case "Stage05-3":
			res = Konst._K.enStageSeq.ess_05_3;
			break;
		case "Stage06-1":
			res = Konst._K.enStageSeq.ess_06_1;
			break;
		case "Stage06-2":
			res = Konst._K.enStageSeq.ess_06_2;
			break;
		case "Stage06-3":
			res = Konst._K.enStageSeq.ess_06_3;
			break;
		case "Stage07-1":
			res = Konst._K.enStageSeq.ess_07_1;
			break;
		case "Stage07-2":
			res = Konst._K.enStageSeq.ess_07_2;
			break;
		case "Stage08-1":
			res = Konst._K.enStageSeq.ess_08_1;
			break;
		case "Stage08-2":
			res = Konst._K.enStageSeq.ess_08_2;
			break;
		case "Stage08-3":
			res = Konst._K.enStageSeq.ess_08_3;
			break;
		case "Stage08-4":
			res = Konst._K.enStageSeq.ess_08_4;
			break;
		case "Stage09-1":
			res = Konst._K.enStageSeq.ess_09_1;
			break;
		case "Stage09-2":
			res = Konst._K.enStageSeq.ess_09_2;
			break;
		case "Stage09-3":
			res = Konst._K.enStageSeq.ess_09_3;
			break;
		case "Stage10-1":
			res = Konst._K.enStageSeq.ess_10_1;
			break;
		case "Stage10-2":
			res = Konst._K.enStageSeq.ess_10_2;
			break;
		case "Stage10-3":
			res = Konst._K.enStageSeq.ess_10_3;
			break;
		case "Stage10-4":
			res = Konst._K.enStageSeq.ess_10_4;
			break;
		case "Stage10-5":
			res = Konst._K.enStageSeq.ess_10_5;
			break;
		case "Stage10-6":
			res = Konst._K.enStageSeq.ess_10_6;
			break;
		case "Stage10-7":
			res = Konst._K.enStageSeq.ess_10_7;
			break;
		case "Stage10-8":
			res = Konst._K.enStageSeq.ess_10_8;
			break;
		case "Stage10-9":
			res = Konst._K.enStageSeq.ess_10_9;
			break;
		case "Stage11-1":
			res = Konst._K.enStageSeq.ess_11_1;
			break;
		case "Stage11-2":
			res = Konst._K.enStageSeq.ess_11_2;
			break;
		case "SceneStage11-3":
			res = Konst._K.enStageSeq.ess_11_3;
			break;
		case "Stage11-4":
			res = Konst._K.enStageSeq.ess_11_4;
			break;
		case "Stage11-5":
			res = Konst._K.enStageSeq.ess_11_5;
			break;
		case "Stage12-1":
			res = Konst._K.enStageSeq.ess_12_1;
			break;
		case "Stage12-2":
			res = Konst._K.enStageSeq.ess_12_2;
			break;
		case "Scene00-Logo":
			res = Konst._K.enStageSeq.ess_Logo;
			break;
		case "Scene01-Prologue":
			res = Konst._K.enStageSeq.ess_Prologue;
			break;
		case "Scene00-Title":
			res = Konst._K.enStageSeq.ess_Title;
			break;
		case "Scene01-Start":
			res = Konst._K.enStageSeq.ess_Start;
			break;
		case "Scene02-01to02":
			res = Konst._K.enStageSeq.ess_01to02;
			break;
		case "Scene03-02to03":
			res = Konst._K.enStageSeq.ess_02to03;
			break;
		case "Scene04-03to04":
			res = Konst._K.enStageSeq.ess_03to04;
			break;
		case "Scene05-04to05":
			res = Konst._K.enStageSeq.ess_04to05;
			break;
		case "Scene06-05to06":
			res = Konst._K.enStageSeq.ess_05to06;
			break;
		case "Scene07-06to07":
			res = Konst._K.enStageSeq.ess_06to07;
			break;
		case "Scene08-07to08":
			res = Konst._K.enStageSeq.ess_07to08;
			break;
		case "Scene09-08to09":
			res = Konst._K.enStageSeq.ess_08to09;
			break;
		case "Scene10-09to10":
			res = Konst._K.enStageSeq.ess_09to10;
			break;
		case "Scene11-10to11":
			res = Konst._K.enStageSeq.ess_10to11;
			break;
		case "Scene12-11to12":
			res = Konst._K.enStageSeq.ess_11to12;
			break;
		case "Scene13-Ending":
			res = Konst._K.enStageSeq.ess_Ending;
			break;
		case "Stage11-3":
			res = Konst._K.enStageSeq.ess_11_3;
			break;
		case "Duel00CharSelect":
			res = Konst._K.enStageSeq.ess_DuelSelect;
			break;
		case "Duel01Battle":
			res = Konst._K.enStageSeq.ess_Duel;
			break;
		case "Stage00-0Survival":
			res = Konst._K.enStageSeq.ess_Survival;
			break;
		case "OnLineSelect":
			res = Konst._K.enStageSeq.ess_OnLineSelect;
			break;
		case "CoopLobby":
			res = Konst._K.enStageSeq.ess_OnSearchCoop;
			break;
		case "VersusLobby":
			res = Konst._K.enStageSeq.ess_OnDuelSelect;
			break;
		case "MatchingDuelSearch":
			res = Konst._K.enStageSeq.ess_OnSearchDuel;
			break;

		default:
			res = Konst._K.enStageSeq.ess_01_1;
			break;
		}
		return res;
	}

	/// <summary>
	/// Returns 2048 or 1024 for the stages listed and 512 for every other level; for example,
	/// Stage03-2 is not listed and gets 512, as do the between-stage, duel and survival levels.
	/// </summary>
	public int GetMapSize()
	{
		int size = 512;
		switch (Application.loadedLevelName)
		{
		case "Stage01-1":
		case "Stage01-2":
		case "Stage02-1":
		case "Stage04-1":
		case "Stage06-1":
		case "Stage07-1":
		case "Stage07-2":
		case "Stage08-4":
		case "Stage11-4":
			size = 2048;
			break;
			
		case "Stage03-1":
		case "Stage04-2":
		case "Stage05-1":
		case "Stage05-2":
		case "Stage05-3":
		case "Stage06-2":
		case "Stage08-2":
		case "Stage09-2":
		case "Stage09-3":
		case "Stage10-1":
		case "Stage10-2":
		case "Stage11-1":
		case "Stage11-5":
		case "Stage12-2":
			size = 1024;
			break;
		}
		return size;
	}

	/// <summary>
	/// True for the listed non-gameplay scenes and for the four duel and online menu levels. False
	/// for every other level, such as gameplay stages, Duel01Battle, Stage00-0Survival and
	/// CoopLobby. With ext_f true, the menu levels count as scenes only while selectDuelMode is not
	/// edm_Select.
	/// </summary>
	public bool IsSceneScreen (bool ext_f = false)
	{
		bool res = false;
		switch (Application.loadedLevelName)
		{
		case "Scene00-Logo":
		case "Scene00-Title":
		case "Scene01-Prologue":
		case "Scene01-Start":
		case "Scene02-01to02":
		case "Scene03-02to03":
		case "Scene04-03to04":
		case "Scene05-04to05":
		case "Scene06-05to06":
		case "Scene07-06to07":
		case "Scene08-07to08":
		case "Scene09-08to09":
		case "Scene10-09to10":
		case "Scene11-10to11":
		case "SceneStage11-3":
		case "Scene12-11to12":
		case "Scene13-Ending":
			res = true;
			break;
		case "Duel00CharSelect":
			if ((ext_f == true) && (this.selectDuelMode == StageMng.enDuelCharMode.edm_Select))
			{
				res = false;
			}
			else {
				res = true;
			}
			break;
		case "OnLineSelect":
			if ((ext_f == true) && (this.selectDuelMode == StageMng.enDuelCharMode.edm_Select))
			{
				res = false;
			}
			else {
				res = true;
			}
			break;
		case "VersusLobby":
			if ((ext_f == true) && (this.selectDuelMode == StageMng.enDuelCharMode.edm_Select))
			{
				res = false;
			}
			else {
				res = true;
			}
			break;
		case "MatchingDuelSearch":
			if ((ext_f == true) && (this.selectDuelMode == StageMng.enDuelCharMode.edm_Select))
			{
				res = false;
			}
			else {
				res = true;
			}
			break;
		}
		return res;
	}

	/// <summary>
	/// Lists the levels whose fade-out uses the long type. The list differs from IsSceneScreen:
	/// Scene01-Prologue and SceneStage11-3 are absent, Duel00CharSelect is present without the
	/// ext_f test, and the other online menus are absent.
	/// </summary>
	public bool IsFadeOutLongType()
	{
		bool res = false;
		switch (Application.loadedLevelName)
		{
		case "Scene00-Logo":
		case "Scene00-Title":
		case "Scene01-Start":
		case "Scene02-01to02":
		case "Scene03-02to03":
		case "Scene04-03to04":
		case "Scene05-04to05":
		case "Scene06-05to06":
		case "Scene07-06to07":
		case "Scene08-07to08":
		case "Scene09-08to09":
		case "Scene10-09to10":
		case "Scene11-10to11":
		case "Scene12-11to12":
		case "Scene13-Ending":
		case "Duel00CharSelect":
			res = true;
			break;
		}
		return res;
	}

		


	/// <summary>
	/// Reads the height of one chip. Coordinates outside the grid return 0, the same value as a
	/// chip of height 0. mcZ is the flipped array row, not the dot-based chip Z.
	/// </summary>
	public int GetMapChipHeight(int mcX, int mcZ)
	{
		int retV = 0;

		if ((mcX >= 0) && (mcX < mapChipMax_X) &&
			(mcZ >= 0) && (mcZ < mapChipMax_Z))
		{
			retV = stageMapDt[mcZ, mcX].height;
		}
		return retV;
	}

	/// <summary>
	/// Reads one flag of a chip. Negative coordinates are moved to 0, so a call at -1 reads row or
	/// column 0. A prop with no case returns false.
	/// </summary>
	public bool GetMapChipProp(int mcX, int mcZ, Konst._K.enMapChipProp prop)
	{
		if (mcX < 0)
		{
			mcX = 0;
		}
		if (mcZ < 0)
		{
			mcZ = 0;
		}

		bool _r;
		switch (prop)
		{
		case Konst._K.enMapChipProp.emp_beam:
			_r = stageMapDt[mcZ, mcX].beam_f;
			break;
		case Konst._K.enMapChipProp.emp_edge:
			_r = stageMapDt[mcZ, mcX].edge_f;
			break;
		case Konst._K.enMapChipProp.emp_ladder:
			_r = stageMapDt[mcZ, mcX].ladder_f;
			break;
		case Konst._K.enMapChipProp.emp_death:
			_r = stageMapDt[mcZ, mcX].death_f;
			break;
		case Konst._K.enMapChipProp.emp_splash:
			_r = stageMapDt[mcZ, mcX].splash_f;
			break;
		default:
			_r = false;
			break;
		}

		return _r;
	}

	/// <summary>
	/// Counts back toward arrZ 0 while each chip is a ladder at the current height, and returns the
	/// first step that fails. Example from arrZ 10: rows 9 and 8 qualify but 7 does not, giving 3.
	/// When every checked row qualifies, or _arrZ is 1 or less, the result is 1.
	/// </summary>
	public int GetLadderUpMChip(int _arrX, int _arrZ)
	{
		int _res = 1;
		int adjF = _arrZ;
		for (int loop = 1; loop < _arrZ; loop++)
		{
			if (!IsSameHeightLadderFloor (_arrX, _arrZ, -loop))
			{
				_res = loop;
				break;
			}
		}

		return _res;
	}


	/// <summary>
	/// Measures how many rows in front (rising arrZ) and deep (falling arrZ) stay at the current
	/// height; _arrFront and _arrDeep get the last matching step. Example from arrZ 10: rows 11 and
	/// 12 match but 13 does not, so _arrFront is 2. A ref is written only when a mismatch is found;
	/// otherwise it keeps the caller's value.
	/// </summary>
	public void GetSameFloorMChip(int _arrX, int _arrZ , ref int _arrFront, ref int _arrDeep)
	{
		int rL = mapChipMax_Z - _arrZ;
		for (int loop = 1; loop < mapChipMax_Z; loop++)
		{
			if (!IsSameHeightFloor (_arrX, _arrZ, loop))
			{
				_arrFront = loop -1;
				break;
			}
		}

		for (int loop = 1; loop < mapChipMax_Z; loop++)
		{
			if (!IsSameHeightFloor (_arrX, _arrZ, -loop))
			{
				_arrDeep = loop -1;
				break;
			}
		}
	}

	/// <summary>
	/// Compares the height at row _arrZNow + _arrZAdd with the current chip in the same column. The
	/// target row is clamped into 0..mapChipMax_Z - 1 and negative current coordinates to 0, so
	/// steps past an edge compare the edge row again.
	/// </summary>
	private bool IsSameHeightFloor (int _arrXNow, int _arrZNow, int _arrZAdd)
	{
		bool _hF = false;
		int targetArrZ = _arrZAdd + _arrZNow;

		if (targetArrZ < 0)
		{
			targetArrZ = 0;
		}
		if (targetArrZ >= mapChipMax_Z)
		{
			targetArrZ = mapChipMax_Z -1;
		}
		if (_arrZNow < 0)
		{
			_arrZNow = 0;
		}
		if (_arrXNow < 0)
		{
			_arrXNow = 0;
		}

		if (stageMapDt[targetArrZ, _arrXNow].height == stageMapDt[_arrZNow, _arrXNow].height)
		{
			_hF = true;
		}
		return _hF;
	}


	/// <summary>
	/// The forward counterpart of GetLadderUpMChip: counts toward rising arrZ while each chip is a
	/// ladder at the current height, and returns the first failing step, or 1 if none fails.
	/// </summary>
	public int GetLadderDownMChip(int _arrX, int _arrZ)
	{
		int _res = 1;
		int rL = mapChipMax_Z - _arrZ;
		for (int loop = 1; loop < mapChipMax_Z; loop++)
		{
			if (!IsSameHeightLadderFloor (_arrX, _arrZ, loop))
			{
				_res = loop;
				break;
			}

		}

		return _res;
	}

	/// <summary>
	/// True only when the current chip and the target row are both inside the grid and the target
	/// is a ladder at the current chip's height; the current chip itself need not be a ladder.
	/// Out-of-range input yields false, which ends the callers' scans.
	/// </summary>
	private bool IsSameHeightLadderFloor(int _arrXNow, int _arrZNow, int _arrZAdd)
	{
		bool _hF = false;
		if ((_arrXNow >= 0) && (_arrZNow >= 0) && (_arrXNow < mapChipMax_X) && (_arrZNow < mapChipMax_Z))
		{
			int targetArrZ = _arrZAdd + _arrZNow;
			if ((targetArrZ >= 0) && (targetArrZ < mapChipMax_Z))
			{		
				if ((stageMapDt[targetArrZ, _arrXNow].height == stageMapDt[_arrZNow, _arrXNow].height) &&
				    (stageMapDt[targetArrZ, _arrXNow].ladder_f == true))
				{
					_hF = true;
				}
			}
		}
		return _hF;
	}

	/// <summary>
	/// Counts the chips in front (rising arrZ) that belong to the current floor across beams. The
	/// scan stops at the first chip of another height, or at a second same-height chip after the
	/// first same-height chip without a beam. The result is the last step before the stop, and
	/// out-of-grid input returns 0.
	/// </summary>
	public int GetBeamFloorFrontMChip(int _arrX, int _arrZ)
	{
		int _res = 1;
		int rL = mapChipMax_Z - _arrZ;
		bool _sameFlrF = false;
		bool _difFlrF = false;
		if ((_arrX < 0) || (_arrX >= mapChipMax_X) || (_arrZ < 0) || (_arrZ >= mapChipMax_Z))
		{
			return 0;
		}
		// Example with four same-height chips in front, marked beam, beam, plain, plain: steps 1
		// and 2 give 1 and 2, step 3 sets _sameFlrF and gives 3, and step 4 stops with 3. If the
		// first chip in front has another height, the result is 0. On the front row the loop never
		// runs and the result stays 1.
		for (int loop = 1; loop < rL; loop++)
		{
			// 今のマップと同じ高さだったら
			if (stageMapDt[(_arrZ + loop), _arrX].height == stageMapDt[_arrZ, _arrX].height)
			{
				// 同じ床を既にチェック済みなら
				if (_sameFlrF == true)
				{
					// 別の床がある
					_difFlrF = true;
				}
				// 同じ床の目の前にビームがあるのをチェック
				else if (stageMapDt[(_arrZ + loop), _arrX].beam_f == false)
				{
					// 同じ床を既にチェックした
					_sameFlrF = true;
				}
			}
			// 違う床
			else {
				_difFlrF = true;
			}
			if (_difFlrF == true)
			{
				_res = loop -1;
				break;
			}
			else {
				_res = loop;
			}
		}

		return _res;
	}

	/// <summary>
	/// Allocates gimNo gimmick records with lift height 0, replacing any earlier array. Must run
	/// before SetMapGimmickDt and SetMapGimmickDtArr, whose indexes must stay below gimNo.
	/// </summary>
	public void SetInitMapGimmick (int gimNo)
	{
		this.stageMatGmDt = new StageMng.mapGimmickDt[gimNo];
		for (int loop = 0; loop < gimNo; loop++)
		{
			this.stageMatGmDt[loop] = new StageMng.mapGimmickDt();
			this.stageMatGmDt[loop].liftHeight = 0f;
		}
	}

	// マップチップ上に座標と幅を設定する
	public void SetMapGimmickDt (int _gimNo, int _posArrX, int _posArrZ, int _widArr)
	{
		// _gimNo must be below the size given to SetInitMapGimmick; the gear flag is reset each
		// time a gimmick is placed.
		this.stageMatGmDt[_gimNo].posArrX = _posArrX;
		this.stageMatGmDt[_gimNo].posArrZ = _posArrZ;
		this.stageMatGmDt[_gimNo].widArr = _widArr;
		this.stageMatGmDt[_gimNo].gearSpinning_f = false;
	}

	// 横にスライドする床のかかるマスのギミックNoを表記する
	public void SetMapGimmickDtArr (int _maxNo, int _arrZ, int _arrX)
	{
		// The chip starts at 0, which means no gimmick, and records 1 to _maxNo - 1 are tested. A
		// record covers posArrX through posArrX + widArr inclusive, so posArrX 4 with widArr 3
		// covers columns 4 to 7. A later record overwrites an earlier match on the same chip.
		this.stageMapDt [_arrZ, _arrX].gimmickNo = 0;
		for (int loop = 1; loop < _maxNo; loop++)
		{
			if ((this.stageMatGmDt [loop].posArrZ == _arrZ) &&
				(this.stageMatGmDt [loop].posArrX <= _arrX) &&
				((this.stageMatGmDt [loop].posArrX + this.stageMatGmDt [loop].widArr) >= _arrX))
			{
				this.stageMapDt [_arrZ, _arrX].gimmickNo = loop;
			}
		}
	}

	// 強制的に梯子床の番号をふる
	public void SetLadderFloorNo (int _arrZ, int _arrX , ref int ladderFloorNo, int ladderHeight)
	{
		// Example row where columns 2 and 3 are ladders at ladderHeight, with ladderFloorNo
		// starting at 0: column 2 finds no such ladder to its left, raises the counter to 1 and
		// stores 2; column 3 finds one, keeps 1 and also stores 2. Column 0 always starts a new
		// number. The test uses ladderHeight, not the chip's own height, and groups neighbours
		// only when columns are visited in rising X order.
		bool _fN = false;
		if ((_arrX > 0))
		{
			if ((stageMapDt[_arrZ, (_arrX - 1)].ladder_f == true) &&
				(stageMapDt[_arrZ, (_arrX - 1)].height == ladderHeight))
			{
				_fN = true;
			}
		}
		if (_fN == false)
		{
			ladderFloorNo += 1;
		}

		stageMapDt[(int)_arrZ, (int)_arrX].ladderNo = ladderFloorNo + 1;
	}

	// フェードアウトしてからシーンを切り替える（行き先の決まったフェード中の呼び出しは、_force_fでなければ最初の行き先のまま）
	// _waitTime：フェード前の待ち　_fadeTime：フェードの長さ（負で標準）　_sortingOrder：フェーダーの表示順（0でそのまま）
	// _resetSt_f：今のシーンをやり直す
	public void SetFadeOutAndStageChange (int _waitTime, int _fadeTime, int _sortingOrder, string _stageName, bool _resetSt_f, bool _force_f = false)
	{
		// A _sortingOrder of 0 or below leaves the fader order unchanged.
		if (_sortingOrder > 0)
		{
			bltObj.SetFaderSortingOrder (_sortingOrder);
		}
		// Resetting ignores _stageName and reloads the level now loaded.
		if (_resetSt_f == true)
		{
			_stageName = Application.loadedLevelName;
		}
		bltObj.SetFadeOutStageChange (_stageName, _waitTime, _fadeTime, _force_f);
	}

	// ミッションクリアの無いステージ（続きのあるステージ・サバイバルの階）の終わり：プレイヤーが毎フレーム呼ぶ（_gmNo：足元のギミック）
	// 最終エリアに入って待ちが明けたら、フェードして ChangeSceneDtFromButtom へ
	public void ChangeSceneDt (int _gmNo)
	{
		// The area test needs stgAreaNo above 0 and at least stageAreaMax - 1. With stageAreaMax 3
		// it fires from area 2; with stageAreaMax 1, area 0 is still excluded. It also needs
		// fadeOutWaitTime_dc at 0, a stage mission number of 0 and no mission cleared.
		if (stgAreaNo > 0 && stgAreaNo >= stageAreaMax - 1 && fadeOutWaitTime_dc == 0 &&
			GetMissionNoFromStatgeNo () == 0 && refObj.cmnDt.missionClear_f == false)
		{
			bltObj.SetFadeOutNextStage (false);
		}
	}

	//足元のマップチップから床の高さ、周りの高さ・壁・梁を mapChip へ入れ、床の高さを返す（プレイヤー・敵共通）
	//_dotX,_dotZ：ドット単位の位置　_person：床の上ならAI・アイテムが同じ床か見る用に入れる　_chipX,_chipZ：いるマップチップ
	public float GetFloorDt(float _dotX, float _dotZ, Base00Player.mapchip mapChip, RefereeObj.PersonRefDt _person, out int _chipX, out int _chipZ)
	{
		// Chip indices come from dividing dot positions by 40 and flooring, so dot 95 gives chip 2
		// and dot -1 gives -1. The Z chip is then flipped into the array row arrZ = mapChipMax_Z -
		// 1 - chip Z.
		int xMax = mapChipMax_X - 1;
		int zmMax = mapChipMax_Z - 1;
		int mapX = Mathf.FloorToInt(_dotX / 40);
		int mapZm = Mathf.FloorToInt(_dotZ / 40);
		int arrZ = zmMax - mapZm;
		float floorHeight;
		bool inMap_f = (mapX >= 0 && mapZm >= 0 && mapX <= xMax && mapZm <= zmMax);
		if (inMap_f == false) {
			floorHeight = lowestFloor * 5 - 600;		//マップ外は奈落
			mapChip.beam_f = false;
			mapChip.ladder_f = false;
			mapChip.edge_f = false;
		} else {
			// Heights become dots as (height * 8 + lowestFloor) * 5, so height 3 with lowestFloor
			// 2 gives 130, while outside the map lowestFloor 2 gives 10 - 600 = -590. _person is
			// updated only inside the map, so outside it keeps its last floor values.
			floorHeight = (GetMapChipHeight(mapX, arrZ) * 8 + lowestFloor) * 5;
			mapChip.beam_f = GetMapChipProp(mapX, arrZ, Konst._K.enMapChipProp.emp_beam);
			mapChip.ladder_f = GetMapChipProp(mapX, arrZ, Konst._K.enMapChipProp.emp_ladder);
			mapChip.edge_f = GetMapChipProp(mapX, arrZ, Konst._K.enMapChipProp.emp_edge);
			//AI・アイテムが同じ床か見る用
			_person.fl_Beam_f = mapChip.beam_f;
			_person.fl_Ladder_f = mapChip.ladder_f;
			_person.fl_Height = GetMapChipHeight(mapX, arrZ);
		}
		mapChip.center = floorHeight;

		//東西南北（マップ外は越えられない高さ）
		bool east_f = (inMap_f && mapX + 1 <= xMax);
		bool west_f = (inMap_f && mapX - 1 >= 0);
		bool south_f = (inMap_f && arrZ + 1 <= zmMax);
		bool north_f = (inMap_f && arrZ - 1 >= 0);
		// A neighbour off the grid keeps the 4995 set here, and every neighbour does when the chip
		// itself is outside; the edge and beam flags of a missing neighbour are not written.
		mapChip.east = 4995;
		mapChip.west = 4995;
		mapChip.south = 4995;
		mapChip.north = 4995;
		if (east_f) {
			mapChip.east = (GetMapChipHeight(mapX + 1, arrZ) * 8 + lowestFloor) * 5;
			mapChip.eastEdge_f = GetMapChipProp(mapX + 1, arrZ, Konst._K.enMapChipProp.emp_edge);
		}
		if (west_f) {
			mapChip.west = (GetMapChipHeight(mapX - 1, arrZ) * 8 + lowestFloor) * 5;
			mapChip.westEdge_f = GetMapChipProp(mapX - 1, arrZ, Konst._K.enMapChipProp.emp_edge);
		}
		if (south_f) {
			mapChip.south = (GetMapChipHeight(mapX, arrZ + 1) * 8 + lowestFloor) * 5;
			mapChip.southEdge_f = GetMapChipProp(mapX, arrZ + 1, Konst._K.enMapChipProp.emp_edge);
			mapChip.southBeam_f = GetMapChipProp(mapX, arrZ + 1, Konst._K.enMapChipProp.emp_beam);
		}
		if (north_f) {
			mapChip.north = (GetMapChipHeight(mapX, arrZ - 1) * 8 + lowestFloor) * 5;
			mapChip.northEdge_f = GetMapChipProp(mapX, arrZ - 1, Konst._K.enMapChipProp.emp_edge);
			mapChip.northBeam_f = GetMapChipProp(mapX, arrZ - 1, Konst._K.enMapChipProp.emp_beam);
		}
		//斜め
		mapChip.NEast = 4995;
		mapChip.NWest = 4995;
		mapChip.SEast = 4995;
		mapChip.SWest = 4995;
		// A diagonal is read only when both of its sides exist, so a corner chip reads one
		// diagonal.
		if (north_f && east_f)	mapChip.NEast = (GetMapChipHeight(mapX + 1, arrZ - 1) * 8 + lowestFloor) * 5;
		if (north_f && west_f)	mapChip.NWest = (GetMapChipHeight(mapX - 1, arrZ - 1) * 8 + lowestFloor) * 5;
		if (south_f && east_f)	mapChip.SEast = (GetMapChipHeight(mapX + 1, arrZ + 1) * 8 + lowestFloor) * 5;
		if (south_f && west_f)	mapChip.SWest = (GetMapChipHeight(mapX - 1, arrZ + 1) * 8 + lowestFloor) * 5;
		// _chipZ returns the dot-based chip Z, not the flipped arrZ used for the grid reads above.
		_chipX = mapX;
		_chipZ = mapZm;
		return floorHeight;
	}

	//梁の上で落下中なら、手前の床の奥行へ高さごと移す（プレイヤー・敵共通。_dotX,_dotZ：ドット単位の位置）
	public void SetBeamFloorSpDt(float _dotX, float _dotZ, float _floorHeight, ref float _posY, ref float _posZ, ref float _nowHeight)
	{
		// When _nowHeight is at or below _floorHeight and a beam run lies in front, moves the body
		// to the front end of that run, shifting Y by the same amount as Z. mposZ is flipped into
		// arrZ for GetBeamFloorFrontMChip, which returns 0 off the grid, so nothing moves there.
		int chipMaxZ = mapChipMax_Z - 1;
		int mposX = Mathf.FloorToInt(_dotX / 40);
		int mposZ = Mathf.FloorToInt(_dotZ / 40);
		int floorHeightNo_Front = GetBeamFloorFrontMChip(mposX, chipMaxZ - mposZ);

		if (_nowHeight <= _floorHeight && floorHeightNo_Front > 0) {
			// Example: mposZ 10 and a front count of 2 give a target Z of 320. With _posZ 415 the
			// difference is 95, which is added to _posY and _nowHeight before _posZ becomes 320.
			float trgFloorHeight = (mposZ - floorHeightNo_Front) * 40.0f;
			float diffOfHeight = _posZ - trgFloorHeight;
			_posY += diffOfHeight;
			_nowHeight += diffOfHeight;
			_posZ = trgFloorHeight;
		}
	}
}
