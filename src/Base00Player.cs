/**
 * @file   Base00Player.cs
 * @brief  プレイヤー挙動制御
 */

using UnityEngine;

/*
===============================================================
	プレイヤーキャラクタの制御
===============================================================
*/
public partial class Base00Player : MonoBehaviour {

//デバッグ用
    private bool cut1P_f;        //1Pのエディットコメントをすべて切り捨てコメント化するためのフラグ
    private bool cut2P_f;        //2Pのエディットコメントをすべて切り捨てコメント化するためのフラグ
    public bool debug_f;		//デバッグフラグ
	public int playerNo;		//プレイヤー番地
    public Vector2 chipArrNo;   //2次元マップ上で何番目の配列にいるか
    public bool charDebug_f;    //キャラの動作検証機能（この機能で動かされている時はこのフラグがON）
    public Konst._K.enEnemyTypeNo charDebugType;    //検証する敵の種類
    private int inChipX;        //状態遷移移動後配列X初期値記録用
    private int inChipZ;        //状態遷移移動後配列Z初期値記録用

//インプット関連
    private bool sameTecHit_f;  //同じ技が一同サイクル中にヒットしたかのどうかのフラグ
	private bool sameTecHitFromP_f;  //同じ技が一同サイクル中にヒットしたかのどうかのフラグ
    private bool nonDirInputAttack_f;   //非通常ボタン押しっぱなしなしで攻撃するようになったフラグ
	private bool inputSpAtkReserved_f;		//必殺キャンセル入力予約フラグ
	private bool inputtingA_f;		//Aボタンが押されているか否か
	private bool inputtingB_f;		//Bボタンが押されているか否か
	private float inputDirXPastForAwake;		//アクション遷移時の方向ボタンのX記憶

//アニメーション遷移用
    private int ladderAddArr;   //乗ってるはしごが足元とのブロック差がいくつか
	private SpriteColorFX.SpriteColorRampMask spriteColor;
    private InputKey inputK;    //入力管轄クラスのインスタンス
	enPlayerType playerType;		//プレイヤー操作キャラクター種類
	enPlayerType playerTypePast;

	//マテリアル情報
	public Rect rectAt1;		//キャラクターの攻撃矩形一打目
	public Rect rectAt2;		//キャラクターの攻撃矩形二打目
	public Rect rectDm1;		//キャラクターの被弾矩形一打目
	public Rect rectDm2;		//キャラクターの被弾矩形二打目

	bool onlineInit_f;
	float posShipXPast;		//シップステージ用ロードスケール対応（１シップ横幅）
	float posShipXDist;		//シップステージ用ロードスケール対応（仕組み的には一つ前のシップのズレたX座標ーズレた次のシップY座標）
	float pastMyLiftHeight;
	float pastHeight;
	float pastHeightOnLift;

	bool midCamPos_f;	//プレイヤー２人の坐標の中位置にカメラが来るかどうか
	bool lowsetLadderOverlap_f;
	int lowestLadderArrZ;
	int lowestLadderZm;
	float lowestLadderPosZ;
	bool fallDead_f;
    int fallDead_dc;
    /// <summary>
    /// Used below as the wrap point of the stage-area transition counter: once it reaches 30, the
    /// counter restarts at 1.
    /// </summary>
    const int FALL_DEAD_MAX = 30;
    bool ladderForFall_f;
    bool recoverCheckBefore_f;
    bool recoverOutOfCamera_f;

	float posGroundDir;

//必殺奥義
	const float PL_JUMP_INIT_VEL = 5.0f;
	const float PL_JUMP_GRAV = 11.75f;
	public int pushBakumaCrhTiming;							//嚇怒タイミング
	public int pushTensatsuCrhTiming;						//烈吼撃タイミング
	public int pushBakumaAwkTiming;							//覚醒嚇怒タイミング
	public int pushTensatsuAwkTiming;						//覚醒烈吼撃タイミング
	const float TEQ_SPEEDX_BAKUMA = 32.0f;
    public int DOUBLE_INPUT_TIME;    //同じ技を再入力できる時間
    const int TEQ_SPINHEAD_MT_FR = 16;  //スピニングヘッドの攻撃時間
    const float TEQ_SPEEDX_SPINHEAD = 48.0f;    //スピニングヘッドの移動スピード
    const float TEQ_SOBUT_JUMP_INIT_VEL = 3.0f; //空ぶっり・ジャンプの初速度
    const float TEQ_SPEEDX_SOBUT = 40.0f;     //空ぶっりの移動スピード
	bool afterBakuma_f;						//嚇怒終わり

	bool splash_f;
	bool needleDeath_f;

    const float Z_DEC = 1.0f;   //深度の1単位

	float jumpInitDir;									//ジャンプ開始時点の方向

    public bool newTec_f;       //上記同じ技かどうかのフラグ

//アイテム
	bool itemThrowWait_f;		//立とうとしても担いでる時に立たせないフラグ


	//アニメーションパターンテーブル参照用
	int[] run, jump, idle, crouch, punchA, punchB, kick, ryubi, bakuma, tensatu, ladder, jkick,
		  headbutt, elbow, sobut, spinhead, finA, finB, finSp1, finSp2, grasp, grpAtkA, grpAtkB, grpUKick, grpThrow, grpPr,
		  itmDefV, itmDefH, itmDefL, carryNormal, carryWalk;

	//被弾も同様
	int[] hitBackA, hitBackB, groggy, flyF, flyB, down, awake, deadBlink, dead, downB;
	int[] grasped, grpedDmA, grpedDmB, grpedDmC, grpedDmD, grpedDmE, grpedDmF, grpedUKick, grpedThrow, grpedFlyA, grpedFlyB, grpedCnlFt, graspedPr;

	//スプライトシート情報
	SingletonSpriteLoad spriteLoad;

    //プレイヤー情報および敵の動作確認用データロード
    ePlayBaseDt soEPlayBaseDt;

	//投げられたプレイヤーの座標記録
	ThrowPosDt soThrowedDt;

