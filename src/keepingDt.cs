/*
 * Keeps the game state that must survive scene changes in one ScriptableObject: per-game counters
 * (credits, lives, scores, high score) in keepDt, character picks for normal and duel play, player
 * levels, survival floor progress, hidden-item counts, the UI language with its sprite sets, and
 * keyboard and pad bindings. OnEnable loads the saved language and BGM flag, builds the language
 * sprites, reads both keyboards, reads the pads, then resets the per-game data through
 * InitKeepingDt. The language is read first because GetLgSpSet names sprites after usingLang.
 * Two-player arrays use index 0 for 1P and 1 for 2P, picked by the set2P_f flags.
 */
using UnityEngine;
using Konst;

// シーンを越えて保持するゲームの状態 (Resources/keepingDt)
public class keepingDt : ScriptableObject {

	// キャラ選択の並び: 値は _K.enEnemyTypeNo と同じ, 選べるのは Wil..Ex07
	public enum enEnemyTypeSeq1P { eet_non, eet_Wil, eet_Row, eet_Lin, eet_LinM, eet_Abo, eet_Jef, eet_Bru, eet_Chi, eet_Mas, eet_Cod, eet_Jak, eet_Cas, eet_Sha, eet_Ash, eet_Yam, eet_Soe, eet_Ayu, eet_Kod, eet_Ex01, eet_Ex02, eet_Ex03, eet_Ex04, eet_Ex05, eet_Ex06, eet_Ex07 }
	/// <summary>
	/// Choices are cast between these enums and _K.enEnemyTypeNo by integer value, so all three
	/// must keep the same member order.
	/// </summary>
	public enum enEnemyTypeSeq2P { eet_non, eet_Wil, eet_Row, eet_Lin, eet_LinM, eet_Abo, eet_Jef, eet_Bru, eet_Chi, eet_Mas, eet_Cod, eet_Jak, eet_Cas, eet_Sha, eet_Ash, eet_Yam, eet_Soe, eet_Ayu, eet_Kod, eet_Ex01, eet_Ex02, eet_Ex03, eet_Ex04, eet_Ex05, eet_Ex06, eet_Ex07 }
	// デュエルは 5人×4段 (Wil..Ex02), Ex03..Ex07 はその先
	public enum enEnemyTypeSeqDuel { eet_non, eet_Wil, eet_Row, eet_Lin, eet_LinM, eet_Abo, eet_Jef, eet_Bru, eet_Chi, eet_Mas, eet_Cod, eet_Jak, eet_Cas, eet_Sha, eet_Ash, eet_Yam, eet_Soe, eet_Ayu, eet_Kod, eet_Ex01, eet_Ex02, eet_Ex03, eet_Ex04, eet_Ex05, eet_Ex06, eet_Ex07 }

	// パッドの方向: 軸名と向き
	public class KeyButton {
		/// <summary>
		/// GetPadDir builds this name from an AXIS_HEAD entry, an X or Y part and a pad number, for
		/// example L_YAxis_1.
		/// </summary>
		public string keyName;
		/// <summary>
		/// This is the Mathf.Sign of the stored axis value, so it is -1 or 1.
		/// </summary>
		public float keySign;
	}
	public class InputPad {
		public int btnA, btnB, btnC, btnS, btnHB, btnSV, btnEL;
		public KeyButton dirU = new KeyButton(), dirD = new KeyButton(), dirR = new KeyButton(), dirL = new KeyButton();
	}
	// キーボード: KeyCode の値 (_K.enInputKBButton の順に並べて作る)
	public class InputKB {
		public int keyboardU, keyboardD, keyboardL, keyboardR, keyboardUL, keyboardDL, keyboardDR, keyboardUR,
			keyboardS, keyboardA, keyboardB, keyboardC, keyboardHB, keyboardSB, keyboardEL;
		/// <summary>
		/// k must hold at least 15 entries in _K.enInputKBButton order. SetKBInputDefault builds it
		/// with KB_NAME.Length entries.
		/// </summary>
		public InputKB(int[] k) {
			keyboardU = k[0]; keyboardD = k[1]; keyboardL = k[2]; keyboardR = k[3];
			keyboardUL = k[4]; keyboardDL = k[5]; keyboardDR = k[6]; keyboardUR = k[7];
			keyboardS = k[8]; keyboardA = k[9]; keyboardB = k[10]; keyboardC = k[11];
			keyboardHB = k[12]; keyboardSB = k[13]; keyboardEL = k[14];
		}
	}
	// サバイバルの進行 (階は 1 から, 5階で1キューブ, 8キューブで一周)
	public class SvNumDt {
		public int floorNo, floorDivNo, stageDivNo, stageNo, personNo, initProgress;
		public float atkMag;
		public _K.enSurvivalStageType BGMNo;
	}
	public class SvConst {
		/// <summary>
		/// Copied from SurvivalDt.STAGE_MAX_NO when the object is constructed.
		/// </summary>
		public int normalStageMaxNo = SurvivalDt.STAGE_MAX_NO;
	}
	// 言語別の画像 (絵が無いので空の Sprite)
	public class LgOnSpDt {
		/// <summary>
		/// GetLgSpSet fills every public field of this class by reflection. A field added here gets
		/// a sprite named after the field and the current language.
		/// </summary>
		public Sprite spNone, spOnlineMenu, spOnModeSelect, spOnCharSelect, spOnlineHideBack, spOnlineBack, spHatena,
			stOnTextRival, stOnTextFriend, stOnTextFindRival, stOnTextFindFriend, stOnTextCantRival, stOnTextCantFriend;
	}
	public class LgGeSpDt {
		public Sprite spExitConfirm, spExitNo;
	}
	public class LgSpDt {
		public Sprite vsCsPlayerSelect;
	}

