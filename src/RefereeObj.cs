/*
 * Holds the shared reference tables that players, enemies and items read and write during a stage:
 * 50 person slots, 99 item slots, two player records, 48 groggy records, and lookups for each
 * enemy's base and animation components. Awake builds the tables. Persons are claimed with
 * GetNewPersonNo or SetNewPersonNoForPlayers, updated through SetUpdatePersonDt or
 * SetUpdatePersonPosStateDt, and released by SetDestroyPersonNo, while personTotalNowNo tracks how
 * many are live. Update ties updateTime_f to the pause state so gated countdowns such as the
 * continue and game-over timers move only while unpaused. Interval helpers test box overlap on X,
 * Y and Z, and KillParsonPlayer and SetContinueCount drive the end-of-game flow through the
 * keeping data and the stage manager.
 */
using UnityEngine;
using System.Collections.Generic;
// ---------------------------------------------------------------
// Refereeクラス
// 内容　　：ゲーム中の物体監視クラス
// ---------------------------------------------------------------
public partial class RefereeObj : MonoBehaviour
{
	//キー入力スクリプト
	InputKey inputK;
	//黒帯クラス
	BlackBelt bltObj;



	//----------------------------------------
	// 時間制御
	public bool updateTime_f;		// trueで更新タイミングを合わせる trueで１フレームのみ
	/// <summary>
	/// Copied from Time.deltaTime in every Update, paused frames included, so it is the real frame
	/// time rather than game time.
	/// </summary>
	public float updateTimeDelta;	// フレーム時間経過

	/// <summary>
	/// Read in Update for the pause flag and written in SetContinueCount to request the return to
	/// title; Update dereferences it, so it has to be assigned before the first frame runs.
	/// </summary>
	StageMng stgMng;				// ステージ制御オブジェクト
	
	Base00Player go1P;			// 主人公
	Base00Player go2P;			// 主人公

	//AI用データ
	public AIAtkProbsDt soAiAtkProbsDt;		// AI攻撃確率ベクトルデータ
	public enemyAtkDt soEnmAtkDt;			// ダメージ量（ダメージ確率と一緒に組み込むこと）	
	public enemyTypeDt soEnmTypeDt;			// キャラ毎のステータス
	public PlayerAtkPoints soPlayerAtkPoint;	// プレイヤーのあたり判定
	public enemyBoxDt soEnmBoxDt;			// ものもちデータ

	// 投げたものは敵データの影響がなくなる
	ThrowPosDt	soThrowedDt;			// 投げたもの
	//サウンドプレイヤー
	SoundPlayer sndObj;
	//サバイバル
	SurvivalDt svDt;
	//ポジションNow
	float posP1NowX = 0;
	float posP1NowZ = 0;

	//あたり矩形
	public Rect rectAt1;
	public Rect rectAt2;
	public Rect rectDm1;
	public Rect rectDm2;

	//デバッグの敵停止
	public bool debugStopEnemy_f = false;
	[HideInInspector]
	public bool debugAll_f;			//コンパイルとりいそぎはこちらを使用

	public bool play2P_f = false;
	
	public GameObject goPl;

	public Bakuma2P bakuma2PDt;
	public CommonDt cmnDt;

	//キーバックアップ用辞書型
	private static Dictionary<string, int> cq;

	// 決着結果ステータス
	public Konst._K.enDuelResult duelResult;
	public Konst._K.enDuelResultState duelResultState;
	public Konst._K.enSurvivalResultState survivalResultState;

	/// <summary>
	/// Player Work (開始時ジャッジとシークエンスで使用する)
	/// </summary>
	public PlayerRefDt[] playerRefDt;

	//---------------------------------------------
	//キープオブジェクト、キーパー
	private keepingDt kDt;

	// ------------------------------
	// プレイヤーアニメオブジェクト
	[HideInInspector]
	public AnimeDt_Player anmPl;

	// ------------------------------
	// 敵アニメオブジェクト
	public AnimeDt_Enemy01Wil anmE01Wil;		// 敵シャーリー
	public AnimeDt_Enemy02Row anmE02Row;		// 敵ローパー
	public AnimeDt_Enemy03Ldn anmE03Ldn;		// 敵リンダ
	public AnimeDt_Enemy04Ldm anmE04Ldm;		// 敵リンダ・もひ子ちゃん
	public AnimeDt_Enemy05Abo anmE05Abo;		// 敵ドアボーイ
	public AnimeDt_Enemy06Jff anmE06Jff;		// 敵ジェフ
	public AnimeDt_Enemy07Brn anmE07Brn;		// 敵ブルーノフ
	public AnimeDt_Enemy08Chn anmE08Chn;		// 敵チン
	public AnimeDt_Enemy09Msn anmE09Msn;		// 敵メイソン
	public AnimeDt_Enemy10Cdy anmE10Cdy;		// 敵コーディ1
	public AnimeDt_Enemy11Jak anmE11Jak;		// 敵ジェイク
	public AnimeDt_Enemy12Csy anmE12Csy;		// 敵ケイシー
	public AnimeDt_Enemy13Snn anmE13Snn;		// 敵シャノン
	public AnimeDt_Enemy14Asd anmE14Asd;		// 敵アシダ
	public AnimeDt_Enemy15Ymz anmE15Ymz;		// 敵ヤマザキ
	public AnimeDt_Enemy16Sen anmE16Sen;		// 敵ソエノ
	public AnimeDt_Enemy17Aym anmE17Aym;		// 敵アユミ
	public AnimeDt_Enemy18Kdn anmE18Kdn;		// 敵コダニ
	public AnimeDt_Enemy19Ex01 anmE19Ex01;	// 敵ex01
	public AnimeDt_Enemy20Ex02 anmE20Ex02;		// 敵ex02
	public AnimeDt_Enemy21Ex03 anmE21Ex03;	// 敵ex03
	public AnimeDt_Enemy22Ex04 anmE22Ex04;	// 敵ex04
	public AnimeDt_Enemy23Ex05 anmE23Ex05;	// 敵ex05
	public AnimeDt_Enemy24Ex06 anmE24Ex06;	// 敵ex06
	public AnimeDt_Enemy25Ex07 anmE25Ex07;	// 敵ex07
	public AnimeDt_Enemy26Ex08 anmE26Ex08;	// 敵ex08
	public AnimeDt_Enemy27Ex09 anmE27Ex09;	// 敵ex09
	public AnimeDt_Enemy28Ex10 anmE28Ex10;	// 敵ex10
	public AnimeDt_Enemy29Ex11 anmE29Ex11;	// 敵ex11
	public AnimeDt_Enemy30Ex12 anmE30Ex12;	// 敵ex12

