/*
 * Checks the kept-state asset keepingDt through its setters and getters: scores, lives, credits,
 * the reset for a new game, character choice in story and duel, survival floors, concealed items,
 * input maps and language. Each test begins with Fresh, which points the saves at a temporary
 * folder, reloads them, resets the engine and loads the asset. Tests that pass the same folder to
 * Fresh twice check that what was saved the first time is read back the second time.
 */
using System;
using System.IO;
using System.Linq;
using Konst;
using UnityEngine;
using Xunit;

public class KeepingDtTests
{
	// A fresh engine and kept state, with saves in the given (or a new empty) folder.
	static keepingDt Fresh(string prefsDir = null)
	{
		// A new GUID-named folder on each call keeps one test's saves apart from another's;
		// passing a folder in reuses whatever was saved there.
		prefsDir = prefsDir ?? Path.Combine(Path.GetTempPath(), "kdt-" + Guid.NewGuid());
		// The variable is set before Reload so that the reload and the asset loaded after it see
		// this folder's saves.
		Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", prefsDir);
		SecuredPlayerPrefs.Reload();
		Engine.Reset();
		return Resources.Load<keepingDt>("keepingDt");
	}

	[Fact]
	public void ScoresAddPerPlayerLivesAndCreditsCountDownNewGameResets()
	{
		keepingDt kDt = Fresh();
		// SetKeepingDt adds to a score rather than replacing it, so 100 and then 50 leave 1P at
		// 150, and the high score follows the best, also 150.
		kDt.SetKeepingDt(_K.enKeepingDt.ekd_scr1P, 100);
		kDt.SetKeepingDt(_K.enKeepingDt.ekd_scr2P, 30);
		kDt.SetKeepingDt(_K.enKeepingDt.ekd_scr1P, 50);
		Assert.Equal(150, kDt.GetKeepingDt(_K.enKeepingDt.ekd_scr1P));
		Assert.Equal(30, kDt.GetKeepingDt(_K.enKeepingDt.ekd_scr2P));
		Assert.Equal(150, kDt.GetKeepingDt(_K.enKeepingDt.ekd_scrHi));

		Assert.Equal(3, kDt.GetKeepingDt(_K.enKeepingDt.ekd_rst1P));
		// A value of -1 takes one away: 1P's lives go from 3 to 2 and the credits end at 2, while
		// 2P's lives stay at 3.
		kDt.SetKeepingDt(_K.enKeepingDt.ekd_rst1P, -1);
		kDt.SetKeepingDt(_K.enKeepingDt.ekd_crd, -1);
		Assert.Equal(2, kDt.GetKeepingDt(_K.enKeepingDt.ekd_rst1P));
		Assert.Equal(3, kDt.GetKeepingDt(_K.enKeepingDt.ekd_rst2P));
		Assert.Equal(2, kDt.GetKeepingDt(_K.enKeepingDt.ekd_crd));
		// With true, SetKillRestDt empties 2P's lives, from 3 to 0.
		kDt.SetKillRestDt(true);
		Assert.Equal(0, kDt.GetKeepingDt(_K.enKeepingDt.ekd_rst2P));

		// A dead 1P in mission 3 makes SetCutSceneFlag set cutScene_f; after InitKeepingDt clears
		// dead1P_f, the same call leaves the flag false.
		kDt.dead1P_f = true;
		kDt.missionSelect = 3;
		kDt.SetCutSceneFlag();
		Assert.True(kDt.cutScene_f);
		// InitKeepingDt clears 1P's score and restores 2P's lives to 3, but it keeps the high
		// score of 150.
		kDt.InitKeepingDt();
		Assert.Equal(0, kDt.GetKeepingDt(_K.enKeepingDt.ekd_scr1P));
		Assert.Equal(150, kDt.GetKeepingDt(_K.enKeepingDt.ekd_scrHi));
		Assert.Equal(3, kDt.GetKeepingDt(_K.enKeepingDt.ekd_rst2P));
		Assert.False(kDt.dead1P_f);
		kDt.SetCutSceneFlag();
		Assert.False(kDt.cutScene_f);

		// duel: one life each; the loser is known by the lives left
		kDt.SetRestNoInDuel();
		// After SetRestNoInDuel, 2P has not lost; a single -1 on 2P's lives is enough for
		// IsDuel2PLose to be true.
		Assert.False(kDt.IsDuel2PLose());
		kDt.SetKeepingDt(_K.enKeepingDt.ekd_rst2P, -1);
		Assert.True(kDt.IsDuel2PLose());
	}