	const int REST_NUM = 3;					// 残機
	const int CREDIT_NUM = 3;				// クレジット
	const int STAMINA_MAX = 128;
	const int CONCEAL_ITEM_NUM = 3;			// 隠しアイテム: 1機ごと
	const int CONCEAL_ITEM_NUM_DUEL = 5;	// 隠しアイテム: デュエル1戦
	const int CHR_SEQ_FIRST = (int)_K.enEnemyTypeNo.eet_Wil;
	/// <summary>
	/// Counts Wil through Ex07 inclusive. In the order the local enums list them, that is 25
	/// entries.
	/// </summary>
	const int CHR_SEQ_NUM = (int)_K.enEnemyTypeNo.eet_Ex07 - CHR_SEQ_FIRST + 1;
	/// <summary>
	/// In duel select, up and down move by this many entries, which is one row.
	/// </summary>
	const int DUEL_SEL_ROW = 5;				// デュエル選択の1段
	const int LANG_FIRST = (int)_K.enLanguageMode.elm_eng;	// 言語切替 EN ⇔ FR
	const int LANG_LAST = (int)_K.enLanguageMode.elm_lm1;

	// キーボードの初期配置 (_K.enInputKBButton の順: U D L R UL DL DR UR S A B C HB SB EL)
	static readonly string[] KB_NAME = { "U", "D", "L", "R", "UL", "DL", "DR", "UR", "S", "A", "B", "C", "HB", "SB", "EL" };
	/// <summary>
	/// Row 0 is 1P and row 1 is 2P. Each row is indexed with the same i as KB_NAME, so both must
	/// keep the same length and order.
	/// </summary>
	static readonly KeyCode[][] KB_DEFAULT = {
		new KeyCode[] { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow,
			KeyCode.Keypad7, KeyCode.Keypad1, KeyCode.Keypad3, KeyCode.Keypad9,
			KeyCode.Return, KeyCode.Z, KeyCode.X, KeyCode.C, KeyCode.A, KeyCode.S, KeyCode.D },
		new KeyCode[] { KeyCode.I, KeyCode.K, KeyCode.J, KeyCode.L,
			KeyCode.U, KeyCode.N, KeyCode.M, KeyCode.O,
			KeyCode.Space, KeyCode.F, KeyCode.G, KeyCode.H, KeyCode.R, KeyCode.T, KeyCode.Y },
	};
	// パッドの軸 (InputKey.GetChangeInputDirID の番号 1..56 の順)
	static readonly string[] AXIS_HEAD = { "L", "R", "DPad", "XInput1", "XInput2", "XInput3", "XInput4" };

	_K.enGameMode gameMode = _K.enGameMode.egm_1P;
	_K.enGameMenu gameMenu = _K.enGameMenu.egm_Story;
	_K.enKeyConfigModeState keyConfigModeState = _K.enKeyConfigModeState.eks_ModeSelectTitle;
	_K.enSelectingKeyConfigMode selectKeyConfigMode = _K.enSelectingKeyConfigMode.esk_Pad1P;
	/// <summary>
	/// Indexed by _K.enKeepingDt. InitKeepingDt replaces the array and carries only the high score
	/// across.
	/// </summary>
	int[] keepDt = new int[(int)_K.enKeepingDt.ekd_Max];
	_K.enEnmLv[] playerLv = new _K.enEnmLv[2];
	int[] staminaStageStart = new int[2];
	int[] concealItemNum = new int[2];
	int[] beatEnemyNo = new int[2];
	/// <summary>
	/// Counted up by GetStageLoopTimes and reset only by SetInitStageLoopTimes.
	/// </summary>
	int stageLoopTimes;