	// ------------------------------
	// 判定参照
	public int judgeLineHeight;		// 判定用（ライン高さ）
	public Vector3 judgeLineInit;
	public Vector3 judgeLineTerm;

	Base00Player bse00Ply;
	Base01Enemy bse01Wil;
	Base01Enemy bse02Row;
	Base01Enemy bse03Ldn;
	Base01Enemy bse04Ldm;
	Base01Enemy bse05Abo;
	Base01Enemy bse06Jff;
	Base01Enemy bse07Brn;
	Base01Enemy bse08Chn;
	Base01Enemy bse09Msn;
	Base01Enemy bse10Cdy;
	Base01Enemy bse11Jak;
	Base01Enemy bse12Csy;
	Base01Enemy bse13Snn;
	Base01Enemy bse14Asd;
	Base01Enemy bse15Ymz;
	Base01Enemy bse16Sen;
	Base01Enemy bse17Aym;
	Base01Enemy bse18Kdn;
	Base01Enemy bse19Ex01;
	Base01Enemy bse20Ex02;
	Base01Enemy bse21Ex03;
	Base01Enemy bse22Ex04;
	Base01Enemy bse23Ex05;
	Base01Enemy bse24Ex06;
	Base01Enemy bse25Ex07;
	Base01Enemy bse26Ex08;
	Base01Enemy bse27Ex09;
	Base01Enemy bse28Ex10;
	Base01Enemy bse29Ex11;
	Base01Enemy bse30Ex12;

	[HideInInspector]
	public float preJumpVy;
	public int personSNo;
	/// <summary>
	/// Number of player records; it sizes playerRefDt and each person's tgDist and tg3rdDt, and
	/// bounds the target index accepted by SetAtkHitFlag.
	/// </summary>
	private const int PLAYER_MAX_NO = 2;
	/// <summary>
	/// Fixed table of 50 person slots built in Awake; a slot is live while use_f is true, and its
	/// index is the person number passed to every accessor here.
	/// </summary>
	public PersonRefDt[] personRefDt;
	/// <summary>
	/// Count of live slots: raised by each claim and lowered by SetDestroyPersonNo, which stops it
	/// at zero.
	/// </summary>
	public int personTotalNowNo;
	/// <summary>
	/// Sized areaNo+1 by InitPersonTotalAreaNo so area numbers 0..areaNo index it directly;
	/// SetCleanAISurrounderDt reads an entry as the number of matches to look for.
	/// </summary>
	public int[] personTotalAreaNo;		// エリア別総人数
	public gimmickJudgeDt[] gmJudgeDt;
	public int gmAttackingNo;
	public int graspedAtkTimes;
	Konst._K.enActMv grasperAtkState;
	int grasperAtkKomaNo;
	public GroggyDt[] grgDt;
	/// <summary>
	/// Size of grgDt; each entry starts with personNo -1.
	/// </summary>
	private const int GROGGY_TOTAL_NO = 48;
	public int groggyTotalNowNo;
	public int graspBy1P;
	public int graspBy2P;
	public Konst._K.enItemIsolateState itemIsolateState;
	private const int ITEM_ISOLATING_ANIME_ARRAY_A = 26;
	private const int ITEM_ISOLATING_ANIME_ARRAY_B = 8;
	private const int ITEM_ISOLATING_ANIME_ARRAY_C = 8;
	private const int ITEM_ISOLATING_ANIME_ARRAY_D = 3;
	public ItemBombProp itemBombFireBottlePr;
	public ItemBombProp itemBombDynamitePr;
	public ItemBombProp itemBombGrenadePr;
	private const int BOMB_TYPE_NO = 2;
	public int itemSNo;
	public ItemRefDt[] itemRefDt;
	public ItemTypeExtDt[] itemTypeExtDt;
	public int itemTotalNowNo;
	public int itemTotalAreaNo;
	/// <summary>
	/// Slot index of player 1 once claimed, -1 before; SetNewPersonNoForPlayers fixes it at 0,
	/// while GetNewPersonNo stores whatever free slot it found.
	/// </summary>
	public int player1ID = -1;
	public int player2ID = -1;
	int[,] itemBombPr = new int[3, 4];
	/// <summary>
	/// Indexed [A][B][C][D] with sizes 26, 8, 8 and 3; Awake fills only the D=1 element of each
	/// with 4.
	/// </summary>
	int[,,,] itemIsolatingAnime = new int[ITEM_ISOLATING_ANIME_ARRAY_A, ITEM_ISOLATING_ANIME_ARRAY_B, ITEM_ISOLATING_ANIME_ARRAY_C, ITEM_ISOLATING_ANIME_ARRAY_D];