	public int personNo;		//記録レアノードの番地


//ステート変数
	public Konst._K.enActMv stateActMv;
	Konst._K.enActMv stateActMvPast;
	public Konst._K.enActDm stateActDm;
	Konst._K.enActDm stateActDmPast;
	Konst._K.enActDm stateActDmPastForAwake;


//位置と向き
	public pos posNow = new pos();		//現在のpos座標（グローバル座標で量子化する
	pos posReal = new pos();	//リアル座標（数式座標　画面場座標）

    pos posCam = new pos();     //カメラ座標


	public pos posDisp = new pos();		//表示座標（現在座標にオフセットを載せたもの

    //プレイヤー別スピード移動調整
    float speed = 66f;
    /// <summary>
    /// Walking speed and extra animation frames while carrying a container, box or rock; the Lv2
    /// pair applies when the carried item is flagged heavy (see GetWalkSpdDtWithHeavyWeapon).
    /// </summary>
    public float speedDownLv1 = 52f;
    public float speedDownLv2 = 44f;
    public int speedDownAnimeLv1 = 10;
    public int speedDownAnimeLv2 = 20;
    Vector3 scale;
	pos posGround = new pos();	//地面に接しているZ座標（y=0、x・z=定点）
	pos posAddJump = new pos();
	pos posAddMove = new pos();
	pos posAddJumpBuffer = new pos();

    [HideInInspector]
	public float TEQ_RYUBI_LOW_LIMIT = 30f;//下向きの竜尾地門の最低値
	[HideInInspector]
    public int TEQ_DERIVATIVE_INPUT_FROM_HEADBUTT = 4; //ヘッドバッドから派生技入力可能

//データ確認用
	bool stateActMvLadderPast_f;

	/// <summary>
	/// Filled by NewAnimeMvDt/NewAnimeDmDt; each row is one animation pattern and columns hold
	/// per-pattern data such as the half width (column 11) and depth (column 13) read when a groggy
	/// number is requested.
	/// </summary>
	int[,] animePr = new int[16, 19];	//アニメーションパターンテーブル計画用（最大行数は[eam_MAX=16],各アニメーションパターンの最大列数は19
	public int hitStop_dc;					//のけぞりストップカウンタ
	public bool hitStopped_f;					//ヒットストップかどうかのフラグ
	public int groggyNo;
	public int groggyTime_dc;					//グロッキー時間カウンタ
	public int gimmick_I;						//リングのトラップカウンタ
	public int mutekiBlinkTime_dc;				//無敵点滅時間
	bool continueWaitTime_f;					//1P位置設定へキー押される前のコンティニュー画面はまだ時が進まないフラグ
	int continueWaitTime_dc;					//1P位置設定へキー押される前のコンティニュー画面はまだ時が進まないカウンタ


//ジャンプ関連
	float jumpVy;

	public int animIndex;

	int animMax;				//アニメのテーブル番号

//マップチップ位置記録用
    public float leftToCenter;  //キャラの中心が左淵から何mなのか

    mapchip mapChip = new mapchip();

	bool actDam_f;

	bool cancelJump;
	float ryubiVy;
	bool ryubi_f;

	float playerDir;

	public globalPos glbPos = new globalPos();

	/// <summary>
	/// Set to 60 when entering the grasped damage state and counted down once per update tick in
	/// SetNewAnimeDmDt while the state stays unchanged.
	/// </summary>
	int graspedFr_dc;	//掴み時、もがけない静止フレームカウンタ

//データベース
	int[,] mapDt;						//フロア設定用データ
	int stageMapWidth;					//マップの横ブロック数
	int stageMapDepth;					//マップの奥行数

	//リアル床高さ
	public float floorHeight;					//キャラの足が直接踏む地面高（坂箇所の段付きの部分を画面向こうの方向にしたものではない）
	float floorHeightLowerLift;					//リアルな地面高と、その座標を少し手前に引いた座標に降りている昇降機あったらその高さ
	bool nowChipEdge_f;					//キャラが立てるマップチップ面かどうか
	float heightEast;
	float heightWest;

	float nextX, nextZ;

	int pastGmNo;
	int inputBtn;
	int inputBtnPausing;
	int inputBtnBuffer;
	int brunoffGrpPunch_c;
	Camera _camera;

	//動作パターン単位制御データ
	public int animeFr_c;						//アニメパターンのフレーム数を数える
	int animeLp;						//アニメパターンのループ指定を設定する
        
	/// <summary>
	/// Reset to 0 whenever a new move or damage action starts, and otherwise incremented only on
	/// frames where refObj.updateTime_f is set.
	/// </summary>
	public int mtFr_c;						//各アクション毎に時の長さをカウントする

	int wInputX_c;					//単同方向連続入力回数カウンタ(ダッシュ用）
	float wInputXDir;					//単同方向連続入力(ダッシュ用）
	int wInputZ_c;					//単同方向連続入力回数カウンタ(ダッシュ用）
	float wInputZDir;					//単同方向連続入力(ダッシュ用）

	float posLadderX;					//はしごの初期位置X
	float posLadderZ;					//はしごの初期位置Z

	int startPosZm;						//開始時の入力ボタン

	public float posRealCameraX;			//カメラの移動結果位置X
	public float posRealCameraY;			//カメラの移動結果位置Y

	//ステージ切り話し通知用
	public Konst._K.enStageSeq stgNo;			//ステージ切り替え情報テーブル
	public StageMng stgMng;			//ステージごとにバトルスタートやボス対戦中のフラグを設定する

	GameObject goEnmDbg;
	RefereeObj refObj;
	GameObject goCam;
	GameObject blackBelt;

	SoundPlayer sndObj;

	keepingDt kDt;

	//スプライト情報
	bool thisObj2P_f;
	AnimeDt_Player aniPl;
	Player2PSprite sprt2P;
	[SerializeField] SpriteRenderer sprtPlayerNo;		//プレイヤーの番号表示


//1Pリングアウト位置記録
    private Vector3 brinkPosition;

