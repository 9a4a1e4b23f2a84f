/**
 * @file
 * @brief 敵情報を取り扱う。
 */
//--------------------------------------
//
// 敵情報
//
//
//--------------------------------------
using UnityEngine;
using Konst;
using enEnemyTypeNo = Konst._K.enEnemyTypeNo;
using enFarPosType = Konst._K.enFarPosType;
using enBossAtkPow = Konst._K.enBossAtkPow;
using enEnmLv = Konst._K.enEnmLv;
using enStageSeq = Konst._K.enStageSeq;
using enActMv = Konst._K.enActMv;
using enActDm = Konst._K.enActDm;
using enMapChipProp = Konst._K.enMapChipProp;

public partial class Base01Enemy : MonoBehaviour
{
	public	bool	debug_f = false;	// デバックプリント実行
	private const int setSameTgTime = 30;			// 反応しない時間	
	private int	setSameTgTime_dc;
	private int	inChipX; 					// リスポーン時のチップ位置を
	private int	inChipZ; 					// 保持する
	public	int	chipX; 						// 現在のマップチップ位置
	public	int	chipZ;
	public	enEnemyTypeNo	enemyTypeNo;	// 敵種類No
	private int		enmPersonDtIndex = -1;	// 出現したPersonDtIndexを記録
	
	// デバックオンリー----------------
	private Base00Player pl1Obj;	
	private	bool	enmCharDebug_f;			// テスト変更キャラを使用
	private	bool	enmCharDebugFor2P_f;	// ２Ｐプレイ中の開始時キャラクター
	private	bool	enm2POnly_f;			// ２Ｐ専用キャラクター

	private	bool	enmLocalOnly_f;			// ローカル専用キャラクター
	// 個別に制御しているキャラパラメータ----------
	private int		enmGrpNo; 				// 出現グループ
	private int		enmGrpInNo; 			// 出現グループ内の順番
	private int		enmNextChrNo; 			// リレー指定のキャラ番号
	private int		enmWaitTime;			// 出現までのウエイトタイム
	private enFarPosType enmFarPos;			// 敵から見て反対位置で出現(狙い撃ち)
	private bool		enmAppearInit;			// 出現の時は落下開始
	private int		enmTogetherChrNo;		// 自分が出現時に同時に出現するキャラ番号
	private	int		enmBringItem;			// ザコキャラが持ってくるアイテム
	private int		enmInItem;				// キャラの中にいるアイテム番号(取る前/叩いて出現)
	private bool	enmBossPrior_f;			// ボスを優先する処理
	private bool	itemThrowWait_f;		// アイテム投げのアイテム配置決定待ち
	private enBossAtkPow	enmBossAtkPow;	// ボスのグラブ攻撃力
	private enEnmLv		enmLv;				// 初期ステータス;

	public float speed = 60.0f;	// キャラ移動速度
	private	const	float	ENEMY_JUMP_INIT_VEL = 5.0f;	// キャラクタージャンプ初速
	/// <summary>
	/// Gravity is applied as ENEMY_JUMP_GRAV * updateTimeDelta * 5 per call in FallDown and in the
	/// jump-kick branch of GetJumpData; at an updateTimeDelta of 1/60, jumpVy drops by about 0.98
	/// each call.
	/// </summary>
	private	const	float	ENEMY_JUMP_GRAV		= 11.75f;	// キャラクタージャンプ重力
	/// <summary>
	/// Multiplies depth speed in GetWalkZData; at 1.0, depth speed equals horizontal speed before
	/// walkSync is applied.
	/// </summary>
	private const	float	Z_DEC = 1.0f;				// キャラ敵が横移動時重力-1.0fされる
	private InitSurvivalDt	svInitDt;	// オプションDtのクラスの内容初期化
	// 通信時遅延アニメ再生用====-
	private	bool			onlineInit_f;		// オンライン時初期化した

	public Rect rectAt1;			// 攻撃判定１
	public Rect rectAt2;			// 攻撃判定２
	public Rect rectDm1;			// 喰らい判定１	
	public Rect rectDm2;			// 喰らい判定２	
	public Vector2	rangeAddIsp;	// 判定等を使う密着範囲の追加
	
	// レール
	public StageMng	stgMng;
	public enStageSeq	stgNo;
	// キャラクタークラス
	private float pastGraspedX;
	public RefereeObj	refObj;
	public AIMain		aiDt;
	// 他外部コンポーネント
	private SoundPlayer		sndObj;
	private GameObject		goCam;
	private keepingDt		kDt;	// 共通キャラデータ
	private GameObject[]	plGO;
	private Base00Player[]	plObj;