	/// <summary>
	/// Looks up a scene object by exact name and, when found, stores its Base01Enemy into the
	/// caller's field through ref and picks the matching animation field by the same name. When no
	/// object has that name it returns before touching the ref, so the field keeps its earlier
	/// value; a found object lacking the component yields null from GetComponent.
	/// </summary>
	private void SetBsEnemy(ref Base01Enemy bsEnemyName, string goName)
	{
		// Seach GameObject
		if (GameObject.Find(goName) == null) return;
		// Find runs a second time here; the earlier call served only as the existence test.
		GameObject goEnemy = GameObject.Find (goName);
		bsEnemyName = goEnemy.GetComponent<Base01Enemy>();
		// A name with no case still sets the base component but leaves every animation field
		// alone.
		switch(goName){
		case "enemy01_williams_0":
			anmE01Wil = goEnemy.GetComponent<AnimeDt_Enemy01Wil>();	//敵アニメデータ
			break;
		case "enemy02_rowper_0":
			anmE02Row = goEnemy.GetComponent<AnimeDt_Enemy02Row>();
			break;
		case "enemy05_abobo_0":
			anmE05Abo = goEnemy.GetComponent<AnimeDt_Enemy05Abo>();
			break;
		case "enemy03_lindaN_0":
			anmE03Ldn = goEnemy.GetComponent<AnimeDt_Enemy03Ldn>();
			break;
		case "enemy04_lindaM_0":
			anmE04Ldm = goEnemy.GetComponent<AnimeDt_Enemy04Ldm>();
			break;
		case "enemy06_jeff_0":
			anmE06Jff = goEnemy.GetComponent<AnimeDt_Enemy06Jff>();
			break;
		case "enemy07_Brunoff_0":
			anmE07Brn = goEnemy.GetComponent<AnimeDt_Enemy07Brn>();
			break;
		case "enemy08_Chin_0":
			anmE08Chn = goEnemy.GetComponent<AnimeDt_Enemy08Chn>();
			break;
		case "enemy09_Mason_0":
			anmE09Msn = goEnemy.GetComponent<AnimeDt_Enemy09Msn>();
			break;
		case "enemy10_cody_0":
			anmE10Cdy = goEnemy.GetComponent<AnimeDt_Enemy10Cdy>();
			break;
		case "enemy11_jake_0":
			anmE11Jak = goEnemy.GetComponent<AnimeDt_Enemy11Jak>();
			break;
		case "enemy12_casey_0":
			anmE12Csy = goEnemy.GetComponent<AnimeDt_Enemy12Csy>();
			break;
		case "enemy13_shannon_0":
			anmE13Snn = goEnemy.GetComponent<AnimeDt_Enemy13Snn>();
			break;
		case "enemy14_ashida_0":
			anmE14Asd = goEnemy.GetComponent<AnimeDt_Enemy14Asd>();
			break;
		case "enemy15_yamazaki_0":
			anmE15Ymz = goEnemy.GetComponent<AnimeDt_Enemy15Ymz>();
			break;
		case "enemy16_soeno_0":
			anmE16Sen = goEnemy.GetComponent<AnimeDt_Enemy16Sen>();
			break;
		case "enemy17_ayumi_0":
			anmE17Aym = goEnemy.GetComponent<AnimeDt_Enemy17Aym>();
			break;
		case "enemy18_kodani_0":
			anmE18Kdn = goEnemy.GetComponent<AnimeDt_Enemy18Kdn>();
			break;
		case "enemy19_Ex01":
			anmE19Ex01 = goEnemy.GetComponent<AnimeDt_Enemy19Ex01>();
			break;
		case "enemy20_Ex02":
			anmE20Ex02 = goEnemy.GetComponent<AnimeDt_Enemy20Ex02>();
			break;
		case "enemy21_Ex03":
			anmE21Ex03 = goEnemy.GetComponent<AnimeDt_Enemy21Ex03>();
			break;
		case "enemy22_Ex04":
			anmE22Ex04 = goEnemy.GetComponent<AnimeDt_Enemy22Ex04>();
			break;
		case "enemy23_Ex05":
			anmE23Ex05 = goEnemy.GetComponent<AnimeDt_Enemy23Ex05>();
			break;
		case "enemy24_Ex06":
			anmE24Ex06 = goEnemy.GetComponent<AnimeDt_Enemy24Ex06>();
			break;
		case "enemy25_Ex07":
			anmE25Ex07 = goEnemy.GetComponent<AnimeDt_Enemy25Ex07>();
			break;
		case "enemy26_Ex08":
			anmE26Ex08 = goEnemy.GetComponent<AnimeDt_Enemy26Ex08>();
			break;
		case "enemy27_Ex09":
			anmE27Ex09 = goEnemy.GetComponent<AnimeDt_Enemy27Ex09>();
			break;
		case "enemy28_Ex10":
			anmE28Ex10 = goEnemy.GetComponent<AnimeDt_Enemy28Ex10>();
			break;
		case "enemy29_Ex11":
			anmE29Ex11 = goEnemy.GetComponent<AnimeDt_Enemy29Ex11>();
			break;
		case "enemy30_Ex12":
			anmE30Ex12 = goEnemy.GetComponent<AnimeDt_Enemy30Ex12>();
			break;
		}
	}
	/// <summary>
	/// Binds all 30 enemy slots by their scene names, then runs SetBsEnemyByType, then binds the
	/// player only if an object named PlayerSprite exists; absent enemies stay as they were.
	/// </summary>
	public void InitCharacterAnmieObject(){
		SetBsEnemy (ref bse01Wil, "enemy01_williams_0");
		SetBsEnemy (ref bse02Row, "enemy02_rowper_0");
		SetBsEnemy (ref bse03Ldn, "enemy03_lindaN_0");
		SetBsEnemy (ref bse04Ldm, "enemy04_lindaM_0");
		SetBsEnemy (ref bse05Abo, "enemy05_abobo_0");
		SetBsEnemy (ref bse06Jff, "enemy06_jeff_0");
		SetBsEnemy (ref bse07Brn, "enemy07_Brunoff_0");
		SetBsEnemy (ref bse08Chn, "enemy08_Chin_0");
		SetBsEnemy (ref bse09Msn, "enemy09_Mason_0");
		SetBsEnemy (ref bse10Cdy, "enemy10_cody_0");
		SetBsEnemy (ref bse11Jak, "enemy11_jake_0");
		SetBsEnemy (ref bse12Csy, "enemy12_casey_0");
		SetBsEnemy (ref bse13Snn, "enemy13_shannon_0");
		SetBsEnemy (ref bse14Asd, "enemy14_ashida_0");
		SetBsEnemy (ref bse15Ymz, "enemy15_yamazaki_0");
		SetBsEnemy (ref bse16Sen, "enemy16_soeno_0");
		SetBsEnemy (ref bse17Aym, "enemy17_ayumi_0");
		SetBsEnemy (ref bse18Kdn, "enemy18_kodani_0");
		SetBsEnemy (ref bse19Ex01, "enemy19_Ex01");
		SetBsEnemy (ref bse20Ex02, "enemy20_Ex02");
		SetBsEnemy (ref bse21Ex03, "enemy21_Ex03");
		SetBsEnemy (ref bse22Ex04, "enemy22_Ex04");
		SetBsEnemy (ref bse23Ex05, "enemy23_Ex05");
		SetBsEnemy (ref bse24Ex06, "enemy24_Ex06");
		SetBsEnemy (ref bse25Ex07, "enemy25_Ex07");
		SetBsEnemy (ref bse26Ex08, "enemy26_Ex08");
		SetBsEnemy (ref bse27Ex09, "enemy27_Ex09");
		SetBsEnemy (ref bse28Ex10, "enemy28_Ex10");
		SetBsEnemy (ref bse29Ex11, "enemy29_Ex11");
		SetBsEnemy (ref bse30Ex12, "enemy30_Ex12");
		SetBsEnemyByType ();

		// Seach GameObject
		if (GameObject.Find("PlayerSprite") != null) {
			// All three lookups search the scene again for the same PlayerSprite object.
			bse00Ply = GameObject.Find ("PlayerSprite").GetComponent<Base00Player> ();
			goPl = GameObject.Find ("PlayerSprite");
			anmPl = GameObject.Find ("PlayerSprite").GetComponent<AnimeDt_Player> ();	//プレイヤー

		}
	}