	string dontmove;
	public Konst._K.enEnemyTypeNo type;
	string log;

	bool IsThisJimmy() {
		bool jimmy_f = false;
		if( playerType == enPlayerType.pJimmy ) {
			jimmy_f = true;
		}
		return jimmy_f;
	}

	/// <summary>
	/// Wrapper that keeps only the speed half of GetWalkSpdDtWithHeavyWeapon's result.
	/// </summary>
	float GetWalkHeavyWeaponSpd() {		//重量物を持った時の歩行スピード
		float spd = 0f;
		int animeFrAdd = 0;
		GetWalkSpdDtWithHeavyWeapon( ref spd, ref animeFrAdd );
		return spd;
	}

	/// <summary>
	/// Wrapper that keeps only the animation-frame half of the same lookup, so both values always
	/// come from one item check.
	/// </summary>
	int GetWalkHeavyWeaponFr() {		//重量物を持った時のアニメフレーム加算量
		float spd = 0f;
		int animeFrAdd = 0;
		GetWalkSpdDtWithHeavyWeapon( ref spd, ref animeFrAdd );
		return animeFrAdd;
	}

	/// <summary>
	/// Starts from the base speed with no extra frames and overrides both only when the carried
	/// item is a container, box or rock. Example with the defaults: no item gives 66 and 0, a light
	/// box gives 52 and 10, and a heavy rock gives 44 and 20. Any other item type keeps 66 and 0.
	/// </summary>
	void GetWalkSpdDtWithHeavyWeapon( ref float spd, ref int animeFrAdd ) {
		spd = speed;
		animeFrAdd = 0;
		int itemSNo = refObj.personRefDt[personNo].possessingItemSNo;
		// A negative item slot number means nothing is carried, so the base values stay.
		if( itemSNo < 0 ) {
			animeFrAdd = 0;
		}
		else {
			switch( refObj.itemRefDt[itemSNo].itemTypeNo ) {
				case Konst._K.enItemName.ein_X_Container:
				case Konst._K.enItemName.ein_X_Box:
				case Konst._K.enItemName.ein_X_Rock:
					spd = speedDownLv1;
					animeFrAdd = speedDownAnimeLv1;
					// The heavy flag upgrades the slowdown from level 1 to level 2 after level 1
					// has already been applied.
					if( refObj.itemRefDt[itemSNo].heavy_f ) {
						spd = speedDownLv2;
						animeFrAdd = speedDownAnimeLv2;
					}
					break;
			}
		}
	}

	/// <summary>
	/// Caches scene objects and sibling components by name; this must run before any camera, stage,
	/// sound or referee access below, because those fields are used without null checks.
	/// </summary>
	void InitGameObject() {
		goCam = GameObject.Find("Main Camera");
        blackBelt = GameObject.Find("BlackBelt");
		refObj = GameObject.Find("RefereeObject").GetComponent<RefereeObj>();

		stgMng = GameObject.Find("Stage").GetComponent<StageMng>();
		goEnmDbg = GameObject.Find("EnemyDebugPrefabs");
		sndObj = GameObject.Find("SoundObjects").GetComponent<SoundPlayer>();
		aniPl = GetComponent<AnimeDt_Player>();

//スプライトシート情報
		sprt2P = GetComponent<Player2PSprite>();
	}

	/// <summary>
	/// Seeds the real, predicted, display and global positions all from the transform, so every
	/// later copy chain starts from the same point.
	/// </summary>
	void InitPosData() {

		//リアル座標
		posReal.x = transform.position.x;
		posReal.y = transform.position.y;
		posReal.z = transform.position.z;

		//予測座標
		posNow.x = transform.position.x;
		posNow.y = transform.position.y;
		posNow.z = transform.position.z;

		//表示座標
		posDisp.x = transform.position.x;
		posDisp.y = transform.position.y;
		posDisp.z = transform.position.z;

        //グローバル
        glbPos.x = transform.position.x;
        glbPos.y = transform.position.y;
        glbPos.z = transform.position.z;

		actDam_f = false;


	}

	/// <summary>
	/// Copies the confirmed real position into posNow so the frame's movement is computed from it;
	/// SetPosDataNowToReal later writes the result back.
	/// </summary>
	void UpdatePrePosData() {
		posNow.x = posReal.x;
		posNow.y = posReal.y;
		posNow.z = posReal.z;	
	}

	void SetPosDataNowToReal() {		//位置確定内容を反映
		posReal.x = posNow.x;
		posReal.y = posNow.y;


		// On a ladder, z is snapped to a fixed slot within its 40-unit band. Example: posNow.z =
		// 100 gives FloorToInt(2.5) = 2, then 2*8+7 = 23, then 23*5 = 115.
		if( stateActMv == Konst._K.enActMv.eam_ladder ) {
			posReal.z = ( Mathf.FloorToInt( posNow.z / TEQ_SPEEDX_SOBUT ) * 8 + 7 ) * 5.0f;
		}
		else {
			posReal.z = posNow.z;
		}

	}