	// 敵共用アニメ--------------------------
	public Sprite[]			run;
	public Sprite[]			jump;
	public Sprite[]			idle;
	public Sprite[]			crouch;		// 屈伸
	public Sprite[]			punchA;
	public Sprite[]			punchB;
	public Sprite[]			kick;
	public Sprite[]			ladder;
	public Sprite[]			jkick;
	public Sprite[]			headbutt;
	public Sprite[]			elbow;
	public Sprite[]			sobut;
	public Sprite[]			spinhead;
	public Sprite[]			finA;
	public Sprite[]			finB;
	public Sprite[]			tensatu;	// てんさつばっち
	public Sprite[]			bakuma;
	public Sprite[]			ryubi;
	public Sprite[]			itmDefV;	// アイテム投げデフォルト縦
	public Sprite[]			itmDefH;	// アイテム投げデフォルト横
	public Sprite[]			itmDefL;	// アイテム投げデフォルトしゃがみ
	public Sprite[]			carryNormal;// 運ぶ時立ち
	public Sprite[]			carryWalk;	// 運ぶ時歩き
	
	// 敵グループ共用アニメ-------------------
	public	Sprite[]		grpPr;
	public	Sprite[]		grasp;		// 掴む
	public	Sprite[]		grpAtkA;	// 掴まれて攻撃A
	public	Sprite[]		grpAtkB;
	public	Sprite[]		grpUKick;	// グループ攻撃アッパーキック
	public	Sprite[]		grpThrow;	// 掴みから投げ
	
	// 敵共通ダメージ系
	public	Sprite[]		hitBackA;	// 通常の被弾(クサイ、膝蹴り)
	public	Sprite[]		hitBackB;	// 通常の被弾(肘)
	public	Sprite[]		groggy;		// 横回転
	public	Sprite[]		flyF;		// ジャンプ攻撃に吹き飛ぶ(縦回転ブレ)
	public	Sprite[]		flyB;		// 肘などあたると
	public	Sprite[]		down;
	public	Sprite[]		awake;
	public	Sprite[]		deadBlink;
	public	Sprite[]		dead;		// 死亡
	public	Sprite[]		downB;		// 少しの間
	
	// 敵共通被弾系--
	public	Sprite[]		grasped;	// 掴まれ
	public	Sprite[]		grpedDmA;	// やられアニメ
	public	Sprite[]		grpedDmB;	
	public	Sprite[]		grpedUKick;	// アッパーキック
	public	Sprite[]		grpedThrow;	// 投げ
	public	Sprite[]		grpedFlyA;	// 投げダメージフライ
	public	Sprite[]		grpedFlyB;	
	public	Sprite[]		grpedCnlFt; // 投げフィニッシュ
	public	Sprite[]		graspedPr;	
	public	Sprite[]		off;		// キャラ降り
		
	public	Sprite[]		grpedDmC;
	public	Sprite[]		grpedDmD;
	public	Sprite[]		grpedDmE;
	public	Sprite[]		grpedDmF;
	
	// 個別Pr------
	public	int				personNo = -1;		// 自分のキャラ
	
	// 現アクションステート--
	public	enActMv			stateEnmActMv;		// 動作のステート
	/// <summary>
	/// SetNewAnimeMvDt compares the requested state against this value; only a differing value
	/// resets the animation.
	/// </summary>
	private enActMv			stateEnmActMvPast;	//
	public	enActDm			stateEnmActDm;		// 攻撃のステート
	private enActDm			stateEnmActDmPast;	//

	// 敵現アクションステート--
	public	enActMv			insActMv;			// 現アクション内容
	public	enActDm			insActDm; 			// 現ダメージ内容
	// 別データ--
	public	int				crouchTime;			// しゃがみ時間を保存
	private	Vector3			scale;				// 弾を打ち出す方向設定に使用
	// 被投げられ状態の待機
	private	ThrowPosDt		soThrowedDt;		// 投げられ相手のデータ
	// 使用テクでダメージを分ける
	private	enActMv			stateEnmDmTec;		//
	private float			jumpVy;				// ジャンプＹのベロシティ

	// アニメ用配列のポインタ----
	public	int				animIndex;			// フレームでプラスされる
	private	int				animMax;			// アニメの最大枚数

	private	float			leftToCenter;		// 画像の左端から中央までの距離を保持	
	// フラグ部------
	private	bool			actDam_f;			// ダメージ状態になったフラグ
	/// <summary>
	/// Holds two entries, indices 0 and 1. It has no initializer here, so it must be allocated
	/// before SetInitSameTecHitFlags runs.
	/// </summary>
	private	bool[]			sameTecHit_f;		// 同じテクに判定を食らわない
	public	int				groggyNo;			// 

	private	float			playerDir;			// プレイヤーの向きを保存
	private	bool			graspApproach_f;	// 掴みを降りる
	// マップ用=======
	private	mapChipProp[,]	stageMapDt;		// マップチップデータ
	private	int				stageMapWidth;	// 最大整数値
	private	int				stageMapDepth;	// 最大奥行