	/// <summary>
	/// The 1P default is eet_Ex01 and the 2P default is eet_Ex02. SetPlayerChangeDt swaps between
	/// these two when enemy characters are not playable.
	/// </summary>
	public enEnemyTypeSeq1P useChrNo1P = enEnemyTypeSeq1P.eet_Ex01;
	public enEnemyTypeSeq2P useChrNo2P = enEnemyTypeSeq2P.eet_Ex02;
	public enEnemyTypeSeqDuel useChrNoDuel1P = enEnemyTypeSeqDuel.eet_Ex01;
	public enEnemyTypeSeqDuel useChrNoDuel2P = enEnemyTypeSeqDuel.eet_Ex02;
	public bool same2PColor_f;
	public bool dead1P_f, dead2P_f;
	public int deadFloor1P, deadFloor2P;
	public bool debugMuteki_f, staminaDisp_f;
	public bool bgmRetro_f;
	public bool cutScene_f, startStChange_f;
	/// <summary>
	/// 1 means a run from the start. SetCutSceneFlag treats any value above 1 as a mission-select
	/// start.
	/// </summary>
	public int missionSelect = 1;
	public SvNumDt svNumDt = new SvNumDt();
	public SvConst SV_CONST = new SvConst();

	public _K.enLanguageMode usingLang = _K.enLanguageMode.elm_eng;
	public LgOnSpDt lgOnSpDt;
	public LgGeSpDt lgGeSpDt;
	public LgSpDt lgSpDt;

	public _K.enOnlineState onlineState = _K.enOnlineState.eOnlineState_Story;
	public _K.enOnlineState beforeState = _K.enOnlineState.eOnlineState_Story;
	public _K.enOptionState optState = _K.enOptionState.eos_HowToPlay;
	public _K.enDataClearState clearDtState = _K.enDataClearState.edc_ClearDataPre;
	public bool htpDtState_f;
	public _K.enGameExitState enGameExitState = _K.enGameExitState.eGameExitStateNo;

	public _K.enKeyConfig keyConfigSt1P = _K.enKeyConfig.ekc_OK;
	public _K.enKeyboardConfig keyConfigStKB = _K.enKeyboardConfig.ekb_OK;
	/// <summary>
	/// Stays null until SetKBInputDefault runs for each player in OnEnable.
	/// </summary>
	public InputKB[] inputKB = new InputKB[2];
	public InputPad[] inputPad = { new InputPad(), new InputPad() };
	public bool padNotConfiged1P_f, padNotConfiged2P_f;
	public string keyPadName1P, keyPadName2P;
	public int keyButtonA1P, keyButtonB1P, keyButtonC1P, keyButtonS1P, keyButtonHB1P, keyButtonSV1P, keyButtonEL1P;
	public int keyButtonA2P, keyButtonB2P, keyButtonC2P, keyButtonS2P, keyButtonHB2P, keyButtonSV2P, keyButtonEL2P;
	public KeyButton keyButtonU1P, keyButtonD1P, keyButtonL1P, keyButtonR1P;
	public KeyButton keyButtonU2P, keyButtonD2P, keyButtonL2P, keyButtonR2P;

	/// <summary>
	/// The order matters. The language must be set before SetLanguageConfigFontDt, and
	/// InitKeepingDt resets counters only after the input data is built.
	/// </summary>
	void OnEnable () {
		usingLang = (_K.enLanguageMode)SecuredPlayerPrefs.GetInt("UsingLang", (int)usingLang);
		bgmRetro_f = SecuredPlayerPrefs.GetBool("BgmMode", false);
		SetLanguageConfigFontDt();
		SetKBInputDefault(false);
		SetKBInputDefault(true);
		SetPadDt();
		InitKeepingDt();
	}