	/// <summary>
	/// goPl stays on the 1P sprite while anmPl switches to the PlayerSprite2 animation data; the
	/// Find result is used directly, so an object named PlayerSprite2 must be in the scene.
	/// </summary>
	public void InitPlayerSpriteFor2P(){
		goPl = GameObject.Find ("PlayerSprite");
		anmPl = GameObject.Find ("PlayerSprite2").GetComponent<AnimeDt_Player>();	//プレイヤー-2P（Z_after参照用）
	}


	/// <summary>
	/// Uses different object names from InitCharacterAnmieObject and binds only the player and the
	/// first 18 enemies; each Find result is used directly, so every named object must exist.
	/// </summary>
	public void InitAnimeDtObj(){
		goPl 		= GameObject.Find("PlayerSprite");
		anmPl 		= GameObject.Find("PlayerSprite").GetComponent<AnimeDt_Player>();	//プレイヤー
		anmE01Wil 	= GameObject.Find("Enemy01_Williams").GetComponent<AnimeDt_Enemy01Wil>();	//敵アニメデータ
		anmE02Row 	= GameObject.Find("Enemy02_Rowper").GetComponent<AnimeDt_Enemy02Row>();
		anmE05Abo 	= GameObject.Find("Enemy05_Abobo").GetComponent<AnimeDt_Enemy05Abo>();
		anmE03Ldn = GameObject.Find ("Enemy03_Linda").GetComponent<AnimeDt_Enemy03Ldn>();
		anmE04Ldm = GameObject.Find ("Enemy04_LindaMohi").GetComponent<AnimeDt_Enemy04Ldm>();
		anmE06Jff = GameObject.Find ("Enemy06_Jeff").GetComponent<AnimeDt_Enemy06Jff>();
		anmE07Brn = GameObject.Find ("Enemy07_Brunoff").GetComponent<AnimeDt_Enemy07Brn>();
		anmE08Chn = GameObject.Find ("Enemy08_Chin").GetComponent<AnimeDt_Enemy08Chn>();
		anmE09Msn = GameObject.Find ("Enemy09_Mason").GetComponent<AnimeDt_Enemy09Msn>();
		anmE10Cdy = GameObject.Find ("Enemy10_Cody1").GetComponent<AnimeDt_Enemy10Cdy>();
		anmE11Jak = GameObject.Find ("Enemy11_Jake").GetComponent<AnimeDt_Enemy11Jak>();
		anmE12Csy = GameObject.Find ("Enemy12_Casey").GetComponent<AnimeDt_Enemy12Csy>();
		anmE13Snn = GameObject.Find ("Enemy13_Shannon").GetComponent<AnimeDt_Enemy13Snn>();
		anmE14Asd = GameObject.Find ("Enemy14_Ashida").GetComponent<AnimeDt_Enemy14Asd>();
		anmE15Ymz = GameObject.Find ("Enemy15_Yamazaki").GetComponent<AnimeDt_Enemy15Ymz>();
		anmE16Sen = GameObject.Find ("Enemy16_Soeno").GetComponent<AnimeDt_Enemy16Sen>();
		anmE17Aym = GameObject.Find ("Enemy17_Ayumi").GetComponent<AnimeDt_Enemy17Aym>();
		anmE18Kdn = GameObject.Find ("Enemy18_Kodani").GetComponent<AnimeDt_Enemy18Kdn>();
	}

	//---------------------------------------------
	public int BoolToInt(bool bool_f){
		int num = 0;
		if(bool_f){
			num = 1;
		}
		return num;
	}

	//---------------------------------------------
	public int BoolTo1(bool bool_f){
		return BoolTo1(bool_f,false);
	}
	/// <summary>
	/// rev_f flips the mapping, so the result is -1 exactly when bool_f equals rev_f:
	/// (true,false)→1, (false,false)→-1, (true,true)→-1, (false,true)→1.
	/// </summary>
	public int BoolTo1(bool bool_f,bool rev_f){
		int num = 1;
		if(!rev_f && !bool_f){
			num = -1;
		}
		if(rev_f && bool_f){
			num = -1;
		}
		return num;
	}

	//---------------------------------------------
	// 停止系判定
	public bool IsDebug(bool debug_partial){
		bool bl = false;
		if(debug_partial || debugAll_f){
			bl = true;
		}
		// ------------------------------
		// 処理本番は割り込み停止
		bl = false;

		return bl;
	}
	//---------------------------------------------
	public float ChangeDotScale(float num){
		float dot = 5;
		int mapchip = Mathf.FloorToInt(num / dot);
		float ret = mapchip * dot;
		return ret;
	}
	/// <summary>
	/// Converts a coordinate to a 40-unit map chip index through floor: 85 → 2, 39.9 → 0, -1 → -1.
	/// </summary>
	public int ChangeDotToMapChip(float num){
		float dot = 40;
		return Mathf.FloorToInt(num / dot);
	}
	//---------------------------------------------
	//---------------------------------------------
	public bool CheckRects(
		float aPosX,
		float aPosY,
		float aPosZ,
		float aWidth,
		float aHeight,
		float bPosX,
		float bPosY,
		float bPosZ,
		float bWidth,
		float bHeight,
		bool smoke_f = false)
	{
		// True only when the two boxes overlap on all three axes; X and Y use the given widths and
		// heights, while Z uses the fixed depths built below.
		bool		rtBl = false;

		// smk doubles the depth of box a when it is smoke.
		float smk = 1;
		if(smoke_f){
			smk = 2;
		}
		// ------------------------------
		// Z方向幅
		float azWidth = 2*smk*5;
		// Box a spans aPosZ-10..aPosZ+10 normally; for smoke azWidth is 20, but the start is
		// aPosZ-10 and the span 40, giving aPosZ-10..aPosZ+30, e.g. aPosZ=100 → 90..130. Box b
		// always spans bPosZ-10..bPosZ+10.
		float bzWidth = 10;
		float posAZ = aPosZ - azWidth;
		if(smoke_f){
			posAZ = aPosZ - azWidth/2;// 煙はキャラクタよりセンターが手前に来るので調整
		}
		float posBZ = bPosZ - bzWidth;

		// ------------------------------
		// 判定
		bool isBofX = CheckRect(aPosX,aWidth,     bPosX,bWidth);
		bool isBofY = CheckRect(aPosY,aHeight,    bPosY,bHeight);
		// The Z spans passed are twice the offsets, which yields the ranges described above.
		bool isBofZ = CheckRect(posAZ,azWidth*2,  posBZ,bzWidth*2);

		if(isBofX && isBofY && isBofZ){rtBl = true;}

		return rtBl;
	}
	/// <summary>
	/// Ground-plane overlap that ignores Y: X uses the given widths, and Z uses a fixed 30-unit
	/// band ending at each position, e.g. aPosZ=100 covers 70..100.
	/// </summary>
	private bool CheckXZRects(
		float aPosX,
		float aPosZ,
		float aWidth,
		float bPosX,
		float bPosZ,
		float bWidth)
	{
		bool		rtBl = false;

		// ------------------------------
		// Z方向幅
		float yc  = 30;		// Z方向奥行は強制定数とする（キャラクタの奥行＝足だけ必要）
		float aWz = yc;		// 上下一緒なので強制定数とする
		float bWz = yc;	// 固定（判定確度高め）
		float posAZ = aPosZ - aWz;
		float posBZ = bPosZ - bWz;

		// ------------------------------
		// 判定
		bool isBofX = CheckRect(aPosX,aWidth,     bPosX,bWidth);
		// Widths here are aWz and bWz as they are, not doubled as in CheckRects, so each band lies
		// wholly behind its position.
		bool isBofZ = CheckRect(posAZ,aWz,  posBZ,bWz);
		if(isBofX && isBofZ){rtBl = true;}

		return rtBl;
	}


