// The scenes of the other modes: the survival tower's floor, the duel's character select and its battle
// (JOBS.md section 2; StageMng.4.cs InitSceneDuel, StageMng.11.cs SetDuelStage, InitSurvivalDt.cs).
using System.Reflection;
using System.Text;
using Konst;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterModes()
	{
		Engine.RegisterScene("Stage00-0Survival", delegate { Build("Stage00-0Survival", Survival); });
		Engine.RegisterScene("Duel00CharSelect", delegate { Build("Duel00CharSelect", DuelSelect); });
		Engine.RegisterScene("Duel01Battle", delegate { Build("Duel01Battle", DuelBattle); });
	}

	// A floor of the tower: one enemy object of each of the 30 characters, put away until InitSurvivalDt
	// draws those of the floor. They all come in together as the floor's wave (areaNo 1), each from its own
	// side (areaInNo), and each keeps its own slot of the referee (personDtIndex, and personNo
	// until Start takes that slot: the palette's Awake reads it).
	static void Survival()
	{
		Players();
		Obj("Char/EnemyPrefabs", typeof(InitSurvivalDt));
		ePlayBaseDt baseDt = Resources.Load<ePlayBaseDt>("ePlayBaseDt");
		for (int e = 0; e < 30; e++)
		{
			GameObject go = EnemyObject("Char/EnemyPrefabs/" + baseDt.enemyObjName[e] + "/" + baseDt.enemyObjChildName[e], (_K.enEnemyTypeNo)(e + 1));
			go.transform.position = new Vector3(960f, 24f, 200f);
			EnemyStatus st = go.GetComponent<EnemyStatus>();
			st.areaNo = 1;
			st.areaInNo = e + 1;
			st.farPos = _K.enFarPosType.efp_Type1;
			st.personDtIndex = e + 2;
			go.GetComponent<Base01Enemy>().personNo = e + 2;
			go.SetActive(false);
		}
	}

	// The duel's character select: the two players' panels, the faces of the characters, the cursors.
	static void DuelSelect()
	{
		Obj("AIMain").SetActive(false);		// no fight here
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
		Obj("Stage/Cursors").transform.localScale = Vector3.zero;				// shown when the fade-in ends
		Obj("Stage/duelSelectBaseA/KeepingSprite").transform.localScale = Vector3.zero;
		foreach (string row in new[] { "U2", "U1", "D1", "D2" })
		{
			foreach (string col in new[] { "L2", "L1", "Md", "R1", "R2" })
			{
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
		bool[] decided = (bool[])Field(stgMng, "duelSelectDecided_f");
		if (scene == "Duel00CharSelect" && decided != null)
		{
			sb.Append(" | select ").Append(Field(stgMng, "selectDuelMode"));
			for (int p = 0; p < 2; p++)
			{
				sb.Append(p == 0 ? " 1P " : " 2P ").Append(kDt.GetPlayerTypeFromUseChrNoDuel(p == 1)).Append(' ').Append(kDt.GetPlayerLv(p == 1))
					.Append(decided[p] ? " decided" : "");
			}
		}
		if (scene == "Duel01Battle") sb.Append(" | duel ").Append(refObj.duelResult).Append(' ').Append(refObj.duelResultState).Append(' ').Append(Field(stgMng, "duelResultMenu"));
		if (refObj.personRefDt != null)
		{
			for (int p = 0; p < 2; p++)
			{
				Base00Player pl = refObj.personRefDt[p].plyObj;
				if (pl != null && pl.charDebug_f) sb.Append(p == 0 ? " | 1P plays " : " | 2P plays ").Append(pl.charDebugType);
			}
		}
		if (stgMng.pauseDt.pausing_f) sb.Append(" | paused by ").Append(stgMng.pauseDt.pause2P_f ? "2P" : "1P");
		return sb.ToString();
	}

	static object Field(object o, string field)
	{
		return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
	}
}
