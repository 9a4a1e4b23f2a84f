using System;
using System.IO;
using Konst;
using UnityEngine;
using Xunit;

// The title and its menus, the story flow between screens and stages, pause, key configuration, language,
// options and saves: each played from the start with keys, saves in a folder of the test's own.
public class TitleAndFlowTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test has its own saves folder, removed in
	/// Dispose.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "title-" + Guid.NewGuid());

	public TitleAndFlowTests()
	{
		// Set before Reload so the saves are read from and written to this folder.
		Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", dir);
		SecuredPlayerPrefs.Reload();
		// true resets the achievements too, so no earlier test's unlocks carry over.
		Steamworks.SteamUserStats.ResetAllStats(true);
	}

	public void Dispose()
	{
		// A test may never write a save, so the folder may not exist.
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
	}

	// A start at scene, stepped through the fade-in.
	static Start Begin(string scene)
	{
		Start st = new Start(scene, new string[0]);
		// 31 frames: the fade-in is over, as the fader's countdown shows.
		st.Run(31);
		return st;
	}

	// Each key pressed for a frame and let go for a frame, one after another.
	static void Press(Start st, params KeyCode[] keys)
	{
		foreach (KeyCode key in keys)
		{
			// Held one frame and let go one frame, so every press is a new press, even of the same
			// key twice.
			Engine.SetKeys(new[] { key });
			st.Step();
			Engine.SetKeys(new KeyCode[0]);
			st.Step();
		}
	}

	// Steps until the scene is loaded (and faded in), at most max frames; the frames it took.
	static int Until(Start st, string scene, int max = 80)
	{
		int n = 0;
		// Stops at max, so a scene that never comes fails the assert instead of stepping forever.
		while (Engine.ActiveScene != scene && n < max) { st.Step(); n++; }
		Assert.Equal(scene, Engine.ActiveScene);
		st.Run(31);
		// Counts only the frames up to the scene change, not the fade-in that follows.
		return n;
	}

	static T Find<T>(string path) where T : Component { return GameObject.Find(path).GetComponent<T>(); }
	static StageMng Stg() { return Find<StageMng>("Stage"); }
	static keepingDt KDt() { return Resources.Load<keepingDt>("keepingDt"); }
	static string TitleMode() { return Scenes.Field(Stg(), "selectTitleMode").ToString(); }

	// The last wave of the stage falls: the stage's own countdown then moves to the last area.
	static void EndStage()
	{
		StageMng stgMng = Stg();
		// The countdown moves one area on, from stageAreaMax - 2 to stageAreaMax - 1, the last; at
		// 1 it runs out on the next frame.
		stgMng.stgAreaNo = stgMng.stageAreaMax - 2;
		Scenes.Set(stgMng, "allDeadWait_dc", 1);
	}

	[Fact]
	public void FaderCountdownEndsInTheFirstRequestedScene()
	{
		Start st = new Start("Stage01-1", new string[0]);
		BlackBelt bltObj = Find<BlackBelt>("BlackBelt");
		st.Run(31);
		Assert.True(bltObj.fadeTime_dc < 0);		// faded in
		Stg().SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false);
		Stg().SetFadeOutAndStageChange(0, -1, 0, "Stage01-2", false);	// a later request does not change the way
		// 30 frames of fade-out leave the scene as it was; the 31st changes it.
		st.Run(30);
		Assert.Equal("Stage01-1", Engine.ActiveScene);
		st.Step();
		Assert.Equal("Scene00-Title", Engine.ActiveScene);
	}

	[Fact]
	public void BootShowsLogoTitleAndPrologueWhenIdleAKeyReturnsToTitle()
	{
		Start st = Begin("Scene00-Logo");
		// 150 to 200 frames from logo to title, and 420 to 520 idle on the title before the
		// prologue.
		Assert.InRange(Until(st, "Scene00-Title", 200), 150, 200);
		Assert.Equal("SceneScreen_" + (int)_K.enSceneScreenStory._111, Find<SpriteRenderer>("Stage/SceneScreen").sprite.name);
		Assert.InRange(Until(st, "Scene01-Prologue", 520), 420, 520);
		Press(st, KeyCode.Z);
		Until(st, "Scene00-Title", 40);
	}

	[Fact]
	public void TitleMenusChooseModePlayersCharacterMissionAndExit()
	{
		// Set before the start, which reads the saves when it begins.
		SecuredPlayerPrefs.SetInt("saveDtKeyStgClear", 1);		// mission 1 cleared before
		SecuredPlayerPrefs.SetInt("saveDtKeySvlClear", 1);		// survival unlocks Williams, Chin, Brunov
		Start st = Begin("Scene00-Title");
		keepingDt kDt = KDt();
		Press(st, KeyCode.DownArrow);
		Assert.Equal(_K.enGameMenu.egm_Duel, kDt.GetGameMenu());
		Press(st, KeyCode.DownArrow);
		Assert.Equal(_K.enGameMenu.egm_Online, kDt.GetGameMenu());	// no survival before all missions are cleared
		Press(st, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.Return);
		Assert.Equal(2, kDt.missionSelect);
		Press(st, KeyCode.Return);
		Assert.Equal(1, kDt.missionSelect);		// up to the mission after the cleared one
		Press(st, KeyCode.Return, KeyCode.Z);
		Assert.Equal("est_TitleMode", TitleMode());
		Press(st, KeyCode.DownArrow);
		Assert.Equal(_K.enGameMode.egm_2P, kDt.GetGameMode());
		Press(st, KeyCode.RightArrow, KeyCode.RightArrow);	// Billy, Jimmy, then past the locked ones to Williams
		Assert.Equal(keepingDt.enEnemyTypeSeq1P.eet_Wil, kDt.useChrNo1P);
		Press(st, KeyCode.LeftArrow);
		Assert.Equal(keepingDt.enEnemyTypeSeq1P.eet_Ex02, kDt.useChrNo1P);
		Press(st, KeyCode.X);
		Assert.Equal("est_TitleMenu", TitleMode());
		Press(st, KeyCode.Z, KeyCode.Z);
		Until(st, "Scene02-01to02");
		Assert.True(kDt.cutScene_f);			// from mission select the cut scenes are skipped
		Until(st, "Stage02-1");

		st = Begin("Scene00-Title");
		Press(st, KeyCode.UpArrow, KeyCode.Z, KeyCode.DownArrow);
		// Nothing quits until the confirming Z.
		Assert.False(Engine.QuitRequested);
		Press(st, KeyCode.Z);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void StoryFlowsFromStartScreenThroughStagesAndMissionClearToTheNextMission()
	{
		Start st = Begin("Scene00-Title");
		Press(st, KeyCode.Z, KeyCode.Z);
		Until(st, "Scene01-Start");
		Press(st, KeyCode.Z, KeyCode.Z);
		Assert.Equal("Scene01-Start", Engine.ActiveScene);		// three pages
		Press(st, KeyCode.Z);
		Until(st, "Stage01-1");
		EndStage();
		Until(st, "Stage01-2", 160);
		EndStage();
		st.Run(2);
		Assert.True(Find<RefereeObj>("RefereeObject").cmnDt.missionClear_f);
		Until(st, "Scene02-01to02", 300);
		Press(st, KeyCode.Z, KeyCode.Z);
		Until(st, "Stage02-1");
	}

	[Fact]
	public void PauseStopsTheStageContinuesAndExitsToTitle()
	{
		Start st = Begin("Stage01-1");
		RefereeObj refObj = Find<RefereeObj>("RefereeObject");
		Press(st, KeyCode.Return);
		Assert.True(Stg().pauseDt.pausing_f);
		float x = refObj.personRefDt[1].posX;
		st.Run(10);
		Assert.Equal(x, refObj.personRefDt[1].posX);		// the enemies wait
		Press(st, KeyCode.Z);
		Assert.False(Stg().pauseDt.pausing_f);
		Press(st, KeyCode.Return, KeyCode.DownArrow);
		Assert.Equal(StageMng.enPauseMode.epm_exitGame, Stg().pauseDt.mode);
		Press(st, KeyCode.Z);
		Until(st, "Scene00-Title");
	}

	/// <summary>
	/// In the order the keyboard config asks for them: W, S, Q, E are up, down, left, right (E is
	/// saved as KBInputR1P), and V is A.
	/// </summary>
	static readonly KeyCode[] NewKeys = {
		KeyCode.W, KeyCode.S, KeyCode.Q, KeyCode.E, KeyCode.Alpha1, KeyCode.Alpha2, KeyCode.Alpha3, KeyCode.Alpha4,
		KeyCode.Tab, KeyCode.V, KeyCode.B, KeyCode.P, KeyCode.Alpha5, KeyCode.Alpha6, KeyCode.Alpha7 };

	// 2P's pad: up, down, left, right on its stick, then S, A, B, C, HB, SV, EL.
	static void ConfigPad2P(Start st)
	{
		// -1 is up on the Y axis and left on the X axis; 1 is down and right.
		float[] tilt = { -1f, 1f, -1f, 1f };
		st.Step();		// the stick at rest first
		for (int i = 0; i < 4; i++)
		{
			Engine.SetAxis(i < 2 ? "L_YAxis_2" : "L_XAxis_2", tilt[i]);
			st.Step();
			Engine.SetAxis(i < 2 ? "L_YAxis_2" : "L_XAxis_2", 0f);
			st.Step();
		}
		Press(st, KeyCode.Joystick2Button9, KeyCode.Joystick2Button5, KeyCode.Joystick2Button6, KeyCode.Joystick2Button7,
			KeyCode.Joystick2Button8, KeyCode.Joystick2Button10, KeyCode.Joystick2Button11);
	}

	[Fact]
	public void KeyConfigForKeyboardAndPadIsSavedDrivesThePlayersAndResets()
	{
		Start st = Begin("Scene00-Title");
		// Two pads connected, so 2P's is "Pad B".
		Engine.SetPads("Pad A", "Pad B");
		keepingDt kDt = KDt();
		Press(st, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z);	// Key config
		Press(st, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z, KeyCode.DownArrow, KeyCode.Z);	// 1P keyboard, config
		Press(st, NewKeys);
		Assert.Equal(_K.enKeyboardConfig.ekb_OK, kDt.keyConfigStKB);
		Assert.Equal((int)KeyCode.V, kDt.inputKB[0].keyboardA);
		Assert.Equal((int)KeyCode.E, SecuredPlayerPrefs.GetInt("KBInputR1P"));
		Press(st, KeyCode.V);			// the new A leaves
		Assert.Equal("est_TitleMenu", TitleMode());

		Press(st, KeyCode.V, KeyCode.W, KeyCode.V, KeyCode.S, KeyCode.V);	// up from 1P keyboard to 2P pad, config
		ConfigPad2P(st);
		Assert.Equal((int)KeyCode.Joystick2Button5, kDt.keyButtonA2P);
		Assert.Equal(-6, SecuredPlayerPrefs.GetInt("keyButtonU2P"));
		Press(st, KeyCode.Joystick2Button5);
		Assert.Equal("est_TitleMenu", TitleMode());

		// a story for two with the new keys
		Press(st, KeyCode.W, KeyCode.W, KeyCode.W, KeyCode.V, KeyCode.S, KeyCode.V);
		Until(st, "Scene01-Start");
		Press(st, KeyCode.V, KeyCode.V, KeyCode.V);
		Until(st, "Stage01-1");
		RefereeObj refObj = Find<RefereeObj>("RefereeObject");
		float x1P = refObj.personRefDt[0].posX, x2P = refObj.personRefDt[1].posX;
		// E is 1P's new right; 2P's stick is pushed right.
		Engine.SetKeys(new[] { KeyCode.E });
		Engine.SetAxis("L_XAxis_2", 1f);
		st.Run(20);
		Assert.True(refObj.personRefDt[0].posX > x1P);
		Assert.True(refObj.personRefDt[1].posX > x2P);

		st = Begin("Scene00-Title");		// the next start reads the saved keys; reset them
		kDt = KDt();
		Assert.Equal((int)KeyCode.V, kDt.inputKB[0].keyboardA);
		Assert.False(kDt.padNotConfiged2P_f);
		Assert.Equal("Pad B", kDt.keyPadName2P);
		Press(st, KeyCode.S, KeyCode.S, KeyCode.S, KeyCode.V, KeyCode.W, KeyCode.V);
		// The reset brings Z back as A and removes the saved keys.
		Assert.Equal((int)KeyCode.Z, kDt.inputKB[0].keyboardA);
		Assert.False(SecuredPlayerPrefs.HasKey("KBInputA1P"));
		Assert.False(SecuredPlayerPrefs.HasKey("keyButtonA2P"));
		Assert.True(kDt.padNotConfiged2P_f);
	}

	[Fact]
	public void LanguageChangesInTheTitleMenuIsSavedAndTheFontsFollow()
	{
		Start st = Begin("Scene00-Title");
		Press(st, KeyCode.RightArrow);
		Assert.Equal(_K.enLanguageMode.elm_lm1, KDt().usingLang);
		Assert.Equal("language_2", Find<SpriteRenderer>("LanguageFont").sprite.name);
		Assert.Equal("Font_" + (int)_K.enLgJapFontSmall._298_PLAYER_SELECT, Find<SpriteRenderer>("Stage/MenuText/MenuRedText/RedStory/MenuRedStory").sprite.name);
		Press(st, KeyCode.Z, KeyCode.Z);
		Until(st, "Scene01-Start");
		Assert.Equal(2, SecuredPlayerPrefs.GetInt("UsingLang"));
		// 2048 / 2 + 3 = 1027.
		Assert.Equal("SceneLgSmall_" + (2048 / 2 + 3), Find<SpriteRenderer>("Stage/SceneScreenLgSmall/SceneScreenLgSmallFont").sprite.name);

		// A new start reads the saved language back.
		Begin("Scene00-Title");
		Assert.Equal(_K.enLanguageMode.elm_lm1, KDt().usingLang);
	}

	[Fact]
	public void OptionsShowHowToPlaySwitchBgmAndClearTheData()
	{
		SecuredPlayerPrefs.SetInt("saveDtKeyStgClear", 3);
		SecuredPlayerPrefs.SetInt("saveDtKeySurvivalFloor", 12);
		SecuredPlayerPrefs.SetBool("BgmMode", false);
		Start st = Begin("Scene00-Title");
		keepingDt kDt = KDt();
		SoundPlayer snd = Find<SoundPlayer>("SoundObjects");
		// Read from the saved clear count of 3.
		Assert.Equal(3, Stg().achvDt.storyProgress);
		Press(st, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.Z);		// Option
		Press(st, KeyCode.Z);
		Assert.True(kDt.htpDtState_f);
		Press(st, KeyCode.Z, KeyCode.DownArrow, KeyCode.RightArrow);
		Assert.False(kDt.htpDtState_f);
		Assert.True(kDt.bgmRetro_f);
		// The option changes at once, and the tune only on leaving the options.
		Assert.False(snd.bgmRetro_f);
		Press(st, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.Z);		// Exit: saved, the title's tune changes
		Assert.True(SecuredPlayerPrefs.GetBool("BgmMode"));
		Assert.True(snd.bgmRetro_f);

		Press(st, KeyCode.Z, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Z, KeyCode.RightArrow, KeyCode.Z);	// Clear data, yes
		// One more frame for the clearing to be done.
		st.Step();
		Assert.False(SecuredPlayerPrefs.HasKey("saveDtKeyStgClear"));
		Assert.False(SecuredPlayerPrefs.HasKey("saveDtKeySurvivalFloor"));
		// -1 after the data is cleared.
		Assert.Equal(-1, Stg().achvDt.storyProgress);
		Assert.Equal(-1, Stg().achvDt.survivalFloor);
	}

	[Fact]
	public void ClearedMissionIsSavedAndUnlocksOnTheNextStart()
	{
		Start st = Begin("Stage01-2");
		EndStage();
		st.Run(2);
		SecuredPlayerPrefs.Reload();			// from the file
		Assert.Equal(1, SecuredPlayerPrefs.GetInt("saveDtKeyStgClear"));
		int stat;
		Steamworks.SteamUserStats.GetStat("STAT_STORY", out stat);
		Assert.Equal(1, stat);

		st = Begin("Scene00-Title");
		SingletonDataLoad plyCharDt = Find<SingletonDataLoad>("SoundObjects");
		// Clearing mission 1 opens Williams for battle.
		Assert.True(plyCharDt.IsPlayableCharDt(_K.enEnemyTypeNo.eet_Wil, _K.enPlayerableCharMode.epm_Battle, _K.enEnmLv.eel_Lv00));
		Assert.False(plyCharDt.enemyPlayable_f);
		Press(st, KeyCode.Return);
		Assert.Equal(2, KDt().missionSelect);

		SecuredPlayerPrefs.SetInt("saveDtKeyStgClear", 12);		// all missions and 6 survival stages
		SecuredPlayerPrefs.SetInt("saveDtKeySvlClear", 6);
		st = Begin("Scene00-Title");
		plyCharDt = Find<SingletonDataLoad>("SoundObjects");
		Assert.True(plyCharDt.enemyPlayable_f);
		Assert.True(plyCharDt.IsPlayableCharDt(_K.enEnemyTypeNo.eet_Cas, _K.enPlayerableCharMode.epm_Battle, _K.enEnmLv.eel_Lv00));
		bool achieved;
		Steamworks.SteamUserStats.GetAchievement("ACHIEVEMENT_CL_LEE", out achieved);
		Assert.True(achieved);
		Press(st, KeyCode.DownArrow, KeyCode.DownArrow);
		// With all missions cleared, survival comes into the menu before Online.
		Assert.Equal(_K.enGameMenu.egm_Survival, KDt().GetGameMenu());
	}
}