	//---------------------------------------------
	//---------------------------------------------
	public bool CheckRect(
		float aPos,
		float aWidth,
		float bPos,
		float bWidth)
	{
		// One-axis overlap of [aPos, aPos+aWidth] and [bPos, bPos+bWidth]; the four tests cover b
		// starting or ending inside a and a starting or ending inside b. Touching ends count:
		// a=0,w=10 with b=10,w=5 passes the first test, while b=11 fails all four.
		bool		rtBl = false;
		if((aPos < bPos && bPos <= aPos + aWidth) ||
			(aPos < bPos + bWidth && bPos + bWidth <= aPos + aWidth) ||
			(bPos <= aPos && aPos <= bPos + bWidth) ||
			(bPos <= aPos + aWidth && aPos + aWidth <= bPos + bWidth))
		{
			rtBl = true;
		}
		return rtBl;
	}

	// ------------------------------------------------
	// 共通防御特性判定
	// ------------------------------------------------
	//---------------------------------------------
	public bool IsAtkPunchB(int personNo){
		// While the person is in punchA the answer comes from atkRectAfter_f; in any other state
		// it is true only while afterPunchA_dc stays above zero.
		bool isAtk = false;
		if(personRefDt[personNo].charState == Konst._K.enActMv.eam_punchA){
			if(personRefDt[personNo].atkRectAfter_f){	isAtk = true;	}
		}else{	if(personRefDt[personNo].afterPunchA_dc > 0){	isAtk = true;	}
		}

		// true:攻撃パンチＢの特性を持っている
		return isAtk;
	}
	//---------------------------------------------
	public void SetInitAtkFlags(int personNo, Konst._K.enActMv enActMv, Konst._K.enActDm  enActDm){
		// Idle or walking with no damage leaves the attack flags as they were; any other state or
		// any damage clears the attack-rect flags and afterPunchA_dc, which also ends what
		// IsAtkPunchB reports.
		if(enActDm == Konst._K.enActDm.ead_normal && (enActMv == Konst._K.enActMv.eam_normal || enActMv == Konst._K.enActMv.eam_walk)){
			// ダメージなし、ステータス待機、歩行に設定されたとき－－　フラグを無視する。
		}else{
			// 初期化
			personRefDt[personNo].atkRectAfter_f = false;
			personRefDt[personNo].atkRectNow_f = false;
			personRefDt[personNo].afterPunchA_dc = 0;
		}
	}
	//---------------------------------------------
	// ---------------------------- 強制的にクリアしたいタイミングで使用する
	public void SetClearHitActionFlags(int personNo){
		// Only hitAction_f is reset; the flags handled by SetInitAtkFlags are untouched.
		personRefDt[personNo].hitAction_f = false;
	}
	//---------------------------------------------
	// AreaNoも人数数えている
	public void InitPersonTotalAreaNo(int areaNo){

		// ------------------------------
		// エリア総人数をカウントする
		personTotalAreaNo = new int[areaNo+1];
		// A newly allocated int array already holds zeros, so every area starts at count 0.
		for (int i = 0; i < areaNo+1; i++) {
			personTotalAreaNo[areaNo] = 0;
		}
	}
	/// <summary>
	/// Adds one to the area's count, or subtracts one when dec_f is true; unlike personTotalNowNo
	/// there is no floor at zero.
	/// </summary>
	public void SetAddPersonTotalAreaNo(int areaNo,bool dec_f = false){
		if(!dec_f){
			personTotalAreaNo[areaNo]++;
		}else{
			personTotalAreaNo[areaNo]--;
		}
	}
	// -------------------------------------------
	// プレイヤー新規座標番号付与
	public int SetNewPersonNoForPlayers(
		float posX,
		float posY,
		float posZ,
		int rectX,
		int rectY,
		int rectW,
		int rectH,
		float scaleX,
		Konst._K.enPersonTypeNo personTypeNo,
		Konst._K.enEnemyTypeNo charTypeNo,
		Konst._K.enActMv charState,
		Konst._K.enActDm charDamage,
		int  possessingItemSNo,		// 所持アイテムの識別番号を格納
		int stamina,
		Konst._K.enEnmLv enemyLv
	){
		// A 1P lands in slot 0 and a 2P in slot 1 whatever use_f says, and any other person type
		// falls through to slot 0. The count rises on each call even if the slot was already live.
		int personNo = 0;

		if(personTypeNo == Konst._K.enPersonTypeNo.ept_1P){
			player1ID = 0;
			playerRefDt[0].id = 0;
			personNo = 0;
		}
		if(personTypeNo == Konst._K.enPersonTypeNo.ept_2P){
			player2ID = 1;
			playerRefDt[1].id = 1;
			personNo = 1;
		}
		personRefDt[personNo].use_f = true;
		SetUpdatePersonDt(
			personNo,
			posX,posY,posZ,
			rectX,rectY,rectW,rectH,
			scaleX,
			personTypeNo,
			charTypeNo,
			charState,
			charDamage,
			possessingItemSNo,
			stamina,
			enemyLv
		);
		personTotalNowNo++;
		return personNo;
	}