	// 新しいゲーム: 残機・クレジット・得点・死亡・体力・ミッション・サバイバルを戻す (ハイスコアと選んだキャラは残す)
	public void InitKeepingDt() {
		// The high score is read before keepDt is replaced; otherwise the new zeroed array would
		// lose it.
		int scrHi = keepDt[(int)_K.enKeepingDt.ekd_scrHi];
		keepDt = new int[(int)_K.enKeepingDt.ekd_Max];
		keepDt[(int)_K.enKeepingDt.ekd_scrHi] = scrHi;
		keepDt[(int)_K.enKeepingDt.ekd_crd] = CREDIT_NUM;
		keepDt[(int)_K.enKeepingDt.ekd_rst1P] = REST_NUM;
		keepDt[(int)_K.enKeepingDt.ekd_rst2P] = REST_NUM;
		dead1P_f = dead2P_f = false;
		deadFloor1P = deadFloor2P = 0;
		// Both players start the next stage at full stamina (128).
		staminaStageStart = new int[] { STAMINA_MAX, STAMINA_MAX };
		beatEnemyNo = new int[2];
		missionSelect = 1;
		startStChange_f = false;
		// setNo 1 with addNo 0 puts survival on floor 1 and recomputes every derived survival
		// value.
		SetSurvivalFloorNo(1, 0);
	}

	// デュエルの初期設定: ビリー対ジミー, レベル 0
	public void SetInitDt() {
		useChrNoDuel1P = enEnemyTypeSeqDuel.eet_Ex01;
		useChrNoDuel2P = enEnemyTypeSeqDuel.eet_Ex02;
		// A fresh array sets both levels to the enum's zero value.
		playerLv = new _K.enEnmLv[2];
	}

	public _K.enGameMode GetGameMode() { return gameMode; }
	public void SetGameMode(_K.enGameMode mode) { gameMode = mode; }
	public _K.enGameMenu GetGameMenu() { return gameMenu; }
	public void SetGameMenu(_K.enGameMenu menu) { gameMenu = menu; }

	public int GetKeepingDt(_K.enKeepingDt kd) { return keepDt[(int)kd]; }
	public void SetDirectKeepingDt(_K.enKeepingDt kd, int no) { keepDt[(int)kd] = no; }
	// 加算: 得点は加点 (ハイスコアも更新), 残機・クレジットは -1 で減る
	public void SetKeepingDt(_K.enKeepingDt kd, int addNo) {
		// This adds addNo rather than assigning it; SetDirectKeepingDt assigns. For example, with
		// scrHi 5000 and scr1P 4800, adding 300 gives scr1P 5100 and raises scrHi to 5100. Entries
		// other than the two scores never touch the high score.
		keepDt[(int)kd] += addNo;
		if (kd == _K.enKeepingDt.ekd_scr1P || kd == _K.enKeepingDt.ekd_scr2P) {
			keepDt[(int)_K.enKeepingDt.ekd_scrHi] = Mathf.Max(keepDt[(int)_K.enKeepingDt.ekd_scrHi], keepDt[(int)kd]);
		}
	}
	// オンラインで抜けた側の残機を無くす
	public void SetKillRestDt(bool isHost) {
		// A host zeroes 2P's lives; a non-host zeroes 1P's.
		keepDt[(int)(isHost ? _K.enKeepingDt.ekd_rst2P : _K.enKeepingDt.ekd_rst1P)] = 0;
	}
	// デュエルは1機勝負
	public void SetRestNoInDuel() {
		keepDt[(int)_K.enKeepingDt.ekd_rst1P] = keepDt[(int)_K.enKeepingDt.ekd_rst2P] = 1;
	}
	public bool IsDuel2PLose() {
		// Equal life counts return false, so only a strictly lower 2P count is a loss.
		return keepDt[(int)_K.enKeepingDt.ekd_rst2P] < keepDt[(int)_K.enKeepingDt.ekd_rst1P];
	}

	public int GetStaminaStageStart(bool set2P_f) { return staminaStageStart[set2P_f ? 1 : 0]; }
	public void SetStaminaStageStart(int stamina, bool set2P_f) { staminaStageStart[set2P_f ? 1 : 0] = stamina; }

	// ミッションセレクトから始めた時はカットシーンとエンディングを飛ばす
	public void SetCutSceneFlag() { cutScene_f = missionSelect > 1; }

	// Stage11-4 を読むたびに数える
	public int GetStageLoopTimes() { return stageLoopTimes++; }
	/// <summary>
	/// GetStageLoopTimes returns the count before incrementing. After this reset, the first call
	/// returns 0 and the next returns 1.
	/// </summary>
	public void SetInitStageLoopTimes() { stageLoopTimes = 0; }

	// 倒した敵の数: setNo>0 ならその数に, addNo を足す
	public void SetBeatEnemyNo(int setNo, int addNo, bool set2P_f) {
		int p = set2P_f ? 1 : 0;
		// With setNo 0 and addNo 1 the count goes up by one; with setNo 5 and addNo 0 it becomes
		// 5. A setNo of 0 or below cannot set the count to zero, so InitKeepingDt replaces the
		// array instead.
		beatEnemyNo[p] = (setNo > 0 ? setNo : beatEnemyNo[p]) + addNo;
	}