	/// <summary>
	/// Computes the camera target posCam from this player alone, or from the midpoint of both
	/// players when midCamPos_f is set. Height is derived from y + z and snapped to 5-unit steps by
	/// ChangeDotScale.
	/// </summary>
	void SetPosDataNowToCam() {		//位置確定内容を反映

		// The floor lookup is skipped on a ladder, so floorHeight keeps its last value while
		// climbing.
		if( stateActMv != Konst._K.enActMv.eam_ladder ) {
			GetFloorDt();				//-------キャラ足元の床高さ取得（同時にマップチップが立てるかどうかも取得
		}
		
		if( midCamPos_f ) {

			pos p1 = refObj.personRefDt[0].plyObj.posNow;
			pos p2 = refObj.personRefDt[1].plyObj.posNow;
			// On a beam, this player's z is snapped down to a multiple of 40. Example: 100 becomes
			// FloorToInt(2.5)*8*5 = 80.
			if( mapChip.beam_f || mapChip.ladderLowBeam_f ) {
				posNow.z = Mathf.FloorToInt( posNow.z / TEQ_SPEEDX_SOBUT ) * 8 * 5;
            }

			posCam.x = ( p1.x + p2.x ) / 2;	//カメラはキャラクターの中間位置へ

            // The second player's z is snapped the same way only when its reference data marks it
            // on a beam.
            float posNowZ = p2.z;
            if (refObj.personRefDt[1].fl_Beam_f){ 
                posNowZ = Mathf.FloorToInt (posNowZ / TEQ_SPEEDX_SOBUT) * TEQ_SPEEDX_SOBUT;
            }

			float posFloorHeight = p1.y;
			float prtPosFloorHeight = p2.y;	//初期値：暫定でプレイヤー同士の高さ

            //投げ技の動作中にプレイヤーのカメラが上下にブレないようにする制御
			if( !IsCameraMoveUpMotion( refObj.personRefDt[0].plyObj.stateActMv, kDt.dead1P_f ) ) {
				posFloorHeight = refObj.personRefDt[0].plyObj.floorHeight;
			} 
			if( !IsCameraMoveUpMotion( refObj.personRefDt[1].plyObj.stateActMv, kDt.dead2P_f ) ) {
				prtPosFloorHeight = refObj.personRefDt[1].plyObj.floorHeight;
			} 

			// Averages the two players' height-plus-depth. Example: heights 100 and 120 with
			// depths 40 and 80 sum to 340, and 340/2 = 170 stays 170 after snapping.
			float subHeight = ChangeDotScale( ( posFloorHeight + p1.z + prtPosFloorHeight + posNowZ ) / 2 ); //投げ技の動作中にプレイヤー２人、どちらかのカメラが上下にブレない場合にも対応



            //片方がはしご、もう片方が地上以外の動作中かどうか

			bool ladderBefore_f = false;

			// True when exactly one player is on a ladder and the other is in any state outside
			// ladder, standing, walking, carrying, jumping or crouching. This holds the camera
			// height back in that mixed case.
			if( refObj.personRefDt[0].charState == Konst._K.enActMv.eam_ladder &&
				refObj.personRefDt[1].charState != Konst._K.enActMv.eam_ladder &&
				refObj.personRefDt[1].charState != Konst._K.enActMv.eam_normal &&
				refObj.personRefDt[1].charState != Konst._K.enActMv.eam_walk && 
				refObj.personRefDt[1].charState != Konst._K.enActMv.eam_carryWalk && 
				refObj.personRefDt[1].charState != Konst._K.enActMv.eam_carryNormal && 
				refObj.personRefDt[1].charState != Konst._K.enActMv.eam_jump && 
				refObj.personRefDt[1].charState != Konst._K.enActMv.eam_crouch ||
				refObj.personRefDt[0].charState != Konst._K.enActMv.eam_ladder &&
				refObj.personRefDt[0].charState != Konst._K.enActMv.eam_normal &&
				refObj.personRefDt[0].charState != Konst._K.enActMv.eam_walk && 
				refObj.personRefDt[0].charState != Konst._K.enActMv.eam_carryWalk && 
				refObj.personRefDt[0].charState != Konst._K.enActMv.eam_carryNormal && 
				refObj.personRefDt[0].charState != Konst._K.enActMv.eam_jump && 
				refObj.personRefDt[0].charState != Konst._K.enActMv.eam_crouch &&
				refObj.personRefDt[1].charState == Konst._K.enActMv.eam_ladder ) {

				ladderBefore_f = true;
			}

			// Both players off their floor (e.g. both jumping) with no ladder mix: follow the
			// midpoint directly.
			if( p1.y != refObj.personRefDt[0].plyObj.floorHeight &&
				p2.y != refObj.personRefDt[1].plyObj.floorHeight &&
				!ladderBefore_f ) {
				posCam.y = subHeight;		//カメラはキャラクターの中間位置へ	

			} else {
				// Otherwise the camera follows freely only while this player is in its normal
				// damage state. In a damage state it may only move down, and only while either
				// player is being hit, which keeps knockback from lifting the view.
				if(stateActDm == Konst._K.enActDm.ead_normal && !ladderBefore_f ) {
					posCam.y = subHeight;		//カメラはキャラクターの中間位置へ	ぴょんぴょん耐性みたいなもん

				} else {
					if(subHeight < posCam.y ) {
                          //どちらかのキャラが殴られたとき
						if(refObj.personRefDt[0].plyObj.stateActDm != Konst._K.enActDm.ead_normal
						|| refObj.personRefDt[1].plyObj.stateActDm != Konst._K.enActDm.ead_normal ){
							posCam.y = subHeight;		//カメラはキャラクターの中間位置へ	ぴょんぴょん耐性みたいなもん
                        }
					}
				}
			}

			posCam.z = 0;	//カメラにZはいらんよねぇ～

		} else {
			// With one player followed, the same beam snapping applies to this player's z before
			// the camera height is taken.
			if( mapChip.beam_f || mapChip.ladderLowBeam_f ) {
				posNow.z = Mathf.FloorToInt( posNow.z / TEQ_SPEEDX_SOBUT ) * 8 * 5;
            }

			posCam.x = posNow.x;		//カメラはあるプレイヤーの座標を追ってくる

			float subHeight = ChangeDotScale( posNow.y + posNow.z );
			// Follows freely when not damaged; during damage the camera height may only decrease.
			if( stateActDm == Konst._K.enActDm.ead_normal ) {
				posCam.y = subHeight;		//カメラはキャラクターの中間位置へ
			} else {
				if(subHeight < posCam.y ) {
					posCam.y = subHeight;		//カメラはキャラクターの中間位置へ
				}
			}
			posCam.z = 0;	//カメラにZはいらんよねぇ～
		}

	}