	[HideInInspector]
	public	float			floorHeight;		// 地面の高さ
	// 細かい段差判定
	private	bool			nowChipEdge_f;		// 崖判定				
	private	float			heightEast;			// 崖判定
	private	float			heightWest;
					
	private	float			nextX;				// 次の高さ(地形判定用)
	private float			nextZ;				// 地形判定用	
	private bool			lowsetLadderOverlap_f;	// けつの部分はしごの途中
	private	int				lowestLadderArrZ;		// マップチップ上のしまうZ
	private	int				lowestLadderZm;			// 
	private float			lowestLadderPosZ;		// 

	private int[,] mapDt;
	private Camera	_camera;

	// 位置----
	public	pos	posNow			= new pos();
	/// <summary>
	/// posReal is the committed position for the frame and posNow the working copy that movement
	/// edits. UpdatePrePosData copies real into now, SetPosDataNowToReal commits now back to real,
	/// SetPosDataNowToDisp copies now into posDisp, and SetPosDataFromDisp writes posDisp to the
	/// transform.
	/// </summary>
	private	pos	posReal			= new pos();
	private	pos	posCam			= new pos();
	public	pos	posDisp			= new pos();	// 画面描画用

	// アニメパターン-
	private int[,] animePr = new int[16, 19]; 	// アニメパターンを保存する

	// フレームカウンタ================
	private	int		animeFr_c;
	private int		animeFrPr;
	private	int		animeLp;
	private	int		mtFr_c;
	/// <summary>
	/// Set to 60 when the grasp damage state starts, and decremented once per updated frame while
	/// it stays above zero.
	/// </summary>
	private int		graspedFr_dc;
	private int		brunoffGrpPunch_c;
	private int		wInput_c;
	/// <summary>
	/// Last horizontal input sign (-1 or 1) from GetWalkXData, or 0 after it is cleared in states
	/// other than standing, walking or carrying.
	/// </summary>
	private float	wInputDir;
	private float	initJumpX;
	public float	 posRealCameraX, posRealCameraY;

	// マップチップ保存
	private Base00Player.mapchip	mapChip = new Base00Player.mapchip();	//床の情報（プレイヤーと同じ形、StageMng.GetFloorDtが入れる）
	private pos		posAddJump = new pos();
	private pos		posAddMove = new pos();
	private pos		posAddJumpBuffer = new pos();	// 浮遊用
	private	SerialReverseDt[]	revDirDt = new SerialReverseDt[3];
	
	// はしごの位置
	private float	posLadderX, posLadderZ;
	// はしごの最下層エリアマレ
	private int	startPosZm;	// スタート地点

	/// <summary>
	/// Clears both entries so the next hit from either slot can land again.
	/// </summary>
	private void SetInitSameTecHitFlags()
	{
		this.sameTecHit_f[0] = false;
		this.sameTecHit_f[1] = false;
		return;
	}
	
	/// <summary>
	/// Seeds real, working and display positions from the transform so that the first frame starts
	/// with no offset between them; it also clears the damage flag.
	/// </summary>
	private void InitPosData()
	{
		this.posReal.x = this.transform.position.x;
		this.posReal.y = this.transform.position.y;
		this.posReal.z = this.transform.position.z;
		this.posNow.x  = this.transform.position.x;
		this.posNow.y  = this.transform.position.y;
		this.posNow.z  = this.transform.position.z;
		this.posDisp.x  = this.transform.position.x;
		this.posDisp.y  = this.transform.position.y;
		this.posDisp.z  = this.transform.position.z;
		
		this.actDam_f = false; // ダメージを受けている状態ではない
	}
	
	/// <summary>
	/// Must run before movement is applied, so each frame starts from the committed position rather
	/// than from last frame's display-adjusted value.
	/// </summary>
	private void UpdatePrePosData()
	{
		// nowからprevious情報を得る
		this.posNow.x = this.posReal.x;
		this.posNow.y = this.posReal.y;
		this.posNow.z = this.posReal.z;
		
		return;
	}

	private void SetPosDataNowToReal()
	{
		// nowを確定させ、realへ代入
		this.posReal.x = this.posNow.x;
		this.posReal.y = this.posNow.y;
		// はしご中はチップ位置へ補正する
		if ( this.stateEnmActMv == enActMv.eam_ladder)
		{
			// On a ladder, z snaps to the top of its 40-unit chip row, e.g. posNow.z 130 gives
			// floor(130/40)=3, then (3*8+7)*5 = 155.
			this.posReal.z = ( ((float)Mathf.FloorToInt ( this.posNow.z/40f ))*8f + 7f )*5f;
		}else{
			this.posReal.z = this.posNow.z;
		}
		return;
	}