	// -------------------------------------------
	// 新規座標付与
	public int GetNewPersonNo(
		float posX,
		float posY,
		float posZ,
		int rectX,
		int rectY,
		int rectW,
		int rectH,
		float scaleX,
		Konst._K.enPersonTypeNo personTypeNo,
		Konst._K.enEnemyTypeNo charTypeNo,
		Konst._K.enActMv charState,
		Konst._K.enActDm charDamage,
		int  possessingItemSNo,		// 所持アイテムの識別番号を格納
		int stamina,
		Konst._K.enEnmLv enemyLv,
		int ReservedIndex = -1
	){
		// A reserved index in 2..49 whose slot is free is used as given; otherwise the first free
		// slot from 0 upward is taken, e.g. slots 0 to 2 live → 3.
		int personNo = 0;
		// Indices 0 and 1 cannot be reserved, and this path leaves player1ID and player2ID
		// unchanged.
		if(2 <= ReservedIndex && ReservedIndex < 50 && !personRefDt[ReservedIndex].use_f ){
			// 予約されたのでそこを使用可能
			personNo = ReservedIndex;
			personRefDt[ReservedIndex].use_f = true;
			SetUpdatePersonDt(
				ReservedIndex,
				posX,posY,posZ,
				rectX,rectY,rectW,rectH,
				scaleX,
				personTypeNo,
				charTypeNo,
				charState,
				charDamage,
				possessingItemSNo,
				stamina,
				enemyLv
			);
			personTotalNowNo++;
			return personNo;
		}
		// The scan starts at 0, so a player claimed here gets the lowest free slot, and that slot
		// is recorded in player1ID or player2ID.
		for(int i = 0; i < 50; i++){
			if(personRefDt[i].use_f == false){
				personNo = i;
				personRefDt[i].use_f = true;
				if(personTypeNo == Konst._K.enPersonTypeNo.ept_1P){
					player1ID = i;
					playerRefDt[0].id = i;
				}
				if(personTypeNo == Konst._K.enPersonTypeNo.ept_2P){
					player2ID = i;
					playerRefDt[1].id = i;
				}
				SetUpdatePersonDt(
					i,
					posX,posY,posZ,
					rectX,rectY,rectW,rectH,
					scaleX,
					personTypeNo,
					charTypeNo,
					charState,
					charDamage,
					possessingItemSNo,
					stamina,
					enemyLv
				);
				personTotalNowNo++;
				return personNo;
			}
		}
		// Reached only when all 50 slots are live: 0 is returned with nothing claimed or counted.
		return personNo;
	}
	// -------------------------------------------
	// カウンタ系
	public void SetContinueCount(int personNo){
		// Both countdowns move only while updateTime_f is true, that is while not paused; the zero
		// test below still runs during a pause.
		if(playerRefDt[personNo].continueWaitTime_dc > 0 && updateTime_f){
			playerRefDt[personNo].continueWaitTime_dc--;
		}
		if(playerRefDt[personNo].gameOverTime_dc > 0){
			if(updateTime_f){
				playerRefDt[personNo].gameOverTime_dc--;
			}
			// Fires on the call that takes the counter from 1 to 0, because the test sits inside
			// the above-zero branch.
			if(playerRefDt[personNo].gameOverTime_dc == 0){
				playerRefDt[personNo].gameOverTimeFin_f = true;
			}
		}
		// Once the continue wait is over with continueWaitTime_f still set and no countdown
		// running, the game-over countdown restarts at 120 calls.
		if(playerRefDt[personNo].continueWaitTime_dc <= 0 && playerRefDt[personNo].continueWaitTime_f && playerRefDt[personNo].gameOverTime_dc == 0){
			playerRefDt[personNo].gameOverTime_dc = 120;
		}
		// キャラクタ1人
		if( kDt.dead1P_f && playerRefDt[0].gameOverTimeFin_f ){
			bool continueEnd = true;
			if ( kDt.GetGameMode() != Konst._K.enGameMode.egm_1P ) {
				// まだキル状態じゃない
				continueEnd = false;
				// 2Pも死んでいる場合　１：離脱キー　２：コンテニュー後時間γ　で外に出る
				if(kDt.dead2P_f && playerRefDt[1].gameOverTimeFin_f){continueEnd = true;}
			}
			if(kDt.GetGameMenu() != Konst._K.enGameMenu.egm_Survival
				&& kDt.GetGameMenu() != Konst._K.enGameMenu.egm_OnlineSurvival
			) {
				stgMng.goTitleFromStoryGameOver_f = continueEnd;
			}
		}
	}

	// -------------------------------------------
	// プレイヤーキル
	public void KillParsonPlayer(bool isHost, bool disConncter = false, bool syncDis = false){
		// isHost true ends player 2's record and sprite, false ends player 1's; after a disconnect
		// in an online duel the side is swapped, so the other player is the one killed.
		if (disConncter) {
			if( kDt.GetGameMenu () == Konst._K.enGameMenu.egm_OnlineDuel ) {
				// 自分の座標以外を殺した事にする isHost反転
				isHost = ( isHost == true ) ? false : true;
			}
		}

		if(isHost){
			kDt.dead2P_f = true;
			kDt.SetKillRestDt ( isHost );
			// The game-over state is marked finished at once, so SetContinueCount treats it as
			// ended on its next call instead of counting 120.
			playerRefDt[1].gameOverTimeFin_f = true;
			playerRefDt[1].gameOverTime_dc = 120;
			playerRefDt[1].continueWaitTime_f = false;
			playerRefDt[1].duelKOFinished_f = true;
			// When the sprite exists its own KillPlayer runs; otherwise the keeping data's rest
			// value for that side is written as 0 directly.
			if(GameObject.Find("PlayerSprite2") != null){
				GameObject.Find("PlayerSprite2").GetComponent<Base00Player>().KillPlayer();
			}else{
				kDt.dead2P_f = true;
				kDt.SetDirectKeepingDt(Konst._K.enKeepingDt.ekd_rst2P, 0);
			}
		}else{
			kDt.dead1P_f = true;
			kDt.SetKillRestDt ( isHost );
			playerRefDt[0].gameOverTimeFin_f = true;
			playerRefDt[0].gameOverTime_dc = 120;
			playerRefDt[0].continueWaitTime_f = false;
			playerRefDt[0].duelKOFinished_f = true;
			if(GameObject.Find("PlayerSprite") != null){
				GameObject.Find("PlayerSprite").GetComponent<Base00Player>().KillPlayer();
			}else{
				kDt.dead1P_f = true;
				kDt.SetDirectKeepingDt(Konst._K.enKeepingDt.ekd_rst1P, 0);
			}
		}

		// Runs for both sides and for kills without a disconnect too; the win/lose display follows
		// only for an online duel in the Duel01Battle scene.
		bltObj.ChangedSpOnlineDisConnected(disConncter, syncDis);

		if( kDt.GetGameMenu () == Konst._K.enGameMenu.egm_OnlineDuel && Application.loadedLevelName == "Duel01Battle" ) {
			bltObj.SetDuelWinLoseDisplay();
		}
	}

