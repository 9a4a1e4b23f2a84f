// The start's printout: one line of the game's own state (scene; players and enemies from the referee:
// position, action and damage state, stamina; score, lives and credits from the kept state; menu).
using System.Text;
using Konst;
using UnityEngine;

public static class Printout
{
	/// <summary>
	/// Builds the line in sections joined by " | ": frame, scene and menu, then the stage, camera
	/// and helicopter when found, then the kept scores, the title, mode and online parts, and last
	/// each person and item slot of the referee.
	/// </summary>
	public static string State(int frame)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("frame ").Append(frame).Append(" scene ").Append(Application.loadedLevelName);
		keepingDt kDt = Resources.Load<keepingDt>("keepingDt");
		sb.Append(" | menu ").Append(kDt.GetGameMenu()).Append(' ').Append(kDt.GetGameMode());
		GameObject stage = GameObject.Find("Stage");
		// With no Stage object, the area, the camera, Menus and ModesState are all left out, but
		// the scores and the online part are still printed.
		StageMng stgMng = stage == null ? null : stage.GetComponent<StageMng>();
		if (stgMng != null) sb.Append(" area ").Append(stgMng.GetStgAreaNo());
		GameObject cam = GameObject.Find("Main Camera");
		if (stgMng != null && cam != null) sb.Append(" camera ").Append(cam.transform.position.x).Append(',').Append(cam.transform.position.y);
		// Only one of the two helicopter objects is built, for Stage02-1 or Stage08-4, so
		// whichever is found is used, and only its height is printed.
		GameObject heri = GameObject.Find("Stage/HeriObjectsM2") ?? GameObject.Find("Stage/HeriObjectsM8");
		if (heri != null) sb.Append(" helicopter ").Append(heri.transform.position.y);
		sb.Append(" | score ").Append(kDt.GetKeepingDt(_K.enKeepingDt.ekd_scr1P)).Append('/').Append(kDt.GetKeepingDt(_K.enKeepingDt.ekd_scr2P))
			.Append(" lives ").Append(kDt.GetKeepingDt(_K.enKeepingDt.ekd_rst1P)).Append('/').Append(kDt.GetKeepingDt(_K.enKeepingDt.ekd_rst2P))
			.Append(" credits ").Append(kDt.GetKeepingDt(_K.enKeepingDt.ekd_crd));
		GameObject referee = GameObject.Find("RefereeObject");
		RefereeObj refObj = referee == null ? null : referee.GetComponent<RefereeObj>();
		if (stgMng != null) sb.Append(Menus(stgMng, kDt, refObj));
		if (stgMng != null) sb.Append(Scenes.ModesState(stgMng, kDt, refObj));
		// OnlineState is given stgMng even when it is null; it returns an empty string then.
		sb.Append(Scenes.OnlineState(stgMng, kDt));
		if (refObj != null && refObj.personRefDt != null)
		{
			for (int i = 0; i < refObj.personRefDt.Length; i++)
			{
				RefereeObj.PersonRefDt p = refObj.personRefDt[i];
				// && binds before ||, so a slot is skipped when it is null, or when it is unused
				// and not a dead, typed person. For example, an unused slot with ead_death and
				// ept_Enm is still printed, while an unused slot with any other damage state is
				// skipped.
				if (p == null || !p.use_f && (p.charDamage != _K.enActDm.ead_death || p.personTypeNo == _K.enPersonTypeNo.ept_None)) continue;	// 倒れた敵は消えるまで
				// An enemy is labelled by its slot and character type (slot 5 holding eet_Wil
				// prints "E5 eet_Wil"); any other person is labelled by its type name.
				sb.Append(" | ").Append(p.personTypeNo == _K.enPersonTypeNo.ept_Enm ? "E" + i + " " + p.charTypeNo : p.personTypeNo.ToString())
					.Append(" (").Append(p.posX).Append(',').Append(p.posY).Append(',').Append(p.posZ).Append(") ")
					.Append(p.charState).Append(' ').Append(p.charDamage).Append(" st ").Append(p.stamina);
				if (p.splash_f) sb.Append(" splash");
				// playerRefDt is indexed by the same slot number, and the length check keeps a
				// non-enemy slot past its end from being read.
				if (p.personTypeNo != _K.enPersonTypeNo.ept_Enm && i < refObj.playerRefDt.Length)
				{
					RefereeObj.PlayerRefDt pl = refObj.playerRefDt[i];
					// The continue countdown shows only while its flag is set and it is above
					// zero.
					if (pl.continueWaitTime_f && pl.continueWaitTime_dc > 0) sb.Append(" continue ").Append(pl.continueWaitTime_dc);
					if (pl.gameOverTime_dc > 0) sb.Append(" game over ").Append(pl.gameOverTime_dc);
				}
			}
			// items and weapons: kind, state, who holds or threw it, position
			foreach (RefereeObj.ItemRefDt t in refObj.itemRefDt)
			{
				if (t == null || !t.use_f) continue;
				sb.Append(" | ").Append(t.itemTypeNo).Append(' ').Append(t.itemState);
				// A holder is named first; a thrower is named only while the item is still moving.
				if (t.possessorNo >= 0) sb.Append(" held by ").Append(t.possessorNo);
				else if (t.throwerNo >= 0 && t.itemState == _K.enItemState.eis_Move) sb.Append(" thrown by ").Append(t.throwerNo);
				sb.Append(" (").Append(t.posX).Append(',').Append(t.posY).Append(',').Append(t.posZ).Append(')');
			}
		}
		return sb.ToString();
	}

	// The title's menus (and the saved clear), the page of a cut-scene screen, the pause, the mission clear, the scene faded to.
	static string Menus(StageMng stgMng, keepingDt kDt, RefereeObj refObj)
	{
		StringBuilder sb = new StringBuilder();
		// The title mode is read by reflection, and its enum name is compared as text in the
		// checks below.
		string mode = Scenes.Field(stgMng, "selectTitleMode").ToString();
		if (Application.loadedLevelName == "Scene00-Title")
		{
			sb.Append(" | title ").Append(mode).Append(" lang ").Append(kDt.usingLang).Append(" mission ").Append(kDt.missionSelect)
				.Append(" chr ").Append(kDt.useChrNo1P).Append('/').Append(kDt.useChrNo2P)
				.Append(" cleared ").Append(SecuredPlayerPrefs.GetInt("saveDtKeyStgClear", 0));
			if (mode == "est_TitleKeyConfig") sb.Append(" | config ").Append(kDt.GetSelectKeyConfigMode()).Append(' ').Append(kDt.keyConfigStKB)
				.Append(' ').Append(kDt.keyConfigSt1P).Append(" A key ").Append((KeyCode)kDt.inputKB[0].keyboardA).Append('/').Append((KeyCode)kDt.keyButtonA1P);
			if (mode == "est_TitleOption") sb.Append(" | option ").Append(kDt.optState).Append(' ').Append(kDt.clearDtState)
				.Append(" how to play ").Append(kDt.htpDtState_f).Append(" retro BGM ").Append(kDt.bgmRetro_f);
		}
		else if (stgMng.IsSceneScreen()) sb.Append(" | page ").Append(Scenes.Field(stgMng, "sceneScPageNo"));
		if (stgMng.pauseDt.pausing_f) sb.Append(" | paused ").Append(stgMng.pauseDt.mode);
		if (refObj.cmnDt.missionClear_f) sb.Append(" | mission clear");
		// Common builds a BlackBelt object in every scene that Scenes builds.
		BlackBelt bltObj = GameObject.Find("BlackBelt").GetComponent<BlackBelt>();
		if (bltObj.transitionStageName != string.Empty) sb.Append(" | to ").Append(bltObj.transitionStageName);
		return sb.ToString();
	}
}