	/// <summary>
	/// Refreshes mapChip from the current position first, so the beam flags tested below describe
	/// this frame's chip.
	/// </summary>
	private void SetPosDataNowToCam()
	{
		// 描画位置てない
		// 奥行画像切り替え判定用
		this.GetFloorDt();
		// Z軸補正
		if ( this.mapChip.beam_f || this.mapChip.ladderLowBeam_f )
		{
			// On a beam, z snaps down to the start of its 40-unit row, e.g. 130 becomes 3*40 =
			// 120.
			this.posNow.z = Mathf.FloorToInt( this.posNow.z/40f ) * 8f * 5f;
		}
		return;
	}
	
	private void SetPosDataNowToDisp()
	{
		// nowを確定させ、realへ代入
		this.posDisp.x = this.posNow.x;
		this.posDisp.y = this.posNow.y;
		this.posDisp.z = this.posNow.z;
		return;
	}

	private void SetPosDataFromDisp()
	{
		// Depth is not carried into the transform; z is written as 0 and only x and y place the
		// sprite.
		this.transform.position = new Vector3( this.posDisp.x , this.posDisp.y, 0f );
		return;
	}

	///-------
	private float ChangeDotScale( float num) // キャラの足元をアニメ後に得たい時に使用
	{
		int	result = Mathf.FloorToInt( num/5f );
		float	returnValue = result * 5f;
		return returnValue;
	}

	// タイミングをチェックしてアニメ
	/// <summary>
	/// アニメ状態更新(キャラクランチング用)
	/// </summary>
	private void SetNewAnimeMvDt( enActMv enActMv )
	{
		// ステート遷移があるかを判定
		if ( this.stateEnmActMvPast != enActMv && this.stateEnmActDm == enActDm.ead_normal )
		{
			this.stateEnmActMv = enActMv;
			
			this.animeFr_c = 0;// アニメフレーム
			this.animIndex = 0; // アニメインデックス
			// ステート遷移に関連するフラグを初期化
			this.refObj.SetInitAtkFlags( this.personNo, this.stateEnmActMv, this.stateEnmActDm );
			// Attack flags are reset before the new pattern is built into animePr, and hit flags
			// are reset after it.
			this.NewAnimeMvDt( enActMv, ref this.animePr, ref this.animeLp, ref this.animMax );
			this.refObj.SetInitAtkHitFlags ( this.personNo ); // 
			this.mtFr_c = 0; // モーションタイマー
		}else{
			if ( this.refObj.updateTime_f )
			{
				this.mtFr_c++; // モーションタイマー
			}
		}
		
		// 行動カットを判定---------
		if ( this.stateEnmActMv != enActMv.eam_jump )
		{
			// initJumpX only survives while the character is in the jump state.
			this.initJumpX = 0f;
		}
	}

	/// <summary>
	/// ダメージアニメ状態更新(キャラクランチング用)
	/// </summary>
	private void SetNewAnimeDmDt( enActDm enActdm )
	{	
		// ステート遷移があるかを判定
		if ( this.stateEnmActDmPast != enActdm )
		{
			this.stateEnmActDm = enActdm;
			
			this.animeFr_c = 0;// アニメフレーム
			this.animIndex = 0; // アニメインデックス
			// ステート遷移に関連するフラグを初期化
			this.refObj.SetInitAtkFlags( this.personNo, this.stateEnmActMv, this.stateEnmActDm );
			// アニメパターンを再作成
			this.SetNewAnmDmDt( this.enemyTypeNo, this.stateEnmActDm, ref this.animePr, ref this.animeLp );

			this.mtFr_c = 0; // モーションタイマー

			// 掴まれアニメに書き換えた時のセットフラグ
			if ( enActdm == enActDm.ead_grasp )
			{
				// フレーム
				this.graspedFr_dc = 60;
			}
			// グロッキーを破棄--
			if ( this.stateEnmActDmPast == enActDm.ead_groggy && this.stateEnmActDm != enActDm.ead_groggy)
			{
				// Leaving groggy releases the groggy object through groggyNo by reference, before
				// any new one could be created below.
				this.refObj.DestroyGroggyNo( ref this.groggyNo );
			}

			// グロッキー(足元に岩石を配置)
			if ( this.stateEnmActDm == enActDm.ead_groggy )
			{
				// animIndex is 0 here after the reset above, so the first row's offsets position
				// the groggy object, which is created at posNow and facing localScale.x.
				int	tPosXm = this.animePr[this.animIndex,11];
				int	tPosZm = this.animePr[this.animIndex,13];

				// グロッキーオブジェクトを生成、番号を保存
				this.groggyNo = this.refObj.GetGroggyNo ( this.posNow.x, this.posNow.z,
														  tPosXm, tPosZm, this.transform.localScale.x,
														  this.enemyTypeNo, this.personNo );
			}
		}else{
			if ( this.refObj.updateTime_f )
			{
				this.mtFr_c++; // モーションタイマー
			}
			
			// For example, 60 set at grasp start reaches 0 after 60 updated frames; frames without
			// updateTime_f do not count.
			if ( this.graspedFr_dc > 0 && this.refObj.updateTime_f )
			{
				this.graspedFr_dc--;
			}
		}

		// ダメージ状態系を判定
		if ( this.stateEnmActDm != enActDm.ead_normal )
		{
			// Every damage state cancels the stored jump x.
			this.initJumpX = 0f;
		}
	}
	
