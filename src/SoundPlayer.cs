/*
 * Tracks which background track and sound effect should play, without playing audio. It maps a
 * stage, duel number or survival floor type to a BGM number, and builds a BGM name with an
 * optional retro suffix. It builds effect names from enum names. PlayBGM keeps bgmNo, bgmRetro_f
 * and bgmStop_f in step, so a repeat request for the playing track changes nothing, while
 * SetBGMStop lets the next request through.
 */
using UnityEngine;

//css_AllSoundManager：BGMと効果音の選択（音は鳴らさず、選んだ曲・効果音と消音・停止の状態を持つ）
public class SoundPlayer : MonoBehaviour {
	public const int BGM_MISSION_CLEAR = 23;
	public const int BGM_MISSION_FAILD = 24;

	// ステージ毎のBGM番号（enStageSeq順）
	public int[] bgmStageDt = new int[] {
		 1,				// 00_0
		 2,  2,  2,		// 01_1 01_1b 01_2
		 3,				// 02_1
		 4,  4,			// 03_1 03_2
		 5,  5,			// 04_1 04_2
		 6,  6,  6,		// 05_1 05_2 05_3
		 7,  7,  7,		// 06_1 06_2 06_3
		 8,  8,			// 07_1 07_2
		 9,  9,  9,  9,	// 08_1 - 08_4
		10, 10, 10,		// 09_1 - 09_3
		11, 11, 11, 11, 11, 11, 11, 11, 11,	// 10_1 - 10_9
		12, 12, 21, 12, 12,	// 11_1 - 11_5（11_3は屋敷のシーン）
		13, 13,			// 12_1 12_2
		 1,				// Title
		21, 21, 21, 21, 21, 21, 21, 21, 21, 21, 21, 21,	// Start 01to02 - 11to12
		22,				// Ending
		20, 20, 14,		// DuelSelect Duel Survival
		 1,  1,			// Logo Prologue
		20, 20, 20, 20, 20, 20,	// OnLineSelect OnSearchCoop OnCoopSelect OnDuelSelect OnSearchDuel OnDuel
	};
	// サバイバルの階の種類毎のBGM番号（enSurvivalStageType順）
	public int[] bgmSurvivalDt = new int[] { 14, 15, 16, 17, 18, 19, 20, 3, 7, 12 };

	public int bgmNo = -1;				// 選んでいる曲
	public bool bgmRetro_f = false;		// レトロ版
	public bool bgmMute_f = false;		// 消音
	public bool bgmStop_f = true;		// 停止
	public string bgmName = string.Empty;	// 鳴っている曲
	public string seName = string.Empty;	// 最後に鳴らした効果音

	// ステージ（デュエルは曲番号、サバイバルは階の種類）からBGMを選ぶ。同じ曲が鳴っていればそのまま
	public void SetPlayBGM ( Konst._K.enStageSeq stageSeq, int no, bool bgmRetro_f, Konst._K.enSurvivalStageType svType = 0 ) {
		// The table is read for every stage before the branches, so its entries must follow
		// enStageSeq order, including the duel and survival slots whose values are then replaced.
		int bgm = bgmStageDt[(int)stageSeq];
		if ( stageSeq == Konst._K.enStageSeq.ess_Duel || stageSeq == Konst._K.enStageSeq.ess_OnDuel ) {
			bgm = no;
		} else if ( stageSeq == Konst._K.enStageSeq.ess_Survival ) {
			bgm = bgmSurvivalDt[(int)svType];
		}
		PlayBGM( bgm, bgmRetro_f );
	}

	public void SetBGMMissionClear ( bool bgmRetro_f ) {
		PlayBGM( BGM_MISSION_CLEAR, bgmRetro_f );
	}

	public void SetBGMMissionFaild ( bool bgmRetro_f ) {
		PlayBGM( BGM_MISSION_FAILD, bgmRetro_f );
	}

	public void SetBgmMuteFlag () {
		// Only flips the flag; the selected track and bgmName stay as they are.
		bgmMute_f = !bgmMute_f;
	}

	public void SetBGMStop () {
		bgmStop_f = true;
		bgmName = string.Empty;
	}

	void PlayBGM ( int no, bool retro_f ) {
		// Example: while 5 retro plays, asking for 5 retro again returns here. Asking for 5 plain,
		// or for anything after SetBGMStop, continues and sets bgmName to BGM05 or BGM05_Retro.
		if ( no == bgmNo && retro_f == bgmRetro_f && !bgmStop_f ) {
			return;
		}
		bgmNo = no;
		bgmRetro_f = retro_f;
		bgmStop_f = false;
		bgmName = "BGM" + no.ToString( "00" ) + ( retro_f ? "_Retro" : "" );
	}

	public void SetAndPlayEtcSE ( string seNo ) {
		seName = seNo;
	}

	public void SetSEPlayerAtk ( Konst._K.enActMv actMv ) {
		seName = "SE_Player_" + actMv;
	}

	// 敵（とプレイヤーが使う敵キャラ）の攻撃音：komaNoはアニメのコマ、grasp_fは掴み中の音
	public void SetSEEnemyAtk ( Konst._K.enEnemyTypeNo enemyType, Konst._K.enActMv actMv, int komaNo, bool grasp_f = false ) {
		// Example: komaNo 2 with grasp_f gives SE_<type>_<move>_2_Grasp; a komaNo of 0 or below
		// adds no koma part.
		seName = "SE_" + enemyType + "_" + actMv + ( komaNo > 0 ? "_" + komaNo : "" ) + ( grasp_f ? "_Grasp" : "" );
	}

	// やられ声：ダメージの種類と攻撃した側
	public void SetSEPlayerDmg ( Konst._K.enActDm actDm, Konst._K.enEnemyTypeNo atkType, Konst._K.enActMv atkMv ) {
		seName = "SE_Damage_" + actDm + "_" + atkType + "_" + atkMv;
	}

	public void SetSEItem ( Konst._K.enItemName itemName, Konst._K.enItemSESet seSet ) {
		seName = "SE_" + itemName + "_" + seSet;
	}
}
