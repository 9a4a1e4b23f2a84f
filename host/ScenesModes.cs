// The scenes of the other modes: the survival tower's floor, the duel's character select and its battle
// (StageMng.SceneInit.cs InitSceneDuel, StageMng.AchievementsDuelStage.cs SetDuelStage, InitSurvivalDt.cs).
using System.Text;
using Konst;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterModes()
	{
		Engine.RegisterScene("Stage00-0Survival", delegate { Build(Survival, true); });
		// No enemies fight in the select, so the scene gets no AIMain.
		Engine.RegisterScene("Duel00CharSelect", delegate { Build(DuelSelect, false); });
		Engine.RegisterScene("Duel01Battle", delegate { Build(DuelBattle, true); });
	}

	// A floor of the tower: one enemy object of each of the 30 characters, put away until InitSurvivalDt
	// draws those of the floor. They all come in together as the floor's wave (areaNo 1), each from its own
	// side (areaInNo), and each keeps its own slot of the referee (personDtIndex, and personNo
	// until Start takes that slot: the palette's Awake reads it).
	static void Survival()
	{
		Players();
		Obj("Char/EnemyPrefabs", typeof(InitSurvivalDt));
		for (int e = 0; e < 30; e++)
		{
			// Not numbered, so the names carry no wave suffix. areaInNo runs from 1 to 30, one
			// side each.
			GameObject go = Enemy((_K.enEnemyTypeNo)(e + 1), 1, e + 1, 960f, 200f, false);
			// Slots 0 and 1 are the players, so the tower's enemies take slots 2 to 31.
			go.GetComponent<EnemyStatus>().personDtIndex = e + 2;
			go.GetComponent<Base01Enemy>().personNo = e + 2;
			go.SetActive(false);
		}
	}

	// The duel's character select: the two players' panels, the faces of the characters, the cursors.
	static void DuelSelect()
	{
		Obj("Stage/DuelPlayersSelect", typeof(SpriteSceneDuel));
		foreach (string p in new[] { "Player1", "Player2" })
		{
			foreach (string part in new[] { "SelectingChar/SelectCharBody", "CharName/SelectCharName", "PlayerNo/PlayerNoFont", "Decision", "Frame/Frame" })
			{
				Obj("Stage/duelSelectBaseA/KeepingSprite/" + p + "/" + part, typeof(SpriteRenderer));
			}
		}
		Obj("Stage/duelSelectBaseA/HiddenSprite");
		Obj("Stage/duelSelectBaseA/VanishSprite/PlayerSelectFont", typeof(SpriteRenderer));
		Obj("Stage/Cursors/Cursor1PSc/Cursor1PSp", typeof(SpriteRenderer));
		Obj("Stage/Cursors/Cursor2PSc/Cursor2PSp", typeof(SpriteRenderer));
		// A zero scale hides an object without deactivating it.
		Obj("Stage/Cursors").transform.localScale = Vector3.zero;				// shown when the fade-in ends
		Obj("Stage/duelSelectBaseA/KeepingSprite").transform.localScale = Vector3.zero;
		foreach (string row in new[] { "U2", "U1", "D1", "D2" })
		{
			foreach (string col in new[] { "L2", "L1", "Md", "R1", "R2" })
			{
				// 4 rows by 5 columns make 20 faces, named like FaceL2U2.
				Obj("Stage/duelSelectBaseB/BaseFaces/Face" + col + row, typeof(SpriteRenderer)).transform.localScale = Vector3.zero;
			}
		}
		Obj("Stage/duelSelectBaseB/BossShadow", typeof(SpriteRenderer)).transform.localScale = Vector3.zero;
		Obj("Stage/duelSelectBack", typeof(SpriteRenderer));
	}

	// The duel: the two players on the duel stage's background.
	static void DuelBattle()
	{
		Obj("Stage/m0_Duel", typeof(SpriteRenderer));
		Players();
	}

	// The printout of these modes: the floor and the survival's result, the duel's select and result, the player
	// who pauses, the enemy characters the players play as.
	public static string ModesState(StageMng stgMng, keepingDt kDt, RefereeObj refObj)
	{
		StringBuilder sb = new StringBuilder();
		string scene = Application.loadedLevelName;
		if (scene == "Stage00-0Survival")
		{
			sb.Append(" | floor ").Append(kDt.svNumDt.floorNo).Append(" (").Append(kDt.svNumDt.personNo).Append(" enemies) saved ")
				.Append(SecuredPlayerPrefs.GetInt("saveDtKeySurvivalFloor", 0));
			if (refObj.survivalResultState != _K.enSurvivalResultState.ess_non) sb.Append(' ').Append(refObj.survivalResultState);
		}
		if (scene == "Duel00CharSelect") sb.Append(DuelSelectState(stgMng, kDt, true));
		if (scene == "Duel01Battle") sb.Append(" | duel ").Append(refObj.duelResult).Append(' ').Append(refObj.duelResultState).Append(' ').Append(stgMng.duelResultMenu);
		if (refObj.personRefDt != null)
		{
			// Slots 0 and 1 of the referee are the two players.
			for (int p = 0; p < 2; p++)
			{
				Base00Player pl = refObj.personRefDt[p].plyObj;
				if (pl != null && pl.charDebug_f) sb.Append(p == 0 ? " | 1P plays " : " | 2P plays ").Append(pl.charDebugType);
			}
		}
		if (stgMng.pauseDt.pausing_f) sb.Append(" | paused by ").Append(stgMng.pauseDt.pause2P_f ? "2P" : "1P");
		return sb.ToString();
	}

	// The duel's character select once it is set up: the mode, each side's character (with levels: and its level)
	// and whether it is decided.
	static string DuelSelectState(StageMng stgMng, keepingDt kDt, bool levels)
	{
		bool[] decided = (bool[])Field(stgMng, "duelSelectDecided_f");
		// Before the select is set up, this array is null or of another length, and nothing is
		// printed.
		if (decided == null || decided.Length != 2) return "";
		StringBuilder sb = new StringBuilder(" | select ").Append(Field(stgMng, "selectDuelMode"));
		for (int p = 0; p < 2; p++)
		{
			// The argument is true for 2P.
			sb.Append(p == 0 ? " 1P " : " 2P ").Append(kDt.GetPlayerTypeFromUseChrNoDuel(p == 1));
			if (levels) sb.Append(' ').Append(kDt.GetPlayerLv(p == 1));
			if (decided[p]) sb.Append(" decided");
		}
		return sb.ToString();
	}
}
