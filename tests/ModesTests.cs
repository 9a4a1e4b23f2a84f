using System;
using System.IO;
using System.Linq;
using Konst;
using UnityEngine;
using Xunit;

// Survival, two players, the duel and playing as an enemy character, each from the title through the start.
public class ModesTests
{
	/// <summary>
	/// Lines in prefs.txt are a key, a tab and a value.
	/// </summary>
	const string Cleared = "saveDtKeyStgClear\t12";		// all twelve missions: the title offers Survival, the duel its characters

	static Start Begin(params string[] saves)
	{
		string dir = Path.Combine(Path.GetTempPath(), "modes-" + Guid.NewGuid());
		Directory.CreateDirectory(dir);
		File.WriteAllLines(Path.Combine(dir, "prefs.txt"), saves);
		Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", dir);
		SecuredPlayerPrefs.Reload();
		Start s = new Start("Scene00-Title", new string[0]);
		// The title gets 35 frames to come up before any key is pressed.
		s.Run(35);
		return s;
	}

	// Holds the keys two frames, lets go, and gives the screen time to take them.
	static void Press(Start s, params KeyCode[] keys)
	{
		// The keys are released after two frames so that the next Press is a new press, not a held
		// key. Each Press costs 30 frames in all.
		Engine.SetKeys(keys);
		s.Run(2);
		Engine.SetKeys(new KeyCode[0]);
		s.Run(28);
	}

	// Steps until done, tapping the keys every tenth frame (none: hands off).
	static void Until(Start s, Func<bool> done, int frames, params KeyCode[] taps)
	{
		for (int i = 0; i < frames && !done(); i++)
		{
			// Keys go down on the frame where i % 10 == 0 and are cleared on the next frame. With
			// taps Z, frames 0 and 10 press Z, and frames 1 and 11 release it.
			if (taps.Length > 0 && i % 10 < 2) Engine.SetKeys(i % 10 == 0 ? taps : new KeyCode[0]);
			s.Step();
		}
		// Keys are released even when done, and an exhausted budget fails the assert below.
		Engine.SetKeys(new KeyCode[0]);
		Assert.True(done());
	}

	static void Hold(Start s, int frames, params KeyCode[] keys)
	{
		Engine.SetKeys(keys);
		s.Run(frames);
		Engine.SetKeys(new KeyCode[0]);
	}

	/// <summary>
	/// A scene counts as reached only once it is loaded and its fade has finished (fadeTime_dc &lt;
	/// 0).
	/// </summary>
	static bool In(string scene) { return Application.loadedLevelName == scene && GameObject.Find("BlackBelt").GetComponent<BlackBelt>().fadeTime_dc < 0; }
	static keepingDt KDt() { return Resources.Load<keepingDt>("keepingDt"); }
	static RefereeObj Ref() { return GameObject.Find("RefereeObject").GetComponent<RefereeObj>(); }
	static StageMng Stg() { return GameObject.Find("Stage").GetComponent<StageMng>(); }
	static Base00Player Player(int p) { return Ref().personRefDt[p].plyObj; }

	// Story for the mode picked in the player select (downs from 1P), through the three pages of Scene01-Start.
	static void ToStory(Start s, int downs)
	{
		Press(s, KeyCode.Z);
		for (int i = 0; i < downs; i++) Press(s, KeyCode.DownArrow);
		Press(s, KeyCode.Z);
		ThroughStartScreen(s);
	}

	// From the player select's choice through the three pages of Scene01-Start to the first stage, faded in.
	static void ThroughStartScreen(Start s)
	{
		Until(s, () => In("Scene01-Start"), 60);
		// This waits on the load alone, not the fade, so the Z taps stop before they reach the
		// stage. Then it waits for the fade.
		Until(s, () => Application.loadedLevelName == "Stage01-1", 300, KeyCode.Z);
		Until(s, () => In("Stage01-1"), 40);
	}