	// サバイバルの階: setNo>0 ならその階に, addNo 階進める. 敵の数と攻撃倍率は階で上がる
	public void SetSurvivalFloorNo(int setNo, int addNo) {
		if (setNo > 0) { svNumDt.floorNo = setNo; }
		svNumDt.floorNo += addNo;
		// fl is the zero-based floor. Integer division then makes each derived value rise in
		// steps. For example, if STAGE_FLOOR_NO were 5, floor 12 gives fl 11, floorDivNo 1 and
		// stageNo 2.
		int fl = svNumDt.floorNo - 1;
		svNumDt.floorDivNo = fl % SurvivalDt.STAGE_FLOOR_NO;
		svNumDt.stageNo = fl / SurvivalDt.STAGE_FLOOR_NO;
		// Wraps over the normal and last stages together, so a stage past their sum starts over at
		// 0.
		svNumDt.stageDivNo = svNumDt.stageNo % (SurvivalDt.STAGE_MAX_NO + SurvivalDt.LAST_STAGE_MAX_NO);
		// Enemy count grows by one every ENM_INC_STG_NO floors but never adds more than
		// ENM_INC_STG_MAX_NO. The attack multiplier on the next line has no cap.
		svNumDt.personNo = SurvivalDt.ENM_INIT_NO + Mathf.Min(fl / SurvivalDt.ENM_INC_STG_NO, SurvivalDt.ENM_INC_STG_MAX_NO);
		svNumDt.atkMag = SurvivalDt.ATK_INIT_MAG + SurvivalDt.ATK_INC_MAG * (fl / SurvivalDt.ATK_INC_STG_NO);
		svNumDt.BGMNo = _K.enSurvivalStageType.ess_0;
	}

	// 隠しアイテムの残数: ミッション開始・復活で1機分, デュエルは1戦分
	public void SetConcealItemNumMissionStart(bool mission_f, bool duel_f, bool set2P_f) {
		// A call that is neither a mission start nor a duel leaves the player with 0 items.
		concealItemNum[set2P_f ? 1 : 0] = duel_f ? CONCEAL_ITEM_NUM_DUEL : (mission_f ? CONCEAL_ITEM_NUM : 0);
	}
	// 投げられるか: プレイヤー (0:1P 1:2P) は残数を1つ使う (check_f なら見るだけ), 他は制限なし
	public bool IsThrowConcealItem(int personNo, bool check_f) {
		// Indexes above 1 are not players, so they are always allowed and no count is touched.
		if (personNo > 1) { return true; }
		if (concealItemNum[personNo] <= 0) { return false; }
		// With check_f set, the count is only read, which lets callers ask before actually
		// throwing.
		if (!check_f) { concealItemNum[personNo]--; }
		return true;
	}

	// ---- キャラ選択 ----
	public _K.enEnemyTypeNo GetPlayerTypeFromUseChrNo(bool set2P_f) {
		return (_K.enEnemyTypeNo)(set2P_f ? (int)useChrNo2P : (int)useChrNo1P);
	}
	/// <summary>
	/// Returns the same as GetPlayerTypeFromUseChrNo.
	/// </summary>
	public _K.enEnemyTypeNo GetPlayerTypeFromNotDuel(bool set2P_f) { return GetPlayerTypeFromUseChrNo(set2P_f); }
	public _K.enEnemyTypeNo GetPlayerTypeFromUseChrNoDuel(bool set2P_f) {
		return (_K.enEnemyTypeNo)(set2P_f ? (int)useChrNoDuel2P : (int)useChrNoDuel1P);
	}
	public void SetPlayerType1P(_K.enEnemyTypeNo type) { useChrNo1P = (enEnemyTypeSeq1P)type; }
	public void SetPlayerType2P(_K.enEnemyTypeNo type) { useChrNo2P = (enEnemyTypeSeq2P)type; }
	public void SetPlayerTypeDuel(_K.enEnemyTypeNo type, bool set2P_f) {
		if (set2P_f) { useChrNoDuel2P = (enEnemyTypeSeqDuel)type; } else { useChrNoDuel1P = (enEnemyTypeSeqDuel)type; }
	}
	// 並びの最初 (デュエル選択画面の顔を並べる時)
	public void SetInitPlayerTypeFromUseChrNoDuel() { useChrNoDuel1P = (enEnemyTypeSeqDuel)CHR_SEQ_FIRST; }

