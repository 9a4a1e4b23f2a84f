/*
 * Holds the state shared across the parts of this stage manager: title menu, duel character
 * select, endings, online pause data and the map that is built at run time. It also provides small
 * accessors over that state. Input blocking is written into the per-player records of the object
 * named "RefereeObject", which is found the first time it is needed. That value is read back per
 * player or, online, from the host's or client's own slot. Stage progress runs through
 * SetAddStgAreaNo, which advances stgAreaNo, reloads the fade counter and starts area BGM outside
 * survival. For some stage sequences it also calls SetMapNewFloorForDoor when the last areas are
 * reached. The area accessors read stageAreaDt at stgAreaNo, so that index has to stay inside the
 * array.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class StageMng : MonoBehaviour {

	/// <summary>
	/// Fixed scale vectors; scaleRevX mirrors an object horizontally by flipping only x, and
	/// scaleZero collapses it on every axis.
	/// </summary>
	private Vector3 scaleNormal = new Vector3(1.0f, 1.0f, 1.0f);
	private Vector3 scaleZero = new Vector3(0.0f, 0.0f, 0.0f);
	private Vector3 scaleRevX = new Vector3(-1.0f, 1.0f, 1.0f);	
    private bool steamDtClear_f;
    private int useEnemy_c_I = 0;
    private int dead_c_I = 0;
    private InputKey inputK = null;
    //デバッグ用
    private int testBGMNo = 0;
    private bool testBGM_f = false;         //開発チームテスト用BGM変更フラグ（ミニゲーム含まず）

    private bool stgAwake_f = false;		// シーンのゲームオブジェクトフラグ
	private bool stgStart_f = false;		// シーンの初期化フラグ
	private bool stgUpdate_f = false;		// シーンのアップデートフラグ

	private SingletonDataLoad plyCharDt;	// シーンのキャラ情報データ（csvから取得）
	private SingletonSpriteLoad plyCharSp;	// シーンのキャラスプライト情報（resourcesから取得）
	private enemyTypeDt soEnemyTypeDt;      //敵のステータスデータ（csvから取得）

	//スコアシステム用セーブデータ（緊急実装ですが、勘弁）
	public int savedata = 0;
	public int svDuelDt = 0;
    public int svSavaDt = 0;		// ハイスコア追加

	private bool allDeadWait_f = false;
	private int allDeadWait_dc = 0;
	private bool loading_f = false;
	private bool gameAllClear_f = false;

	//デバッグ用アニメ停止・停止中フラグ
	public bool debugAnimeStop_f = false;
	public bool debugAnimeStopping_f = false;
	public bool stgDebug_f;

	/// <summary>
	/// Current area index into stageAreaDt. SetInitStgAreaNo sets it to 0 and SetAddStgAreaNo
	/// raises it one step at a time, up to stageAreaMax - 1.
	/// </summary>
	public int stgAreaNo = 0;

    ///***********************************
    //
    // タイトル用のパラメータ
    //
	private StageMng.enSelectingTitleMode selectTitleMode;
	private int logoPhase_dc;
	private int prologuePhase_dc;
    
	private SpriteRenderer srTitleCursor = null; //プレイヤーセレクト時に出てくるカーソルのレンダラー

    private GameObject goPlayersSelect = null;     //プレイヤー選択ゲームオブジェクト
    private GameObject goMenuPlayers = null;      //プレイヤー選択のキャラオブジェクト
	private SpriteRenderer srMenuPlayerSelect = null;	//SpriteRenderer取る

    private Transform tfTitleSoloPlayer = null;     //ソロプレイヤー
    private Transform tfTitleMultiPlayers = null;    //マルチプレイヤー兼対戦2人プレイ

    private SpriteRenderer srTitleSoloPlayer = null;     //ソロプレイ
    private SpriteRenderer srTitleMultiPlayer1 = null;    //マルチ
    private Transform tfTitleMultiPlayer1 = null;    //マルチプレイヤー兼対戦2人プレイ
    private float titleMultiPlayer1PastX;		//マルチキャラクリックした時の過去の座標取る
    private SpriteRenderer srTitleMultiPlayer2 = null;    //バトル

    private GameObject goTitleMenuText = null;	//タイトルメニュー用のテキスト
    private SpriteSceneTitle goTitleSprites = null;
	private SpriteRenderer srTitleMenuText = null;	//Menuテキストのレンダラー
	private Transform tfTitleLanguageCursor = null;

    private Transform tfTitleRedText = null;        //タイトル画面の赤い文字
    private Transform tfTitleRedTextStory = null;   //Story文字
    private Transform tfTitleRedTextSurvival = null;//Survival文字

    private SpriteRenderer srTitleRedTextStory = null;       //Storyの文字
    private SpriteRenderer srTitleRedTextSurvival = null;    //Survivalの文字

    private Transform tfTitleRedTextOnline = null;  //Online文字
    private SpriteRenderer srTitleRedOnline = null;         //Online文字

    private Transform tfTitleGameExitWindow = null;    //ゲーム終了ウインドウ
    private Transform tfTitleGameExitCursor = null;    //ウインドウカーソル
    private SpriteRenderer srTitleGameExit = null;  //「ゲーム終了」
    private SpriteRenderer srTitleGameExitConfirm = null;   //確認メッセージ
    private SpriteRenderer srTitleGameExitYes = null;  //Yes
    private SpriteRenderer srTitleGameExitNo = null;   //No

    //----------------------------------
    //
    // 試合中用ゲート
	//
	private int gateOpenNo = 0;
	SpriteSceneDuel goDuelPlayersSelectFont;
	///**************************
	//
	//対戦キャラ選択場面で使用するオブジェクト達
	//
	//		用意したオブジェクトをしまっているゲームオブジェクト
		private GameObject goKeepingSprite = null;
		Transform tfKeepingSprite = null;
		//		キャラアイコン達
		private Transform[] tfSelectChar = null;							//Transform
		private SpriteRenderer[] srSelectChar	= null;							//SpriteRenderer
		//		各キャラの名前達
		private Transform[] tfSelectName	= null;						//Transform
		private SpriteRenderer[] srSelectName = null;						//SpriteRenderer
		//		Player1, Player2
		private Transform[] tfPlayerNo = null;							//Transform
		private SpriteRenderer[] srPlayerNo = null;						//SpriteRenderer
		//		各キャラの決定済みマーク
		private Transform[] tfDecision = null;							//Transform
		//		各プレイヤーの選択済みキャラを囲む枠
		private Transform[] tfFrame;						//Transform
		private SpriteRenderer[]	srFrame;						//SpriteRenderer
		//		隠し画面
		private Transform tfHiddenSprite = null;						//Transform
		//		消す画面
		private Transform tfVanishSprite = null;						//Transform
		//		各プレイヤーのカーソル
        private Transform[] tfCursor = null;                             //transform
        private SpriteRenderer[] srCursor = null;                            //spriterenderer

        private Transform[,] tfPlayableFace = null;                          //transform
        //      セレクトフォント
        private Transform tfBossShadow = null;       //transform

        const int MOVE_TIME_DUEL_SELECT = 20;

		const int MOVE_AFTER_WAIT_TIME = 50;

		int timeDuelSelect_dc = 0;		//動かすまでの時間カウンタ
        //	敵の顔下へ移動
        float moveDownSpeedDuelSelectObject;	//下に移動
        const int moveDownArrivalPosDuelSelectObject = -64;		//下移動完了時の位置
        //	敵の顔上へ移動
        float moveUpSpeedDuelSelectObject;		//上に移動
        const int moveUpArrivalPosDuelSelectObject = -128;		//上移動完了時の位置

		bool[] duelSelectDecided_f;	//1人目と2人目の確定フラグ

	private StageMng.enDuelCharMode selectDuelMode;	//セレクトで1P側3P側選択するかしないか
	private SpriteRenderer srFloorColor = null;
	//詳細不明な背景（オブジェクト名もわからない）
	private SpriteRenderer srExtraBack = null;
	private SpriteRenderer srExtraBackFlame = null;

	bool transitFromSurvivalResult_f = false;	//サバイバルのリザルトからの遷移かどうか
	bool localDuelCancel	= false;			//ローカル対戦時のキャンセルフラグ

	bool playerbleCharFromSurvivalResult_f = false;		//選択後何かを選びキャンセルして戻ってきた場合

	Konst._K.enSurvivalStageType svExtraStage = Konst._K.enSurvivalStageType.ess_0;		//リザルトで保持しているスペシャルステージ番号
	Konst._K.enSurvivalStageType svExtraStageBGM = Konst._K.enSurvivalStageType.ess_0;

    private bool onlineVersusFade_f = false;

    public bool goTitleFromStoryGameOver_f = false; //strogyGameOver判定

    public StageMng.PauseDt pauseDt;

    public StageMng.OnlinePauseDt onlinePauseDt;

    StageMng.enOnlineMode selectOnlineMode;
    string selectOnLineModeStr;

	public Vector3 Coop;
	public Vector3 Versus;

    /// <summary>
    /// The 2P and Y fields below keep the same previous reading for the other player and the other
    /// axis.
    /// </summary>
    private float inputAxisXPast = 0.0f;    // 前回読んだスティックのx軸正負
    private float inputAxisX2PPast = 0.0f;
    private float inputAxisYPast = 0.0f;
    private float inputAxisY2PPast = 0.0f;
    bool keyConfigStartAfter1P_f;		//keyConfig開始の直後1Pにフラグを立てる
	bool keyConfigStartAfter2P_f;
    bool inputAPast = false;

	///***********************************
	//
	// ソロリザルトで使用するパラメータ
	//	

	// コンティニュー選択画面
	public StageMng.enDuelResultMode duelResultMenu;
	// ステージクリアの判定フラグ系

	//タイトル画面へ戻るフラグ
	bool transitFromDuelResult_f = false;
	///***********************************
	//
	// ソロエンディングで使用するパラメータ
	//	
	//エンディング用
	Konst._K.enStageSeq sceneScNo = 0;
	int sceneScPageNo  = 0;
	int sceneTime = 0;
	SpriteRenderer srSceneSc;	// Sprite
	SpriteRenderer srSceneScLanguageSmall; //LanguageSmall
	Transform tfSceneLanguageSmall;
	SpriteRenderer srSceneMission;	// Sprite
	SpriteRenderer srSceneMissionNo;	// Sprite
	//	シーン画像（スクロールや火など）
	private SceneScreen scSc;
	private LargeFontSprite lgFontSp;
	//	ヘリ内スタッフロールシーン　外敵侵入
	GameObject goHeriM2 = null;	// ヘリM2内のスタッフロールシーンのオブジェクトポインター
	SpriteRenderer srHeriM2 = null;
	SpriteRenderer srHeriJake = null;
	//	獲得魂結晶達関連
	public AchievementDt achvDt;
	//	ヘリ内スタッフロールシーンデータ
	public SceneHeriM2Dt scHeriM2Dt;

	//スタッフロールヘリM8用
	GameObject goHeriM8 = null;	// ヘリM8内のスタッフロールシーンのオブジェクトポインター
	SpriteRenderer srHeriM8 = null;
	SpriteRenderer srOnHeriCas = null;
	SpriteRenderer srOutHeriCas = null;
	//	ヘリ内スタッフロールシーンデータ
	public SceneHeriM8Dt scHeriM8Dt;

	//スタッフロール船内用
	GameObject snatchScene = null;
	SpriteRenderer srSnatchScWil = null;
	SpriteRenderer srSnatchScFish = null;
	public SceneSnatchDt scSnatchDt;
	//	船内スタッフロールシーンデータ
	SpriteRenderer srVillaScCas = null;
	SpriteRenderer srVillaScPlayer = null;
	SpriteRenderer srVillaScHole = null;
	//	船内スタッフロールシーンデータ
	public SceneVillaDt scVillaDt;
	const int FO_WAIT_TIME = 60;	// フェードアウトの時間
	const int FO_WAIT_TIME_SURVIVAL = 12;	// サバイバルモードのフェードアウト時間
	/// <summary>
	/// SetAddStgAreaNo reloads this on every area advance. Outside survival it is FO_WAIT_TIME
	/// (60), in offline survival FO_WAIT_TIME_SURVIVAL (12), and in networked survival 60 again.
	/// </summary>
	public int fadeOutWaitTime_dc = 0;

	BlackBelt bltObj = null;
	RefereeObj refObj = null;
	keepingDt kDt;
	bool debugOngui = false;
	string nextStageName;
	public Konst._K.enStageSeq debugStg = Konst._K.enStageSeq.ess_01_1;

	//-------------------------------------------
	// 動的に足場を生成するためのパラメータ群
	//-------------------------------------------

public mapGimmickDt[] stageMatGmDt;
/// <summary>
/// Map size in chips. GetMapDtArrZ treats mapChipMax_Z as the number of Z rows.
/// </summary>
public int   mapChipMax_X;
public int   mapChipMax_Z;
public float lowestFloor;    //そのマップの一番低い床
public int   stageInitPosX;
public int   stageInitPosZ;
public int   stageHeight;
public int   stageWidth;
public int   stageBlankHeight;
public float stageHeightBySc;
public float stageWidthBySc;

public float stageEndBySc_N;
public float stageEndBySc_S;
public float stageEndBySc_W;
public float stageEndBySc_E;

public float stageEndCamBySc_N;
public float stageEndCamBySc_S;
public float stageEndCamBySc_W;
public float stageEndCamBySc_E;

public mapChipProp[,] stageMapDt;
private PlayerMapChipDt[] plMChipDt;

/// <summary>
/// Last value SetDenyInput pushed to both players; the per-player flags in refObj are what the
/// getters read.
/// </summary>
private bool denyInput_f;
private float shipAddX;

//	プレイヤーの判定一時停止用
public void SetDenyInput( bool denyInput ){
	denyInput_f = denyInput;
	if( refObj == null ){
		refObj = GameObject.Find("RefereeObject").GetComponent<RefereeObj>();
	}
	// Two players are assumed, so playerRefDt needs at least two entries.
	for( int p = 0 ; p < 2 ; p++ ){
		refObj.playerRefDt[p].denyInput_f = denyInput_f;
	}
}
/// <summary>
/// refObj is not looked up here. It must already be set, as SetDenyInput does, or this dereference
/// fails.
/// </summary>
public bool GetDenyInput( int personNo ){
	return refObj.playerRefDt[personNo].denyInput_f;
}
/// <summary>
/// The own slot is player 0 when isHost and player 1 otherwise. The method returns true only when
/// the own slot and the other slot both deny input and the own gameOverTimeFin_f is not set.
/// Example: host with p0 denied, p1 free, gives false; p0 and p1 denied gives true; the same with
/// p0 gameOverTimeFin_f set gives false.
/// </summary>
public bool GetOnlineMyDenyInput(){
    if (SingletonMonoBehaviour<InputReceiver>.Instance.isHost)
    {
        if (!refObj.playerRefDt[0].denyInput_f)
        {
            return false;
        }
        else
        {
            // With own input denied, report denial only if the other player is also denied.
            if (refObj.playerRefDt[1].denyInput_f)
            {
                // A finished game-over timer on the own slot overrides the denial.
                if (refObj.playerRefDt[0].gameOverTimeFin_f)
                {
                    return false;
                }
                return true;
            }
            return false;
        }
    }
    else
    {
        // Client branch: the same checks with slots 0 and 1 swapped.
        if (!refObj.playerRefDt[1].denyInput_f)
        {
            return false;
        }
        else
        {
            if (refObj.playerRefDt[0].denyInput_f)
            {
                if (refObj.playerRefDt[1].gameOverTimeFin_f)
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        
    }
    
}

//	エレベーターの速度調節用フラグ
	private bool[] elevatorHeightHosei_f = new bool[2] {false, false};

/// <summary>
/// Sets both players' flags to the same value; the overload below sets a single player.
/// </summary>
public void SetElevatorHeightHosei( bool elevatorHeightHosei ){
	for( int p = 0 ; p < 2 ; p++ ){
		elevatorHeightHosei_f[p] = elevatorHeightHosei;
	}
}
public void SetElevatorHeightHosei( int personNo, bool elevatorHeightHosei ){
	elevatorHeightHosei_f[personNo] = elevatorHeightHosei;
}
public bool GetelEvatorHeightHosei( int personNo ){
	return elevatorHeightHosei_f[personNo];
}
//	艦の移動値取得用
public void SetShipAddX( float shipX ){
	// Replaces the stored value rather than adding to it; GetShipAddX returns the last value set.
	shipAddX = shipX;
}
public float GetShipAddX(){
	return shipAddX;	
}
//マップチップデータの配列番号を逆にして返す
public int GetMapDtArrZ( int arrZ ){
	//ステージサイズを超えていなければ
	int ret = 0;
	// Negative arrZ is not clamped and yields an index past the last row, so callers pass values
	// from 0 upward.
	if( mapChipMax_Z - 1 >= arrZ ){ //データの場合は-1しないと加算分多くなってしまう
		ret = ( mapChipMax_Z - 1 ) - arrZ;
	} else {	// 超えていれば0で固定
		ret = 0;
	}
	return ret;
}


public void SetInitStgAreaNo(){
	stgAreaNo = 0;
}	
/// <summary>
/// Convenience overload that advances the area and discards the at-max result.
/// </summary>
public void SetAddStgAreaNo(){
	bool arr = false;
	SetAddStgAreaNo( ref arr );	
}
/// <summary>
/// areaMax_f is only ever set to true here, never cleared, so callers pass it in as false and check
/// it afterwards.
/// </summary>
public void SetAddStgAreaNo( ref bool areaMax_f ){
	// Once stgAreaNo reaches stageAreaMax - 1, nothing changes and areaMax_f reports the limit.
	// Example with stageAreaMax 5, starting at 0: four calls move 0 to 4 and the fifth returns
	// with the flag set.
	if( stgAreaNo >= stageAreaMax - 1 ||
	  ( SceneManager.GetActiveScene().name == "Stage02-1" && stgAreaNo >= stageAreaMax )
	  ){
		areaMax_f = true;
		return;
	}
	stgAreaNo++;
	// Clears stgAreaTransited_f and reloads the fade counter for the new area before any
	// stage-specific handling.
	stgAreaTransited_f = false;
	fadeOutWaitTime_dc = FO_WAIT_TIME;
	// The sequence number is derived from the active scene name, so the same call behaves
	// differently per loaded scene.
	Konst._K.enStageSeq stageSeq = GetStageSeqNo( SceneManager.GetActiveScene().name );
	if( stageSeq != Konst._K.enStageSeq.ess_Survival ){
		// Area BGM depends on the new stgAreaNo and kDt.bgmRetro_f, so kDt must be set before the
		// first advance.
		SndBGM.SetPlayBGM( stageSeq, stgAreaNo, kDt.bgmRetro_f, Konst._K.enSurvivalStageType.ess_0 );
	}
//	定数設定
	if( stageSeq == Konst._K.enStageSeq.ess_Survival ){
		fadeOutWaitTime_dc = FO_WAIT_TIME_SURVIVAL;
		if (SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking)
        {
            fadeOutWaitTime_dc = FO_WAIT_TIME;
        }
		// The SE plays only when svExtraStage is ess_0 or at least ess_5.
		if( svExtraStage == Konst._K.enSurvivalStageType.ess_0 ||
		   svExtraStage >= Konst._K.enSurvivalStageType.ess_5 ){
			SndBGM.SetAndPlayEtcSE("SE46");
		}
	}

	// Because stgAreaNo never passes stageAreaMax - 1 here, the "stageAreaMax - 1 <=" cases fire
	// only on entering the final area. ess_06_1 fires on the last two areas. Example with
	// stageAreaMax 6: it fires at areas 4 and 5.
	switch( stageSeq ){
		case Konst._K.enStageSeq.ess_06_1:		//イジメラレアボス登場
			if( stageAreaMax - 2 <= stgAreaNo ){
				SetMapNewFloorForDoor( 1, false, false, false );
			}
		break;
		case Konst._K.enStageSeq.ess_09_2:		//36ボスブレイク
		case Konst._K.enStageSeq.ess_10_2:		//38遡ってからボス
		case Konst._K.enStageSeq.ess_11_2:		//40エレベーター下げる
		case Konst._K.enStageSeq.ess_12_1:		//エレベータ降下とゼロムラ戦
		case Konst._K.enStageSeq.ess_05_2:		//志傑ミニゲーム
		case Konst._K.enStageSeq.ess_08_1:		//バス連結室
			if( stageAreaMax - 1 <= stgAreaNo ){
				SetMapNewFloorForDoor( 1, false, false, false );
			}
		break;
		case Konst._K.enStageSeq.ess_10_3:
		case Konst._K.enStageSeq.ess_10_4:
		case Konst._K.enStageSeq.ess_10_5:
		case Konst._K.enStageSeq.ess_10_6:
		case Konst._K.enStageSeq.ess_10_7:
		case Konst._K.enStageSeq.ess_10_8:
			// These sequences update doors 1, 2 and 3 together on entering the final area.
			if( stageAreaMax - 1 <= stgAreaNo ){
				SetMapNewFloorForDoor( 1, false, false, false );
				SetMapNewFloorForDoor( 2, false, false, false );
				SetMapNewFloorForDoor( 3, false, false, false );
			}
		break;
		// Fixed area numbers rather than offsets from stageAreaMax; door 5 is updated when area 5
		// is entered.
		case Konst._K.enStageSeq.ess_01_2:
			if( stgAreaNo == 5 ){
				SetMapNewFloorForDoor( 5, false , false, false );
			}
		break;
			case Konst._K.enStageSeq.ess_08_4:		//連結前のエリアでかける
				if( stgAreaNo == 6 ){
					SetMapNewFloorForDoor( 6, false , false, false );
				}
				// Area 7 updates door 16, and it is the only call here that passes true as the
				// third argument.
				if(stgAreaNo == 7){
					SetMapNewFloorForDoor( 16, false , true, false );		//閉まらない特殊な方のドア
				}
			break;
	}
}
public int GetStgAreaNo(){
	return stgAreaNo;
}
public Konst._K.enLimitArrowType GetStgAreaArrowType(){
	// Both area getters index stageAreaDt with stgAreaNo, so stageAreaDt must hold at least
	// stageAreaMax entries.
	return stageAreaDt[stgAreaNo].arrowType;
}
public Konst._K.enLimitCheckType GetStgAreaLimitType(){
	return stageAreaDt[stgAreaNo].limitCheckType;
}
//途中でStage構造物を無効・有効化させるため
public void SetStageGameObj( Konst._K.enStageSeq stgNo ){
}
	/// <summary>
	/// Returns true when the current area matches the scene's emission area. Unlisted scenes keep
	/// emissionArea at -1, which an area index counted up from 0 never equals, so they stay unlit.
	/// </summary>
	public bool IsArrowLightOnFromStgArea(){
		bool ret = false;
		int emissionArea = -1;
		bool moreThan = false;

		//ボスエリアが存在しないステージは非点灯
        switch (SceneManager.GetActiveScene().name)
        {
            case "Stage01-1":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage04-1":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage05-1":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage05-2":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage06-1":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage06-2":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage07-1":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage08-1":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage08-2":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage09-2":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage10-1":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage10-2":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage10-3":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage10-4":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage10-5":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage10-6":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage10-7":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage10-8":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage11-2":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage11-4":		
                // Stage11-4 is the only scene that uses a fixed area and lights from that area
                // onward: areas 3, 4 and so on. Every other listed scene lights only in its final
                // area.
                emissionArea = 3;
                moreThan = true;
                break;
            case "Stage11-5":		
                emissionArea = stageAreaMax - 1;
                break;
            case "Stage12-1":		
                emissionArea = stageAreaMax - 1;
                break;
        }

		//stgAreaがemissionAreaまで進んだら判定デザイン点灯の為
		if( ( moreThan == false && stgAreaNo == emissionArea ) ||
		 ( moreThan == true && stgAreaNo >= emissionArea ) ){
			ret = true;
		}

		return ret;
	}
	private ePlayBaseDt soEPlayBaseDt = null;

	private bool stgChip_f = false;
	private bool stgConst_f = false;

	public mapStageArea[] stageAreaDt;	// 10区画マップを各区分で分けて格納（鍵などは特殊的にする）
	/// <summary>
	/// Number of areas in stageAreaDt; valid area indices run from 0 to stageAreaMax - 1.
	/// </summary>
	public int stageAreaMax;

	private SoundPlayer SndBGM;
	public bool stgAreaTransition_f = false;
	public int stgAreaTransitionTime_c = 0;	//内部でカウンタ付き
	/// <summary>
	/// Cleared by SetAddStgAreaNo every time the area advances.
	/// </summary>
	public bool stgAreaTransited_f = false;
	public EnemyStgDt[] enemyStgDt;	// 各区分に存在する敵を格納
	public EnemyStgDt[,] enmStDt;	// 各区分に存在する敵を格納
	public int enemyTotalNowNo = 0;
	int maxAreaNo;		//無駄にMAX敵を持ってるエリア番号
	int maxAreaEnemyNo;	//無駄にMAX敵を持ってるエリア番号

    private int count2P = 0;	//	2p専用敵用のカウント　いじめら系で使用
	private int countLocal = 0;	//	ローカルマルチの場合で使用

	public mapFarPosDt[] stageFarPosDt;

	private const int FAR_POS_NO = 16;

	public int rndGimmickNo = 0;	// かかわるギミック、ランダムにした結果

	/// <summary>
	/// As a byte, any increment wraps from 255 back to 0.
	/// </summary>
	private byte networkFrameCount;
	/// <summary>
	/// SerializeField lets the Unity Inspector set this private flag.
	/// </summary>
	[SerializeField]
	private bool OnlineTower;

	public bool testFade = false;

	/// <summary>
	/// Five x positions 64 apart and four y positions 36 apart, stepping downward.
	/// </summary>
	private readonly float[] CURSOR_POSX = new float[] { 40.0f, 104.0f, 168.0f, 232.0f, 296.0f };
	private readonly float[] CURSOR_POSY = new float[] { 112.0f, 76.0f, 40.0f, 4.0f };
	private int select_stage = 1;
    
	//プレイヤーとカメラはセットであることが多いため、カメラはこっちで生成
	//	ほかにも共通オブジェクトはあるため整理していく必要性あり
	private GameObject goCam;
}
