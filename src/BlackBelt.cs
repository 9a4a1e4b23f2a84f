/*
 * Builds, in Awake, a tree of sprite objects under this object for the screen fader, the online,
 * key-config, option and help panels, the large scene-screen font and the result notices. Each one
 * is hidden by a zero local scale and shown by scale one. Each Update counts the fade down one
 * frame and sets the fader's alpha from it; when a fade-out ends, SetStageChange loads a named
 * scene or asks StageMng for its next scene. The same Update times the mission-clear, duel and
 * survival result displays through RefereeObj's counters and takes a local continue press over two
 * frames. A destination, once set, holds until InitFadeStart clears it or a forced
 * SetFadeOutStageChange replaces it.
 */
using UnityEngine;
using Funk;

// ---------------------------------------------------------------
// 黒帯クラス（残像付きブラック）
// 内容　　：画面のフェーダー、メニューのパネル、結果の表示
//			フェードが終わったらStageMngに頼まれたシーン切替を行う
// ---------------------------------------------------------------
public class BlackBelt : MonoBehaviour
{
	/// <summary>
	/// Frames per fade; a fade that starts at 30 reaches -1, and so ends, on the 31st Update.
	/// </summary>
	public const int FADE_TIME = 30;			// フェードの時間（フレーム）
	/// <summary>
	/// Frames the survival result stays in ResultA after a game-over clear count ends, before
	/// SetResultCount moves it to ResultB and shows PushAnyKey.
	/// </summary>
	const int SV_RESULT_TIME = 90;				// サバイバル結果を見せる時間
	/// <summary>
	/// Rest given on a continue; SetContinueInput stores it plus one.
	/// </summary>
	const int CONTINUE_REST = 3;				// コンティニューで戻る残り人数

	// オンラインのメニューとダイアログ
	public class OnlineDtT {
		public Transform tfAllDt, tfOnlineMenu, tfCursor, tfCursorPos, tfTowerHide;
		public Transform tfOnlineDialogStep1, tfOnlineDialogStep2, tfOnlineDialogText1, tfOnlineDialogText2;
		public Transform tfOnlineModeFrame, tfOnlineModeCursor;
		public Transform tfOnlineSearch, tfOnlineSearchDialogText, tfOnlineDialogChar, tfOnlineDialogChar2;
		public SpriteRenderer srOnline, srOnlineTowerHideBack, srOnlineTowerHideText, srOnlineTowerChar;
		public SpriteRenderer srOnlineDialog1Back, srOnlineDialog1Text, srOnlineDialog2Back, srOnlineDialog2Text;
		public SpriteRenderer srOnlineDialogBack, srOnlineSearchDialogText, srOnlineDialogChar, srOnlineDialogChar2;
	}
	// キーコンフィグ（パッド）：tfAllDtはキーボードと共通の枠
	public class KeyConfigDtT {
		public Transform tfAllDt, tfAllPCDt, tfCursor;
		public Transform[] tfModeFont;			// 1Pパッド 2Pパッド 1Pキーボード 2Pキーボード
		public SpriteRenderer srFieldLang;		// 項目名
		public SpriteRenderer[] srKeyAssign;	// 割り当てたボタン（上〜EL）
	}
	// キーコンフィグ（キーボード）
	public class KBConfigDtT {
		public Transform tfAllDt, tfCursor;
	}
	// オプション
	public class OptionDtT {
		public Transform tfAllDt, tfCursor, tfCursorPos, tfHowToPlay, tfBGMMode, tfBGMNromal, tfBGMRetro;
		public Transform tfClearData, tfClearDataYes, tfClearDataNo;
		public SpriteRenderer srHowToPlay;
	}
	// キーボードの操作説明（F1）
	public class HelpKBDtT {
		public Transform tfKeyAssign;
	}
	// シーンスクリーンの大きい文字
	public class LgScFontDtT {
		public Transform tfAllDt, tfFontA, tfFontB;
		public SpriteRenderer srFontA, srFontB;
		public Vector2[,] tfFontPos;			// ページ毎の文字A・Bの位置
	}