	[Fact]
	public void CharacterChoiceCyclesThroughThePlayableList()
	{
		keepingDt kDt = Fresh();
		Assert.Equal(_K.enEnemyTypeNo.eet_Ex01, kDt.GetPlayerTypeFromUseChrNo(false));
		Assert.Equal(_K.enEnemyTypeNo.eet_Ex02, kDt.GetPlayerTypeFromUseChrNo(true));

		// as the title does: step until a playable character comes
		_K.enEnemyTypeNo[] playable = { _K.enEnemyTypeNo.eet_Ex01, _K.enEnemyTypeNo.eet_Ex02, _K.enEnemyTypeNo.eet_Abo };
		// Each step moves in direction x, and stepping stops once 1P's type is in the playable
		// list. The cap of 32 bounds the loop so that it always returns. Forward from Ex01 this
		// gives Ex02, then Abo, then wraps to Ex01, and one step back from Ex01 gives Abo.
		Func<float, _K.enEnemyTypeNo> next = x => {
			for (int i = 0; i < 32; i++) {
				kDt.SetPlayerChangeDt(true, x);
				if (playable.Contains(kDt.GetPlayerTypeFromUseChrNo(false))) break;
			}
			return kDt.GetPlayerTypeFromUseChrNo(false);
		};
		Assert.Equal(_K.enEnemyTypeNo.eet_Ex02, next(1f));
		Assert.Equal(_K.enEnemyTypeNo.eet_Abo, next(1f));
		Assert.Equal(_K.enEnemyTypeNo.eet_Ex01, next(1f));
		Assert.Equal(_K.enEnemyTypeNo.eet_Abo, next(-1f));
		// 1P may land on Ex02 while 2P keeps Ex02: 1P's stepping does not move 2P.
		Assert.Equal(_K.enEnemyTypeNo.eet_Ex02, kDt.GetPlayerTypeFromUseChrNo(true));

		// no enemy playable: Billy and Jimmy swap between the players
		kDt.SetPlayerType1P(_K.enEnemyTypeNo.eet_Ex01);
		// A step back from Billy gives 1P Jimmy, and 2P then reads as Billy.
		kDt.SetPlayerChangeDt(false, -1f);
		Assert.True(kDt.IsPlayerJimmy());
		Assert.Equal(_K.enPlayerTypeNo.ept_Jim, kDt.IsPlayerJimmy_E(false));
		Assert.Equal(_K.enPlayerTypeNo.ept_Bil, kDt.Is2PlayerJimmy_E(false));

		// duel grid: a row is five, and it wraps
		kDt.SetInitDt();
		// After SetInitDt, one step right puts 1P on Ash; for 2P, one step back from Wil gives
		// Ex07.
		kDt.SetPlayerChangeDuelDt(1f, true, false);
		Assert.Equal(_K.enEnemyTypeNo.eet_Ash, kDt.GetPlayerTypeFromUseChrNoDuel(false));
		kDt.SetPlayerTypeDuel(_K.enEnemyTypeNo.eet_Wil, true);
		kDt.SetPlayerChangeDuelDt(-1f, false, true);
		Assert.Equal(_K.enEnemyTypeNo.eet_Ex07, kDt.GetPlayerTypeFromUseChrNoDuel(true));
	}

	[Fact]
	public void SurvivalFloorAdvancesThroughCubesAndConcealedItemsRunOut()
	{
		keepingDt kDt = Fresh();
		// initProgress is set before the floors move, and InitKeepingDt later leaves it at 2.
		kDt.svNumDt.initProgress = 2;
		Assert.Equal(1, kDt.svNumDt.floorNo);
		float atkMag = kDt.svNumDt.atkMag;
		int personNo = kDt.svNumDt.personNo;
		kDt.SetSurvivalFloorNo(0, 4);
		Assert.Equal(4, kDt.svNumDt.floorDivNo);
		Assert.Equal(0, kDt.svNumDt.stageDivNo);
		kDt.svNumDt.BGMNo = _K.enSurvivalStageType.ess_6;

		// Going from floorDivNo 4 with a step of 1 takes floorNo from 1 to 6. It also resets
		// floorDivNo to 0, advances stageDivNo and stageNo to 1, and sets the BGM back to ess_0.
		// Both atkMag and personNo grow.
		kDt.SetSurvivalFloorNo(0, 1);
		Assert.Equal(6, kDt.svNumDt.floorNo);
		Assert.Equal(0, kDt.svNumDt.floorDivNo);
		Assert.Equal(1, kDt.svNumDt.stageDivNo);
		Assert.Equal(1, kDt.svNumDt.stageNo);
		Assert.Equal(_K.enSurvivalStageType.ess_0, kDt.svNumDt.BGMNo);
		Assert.True(kDt.svNumDt.atkMag > atkMag);
		Assert.True(kDt.svNumDt.personNo > personNo);

		// A first argument of 41 sets stageNo to 8 with stageDivNo 0.
		kDt.SetSurvivalFloorNo(41, 0);
		Assert.Equal(0, kDt.svNumDt.stageDivNo);
		Assert.Equal(8, kDt.svNumDt.stageNo);
		kDt.InitKeepingDt();
		Assert.Equal(1, kDt.svNumDt.floorNo);
		Assert.Equal(2, kDt.svNumDt.initProgress);

		// concealed items: a player's ration runs out, enemies have no limit
		kDt.SetConcealItemNumMissionStart(true, false, false);
		// Five throws by person 0 succeed exactly three times, which shows that the player's
		// ration is three.
		Assert.Equal(3, Enumerable.Range(0, 5).Count(i => kDt.IsThrowConcealItem(0, false)));
		Assert.False(kDt.IsThrowConcealItem(1, false));
		Assert.True(kDt.IsThrowConcealItem(7, false));
	}