	// 床についたらheightとjumpVyを初期化	
	private float GetJumpData( float height, bool input )
	{
		if ( this.stateEnmActDm == enActDm.ead_normal )
		{
			this.posAddJump.x = 0f;
		}
		
		switch ( this.stateEnmActMv )
		{
			case enActMv.eam_normal:
			case enActMv.eam_walk:
				if ( height <= this.floorHeight ) 
				{
					height = this.floorHeight;
					this.jumpVy = 0.0f;
					// Jumping starts only from the ground, with no damage state, by setting jumpVy
					// to 25 and switching to the jump state.
					if ( input && stateEnmActDm == enActDm.ead_normal )
					{
						this.jumpVy = 25f;
						this.stateEnmActMv = enActMv.eam_jump;
						// ジャンプキック
						this.sndObj.SetSEEnemyAtk( this.enemyTypeNo, this.stateEnmActMv, 0, false );
					}else{
					}
				}else{
					this.FallDown();
				}
			break;
			case enActMv.eam_init:
				if ( this.enmAppearInit )
				{
					height = this.floorHeight;
					this.jumpVy = 0.0f;
				}
			break;
			case enActMv.eam_jump:
				// Landing is only checked on updated frames, so a jump never ends on a paused
				// frame; on landing the state goes to crouch.
				if ( height <= this.floorHeight && this.refObj.updateTime_f ) 
				{
					height = this.floorHeight;
					this.jumpVy = 0.0f;
					this.stateEnmActMv = enActMv.eam_crouch;
				}else{
					this.FallDown();
				}
			break;
			case enActMv.eam_jkick:
				if ( height <= this.floorHeight && this.refObj.updateTime_f ) 
				{
					height = this.floorHeight;
					this.jumpVy = 0.0f;
					this.stateEnmActMv = enActMv.eam_crouch;
				}else{
					// Gravity is applied directly here without FallDown, so the state stays jkick
					// while airborne.
					this.jumpVy -= ( ENEMY_JUMP_GRAV
									* this.refObj.updateTimeDelta
									* 5f );
				}
			break;
			case enActMv.eam_crouch:
				// Crouch ends two frames before the first row's count, e.g. animePr[0,0]=10
				// returns to normal once animeFr_c reaches 8.
				if ( ( this.animePr[0,0] -2 ) <= this.animeFr_c )
				{
					this.stateEnmActMv = enActMv.eam_normal;
				}
			break;
			case enActMv.eam_bakuma:
				if ( (  this.animePr[0,0] -2 ) <= this.animeFr_c )
				{
					// アニメ遷移
					this.stateEnmActMv = enActMv.eam_jump;
					// Switching to jump with zero velocity means the next call finds it airborne
					// and starts falling.
					this.jumpVy = 0f;
				}else{
				}
			break;
			case enActMv.eam_ryubi:
				// 空中ならジャンプして、描札を落として割れる
				if ( this.animIndex == 7 && (  this.animePr[7,0] -2 ) <= this.animeFr_c )
				{
					this.FallDown();
				}else{
					this.jumpVy = 0.0f;
				}
			break;
			case enActMv.eam_spinhead:
			break;
			case enActMv.eam_sobut:
			break;
			default:
				switch ( this.stateEnmActMv )
				{
					// Ladder, spinhead and sobut leave height and jumpVy unchanged.
					case enActMv.eam_ladder:
					break;
					default:
						if ( height <= this.floorHeight ) 
						{
							height = this.floorHeight;
							this.jumpVy = 0.0f;
						}else{
							this.FallDown();
						}
					break;
				}
			break;
		}
		return(height);
	}
	
	/// <summary>
	/// 落ちるか起き上がり中の落下
	/// </summary>
	private void FallDown()
	{
		// The state is forced to jump on each call, so walking off a ledge in normal or walk turns
		// into a fall.
		this.stateEnmActMv = enActMv.eam_jump;
		// メッセージ毎に
		this.jumpVy -= ( ENEMY_JUMP_GRAV
						* this.refObj.updateTimeDelta * 5f );
		return;
	}
	