	/// <summary>
	/// Returns false only for the two throw moves bakuma and tensatu, and only when the player is
	/// alive; the dead flag forces true.
	/// </summary>
	bool IsCameraMoveUpMotion( Konst._K.enActMv stateMv, bool dead_f ) {	//投げ技の動作中にプレイヤーのカメラが上下にブレないようにする制御
		bool moveF = true;

		switch( stateMv ) {
	        case Konst._K.enActMv.eam_bakuma:
	        case Konst._K.enActMv.eam_tensatu:
	        			moveF = false;
	        			break;
		}


		if( dead_f ){		//死亡時カメラ移動
			moveF = true;
		}

		return moveF;

	}

	/// <summary>
	/// The display position is currently an exact copy of posNow, with no offset added.
	/// </summary>
	void SetPosDataNowToDisp() {		//位置確定内容を反映
		posDisp.x = posNow.x;
		posDisp.y = posNow.y;
		posDisp.z = posNow.z;
	}

	void SetPosDataNowToGlobal() {		//GLOBALデータも同様に反映
		glbPos.x = posNow.x;
		glbPos.y = posNow.y;
		glbPos.z = posNow.z;
	}

	void SetPosDataFromDisp() {		//ゲームオブジェクトへ座標渡し
		// Only x and y reach the transform; depth is already folded into y by the position logic,
		// so the sprite's z is always 0.
		transform.position = new Vector3( posDisp.x, posDisp.y, 0 );	//ゲームオブジェクトへ座標渡し
	}


	public void SetPosReal( pos newPos, float x, float v ) {
    
		if( x < 0 && newPos.x > posReal.x ) {
			newPos.x = posReal.x;
		}
		if( x > 0 && newPos.x < posReal.x ) {
			newPos.x = posReal.x;
		}
		if( v > 0 && newPos.y < posReal.y ) {
			newPos.y = posReal.y;
		}
		if( v < 0 && newPos.y > posReal.y ) {
			newPos.y = posReal.y;
		}

		posReal = newPos;
	}

	/// <summary>
	/// Floors a coordinate to a multiple of 5. Example: 12.3 gives 10, and -3 gives -5 because
	/// FloorToInt rounds toward negative infinity.
	/// </summary>
	float ChangeDotScale( float num ) {	//ドット絵のガタガタ対策
		int num2 = Mathf.FloorToInt( num / 5 );			//現在のドットが何単位あるかを調べる
		float num3 = num2 * 5.0f;			//求めた単位数を座標に戻す
		return	num3;
	}

	/// <summary>
	/// Decides whether this player drives the camera (return value) and whether it should aim
	/// between both players (midCam_f, cleared first).
	/// </summary>
	bool IsCameraMove( ref bool midCam_f ) {
		bool camF = false;
		midCam_f = false;
		// Player 0 always drives in 1P mode. In other modes it drives while alive, using the
		// midpoint if player 2 is also alive, and also drives on the midpoint when both are dead.
		// If only player 0 is dead, both results stay false here.
		if( playerNo == 0 ) {	//１プレイヤー
			if( kDt.GetGameMode() == Konst._K.enGameMode.egm_1P ) {	//エンドレスマッチ（画面枠いっぱいネットに近い挙動
				camF = true;
			}
			else{						//ストーリーモード
				if( !kDt.dead1P_f ) {	//1Pが生きてる時
					camF = true;
					if( !kDt.dead2P_f ) {
						midCam_f = true;
					}
					else {
						midCam_f = false;
					}
				}
				else if( kDt.dead2P_f ) {		//プレイヤー２人とも死んだとき(希有かもしれないけど）
					midCam_f = true;
					camF = true;
				}
			}
		}
		else {
			// Any other player drives alone only when it is alive and player 0 is dead. When both
			// are alive it sets midCam_f but returns false, so player 0 does the driving.
			if( !kDt.dead2P_f ) {
				if( kDt.dead1P_f ) {
					camF = true;
				}
				else {
					midCam_f = true;
				}
			}
		}

		return camF;
    }