	[Fact]
	public void KeyboardAndPadMapsDefaultAndFollowTheSaves()
	{
		// The folder is kept so that the second Fresh reads the saves written below.
		string dir = Path.Combine(Path.GetTempPath(), "kdt-" + Guid.NewGuid());
		keepingDt kDt = Fresh(dir);
		keepingDt.InputKB kb1 = kDt.inputKB[0], kb2 = kDt.inputKB[1];
		Assert.Equal(new[] { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.Z, KeyCode.X, KeyCode.C, KeyCode.Return },
			new[] { kb1.keyboardU, kb1.keyboardD, kb1.keyboardL, kb1.keyboardR, kb1.keyboardA, kb1.keyboardB, kb1.keyboardC, kb1.keyboardS }.Select(k => (KeyCode)k));
		int[] keys1 = { kb1.keyboardU, kb1.keyboardD, kb1.keyboardL, kb1.keyboardR, kb1.keyboardUL, kb1.keyboardDL, kb1.keyboardDR, kb1.keyboardUR,
			kb1.keyboardS, kb1.keyboardA, kb1.keyboardB, kb1.keyboardC, kb1.keyboardHB, kb1.keyboardSB, kb1.keyboardEL };
		int[] keys2 = { kb2.keyboardU, kb2.keyboardD, kb2.keyboardL, kb2.keyboardR, kb2.keyboardUL, kb2.keyboardDL, kb2.keyboardDR, kb2.keyboardUR,
			kb2.keyboardS, kb2.keyboardA, kb2.keyboardB, kb2.keyboardC, kb2.keyboardHB, kb2.keyboardSB, kb2.keyboardEL };
		// The non-zero keys of both 15-key maps come to 30 distinct codes: no key repeats within a
		// map or is shared between the two players.
		Assert.Equal(30, keys1.Concat(keys2).Where(k => k > 0).Distinct().Count());
		Assert.True(kDt.padNotConfiged1P_f);
		Assert.Equal((int)KeyCode.Joystick2Button0, kDt.keyButtonA2P);
		Assert.Equal("L_YAxis_1", kDt.keyButtonU1P.keyName);

		// The values are saved under the names the asset reads, and Save comes before Fresh so
		// that the reload sees them.
		SecuredPlayerPrefs.SetInt("KBInputA1P", (int)KeyCode.Q);
		SecuredPlayerPrefs.SetInt("keyButtonA1P", (int)KeyCode.Joystick1Button5);
		SecuredPlayerPrefs.SetInt("keyButtonU1P", -21);
		SecuredPlayerPrefs.Save();
		kDt = Fresh(dir);
		Assert.Equal((int)KeyCode.Q, kDt.inputKB[0].keyboardA);
		Assert.False(kDt.padNotConfiged1P_f);
		Assert.Equal("DPad_YAxis_1", kDt.keyButtonU1P.keyName);
		// Argument 2 moves 1P's pad to joystick 3: Joystick1Button5 becomes Joystick3Button5 and
		// DPad_YAxis_1 becomes DPad_YAxis_3.
		kDt.SetReplaceConfedPadDt(2, false);
		Assert.Equal((int)KeyCode.Joystick3Button5, kDt.keyButtonA1P);
		Assert.Equal("DPad_YAxis_3", kDt.keyButtonU1P.keyName);

		// With the saved key gone, SetKBInputDefault(false) restores 1P's default Z.
		SecuredPlayerPrefs.DeleteKey("KBInputA1P");
		kDt.SetKBInputDefault(false);
		Assert.Equal((int)KeyCode.Z, kDt.inputKB[0].keyboardA);
	}

	[Fact]
	public void LanguageCyclesEnglishFrenchAndIsKeptInTheSaves()
	{
		string dir = Path.Combine(Path.GetTempPath(), "kdt-" + Guid.NewGuid());
		keepingDt kDt = Fresh(dir);
		Assert.Equal(_K.enLanguageMode.elm_eng, kDt.usingLang);
		// Two languages cycle, so +1 twice returns to English and -1 from English lands on French.
		// SetSaveUsingLanguage stores that choice, and the next Fresh reads it back.
		kDt.SetChangeLanguage(1f);
		Assert.True(kDt.IsFrench());
		kDt.SetChangeLanguage(1f);
		Assert.Equal(_K.enLanguageMode.elm_eng, kDt.usingLang);
		kDt.SetChangeLanguage(-1f);
		kDt.SetSaveUsingLanguage();
		Assert.True(Fresh(dir).IsFrench());
	}
}