	// 歩き系のタイミング毎に設定情報を取得
	private float GetWalkXData ( float joyMv, float joyMz )
	{
		float	tVelocityX = 0f;
		
		
		// 抜け目
		if ( this.refObj.CannotMvState( this.stateEnmActMv, this.stateEnmActDm ) )
		{
			tVelocityX = 0f;
			return( tVelocityX );
		}
		
		// 横位置更新判定
		if ( joyMv == 0f )
		{
			tVelocityX = 0f;
			if ( stateEnmActMv != enActMv.eam_normal &&
			     stateEnmActMv != enActMv.eam_walk &&
			     stateEnmActMv != enActMv.eam_carryWalk && 
			     stateEnmActMv != enActMv.eam_carryNormal )
			{
				this.wInput_c = 0; // 縦入力用フレーム
				
				if ( this.stateEnmActMv != enActMv.eam_walk )
				{
					this.wInputDir = 0;
				}
				if ( this.stateEnmActMv == enActMv.eam_walk )
				{
					this.stateEnmActMv = enActMv.eam_normal;
				}
			}else{
				// Counts consecutive frames with no horizontal input while standing, walking or
				// carrying.
				this.wInput_c++; // 縦入力用フレーム
			}
			if ( joyMz == 0f && this.stateEnmActMv == enActMv.eam_walk )
			{
				this.stateEnmActMv = enActMv.eam_normal;
			}
			
			if (  joyMz == 0f && this.stateEnmActMv == enActMv.eam_carryWalk )
			{
				this.stateEnmActMv = enActMv.eam_carryNormal;
			}
		}else{
			float	joyVec = 1f; // 右方向スケール
			// マイナス方向への処理
			if ( joyMv < 0 ) { joyVec = -1f; } // 左方向スケール
			
			// キャラの前後
			float	tWalkSide = 1.0f;
			// joyMv is compared exactly with the facing sign, so only input of exactly ±1 in the
			// facing direction keeps full speed; anything else is halved.
			if ( joyMv != Mathf.Abs ( base.transform.localScale.x )/base.transform.localScale.x ) // localScale.xの＋か−か
			{
				tWalkSide = 0.5f;
			}

			// Example: speed 60 at updateTimeDelta 1/60, facing right, gives 1*60*1*(1/60)*5 = 5
			// per call for joyMv 1 and -2.5 for joyMv -1.
			tVelocityX = joyVec * speed * tWalkSide * refObj.updateTimeDelta * 5f;
			
			if ( this.stateEnmActMv == enActMv.eam_normal ||
				 this.stateEnmActMv == enActMv.eam_walk )
			{
				this.stateEnmActMv = enActMv.eam_walk;
			}
			if ( this.stateEnmActMv == enActMv.eam_carryWalk ||
				 this.stateEnmActMv == enActMv.eam_carryNormal )
			{
				this.stateEnmActMv = enActMv.eam_carryWalk;
			}
			
			// キー入力用に入力って意味
			this.wInput_c = 0; // 縦入力用フレーム
			// 縦入力で利用
			this.wInputDir = joyVec;
		}

		return( tVelocityX );
	}