	/// <summary>
	/// Filled in Awake; until then every transform and renderer in these groups is null.
	/// </summary>
	public OnlineDtT OnlineDt = new OnlineDtT();
	public KeyConfigDtT KeyConfigDt = new KeyConfigDtT();
	public KBConfigDtT KBConfigDt = new KBConfigDtT();
	public OptionDtT OptionDt = new OptionDtT();
	public HelpKBDtT HelpKBDt = new HelpKBDtT();
	public LgScFontDtT lgScFontDt = new LgScFontDtT();
	public Transform tfKeyConfigModeSelect;		// コンフィグの種類選択
	public Sprite[] howToHelp = new Sprite[3] { _F.NewSprite( "howToHelp_Eng" ), _F.NewSprite( "howToHelp_Other" ), _F.NewSprite( "howToHelp_Jpn" ) };

	public bool debugMissionSelect_f = false;	// デバッグ：ミッションセレクト
	public int fadeTime_dc = -1;				// フェードの残り（0未満で終了）
	public bool fadeOut_f = false;				// フェードアウト中（済み）
	public string transitionStageName = string.Empty;	// フェード後に読むシーン
	public int svTimeCount_dc = 0;				// サバイバル結果の表示の残り

	/// <summary>
	/// Length of the current fade, the divisor that turns fadeTime_dc into the fader's alpha; every
	/// fade start sets it together with fadeTime_dc.
	/// </summary>
	int fadeTimeMax = FADE_TIME;
	/// <summary>
	/// Lower bound on the fader's alpha: Update draws the larger of this and the fade alpha, so 1
	/// keeps the screen black whatever the fade does.
	/// </summary>
	float faderColor = 0f;						// 暗さ（フェードとは別）
	bool nextStage_f = false;					// フェード後に次のステージへ
	bool normalFlow_f = false;					// 　〃　ミッションクリア後の流れ
	/// <summary>
	/// Per player, set on the frame a continue press is seen and consumed on the next Update.
	/// </summary>
	bool[] continueAccept_f = new bool[2];		// コンティニュー受付（次のフレームで反映）

	SpriteRenderer srFader;
	SpriteRenderer[] srConfigMode;
	SpriteRenderer srDuelResult, srPushAnyKey, srDisConnected;
	Transform tfSvGameOver, tfCharRelease;
	Sprite[] spFieldLang = new Sprite[4] { _F.NewSprite( "fieldPad" ), _F.NewSprite( "fieldPadFr" ), _F.NewSprite( "fieldKB" ), _F.NewSprite( "fieldKBFr" ) };
	Sprite spHifun = _F.NewSprite( "keyHifun" );
	Sprite[] spDuelResult = new Sprite[3] { _F.NewSprite( "duelWin1P" ), _F.NewSprite( "duelWin2P" ), _F.NewSprite( "duelDraw" ) };
	Sprite[] spDisConnected = new Sprite[2] { _F.NewSprite( "disConnectedRival" ), _F.NewSprite( "disConnectedSelf" ) };

	StageMng stgMng;
	RefereeObj refObj;
	keepingDt kDt;
	InputKey inputK;