	/// <summary>
	/// Turns posCam into the actual camera position: clamp to the current stage area's limits, run
	/// the area-transition signalling, ease the camera toward the target, then stop it from moving
	/// outward past a limit.
	/// </summary>
	void SetCameraPos() {	//各キャラクターのposNow値より
		posRealCameraX = posCam.x;		//カメラの移動結果位置X
		posRealCameraY = posCam.y;		//カメラの移動結果位置Y

		// Limits are the area's raw bounds pulled inward by fixed offsets, with the lower bound
		// shifted by a further 160.
		int areaNo = stgMng.GetStgAreaNo();
        int limOffX = 960;  //横リミットオフセット量
		int limOffY = 540;  //縦リミットオフセット量
        int limU = stgMng.stageAreaDt[areaNo].limU - limOffY;
        int limD = stgMng.stageAreaDt[areaNo].limD + limOffY - 160;
        int limL = stgMng.stageAreaDt[areaNo].limL + limOffX;
        int limR = stgMng.stageAreaDt[areaNo].limR - limOffX;

		// The previous area's limits are also computed, and area 0 falls back to itself. They are
		// used only by the reverse-camera areas below.
		int prtAreaNo = 0;
		if( areaNo > 0 ) {
			prtAreaNo = areaNo - 1;
		}

        int limPrU = stgMng.stageAreaDt[prtAreaNo].limU - limOffY;
        int limPrD = stgMng.stageAreaDt[prtAreaNo].limD + limOffY - 160;
        int limPrL = stgMng.stageAreaDt[prtAreaNo].limL + limOffX;
        int limPrR = stgMng.stageAreaDt[prtAreaNo].limR - limOffX;


		// Cleared every call, so the transition notice lasts only while this call's conditions
		// hold.
		stgMng.stgAreaTransition_f = false;

		// The first area simply clamps to its limits and keeps the transition counter at zero, so
		// no easing or transition logic runs there.
		if( areaNo == 0 ) {
	        if (posRealCameraX < limL) {
	            posRealCameraX = limL;
	        } else if (posRealCameraX > limR) {
	            posRealCameraX = limR;
	        }
	        if (posRealCameraY < limD) {
	            posRealCameraY = limD;
	        } else if (posRealCameraY > limU) {
	            posRealCameraY = limU;
            }
            stgMng.stgAreaTransitionTime_c = 0;

        }else{
        //終盤　エリア切り替え演出

			bool initFlag = false;
			// The area's limit type says which edges count as leaving; diagonal types trigger on
			// either of their two edges.
			switch(stgMng.GetStgAreaLimitType() ) {
				case Konst._K.enLimitCheckType.elc_D :				//下のエリアの限界距離に引かれた
					if( posRealCameraY < limD ) {
						initFlag = true;

					}
					break;
				case Konst._K.enLimitCheckType.elc_U :				//上のエリアの限界距離に引かれた
					if( posRealCameraY > limU ) {
						initFlag = true;
					}
					break;
				case Konst._K.enLimitCheckType.elc_L :				//左のエリアの限界距離に引かれた
					if( posRealCameraX < limL ) {
						initFlag = true;
					}
					break;
				case Konst._K.enLimitCheckType.elc_R :				//右のエリアの限界距離に引かれた
					if( posRealCameraX > limR ) {
						initFlag = true;
					}
					break;
				case Konst._K.enLimitCheckType.elc_DR :
					if( posRealCameraY < limD || posRealCameraX > limR ) {
						initFlag = true;
					}
					break;
				case Konst._K.enLimitCheckType.elc_DL :
					if( posRealCameraY < limD || posRealCameraX < limL ) {
						initFlag = true;
					}
					break;
				case Konst._K.enLimitCheckType.elc_UR :
					if( posRealCameraY > limU || posRealCameraX > limR ) {
						initFlag = true;
					}
					break;
				case Konst._K.enLimitCheckType.elc_UL :
					if( posRealCameraY > limU || posRealCameraX < limL ) {
						initFlag = true;
					}
					break;
			}

				//学園終盤に限り　警戒レーザーに触れた時の処理
			if(areaNo == 1 && stgMng.stgAreaTransited_f == false ) {
				// In this level's second area, the transition is forced unless the map chip under
				// the player's x (x divided by 40, row 1) has gimmick number 1.
				if(Application.loadedLevelName == "Stage09-3") {
					initFlag = true;
					int mapChip = Mathf.FloorToInt(posNow.x / TEQ_SPEEDX_SOBUT);
					if(stgMng.stageMapDt[1,mapChip].gimmickNo == 1) {
						initFlag = false;
					}
				}
			}


			// While the transition is active, the counter advances only on update ticks and cycles
			// from 1 up to FALL_DEAD_MAX.
			if( stgMng.stgAreaTransited_f == false && initFlag ) {

				stgMng.stgAreaTransition_f = true;	//エリア変更鳴動通知
	
				if ( refObj.updateTime_f ){ 
                	stgMng.stgAreaTransitionTime_c++;
				}

	           if (stgMng.stgAreaTransitionTime_c >= FALL_DEAD_MAX) {
                    stgMng.stgAreaTransitionTime_c = 1;

	            }
	        }else if( stgMng.IsArrowLightOnFromStgArea() ) {	//エリア変更で矢印ランプが光っていたとき

	        	// A lit area arrow keeps the transition notice and counter running even when no
	        	// limit has been crossed.
	        	stgMng.stgAreaTransition_f = true;	//エリア変更鳴動通知
				if ( refObj.updateTime_f ){ 
                	stgMng.stgAreaTransitionTime_c++;
				}

	           if (stgMng.stgAreaTransitionTime_c >= FALL_DEAD_MAX) {
                    stgMng.stgAreaTransitionTime_c = 1;

	            }
	        } else {
	           	// Otherwise the transition is finished: the counter resets, two levels rebuild
	           	// door floors once, and stgAreaTransited_f latches so those rebuilds and the
	           	// forced checks above do not run again.
	           	stgMng.stgAreaTransitionTime_c = 0;

				if(stgMng.stgAreaTransited_f == false) {
					if(Application.loadedLevelName == "Stage05-1" && stgMng.GetStgAreaNo() == 2) {
						stgMng.SetMapNewFloorForDoor( 1, true, false, true );			//鉄格子道中作りこわれ工作用
						stgMng.SetMapNewFloorForDoor( 2, true, false, true );			//鉄格子道中作りこわれ工作用
					}
					if(Application.loadedLevelName == "Stage02-1" && stgMng.GetStgAreaNo() == 3) {
						stgMng.SetMapNewFloorForDoor( 3, false, false, true );			//鉄格子道中作りこわれ工作用
					}
				}
	           stgMng.stgAreaTransited_f = true;				//エリア遷移状態が完了
			}
			// The easing is measured from the camera's actual position, not from the last target.
			float distX = posRealCameraX - goCam.transform.position.x;
        	float distY = posRealCameraY - goCam.transform.position.y;
        	// Maximum camera step per update: three quarters of the player speed, which is 49.5
        	// with the default of 66.
        	float spd = speed * ( 3.0f / 4 );
			bool lockArea = false;
			// In two specific levels the second area is locked: the target is clamped to the
			// limits and the easing below is skipped, so the camera jumps there directly.
			if( stgMng.stgAreaNo == 1 ) {
				if(Application.loadedLevelName == "Stage08-4" || Application.loadedLevelName == "Stage09-3") {
					lockArea = true;
		            if (posRealCameraX < limL) {
		                posRealCameraX = limL;
		            } else if (posRealCameraX > limR) {
		                posRealCameraX = limR;
		            }
		            if (posRealCameraY < limD) {
		                posRealCameraY = limD;
		            } else if (posRealCameraY > limU) {
		                posRealCameraY = limU;
		            }
				}
			}
			
        	// When the gap exceeds one step, the camera moves one step toward the target, scaled
        	// by the referee's update timing factor; smaller gaps are taken in full.
        	if( Mathf.Abs( distX ) > spd ) {
        		float num = Mathf.Abs( distX ) / distX;
        		if(!lockArea) {
                	posRealCameraX = goCam.transform.position.x + ( spd * num * refObj.IsUpdateTimingFloat() );
            	}
        	}
        	if( Mathf.Abs( distY ) > spd ) {
        		float num = Mathf.Abs( distY ) / distY;

        		if(!lockArea) {
                	posRealCameraY = goCam.transform.position.y + ( spd * num * refObj.IsUpdateTimingFloat() );
            	}
        	}
            
        		//終盤エリア遷移制御
        	if((posRealCameraX < limL && goCam.transform.position.x > posRealCameraX) ||
        	   (posRealCameraX > limR && goCam.transform.position.x < posRealCameraX))
        	{
        		// If the target is past a horizontal limit and the camera would move further out,
        		// the camera holds. In reverse-camera areas, while this player blinks
        		// invulnerable, it only holds when the previous area's limits are also exceeded.
        		if( IsReverseCameraPosArea() && mutekiBlinkTime_dc > 0 ) {
        			if((posRealCameraX < limPrL && goCam.transform.position.x > posRealCameraX) ||
        			   (posRealCameraX > limPrR && goCam.transform.position.x < posRealCameraX))
        			{
		        		posRealCameraX = goCam.transform.position.x;
		        	}
	        	} else {
	        		posRealCameraX = goCam.transform.position.x;
	        	}
        	}
        	// The same outward hold applies vertically, with special handling during a
        	// reverse-camera blink.
        	if((posRealCameraY < limD && goCam.transform.position.y > posRealCameraY) || 
        	   (posRealCameraY > limU && goCam.transform.position.y < posRealCameraY ))
        	{
        			//キャラクタが点滅しているとき（エリア遷移中）はカメラを戻す
				int realMuteki_dc = 0;
				// The blink count that matters is the larger of both players' counts when the
				// camera uses the midpoint. Otherwise it is this player's count, and only if this
				// player is alive.
				if( midCamPos_f ) {
					Base00Player playerTwo = refObj.personRefDt[1].plyObj;
					realMuteki_dc = playerTwo.mutekiBlinkTime_dc;
					if( mutekiBlinkTime_dc > playerTwo.mutekiBlinkTime_dc ) {
						realMuteki_dc = mutekiBlinkTime_dc;
					}
				} else {
					if( personNo == 0 ) {
						if( !kDt.dead1P_f ) {
							realMuteki_dc = mutekiBlinkTime_dc;
						}
					}
					if( personNo == 1 ) {
						if( !kDt.dead2P_f ) {
							realMuteki_dc = mutekiBlinkTime_dc;
						}
					}
				}

        			//終盤エリア遷移制御
				if( IsReverseCameraPosArea() && realMuteki_dc > 0 ) {
				
					// Both flags are measured against the previous area's lower limit. Only initUp
					// snaps the target to the current upper limit; initDown keeps the eased
					// target. Either way posCam.y is synced to the result.
					bool initUp = false;
					bool initDown = false;
					//カメラの垂直ポジションが下のエリア手前の時は下のエリアのカメラの位置もあるので際
					if(posRealCameraY < limPrD) {
						if(goCam.transform.position.y > posRealCameraY) {
							initUp = true;
						}
					}

					//カメラの垂直ポジションが上のエリア手前の時も上とおなじだよ
					if(posRealCameraY > limPrD) {
						if(goCam.transform.position.y < posRealCameraY) {
							initDown = true;
						}
					}



        			if((initUp) || (initDown)) {
			        	if( !initDown ) {
							posRealCameraY = limU;
						}
						posCam.y = posRealCameraY;
			        }
				} else {
					// Outside a reverse-camera blink, the camera keeps its current height.
					posRealCameraY = goCam.transform.position.y;
				}
        	}
	       	
	    }
	       
	    // The camera z of -10 is fixed; the black belt is then placed relative to the final camera
	    // position so both move together.
	    goCam.transform.position = new Vector3(posRealCameraX, posRealCameraY, -10);
	    SetBlackBeltPos(goCam.transform.position.x, goCam.transform.position.y);

	}