	// 向かい入力方式
	private float GetWalkZData ( float joyMv, float joyMz )
	{
		float	tVelocityZ = 0f;
		// 抜け目
		if ( this.refObj.CannotMvState( this.stateEnmActMv, this.stateEnmActDm ) )
		{
			tVelocityZ = 0f;
			return( tVelocityZ );
		}
		
		// ジョイスティックの押下方向を判定 -1、0、1
		float	joyVec = 1f; // 右方向スケール
		// Halved only when horizontal input opposes the facing sign; a diagonal toward the facing
		// side keeps full depth speed.
		float	walkSync = 1f;	// 縦押して横押さない時の遅延を減少させる
		// 縦位置更新判定
		if ( joyMz == 0 )
		{
			joyVec = 0f;
		}else{
			// 立ち時のみ歩きに変更
			switch( this.stateEnmActMv )
			{
				case enActMv.eam_normal:
				case enActMv.eam_walk:
					this.stateEnmActMv = enActMv.eam_walk;
					// マイナス方向への処理
					if ( joyMz < 0 ) { joyVec = -1f; } // 左方向スケール
					// プラス
					if ( joyMz > 0 ) { joyVec = 1f; } // 左方向スケール
				break;
				case enActMv.eam_carryNormal:	// アイテム投げ用
				case enActMv.eam_carryWalk:
					this.stateEnmActMv = enActMv.eam_carryWalk;
					// マイナス方向への処理
					if ( joyMz < 0 ) { joyVec = -1f; } // 左方向スケール
					// プラス
					if ( joyMz > 0 ) { joyVec = 1f; } // 左方向スケール
				break;
				default:
					joyVec = 0f;
				break;
			}
			// 同時入力だと縦速度を減少させる
			if ( joyMv != Mathf.Abs ( base.transform.localScale.x )/base.transform.localScale.x
			 && joyMv != 0 )
			{
				walkSync = 0.5f;
			}
		}

		// Example: speed 60 at updateTimeDelta 1/60 with no halving gives 5 per call.
		tVelocityZ = joyVec * speed * Z_DEC * refObj.updateTimeDelta * walkSync * 5f;
		
		// ただし、マップチップが登り切りである場合は縦移動行わない
		if ( this.mapChip.beam_f )
		{
			// 後ろ側での位置場所が階段で入力が後ろの場合だけ例外的に
			if ( joyVec >= 0 )
			{
				// チップ内ポジション値 0 は0
				float	y = ChangeDotScale( this.posNow.z )*5f%8f; // 決められた奥行チップ切り替え値
				if ( y < 7 )
				{
					tVelocityZ = (7 - y) * 5f;
				}else{
					tVelocityZ = 0;
				}
			}else{
				// Backward input keeps full backward speed here, but the next block zeroes it for
				// normal, walk and ladder.
				tVelocityZ = -1f * speed * Z_DEC * refObj.updateTimeDelta * 5f;
			}
			
			if ( joyVec < 0)	// マイナスのみ解除
			{
				if ( (   this.stateEnmActMv == enActMv.eam_normal ) ||
					 (   this.stateEnmActMv == enActMv.eam_walk ) ||
					 (   this.stateEnmActMv == enActMv.eam_ladder ) )
				{
					tVelocityZ = 0f;
				}
			}
			// 上段への移動量を判定
			if ( joyVec > 0 && this.mapChip.ladder_f ){ tVelocityZ = 0f; } // 上段は移動禁止
		}

		// 上からちょっと下に落ちた場合にはしごを掴ませる----
		int		mapWidthMax = (stgMng.mapChipMax_X -1);
		int		mapDepthMax = (stgMng.mapChipMax_Z -1);
		// Chip columns and rows are 40 units wide, taken after flooring to 5, e.g. z 130 gives row
		// 3.
		int	tPosXm = Mathf.FloorToInt( ChangeDotScale( this.posNow.x )/40f );
		int	tPosZm = Mathf.FloorToInt( ChangeDotScale( this.posNow.z )/40f );

		// Flips the row into array order; for example, mapChipMax_Z 10 and row 3 give array row 6.
		int	arrPosZm = mapDepthMax - tPosZm;


		// ポジションが0f以下のとき-----
		bool	tBottomLadderF;
		// 崖限定
		if ( arrPosZm >= mapDepthMax)
		{
			// At the last array row, the chip itself is tested instead of the row after it, so the
			// lookup stays inside the map.
			tBottomLadderF = this.stgMng.GetMapChipProp( tPosXm, arrPosZm, enMapChipProp.emp_ladder );
		}else{
			tBottomLadderF = this.stgMng.GetMapChipProp( tPosXm, (arrPosZm + 1), enMapChipProp.emp_ladder );
		}
		
		// キャラの移動量をZ上に足した----------------
		float	tPosZ   = tVelocityZ + this.posNow.z;

		// 登りに入る時は上手の座標念のためを入れる
		if ( this.mapChip.ladder_f )
		{
			this.posLadderX = 0f;
			this.posLadderZ = 0f;
			// 登り始める
			if ( this.stateEnmActMv == enActMv.eam_walk )
			{
				if ( ( this.stateEnmActMv == enActMv.eam_walk &&
				   joyVec > 0f && this.mapChip.beam_f == false &&
				   ( tPosZm*8f+7f )*5f <= tPosZ ) ||
				   ( this.mapChip.beam_f && joyVec > 0f ) )
				{
					// Climbing up is entered only from walk while pushing forward, either on a
					// beam or once tPosZ reaches the top of its row.
					this.stateEnmActMv = enActMv.eam_ladder;
					// 登りポイント保存
					this.mapChip.ladderLow  = ( (float)this.stgMng.GetMapChipHeight( tPosXm, arrPosZm ) * 8f + this.stgMng.lowestFloor)*5f;
					// 登りはしごが梯子に乗るのかを保存
					this.mapChip.ladderLowBeam_f = this.stgMng.GetMapChipProp( tPosXm, arrPosZm, enMapChipProp.emp_beam );
					// 開始Zmを保存
					this.startPosZm = arrPosZm;
					
					// 最下層のアレイ番号
					this.mapChip.ladderLowZm_n = mapDepthMax - arrPosZm;
					
					// -- 周辺に梯子捜査
					// 40dot区切りの梯子上層部分を探し、上端を判定
					int	ladderCnt = stgMng.GetLadderUpMChip( tPosXm, arrPosZm );

					this.mapChip.ladderHi = ( (float)this.stgMng.GetMapChipHeight( tPosXm, (arrPosZm - ladderCnt) )*8f+this.stgMng.lowestFloor)*5f;
					// ----

					// 足元の座標-----
					// 左右に梯子がある場合は左右  読み込みが最端になったら無視
					if ( tPosXm<= 0 )
					{
						// The ladder x snaps to a chip edge, clamped at the map borders, on the
						// side where a neighbouring ladder chip exists.
						this.posLadderX = 40f;
					}else
					if ( tPosXm >= mapWidthMax )
					{
						this.posLadderX = ( (float)mapWidthMax * 8f )*5f;
					}else{
						if ( this.stgMng.GetMapChipProp( tPosXm-1, arrPosZm, enMapChipProp.emp_ladder ) )
						{ // 左
							this.posLadderX = tPosXm*8f*5f;
						}else{
							this.posLadderX = (tPosXm+1)*8f*5f;
						}
					}
					// Example: row 3 with a ladder count of 2 gives ((5*8)-1)*5 = 195.
					this.posLadderZ = ( (tPosZm+ladderCnt)*8f - 1f )*5f; // 1増やすだけだと重力分戻されてしまうので−１して置く
					// 上で止まる梯子があるかを判定-------
					if ( tBottomLadderF )
					{
						this.posLadderZ = tPosZm*8f*5f; // 最下層のチップの天辺に止める
					}
				}
			}
		}else
		if ( tBottomLadderF )
		{
			this.posLadderX = 0f;
			this.posLadderZ = 0f;
			// 下から登る
			if ( ( this.stateEnmActMv == enActMv.eam_walk &&
				   joyVec < 0f && this.mapChip.beam_f ) ||
				 ( this.stateEnmActMv == enActMv.eam_walk &&
				   joyVec < 0f && this.mapChip.beam_f == false &&
				   ( Mathf.FloorToInt(ChangeDotScale(this.posNow.z)/8f) )*8f >= tPosZ )
			   )
			{
				this.stateEnmActMv = enActMv.eam_ladder;
				
				// ローエストの値を所得-----
				int	ladderCnt = stgMng.GetLadderDownMChip( tPosXm, (arrPosZm+1) );
				this.lowsetLadderOverlap_f = false;
				// A downward run longer than one chip records its lowest row in both world and
				// array order.
				if (  ladderCnt > 1 )
				{
					this.lowsetLadderOverlap_f = true;
					this.lowestLadderPosZ = ( tPosZm - ladderCnt )*8f*5f;
					this.lowestLadderZm = Mathf.FloorToInt( ChangeDotScale(lowestLadderPosZ)/40f );
					this.lowestLadderArrZ= mapDepthMax - this.lowestLadderZm;
				}
				// ----
				this.posNow.z = ( tPosZm-1 )*8f*5f; // １ZmしたZ値
				// ----
				tPosZm = Mathf.FloorToInt( ChangeDotScale( this.posNow.z )/40f );
				arrPosZm = mapDepthMax - tPosZm;

				// 登りポイント保存
				this.mapChip.ladderLow  = ( (float)this.stgMng.GetMapChipHeight( tPosXm, arrPosZm ) * 8f + this.stgMng.lowestFloor)*5f;
				// 登りはしごが梯子に乗るのかを保存
				this.mapChip.ladderLowBeam_f = this.stgMng.GetMapChipProp( tPosXm, arrPosZm, enMapChipProp.emp_beam );
				// 開始Zmを保存
				this.startPosZm = arrPosZm;
				
				// 最下層のアレイ番号
				this.mapChip.ladderLowZm_n = mapDepthMax - arrPosZm;
				
				// 登頂をポイントを保存-------
				this.mapChip.ladderHi = ( (float)this.stgMng.GetMapChipHeight( tPosXm, arrPosZm-1 ) * 8f + this.stgMng.lowestFloor)*5f;

				// 足元の座標-----
				// 左右に梯子がある場合は左右
				if ( tPosXm<= 0 )
				{
					this.posLadderX = 40f;
				}else
				if ( tPosXm >= mapWidthMax )
				{
					this.posLadderX = ( (float)mapWidthMax * 8f )*5f;
				}else{
					if ( this.stgMng.GetMapChipProp( tPosXm-1, arrPosZm, enMapChipProp.emp_ladder ) )
					{ // 左
						this.posLadderX = tPosXm*8f*5f ;
					}else{
						this.posLadderX = (tPosXm+1)*8f*5f;
					}
				}
				this.posLadderZ = ( tPosZm )*8f*5f;

			}
		}

		// The returned velocity was computed before any posNow.z shift made above and does not
		// account for it.
		return( tVelocityZ );
	}
}