	[Fact]
	public void SurvivalDrawsTheFloorsEnemiesClimbsAFloorAndEndsInTheResult()
	{
		Start s = Begin(Cleared);
		Press(s, KeyCode.DownArrow);
		// Two downs from the top land on Survival.
		Press(s, KeyCode.DownArrow);
		Assert.Equal(_K.enGameMenu.egm_Survival, KDt().GetGameMenu());
		Press(s, KeyCode.Z);
		Press(s, KeyCode.Z);
		Until(s, () => In("Stage00-0Survival"), 60);
		// floor 1: InitSurvivalDt drew two of the 30 at level 0, and only those came out
		InitSurvivalDt sv = GameObject.Find("Char/EnemyPrefabs").GetComponent<InitSurvivalDt>();
		Assert.Equal(2, KDt().svNumDt.personNo);
		Assert.Equal(2, sv.useEnemyLv.Count(lv => lv == _K.enSurvivalEnemyLv.ese_Lv0));
		// 30 types in all: 2 drawn at level 0 and the other 28 at ese_Max.
		Assert.Equal(28, sv.useEnemyLv.Count(lv => lv == _K.enSurvivalEnemyLv.ese_Max));
		Base01Enemy[] drawn = GameObject.Find("Char/EnemyPrefabs").GetComponentsInChildren<Base01Enemy>();
		Assert.Equal(2, drawn.Length);
		// Enemy type numbers start at 1, while useEnemyLv starts at 0.
		Assert.All(drawn, e => Assert.Equal(_K.enSurvivalEnemyLv.ese_Lv0, sv.useEnemyLv[(int)e.enemyTypeNo - 1]));
		Assert.Equal(1, SecuredPlayerPrefs.GetInt("saveDtKeySurvivalFloor"));
		// the wave falls, the area moves on, and the floor above is the same scene again
		Until(s, () => Stg().GetStgAreaNo() == 1, 900, KeyCode.X);
		Until(s, () => In("Stage00-0Survival") && KDt().svNumDt.floorNo == 2, 200);
		Assert.Equal(0, Stg().GetStgAreaNo());
		Assert.Equal(2, SecuredPlayerPrefs.GetInt("saveDtKeySurvivalFloor"));
		// the last life goes: game over, then the result, which the start button leaves for the title
		KDt().SetDirectKeepingDt(_K.enKeepingDt.ekd_rst1P, 1);
		Ref().personRefDt[0].stamina = 1;
		Until(s, () => Ref().survivalResultState == _K.enSurvivalResultState.ess_ResultB, 2400);
		Assert.Equal(2, KDt().deadFloor1P);
		Press(s, KeyCode.Return);
		Until(s, () => In("Scene00-Title"), 60);
		Assert.Equal(2, SecuredPlayerPrefs.GetInt("saveDtKeySurvivalFloor"));
	}

	[Fact]
	public void TwoPlayersShareTheStoryWithTheSecondKeyboardMapAndCamera()
	{
		Start s = Begin();
		ToStory(s, 1);
		Assert.Equal(_K.enGameMode.egm_2P, KDt().GetGameMode());
		// 1P steps up to 2P's depth and punches: in this mode that does not hurt 2P
		float x2 = Player(1).posNow.x;
		// Holding up for 6 frames brings 1P to 2P's depth. The 10 frames after let the move settle
		// before the punch.
		Hold(s, 6, KeyCode.UpArrow);
		s.Run(10);
		Press(s, KeyCode.Z);
		// 128 is unchanged stamina.
		Assert.Equal(128, Ref().personRefDt[1].stamina);
		// both fight the wave (Z and F), 2P scores; 2P's Space pauses, its A (F) carries on
		Until(s, () => Stg().GetStgAreaNo() == 1, 900, KeyCode.Z, KeyCode.F);
		Assert.True(KDt().GetKeepingDt(_K.enKeepingDt.ekd_scr2P) > 0);
		Press(s, KeyCode.Space);
		Assert.True(Stg().pauseDt.pausing_f && Stg().pauseDt.pause2P_f);
		Press(s, KeyCode.F);
		Assert.False(Stg().pauseDt.pausing_f);
		// both walk on (2P on L): the camera sits between them
		Hold(s, 60, KeyCode.RightArrow, KeyCode.L);
		Hold(s, 20, KeyCode.L);
		float mid = (Player(0).posNow.x + Player(1).posNow.x) / 2;
		Assert.True(Player(1).posNow.x > x2 + 100);
		Assert.InRange(GameObject.Find("Main Camera").transform.position.x, mid - 10, mid + 10);
	}

	[Fact]
	public void InTheHittingModeBillyPunchesAndKicksJimmy()
	{
		Start s = Begin();
		ToStory(s, 2);
		Assert.Equal(_K.enGameMode.egm_2PHit, KDt().GetGameMode());
		Hold(s, 6, KeyCode.UpArrow);
		s.Run(10);
		Press(s, KeyCode.Z);
		RefereeObj.PersonRefDt jimmy = Ref().personRefDt[1];
		Assert.True(jimmy.stamina < 128);
		Assert.Equal(0, jimmy.a_charNo);
		int st = jimmy.stamina;
		// X stays held, because Until with no taps never changes the keys.
		Engine.SetKeys(new[] { KeyCode.X });
		Until(s, () => jimmy.charDamage == _K.enActDm.ead_groggy, 30);
		Assert.True(jimmy.stamina < st);
	}

