/*
 * Plays tunes on a fresh SoundPlayer and reads back bgmName and bgmNo: the tune chosen for each
 * stage, area, duel and survival stage, the retro and mission-clear tunes, and the mute and stop
 * flags.
 */
using UnityEngine;
using Xunit;
using static Konst._K;

public class SoundAndFadeTests
{
	static SoundPlayer NewSoundPlayer()
	{
		// Reset empties the engine's single world, so each test starts with only its own
		// SoundObjects.
		Engine.Reset();
		return new GameObject("SoundObjects").AddComponent<SoundPlayer>();
	}

	[Fact]
	public void BgmIsChosenPerStageAndKeepsPlayingAcrossAreas()
	{
		SoundPlayer snd = NewSoundPlayer();
		snd.SetPlayBGM(enStageSeq.ess_03_1, 0, false);
		string mission3 = snd.bgmName;
		snd.SetPlayBGM(enStageSeq.ess_03_2, 2, false);	// same mission, next area: same tune
		Assert.Equal(mission3, snd.bgmName);
		snd.SetPlayBGM(enStageSeq.ess_04_1, 0, false);
		Assert.NotEqual(mission3, snd.bgmName);
		snd.SetPlayBGM(enStageSeq.ess_04_1, 0, true);		// retro variant
		Assert.Equal("BGM05_Retro", snd.bgmName);

		snd.SetPlayBGM(enStageSeq.ess_Duel, 18, false);	// duel: the tune number passed
		Assert.Equal("BGM18", snd.bgmName);
		snd.SetPlayBGM(enStageSeq.ess_Survival, 0, false, enSurvivalStageType.ess_2);
		// The survival stage type picks the entry of bgmSurvivalDt, here index 2.
		Assert.Equal(snd.bgmSurvivalDt[2], snd.bgmNo);
		snd.SetBGMMissionClear(false);
		Assert.Equal(SoundPlayer.BGM_MISSION_CLEAR, snd.bgmNo);
	}

	[Fact]
	public void BgmMuteTogglesAndStopEndsTheTuneUntilPlayedAgain()
	{
		SoundPlayer snd = NewSoundPlayer();
		snd.SetPlayBGM(enStageSeq.ess_Title, 0, false);
		snd.SetBgmMuteFlag();
		Assert.True(snd.bgmMute_f);
		snd.SetBgmMuteFlag();
		Assert.False(snd.bgmMute_f);

		snd.SetBGMStop();
		Assert.True(snd.bgmStop_f);
		// A stop empties the name as well as setting the flag, and playing again undoes both.
		Assert.Equal(string.Empty, snd.bgmName);
		snd.SetPlayBGM(enStageSeq.ess_Title, 0, false);	// the same tune starts again after a stop
		Assert.False(snd.bgmStop_f);
		Assert.Equal("BGM01", snd.bgmName);
	}
}