	/// <summary>
	/// Sends the same notification as the end of KillParsonPlayer, with both flags false and no
	/// player killed.
	/// </summary>
	public void SyncDisConnect() {
		bltObj.ChangedSpOnlineDisConnected (false, false);
	}

	/// <summary>
	/// エリア番号と数は次のプレハブ登録で消す
	/// </summary>
	/// <param name="personSNo">Person sn o.</param>
	public void SetDestroyPersonNo(int personSNo){
		// Freeing the slot lets GetNewPersonNo reuse it; the data is then reset to empty values
		// with -1 item and stamina. SetUpdatePersonDt shifts state into charStatePst and
		// charDamagePst, so those keep the last live values after the reset.
		personRefDt[personSNo].use_f = false;
		personRefDt[personSNo].fin_f = false;
		SetUpdatePersonDt(
			personSNo,
			0,0,0,
			0,0,0,0,
			0,
			Konst._K.enPersonTypeNo.ept_None,
			Konst._K.enEnemyTypeNo.eet_non,
			Konst._K.enActMv.eam_init,
			Konst._K.enActDm.ead_normal,
			-1,
			-1,
			Konst._K.enEnmLv.eel_Lv00
		);
		// The count stops at zero, so repeated destroys cannot push it negative.
		personTotalNowNo--;
		if(personTotalNowNo < 0){
			personTotalNowNo = 0;
		}
	}

	//---------------------------------------
	//
	public Konst._K.enItemName GetPssessingItemTNo(int personSNo){
		// Item numbers outside 0..98, including the -1 that means no item, give ein_NONE instead
		// of indexing itemRefDt.
		Konst._K.enItemName retEIN = Konst._K.enItemName.ein_NONE;
		int itmSNo = personRefDt[personSNo].possessingItemSNo;

		if(itmSNo >= 0 && itmSNo < 99){
			retEIN = itemRefDt[itmSNo].itemTypeNo;
		}
		return retEIN;
	}


	// -----------------------------
	// 共通したデータの更新
	public void SetUpdatePersonDt(
		int personSNo,
		float posX,
		float posY,
		float posZ,
		int rectX,
		int rectY,
		int rectW,
		int rectH,
		float dirX,
		Konst._K.enPersonTypeNo personTypeNo,
		Konst._K.enEnemyTypeNo charTypeNo,
		Konst._K.enActMv charState,
		Konst._K.enActDm charDamage,
		int  possessingItemSNo,		// 所持アイテムの識別番号を格納
		int stamina,
		Konst._K.enEnmLv enemyLv
	){
		// Full overwrite of a slot's shared data; the two claim methods pass their scaleX in as
		// dirX.
		personRefDt[personSNo].posX = posX;
		personRefDt[personSNo].posY = posY;
		personRefDt[personSNo].posZ = posZ;

		personRefDt[personSNo].rectX = rectX;
		personRefDt[personSNo].rectY = rectY;
		personRefDt[personSNo].rectW = rectW;
		personRefDt[personSNo].rectH = rectH;
		personRefDt[personSNo].dirX = dirX;

		personRefDt[personSNo].personTypeNo = personTypeNo;
		personRefDt[personSNo].charTypeNo = charTypeNo;
		// The previous state and damage are copied to the Pst fields first, so after each call
		// they hold the values from the call before: walk then punchA leaves charStatePst as walk.
		personRefDt[personSNo].charStatePst = personRefDt[personSNo].charState;
		personRefDt[personSNo].charState = charState;
		personRefDt[personSNo].charDamagePst = personRefDt[personSNo].charDamage;
		personRefDt[personSNo].charDamage = charDamage;
		personRefDt[personSNo].possessingItemSNo = possessingItemSNo;
		personRefDt[personSNo].stamina = stamina;
		personRefDt[personSNo].enemyLv = enemyLv;
	}

	/// <summary>
	/// Sets the update person position state dt.
	/// </summary>
	/// <param name="personSNo">Person s no.</param>
	/// <param name="posX">Position x.</param>
	/// <param name="posY">Position y.</param>
	/// <param name="posZ">Position z.</param>
	/// <param name="dirX">Dir x.</param>
	/// <param name="_eam">Eam.</param>
	/// <param name="_ead">Ead.</param>
	/// <param name="_animeIndex">Anime index.</param>
	/// <param name="_leftToCenter">Left to center.</param>
	public void SetUpdatePersonPosStateDt(
		int personSNo,
		float posX,
		float posY,
		float posZ,
		float dirX,
		Konst._K.enActMv _eam,
		Konst._K.enActDm _ead,
		int _animeIndex,
		int _leftToCenter
	){
		// Lighter per-frame update: it saves the prior facing into dirXPst but, unlike
		// SetUpdatePersonDt, leaves charStatePst and charDamagePst unchanged.
		personRefDt[personSNo].posX = posX;
		personRefDt[personSNo].posY = posY;
		personRefDt[personSNo].posZ = posZ;
		personRefDt[personSNo].dirXPst = personRefDt[personSNo].dirX;
		personRefDt[personSNo].dirX = dirX;
		personRefDt[personSNo].charState = _eam;
		personRefDt[personSNo].charDamage = _ead;
		personRefDt[personSNo].animeIndex = _animeIndex;
		personRefDt[personSNo].leftToCenter = _leftToCenter;
	}