	// 左右で1つ進める (使えるかは呼ぶ側が見る). 敵キャラが使えない時はビリーとジミーを入れ替える
	public void SetPlayerChangeDt(bool enemyPlayable_f, float inputX, bool set2P_f = false) {
		int no = set2P_f ? (int)useChrNo2P : (int)useChrNo1P;
		if (enemyPlayable_f) {
			// Any inputX that is not positive, including 0, steps backward.
			no = GetChrSeqNext(no, inputX > 0 ? 1 : -1);
		} else {
			// Any value other than eet_Ex01 becomes eet_Ex01. The other player then gets the
			// remaining one, because Ex01 plus Ex02 minus no yields the other. If 1P held Ex01, 1P
			// gets Ex02 and 2P gets Ex01.
			no = no == (int)_K.enEnemyTypeNo.eet_Ex01 ? (int)_K.enEnemyTypeNo.eet_Ex02 : (int)_K.enEnemyTypeNo.eet_Ex01;
			int other = (int)_K.enEnemyTypeNo.eet_Ex01 + (int)_K.enEnemyTypeNo.eet_Ex02 - no;
			if (set2P_f) { useChrNo1P = (enEnemyTypeSeq1P)other; } else { useChrNo2P = (enEnemyTypeSeq2P)other; }
		}
		if (set2P_f) { useChrNo2P = (enEnemyTypeSeq2P)no; } else { useChrNo1P = (enEnemyTypeSeq1P)no; }
	}
	// デュエル: 左右で1つ, 上下で1段
	public void SetPlayerChangeDuelDt(float input, bool inputY_f, bool set2P_f) {
		int step = input > 0 ? 1 : -1;
		// A positive input on the Y axis steps back one row. With 25 entries, pressing up at Wil
		// wraps 20 places on, to Ex03 in the local enum order.
		if (inputY_f) { step *= -DUEL_SEL_ROW; }
		if (set2P_f) {
			useChrNoDuel2P = (enEnemyTypeSeqDuel)GetChrSeqNext((int)useChrNoDuel2P, step);
		} else {
			useChrNoDuel1P = (enEnemyTypeSeqDuel)GetChrSeqNext((int)useChrNoDuel1P, step);
		}
	}
	static int GetChrSeqNext(int no, int step) {
		// CHR_SEQ_NUM is added before the modulo so that a backward step from the first entry
		// lands on the last. Stepping forward from Ex07 gives offset 25 % 25 = 0, which is Wil.
		// This holds while step is no smaller than -CHR_SEQ_NUM.
		return (no - CHR_SEQ_FIRST + step + CHR_SEQ_NUM) % CHR_SEQ_NUM + CHR_SEQ_FIRST;
	}

	public _K.enEnmLv GetPlayerLv(bool set2P_f) { return playerLv[set2P_f ? 1 : 0]; }
	/// <summary>
	/// Reads the same array as GetPlayerLv; duel and normal play share the levels.
	/// </summary>
	public _K.enEnmLv GetPlayerLvDuel(bool set2P_f) { return playerLv[set2P_f ? 1 : 0]; }
	public void SetPlayerLv(_K.enEnmLv lv, bool set2P_f = false) { playerLv[set2P_f ? 1 : 0] = lv; }

	/// <summary>
	/// Checks only 1P's normal-play choice, not the duel choice.
	/// </summary>
	public bool IsPlayerJimmy() { return GetPlayerTypeFromUseChrNo(false) == _K.enEnemyTypeNo.eet_Ex02; }
	public _K.enPlayerTypeNo IsPlayerJimmy_E(bool duel_f) {
		return GetPlayerTypeNo(duel_f ? GetPlayerTypeFromUseChrNoDuel(false) : GetPlayerTypeFromUseChrNo(false));
	}
	public _K.enPlayerTypeNo Is2PlayerJimmy_E(bool duel_f) {
		return GetPlayerTypeNo(duel_f ? GetPlayerTypeFromUseChrNoDuel(true) : GetPlayerTypeFromUseChrNo(true));
	}
	static _K.enPlayerTypeNo GetPlayerTypeNo(_K.enEnemyTypeNo type) {
		// Every type other than eet_Ex02 maps to ept_Bil.
		return type == _K.enEnemyTypeNo.eet_Ex02 ? _K.enPlayerTypeNo.ept_Jim : _K.enPlayerTypeNo.ept_Bil;
	}