	/// <summary>
	/// True only in the listed level, and only in its areas 1 and 2.
	/// </summary>
	bool IsReverseCameraPosArea(){

		bool flag = false;
		
		switch(Application.loadedLevelName) {
			case "Stage06-2":									//背景が通電切れで狂ったとき
				if(stgMng.stgAreaNo == 1 || stgMng.stgAreaNo == 2) {
					flag = true;
				}
				break;
		}


		return flag;
	}



    /// <summary>
    /// Places the black belt at a fixed offset from the camera: 960 left of it and 300 below it
    /// (540 down, then 240 back up).
    /// </summary>
    void SetBlackBeltPos(float camX, float camY) {
        float blackBeltX = camX - 960;
        float blackBeltY = camY - 540 + 160 + 80;
        blackBelt.transform.position = new Vector3(blackBeltX, blackBeltY, 0);
    }


	/// <summary>
	/// Starts a new move action when the move differs from stateActMvPast and the player is not in
	/// a damage state. Otherwise it counts the current action's frames.
	/// </summary>
	void SetNewAnimeMvDt( Konst._K.enActMv enActMv ) {
		if( stateActMvPast != enActMv && stateActDm == Konst._K.enActDm.ead_normal ) {

			// Leaving the first punch leaves a 5-frame counter in the player's reference data.
			if(stateActMvPast == Konst._K.enActMv.eam_punchA) {
				refObj.personRefDt[personNo].afterPunchA_dc = 5;
			}
			//新しいアクションであれば、アニメーションパターンを変更してアニメインデックスを０にする

			stateActMv = enActMv;
			// Both the frame counter and the pattern index restart, so the new action always plays
			// from its first pattern.
			animeFr_c = 0;
			animIndex = 0;

            // For these two character types, a jump kick started while inputBtn is 2 skips
            // directly to pattern 2.
            if (charDebugType == Konst._K.enEnemyTypeNo.eet_Lin || charDebugType == Konst._K.enEnemyTypeNo.eet_LinM) {
                if (animIndex < 2 && inputBtn == 2 && enActMv == Konst._K.enActMv.eam_jkick) {
                    animIndex = 2;
                }
            }

            // The attack sound is chosen by the referee for this pattern and frame. Bru's grasp
            // stays silent at this point, and Bru's grasp kick plays with grasp handling enabled.
            if (refObj.IsSETimingPlayerMv(charDebugType, stateActMv, animIndex, animeFr_c)) {

	            if(charDebugType == Konst._K.enEnemyTypeNo.eet_Bru ) {
	            	switch( stateActMv ) {
	            	  case Konst._K.enActMv.eam_grasp :	//ブルーの掴み時はまだ掴む音はならん
	            	  	break;
	            	  case Konst._K.enActMv.eam_grpUKick :		//ブルーの掴み蹴り時は別の音がなる
	              			sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0, true);	//掴み時制御あり
		             	break;
	            	  default:
	              			sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0, false);	//敵の攻撃SEのセット
	              		break;
	            	}
	            }else{

	            	sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0, false);	//敵の攻撃SEのセット
				}
            }

            //モーション開始時にリセットしたいフラグ類
			refObj.SetInitAtkFlags(personNo, stateActMv, stateActDm);

			// In character-debug mode the tables come from this class's own loader; otherwise they
			// come from the attached AnimeDt_Player. Both fill animePr, animeLp and animMax.
			if( charDebug_f ) {
				NewAnimeMvDt(enActMv, ref animePr, ref animeLp, ref animMax);
			}else{
				GetComponent<AnimeDt_Player>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp, ref animMax);
			}

            refObj.SetInitAtkHitFlags(personNo);//新規アクションで攻撃判定のヒットが可能に

            // A new action marks a fresh technique and clears the hit-stop flag so hits can
            // register again.
            newTec_f = true;

            hitStopped_f = false;

			mtFr_c = 0;
		} else {

		   // Within a continuing action, newTec_f is true only on frame 1 of pattern 3 of Ex04's
		   // sobut, which lets that single move hit twice.
		   if( charDebugType == Konst._K.enEnemyTypeNo.eet_Ex04 && enActMv == Konst._K.enActMv.eam_sobut && animIndex == 3 && animeFr_c == 1 ) {
			   newTec_f = true;
		   }else{
		       newTec_f = false;
		   }
	       // Action time advances only on update ticks, so paused frames do not lengthen the
	       // action.
	       if ( refObj.updateTime_f ){ 
	          mtFr_c++;
		   }
		}
	}



	/// <summary>
	/// Applies a damage state in two steps. A change from the current state resets the animation
	/// position. A change from stateActDmPast also reloads tables, resets timers and handles the
	/// groggy number. Without a change from stateActDmPast, it just ticks timers.
	/// </summary>
	void SetNewAnimeDmDt( Konst._K.enActDm enActdm ) {
		if( stateActDm != enActdm ) {
			//新しいアクションであれば、アニメーションパターンを変更してアニメインデックスを０にする
			stateActDm = enActdm;
			animeFr_c = 0;
			animIndex = 0;



		}

		// The gear-fly flag survives only while the state stays ead_fly1_f.
		if( enActdm != Konst._K.enActDm.ead_fly1_f ) {
			refObj.personRefDt[personNo].flyFromGear_f = false;
		}


		// Compared with stateActDmPast rather than stateActDm, since stateActDm was already
		// overwritten above.
		if( stateActDmPast != enActdm ) {
			//新しいアクションであれば、アニメーションパターンを変更してアニメインデックスを０にする
			stateActDm = enActdm;
			animeFr_c = 0;
			animIndex = 0;

			refObj.SetInitAtkFlags(personNo, stateActMv, stateActDm);

			Konst._K.enEnemyTypeNo enmTypeNo = Konst._K.enEnemyTypeNo.eet_non;
			if( charDebug_f ) {
				enmTypeNo = charDebugType;
				NewAnimeDmDt(enActdm, ref animePr, ref animeLp, ref animMax);
			}else{
				GetComponent<AnimeDt_Player>().NewAnimeDmDt(enActdm, ref animePr, ref animeLp, ref animMax);
			}
			mtFr_c = 0;


			// A fresh grasp gives 60 update ticks during which the player cannot struggle.
			if( enActdm == Konst._K.enActDm.ead_grasp ) {
				graspedFr_dc = 60;	//掴んだ瞬間は暴れられない
			}

			//----groggyNoの処分（グロッキー状態でなくなったとき）
			if(stateActDmPast == Konst._K.enActDm.ead_groggy ) {//前回グロッキーだったフラグを覗いて現在がグロッキーであるフラグ
				// Leaving groggy returns the groggy number to the referee through DestroyGroggyNo,
				// which takes it by ref.
				if( stateActDm != Konst._K.enActDm.ead_groggy ) {

						refObj.DestroyGroggyNo( ref groggyNo );//StageMng.GroggyNoの処分

				}
			}
				//----ここまで groggyNoの処分


			if( stateActDm == Konst._K.enActDm.ead_groggy ) {


				// animIndex is 0 here, so size data comes from the first pattern row of the newly
				// loaded table.
				int enmHlfWidth = animePr[animIndex,11];
				int enmDepth = animePr[animIndex,13];

				// A number is requested only when none is held (negative), so re-entering groggy
				// does not allocate a second one. The enemy type is eet_non unless in debug mode.
				if( groggyNo < 0 ) {
					groggyNo = refObj.GetGroggyNo(posNow.x, posNow.z, enmHlfWidth, enmDepth, this.transform.localScale.x, enmTypeNo, personNo);
				}
			}

		} else {
		   // Unchanged damage state: action time and the grasp lockout count only on update ticks,
		   // and the lockout stops at 0.
		   if ( refObj.updateTime_f ){ 
	          mtFr_c++;
		   }
		   if( graspedFr_dc > 0 && refObj.updateTime_f ) {
			 graspedFr_dc--;
		   }
		}


	}


}