	public void SetAISurrounderArrDt(
		int _personSNo,
		int _idArr,
		Konst._K.enQdrNo _qdr,
		int _xArr, 
		int _zArr
	){
		// Negative person numbers are ignored; the entry written depends on the person's target,
		// with tgID 1 using entry 1 and any other value entry 0.
		if(_personSNo < 0){return;}
		int tn = 0;
		if(personRefDt[_personSNo].tgID == 1){
			tn = 1;
		}
		// 保存
		personRefDt[_personSNo].tg3rdDt[tn].use_f = true;
		personRefDt[_personSNo].tg3rdDt[tn].idArr = _idArr;
		personRefDt[_personSNo].tg3rdDt[tn].qdr = _qdr;
		personRefDt[_personSNo].tg3rdDt[tn].xArr = _xArr;
		personRefDt[_personSNo].tg3rdDt[tn].zArr = _zArr;
	}
	//---------------------------------------------------
	// keyボタンを押したことによって起動する場合は、CleanやUnlockを適切に実行させる
	public void SetCleanAISurrounderDt(int areaNo, int tgID){
		// i2 starts at the area's person count and drops once per moving enemy found there, so the
		// scan stops after that many matches rather than visiting all 50 slots; a starting count
		// of 0 or less still stops after the first match.
		int i2 = personTotalAreaNo[areaNo];
		for(int i = 0; i < 50; i++){
			if(personRefDt[i].apr_AreaNo == areaNo && IsMoveEnemy(i)){
				// 包囲弾
				if(personRefDt[i].tg3rdDt[tgID].use_f){
					personRefDt[i].tg3rdDt[tgID].use_f = false;
					personRefDt[i].tg3rdDt[tgID].xArr = -1;
					personRefDt[i].tg3rdDt[tgID].zArr = -1;
					personRefDt[i].tg3rdDt[tgID].idArr = -1;
					personRefDt[i].tg3rdDt[tgID].qdr = Konst._K.enQdrNo.eqn_1st;
				}
				i2--;
				if(i2 <= 0){
					break;	// もう見つけた
				}
			}
		}
	}

	//---------------------------------------------
	// 同じ攻撃は相手プレイヤーごとに１回だけ当たる（新規アクションで解除）
	public void SetInitAtkHitFlags(int personNo){
		// Each attacker keeps one hit flag per player, so one attack lands once on each player
		// until these are cleared for a new action.
		personRefDt[personNo].myAtkHit_f[0] = false;
		personRefDt[personNo].myAtkHit_f[1] = false;
	}
	public void SetAtkHitFlag(int atkPersonNo, int dmPersonNo){
		// Writes only for attacker numbers of 0 or more and target numbers below 2.
		if(atkPersonNo >= 0 && dmPersonNo < PLAYER_MAX_NO){
			personRefDt[atkPersonNo].myAtkHit_f[dmPersonNo] = true;
		}
	}
	public bool IsDamagingSameAtk(int atkPersonNo, int dmPersonNo){
		return personRefDt[atkPersonNo].myAtkHit_f[dmPersonNo];
	}

	// -------------------------------------------
	// プレイヤーキャラ情報初期化
	public void InitPlayerDt(){
		// Rebuilds both player records with id -1, dropping any earlier ones; Awake calls it after
		// the person table exists.
		playerRefDt = new PlayerRefDt[PLAYER_MAX_NO];
		for(int i = 0; i < PLAYER_MAX_NO; i++){
			playerRefDt[i] = new PlayerRefDt();
			playerRefDt[i].id = -1;
		}
	}

	// -------------------------------------------
	// 参照データを用意する（プレイヤー、敵、アイテムのAwakeより先）
	void Awake(){
		// Shared data assets are loaded from Resources by name, and scene objects named BlackBelt,
		// SoundObjects and Char must exist, since their Find results are used directly.
		kDt = Resources.Load<keepingDt>("keepingDt");
		svDt = Resources.Load<SurvivalDt>("SurvivalDt");
		soThrowedDt = Resources.Load<ThrowPosDt>("ThrowPosDt");
		bltObj = GameObject.Find("BlackBelt").GetComponent<BlackBelt>();
		sndObj = GameObject.Find("SoundObjects").GetComponent<SoundPlayer>();
		inputK = GameObject.Find("Char").GetComponent<InputKey>();
		cmnDt = new CommonDt();
		bakuma2PDt = new Bakuma2P { mvVx = 100, mvVy = 100, dmVx = 100, dmVy = 100 };	// ジミーのばくま（ビリー比％）

		// Each of the 50 slots gets its own per-player target entries and -1 for item, predator,
		// prey, grasp and AI pickup; -1 is the no-item value that GetPssessingItemTNo's range test
		// screens out.
		personRefDt = new PersonRefDt[50];
		for(int i = 0; i < 50; i++){
			PersonRefDt p = personRefDt[i] = new PersonRefDt();
			for(int j = 0; j < PLAYER_MAX_NO; j++){
				p.tgDist[j] = new Vector2Dist();
				p.tg3rdDt[j] = new Tg3rdDt();
			}
			p.possessingItemSNo = -1;
			p.predatorNo = -1;
			p.preyNo = -1;
			p.graspingOppNo = -1;
			p.ai_PickUpItemNo = -1;
		}
		InitPlayerDt();

		// 99 item slots, matching the 0..98 range GetPssessingItemTNo accepts.
		itemRefDt = new ItemRefDt[99];
		for(int i = 0; i < 99; i++){
			SetItemInitData(i);
		}
		// One extension record per item name value below ein_MAX.
		itemTypeExtDt = new ItemTypeExtDt[(int)Konst._K.enItemName.ein_MAX];
		for(int i = 0; i < itemTypeExtDt.Length; i++){
			itemTypeExtDt[i] = new ItemTypeExtDt();
		}
		grgDt = new GroggyDt[GROGGY_TOTAL_NO];
		for(int i = 0; i < GROGGY_TOTAL_NO; i++){
			grgDt[i] = new GroggyDt();
			grgDt[i].personNo = -1;
		}
		InitGimmickJudgeDt();
		// 孤立したアイテムのアニメ：どの状態も4フレームのコマが8つ（スプライト0）
		for(int i = 0; i < itemIsolatingAnime.Length / ITEM_ISOLATING_ANIME_ARRAY_D; i++){
			itemIsolatingAnime[i / (ITEM_ISOLATING_ANIME_ARRAY_B * ITEM_ISOLATING_ANIME_ARRAY_C), i / ITEM_ISOLATING_ANIME_ARRAY_C % ITEM_ISOLATING_ANIME_ARRAY_B, i % ITEM_ISOLATING_ANIME_ARRAY_C, 1] = 4;
		}
	}

	// -------------------------------------------
	// 時間制御：ポーズ中以外は毎フレーム更新（プレイヤー、敵のUpdateより先）
	void Update(){
		// updateTime_f follows the pause flag on every frame, so it is true on each unpaused
		// frame, and the gated countdowns freeze while paused.
		updateTime_f = !stgMng.pauseDt.pausing_f;
		updateTimeDelta = Time.deltaTime;
		SetFinishFlags();	// 今フレームの更新済みフラグを下ろす
	}
}