	// ---- 言語 ----
	public bool IsFrench() { return usingLang == _K.enLanguageMode.elm_lm1; }
	public void SetChangeLanguage(float inputX) {
		int n = LANG_LAST - LANG_FIRST + 1;
		// Cycles through elm_eng..elm_lm1 with wrap-around. If only two modes lie in that range, n
		// is 2 and either direction flips the language.
		usingLang = (_K.enLanguageMode)(LANG_FIRST + ((int)usingLang - LANG_FIRST + (inputX > 0 ? 1 : -1) + n) % n);
	}
	public void SetSaveUsingLanguage() {
		SecuredPlayerPrefs.SetInt("UsingLang", (int)usingLang);
		// SetInt alone only changes the in-memory store; Save writes it so the next start reads it
		// back.
		SecuredPlayerPrefs.Save();
	}
	// 言語の画像を揃える (空の Sprite に言語の名前を付ける)
	public void SetLanguageConfigFontDt() {
		// After usingLang changes, the sprite sets keep their old names until this runs again.
		lgOnSpDt = GetLgSpSet<LgOnSpDt>();
		lgGeSpDt = GetLgSpSet<LgGeSpDt>();
		lgSpDt = GetLgSpSet<LgSpDt>();
	}
	T GetLgSpSet<T>() where T : new() {
		T set = new T();
		foreach (System.Reflection.FieldInfo fi in typeof(T).GetFields()) {
			// An enum's ToString gives the member name, so for example field spNone under elm_eng
			// gets a sprite named spNone_elm_eng.
			fi.SetValue(set, Funk._F.NewSprite(fi.Name + "_" + usingLang));
		}
		return set;
	}

	// ---- キーコンフィグ ----
	public _K.enKeyConfigModeState GetKeyConfigModeState() { return keyConfigModeState; }
	public void SetKeyConfigModeState(_K.enKeyConfigModeState st) { keyConfigModeState = st; }
	public _K.enSelectingKeyConfigMode GetSelectKeyConfigMode() { return selectKeyConfigMode; }
	public void SetSelectKeyConfigMode(_K.enSelectingKeyConfigMode mode) { selectKeyConfigMode = mode; }

	// キーボード: 初期配置に保存したキー (KBInput○○1P/2P) を重ねる
	public void SetKBInputDefault(bool set2P_f) {
		int p = set2P_f ? 1 : 0;
		int[] k = new int[KB_NAME.Length];
		for (int i = 0; i < k.Length; i++) {
			// The key is built from a KB_NAME entry and the player number. For example, 1P up
			// reads KBInputU1P and falls back to KeyCode.UpArrow.
			k[i] = SecuredPlayerPrefs.GetInt("KBInput" + KB_NAME[i] + (p + 1) + "P", (int)KB_DEFAULT[p][i]);
		}
		inputKB[p] = new InputKB(k);
	}