	/// <summary>
	/// Loads the kept data first, because SetOptionFig at the end of the option block reads its BGM
	/// setting; panels made with false start at zero scale, and their children stay hidden with
	/// them.
	/// </summary>
	void Awake ()
	{
		kDt = Resources.Load<keepingDt>( "keepingDt" );
		Transform tf = transform;
		// The fader draws at order 1000, above the panels' default of 300; the result notices at
		// 1010 stay visible over a black fader.
		srFader = NewSr( tf, "Fader", 1000 );
		srFader.color = new Color( 0f, 0f, 0f, 0f );

		OnlineDtT o = OnlineDt;
		o.tfAllDt = NewTf( tf, "Online", false );
		o.srOnline = NewSr( o.tfAllDt, "OnlineMenu" );
		o.tfOnlineMenu = o.srOnline.transform;
		o.tfCursor = NewSr( o.tfAllDt, "Cursor" ).transform;
		o.tfCursorPos = NewSr( o.tfAllDt, "CursorPos" ).transform;
		o.tfTowerHide = NewTf( o.tfAllDt, "TowerHide" );
		o.srOnlineTowerHideBack = NewSr( o.tfTowerHide, "TowerHideBack" );
		o.srOnlineTowerHideText = NewSr( o.tfTowerHide, "TowerHideText" );
		o.tfOnlineDialogStep1 = NewTf( o.tfAllDt, "DialogStep1", false );
		o.srOnlineDialog1Back = NewSr( o.tfOnlineDialogStep1, "Dialog1Back" );
		o.srOnlineDialog1Text = NewSr( o.tfOnlineDialogStep1, "Dialog1Text" );
		o.tfOnlineDialogText1 = o.srOnlineDialog1Text.transform;
		o.tfOnlineModeFrame = NewSr( o.tfOnlineDialogStep1, "ModeFrame" ).transform;
		o.tfOnlineModeCursor = NewSr( o.tfOnlineDialogStep1, "ModeCursor" ).transform;
		o.tfOnlineDialogStep2 = NewTf( o.tfAllDt, "DialogStep2", false );
		o.srOnlineDialog2Back = NewSr( o.tfOnlineDialogStep2, "Dialog2Back" );
		o.srOnlineDialog2Text = NewSr( o.tfOnlineDialogStep2, "Dialog2Text" );
		o.tfOnlineDialogText2 = o.srOnlineDialog2Text.transform;
		o.srOnlineTowerChar = NewSr( o.tfOnlineDialogStep2, "TowerChar" );
		o.tfOnlineSearch = NewTf( tf, "OnlineSearch", false );		// デュエル結果からも使う
		o.srOnlineDialogBack = NewSr( o.tfOnlineSearch, "DialogBack" );
		o.srOnlineSearchDialogText = NewSr( o.tfOnlineSearch, "SearchDialogText" );
		o.tfOnlineSearchDialogText = o.srOnlineSearchDialogText.transform;
		o.srOnlineDialogChar = NewSr( o.tfOnlineSearch, "DialogChar" );
		o.tfOnlineDialogChar = o.srOnlineDialogChar.transform;
		o.srOnlineDialogChar2 = NewSr( o.tfOnlineSearch, "DialogChar2" );
		o.tfOnlineDialogChar2 = o.srOnlineDialogChar2.transform;

		tfKeyConfigModeSelect = NewTf( tf, "KeyConfigModeSelect", false );
		srConfigMode = new SpriteRenderer[5];
		for ( int i = 0; i < 5; i++ ) {
			srConfigMode[i] = NewSr( tfKeyConfigModeSelect, "ConfigMode" + i );
			// Mode rows stand 60 units apart downward, so row 4 sits at -240.
			srConfigMode[i].transform.localPosition = new Vector3( 0f, -60f * i );
		}
		KeyConfigDtT k = KeyConfigDt;
		k.tfAllDt = NewTf( tf, "KeyConfig", false );
		k.tfCursor = NewSr( k.tfAllDt, "Cursor" ).transform;
		k.srFieldLang = NewSr( k.tfAllDt, "FieldLang" );
		k.tfModeFont = new Transform[4];
		for ( int i = 0; i < 4; i++ ) {
			k.tfModeFont[i] = NewSr( k.tfAllDt, "ModeFont" + i ).transform;
		}
		k.tfAllPCDt = NewTf( k.tfAllDt, "Pad" );
		// One assign sprite for each config entry from ekc_ButtonU up to ekc_Max, each 45 units
		// below the last under the Pad node.
		k.srKeyAssign = new SpriteRenderer[(int)Konst._K.enKeyConfig.ekc_Max - (int)Konst._K.enKeyConfig.ekc_ButtonU];
		for ( int i = 0; i < k.srKeyAssign.Length; i++ ) {
			k.srKeyAssign[i] = NewSr( k.tfAllPCDt, "KeyAssign" + i );
			k.srKeyAssign[i].transform.localPosition = new Vector3( 0f, -45f * i );
		}
		// The keyboard panel hangs under the pad panel's root, so hiding KeyConfigDt.tfAllDt hides
		// it too; its own root also starts hidden.
		KBConfigDt.tfAllDt = NewTf( k.tfAllDt, "Keyboard", false );
		KBConfigDt.tfCursor = NewSr( KBConfigDt.tfAllDt, "Cursor" ).transform;

		OptionDtT op = OptionDt;
		op.tfAllDt = NewTf( tf, "Option", false );
		op.tfCursor = NewSr( op.tfAllDt, "Cursor" ).transform;
		op.tfCursorPos = NewSr( op.tfAllDt, "CursorPos" ).transform;
		op.srHowToPlay = NewSr( op.tfAllDt, "HowToPlay" );
		op.tfHowToPlay = op.srHowToPlay.transform;
		op.tfBGMMode = NewTf( op.tfAllDt, "BGMMode" );
		op.tfBGMNromal = NewSr( op.tfBGMMode, "BGMNormal" ).transform;
		op.tfBGMRetro = NewSr( op.tfBGMMode, "BGMRetro" ).transform;
		op.tfClearData = NewSr( op.tfAllDt, "ClearData" ).transform;
		op.tfClearDataYes = NewSr( op.tfClearData, "ClearDataYes" ).transform;
		op.tfClearDataNo = NewSr( op.tfClearData, "ClearDataNo" ).transform;
		SetOptionFig();

		HelpKBDt.tfKeyAssign = NewSr( tf, "HelpKeyAssign" ).transform;
		HelpKBDt.tfKeyAssign.localScale = Vector3.zero;

		LgScFontDtT lg = lgScFontDt;
		lg.tfAllDt = NewTf( tf, "LgScFont", false );
		lg.srFontA = NewSr( lg.tfAllDt, "FontA" );
		lg.tfFontA = lg.srFontA.transform;
		lg.srFontB = NewSr( lg.tfAllDt, "FontB" );
		lg.tfFontB = lg.srFontB.transform;
		// Nine pages of two positions; every page starts with A 100 units above B, both centred at
		// x 960.
		lg.tfFontPos = new Vector2[9, 2];
		for ( int i = 0; i < 9; i++ ) {
			lg.tfFontPos[i, 0] = new Vector2( 960f, 300f );
			lg.tfFontPos[i, 1] = new Vector2( 960f, 200f );
		}

		srDuelResult = NewSr( tf, "DuelResult", 1010 );
		srDuelResult.transform.localScale = Vector3.zero;
		tfSvGameOver = NewSr( tf, "SurvivalGameOver", 1010 ).transform;
		tfSvGameOver.localScale = Vector3.zero;
		tfCharRelease = NewSr( tf, "CharRelease", 1010 ).transform;
		tfCharRelease.localScale = Vector3.zero;
		srPushAnyKey = NewSr( tf, "PushAnyKey", 1010 );
		srPushAnyKey.transform.localScale = Vector3.zero;
		srDisConnected = NewSr( tf, "DisConnected", 1010 );
		srDisConnected.transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// Finds StageMng, RefereeObj and InputKey by object name; Update relies on all three, and
	/// Unity runs Start before the first Update.
	/// </summary>
	void Start ()
	{
		stgMng = GameObject.Find( "Stage" ).GetComponent<StageMng>();
		refObj = GameObject.Find( "RefereeObject" ).GetComponent<RefereeObj>();
		inputK = GameObject.Find( "Char" ).GetComponent<InputKey>();
	}

	/// <summary>
	/// Counts the fade down before drawing, so the frame that takes fadeTime_dc to -1 both acts on
	/// the end of the fade and draws the final alpha.
	/// </summary>
	void Update ()
	{
		//フェードは毎フレーム数える
		if ( fadeTime_dc >= 0 ) {
			fadeTime_dc--;
			// Runs once per fade: after this frame fadeTime_dc stays below 0 and the outer test
			// skips the countdown.
			if ( fadeTime_dc < 0 ) {
				if ( fadeOut_f ) {
					SetStageChange();
				} else {
					SingletonMonoBehaviour<NetworkManager>.Instance.SceneLoadComplete();	//フェードイン完了を通信相手へ
				}
			}
		}
		// With no fade running, the fader stays black after a fade-out and clear after a fade-in.
		float alpha = fadeOut_f ? 1f : 0f;
		if ( fadeTime_dc >= 0 ) {
			// Clamping covers the wait part of SetFadeOutStageChange: with a wait of 20 and a fade
			// of 30, fadeTime_dc starts at 50, t stays 1 and alpha 0 until the count drops to 30,
			// and at 15 alpha is 0.5.
			float t = Mathf.Clamp01( (float)fadeTime_dc / fadeTimeMax );
			alpha = fadeOut_f ? 1f - t : t;
		}
		srFader.color = new Color( 0f, 0f, 0f, Mathf.Max( alpha, faderColor ) );

		SetResultCount();
		SetContinueInput();
	}

	// フェードが終わったら頼まれたシーンへ
	void SetStageChange ()
	{
		if ( transitionStageName != string.Empty ) {
			SingletonMonoBehaviour<NetworkManager>.Instance.SceneLoadWait();	//通信中は相手のロード完了を待つ
			Application.LoadLevel( transitionStageName );
		} else if ( normalFlow_f ) {
			stgMng.ChangeSceneDtForNormalFlow();
		} else if ( nextStage_f ) {
			stgMng.ChangeSceneDtFromButtom( false );
		}
	}

	// ミッションクリア・デュエル勝敗・サバイバル終了の表示時間
	void SetResultCount ()
	{
		RefereeObj.CommonDt cmn = refObj.cmnDt;
		if ( cmn.missionClear_f && cmn.missionClear_dc > 0 ) {
			// The call is made on each frame above 180 while the release notice is still at zero
			// scale, and stops once that notice shows.
			if ( cmn.missionClear_dc > 180 && tfCharRelease.localScale.x == 0 ) {
				stgMng.SetPlayableCharReleaseDispInStory();		//初めてのクリア（240）は解放キャラを見せる
			}
			cmn.missionClear_dc--;
			// At 0 the display ends: a decided duel or a survival game over goes straight to its
			// result screen with 90 frames of ResultA, and any other clear fades out into the
			// normal flow.
			if ( cmn.missionClear_dc == 0 ) {
				if ( refObj.duelResultState == Konst._K.enDuelResultState.eds_WinLose ||
					refObj.survivalResultState == Konst._K.enSurvivalResultState.ess_GameOver ) {
					stgMng.ChangeSceneDtForNormalFlow();		//結果画面へ
					svTimeCount_dc = SV_RESULT_TIME;
				} else {
					SetFadeOutNextStage( true );				//フェードして次のシーンへ
				}
			}
		}
		// Once svTimeCount_dc reaches 0, the state moves to ResultB: 90 frames of countdown, then
		// the switch on the 91st.
		if ( refObj.survivalResultState == Konst._K.enSurvivalResultState.ess_ResultA ) {
			if ( svTimeCount_dc > 0 ) {
				svTimeCount_dc--;
			} else {
				refObj.survivalResultState = Konst._K.enSurvivalResultState.ess_ResultB;
			}
		}
		// PushAnyKey shows only in ResultB and is set back to zero scale in any other state on
		// every frame.
		srPushAnyKey.transform.localScale = ( refObj.survivalResultState == Konst._K.enSurvivalResultState.ess_ResultB ) ? Vector3.one : Vector3.zero;
	}

	// コンティニューのカウント中にスタートで復活（ローカルのみ）
	// 押したフレームはポーズを開かないよう、受付は次のフレームで反映する
	void SetContinueInput ()
	{
		if ( SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking ) {
			return;
		}
		for ( int p = 0; p < 2; p++ ) {
			bool p2_f = ( p == 1 );
			RefereeObj.PlayerRefDt plDt = refObj.playerRefDt[p];
			// The accept half re-checks the wait, which may have ended between the press and this
			// frame; the else keeps a frame that consumes a press from taking a new one.
			if ( continueAccept_f[p] ) {
				continueAccept_f[p] = false;
				if ( plDt.continueWaitTime_f ) {
					// Credits get -1 through SetKeepingDt, while the rest is written directly as
					// 4.
					kDt.SetKeepingDt( Konst._K.enKeepingDt.ekd_crd, -1 );
					kDt.SetDirectKeepingDt( p2_f ? Konst._K.enKeepingDt.ekd_rst2P : Konst._K.enKeepingDt.ekd_rst1P, CONTINUE_REST + 1 );	//復活で一人減る
					plDt.continueWaitTime_f = false;
					plDt.continueWaitTime_dc = 0;
				}
			} else if ( plDt.continueWaitTime_f && plDt.continueWaitTime_dc > 0 && kDt.GetKeepingDt( Konst._K.enKeepingDt.ekd_crd ) > 0 &&
				inputK.GetConfedButtonDown( (int)stgMng.GetInputConfigedButton( Konst._K.enInputButton.eib_D, p2_f ), p2_f,
					Konst._K.enInputButton.eib_D, inputK.GetKeyboardKeyCode( Konst._K.enInputKBButton.eik_S, p2_f ) ) ) {
				continueAccept_f[p] = true;
			}
		}
	}

	// -------------------------------------------
	// フェーダー
	public void InitFadeStart ()
	{
		fadeOut_f = false;
		fadeTimeMax = FADE_TIME;
		fadeTime_dc = FADE_TIME;
		transitionStageName = string.Empty;
		nextStage_f = false;
		normalFlow_f = false;
		faderColor = 0f;
	}

	// フェードアウトしてシーンを替える。行き先の決まったフェード中は、force_fでなければ最初の行き先のまま
	public void SetFadeOutStageChange ( string stageName, int waitTime, int fadeTime, bool force_f )
	{
		if ( IsStageChanging() && !force_f ) {
			return;
		}
		transitionStageName = stageName;
		nextStage_f = false;
		normalFlow_f = false;
		fadeOut_f = true;
		fadeTimeMax = ( fadeTime < 0 ) ? FADE_TIME : fadeTime;
		fadeTime_dc = waitTime + fadeTimeMax;
	}

	// フェードアウトして、ミッションクリア後の流れ（normalFlow_f）か続きのステージへ
	public void SetFadeOutNextStage ( bool _normalFlow_f )
	{
		if ( IsStageChanging() ) {
			return;
		}
		SetFadeOutStageChange( string.Empty, 0, FADE_TIME, false );
		// Set after the call, which clears both flags; exactly one of the two ends up true.
		nextStage_f = !_normalFlow_f;
		normalFlow_f = _normalFlow_f;
	}

	/// <summary>
	/// True while a destination is pending; it blocks SetFadeOutNextStage and any unforced
	/// SetFadeOutStageChange.
	/// </summary>
	bool IsStageChanging ()
	{
		return ( transitionStageName != string.Empty || nextStage_f || normalFlow_f );
	}

	// 行き先なしのフェードアウト（シーンスクリーン）
	public void SetFadeOutDt ()
	{
		fadeOut_f = true;
		fadeTimeMax = FADE_TIME;
		fadeTime_dc = FADE_TIME;
	}

	// フェードアウト済み：黒のまま
	public void SetFadeOutFinDt ()
	{
		fadeOut_f = false;
		faderColor = 1f;
	}

	/// <summary>
	/// Sets the floor under the fade alpha; 0 leaves the fader to the fade alone.
	/// </summary>
	public void SetFaderColor ( float alpha )
	{
		faderColor = alpha;
	}

	public void SetFaderSortingOrder ( int order )
	{
		srFader.sortingOrder = order;
	}

	// -------------------------------------------
	// キーコンフィグ・オプション・操作説明
	public void SetConfigModeSprite ()
	{
		for ( int i = 0; i < srConfigMode.Length; i++ ) {
			srConfigMode[i].color = ( i == (int)kDt.GetSelectKeyConfigMode() ) ? Color.white : new Color( 0.5f, 0.5f, 0.5f );
		}
	}

	// パッド・キーボードの組のうち、そのモードの文字だけ出す（off_fで組ごと消す）
	public void SetFontKeyConfigMode ( Konst._K.enSelectingKeyConfigMode mode, bool off_f = false )
	{
		// Clearing bit 0 gives the first index of the mode's pair: mode 3 gives 2, so 2 is hidden
		// and 3 shown; with off_f both are hidden.
		int top = (int)mode & ~1;
		for ( int i = top; i < top + 2; i++ ) {
			KeyConfigDt.tfModeFont[i].localScale = ( !off_f && i == (int)mode ) ? Vector3.one : Vector3.zero;
		}
	}

	// 割り当てを全部「-」にする（設定し直し）
	public void SetKeyConfigAllHifun ()
	{
		foreach ( SpriteRenderer sr in KeyConfigDt.srKeyAssign ) {
			sr.sprite = spHifun;
		}
	}

	// 項目名：パッドかキーボードか、フランス語か
	public void SetConfigFieldLang ( bool pad_f, bool isFrench )
	{
		// Pad gives 0 and keyboard 2, plus 1 for French; keyboard in French gives 3, fieldKBFr.
		KeyConfigDt.srFieldLang.sprite = spFieldLang[( pad_f ? 0 : 2 ) + ( isFrench ? 1 : 0 )];
	}

	// オプションを開いた時の表示
	public void SetOptionFig ()
	{
		OptionDt.tfBGMRetro.localScale = kDt.bgmRetro_f ? Vector3.one : Vector3.zero;
		OptionDt.tfBGMNromal.localScale = kDt.bgmRetro_f ? Vector3.zero : Vector3.one;
		OptionDt.tfHowToPlay.localScale = Vector3.zero;
		OptionDt.tfClearData.localScale = Vector3.zero;
	}

	// F1：キーボードの操作説明を出し入れする（hide_fで消すだけ）
	public void SetKeyHelpDisp ( bool hide_f )
	{
		// Toggles the help: it is shown only if it was hidden and hide_f is false, so a second
		// call without hide_f hides it again.
		bool disp_f = !hide_f && HelpKBDt.tfKeyAssign.localScale.x == 0;
		HelpKBDt.tfKeyAssign.localScale = disp_f ? Vector3.one : Vector3.zero;
	}

	// -------------------------------------------
	// 結果の表示
	public void SetDuelWinLoseDisplay ()
	{
		// Offset from edr_Win1P, clamped into the three sprites: anything below gives the 1P win
		// sprite, anything past Win1P plus 2 gives the draw sprite.
		srDuelResult.sprite = spDuelResult[Mathf.Clamp( (int)refObj.duelResult - (int)Konst._K.enDuelResult.edr_Win1P, 0, 2 )];
		srDuelResult.transform.localScale = Vector3.one;
	}

	public void SetSurvivalGameOverDisplay ()
	{
		tfSvGameOver.localScale = Vector3.one;
	}

	public void SetPlayableCharReleaseDispInStory ()
	{
		tfCharRelease.localScale = Vector3.one;
	}

	// サバイバル結果の解放キャラ（fin_fで閉じる）
	public void SetPlayableCharReleaseDispInSurvival ( bool fin_f )
	{
		tfCharRelease.localScale = fin_f ? Vector3.zero : Vector3.one;
	}

	public void SetSortingOrderForPushAnyKey ( int order )
	{
		srPushAnyKey.sortingOrder = order;
	}

	// オンラインの切断表示：自分から切ったか、相手が切れたか
	public void ChangedSpOnlineDisConnected ( bool disConnecter, bool syncDis = false )
	{
		// Returns only when neither flag is set and the game is not networking; either flag shows
		// the notice offline as well.
		if ( !disConnecter && !syncDis && !SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking ) {
			return;
		}
		// Index 1, the self sprite, when this side disconnected; otherwise index 0, the rival
		// sprite.
		srDisConnected.sprite = spDisConnected[disConnecter ? 1 : 0];
		srDisConnected.transform.localScale = Vector3.one;
	}

	// -------------------------------------------
	Transform NewTf ( Transform parent, string objName, bool disp_f = true )
	{
		// SetParent with false keeps the zero local position; hiding is done by zero scale, which
		// SetResultCount and SetKeyHelpDisp read back through localScale.x == 0.
		Transform tf = new GameObject( objName ).transform;
		tf.SetParent( parent, false );
		if ( !disp_f ) {
			tf.localScale = Vector3.zero;
		}
		return tf;
	}

	SpriteRenderer NewSr ( Transform parent, string objName, int order = 300 )
	{
		SpriteRenderer sr = NewTf( parent, objName ).gameObject.AddComponent<SpriteRenderer>();
		// The sprite comes from _F.NewSprite with the object's name, so each name used in Awake is
		// also its sprite's name.
		sr.sprite = _F.NewSprite( objName );
		sr.sortingOrder = order;
		return sr;
	}
}