	[Fact]
	public void DuelPicksBothFightersFightsToAKnockOutAndOffersARematchOrTheTitle()
	{
		Start s = Begin(Cleared);
		Press(s, KeyCode.DownArrow);
		Press(s, KeyCode.Z);
		Until(s, () => In("Duel00CharSelect"), 60);
		// 1P: right and down in the faces to Abobo (the story unlocked him); 2P goes round and back to Jimmy
		Press(s, KeyCode.RightArrow, KeyCode.L);
		Press(s, KeyCode.DownArrow);
		Press(s, KeyCode.J);
		Assert.Equal(_K.enEnemyTypeNo.eet_Abo, KDt().GetPlayerTypeFromUseChrNoDuel(false));
		Assert.Equal(_K.enEnemyTypeNo.eet_Ex02, KDt().GetPlayerTypeFromUseChrNoDuel(true));
		Press(s, KeyCode.Z);
		Press(s, KeyCode.F);
		Until(s, () => In("Duel01Battle"), 120);
		Assert.Equal(_K.enGameMode.egm_2PHit, KDt().GetGameMode());
		Assert.Equal(_K.enEnemyTypeNo.eet_Abo, Player(0).charDebugType);
		// they close in; Abobo punches Jimmy out and kicks him down: 1P wins, the result waits for a choice
		Hold(s, 38, KeyCode.RightArrow, KeyCode.J);
		Until(s, () => Ref().personRefDt[1].stamina <= 0, 300, KeyCode.Z);
		Until(s, () => Ref().duelResultState == _K.enDuelResultState.eds_Result, 400, KeyCode.X);
		Assert.Equal(_K.enDuelResult.edr_Win1P, Ref().duelResult);
		Assert.Equal(0, KDt().GetKeepingDt(_K.enKeepingDt.ekd_rst2P));
		Press(s, KeyCode.DownArrow);
		Assert.Equal(StageMng.enDuelResultMode.erm_exitGame, Stg().duelResultMenu);
		Press(s, KeyCode.UpArrow);
		Assert.Equal(StageMng.enDuelResultMode.erm_continue, Stg().duelResultMenu);
		Press(s, KeyCode.Z);
		Until(s, () => In("Duel00CharSelect"), 60);
	}

	[Fact]
	public void AnEnemyCharacterPickedAtTheTitlePlaysWithItsOwnCellsAndAttacks()
	{
		// Both saves are needed: the stories cleared and the first survival cube.
		Start s = Begin(Cleared, "saveDtKeySvlClear\t1");		// the first survival cube: Williams, Brunoff and Chin
		Press(s, KeyCode.Z);
		Press(s, KeyCode.LeftArrow);
		Assert.Equal(_K.enEnemyTypeNo.eet_Chi, KDt().GetPlayerTypeFromUseChrNo(false));
		Press(s, KeyCode.Z);
		ThroughStartScreen(s);
		Base00Player chin = Player(0);
		Assert.True(chin.charDebug_f);
		Assert.Equal(_K.enEnemyTypeNo.eet_Chi, chin.charDebugType);
		// Chin's punches are the enemy's: his cells on the sprite, his playable attack table's damage and points
		RefereeObj.PersonRefDt wil = Ref().personRefDt[2];
		int st = wil.stamina;
		Hold(s, 4, KeyCode.UpArrow);		// off the bat's line
		Until(s, () => wil.stamina < st, 400, KeyCode.Z);
		Assert.StartsWith("punch", chin.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(KDt().GetKeepingDt(_K.enKeepingDt.ekd_scr1P) > 0);
		// knocked down, Chin attacks as he gets up (tensatu): the enemy it hits flies, with no grasper behind the hit
		Until(s, () => Ref().personRefDt[0].charDamage == _K.enActDm.ead_awake, 1500);
		RefereeObj.PersonRefDt me = Ref().personRefDt[0];
		// The enemy in slot 2 is placed 40 units along 1P's facing direction.
		StagePlay.Put(2, me.posX + 40f * me.dirX, me.posZ);	// in front of him
		// Z is pressed just as he wakes, which gives the getting-up attack.
		Hold(s, 2, KeyCode.Z);
		Assert.Equal(_K.enActMv.eam_tensatu, me.charState);
		Until(s, () => Ref().personRefDt[2].a_charState == _K.enActMv.eam_tensatu && Ref().personRefDt[2].charDamage == _K.enActDm.ead_fly1_f, 30);
	}
}