	// パッド: 保存 (keyButton○○1P/2P) が無ければ 1P はパッド1, 2P はパッド2 の初期配置
	public void SetPadDt() {
		// Only the saved A button decides whether a player counts as configured.
		padNotConfiged1P_f = !SecuredPlayerPrefs.HasKey("keyButtonA1P");
		padNotConfiged2P_f = !SecuredPlayerPrefs.HasKey("keyButtonA2P");
		keyPadName1P = SecuredPlayerPrefs.GetString("keyPadName1P");
		keyPadName2P = SecuredPlayerPrefs.GetString("keyPadName2P");
		keyButtonA1P = GetPadButton("keyButtonA1P", 0, 0);
		keyButtonB1P = GetPadButton("keyButtonB1P", 0, 1);
		keyButtonC1P = GetPadButton("keyButtonC1P", 0, 3);
		keyButtonS1P = GetPadButton("keyButtonS1P", 0, 9);
		keyButtonHB1P = GetPadButton("keyButtonHB1P", 0, 2);
		keyButtonSV1P = GetPadButton("keyButtonSV1P", 0, 4);
		keyButtonEL1P = GetPadButton("keyButtonEL1P", 0, 5);
		keyButtonA2P = GetPadButton("keyButtonA2P", 1, 0);
		keyButtonB2P = GetPadButton("keyButtonB2P", 1, 1);
		keyButtonC2P = GetPadButton("keyButtonC2P", 1, 3);
		keyButtonS2P = GetPadButton("keyButtonS2P", 1, 9);
		keyButtonHB2P = GetPadButton("keyButtonHB2P", 1, 2);
		keyButtonSV2P = GetPadButton("keyButtonSV2P", 1, 4);
		keyButtonEL2P = GetPadButton("keyButtonEL2P", 1, 5);
		// The defaults decode through GetPadDir. For example, -5 gives i = 4, AXIS_HEAD[0] "L",
		// the Y part and pad 1, so "L_YAxis_1" with sign -1.
		keyButtonU1P = GetPadDir("keyButtonU1P", -5);		// L_YAxis_1 上は負
		keyButtonD1P = GetPadDir("keyButtonD1P", 5);
		keyButtonL1P = GetPadDir("keyButtonL1P", -1);		// L_XAxis_1
		keyButtonR1P = GetPadDir("keyButtonR1P", 1);
		// The 2P defaults use axis numbers 6 and 2, which decode to L_YAxis_2 and L_XAxis_2, so 2P
		// reads the second pad.
		keyButtonU2P = GetPadDir("keyButtonU2P", -6);
		keyButtonD2P = GetPadDir("keyButtonD2P", 6);
		keyButtonL2P = GetPadDir("keyButtonL2P", -2);
		keyButtonR2P = GetPadDir("keyButtonR2P", 2);
	}
	// ボタンは KeyCode (350 + パッド番号 × 20 + ボタン)
	static int GetPadButton(string key, int padID, int button) {
		// In Unity's KeyCode numbering, 350 is Joystick1Button0 and each pad takes a block of 20.
		// For example, padID 1 with button 9 gives 379, which is Joystick2Button9.
		return SecuredPlayerPrefs.GetInt(key, 350 + padID * 20 + button);
	}
	// 方向は 軸の番号 × 向き で保存
	static KeyButton GetPadDir(string key, int axisDef) {
		int axis = SecuredPlayerPrefs.GetInt(key, axisDef);
		// The stored magnitude must be 1..56. Each AXIS_HEAD entry covers 8 numbers: four X axes
		// for pads 1 to 4, then four Y axes. For example, 13 gives i = 12, which decodes to "R", Y
		// and pad 1, so "R_YAxis_1".
		int i = Mathf.Abs(axis) - 1;
		KeyButton kb = new KeyButton();
		kb.keyName = AXIS_HEAD[i / 8] + (i % 8 < 4 ? "_XAxis_" : "_YAxis_") + (i % 4 + 1);
		kb.keySign = Mathf.Sign(axis);
		return kb;
	}

	// 設定したパッドが別の番号で繋がっている時, その番号に付け替える
	public void SetReplaceConfedPadDt(int padID, bool set2P_f) {
		if (set2P_f) {
			InputKey.SetPadIDFromConfigedButton(ref keyButtonA2P, padID); InputKey.SetPadIDFromConfigedButton(ref keyButtonB2P, padID);
			InputKey.SetPadIDFromConfigedButton(ref keyButtonC2P, padID); InputKey.SetPadIDFromConfigedButton(ref keyButtonS2P, padID);
			InputKey.SetPadIDFromConfigedButton(ref keyButtonHB2P, padID); InputKey.SetPadIDFromConfigedButton(ref keyButtonSV2P, padID);
			InputKey.SetPadIDFromConfigedButton(ref keyButtonEL2P, padID);
			// The direction KeyButton objects are changed in place, so every holder of these
			// references sees the new pad number.
			SetPadReplaced(padID, keyButtonU2P, keyButtonD2P, keyButtonL2P, keyButtonR2P);
		} else {
			InputKey.SetPadIDFromConfigedButton(ref keyButtonA1P, padID); InputKey.SetPadIDFromConfigedButton(ref keyButtonB1P, padID);
			InputKey.SetPadIDFromConfigedButton(ref keyButtonC1P, padID); InputKey.SetPadIDFromConfigedButton(ref keyButtonS1P, padID);
			InputKey.SetPadIDFromConfigedButton(ref keyButtonHB1P, padID); InputKey.SetPadIDFromConfigedButton(ref keyButtonSV1P, padID);
			InputKey.SetPadIDFromConfigedButton(ref keyButtonEL1P, padID);
			SetPadReplaced(padID, keyButtonU1P, keyButtonD1P, keyButtonL1P, keyButtonR1P);
		}
	}
	static void SetPadReplaced(int padID, params KeyButton[] dirs) {
		foreach (KeyButton kb in dirs) {
			// Replaces only the final character, which suits the one-digit pad numbers 1 to 4 that
			// GetPadDir produces. For example, "L_XAxis_1" with padID 2 becomes "L_XAxis_3".
			kb.keyName = kb.keyName.Substring(0, kb.keyName.Length - 1) + (padID + 1);
		}
	}
}
