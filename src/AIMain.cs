/*
 * Drives the computer-controlled enemies for up to two players. Every few frames, Update (or
 * ManualUpdate once networked) runs three steps. It measures each moving enemy's distance to both
 * players, ranks enemies per player as 1st, 2nd or 3rd priority, and gives the 3rd-priority
 * enemies numbered slots around their player. The rankings and slots are kept here in tgPriorEID,
 * tgSurrounderDt and tgSrdPosArrDt, and are also written into RefereeObj's shared person table
 * (tgID, tgPrior, tg3rdDt, distances). Each frame, SetInputDirCPU turns that state into a movement
 * input and SetInputBtnCPU into an attack button, so both depend on a refresh having already run.
 * Buttons come from weighted draws over per-enemy-type probability tables loaded through
 * Resources.
 */
using UnityEngine;
using UnityEngine.UI;

// ★対象の位置による対象優先順位の判定
public class AIMain : MonoBehaviour
{
	// デバッグ用
	public bool debug_f = false;
	/// <summary>
	/// Set on the first networked Update; after that Update returns at once and ManualUpdate, which
	/// does nothing until this is set, takes over the refresh.
	/// </summary>
	private bool onlineInit_f = false;

	/// <summary>
	/// Found by object name in Awake; every person, item and player record this class reads or
	/// writes lives in its tables.
	/// </summary>
	RefereeObj refObj = null;					// RefereeObjクラスのオブジェクトが入る
	/// <summary>
	/// Supplies the current stage area number and the map-chip queries (height, beam property,
	/// same-floor extent) used for floor checks.
	/// </summary>
	StageMng stgMng = null;
	/// <summary>
	/// Probability asset loaded in Awake; its per-type tables feed GetAllProbsEnemys and its
	/// enmAtPrbDrawAdd table feeds the wait counters.
	/// </summary>
	AIAtkProbsDt soAIAtkProbs = null;
	/// <summary>
	/// Enemy type asset loaded in Awake; field 2 of enmTypeDt for a type and level is used as a row
	/// offset into the probability tables.
	/// </summary>
	enemyTypeDt soETpDt;
	int awakeDelay_dc = 0;
	int nextDraw_dc = 0;
	/// <summary>
	/// Number of moving enemies counted at the last frame; comparing it with a fresh count each
	/// frame detects enemies appearing or dying.
	/// </summary>
	int personTotalAreaNo = 0;
	/// <summary>
	/// True for the frame in which the moving-enemy count changed; it forces an immediate refresh
	/// and a full rebuild of the surround slots.
	/// </summary>
	bool personTotalChange_f = false;

	//---- AI挙動マネージャー ----
	// ★対象判定
	public Konst._K.enTargetPriority[,] personPrior = new Konst._K.enTargetPriority[2, 50];
	// ★対象の四方を囲みすぎない処理用変数.
	[System.Serializable]
	public class Tg3rdDt
	{
		/// <summary>
		/// One surround slot for one player: the enemy placed in it, its quadrant, and its column
		/// (xArr) and row (zArr) in the ring grid. A value of -1 means empty.
		/// </summary>
		public int enemyID;
		public int tgPlayerID = 0;
		public int xArr;
		public int zArr;
		public Konst._K.enQdrNo qdr = Konst._K.enQdrNo.eqn_1st;
	}
	/// <summary>
	/// Surround slots indexed [player, slot]. Slot 0 holds the enemy nearest to the probe points,
	/// and slots 1 and up are filled in seqReadQdr order by SetAISurrounderAllArrDt.
	/// </summary>
	public Tg3rdDt[,] tgSurrounderDt = new Tg3rdDt[2, 50];
	public int pQdr = 0;							// 始点の座標に対する座標の四方
	// ★2nd状態のもつデータ
	public Konst._K.enTarget2ndState state2nd = Konst._K.enTarget2ndState.ets_stA;
	/// <summary>
	/// Overwritten by SetCPUMoveForArounder with the ID of the last enemy that ran the 2nd-priority
	/// move.
	/// </summary>
	public int tgID2nd = 0;
	// ★1st, 2ndのタゲID
	[System.Serializable]
	public class TgPriorDt
	{
		public int enemyID;
		public float dist;
	}
	/// <summary>
	/// Committed ranking per player: [player, 0] is the 1st-priority enemy and [player, 1] the 2nd.
	/// enemyID -1 means the seat is empty.
	/// </summary>
	public TgPriorDt[,] tgPriorEID = new TgPriorDt[2, 2];
	/// <summary>
	/// Candidate ranking built during GetPrior. SetTgReSortPrior compares it with tgPriorEID to
	/// detect changes and then copies its IDs across.
	/// </summary>
	public TgPriorDt[,] tgPriorTempID = new TgPriorDt[2, 2];
	// ★対象の4つの位置データ
	public class Tg3rdPosQdrDt
	{
		/// <summary>
		/// One cell of the ring grid. use_f marks a column already given to an enemy, so later
		/// placements can avoid stacking two enemies in the same column on one side of the player.
		/// </summary>
		public int arrID;
		public int enemyID;
		public bool use_f = false;
	}
	/// <summary>
	/// Grid cells indexed [player, quadrant 0 to 3, column 0 to 11]. The objects are created once
	/// in Awake and only reset after that.
	/// </summary>
	public Tg3rdPosQdrDt[,,] tgSrdPosArrDt = new Tg3rdPosQdrDt[2, 4, 12];		// ★1P,2Pの値
	/// <summary>
	/// Quadrant of the enemy chosen for slot 0; it selects the row of seqReadQdr used for the
	/// remaining slots.
	/// </summary>
	public Konst._K.enQdrNo startQdr = Konst._K.enQdrNo.eqn_1st;
	/// <summary>
	/// Row = start quadrant; column (slot % 4) gives the quadrant for each later slot. Starting at
	/// eqn_1st, slots 1, 2, 3 and 4 go to 3rd, 4th, 2nd and back to 1st, so consecutive enemies
	/// alternate diagonally before filling the sides.
	/// </summary>
	public Konst._K.enQdrNo[,] seqReadQdr = new Konst._K.enQdrNo[4, 4] {
		{Konst._K.enQdrNo.eqn_1st, Konst._K.enQdrNo.eqn_3rd, Konst._K.enQdrNo.eqn_4th, Konst._K.enQdrNo.eqn_2nd},
		{Konst._K.enQdrNo.eqn_2nd, Konst._K.enQdrNo.eqn_4th, Konst._K.enQdrNo.eqn_3rd, Konst._K.enQdrNo.eqn_1st},
		{Konst._K.enQdrNo.eqn_3rd, Konst._K.enQdrNo.eqn_1st, Konst._K.enQdrNo.eqn_2nd, Konst._K.enQdrNo.eqn_4th},
		{Konst._K.enQdrNo.eqn_4th, Konst._K.enQdrNo.eqn_2nd, Konst._K.enQdrNo.eqn_1st, Konst._K.enQdrNo.eqn_3rd}
	};
	// ------

	// ☆
	int tgPriorCheck_dc = 0;                            // 更新カウンタ

	// ☆プレイヤーのID
	private int[] playerID = new int[2];
	/// <summary>
	/// Set per player in SetTargetsDistNew when an enemy aiming at that player is inside its limit
	/// distance or has boss priority.
	/// </summary>
	private bool[] approachLimit_f = new bool[2];
	private int[] bossPriorID = new int[2];
	/// <summary>
	/// Tolerance on X around a surround target point: an enemy within 80 on either side stops
	/// stepping on X. Also added to the ring distance in the crossing moves.
	/// </summary>
	private int allowRangeX = 80;
	/// <summary>
	/// Tolerance on depth around a surround target point, as allowRangeX does for X.
	/// </summary>
	private int allowRangeZ = 10;

	// 一時 計算用リスト＆定数
	private const int TARGET_SURROUND_POS_NUM = 12;
	/// <summary>
	/// Target X offset per surround column is xArr * 8 * 5, i.e. 40 units, plus a share of the ring
	/// distance.
	/// </summary>
	private const int AI_3RD_SCALEX = 8;
	/// <summary>
	/// Target depth offset for a slot is (zArr + 1 + this) * 40, so row 0 still sits 80 units off
	/// the player.
	/// </summary>
	private const int AI_3RD_SCALEZ = 1;
	private const int AI_3RD_SCALEZ_HF = 0;
	// ------

	// ☆算出用・デバッグ用
	int areaNo = 0;
	/// <summary>
	/// Count of 3rd-priority enemies per player; SetCPUForSurroundPos uses ceil(count / 4) as the
	/// number of rings.
	/// </summary>
	int[] aiSurroundTotalNo = new int[2];
	/// <summary>
	/// Per-player threshold set in SetTargetsDistNew: the floor extent scaled by 40, replaced by an
	/// enemy's rangeAtkMid + 80 when it is 160 or more. SetCPUMoveForForward uses it as the depth
	/// dead zone.
	/// </summary>
	float[] playerDistStgEnd = new float[2];
	/// <summary>
	/// Upper and lower extents returned by GetSameFloorMChip for the player's chip;
	/// SetCPUMoveForArounder compares them to choose a depth direction near the stage edge.
	/// </summary>
	float[] playerDistStgEndDeep = new float[2];
	float[] playerDistStgEndFront = new float[2];
	/// <summary>
	/// Raised by SetTgReSortPrior when any committed 1st/2nd seat changes or the enemy count
	/// changes; SetItemGetEnemys only reassigns items while it is set.
	/// </summary>
	private bool priorChangeForItem_f = false;
	/// <summary>
	/// Approach mode per player, reset to Far on each refresh and raised to Mid or Near by enemies
	/// close to that player. While it is Far, every enemy of that player walks straight in with
	/// SetCPUMoveForForward.
	/// </summary>
	public Konst._K.enApproachMode[] pAppMode = new Konst._K.enApproachMode[2];
	// ☆タゲプレイヤーの種類
	private enum enTargetPlayer
	{
		/// <summary>
		/// Values 0 and 1 double as player indexes; (int)etp_Both, which is 2, is used as the loop
		/// bound over both players.
		/// </summary>
		etp_1P = 0,
		etp_2P,
		etp_Both,
		etp_MAX
	}
	/// <summary>
	/// Set of players that can be targeted this frame, from GetTargetPlayers.
	/// </summary>
	private enTargetPlayer checkTgPlayers;
	/// <summary>
	/// Last frame's checkTgPlayers; a difference from the new value forces an immediate refresh.
	/// </summary>
	private enTargetPlayer playersPastNo;
	/// <summary>
	/// One sortable entry per enemy and player, rebuilt on every GetPrior.
	/// </summary>
	private class TgSortDt
	{
		/// <summary>
		/// -1 marks an unused entry, which the sort skips.
		/// </summary>
		public int id = -1;
		public bool boss_f = false;
		public Konst._K.enTargetPriority prior = Konst._K.enTargetPriority.etp_3rd;
	}
	/// <summary>
	/// Sized [2, moving-enemy count]. SetTgSortDt uses one shared column counter for both rows, so
	/// each enemy fills a column only in the row of its current tgID.
	/// </summary>
	private TgSortDt[,] tgSortDt;
	// ------

	// ☆インスペクタ表示用
	[System.Serializable]
	public class IspTgDt
	{
		/// <summary>
		/// x = person index, y = enemy level + 1; (-1, -1) marks an empty inspector row.
		/// </summary>
		public Vector2 enmID_Lv = new Vector2();
		public Konst._K.enEnemyTypeNo enmType = Konst._K.enEnemyTypeNo.eet_non;
		/// <summary>
		/// x = targeted player + 1, y = priority enum value + 1 toward that player.
		/// </summary>
		public Vector2 tgID_Prior = new Vector2();
	}
	/// <summary>
	/// Twelve rows shown in the Unity inspector, filled by SetInspectorDt.
	/// </summary>
	public IspTgDt[] ispTgDt = new IspTgDt[TARGET_SURROUND_POS_NUM];

	// ☆デバッグ用
	int LogNo = 0;
	private Vector3 judgeLineInit;
	private Vector3 judgeLineTerm;
	// ------

	// ----------------------------------------
	// ※一定間隔で方向キー入力(入力値に0か1を代入)とENTER(1)を返す
	// <引数> TargetersDirX,  TargetersDirZ  : 敵キャラが横,奥行き方向に移動する時使う値の参照渡し(+1が正の方向, -1が負の方向).
	// <戻値> TargetersDirEnt : 敵キャラが攻撃するときに使う値, 1が攻撃ボタンを押している.
	// ------------------------------------------
	public void SetInputDirCPU( int _personEID, ref int _inputX, ref int _inputZ, bool graspApproach_f )
	{
		// Only enemies are steered; for any other person type the inputs are returned untouched.
		if ( refObj.personRefDt[_personEID].personTypeNo != Konst._K.enPersonTypeNo.ept_Enm )
		{
			return;
		}
		// Player index (0 or 1) this enemy is ranked against, chosen in SetTargetsDistNew and
		// possibly changed by SetTgReSortPrior.
		int tgID = refObj.personRefDt[_personEID].tgID;
		// ☆アイテムアサインフラグの解除
		bool itemTgEnemy_f = false;
		// -1 means no item is reserved. A reservation survives only while the enemy carries
		// nothing and the item still names this enemy as its reserved possessor; otherwise both
		// ends of the link are cleared, so the item can be reserved again.
		int hdItemNo = refObj.personRefDt[_personEID].ai_PickUpItemNo;
		if ( hdItemNo >= 0 )
		{
			if ( refObj.personRefDt[_personEID].possessingItemSNo >= 0
					|| _personEID != refObj.itemRefDt[hdItemNo].reservedPossessorNo )
			{
				refObj.itemRefDt[hdItemNo].reservedPossessorNo = -1;
				refObj.personRefDt[_personEID].ai_PickUpItemNo = -1;
			} else
			{
				itemTgEnemy_f = true;
			}
		}
		// ------
		if ( graspApproach_f )
		{
			// ☆グラブのアプローチ
			int playerID = this.playerID[tgID];
			// The grasp approach only steers on X. tgDist.x is enemy minus player, so a positive
			// value (enemy on the plus side) gives -1, and zero or negative gives +1.
			int distX = refObj.personRefDt[_personEID].tgDist[playerID].x;
			_inputX = 1;
			if ( distX > 0 )
			{
				_inputX = -1;
			}
			// ------
		} else
		{
			// A live item reservation takes precedence over the positional role, but only while
			// the enemy still has a priority toward its player.
			if ( itemTgEnemy_f && refObj.personRefDt[_personEID].tgPrior[tgID] != Konst._K.enTargetPriority.etp_NONE )
			{
				// ☆アイテムピックアップのアプローチ
				SetCPUMoveForItemPickUp( _personEID, ref _inputX, ref _inputZ );
			} else
			if ( pAppMode[tgID] != Konst._K.enApproachMode.eam_Far )
			{
				// ☆駆け寄りのアプローチ
				Konst._K.enTargetPriority tgPrior = refObj.personRefDt[_personEID].tgPrior[tgID];
				// 1st priority closes to attack range, 2nd flanks relative to the 1st, and 3rd
				// walks to its surround slot. With no priority the inputs keep whatever the caller
				// passed in.
				switch ( tgPrior )
				{
					case Konst._K.enTargetPriority.etp_1st:
						SetCPUMoveForApproacher( tgID, _personEID, ref _inputX, ref _inputZ, tgPrior );
						break;
					case Konst._K.enTargetPriority.etp_2nd:
						SetCPUMoveForArounder( tgID, _personEID, ref _inputX, ref _inputZ );
						break;
					case Konst._K.enTargetPriority.etp_3rd:
						SetCPUMoveForSurrounder( tgID, _personEID, ref _inputX, ref _inputZ );
						break;
					default:
						break;
				}
				// ------
			} else
			{
				// ☆接近のアプローチ
				SetCPUMoveForForward( tgID, _personEID, ref _inputX, ref _inputZ );
				// ------
			}
		}
		// ------
		// ☆ビーム床の挙動補正
		int setX = Mathf.FloorToInt( refObj.ChangeDotScale( refObj.personRefDt[_personEID].posX ) / 40f );
		// Converts the enemy's position into map-chip coordinates: the position goes through
		// refObj.ChangeDotScale and is divided by 40 per chip, and the Z index passes through
		// GetMapDtArrZ.
		int setZ = stgMng.GetMapDtArrZ( Mathf.FloorToInt( refObj.ChangeDotScale( refObj.personRefDt[_personEID].posZ ) / 40f ) );
		// On a beam chip, the role-based result is replaced by the 1st-priority approach for the
		// enemy's own priority, depth input is dropped, and X input is cancelled toward a
		// neighbouring chip whose height differs, so the enemy only moves along its level run.
		if ( stgMng.GetMapChipProp( setX, setZ, Konst._K.enMapChipProp.emp_beam ) )
		{
			SetCPUMoveForApproacher( tgID, _personEID, ref _inputX, ref _inputZ, refObj.personRefDt[_personEID].tgPrior[tgID] );
			_inputZ = 0;
			if ( stgMng.GetMapChipHeight( setX - 1, setZ ) != stgMng.GetMapChipHeight( setX, setZ )
					&& _inputX < 0 )
			{
				_inputX = 0;
			}
			if ( stgMng.GetMapChipHeight( setX + 1, setZ ) != stgMng.GetMapChipHeight( setX, setZ )
					&& _inputX > 0 )
			{
				_inputX = 0;
			}
		}
		// On any floor, depth input is cancelled toward a neighbouring row of a different height.
		// Positive input is tested against row setZ - 1 and negative input against row setZ + 1.
		if ( stgMng.GetMapChipHeight( setX, setZ - 1 ) != stgMng.GetMapChipHeight( setX, setZ ) && _inputZ > 0 ||
				stgMng.GetMapChipHeight( setX, setZ + 1 ) != stgMng.GetMapChipHeight( setX, setZ ) && _inputZ < 0 )
		{
			_inputZ = 0;
		}
		// ------
		refObj.SetPickUpItemOnPossessableStayItem( _personEID );
	}

	/// <summary>
	/// Walks toward the reserved item's stored position with a 20-unit dead zone on each axis. When
	/// both axes are inside the zone, it requests the pick-up and releases the reservation.
	/// </summary>
	private void SetCPUMoveForItemPickUp( int _personEID, ref int _inputX, ref int _inputZ )
	{
		RefereeObj.PersonRefDt uCharaDt = refObj.personRefDt[_personEID];
		_inputX = 0;
		_inputZ = 0;
		// Positive differences mean the enemy is past the item on that axis, so it steps -1.
		// Example: enemy x 300, item x 250 gives 50 > 20, so the X input is -1.
		int dirDistX = ( int )( uCharaDt.posX - uCharaDt.ai_PickUpItemPosX );
		int dirDistZ = ( int )( uCharaDt.posZ - uCharaDt.ai_PickUpItemPosZ );
		bool pickUpXDist_f = false;
		bool pickUpZDist_f = false;
		// 奥行き
		if ( Mathf.Abs( dirDistZ ) > 20f )
		{
			_inputZ = 1;
			if ( dirDistZ > 0 )
			{
				_inputZ = -1;
			}
		} else
		{
			pickUpZDist_f = true;
		}
		// 横
		if ( Mathf.Abs( dirDistX ) > 20f )
		{
			_inputX = 1;
			if ( dirDistX > 0 )
			{
				_inputX = -1;
			}
		} else
		{
			pickUpXDist_f = true;
		}
		// ------
		if ( pickUpXDist_f && pickUpZDist_f )
		{
			// Both axes are close enough: the pick-up input is requested and the reservation is
			// dropped on both sides, so the next SetInputDirCPU call no longer routes here.
			refObj.personRefDt[_personEID].ai_PickUpItemInput_f = true;
			// ☆アイテムアサインフラグの解除
			int hdItemNo = refObj.personRefDt[_personEID].ai_PickUpItemNo;
			if ( hdItemNo >= 0 )
			{
				refObj.itemRefDt[hdItemNo].reservedPossessorNo = -1;
			}
			refObj.personRefDt[_personEID].ai_PickUpItemNo = -1;
			// ------
		}
	}

	/////////-------------------///////////////
	///// 各ポジション別動作  ///// 
	/////////-------------------///////////////
	private void SetCPUMoveForApproacher( int tgID, int _personEID, ref int _inputX, ref int _inputZ, Konst._K.enTargetPriority tgPrior )
	{
		// Keeps an enemy at a horizontal spacing that depends on its priority, lining up on depth
		// first. Used for 1st priority and as the beam-floor override.
		int playerID = this.playerID[tgID];
		// Index of the other player: 0 maps to 1 and 1 maps to 0.
		int opTgID = ( playerID * -1 ) + 1;
		int distX = refObj.personRefDt[_personEID].tgDist[playerID].x;
		int distZ = refObj.personRefDt[_personEID].tgDist[playerID].z;
		int opTgDistX = refObj.personRefDt[_personEID].tgDist[opTgID].x;
		_inputX = 0;
		_inputZ = 0;
		// Depth is matched within 20 units by stepping toward the player's depth.
		if ( Mathf.Abs( distZ ) > 20f )
		{
			_inputZ = 1;
			if ( distZ > 0 )
			{
				_inputZ = -1;
			}
		}
		// Preferred X spacing: near range for 1st, mid range for 2nd, and near + mid for 3rd
		// priority.
		int atkNear = refObj.personRefDt[_personEID].rangeAtkNear;
		if ( tgPrior == Konst._K.enTargetPriority.etp_2nd )
		{
			atkNear = refObj.personRefDt[_personEID].rangeAtkMid;
		} else
		if ( tgPrior == Konst._K.enTargetPriority.etp_3rd )
		{
			atkNear = refObj.personRefDt[_personEID].rangeAtkNear + refObj.personRefDt[_personEID].rangeAtkMid;
		}
		// Closes in beyond spacing + 10 and backs off inside spacing - 20, holding still in the
		// 30-unit band between. Example: near range 60 with distX 100 is over 70, so the enemy
		// steps -1; distX 30 is under 40, so it steps +1; distX 50 holds.
		if ( Mathf.Abs( distX ) > ( atkNear + 10f ) )
		{
			_inputX = 1;
			if ( distX > 0 )
			{
				_inputX = -1;
			}
		} else
		if ( Mathf.Abs( distX ) < ( atkNear - 20f ) )
		{
			_inputX = -1;
			if ( distX > 0 )
			{
				_inputX = 1;
			}
			// With both players targetable, backing off stops when the other player is within near
			// range on X, so the enemy does not back into them.
			if ( checkTgPlayers == enTargetPlayer.etp_Both
					&& Mathf.Abs( opTgDistX ) <= refObj.personRefDt[_personEID].rangeAtkNear )
			{
				_inputX = 0;
			}
		}
	}

	/// <summary>
	/// Flanking move for the 2nd-priority enemy, placed relative to the player and to the current
	/// 1st-priority enemy of the same player (tgPriorEID[tgID, 0]). One branch handles the enemy
	/// being on the same X side of the player as the 1st, the other the opposite side.
	/// </summary>
	private void SetCPUMoveForArounder( int tgID, int _personEID, ref int _inputX, ref int _inputZ )
	{
		int playerID = this.playerID[tgID];
		this.tgID2nd = _personEID;
		// Stores the player's height on RefereeObj for the shared judge-line data.
		refObj.judgeLineHeight = ( int )refObj.personRefDt[playerID].posY;
		float posPX = refObj.personRefDt[tgID].posX;
		float posPZ = refObj.personRefDt[tgID].posZ;				// ☆新・判定外宣言
		float posX = refObj.personRefDt[_personEID].posX;
		float posZ = refObj.personRefDt[_personEID].posZ;    // ☆新・判定外宣言
		// With no 1st-priority enemy (ID -1), its position is taken as 0, so the 1st is treated as
		// standing at the world origin.
		float nearTgDist = tgPriorEID[tgID, 0].dist;
		int nearTgID = tgPriorEID[tgID, 0].enemyID;
		float tg2ndPosX = 0.0f;
		if ( nearTgID > -1 )
		{
			tg2ndPosX = refObj.personRefDt[nearTgID].posX;
		}
		float tg2ndPosZ = 0.0f;
		if ( nearTgID > -1 )
		{
			tg2ndPosZ = refObj.personRefDt[nearTgID].posZ;
		}
		// Offsets from the player: xd and zd for this enemy, xdNearTg and zdNearTg for the
		// 1st-priority enemy.
		float xd = ( posX - posPX );			    // ☆新・判定内宣言
		float zd = ( posZ - posPZ );            // ☆新・判定内宣言
		float xdNearTg = ( tg2ndPosX - posPX );     // ☆新・判定内宣言
		float zdNearTg = ( tg2ndPosZ - posPZ );     // ☆新・判定内宣言

		bool XdMinus = false;                       // ☆新・判定内宣言
		if ( xdNearTg < 0.0f ){ XdMinus = true; }
		bool BehindNearTg = false;                  // ☆新・判定内宣言
		if ( xd < 0.0f ){ BehindNearTg = true; }
		bool ZdMinus = false;                       // ☆新・判定内宣言
		if ( zd < 0.0f ){ ZdMinus = true; }

		_inputX = 0;
		_inputZ = 0;

		// Depth bands around the player: under 20 and under 50 units. The two under-50 flags share
		// the same test.
		bool distanceZ_f = false;
		if ( Mathf.Abs( refObj.personRefDt[_personEID].tgDist[playerID].z ) < 20f )
		{
			distanceZ_f = true;
		}
		
		bool distanceZ1_f = false;
		if ( Mathf.Abs( refObj.personRefDt[_personEID].tgDist[playerID].z ) < 50f )
		{
			distanceZ1_f = true;
		}
		bool distanceZ2_f = false;
		if ( Mathf.Abs( refObj.personRefDt[_personEID].tgDist[playerID].z ) < 50f )
		{
			distanceZ2_f = true;
		}
		// ☆一つのifで二つの処理
		if ( Mathf.Sign( xdNearTg ) == Mathf.Sign( xd ) )
		{
			// Same-side branch (Mathf.Sign returns +1 for zero). setSignX steps toward the player
			// on X; setSignZ steps further out on the side of the player's depth the enemy is
			// already on.
			int setSignX = -1;
			if ( BehindNearTg )
			{
				setSignX = 1;
			}
			int setSignZ = 1;
			if ( ZdMinus )
			{
				setSignZ = -1;
			}
			// When the chosen depth direction runs into a stage extent of 1 or less, the direction
			// is re-chosen: -1 if the deep extent is smaller than the front extent, otherwise +1.
			if ( setSignZ == 1 && playerDistStgEndDeep[playerID] <= 1
					|| setSignZ == -1 && playerDistStgEndFront[playerID] <= 1 )
			{
				setSignZ = 1;
				if ( playerDistStgEndDeep[playerID] < playerDistStgEndFront[playerID] )
				{
					setSignZ = -1;
				}
			}
			// ☆
			if ( Mathf.Abs( xdNearTg ) > Mathf.Abs( xd ) )
			{
				// Closer in than the 1st: the enemy steps on X toward the player.
				SetInputDt( ref _inputX, ref _inputZ, setSignX, 0 );
			} else
			if ( Mathf.Abs( xdNearTg ) + 160f > Mathf.Abs( xd ) )
			{
				// Within 160 beyond the 1st: it sidesteps in depth if already inside the 50-unit
				// band, otherwise it keeps stepping on X. Example: 1st at 100, this enemy at 200
				// with depth 30, so 200 < 260 and the input is (0, setSignZ).
				if ( distanceZ2_f )
				{
					SetInputDt( ref _inputX, ref _inputZ, 0, setSignZ );
				} else
				{
					SetInputDt( ref _inputX, ref _inputZ, setSignX, 0 );
				}
			} else
			{
				if ( distanceZ2_f )
				{
					SetInputDt( ref _inputX, ref _inputZ, setSignX, setSignZ );
				} else
				{
					SetInputDt( ref _inputX, ref _inputZ, setSignX, 0 );
				}
			}
		} else
		{
			// Opposite-side branch: setSignZ now steps toward the player's depth, and setSignX
			// steps away from the player on X, out from the side the 1st is on.
			int setSignZ = -1;
			if ( ZdMinus )
			{
				setSignZ = 1;
			}
			int setSignX = -1;
			if ( XdMinus )
			{
				setSignX = 1;
			}
			// Ａ－－－Ｂ
			float tg2nd_Zoku = Mathf.Abs( xdNearTg );
			// Holding distance T is the smaller of the 1st's X distance and near range + 20.
			// Example: near range 60 and the 1st 100 away give T = 80.
			float tg2nd_GodF_Setumei = refObj.personRefDt[_personEID].rangeAtkNear + 20f;
			if ( tg2nd_Zoku < tg2nd_GodF_Setumei ){ tg2nd_GodF_Setumei = tg2nd_Zoku; }
			// Inside T the enemy moves outward on X. Between T and T + 120 the result depends on
			// the depth band: under 20 it moves outward until T + 40 and then stops, under 50 it
			// moves outward, and otherwise it moves diagonally.
			if ( tg2nd_GodF_Setumei > Mathf.Abs( xd ) )
			{
				SetInputDt( ref _inputX, ref _inputZ, setSignX, 0 );
			} else
			if ( tg2nd_GodF_Setumei + 120f > Mathf.Abs( xd ) )
			{
				if ( distanceZ_f )
				{
					if ( tg2nd_GodF_Setumei + 40f > Mathf.Abs( xd ) )
					{
						SetInputDt( ref _inputX, ref _inputZ, setSignX, 0 );
					} else
					{
						SetInputDt( ref _inputX, ref _inputZ, 0, 0 );
					}
				} else
				if ( distanceZ1_f )
				{
					SetInputDt( ref _inputX, ref _inputZ, setSignX, 0 );
				} else
				if ( tg2nd_GodF_Setumei + 120f > Mathf.Abs( xd ) )
				{
					SetInputDt( ref _inputX, ref _inputZ, setSignX, setSignZ );
				} else
				{
					SetInputDt( ref _inputX, ref _inputZ, 0, setSignZ );
				}
			} else
			if ( tg2nd_GodF_Setumei + 180f > Mathf.Abs( xd ) )
			{
				// Between T + 120 and T + 180 only depth is adjusted, and within the 50-unit band
				// not at all.
				if ( distanceZ_f || distanceZ1_f )
				{
					setSignZ = 0;
				}
				SetInputDt( ref _inputX, ref _inputZ, 0, setSignZ );
			} else
			{
				// Beyond T + 180 the enemy returns toward the player on X, adding depth unless it
				// is within 20.
				if ( distanceZ_f )
				{
					SetInputDt( ref _inputX, ref _inputZ, setSignX * -1, 0 );
				} else
				{
					SetInputDt( ref _inputX, ref _inputZ, setSignX * -1, setSignZ );
				}
			}
		}
		int opTgID = ( playerID * -1 ) + 1;
		int opTgDistX = refObj.personRefDt[_personEID].tgDist[opTgID].x;
		// With both players targetable, X input is cancelled when the other player is within
		// rangeAtkNear - 40 on X.
		if ( checkTgPlayers == enTargetPlayer.etp_Both
				&& Mathf.Abs( opTgDistX ) < refObj.personRefDt[_personEID].rangeAtkNear - 40f )
		{
			_inputX = 0;
		}
	}

	private void SetInputDt( ref int _inputX, ref int _inputZ, int inputX, int inputZ)
	{
		_inputX = inputX;
		_inputZ = inputZ;
	}

	// ** 敵キャラに背後ラインよりも背後に居る場合に背後ラインへの移動
	private bool IsTerritoryBackLine( int _pQdr, float _posPX, float _posPZ, float _pos2ndX, float _pos2ndZ, float _limitDist )
	{
		bool setTget_f = false;
		float limitBackSide = 0;
		if ( IsQdrX( _pQdr, false ) )
		{
			limitBackSide = _posPX - _limitDist;
			if ( limitBackSide >= _pos2ndX )
			{
				setTget_f = true;
			}
		} else
		{
			limitBackSide = _posPX + _limitDist;
			if ( limitBackSide <= _pos2ndX )
			{
				setTget_f = true;
			}
		}
		if ( setTget_f )
		{
			SetJudgeLineDt( limitBackSide, _posPZ, limitBackSide, _pos2ndZ );
		}
		return setTget_f;
	}

	private void GetMvDtFromBackLine(int _pQdr, ref int _inputX, ref int _inputZ, float _posPX, float _posPZ, float _pos2ndX, float _pos2ndZ, float _limitDist)
	{
		state2nd = Konst._K.enTarget2ndState.ets_stA;
		bool xInRange_f = false;
		bool zInRange_f = false;
		float xPlusLimitDist = _limitDist + allowRangeX;
		float zPlusLimitDist = allowRangeZ;
		if ( IsQdrX( _pQdr, false ) )
		{
			if ( ( _posPX - xPlusLimitDist ) <= _pos2ndX )
			{
				xInRange_f = true;
			}
		} else
		{
			if ( ( _posPX + xPlusLimitDist ) >= _pos2ndX )
			{
				xInRange_f = true;
			}
		}
		if ( IsQdrY( _pQdr, false ) )
		{
			if ( ( _posPZ + zPlusLimitDist ) >= _pos2ndZ )
			{
				zInRange_f = true;
			}
		} else {
			if ( ( _posPZ - zPlusLimitDist ) <= _pos2ndZ )
			{
				zInRange_f = true;
			}
		}
		if ( !xInRange_f )
		{
			_inputX = 1;
			if ( IsQdrX( _pQdr, true ) )
			{
				_inputX = -1;
			}
		}
		if ( !zInRange_f )
		{
			_inputZ = 1;
			if ( IsQdrY( _pQdr, false ) )
			{
				_inputZ = -1;
			}
		}
	}

	// ** 背後横ラインよりも背後に居る場合の移動
	private bool IsTerritoryTangentalLine(int _pQdr, float _posPX, float _posPZ, float _pos2ndX, float _pos2ndZ, float _limitDist, bool _rev_f)
	{
		bool setTget_f = false;
		// √2倍取得
		float df2nd = Mathf.Sqrt( 2f );
		// 基準方向取得
		float sign = 1f;
		if ( IsQdrY( _pQdr, true ) )
		{
			sign = -1f;
		}
		int setInputEnt_dc = ( int )( df2nd * _limitDist * sign );
		float setInput = setInputEnt_dc;
		float posDepthLimit = GetLimitDepth( _pQdr, _posPX, _posPZ, _pos2ndX, setInput, _rev_f );
		if ( IsQdrY( _pQdr, false ) )
		{
			if ( posDepthLimit <= _pos2ndZ )
			{
				setTget_f = true;
			}
		}
		if ( IsQdrY( _pQdr, true ) )
		{
			if ( posDepthLimit >= _pos2ndZ )
			{
				setTget_f = true;
			}
		}
		if ( setTget_f )
		{
			float setPosX = 0.0f;
			if ( IsQdrX( _pQdr, false ) )
			{
				setPosX = _posPX - _limitDist;
			} else
			{
				setPosX = _posPX + _limitDist;
			}
			float setPosZ = GetLimitDepth( _pQdr, _posPX, _posPZ, setPosX, setInput, _rev_f );
			if ( _rev_f )
			{
				setPosX = _posPX + df2nd * _limitDist;
				if ( IsQdrX( _pQdr, true ) )
				{
					setPosX = _posPX - df2nd * _limitDist;
				}
				setPosZ = _posPZ;
			}
			SetJudgeLineDt( setPosX, setPosZ, _pos2ndX, posDepthLimit );
		}
		return setTget_f;
	}
		
	private float GetLimitDistSign( int _pQdr, bool _rev_f )
	{
		float sign = 1f;
		if ( !_rev_f )
		{
			if ( IsQdrY( _pQdr, true ) )
			{
				sign = -1f;
			}
		} else
		{
			if ( IsQdrY( _pQdr, false ) )
			{
				sign = -1f;
			}
		}
		return sign;
	}

	private float GetLimitDepth( int _pQdr, float _posPX, float _posPZ, float _pos2ndX, float _setInput, bool _rev_f )
	{
		float getVal = _pos2ndX + _posPZ - _posPX + _setInput;
		if ( !_rev_f && IsQdrOdd( _pQdr, true ) || _rev_f && IsQdrOdd( _pQdr, false ) )
		{
			getVal = _pos2ndX * -1 + _posPZ + _posPX + _setInput;
		}
		return getVal;
	}

	private void GetMvDtFromBackTangentalLine(int _pQdr, ref int _inputX, ref int _inputZ, float _posPX, float _posPZ, float _pos2ndX, float _pos2ndZ, float _limitDist)
	{
		state2nd = Konst._K.enTarget2ndState.ets_stB;
		bool tgLine_f = false;
		float xAddAllowDist = allowRangeX;
		// √2倍取得
		float df2nd = Mathf.Sqrt( 2f );
		// 基準方向取得
		float sign = GetLimitDistSign( _pQdr, false );
		float setInput = df2nd * ( _limitDist + xAddAllowDist ) * sign;
		float posDepthLimit = GetLimitDepth( _pQdr, _posPX, _posPZ, _pos2ndX, setInput, false );
		if ( IsQdrY( _pQdr, false ) )
		{
			if ( posDepthLimit <= _pos2ndZ )
			{
				tgLine_f = true;
			}
		}
		if ( IsQdrY( _pQdr, true ) )
		{
			if ( posDepthLimit >= _pos2ndZ )
			{
				tgLine_f = true;
			}
		}
		_inputZ = 1;
		if ( IsQdrY( _pQdr, false ) )
		{
			_inputZ = -1;
		}
		if ( !tgLine_f )
		{
			_inputX = 1;
			if ( IsQdrX( _pQdr, false ) )
			{
				_inputX = -1;
			}
		}
	}

	// ** 背後の奥行き方向ラインよりも奥に居る場合の移動
	private bool IsTerritoryDepthLine(int _pQdr, float _posPX, float _posPZ, float _pos2ndX, float _pos2ndZ, float _limitDist)
	{
		bool setTget_f = false;
		float posInitZ = 0.0f;
		if ( ( _posPZ + _limitDist ) <= _pos2ndZ )
		{
			posInitZ = _posPZ + _limitDist;
			setTget_f = true;
		} else
		if ( ( _posPZ - _limitDist ) >= _pos2ndZ )
		{
			posInitZ = _posPZ - _limitDist;
			setTget_f = true;
		}
		if ( setTget_f )
		{
			float posInitX = 0.0f;
			// √2倍取得
			float df2nd = Mathf.Sqrt( 2f );
			float setInput = ( df2nd - 1f ) * _limitDist;
			// 方向補正X
			if ( IsQdrX( _pQdr, false ) )
			{
				posInitX = _posPX - setInput;
			} else
			{
				posInitX = _posPX + setInput;
			}
			// ライン座標登録
			SetJudgeLineDt( posInitX, posInitZ, _pos2ndX, posInitZ );
		}
		return setTget_f;
	}

	private void GetMvDtFromDepthLine(int _pQdr, ref int _inputX, ref int _inputZ, float _posPX, float _posPZ, float _pos2ndX, float _pos2ndZ, float _limitDist)
	{
		state2nd = Konst._K.enTarget2ndState.ets_stC;
		bool tgLine_f = false;
		float zAddAllowDist = _limitDist;               // ★
		if ( IsQdrY( _pQdr, false ) )
		{
			if ( _posPZ + zAddAllowDist >= _pos2ndZ )
			{
				tgLine_f = true;
			}
		} else
		{
			if ( _posPZ - zAddAllowDist <= _pos2ndZ )
			{
				tgLine_f = true;
			}
		}
		_inputX = 1;
		if ( IsQdrX( _pQdr, false ) )
		{
			_inputX = -1;
		}
		if ( !tgLine_f )
		{
		}
	}

	// 背後横ラインと奥行き方向ラインの間に居る場合の移動
	private bool IsTerritoryBackSideBetweenLines(int _pQdr, float _posPX, float _pos2ndX, float _distXZ, float _limitDist)
	{
		bool setTget_f = false;                                 // ☆引数に敵とタゲのXZをそれぞれ入れる
		if ( _distXZ > _limitDist && ( IsQdrX( _pQdr, false ) && _posPX > _pos2ndX || IsQdrX( _pQdr, true ) && _posPX < _pos2ndX ) )
		{
			setTget_f = true;
		}

		return setTget_f;
	}

	private void GetMvDtFromBackSideBetweenLines(int _pQdr, ref int _inputX, ref int _inputZ)
	{
		state2nd = Konst._K.enTarget2ndState.ets_stD;
		{
			_inputX = 1;
			if ( IsQdrX( _pQdr, false ) )
			{
				_inputX = -1;
			}
		}
	}

	//
	private void GetMvDtFromFrontTangentalLine(int _pQdr, ref int _inputX, ref int _inputZ, float _posPX, float _posPZ, float _pos2ndX, float _pos2ndZ, float _limitDist)
	{
		state2nd = Konst._K.enTarget2ndState.ets_stE;
		_inputZ = 1;
		if ( IsQdrY( _pQdr, true ) )
		{
			_inputZ = -1;
		}
		_inputX = 1;
		if ( IsQdrX( _pQdr, false ) )
		{
			_inputX = -1;
		}
	}

	private void GetMvDtFromFrontSideBetweenLine(int _pQdr, ref int _inputX, ref int _inputZ, float _posPX, float _posPZ, float _pos2ndX, float _pos2ndZ, float _limitDist, float _dirX )
	{
		float df2nd = Mathf.Sqrt( 2f );
		float setInput = _limitDist * df2nd / 2f;
		_inputZ = 1;
		if ( playerDistStgEndFront[0] > playerDistStgEndDeep[0] )
		{
			_inputZ = -1;
		}
		state2nd = Konst._K.enTarget2ndState.ets_stG;
		_inputX = 0;
		if ( IsQdrX( _pQdr, false ) )
		{
			if ( _pos2ndX < ( _posPX + setInput ) )
			{
				_inputX = -1;
				state2nd = Konst._K.enTarget2ndState.ets_stF;
			}
		} else
		{
			if ( _pos2ndX > ( _posPX - setInput ) )
			{
				_inputX = 1;
				state2nd = Konst._K.enTarget2ndState.ets_stF;
			}
		}
	}

	//--
	private void SetJudgeLineDt( float _posIX, float _posIY, float _posTX, float _posTY )
	{
		refObj.judgeLineInit = new Vector3( _posIX, _posIY + refObj.judgeLineHeight, 0f );
		refObj.judgeLineTerm = new Vector3( _posTX, _posTY + refObj.judgeLineHeight, 0f );
	}

	/// <summary>
	/// Quadrant numbers here are 1 to 4 (callers pass enum + 1). Without _minus it is true for 1
	/// and 4, the +X quadrants; with _minus it is true for 2 and 3.
	/// </summary>
	private bool IsQdrX( int _pQdr, bool _minus )
	{
		bool out_f = false;
		if ( !_minus && _pQdr % 3 == 1 )
		{
			out_f = true;
		}
		if ( _minus && _pQdr % 3 != 1 )
		{
			out_f = true;
		}
		return out_f;
	}

	/// <summary>
	/// True for quadrants 1 and 2 (the +Z side) without _minus, and for 3 and 4 with _minus.
	/// </summary>
	private bool IsQdrY( int _pQdr, bool _minus )
	{
		bool out_f = false;
		if ( !_minus && _pQdr < 3 )
		{
			out_f = true;
		}
		if ( _minus && _pQdr > 2 )
		{
			out_f = true;
		}
		return out_f;
	}

	private bool IsQdrOdd( int _pQdr, bool _minus )
	{
		bool out_f = false;
		if ( !_minus && _pQdr % 2 == 1 )
		{
			out_f = true;
		}
		if ( _minus && _pQdr % 2 == 0 )
		{
			out_f = true;
		}
		return out_f;
	}


	/// <summary>
	/// Moves a 3rd-priority enemy to its assigned slot. It reads the slot from the person table's
	/// tg3rdDt, computes a target point around the player, and picks a move style depending on
	/// whether the enemy is already in the slot's quadrant or must first cross to a neighbouring
	/// one.
	/// </summary>
	private void SetCPUMoveForSurrounder( int _tgID, int _personEID, ref int _inputX, ref int _inputZ )
	{
		int plID = playerID[ _tgID ];
		float nearTgDist = tgPriorEID[ _tgID, 1 ].dist;
		int nearTgID = tgPriorEID[ _tgID, 1 ].enemyID;
		// Ring count from the number of surrounders: for example 5 surrounders give ceil(5 / 4) =
		// 2 rings.
		int areaArrMaxNo = Mathf.CeilToInt( aiSurroundTotalNo[_tgID] / 4f );
		float tg3rdRange = 0f;
		// Ring distance comes from the 2nd-priority enemy's mid range plus 40 per ring plus one.
		// Example: mid range 100 with 2 rings gives 100 + 120 = 220. With no 2nd-priority enemy it
		// stays 0.
		if ( nearTgID > -1 )
		{
			tg3rdRange = refObj.personRefDt[ nearTgID ].rangeAtkMid + 40f * ( areaArrMaxNo + 1 );
		}
		// ☆引数宣言
		int setArrQdr = 1;
		float tgPosX = refObj.personRefDt[ _tgID ].posX;
		float tgPosZ = refObj.personRefDt[ _tgID ].posZ;
		float posX = refObj.personRefDt[ _personEID ].posX;
		float posZ = refObj.personRefDt[ _personEID ].posZ;
		// The enemy's current quadrant comes from offset signs, with zero counted as plus: +X +Z
		// is 1, -X +Z is 2, -X -Z is 3 and +X -Z is 4.
		int signX = 1;
		if ( ( posX - tgPosX ) < 0f )
		{
			signX = -1;
		}
		int signZ = 1;
		if ( ( posZ - tgPosZ ) < 0f )
		{
			signZ = -1;
		}
		if ( signX < 0 )
		{
			if ( signZ < 0 )
			{
				setArrQdr = 3;
			} else
			{
				setArrQdr = 2;
			}
		} else
		{
			if ( signZ < 0 )
			{
				setArrQdr = 4;
			}
		}
		// Unit signs point from the player into the slot's quadrant.
		float unitSignX = 1f;
		float unitSignZ = 1f;
		int _qdrNo = ( int )refObj.personRefDt[ _personEID ].tg3rdDt[ _tgID ].qdr;
		if ( IsQdrX( _qdrNo + 1, true ) )
		{
			unitSignX = - 1f;
		}
		if ( IsQdrY( _qdrNo + 1, true ) )
		{
			unitSignZ = -1f;
		}
		// Column and row are shifted by one so the split below never divides by zero.
		int xArr = refObj.personRefDt[ _personEID ].tg3rdDt[ _tgID ].xArr + 1;
		int zArr = refObj.personRefDt[ _personEID ].tg3rdDt[ _tgID ].zArr + 1;
		int arrSum = xArr + zArr;
		// ☆
		float posPurposeX = tgPosX + unitSignX * ( refObj.personRefDt[ _personEID ].tg3rdDt[ _tgID ].xArr * AI_3RD_SCALEX * 5f + tg3rdRange * xArr / arrSum );
		// Target point: on X, xArr * 40 plus the share (xArr + 1) / (xArr + zArr + 2) of the ring
		// distance; on depth, (zArr + 2) * 40. Example: xArr 2, zArr 1, range 220 gives X 80 + 132
		// = 212 and Z 120.
		float posPurposeZ = tgPosZ + unitSignZ * ( refObj.personRefDt[ _personEID ].tg3rdDt[ _tgID ].zArr + ( 1 + AI_3RD_SCALEZ ) ) * 40f;
		Konst._K.enQdrNo nowQdr = refObj.personRefDt[ _personEID ].tg3rdDt[ _tgID ].qdr;
		// Gives the quadrant to move into next: the slot's own quadrant, or an adjacent one when
		// the slot is diagonally across the player.
		Konst._K.enQdrNo nextQdr = GetCPUMoveSurrounderNextQdr( ( Konst._K.enQdrNo )( setArrQdr - 1 ), nowQdr, tgPosX, tgPosZ, posX, posZ, posPurposeX, posPurposeZ );
		int _nextQdrNo = ( int )nextQdr + 1;

		// Already in the target quadrant: walk straight to the point. Otherwise cross in depth
		// when both quadrants share an X side, and cross in X when they share a Z side.
		if ( setArrQdr == _nextQdrNo )
		{
			SetCPUMoveForSurrounderSameQdr( ( Konst._K.enQdrNo )( setArrQdr - 1 ), ref _inputX, ref _inputZ, tgPosX, tgPosZ, posX, posZ, posPurposeX, posPurposeZ, tg3rdRange );
		} else
		{
			bool verticalMvFlag = false;
			if ( IsQdrX( setArrQdr, false ) && IsQdrX( _nextQdrNo, false ) ||
				IsQdrX( setArrQdr, true ) && IsQdrX( _nextQdrNo, true ) )
			{
				verticalMvFlag = true;
			}
			if ( verticalMvFlag )
			{
				SetCPUMoveForSurrounderVerticalQdr( ( Konst._K.enQdrNo )( setArrQdr - 1 ), ref _inputX, ref _inputZ, tgPosX, tgPosZ, posX, posZ, posPurposeX, posPurposeZ, tg3rdRange );
			} else
			{
				SetCPUMoveForSurrounderHorizontalQdr( ( Konst._K.enQdrNo )( setArrQdr - 1 ), ref _inputX, ref _inputZ, tgPosX, tgPosZ, posX, posZ, posPurposeX, posPurposeZ, tg3rdRange );
			}
		}
	}

	/// <summary>
	/// Enum values 0 to 3 stand for quadrants 1 to 4, so equal parity with unequal values means the
	/// two quadrants are diagonal. Only that case is redirected to an intermediate neighbour; same
	/// or adjacent quadrants return the goal unchanged.
	/// </summary>
	private Konst._K.enQdrNo GetCPUMoveSurrounderNextQdr( Konst._K.enQdrNo _nowQdr, Konst._K.enQdrNo _purposeQdr,
							float _posPX, float _posPZ, float _posSX, float _posSZ, float _posPurposeX, float _posPurposeZ )
	{
		Konst._K.enQdrNo _retNextQdr = _purposeQdr;
		int _nowQdrNo = ( int )_nowQdr;
		int _purposeQdrNo = ( int )_purposeQdr;
		if ( _nowQdr != _purposeQdr && _nowQdrNo % 2 == _purposeQdrNo % 2 )
		{
			// 一次関数の傾き.
			float slsX = _posSX - _posPX;
			// With the enemy directly above or below the player on X, the line has no slope, and
			// the goal quadrant is returned as is.
			if ( slsX != 0f )
			{
				// Line through player and enemy as z = slope * x + intercept; the intercept (SX*PZ
				// - SZ*PX) / (SX - PX) equals PZ - slope * PX.
				float slsZ = ( _posSZ - _posPZ ) / slsX;
				// 対象と自身のX座標が等しき場合は傾きが取れず算出不能
				float slsY = ( _posSX * _posPZ - _posSZ * _posPX ) / slsX;
				// Tests whether the target point lies below that line in Z.
				float z_Mul_slsZ = slsZ * _posPurposeX + slsY;
				bool checkFlowMul = false;
				if ( _posPurposeZ < z_Mul_slsZ )
				{
					checkFlowMul = true;
				}
				// Below the line, 1st or 3rd moves via the 4th and 2nd or 4th moves via the 3rd;
				// otherwise via the 2nd and 1st respectively.
				switch ( _nowQdr )
				{
					case Konst._K.enQdrNo.eqn_1st:
					case Konst._K.enQdrNo.eqn_3rd:
						_retNextQdr = Konst._K.enQdrNo.eqn_2nd;
						if ( checkFlowMul )
						{
							// 4thが到達地点
							_retNextQdr = Konst._K.enQdrNo.eqn_4th;
						}
						break;
					case Konst._K.enQdrNo.eqn_2nd:
					case Konst._K.enQdrNo.eqn_4th:
						_retNextQdr = Konst._K.enQdrNo.eqn_1st;
						if ( checkFlowMul )
						{
							// 3rdが到達地点
							_retNextQdr = Konst._K.enQdrNo.eqn_3rd;
						}
						break;
				}
			}
		}
		return _retNextQdr;
	}

	/// <summary>
	/// Steps toward the target point on each axis only while outside the tolerance box. Example:
	/// target X 212, enemy at 100 is below 132, so it steps +1; an enemy at 250 lies within 132 to
	/// 292, so X input is 0.
	/// </summary>
	private void SetCPUMoveForSurrounderSameQdr( Konst._K.enQdrNo _nowQdr, ref int _inputX, ref int _inputZ,
								float _posPX, float _posPZ, float _posSX, float _posSZ, float _posPurposeX, float _posPurposeZ, float _dist3rd )
	{
		float allowDistX = allowRangeX;
		float allowDistZ = allowRangeZ;
		float posPurposeXPlus = _posPurposeX + allowDistX;
		float posPurposeXMinus = _posPurposeX - allowDistX;
		float posPurposeZPlus = _posPurposeZ + allowDistZ;
		float posPurposeZMinus = _posPurposeZ - allowDistZ;
		// #標準設定
		int stX = 0;
		int stZ = 0;
		if ( _posSX < posPurposeXMinus )
		{
			stX = 1;
		}
		if ( posPurposeXPlus < _posSX )
		{
			stX = -1;
		}
		if ( _posSZ < posPurposeZMinus )
		{
			stZ = 1;
		}
		if ( posPurposeZPlus < _posSZ )
		{
			stZ = -1;
		}
		_inputX = stX;
		_inputZ = stZ;
	}

	/// <summary>
	/// Crossing into a quadrant on the same X side, which means a move in depth. stZ ends up in the
	/// X input and stX in the Z input (see SetInput2Val). Each case sets one of them, and whenever
	/// inputZ_f is raised the depth input is then taken from qdY.
	/// </summary>
	private void SetCPUMoveForSurrounderVerticalQdr( Konst._K.enQdrNo _nowQdr, ref int _inputX, ref int _inputZ,
								float _posPX, float _posPZ, float _posSX, float _posSZ, float _posPurposeX, float _posPurposeZ, float _dist3rd )
	{
		int stX = 0;
		int stZ = 0;
		bool inputZ_f = false;
		// √2倍取得
		float df2nd = Mathf.Sqrt( 2f );
		//
		float setInput = _dist3rd * ( df2nd - 1f );
		// Bands on X: beyond range + 80 counts as outside, and beyond the range itself as outside
		// the ring. setInput = range * (√2 - 1) is the inner edge. Example: range 220 gives about
		// 91.
		float dc = _dist3rd + allowRangeX;
		float d1 = _dist3rd + allowRangeZ;
		// Flags of the enemy's current quadrant: qdY for the +Z side, qdX for the +X side.
		bool qdY = IsQdrY( ( int )_nowQdr + 1, false );
		bool qdX = IsQdrX( ( int )_nowQdr + 1, false );
		bool outX_f = false;
		bool inRangeX_f = false;
		bool inRangeX2_f = false;
		if ( qdX )
		{
			// Each flag is tested outward from the player on the side given by qdX.
			if ( _posPX + dc < _posSX )				// 敵が＋方向,回避位置が−方向
			{
				outX_f = true;
			}
			if ( _posPX + _dist3rd <= _posSX )
			{
				inRangeX_f = true;
			}
			if ( _posPX + setInput > _posSX )
			{
				inRangeX2_f = true;
			}
		} else
		{
			if ( _posPX - dc > _posSX )
			{
				outX_f = true;
			}
			if ( _posPX - _dist3rd >= _posSX )
			{
				inRangeX_f = true;
			}
			if ( _posPX - setInput < _posSX )
			{
				inRangeX2_f = true;
			}
		}
		// Depth lies between range and range + 10 outward on the qdY side.
		bool inRangeZ_f = false;
		if ( qdY &&
			( _posPZ + d1 > _posSZ && _posPZ + _dist3rd < _posSZ ) ||
			!qdY &&
			( _posPZ - d1 < _posSZ && _posPZ - _dist3rd > _posSZ ) )
		{
			inRangeZ_f = true;
		}
		// -#
		if ( outX_f )
		{
			// Too far out on X: X input from refObj.BoolTo1(qdX, true), and depth from qdY below.
			// Outside the ring: X stops and depth moves. Inside the inner band and the depth band:
			// X from BoolTo1(qdX) with no depth input.
			SetInputValFlag( ref stZ, ref inputZ_f, refObj.BoolTo1( qdX, true ) );
		} else
		{
			if ( inRangeX_f )
			{
				SetInputValFlag( ref stZ, ref inputZ_f, 0 );
			} else
			{
				if ( inRangeX2_f && inRangeZ_f )
				{
					stZ = refObj.BoolTo1( qdX );
				} else
				{
					SetInputValFlag( ref stX, ref inputZ_f, refObj.BoolTo1( qdX, true ) );
				}
			}
		}
		// Any case that raised the flag gets its depth input from the enemy's quadrant side.
		if ( inputZ_f )
		{
			stX = refObj.BoolTo1( qdY, true );
		}
		SetInput2Val( ref _inputX, ref _inputZ, stZ, stX );
	}

	/// <summary>
	/// Crossing into a quadrant on the same Z side, i.e. a move in X. It uses fixed depth bands of
	/// 120 and 80 and the ring range on X. As in the vertical case, stZ feeds the X input and stX
	/// the Z input.
	/// </summary>
	private void SetCPUMoveForSurrounderHorizontalQdr( Konst._K.enQdrNo _nowQdr, ref int _inputX, ref int _inputZ,
							float _posPX, float _posPZ, float _posSX, float _posSZ, float _posPurposeX, float _posPurposeZ, float _dist3rd )
	{
		int stX = 0;
		int stZ = 0;
		bool inputX_f = false;
		// √2倍取得
		float df2nd = Mathf.Sqrt( 2f );
		//
		float setInput = _dist3rd * ( df2nd - 1f );
		// Upper X band edge: ring range + 80. Depth is counted outside beyond 120 and far enough
		// beyond 80.
		float d0_2 = _dist3rd + allowRangeX;
		float d0_3 = 120f;
		bool qdY = IsQdrY( ( int )_nowQdr + 1, false );
		bool qdX = IsQdrX( ( int )_nowQdr + 1, false );
		bool outZ_f = false;
		bool inRangeX1_f = false;
		bool inRangeZ_f = false;
		bool inRangeX2_f = false;
		// Depth flags are measured outward from the player on the qdY side of the current
		// quadrant.
		if ( qdY )
		{
			if ( _posPZ + d0_3 < _posSZ )
			{
				outZ_f = true;
			}
			if ( _posPZ + 80f <= _posSZ )
			{
				inRangeZ_f = true;
			}
			if ( _posPZ + setInput > _posSZ )
			{
				inRangeX2_f = true;
			}
		} else
		{
			if ( _posPZ - d0_3 > _posSZ )
			{
				outZ_f = true;
			}
			if ( _posPZ - 80f >= _posSZ )
			{
				inRangeZ_f = true;
			}
			if ( _posPZ - setInput < _posSZ )
			{
				inRangeX2_f = true;
			}
		}
		// X lies between the ring range and range + 80 outward on the qdX side.
		if ( qdX &&
			( _posPX + d0_2 > _posSX && _posPX + _dist3rd < _posSX ) ||
			!qdX &&
			( _posPX - d0_2 < _posSX && _posPX - _dist3rd > _posSX ) )
		{
			inRangeX1_f = true;
		}
		// Too far out in depth: depth input from Funk._F.BoolTo1(qdY, true). Beyond 80: depth
		// stops. Inside both inner bands: depth from BoolTo1(qdY) only. Otherwise: depth from
		// BoolTo1(qdY). X input is set from qdX whenever inputX_f was raised.
		if ( outZ_f )
		{
			SetInputValFlag( ref stX, ref inputX_f, Funk._F.BoolTo1( qdY, true ) );
		} else
		{
			if ( inRangeZ_f )
			{
				SetInputValFlag( ref stX, ref inputX_f, 0 );
			} else
			{
				if ( inRangeX2_f && inRangeX1_f )
				{
					stX = Funk._F.BoolTo1( qdY );
				} else
				{
					SetInputValFlag( ref stX, ref inputX_f, Funk._F.BoolTo1( qdY ) );
				}
			}
		}
		if ( inputX_f )
		{
			stZ = Funk._F.BoolTo1( qdX, true );
		}
		SetInput2Val( ref _inputX, ref _inputZ, stZ, stX );
	}

	/// <summary>
	/// Stores A then B. The surround moves pass (X ref, Z ref, stZ, stX), so their stZ lands in the
	/// X input.
	/// </summary>
	private void SetInput2Val( ref int _inputValA, ref int _inputValB, int _inputDtA, int _inputDtB )
	{
		_inputValA = _inputDtA;
		_inputValB = _inputDtB;
	}

	/// <summary>
	/// Stores a value and raises the flag the caller uses to add the second axis.
	/// </summary>
	private void SetInputValFlag( ref int _inputVal, ref bool _input_f, int _inputDt )
	{
		_inputVal = _inputDt;
		_input_f = true;
	}

	/// <summary>
	/// Far-mode approach. It always steps on X toward the player (+1 when distX is zero) and steps
	/// in depth only when the depth gap exceeds playerDistStgEnd for that player.
	/// </summary>
	private void SetCPUMoveForForward( int tgID, int _personEID, ref int _inputX, ref int _inputZ )
	{
		int playerID = this.playerID[ tgID ];
		// #ステージの下端（手前）がしきい値.
		float attackRange = playerDistStgEnd[tgID];
		// tgDist is enemy minus player, so positive values step -1. Example: threshold 120 and
		// distZ -150 give Z input +1.
		int distX = refObj.personRefDt[_personEID].tgDist[playerID].x;
		int distZ = refObj.personRefDt[_personEID].tgDist[playerID].z;
		_inputX = 0;
		_inputZ = 0;
		// #標準設定.
		_inputX = 1;
		if ( distX > 0 )
		{
			_inputX = -1;
		}
		if ( Mathf.Abs( distZ ) > attackRange )
		{
			_inputZ = 1;
			if ( distZ > 0 )
			{
				_inputZ = -1;
			}
		}
	}

	//
	private void SetInitAISurroundDt( int tgID )
	{
		// Clears the ring grid and all 50 slots for one player, reusing the objects created in
		// Awake. Called just before the slots are rebuilt.
		for ( int i = 0; i < 4; i++ )
		{
			for ( int j = 0; j < TARGET_SURROUND_POS_NUM; j++ )
			{
				tgSrdPosArrDt[ tgID, i, j].enemyID = -1;
				tgSrdPosArrDt[ tgID, i, j].arrID = -1;
				tgSrdPosArrDt[ tgID, i, j].use_f = false;
			}
		}
		int personMaxNo = refObj.personTotalAreaNo[areaNo];
		// zArr is left untouched here; every rebuilt slot is rewritten by SetTgSurrounderArrDt.
		for ( int i = 0; i < 50; i++ )
		{
			tgSurrounderDt[tgID, i].enemyID = -1;
			tgSurrounderDt[tgID, i].tgPlayerID = tgID;
			tgSurrounderDt[tgID, i].qdr = Konst._K.enQdrNo.eqn_1st;
			tgSurrounderDt[tgID, i].xArr = -1;
		}
	}

	private void SetInitAllAISurroundDt(int tgID)
	{
		// Creates the grid cell objects for one player; Awake runs it once so later resets can
		// write into them.
		for ( int i = 0; i < 4; i++ )
		{
			for ( int j = 0; j < TARGET_SURROUND_POS_NUM; j++ )
			{
				tgSrdPosArrDt[tgID, i, j] = new Tg3rdPosQdrDt();
				tgSrdPosArrDt[tgID, i, j].enemyID = -1;
				tgSrdPosArrDt[tgID, i, j].arrID = -1;
				tgSrdPosArrDt[tgID, i, j].use_f = false;
			}
		}
	}
	// ------

	private void SetTargetsPriorNew()
	{
		for ( int i = 0; i < 2; i++ )
		{
			int[] tgEID = new int[2] { tgPriorEID[ i, 0 ].enemyID, tgPriorEID[ i, 1 ].enemyID };
			for ( int j = 0; j < 2; j++ )
			{
				if ( tgEID[ j ] >= 0 )
				{
					if ( refObj.personRefDt[ tgEID[ j ] ].charState == Konst._K.enActMv.eam_init ||
							refObj.personRefDt[ tgEID[ j ] ].charDamage == Konst._K.enActDm.ead_death )
					{
						tgPriorEID[i, j].enemyID = -1;
					}
				}
			}
		}
		// 前回の優先タゲと攻撃範囲内の確認
		float[] tg1PosX = new float[2] { tgPriorEID[ 0, 0 ].enemyID, tgPriorEID[ 0, 1 ].enemyID };
		float[] tg2PosZ = new float[2] { tgPriorEID[ 1, 0 ].enemyID, tgPriorEID[ 1, 1 ].enemyID };
		bool[] atkChk_f = new bool[2] { false, false };
		for ( int i = 0; i < 2; i++ )
		{
			float forcastAtkPosX = tg1PosX[i];
			if ( forcastAtkPosX >= 0 )
			{
				if ( Mathf.Abs( refObj.personRefDt[ ( int )forcastAtkPosX ].tgDist[ i ].z ) <= 20f
						&& ( Mathf.Abs( refObj.personRefDt[ ( int )forcastAtkPosX ].tgDist[ i ].x ) <= refObj.personRefDt[ ( int )forcastAtkPosX ].rangeAtkMid ) )
				{
					atkChk_f[ i ] = true;
				}
			}
		}
		// ★それぞれのプレイヤーの最近接距離をクリアーしてからタゲにしている
		for ( int i = 0; i < 2; i++ )
		{
			for ( int j = 0; j < 2; j++ )
			{
				tgPriorEID[ i, j ].enemyID = -1;
				tgPriorEID[ i, j ].dist = -1f;
			}
		}
		int totalMoveMaxNo = refObj.personTotalAreaNo[ areaNo ];
		int[,] playerPriorOK_enemyNo = new int[2, totalMoveMaxNo];
		int[] playerPriorOK_enemyTtl = new int[2] { 0, 0 };
		for ( int i = 0; i < totalMoveMaxNo; i++ )
		{
			playerPriorOK_enemyNo[0, i] = -1;
			playerPriorOK_enemyNo[1, i] = -1;
		}
		for ( int i = 0; i < 50; i++ )
		{
			RefereeObj.PersonRefDt enemyPerson = refObj.personRefDt[ i ];
			if ( enemyPerson.apr_AreaNo == areaNo &&
					IsMoveEnemy( i ) )
			{
				if ( enemyPerson.personTypeNo == Konst._K.enPersonTypeNo.ept_Enm )
				{
					for ( int j = 0; j < playerTotalNo; j++ )
					{
						int plID = playerID[ j ];
						float nowDistFactor = enemyPerson.tgDist[ j ].d;
						// ★初期化
						refObj.personRefDt[ i ].tgPrior[j] = Konst._K.enTargetPriority.etp_3rd;
						float nearTgDist = tgPriorEID[ j, 0 ].dist;
						float nearTg2ndDist = tgPriorEID[ j, 1 ].dist;
						int nearTgID = tgPriorEID[ j, 0 ].enemyID;
						int nearTg2ndID = tgPriorEID[ j, 1 ].enemyID;
						bool plZCheck_f = refObj.IsEnforceTgPriorChanageDmSt( i );
						bool nextToTgPlayer_f = false;
						if ( nowDistFactor < nearTgDist && !plZCheck_f )
						{
							nextToTgPlayer_f = true;
						}
						// ★タグプレイヤーへの奥行きが許容範囲内かどうかの判定
						if ( atkChk_f[ j ] )
						{
							if ( Mathf.Abs( enemyPerson.tgDist[ j ].z ) > 20f )
							{
								nextToTgPlayer_f = false;
							}
						}
						if ( enemyPerson.charState == Konst._K.enActMv.eam_init )
						{
							plZCheck_f = true;
							nowDistFactor = 10000f;
							refObj.personRefDt[ i ].tgPrior[ j ] = Konst._K.enTargetPriority.etp_3rd;
							playerPriorOK_enemyNo[ j, playerPriorOK_enemyTtl[ j ] ] = i;
							playerPriorOK_enemyTtl[ j ]++;
						} else
						if ( ( nextToTgPlayer_f && !plZCheck_f ) ||
								( ( nowDistFactor == nearTgDist ) && ( nearTgID == i ) && !plZCheck_f ) ||
								( nearTgDist < 0f || refObj.IsEnforceTgPriorChanageDmSt( nearTgID ) ) )
						{
							if ( nearTgID >= 0 )
							{
								if ( nearTg2ndID >= 0 )
								{
									refObj.personRefDt[ nearTg2ndID ].tgPrior[ j ] = Konst._K.enTargetPriority.etp_3rd;
								}
								refObj.personRefDt[ nearTgID ].tgPrior[ j ] = Konst._K.enTargetPriority.etp_2nd;
								tgPriorEID[ j, 1 ].dist = tgPriorEID[ j, 0 ].dist;
								tgPriorEID[ j, 1 ].enemyID = tgPriorEID[ j, 0 ].enemyID;
							}
							refObj.personRefDt[ i ].tgPrior[ j ] = Konst._K.enTargetPriority.etp_1st;
							tgPriorEID[ j, 0 ].enemyID = i;
							tgPriorEID[ j, 0 ].dist = nowDistFactor;
							playerPriorOK_enemyNo[ j, playerPriorOK_enemyTtl[ j ] ] = i;
							playerPriorOK_enemyTtl[ j ]++;

						} else
						if ( nextToTgPlayer_f && nowDistFactor < nearTg2ndDist && !plZCheck_f ||
							( ( nowDistFactor == nearTg2ndDist ) && ( nearTg2ndID == i ) && !plZCheck_f ) ||
							( nearTg2ndDist < 0f || refObj.IsEnforceTgPriorChanageDmSt( nearTg2ndID ) ) )
						{
							if ( nearTg2ndID >= 0 )
							{
								refObj.personRefDt[ nearTg2ndID ].tgPrior[ j ] = Konst._K.enTargetPriority.etp_3rd;
							}
							refObj.personRefDt[ i ].tgPrior[ j ] = Konst._K.enTargetPriority.etp_2nd;
							tgPriorEID[ j, 1 ].enemyID = i;
							tgPriorEID[ j, 1 ].dist = nowDistFactor;
							playerPriorOK_enemyNo[ j, playerPriorOK_enemyTtl[ j ] ] = i;
							playerPriorOK_enemyTtl[ j ]++;
						} else
						{
							switch ( refObj.personRefDt[ i ].charDamage )
							{
								case Konst._K.enActDm.ead_death:
								case Konst._K.enActDm.ead_off:
									// 指定から外す.
									break;
								default:
									playerPriorOK_enemyNo[ j, playerPriorOK_enemyTtl[ j ] ] = i;
									playerPriorOK_enemyTtl[ j ]++;
									break;
							}
						}
					}
				} else
				{
					refObj.personRefDt[ i ].tgPrior[ 0 ] = Konst._K.enTargetPriority.etp_NONE;
				}
				totalMoveMaxNo--;
				if ( totalMoveMaxNo <= 0 )
				{
					if ( refObj.playerRefDt[0].targetable_f && refObj.playerRefDt[1].targetable_f )
					{
						// #1体で(1P,2PBoth以外)
						if ( refObj.personTotalAreaNo[areaNo] == 1 )
						{
							int forcast3PEnemyNo = playerPriorOK_enemyNo[0, 0];
							if ( forcast3PEnemyNo >= 0 )
							{
								if ( refObj.personRefDt[ forcast3PEnemyNo ].tgPrior[0] == Konst._K.enTargetPriority.etp_3rd &&
									refObj.personRefDt[ forcast3PEnemyNo ].tgPrior[1] == Konst._K.enTargetPriority.etp_3rd )
								{
									int tg1stID = refObj.personRefDt[ forcast3PEnemyNo ].tgID;
									refObj.personRefDt[ forcast3PEnemyNo ].tgPrior[ tg1stID ] = Konst._K.enTargetPriority.etp_1st;
									tgPriorEID[tg1stID, 0].enemyID = forcast3PEnemyNo;
									tgPriorEID[tg1stID, 0].dist = refObj.personRefDt[ forcast3PEnemyNo ].tgDist[ tg1stID ].d;
								}
							}
						} else
						if ( refObj.personTotalAreaNo[ areaNo ] == 2 )
						{
							for ( int pl = 0; pl < (int)enTargetPlayer.etp_Both; pl++ )
							{
								for ( int k = 0; k < playerPriorOK_enemyTtl[pl]; k++ )
								{
									int forcastPriorEmID = playerPriorOK_enemyNo[ pl, k ];
									if ( forcastPriorEmID >= 0 )
									{
										if ( refObj.personRefDt[ forcastPriorEmID ].tgPrior[ pl ] == Konst._K.enTargetPriority.etp_3rd )
										{
											refObj.personRefDt[ forcastPriorEmID ].tgPrior[pl] = Konst._K.enTargetPriority.etp_2nd;
											tgPriorEID[ pl, 1 ].enemyID = forcastPriorEmID;
											tgPriorEID[ pl, 1 ].dist = refObj.personRefDt[ forcastPriorEmID ].tgDist[ pl ].d;
										}
									}
								}
							}
						} else
						if ( refObj.personTotalAreaNo[ areaNo ] == 3 )
						{
							// #3体で(1P,2P)
							if ( tgPriorEID[ 0, 0 ].enemyID == tgPriorEID[ 1, 0 ].enemyID )
							{
								int tg1stID = tgPriorEID[0, 0].enemyID;
								if ( tg1stID >= 0 )
								{
									// 1stが両プレイヤーにまたがって選ばれた場合の再抽出処理
									int reassignNo = 0;
									if ( refObj.personRefDt[ tg1stID ].tgDist[ 0 ].d < refObj.personRefDt[ tg1stID ].tgDist[ 1 ].d )
									{
										reassignNo = 1;
									}
									int releaseNo = reassignNo * -1 + 1;
									refObj.personRefDt[ tg1stID ].tgPrior[ releaseNo ] = Konst._K.enTargetPriority.etp_3rd;
									// プレイヤー毎の敵プライオリティランキング順にタゲを付け替え.
									for ( int k = 0; k < playerPriorOK_enemyTtl[ reassignNo ]; k++ )
									{
										int otherTgEnemyNo = playerPriorOK_enemyNo[ reassignNo, k ];
										if ( tg1stID != otherTgEnemyNo && otherTgEnemyNo >= 0
												&& otherTgEnemyNo != tgPriorEID[ reassignNo, 1 ].enemyID )
										{
											refObj.personRefDt[ otherTgEnemyNo ].tgID = reassignNo;
											refObj.personRefDt[ otherTgEnemyNo ].tgPrior[ reassignNo ] = Konst._K.enTargetPriority.etp_1st;
											tgPriorEID[ reassignNo, 0 ].enemyID = otherTgEnemyNo;
											tgPriorEID[ reassignNo, 0 ].dist = refObj.personRefDt[ otherTgEnemyNo ].tgDist[ reassignNo ].d;
											break;
										}
									}
								}
							}
						}
					}
					{
						aiSurroundTotalNo[0] = 0;
						aiSurroundTotalNo[1] = 0;
						for ( int pl = 0; pl < 2; pl++ )
						{
							for ( int k = 0; k < playerPriorOK_enemyTtl[ pl ]; k++ )
							{
								int emySrn = playerPriorOK_enemyNo[ pl, k ];
								Konst._K.enTargetPriority emyPri = refObj.personRefDt[ emySrn ].tgPrior[ pl ];
								personPrior[ pl, emySrn ] = emyPri;
								if ( emyPri == Konst._K.enTargetPriority.etp_3rd )
								{
									aiSurroundTotalNo[pl]++;
								}
							}
						}
					}
					bool[] playerPrior_f = new bool[2] { false, false };
					for ( int pl = 0; pl < 2; pl++ )
					{
						if ( ( tg1PosX[ pl ] != tgPriorEID[ pl, 0 ].enemyID ) ||
								( tg2PosZ[ pl ] != tgPriorEID[ pl, 1 ].enemyID ) )
						{
							playerPrior_f[ pl ] = true;
						}
						if ( ( tg1PosX[ pl ] == tgPriorEID[ pl, 1 ].enemyID ) &&
								( tg2PosZ[ pl ] == tgPriorEID[ pl, 0 ].enemyID ) )
						{
							playerPrior_f[ pl ] = false;
						}
					}
					if ( playerPrior_f[ 0 ] || playerPrior_f[ 1 ] )
					{
						for ( int pl = 0; pl < 2; pl++ )
						{
							if ( playerPrior_f[ pl ] )
							{
								refObj.SetCleanAISurrounderDt( areaNo, pl );
								SetInitAISurroundDt( pl );
								SetCPUForSurroundPos( aiSurroundTotalNo[pl], pl );
							}
						}
					} else
					{
						return;
					}
				}
			}
		}
	}

	// 敵キャラとプレイヤーとのXZ距離を求める
	private void SetTargetsDist()
	{
		int totalMoveMaxNo = refObj.personTotalAreaNo[ areaNo ];
		for ( int j = 0; j < playerTotalNo; j++ )
		{
			int playerID = this.playerID[j];
			if ( playerID < 0 ) { return; }
			approachLimit_f[j] = false;
			// #to 奥行始端のプレイヤーまでの距離ベース =>でも構わない、画面端へは背を向けない方針の場合は、.
			int setX = Mathf.FloorToInt( refObj.ChangeDotScale( refObj.personRefDt[ playerID ].posX ) / 40f );
			int setZ = stgMng.GetMapDtArrZ( Mathf.FloorToInt( refObj.ChangeDotScale( refObj.personRefDt[ playerID ].posZ ) / 40f ) );
			int xmin = 0;
			int xmax = 0;
			stgMng.GetSameFloorMChip( setX, setZ, ref xmin, ref xmax );
			if ( !stgMng.GetMapChipProp( setX, setZ, Konst._K.enMapChipProp.emp_beam ) )
			{
				playerDistStgEndFront[j] = xmin;
				playerDistStgEndDeep[j] = xmax;
				if ( xmax > xmin )
				{
					playerDistStgEnd[j] = xmax;
				} else
				{
					playerDistStgEnd[j] = xmin;
				}
				// #最奥エラーを安全設置.
				playerDistStgEnd[ j ] = ( playerDistStgEnd[ j ] + 1 ) * 8f * 5f;
			}
		}
		for ( int i = 0; i < 50; i++ )
		{
			if ( refObj.personRefDt[i].apr_AreaNo == areaNo && refObj.personRefDt[ i ].inItemNo < 0
					&& IsMoveEnemy( i ) )
			{
				if ( refObj.personRefDt[i].personTypeNo == Konst._K.enPersonTypeNo.ept_Enm )
				{
					for ( int j = 0; j < playerTotalNo; j++ )
					{
						int playerID = this.playerID[j];
						float distZ = refObj.personRefDt[i].posZ - refObj.personRefDt[playerID].posZ;
						float distX = refObj.personRefDt[i].posX - refObj.personRefDt[playerID].posX;
						refObj.personRefDt[i].tgDist[j].x = ( int )distX;
						refObj.personRefDt[i].tgDist[j].z = ( int )distZ;
						refObj.personRefDt[i].tgDist[j].d = Mathf.Sqrt( Mathf.Pow( distX, 2 ) + Mathf.Pow( distZ, 2 ) );
						refObj.personRefDt[i].tgDist[j].appLim_f = false;
						float limitDist = playerDistStgEnd[j];
						if ( playerDistStgEnd[j] < 160f )
						{
							limitDist = 160f;
						}
						if ( refObj.personRefDt[ i ].tgDist[ j ].d < limitDist )
						{
							approachLimit_f[j] = true;
						}
					}
					// ☆同じ方向を向いているキャラは背後に居るプレイヤーを対象にする
					refObj.personRefDt[i].tgID = (int)enTargetPlayer.etp_1P;
					if ( refObj.playerRefDt[ ( int )enTargetPlayer.etp_2P ].targetable_f )
					{
						if ( ( int )refObj.personRefDt[ i ].tgPrior[(int)enTargetPlayer.etp_1P]
								> ( int )refObj.personRefDt[ i ].tgPrior[(int)enTargetPlayer.etp_2P] )
						{
							refObj.personRefDt[ i ].tgID = ( int )enTargetPlayer.etp_2P;
						}
						// 位置で判別
						if ( refObj.personRefDt[i].tgDist[(int)enTargetPlayer.etp_2P].d < refObj.personRefDt[i].tgDist[(int)enTargetPlayer.etp_1P].d )
						{
							refObj.personRefDt[i].tgID = ( int )enTargetPlayer.etp_2P;
						}
					}
				}
				totalMoveMaxNo--;
				if ( totalMoveMaxNo <= 0 ) { break; }
			}
		}
	}

	//
	private void SetTargetsDistNew()
	{
		// Refresh step 1. It recomputes each player's stage extent, each moving enemy's offsets
		// and distance to both players, which player the enemy aims at, and the Far/Mid/Near
		// approach modes.
		int totalMoveMaxNo = personTotalAreaNo;
		// Both players start each refresh in Far mode; only enemies close enough raise the mode
		// again below.
		bossPriorID[ 0 ] = -1;
		bossPriorID[ 1 ] = -1;
		pAppMode[0] = Konst._K.enApproachMode.eam_Far;
		pAppMode[1] = Konst._K.enApproachMode.eam_Far;
		for ( int j = 0; j < playerTotalNo; j++ )
		{
			int playerID = this.playerID[j];
			// The player loop stops at the first negative player ID.
			if ( playerID < 0 ) { break; }
			approachLimit_f[j] = false;
			// #to 奥行始端のプレイヤーまでの距離ベース =>でも構わない、画面端へは背を向けない方針の場合は、.
			int setX = Mathf.FloorToInt( refObj.ChangeDotScale( refObj.personRefDt[ playerID ].posX ) / 40f );
			int setZ = stgMng.GetMapDtArrZ( Mathf.FloorToInt( refObj.ChangeDotScale( refObj.personRefDt[ playerID ].posZ ) / 40f ) );
			int xmin = 0;
			int xmax = 0;
			stgMng.GetSameFloorMChip( setX, setZ, ref xmin, ref xmax );
			// Extents are only refreshed when the player is off a beam chip; on a beam the values
			// from the last refresh stay.
			if ( !stgMng.GetMapChipProp( setX, setZ, Konst._K.enMapChipProp.emp_beam ) )
			{
				playerDistStgEndFront[j] = xmin;
				playerDistStgEndDeep[j] = xmax;
				// The larger extent is kept and scaled: (value + 1) * 40. Example: extents 2 and 5
				// give (5 + 1) * 40 = 240.
				if ( xmax > xmin )
				{
					playerDistStgEnd[j] = xmax;
				} else
				{
					playerDistStgEnd[j] = xmin;
				}
				// #最奥エラーを安全設置.
				playerDistStgEnd[ j ] = ( playerDistStgEnd[ j ] + 1 ) * 40f;
			}
		}
		// Scans the 50 person slots, visiting moving enemies in the current area that are not
		// inside an item, and stops after personTotalAreaNo of them.
		for ( int i = 0; i < 50; i++ )
		{
			if ( refObj.personRefDt[i].apr_AreaNo == areaNo && refObj.personRefDt[i].inItemNo < 0
					&& IsMoveEnemy( i ) )
			{
				if ( refObj.personRefDt[i].personTypeNo == Konst._K.enPersonTypeNo.ept_Enm )
				{
					for ( int j = 0; j < playerTotalNo; j++ )
					{
						int playerID = this.playerID[j];
						if ( playerID < 0 ) { break; }
						float distZ = refObj.personRefDt[i].posZ - refObj.personRefDt[playerID].posZ;
						float distX = refObj.personRefDt[i].posX - refObj.personRefDt[playerID].posX;
						// X and depth offsets are stored truncated to int, while d is the
						// Euclidean distance from the unrounded floats.
						refObj.personRefDt[i].tgDist[j].x = ( int )distX;
						refObj.personRefDt[i].tgDist[j].z = ( int )distZ;
						refObj.personRefDt[i].tgDist[j].d = Mathf.Sqrt( Mathf.Pow( distX, 2 ) + Mathf.Pow( distZ, 2 ) );
						refObj.personRefDt[i].tgDist[j].appLim_f = false;
					}
					// ☆同じ方向を向いているキャラは背後に居るプレイヤーを対象にする
					refObj.personRefDt[i].tgID = (int)enTargetPlayer.etp_1P;
					// The enemy aims at player 0 by default. It switches to player 1 when that
					// player is targetable and on a reachable floor, and either nearer or player 0
					// is not reachable.
					if ( refObj.playerRefDt[ ( int )enTargetPlayer.etp_2P ].targetable_f &&
								IsTargetablePlayerAtFloor(i, (int)enTargetPlayer.etp_2P) )
					{
						if ( refObj.personRefDt[ i ].tgDist[ ( int )enTargetPlayer.etp_2P ].d < refObj.personRefDt[ i ].tgDist[ ( int )enTargetPlayer.etp_1P ].d ||
							!IsTargetablePlayerAtFloor( i, ( int )enTargetPlayer.etp_1P ))
						{
							// 位置で判別
							refObj.personRefDt[ i ].tgID = ( int )enTargetPlayer.etp_2P;
						}
					}
					int tgID = refObj.personRefDt[ i ].tgID;
					float limitDist = playerDistStgEnd[ tgID ];
					// Below 160 the limit is raised to 160. Otherwise the player's threshold is
					// overwritten with this enemy's rangeAtkMid + 80, and later enemies and
					// SetCPUMoveForForward see that value. Example: 240 with mid range 100 becomes
					// 180.
					if ( playerDistStgEnd[ tgID ] < 160f )
					{
						limitDist = 160f;
					} else
					{
						playerDistStgEnd[ tgID ] = refObj.personRefDt[ i ].rangeAtkMid + 80f;
						limitDist = playerDistStgEnd[ tgID ];
					}
					// Each enemy starts Far; inside the limit distance, or with boss priority, it
					// becomes Mid, and the player's mode rises from Far to Mid.
					refObj.personRefDt[ i ].ai_AppDvs = Konst._K.enApproachMode.eam_Far;
					bool midFlag = false;
					if ( ( refObj.personRefDt[ i ].tgDist[ tgID ].d < limitDist ) ||
							refObj.personRefDt[ i ].ai_BossPrior_f )
					{
						approachLimit_f[ tgID ] = true;
						if ( pAppMode[ tgID ] == Konst._K.enApproachMode.eam_Far )
						{
							pAppMode[ tgID ] = Konst._K.enApproachMode.eam_Mid;
						}
						refObj.personRefDt[ i ].ai_AppDvs = Konst._K.enApproachMode.eam_Mid;
						midFlag = true;
					}
					// A Mid enemy within 40 in depth, or any boss-priority enemy, becomes Near,
					// and the player's mode rises from Mid to Near.
					if ( midFlag && Mathf.Abs( refObj.personRefDt[ i ].tgDist[ tgID ].z )
							< 40f || refObj.personRefDt[ i ].ai_BossPrior_f )
					{
						approachLimit_f[ tgID ] = true;
						if ( pAppMode[ tgID ] == Konst._K.enApproachMode.eam_Mid )
						{
							pAppMode[ tgID ] = Konst._K.enApproachMode.eam_Near;
						}
						refObj.personRefDt[ i ].ai_AppDvs = Konst._K.enApproachMode.eam_Near;
					}
				}
				// Counts matched enemies against the total so the scan ends once all of them have
				// been visited.
				totalMoveMaxNo--;
				if ( totalMoveMaxNo <= 0 ) { break; }
			}
		}
	}

	// ☆優先度判定
	void GetPrior()
	{
		// Refresh step 2. Builds a fresh sort table, clears the candidate seats, then runs sort,
		// pick, rebalance/commit and item assignment in that order, each step reading the previous
		// one's output.
		int totalMoveMaxNo = personTotalAreaNo;
		// Sized to the current moving-enemy count, so it is rebuilt on each refresh.
		tgSortDt = new TgSortDt[ 2, totalMoveMaxNo ];
		for ( int i = 0; i < totalMoveMaxNo; i++ )
		{
			tgSortDt[ 0, i ] = new TgSortDt();
			tgSortDt[ 1, i ] = new TgSortDt();
		}
		for ( int j = 0; j < 2; j++ )
		{
			tgPriorTempID[ 0, j ].enemyID = -1;
			tgPriorTempID[ 0, j ].dist = -1f;
			tgPriorTempID[ 1, j ].enemyID = -1;
			tgPriorTempID[ 1, j ].dist = -1f;
		}
		SetTgSortDt( totalMoveMaxNo );
		SetTgSortDtPrior( totalMoveMaxNo );
		SetTgReSortPrior( totalMoveMaxNo );
		// ☆アイテム持ち
		SetItemGetEnemys( totalMoveMaxNo );
		// ------
	}

	private void SetItemGetEnemys( int personMaxNo )
	{
		// Runs only after the ranking changed; otherwise item assignments from the last change
		// stay as they are.
		if ( !priorChangeForItem_f ){ return; }
		refObj.SetInitItemAssignForEnemy();
		// Budget of item pickers: the enemy count minus the 1st-priority holders. Example: 5
		// enemies with both 1st seats filled leave 3; both 2nd seats use 2, and the first eligible
		// 3rd-priority enemy takes the last.
		int remainingCount = personMaxNo;
		// 最接近タグはアイテム回収フラグ削除済
		if ( tgPriorEID[ 0, 0 ].enemyID >= 0 ) { remainingCount--; }
		if ( tgPriorEID[ 1, 0 ].enemyID >= 0 ) { remainingCount--; }
		// 第２優先タゲ回収
		for ( int i = 0; i < 2; i++ )
		{
			// 2nd-priority enemies of each player are given items first.
			int forcastPriorEM1id = tgPriorEID[ i, 1 ].enemyID;
			if ( forcastPriorEM1id >= 0 )
			{
				refObj.GetItemAssignForEnemy( forcastPriorEM1id );
				remainingCount--;
				if ( remainingCount <= 0 )
				{
					break;
				}
			}
		}
		// 第３優先タゲだけのとき回収
		if ( remainingCount > 0 )
		{
			// The rest go to 3rd-priority enemies in normal damage state, in person-index order,
			// until the budget is used.
			for ( int i = 0; i < 50; i++ )
			{
				RefereeObj.PersonRefDt personDt = refObj.personRefDt[i];
				int tgID = personDt.tgID;
				if ( personDt.apr_AreaNo == areaNo && personDt.inItemNo < 0 &&
					IsMoveEnemy( i ) &&
					( personDt.personTypeNo == Konst._K.enPersonTypeNo.ept_Enm &&
					personDt.charDamage == Konst._K.enActDm.ead_normal &&
					personDt.tgPrior[ tgID ] == Konst._K.enTargetPriority.etp_3rd ) )
				{
					refObj.GetItemAssignForEnemy( i );
					remainingCount--;
					if ( remainingCount <= 0 )
					{
						break;
					}
				}
			}
		}
		// ------
	}

	// ☆プライオリティ再検索処理
	private void SetTgReSortPrior( int personMaxNo )
	{
		// Refresh step 3. Balances the candidate seats between the players if needed, writes each
		// enemy's tgID and tgPrior from them, commits them to tgPriorEID, recounts surrounders,
		// and rebuilds surround slots for players whose seats changed.
		int tempTg1CNT = 0;
		int totalMoveMaxNo = personMaxNo;
		int[] tgPriorTempNum = new int[ 2 ];
		// Number of filled candidate seats (0 to 2) per player.
		for ( int i = 0; i < (int)enTargetPlayer.etp_Both; i++ )
		{
			if ( tgPriorTempID[ i, 0 ].enemyID >= 0 ) { tgPriorTempNum[ i ]++; }
			if ( tgPriorTempID[ i, 1 ].enemyID >= 0 ) { tgPriorTempNum[ i ]++; }
		}
		// With both players targetable, a rebalance runs when 4 or more enemies leave a player
		// with at most one seat, or 2 or more leave a player with none. Example: 4 enemies all
		// aimed at player 0 give seat counts 2 and 0, so it runs.
		if ( checkTgPlayers == enTargetPlayer.etp_Both )
		{
			// ☆２タゲ以上の敵が選出されていない場合は、敵の被りを探して第２接近敵にする
			if ( ( personMaxNo >= 4 && ( ( tgPriorTempNum[ ( int )enTargetPlayer.etp_1P ] <= 1 ) || ( tgPriorTempNum[ ( int )enTargetPlayer.etp_2P ] <= 1 ) ) ) ||
					( personMaxNo >= 2 && ( ( tgPriorTempNum[ ( int )enTargetPlayer.etp_1P ] <= 0 ) || ( tgPriorTempNum[ ( int )enTargetPlayer.etp_2P ] <= 0 ) ) ) )
			{
				SetOccupyingSeats( personMaxNo,
						tgPriorTempNum[ ( int )enTargetPlayer.etp_1P ], tgPriorTempNum[ ( int )enTargetPlayer.etp_2P ] );
			} else
			{
				totalMoveMaxNo = personMaxNo;
				// No rebalance needed: each enemy's priorities are written from the candidate
				// seats.
				for ( int i = 0; i < 50; i++ )
				{
					RefereeObj.PersonRefDt persondata = refObj.personRefDt[i];
					if ( persondata.apr_AreaNo == areaNo && persondata.inItemNo < 0
							&& IsMoveEnemy( i ) )
					{
						if ( IsNearlyNormalEnemy( i ) )
						{
							// ★同じプレイヤーにターゲットを向ける対策
							int changeTgID = persondata.tgID;
							// When an enemy matches more than one seat, the last matching check
							// wins, so player 1's seats override player 0's.
							bool fin_f = false;
							Konst._K.enTargetPriority finPrior = Konst._K.enTargetPriority.etp_3rd;
							if ( i == tgPriorTempID[ 0, 0 ].enemyID ){ SetFinPrior( ref fin_f, ref changeTgID, ref finPrior, 0, Konst._K.enTargetPriority.etp_1st ); }
							if ( i == tgPriorTempID[ 0, 1 ].enemyID ){ SetFinPrior( ref fin_f, ref changeTgID, ref finPrior, 0, Konst._K.enTargetPriority.etp_2nd ); }
							if ( i == tgPriorTempID[ 1, 0 ].enemyID ){ SetFinPrior( ref fin_f, ref changeTgID, ref finPrior, 1, Konst._K.enTargetPriority.etp_1st ); }
							if ( i == tgPriorTempID[ 1, 1 ].enemyID ){ SetFinPrior( ref fin_f, ref changeTgID, ref finPrior, 1, Konst._K.enTargetPriority.etp_2nd ); }
							// A seated enemy aims at the seat's player with that priority and is
							// 3rd toward the other player. An unseated enemy keeps its tgID and is
							// 3rd toward both.
							if ( fin_f )
							{
								refObj.personRefDt[ i ].tgID = changeTgID;
								refObj.personRefDt[ i ].tgPrior[ changeTgID ] = finPrior;
								int otherTgID = ( ( int )changeTgID * -1 ) + 1;
								refObj.personRefDt[ i ].tgPrior[ otherTgID ] = Konst._K.enTargetPriority.etp_3rd;
							} else
							{
								refObj.personRefDt[ i ].tgPrior[ 0 ] = finPrior;
								refObj.personRefDt[ i ].tgPrior[ 1 ] = finPrior;
							}
						}
						totalMoveMaxNo--;
						if ( totalMoveMaxNo <= 0 ) { break; }
					}
				}
			}
		} else
		{
			int tgID = 1;
			if ( checkTgPlayers == enTargetPlayer.etp_2P )
			{
				tgID = 0;
			}
			// Only one player is targetable: the other player's candidate seats are emptied
			// (player 1's, or player 0's when only player 1 counts).
			SetTgPriorTempDt( tgID, 0, -1, -1f );
			SetTgPriorTempDt( tgID, 1, -1, -1f );
			totalMoveMaxNo = personMaxNo;
			for ( int i = 0; i < 50; i++ )
			{
				RefereeObj.PersonRefDt persondata = refObj.personRefDt[i];
				if ( persondata.apr_AreaNo == areaNo && persondata.inItemNo < 0
						&& IsMoveEnemy( i ) )
				{
					if ( IsNearlyNormalEnemy( i ) )
					{
						// ★同じプレイヤーにターゲットを向ける対策
						int changeTgID = 0;
						bool fin_f = false;
						Konst._K.enTargetPriority finPrior = Konst._K.enTargetPriority.etp_3rd;
						if ( i == tgPriorTempID[ 0, 0 ].enemyID ) { SetFinPrior( ref fin_f, ref changeTgID, ref finPrior, 0, Konst._K.enTargetPriority.etp_1st ); }
						if ( i == tgPriorTempID[ 0, 1 ].enemyID ) { SetFinPrior( ref fin_f, ref changeTgID, ref finPrior, 0, Konst._K.enTargetPriority.etp_2nd ); }
						if ( i == tgPriorTempID[ 1, 0 ].enemyID ) { SetFinPrior( ref fin_f, ref changeTgID, ref finPrior, 1, Konst._K.enTargetPriority.etp_1st ); }
						if ( i == tgPriorTempID[ 1, 1 ].enemyID ) { SetFinPrior( ref fin_f, ref changeTgID, ref finPrior, 1, Konst._K.enTargetPriority.etp_2nd );	}
						if ( fin_f )
						{
							refObj.personRefDt[ i ].tgID = changeTgID;
							refObj.personRefDt[ i ].tgPrior[ changeTgID ] = finPrior;
							int otherTgID = ( ( int )changeTgID * -1 ) + 1;
							refObj.personRefDt[ i ].tgPrior[ otherTgID ] = Konst._K.enTargetPriority.etp_3rd;
						} else
						{
							refObj.personRefDt[ i ].tgPrior[ 0 ] = finPrior;
							refObj.personRefDt[ i ].tgPrior[ 1 ] = finPrior;
						}
					}
					totalMoveMaxNo--;
					if ( totalMoveMaxNo <= 0 ) { break; }
				}
			}
		}
		// ------
		bool[] isPriorChange_f = new bool[] { false, false };
		// Snapshots of the new candidate IDs and the old committed IDs, in the order [0,0], [0,1],
		// [1,0], [1,1].
		int[] forcast4PriorNo = new int[ 4 ] { tgPriorTempID[ 0, 0 ].enemyID, tgPriorTempID[ 0, 1 ].enemyID, tgPriorTempID[ 1, 0 ].enemyID, tgPriorTempID[ 1, 1 ].enemyID };
		int[] purPirior4No = new int[ 4 ] { tgPriorEID[ 0, 0 ].enemyID, tgPriorEID[ 0, 1 ].enemyID, tgPriorEID[ 1, 0 ].enemyID, tgPriorEID[ 1, 1 ].enemyID };
		// A player counts as changed when any of its old seat IDs, -1 included, is missing from
		// all four new IDs.
		for ( int i = 0; i < (int)enTargetPlayer.etp_Both; i++ )
		{
			for ( int j = 0; j < 2; j++ ) 
			{
				int tgPriorID = tgPriorEID[ i, j ].enemyID;
				bool newPrior_f = false;
				for ( int k = 0; k < 4; k++ )
				{
					if ( tgPriorID == forcast4PriorNo[ k ] )
					{
						newPrior_f = true;
					}
				}
				if ( !newPrior_f )
				{
					isPriorChange_f[ i ] = true;
				}
			}
		}
		// もしタゲ優先度設定に変更があった場合はアイテム回収の敵も変更が必要
		priorChangeForItem_f = false;
		// Item assignment is redone when any seat differs position by position, which also catches
		// swapped 1st and 2nd.
		for ( int i = 0; i < 4; i++ )
		{
			if ( forcast4PriorNo[ i ] != purPirior4No[ i ] ) { priorChangeForItem_f = true; }
		}
		// 敵人数変更があったら包囲位置をリセット
		if ( personTotalChange_f )
		{
			// A changed enemy count forces a rebuild for both players and an item reassignment.
			isPriorChange_f = new bool[] { true, true };
			priorChangeForItem_f = true;
		}
		// ------
		tgPriorEID[ 0, 0 ].enemyID = tgPriorTempID[ 0, 0 ].enemyID;
		// Only the enemy IDs are copied; the dist fields of tgPriorEID keep their earlier values.
		tgPriorEID[ 0, 1 ].enemyID = tgPriorTempID[ 0, 1 ].enemyID;
		tgPriorEID[ 1, 0 ].enemyID = tgPriorTempID[ 1, 0 ].enemyID;
		tgPriorEID[ 1, 1 ].enemyID = tgPriorTempID[ 1, 1 ].enemyID;
		totalMoveMaxNo = personMaxNo;
		aiSurroundTotalNo[0] = 0;
		aiSurroundTotalNo[1] = 0;
		// Recounts 3rd-priority enemies per targeted player after the new priorities were written.
		for ( int i = 0; i < 50; i++ )
		{
			RefereeObj.PersonRefDt personData = refObj.personRefDt[i];
			if ( personData.apr_AreaNo == areaNo && personData.inItemNo < 0
					&& IsMoveEnemy( i ) )
			{
				if ( IsNearlyNormalEnemy( i ) )
				{
					// ☆3人包囲体数の確認
					int tgPlayer = personData.tgID;
					if ( personData.tgPrior[ tgPlayer ] == Konst._K.enTargetPriority.etp_3rd )
					{
						aiSurroundTotalNo[tgPlayer]++;
					}
				}
				totalMoveMaxNo--;
				if ( totalMoveMaxNo <= 0 ) { break; }
			}
		}
		{
			for ( int j = 0; j < (int)enTargetPlayer.etp_Both; j++ )
			{
				// For a changed player: RefereeObj's surround data is cleaned, the local slots are
				// reset, and positions are assigned again for the new surrounder count.
				if ( isPriorChange_f[ j ] )
				{
					refObj.SetCleanAISurrounderDt( areaNo, j );
					SetInitAISurroundDt( j );
					SetCPUForSurroundPos( aiSurroundTotalNo[ j ], j );
				}
			}
		}
	}

	/// <summary>
	/// Moves seats from the player holding more candidates to the one holding fewer, then writes
	/// every enemy's tgID and priorities from the result.
	/// </summary>
	private void SetOccupyingSeats( int personTotalNo, int ocpSeat1P, int ocpSeat2P )
	{
		// The side with fewer seats is the vacant side; on a tie player 0 is vacant.
		enTargetPlayer vacantSeatSide = enTargetPlayer.etp_1P;
		enTargetPlayer occupiedSeatSide = enTargetPlayer.etp_2P;
		if ( ocpSeat1P > ocpSeat2P )
		{
			vacantSeatSide = enTargetPlayer.etp_2P;
			occupiedSeatSide = enTargetPlayer.etp_1P;
		}
		int countMax = 0;
		int totalMoveMaxNo = personTotalNo;
		// With 0 or 1 enemies nothing moves; with 2 or 3, one enemy may change sides; with 4 or
		// more, up to two seats are refilled.
		switch ( personTotalNo )
		{
			case 0:
			case 1:
				break;
			case 2:
			case 3:
				SetReplacement1Enemy( personTotalNo, vacantSeatSide, occupiedSeatSide );
				break;
			default:
				SetReplacement2Enemys( personTotalNo, vacantSeatSide, occupiedSeatSide );
				break;
		}
		totalMoveMaxNo = personTotalNo;
		// TgPriorDt is a class, so these four hold the seat objects themselves and read the values
		// the replacement step just wrote.
		TgPriorDt tgVacant1stPrior = tgPriorTempID[( int )vacantSeatSide, 0];
		TgPriorDt tgVacant2ndPrior = tgPriorTempID[( int )vacantSeatSide, 1];
		TgPriorDt tgOccupied1stPrior = tgPriorTempID[( int )occupiedSeatSide, 0];
		TgPriorDt tgOccupied2ndPrior = tgPriorTempID[( int )occupiedSeatSide, 1];
		// Same write-back as in SetTgReSortPrior: a seated enemy targets the seat's player, and
		// unseated enemies get 3rd toward both.
		for ( int i = 0; i < 50; i++ )
		{
			RefereeObj.PersonRefDt personData = refObj.personRefDt[ i ];
			if ( personData.apr_AreaNo == areaNo && personData.inItemNo < 0
					&& IsMoveEnemy( i ) )
			{
				if ( IsNearlyNormalEnemy( i ) )
				{
					// ★同じプレイヤーにターゲットを向ける対策
					int changeTgID = 0;
					bool fin_f = false;
					Konst._K.enTargetPriority finPrior = Konst._K.enTargetPriority.etp_3rd;
					if ( i == tgVacant1stPrior.enemyID ) { SetFinPrior( ref fin_f, ref changeTgID, ref finPrior, ( int )vacantSeatSide, Konst._K.enTargetPriority.etp_1st ); }
					if ( i == tgVacant2ndPrior.enemyID ) { SetFinPrior( ref fin_f, ref changeTgID, ref finPrior, ( int )vacantSeatSide, Konst._K.enTargetPriority.etp_2nd ); }
					if ( i == tgOccupied1stPrior.enemyID ) { SetFinPrior( ref fin_f, ref changeTgID, ref finPrior, ( int )occupiedSeatSide, Konst._K.enTargetPriority.etp_1st ); }
					if ( i == tgOccupied2ndPrior.enemyID ) { SetFinPrior( ref fin_f, ref changeTgID, ref finPrior, ( int )occupiedSeatSide, Konst._K.enTargetPriority.etp_2nd ); }
					if ( fin_f )
					{
						refObj.personRefDt[ i ].tgID = changeTgID;
						refObj.personRefDt[ i ].tgPrior[ changeTgID ] = finPrior;
						int otherTgID = ( ( int )changeTgID * -1 ) + 1;
						refObj.personRefDt[ i ].tgPrior[ otherTgID ] = Konst._K.enTargetPriority.etp_3rd;
					} else
					{
						refObj.personRefDt[ i ].tgPrior[ 0 ] = finPrior;
						refObj.personRefDt[ i ].tgPrior[ 1 ] = finPrior;
					}
				}
				totalMoveMaxNo--;
				if ( totalMoveMaxNo <= 0 ) { break; }
			}
		}
	}

	/// <summary>
	/// Records that a seat matched, plus its player and priority; called once per matching seat, so
	/// the last match wins.
	/// </summary>
	private void SetFinPrior( ref bool setID_f, ref int tgID, ref Konst._K.enTargetPriority setPrior, int inputTgID, Konst._K.enTargetPriority inputPrior )
	{
		setID_f = true;
		tgID = inputTgID;
		setPrior = inputPrior;
	}

	/// <summary>
	/// Overwrites one candidate seat; -1 with dist -1 empties it.
	/// </summary>
	private void SetTgPriorTempDt( int playerID, int prior, int inputID, float inputDist )
	{
		tgPriorTempID[ playerID, prior ].enemyID = inputID;
		tgPriorTempID[ playerID, prior ].dist = inputDist;
	}

	/// <summary>
	/// Gives the vacant side a 1st seat when there are only 2 or 3 enemies. Nothing happens if the
	/// vacant side already has a 1st.
	/// </summary>
	private void SetReplacement1Enemy( int personTotalNo, enTargetPlayer vacantSeatSide, enTargetPlayer occupiedSeatSide )
	{
		if ( tgPriorTempID[ ( int )vacantSeatSide, 0 ].enemyID < 0 )
		{
			TgPriorDt tgTg2ndPrior = tgPriorTempID[( int )vacantSeatSide, 1];
			// A 2nd already on the vacant side is promoted to 1st if it can reach that player on
			// its floor.
			if ( tgTg2ndPrior.enemyID >= 0 )
			{
				if ( IsTargetablePlayerAtFloor( tgTg2ndPrior.enemyID, ( int )vacantSeatSide ) )
				{
					SetTgPriorTempDt( ( int )vacantSeatSide, 0, tgTg2ndPrior.enemyID, tgTg2ndPrior.dist );
					SetTgPriorTempDt( ( int )vacantSeatSide, 1, -1, -1f );
				}
			} else
			if ( personTotalNo == 2 )
			{
				// With two enemies, the occupied side's 2nd moves across to become the vacant
				// side's 1st. An empty seat (-1) fails the floor check and nothing moves.
				TgPriorDt occupiedSeatNearPrior = tgPriorTempID[( int )occupiedSeatSide, 1];
				if ( IsTargetablePlayerAtFloor( occupiedSeatNearPrior.enemyID, ( int )vacantSeatSide ) )
				{
					SetTgPriorTempDt( ( int )vacantSeatSide, 0, occupiedSeatNearPrior.enemyID, occupiedSeatNearPrior.dist );
					SetTgPriorTempDt( ( int )occupiedSeatSide, 1, -1, -1f );
				}
			} else
			{
				// With three enemies, the scan takes the first eligible enemy not seated with the
				// occupied side that can reach the vacant player.
				for ( int i = 0; i < 50; i++ )
				{
					RefereeObj.PersonRefDt personData = refObj.personRefDt[i];
					if ( personData.apr_AreaNo == areaNo && personData.inItemNo < 0 &&
							IsMoveEnemy( i ) && IsNearlyNormalEnemy( i ) &&
							tgPriorTempID[ ( int )occupiedSeatSide, 0 ].enemyID != i &&
							tgPriorTempID[ ( int )occupiedSeatSide, 1 ].enemyID != i &&
							IsTargetablePlayerAtFloor( i, ( int )vacantSeatSide ) )
					{
						int occupiedSeatNearID = tgPriorTempID[ ( int )occupiedSeatSide, 1 ].enemyID;
						// If the occupied side's 2nd has boss priority, the boss becomes the
						// vacant side's 1st and the found enemy takes its place as the occupied
						// side's 2nd; otherwise the found enemy becomes the vacant side's 1st.
						if ( occupiedSeatNearID >= 0 && refObj.personRefDt[ occupiedSeatNearID ].ai_BossPrior_f )
						{
							SetTgPriorTempDt( ( int )vacantSeatSide, 0, occupiedSeatNearID, tgPriorTempID[ ( int )occupiedSeatSide, 1 ].dist );
							SetTgPriorTempDt( ( int )occupiedSeatSide, 1, i, personData.tgDist[ ( int )occupiedSeatSide ].d );
						} else
						{
							SetTgPriorTempDt( ( int )vacantSeatSide, 0, i, personData.tgDist[ ( int )vacantSeatSide ].d );
						}
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Refills seats for 4 or more enemies: first the vacant side's 1st (possibly taken by a boss
	/// from the occupied side), then the vacant side's 2nd, each time picking the nearest eligible
	/// unseated enemy.
	/// </summary>
	private void SetReplacement2Enemys( int personTotalNo, enTargetPlayer vacantSeatSide, enTargetPlayer occupiedSeatSide )
	{
		// These four alias the seat objects, so the exclusion tests and the distance comparisons
		// in the scan see each SetTgPriorTempDt write at once, and the scan keeps the nearest
		// candidate.
		TgPriorDt tgI1Prior = tgPriorTempID[( int )vacantSeatSide, 0];
		TgPriorDt tgI2Prior = tgPriorTempID[( int )vacantSeatSide, 1];
		TgPriorDt tgJ1Prior = tgPriorTempID[( int )occupiedSeatSide, 0];
		TgPriorDt tgJ2Prior = tgPriorTempID[( int )occupiedSeatSide, 1];
		bool pri1stPass_f = false;
		bool pri1stBlock_f = false;
		// The vacant side has no 1st. A boss-priority 2nd of the occupied side that can reach the
		// vacant player moves over, and the occupied side's 2nd is then refilled. Without a boss,
		// the vacant 1st is filled from the scan.
		if ( tgI1Prior.enemyID < 0 )
		{
			int occupiedSeatNear2ID = tgPriorTempID[ ( int )occupiedSeatSide, 1 ].enemyID;
			if ( occupiedSeatNear2ID >= 0 && refObj.personRefDt[ occupiedSeatNear2ID ].ai_BossPrior_f )
			{
				if ( IsTargetablePlayerAtFloor( occupiedSeatNear2ID, ( int )vacantSeatSide ) )
				{
					SetTgPriorTempDt( ( int )vacantSeatSide, 0, occupiedSeatNear2ID, tgPriorTempID[ ( int )occupiedSeatSide, 1 ].dist );
					SetTgPriorTempDt( ( int )occupiedSeatSide, 1, -1, -1f );
					pri1stPass_f = true;
				}
			} else
			{
				pri1stBlock_f = true;
			}
		}
		// One scan over unseated, nearly normal enemies, bounded by the enemy count.
		int totalMoveMaxNo = personTotalNo;
		for ( int i = 0; i < 50; i++ )
		{
			RefereeObj.PersonRefDt personData = refObj.personRefDt[ i ];
			if ( personData.apr_AreaNo == areaNo && personData.inItemNo < 0
					&& IsMoveEnemy( i ) && IsNearlyNormalEnemy( i ) &&
				( tgJ1Prior.enemyID != i && tgJ2Prior.enemyID != i && tgI1Prior.enemyID != i &&
				tgI2Prior.enemyID != i ) )
			{
				if ( pri1stPass_f && IsTargetablePlayerAtFloor( i, ( int )occupiedSeatSide ) )
				{
					float distJ2 = refObj.personRefDt[ i ].tgDist[ ( int )occupiedSeatSide ].d;
					// A dist below 0 marks an empty seat, so the first candidate is taken and
					// later ones replace it only when nearer.
					if ( ( tgJ2Prior.dist < 0f ) || ( tgJ2Prior.dist > distJ2 ) )
					{
						SetTgPriorTempDt( ( int )occupiedSeatSide, 1, i, distJ2 );
					}
				} else
				if ( pri1stBlock_f && IsTargetablePlayerAtFloor( i, ( int )vacantSeatSide ) )
				{
					float distI1 = refObj.personRefDt[ i ].tgDist[ ( int )vacantSeatSide ].d;
					if ( ( tgI1Prior.dist < 0f ) || ( tgI1Prior.dist > distI1 ) )
					{
						SetTgPriorTempDt( ( int )vacantSeatSide, 0, i, distI1 );
					}
				}
				totalMoveMaxNo--;
				if ( totalMoveMaxNo <= 0 ) { break; }
			}
		}
		// ------
		tgI1Prior = tgPriorTempID[( int )vacantSeatSide, 0];
		tgI2Prior = tgPriorTempID[( int )vacantSeatSide, 1];
		tgJ1Prior = tgPriorTempID[( int )occupiedSeatSide, 0];
		tgJ2Prior = tgPriorTempID[( int )occupiedSeatSide, 1];
		// A second scan fills the vacant side's 2nd with the nearest remaining enemy that can
		// reach that player.
		if ( tgI2Prior.enemyID < 0 )
		{
			totalMoveMaxNo = personTotalNo;
			for ( int i = 0; i < 50; i++ )
			{
				RefereeObj.PersonRefDt personData = refObj.personRefDt[ i ];
				if ( personData.apr_AreaNo == areaNo && personData.inItemNo < 0
						&& IsMoveEnemy( i ) && IsNearlyNormalEnemy( i ) &&
						( tgJ1Prior.enemyID != i && tgJ2Prior.enemyID != i && tgI1Prior.enemyID != i &&
						tgI2Prior.enemyID != i ) )
				{
					if ( IsTargetablePlayerAtFloor( i, ( int )vacantSeatSide ) )
					{
						float distI2 = refObj.personRefDt[ i ].tgDist[ ( int )vacantSeatSide ].d;
						if ( ( tgI2Prior.dist < 0f ) || ( tgI2Prior.dist > distI2 ) )
						{
							SetTgPriorTempDt( ( int )vacantSeatSide, 1, i, distI2 );
						}
					}
					totalMoveMaxNo--;
					if ( totalMoveMaxNo <= 0 ) { break; }
				}
			}
		}
	}


	//
	private void SetTgSortDt( int personMaxNo )
	{
		// Lists eligible enemies (in the area, not inside an item, moving, nearly normal) into the
		// row of their current tgID, in person-index order.
		int getSortLoopTime = 0;
		int totalMoveMaxNo = personMaxNo;
		for ( int i = 0; i < 50; i++ )
		{
			RefereeObj.PersonRefDt personData = refObj.personRefDt[i];
			if ( personData.apr_AreaNo == areaNo && personData.inItemNo < 0 &&
					IsMoveEnemy( i ) && IsNearlyNormalEnemy( i ) )
			{
				// The column counter is shared by both rows; the other row's entry at that column
				// keeps id -1.
				int setTgID = personData.tgID;
				tgSortDt[ setTgID, getSortLoopTime ].id = i;
				tgSortDt[ setTgID, getSortLoopTime ].boss_f = personData.ai_BossPrior_f;
				getSortLoopTime++;
				totalMoveMaxNo--;
				if ( totalMoveMaxNo <= 0 ) { break; }
			}
		}
	}

	//
	private void SetTgSortDtPrior( int personMaxNo )
	{
		// For each player, picks the best two enemies aimed at it with a two-slot insertion and
		// marks every listed enemy 1st, 2nd or 3rd. The picks go to tgPriorTempID.
		int totalMoveMaxNo = personMaxNo;
		int[] tgCloserID = new int[ 2 ];
		float[] tgCloserDist = new float[ 2 ];
		for ( int j = 0; j < (int)enTargetPlayer.etp_Both; j++ )
		{
			for ( int k = 0; k < 2; k++ )
			{
				tgCloserID[ k ] = 0;
				tgCloserID[ k ] = -1;
				tgCloserDist[ k ] = 0f;
				tgCloserDist[ k ] = -1f;
			}
			// Slot 0 is filled before slot 1, so a player with only one pick holds it as 1st.
			for ( int i = 0; i < personMaxNo; i++ )
			{
				int id = tgSortDt[ j, i ].id;
				if ( id >= 0 )
				{
					RefereeObj.PersonRefDt persondata = refObj.personRefDt[id];
					bool bossPrior_f = persondata.ai_BossPrior_f;
					int tgID = persondata.tgID;
					if ( tgID == j )
					{
						// A candidate is tried against slot 0 and then slot 1, and stops at the
						// first slot it takes.
						for ( int k = 0; k < 2; k++ )
						{
							bool bossPriorFC = false;
							int closerIDFC = tgCloserID[ k ];
							bool bossCloserID_f = false;
							if ( closerIDFC >= 0 ){ bossCloserID_f = refObj.personRefDt[ closerIDFC ].ai_BossPrior_f; }
							// A boss-priority candidate beats a slot held by a non-boss enemy.
							if ( bossPrior_f && !bossCloserID_f ) { bossPriorFC = true; }
							bool appModeCheck_f = false;
							// When the player is in Near mode, a candidate that is not Near itself
							// but is closer in depth than the holder also wins the slot.
							if ( closerIDFC >= 0 && ( int )pAppMode[j] == ( int )Konst._K.enApproachMode.eam_Near && ( int )persondata.ai_AppDvs != ( int )Konst._K.enApproachMode.eam_Near &&
									( Mathf.Abs( persondata.tgDist[ j ].z ) < Mathf.Abs( refObj.personRefDt[ closerIDFC ].tgDist[ j ].z ) ) )
							{
								appModeCheck_f = true;
							}
							// An empty slot (dist -1) is taken at once.
							if ( tgCloserDist[ k ] == -1f )
							{
								tgCloserID[ k ] = id;
								tgCloserDist[ k ] = persondata.tgDist[ tgID ].d;
								break;
							} else
							if ( ( tgCloserDist[ k ] > persondata.tgDist[ tgID ].d &&
									GetPersonAppDvs( tgCloserID[ k ] ) == persondata.ai_AppDvs ) ||
									( ( int )GetPersonAppDvs( tgCloserID[ k ] ) > ( int )persondata.ai_AppDvs ) ||
									bossPriorFC ||
									appModeCheck_f )
							{
								// Replacing slot 0 shifts its holder to slot 1, and the old slot 1
								// holder drops out. Example with equal modes and distances 150,
								// 90, 120: the final result is 1st 90, 2nd 120.
								if ( k == 0 )
								{
									tgCloserID[ 1 ] = tgCloserID[ 0 ];
									tgCloserDist[ 1 ] = tgCloserDist[ 0 ];
								}
								tgCloserID[ k ] = id;
								tgCloserDist[ k ] = persondata.tgDist[ tgID ].d;
								break;
							}
						}
					}
				}
			}
			// Every listed enemy gets a priority: the two picks 1st and 2nd, everyone else 3rd.
			for ( int i = 0; i < personMaxNo; i++ )
			{
				if ( tgSortDt[ j, i].id == tgCloserID[ 0 ] )
				{
					tgSortDt[ j, i ].prior = Konst._K.enTargetPriority.etp_1st;
				} else
				if ( tgSortDt[ j, i ].id == tgCloserID[ 1 ] )
				{
					tgSortDt[ j, i ].prior = Konst._K.enTargetPriority.etp_2nd;
				} else
				if ( tgSortDt[ j, i ].id >= 0 )
				{
					tgSortDt[ j, i ].prior = Konst._K.enTargetPriority.etp_3rd;
				}
			}
			// Empty slots carry -1 for both ID and distance into the candidate seats.
			tgPriorTempID[ j, 0 ].enemyID = tgCloserID[ 0 ];
			tgPriorTempID[ j, 0 ].dist = tgCloserDist[ 0 ];
			tgPriorTempID[ j, 1 ].enemyID = tgCloserID[ 1 ];
			tgPriorTempID[ j, 1 ].dist = tgCloserDist[ 1 ];
		}
	}

	/// <summary>
	/// Number of player persons found by GetPlayersID (0 to 2); it bounds the player loops in
	/// SetTargetsDistNew.
	/// </summary>
	private int playerTotalNo = 0;

	private Konst._K.enApproachMode GetPersonAppDvs( int personNo )
	{
		return refObj.personRefDt[ personNo ].ai_AppDvs;
	}

	/// <summary>
	/// Refresh entry: counts the active player persons into playerTotalNo.
	/// </summary>
	public void GetPlayersID()
	{
		GetPlayersID( ref playerTotalNo );
	}

	/// <summary>
	/// Counts in-use persons of either player type and stops as soon as two are found.
	/// </summary>
	private void GetPlayersID( ref int playerNo )
	{
		int totalMoveMaxNo = refObj.personTotalAreaNo[ areaNo ];
		playerNo = 0;
		for ( int i = 0; i < 50; i++ )
		{
			if ( refObj.personRefDt[ i ].use_f )
			{
				if ( refObj.personRefDt[ i ].personTypeNo == Konst._K.enPersonTypeNo.ept_1P || refObj.personRefDt[ i ].personTypeNo == Konst._K.enPersonTypeNo.ept_2P )
				{
					playerNo = playerNo + 1;
				}
				if ( playerNo >= 2 ) { return; }
			}
		}
	}

	/// <summary>
	/// Builds all surround slots for one player. It finds the free 3rd-priority enemy nearest to
	/// one of four probe points as slot 0, then fills slots 1 to _maxNo - 1 around the quadrant
	/// that enemy was found in.
	/// </summary>
	private void SetCPUForSurroundPos( int _maxNo, int tgID )
	{
		// Ring count: ceil(_maxNo / 4), so 1 to 4 surrounders give one ring and 5 to 8 give two.
		int calcMaxNum = Mathf.CeilToInt( _maxNo / 4f );
		int tgPlayer = tgID;
		int plID = playerID[tgPlayer];
		float posDefX = refObj.personRefDt[plID].posX;				// #標的プレイヤーの現在位置を取得
		float posDefZ = refObj.personRefDt[plID].posZ;
		float nearTgDist = tgPriorEID[ tgID, 1 ].dist;
		int nearTgID = tgPriorEID[ tgID, 1 ].enemyID;
		// Base ring distance from the 2nd-priority enemy's mid range plus 40 per ring plus one; 0
		// when that seat is empty.
		float dist3rd = 0f;
		if ( nearTgID >= 0 )
			dist3rd = refObj.personRefDt[ nearTgID ].rangeAtkMid + 40f * (calcMaxNum + 1);
		// ★対象の四方を囲みすぎない処理
		int rndQdrNum = UnityEngine.Random.Range( 0, 2 );
		// The random 0 or 1 used comes from RandomSeedManager, keyed by this object's name.
		rndQdrNum = SingletonMonoBehaviour<RandomSeedManager>.Instance.getIntValue( 0, 2, name + "CPUSUR" );
		int setSrdPosZ = 0;
		// Outer column for slot 0: (rings - 1) * 2 plus the random bit. Example: 6 surrounders
		// give 2 rings, so column 2 or 3.
		int setSrdPosX = ( calcMaxNum - 1 ) * 2 + rndQdrNum;
		// Probe offset on X: column * 40 plus twice the ring distance, with no depth offset.
		// Example: column 3 and distance 220 give 120 + 440 = 560.
		int addDist = setSrdPosX * 40 + ( int )dist3rd * 2;
		int addDistX = setSrdPosZ;
		float resNearestDist = -1;
		int resNearestID = -1;
		startQdr = Konst._K.enQdrNo.eqn_1st;

		SetAINearestSurrounder( tgID, ( int )posDefX, ( int )posDefZ, addDist, addDistX, _maxNo, ref resNearestDist, ref resNearestID, ref startQdr );
		// From here on, the ring distance is the nearest enemy's distance to its probe point, and
		// that value sizes the remaining slots.
		dist3rd = resNearestDist;
		int _arrID = 0;
		// Slot 0 is recorded both locally and in RefereeObj's person table, which
		// SetCPUMoveForSurrounder reads each frame.
		SetTgSurrounderArrDt( tgID, startQdr, setSrdPosX, setSrdPosZ, resNearestID, _arrID );
		refObj.SetAISurrounderArrDt( resNearestID, _arrID, startQdr, setSrdPosX, setSrdPosZ );
		SetAISurrounderAllArrDt( tgID, _maxNo, calcMaxNum, startQdr, ( int )posDefX, ( int )posDefZ, dist3rd );
	}

	private void SetAINearestSurrounder( int tgID, int _pPosX, int _pPosZ, int _addXDist, int _addZDist,
		int _maxNo, ref float _resNearestDist, ref int _resNearestID, ref Konst._K.enQdrNo _resQdrNo )
	{
		// Probes the four points player ± _addXDist on X and ± _addZDist in depth, one per
		// quadrant. It returns the closest free enemy over all probes and the quadrant it was
		// found for.
		int qdrMaxNum = 4;
		float[] tgNearestDist = new float[ qdrMaxNum ];
		int[] tgNearestID = new int[ qdrMaxNum ];
		// ★配下のデータ算出
		for ( int i = 0; i < qdrMaxNum; i++ )
		{
			tgNearestDist[ i ] = 0f;
			tgNearestID[ i ] = 0;
			tgNearestDist[ i ] = -1f;
			tgNearestID[ i ] = -1;
			// 第3優先が複数ある場合のソート
			int posQX = _pPosX + _addXDist;
			// Quadrants 2 and 3 probe on the -X side, and 3 and 4 on the -Z side.
			int posQZ = _pPosZ + _addZDist;
			if ( IsQdrX( i + 1, true ) ){ posQX = _pPosX - _addXDist; }
			if ( IsQdrY( i + 1, true ) ){ posQZ = _pPosZ - _addZDist; }
			int resID = -1;
			float resDist = -1f;
			// All four probes scan the same candidates, so either all find an enemy or all leave
			// -1.
			GetNearestIDToTgSrdDist( tgID, _maxNo, posQX, posQZ, ref resID, ref resDist );
			tgNearestDist[ i ] = resDist;
			tgNearestID[ i ] = resID;
			// ---
		}
		// 算出されたデータから引数を返す
		_resNearestDist = tgNearestDist[ 0 ];
		_resNearestID = tgNearestID[ 0 ];
		_resQdrNo = Konst._K.enQdrNo.eqn_1st;
		for ( int i = 0; i < qdrMaxNum - 1; i++ )
		{
			int forwardNum = i + 1;
			// A strict comparison keeps the earliest quadrant on ties.
			if ( _resNearestDist > tgNearestDist[ forwardNum ] )
			{
				_resNearestDist = tgNearestDist[ forwardNum ];
				_resNearestID = tgNearestID[ forwardNum ];
				_resQdrNo = ( Konst._K.enQdrNo )forwardNum;
			}
		}
	}

	private void GetNearestIDToTgSrdDist( int tgID, int _maxNo, int _posQX, int _posQZ, ref int _id, ref float _dist )
	{
		// Scans the 50 person slots for enemies ranked 3rd toward this player that are not yet
		// flagged in tg3rdDt.use_f, and keeps the one nearest the probe point. The outputs are
		// only written when a candidate is found, so callers pre-set them to -1.
		float getDist = -1f;
		int getLoopTime = _maxNo;
		for ( int i = 0; i < 50; i++ )
		{
			if ( refObj.personRefDt[ i ].tgPrior[ tgID ] == Konst._K.enTargetPriority.etp_3rd
					&& !refObj.personRefDt[ i ].tg3rdDt[ tgID ].use_f )
			{
				float persPosX = refObj.personRefDt[ i ].posX;
				float persPosZ = refObj.personRefDt[ i ].posZ;
				float setPosX = persPosX - _posQX;
				float setPosZ = persPosZ - _posQZ;
				float distSide = Mathf.Sqrt( setPosX * setPosX + setPosZ * setPosZ );
				if ( getDist == -1f || getDist > distSide )
				{
					getDist = distSide;
					_id = i;
					_dist = getDist;//ここでnearestID格納
				}
				// Stops after _maxNo candidates have been examined.
				getLoopTime--;
				if ( getLoopTime <= 0 ) { return; }
			}
		}
	}

	/// <summary>
	/// Fills slots 1 to _maxNo - 1. Each slot gets its quadrant from seqReadQdr, a column and row
	/// from its ring, and the nearest free enemy to the resulting probe point.
	/// </summary>
	private void SetAISurrounderAllArrDt( int tgID, int _maxNo, int _maxNo_th, Konst._K.enQdrNo _startQdr, int _pPosX, int _pPosZ, float _dist3rd )
	{
		for ( int i = 1; i < _maxNo; i++ )
		{
			// Slots cycle through the four quadrants in the start quadrant's order; slot 4 returns
			// to the start quadrant.
			Konst._K.enQdrNo setQdr = seqReadQdr[ ( int )_startQdr, i % 4 ];
			// Ring of the slot: slots 0 to 3 are ring 1, slots 4 to 7 ring 2, and so on.
			int srdScale = Mathf.CeilToInt( ( i + 1 ) / 4f );
			// Inner rings get high columns and low rows, and outer rings the reverse. Example with
			// 2 rings: slot 1 gets column 2 or 3 and row 1 or 2; slot 5 gets column 0 or 1 and row
			// 3 or 4.
			int scaleMax = ( _maxNo_th - srdScale ) * 2;
			int scaleMin = ( srdScale - 1 ) * 2 + 1;

			int rndNmX = UnityEngine.Random.Range( 0, 2 );
			rndNmX = SingletonMonoBehaviour<RandomSeedManager>.Instance.getIntValue( 0, 2, name + "AISURX" );
			int rndNmXR = 1 - rndNmX;//Rev
			int rndNm = UnityEngine.Random.Range( 0, 2 );
			rndNm = SingletonMonoBehaviour<RandomSeedManager>.Instance.getIntValue( 0, 2, name + "AISURZ" );
			int arrX = scaleMax + rndNmX;
			// If the column is already used on the same X side, the other random offset is taken
			// instead.
			if ( IsTgSurrounderArrXFlags( tgID, setQdr, arrX ) ){ arrX = scaleMax + rndNmXR; }
			int arrZ = scaleMin + rndNm;
			// Probe offset on X: column * 8 * int(5 + distance); the row is used directly as the
			// depth offset.
			int setQdrX = arrX * AI_3RD_SCALEX * ( int )( 5f + _dist3rd );
			int setQdrZ = arrZ;
			int setQdrPX = _pPosX + setQdrX;
			int setQdrPZ = _pPosZ + setQdrZ;
			// The probe is mirrored onto the slot quadrant's side of the player.
			if ( IsQdrX( ( int )setQdr + 1, true ) ){ setQdrPX = _pPosX - setQdrX; }
			if ( IsQdrY( ( int )setQdr + 1, true ) ){ setQdrPZ = _pPosZ - setQdrZ; }
			int _maxNo_Next_i = _maxNo + 1 - i;
			int _id = -1;
			float _dist = -1f;
			// The candidate limit shrinks by one for each slot already filled.
			GetNearestIDToTgSrdDist( tgID, _maxNo - i + 1, setQdrPX, setQdrPZ, ref _id, ref _dist );
			SetTgSurrounderArrDt( tgID, setQdr, arrX, arrZ, _id, i );
			refObj.SetAISurrounderArrDt( _id, i, setQdr, arrX, arrZ );			// ★AI包囲敵
		}
	}

	/// <summary>
	/// Records an enemy in a slot: marks its grid column as used and stores enemy, quadrant, column
	/// and row in the slot list.
	/// </summary>
	private void SetTgSurrounderArrDt( int tgID, Konst._K.enQdrNo _qdrNo, int _arrX, int _arrZ, int _id, int _arrID )
	{
		SetTgSurrounderArrID( tgID, _qdrNo, _arrX, _id );
		SetTgSurrounderArrFlag( tgID, _qdrNo, _arrX, true );
		tgSurrounderDt[ tgID, _arrID ].enemyID = _id;
		tgSurrounderDt[ tgID, _arrID ].qdr = _qdrNo;
		tgSurrounderDt[ tgID, _arrID ].xArr = _arrX;
		tgSurrounderDt[ tgID, _arrID ].zArr = _arrZ;
	}

	private void SetTgSurrounderArrID( int tgID, Konst._K.enQdrNo _qdrNo, int _arrX, int _id )
	{
		// Negative indexes skip the grid write; the column is negative when _maxNo is 0, since
		// slot 0 then gets column -2 or -1.
		if ( tgID >= 0 && ( int )_qdrNo >= 0 && _arrX >= 0 )
		{
			tgSrdPosArrDt[ tgID, (int)_qdrNo, _arrX ].enemyID = _id;
		}
	}

	private void SetTgSurrounderArrFlag( int tgID, Konst._K.enQdrNo _qdrNo, int _arrX, bool _flag )
	{
		if ( tgID >= 0 && ( int )_qdrNo >= 0 && _arrX >= 0 )
		{
			tgSrdPosArrDt[ tgID, (int)_qdrNo, _arrX ].use_f = _flag;
		}
	}

	private bool IsTgSurrounderArrXFlags( int tgID, Konst._K.enQdrNo _qdrNo, int _arrX )
	{
		bool flags_f = false;
		// A column counts as used when either quadrant on the same X side has it: 1st or 4th for
		// the +X side, 2nd or 3rd for the -X side.
		if ( IsQdrX( ( int )_qdrNo + 1, false ) )
		{
			if ( IsTgSurrounderArrXFlag( tgID, Konst._K.enQdrNo.eqn_1st, _arrX ) ||
				IsTgSurrounderArrXFlag( tgID, Konst._K.enQdrNo.eqn_4th, _arrX ) )
			{
				flags_f = true;
			}
		} else
		{
			if ( IsTgSurrounderArrXFlag( tgID, Konst._K.enQdrNo.eqn_2nd, _arrX ) ||
				IsTgSurrounderArrXFlag( tgID, Konst._K.enQdrNo.eqn_3rd, _arrX ) )
			{
				flags_f = true;
			}
		}
		return flags_f;
	}

	private bool IsTgSurrounderArrXFlag( int tgID, Konst._K.enQdrNo _qdrNo, int _arrX )
	{
		return tgSrdPosArrDt[ tgID, (int)_qdrNo, _arrX ].use_f;
	}

	/// <summary>
	/// Chooses this enemy's attack button code for the frame. It updates wait counters, classifies
	/// facing, held item, player state and X distance band, and calls SetAtkInput when something
	/// changed; otherwise _inputBtn keeps the caller's value. At the end, codes 3 and 6 are
	/// swapped.
	/// </summary>
	public void SetInputBtnCPU(int _personEID, ref int _inputBtn, Konst._K.enActMv stateEnmActMv, Konst._K.enActDm stateEnmActDm )
	{
		// #掴み中.
		if ( stateEnmActMv == Konst._K.enActMv.eam_grasp )
		{
			// While grasping, code 1 is returned without any further checks.
			_inputBtn = 1;
			return;
		}
		// 攻撃技の追加
		RefereeObj.PersonRefDt uCharaDt = refObj.personRefDt[ _personEID ];
		// Abo in an elbow or sobut state, and Ex05 in a headbutt state, may chain into a dash
		// attack drawn from the dash tables.
		bool aboClawAtk_f = false;
		if ( uCharaDt.charTypeNo == Konst._K.enEnemyTypeNo.eet_Abo &&
			( uCharaDt.charState == Konst._K.enActMv.eam_elbow || uCharaDt.charState == Konst._K.enActMv.eam_sobut ) )
		{
			aboClawAtk_f = true;
		}
		bool exe5Head_f = false;
		if ( uCharaDt.charTypeNo == Konst._K.enEnemyTypeNo.eet_Ex05 && uCharaDt.charState == Konst._K.enActMv.eam_headbutt )
		{
			exe5Head_f = true;
		}
		int tgID = uCharaDt.tgID;
		// #XとZの距離を求める.
		int denyDistDotX = uCharaDt.tgDist[ tgID ].x;
		// tgID doubles as the person index of the target, since player persons occupy indexes 0
		// and 1.
		int allowDistDotZ = uCharaDt.tgDist[ tgID ].z;
		bool adDamage_f = false;
		bool awkDamage_f = false;
		// ☆ダメージ残りアワケ
		RefereeObj.PersonRefDt uTargetDt = refObj.personRefDt[ tgID ];
		// adDamage_f: the target is standing or walking again after some other state. awkDamage_f
		// instead: the previous damage state was awake.
		if ( uTargetDt.charState == Konst._K.enActMv.eam_normal || uTargetDt.charState == Konst._K.enActMv.eam_walk )
		{
			if ( uTargetDt.charDamage == Konst._K.enActDm.ead_normal )
			{
				if ( uTargetDt.charStatePst != Konst._K.enActMv.eam_normal && uTargetDt.charStatePst != Konst._K.enActMv.eam_walk )
				{
					adDamage_f = true;
				}
				if ( uTargetDt.charDamagePst == Konst._K.enActDm.ead_awake )
				{
					adDamage_f = false;
					awkDamage_f = true;
				}
			}
		}
		// ------
		// ☆ディレイカウンタ
		if ( uCharaDt.ai_AwakeDelay_dc > 0 )
		{
			// Wait counters only run down on frames where refObj.updateTime_f is set.
			if ( refObj.updateTime_f )
			{
				refObj.personRefDt[ _personEID ].ai_AwakeDelay_dc--;
			}
		}
		if ( uCharaDt.ai_NextDraw_dc > 0 )
		{
			if ( refObj.updateTime_f ){ uCharaDt.ai_NextDraw_dc--; }
		} else
		if ( stateEnmActMv == Konst._K.enActMv.eam_normal || stateEnmActMv == Konst._K.enActMv.eam_walk )
		{
			// When the next-draw wait has run out and the enemy is idle or walking, a new wait is
			// drawn.
			SetNextDarwTime( _personEID );
		}
		if ( awkDamage_f )
		{
			// Row of the wait table: (type - 1) * 6 plus the type field. Example: type 3 with
			// field 2 gives row 14; index 0 holds awake delays and index 1 next-draw waits.
			int typeTotalVal = ( (int)uCharaDt.charTypeNo - 1 ) * 6;                          // エネミー配列から、今回のタイプ数の合計を求める.
			int eTypeNo = soETpDt.enmTypeDt[( int )uCharaDt.charTypeNo - 1, (int)uCharaDt.enemyLv, 2 ];                    // 敵タイプの配列値.
			int addDistAddDraw = typeTotalVal + eTypeNo;                                       // 上記2つから確実に今回求められている値を計算
			int drawTimesNo = 0;
			int useDrawRnd = UnityEngine.Random.Range( 0, 10 );	// 出力レンジ内からランダムな値を求める.
			useDrawRnd = SingletonMonoBehaviour<RandomSeedManager>.Instance.getIntValue( 0, 10, name + "AWAKE" );			// 出力レンジ内からランダムな値を求める.
			// A random column from 0 to 9 is drawn from the seeded random manager.
			refObj.personRefDt[ _personEID ].ai_AwakeDelay_dc = soAIAtkProbs.enmAtPrbDrawAdd[ addDistAddDraw, drawTimesNo, useDrawRnd ];
		}
		// ------
		// #敵とプレイヤーの向きの調査.
		Konst._K.enEAPEnemyToPlayerDir forGet = Konst._K.enEAPEnemyToPlayerDir.eEAP_EPD_Front;
		// Equal dirX on enemy and target selects the Back row of the tables, any difference Front.
		if ( uCharaDt.dirX == refObj.personRefDt[ tgID ].dirX )
		{
			forGet = Konst._K.enEAPEnemyToPlayerDir.eEAP_EPD_Back;
		}
		Konst._K.enEAPEnemyHands setHands = GetBringingItemType( uCharaDt.possessingItemSNo );
		// Passes the target's id from playerRefDt; the player state is reported once per jump or
		// fall (see GetDrawDtFromPlayerState).
		Konst._K.enEAPPlayerState setPlayerState = GetDrawDtFromPlayerState( _personEID, refObj.playerRefDt[ tgID ].id );
		bool towardToWhipLady_f = false;
		bool targetWhipLady_f = false;
		// ★鞭女に集まる.
		int preyNo = uCharaDt.preyNo;
		// A prey in the grpFlyB state becomes the target of a throw-style draw. The enemy attacks
		// it only when the sign of dirX matches the side the prey is on; otherwise the button is
		// 0.
		if ( preyNo >= 0 )
		{
			RefereeObj.PersonRefDt prey = refObj.personRefDt[preyNo];
			float eDir = Mathf.Sign( prey.posX - uCharaDt.posX );
			float fDir = Mathf.Sign( uCharaDt.dirX );
			if ( refObj.personRefDt[ preyNo ].charDamage == Konst._K.enActDm.ead_grpFlyB )
			{
				targetWhipLady_f = true;
				if ( eDir == fDir ) { towardToWhipLady_f = true; }
			}
		}
		int _personEIDCache = _personEID;
		if ( targetWhipLady_f && !towardToWhipLady_f ) { _inputBtn = 0; return; }
		// ------
		// ☆向き判定
		if ( ( denyDistDotX > 0 && uCharaDt.dirX > 0 ) || ( denyDistDotX < 0 && uCharaDt.dirX < 0 ) )
		{
			// When the sign of dirX matches the sign of the X offset from the target, no attack is
			// drawn; only an Abo or Ex05 dash state still returns code 2.
			_inputBtn = 0;
			if ( aboClawAtk_f )
			{
				_inputBtn = 2;
			} else
			if ( exe5Head_f )
			{
				_inputBtn = 2;
			}
			return;
		}
		// ------
		if ( stateEnmActMv == Konst._K.enActMv.eam_punchA )
		{
			// During punchA, code 1 is returned without a draw.
			_inputBtn = 1;
		} else
		if ( Mathf.Abs( allowDistDotZ ) <= 20f )
		{
			// ★プレイヤーとの距離範囲内なら、距離用の入力ボタンの大きさに分類して値を出す.
			Konst._K.enEAPEnemyDistRange beforeDist = uCharaDt.ai_Dist;			// #前回ボタン入力距離.
			// Within 20 in depth, the X gap picks the Near, Mid or Far band from the enemy's near
			// and mid ranges.
			if ( Mathf.Abs( denyDistDotX ) <= uCharaDt.rangeAtkNear )
			{
				// Against a grpFlyB prey, the draw always uses the Back row and the fly player
				// state, with the throw flag set.
				if ( targetWhipLady_f )
				{
					_inputBtn = SetAtkInput( _personEIDCache, Konst._K.enEAPEnemyDistRange.eEAP_EDR_Near, Konst._K.enEAPEnemyToPlayerDir.eEAP_EPD_Back, setHands, Konst._K.enEAPPlayerState.eEAP_PST_fly, threwAtk_f: true );
				} else
				if ( aboClawAtk_f || exe5Head_f )
				{
					// A dash draw is shifted one band farther (Near becomes Mid) unless the enemy
					// stayed in this band since the last call.
					Konst._K.enEAPEnemyDistRange setDist = Konst._K.enEAPEnemyDistRange.eEAP_EDR_Near;
					if ( beforeDist != Konst._K.enEAPEnemyDistRange.eEAP_EDR_Near ){ setDist = Konst._K.enEAPEnemyDistRange.eEAP_EDR_Mid; }
					_inputBtn = SetAtkInput( _personEIDCache, setDist, forGet, Konst._K.enEAPEnemyHands.eEAP_EH_BearHands, setPlayerState, drawDash_f: true );
				} else
				if ( beforeDist != Konst._K.enEAPEnemyDistRange.eEAP_EDR_Near || adDamage_f ||
						uCharaDt.ai_AwakeDelay_dc == 1 || uCharaDt.ai_NextDraw_dc == 1 || setPlayerState != Konst._K.enEAPPlayerState.eEAP_PST_stand )
				{
					// A plain draw only happens when the band changed since the last call, the
					// target just recovered, either wait counter is at 1, or the player is not
					// standing.
					_inputBtn = SetAtkInput( _personEIDCache, Konst._K.enEAPEnemyDistRange.eEAP_EDR_Near, forGet, setHands, setPlayerState );
				}
				// The band is remembered so the next call can tell whether it changed.
				refObj.personRefDt[ _personEID ].ai_Dist = Konst._K.enEAPEnemyDistRange.eEAP_EDR_Near;
			} else
			if ( Mathf.Abs( denyDistDotX ) <= uCharaDt.rangeAtkMid )
			{
				if ( targetWhipLady_f )
				{
					_inputBtn = SetAtkInput( _personEIDCache, Konst._K.enEAPEnemyDistRange.eEAP_EDR_Mid, Konst._K.enEAPEnemyToPlayerDir.eEAP_EPD_Back, setHands, Konst._K.enEAPPlayerState.eEAP_PST_fly, threwAtk_f: true );
				} else
				if ( aboClawAtk_f || exe5Head_f )
				{
					Konst._K.enEAPEnemyDistRange setDist = Konst._K.enEAPEnemyDistRange.eEAP_EDR_Mid;
					if ( beforeDist != Konst._K.enEAPEnemyDistRange.eEAP_EDR_Mid ) { setDist = Konst._K.enEAPEnemyDistRange.eEAP_EDR_Far; }
					_inputBtn = SetAtkInput( _personEIDCache, setDist, forGet, Konst._K.enEAPEnemyHands.eEAP_EH_BearHands, setPlayerState, drawDash_f: true );
				} else
				if ( refObj.personRefDt[ _personEID ].ai_PickUpItemNo >= 0 )
				{
					// An enemy walking to a reserved item does not attack in the Mid or Far band.
					_inputBtn = 0;
				} else
				if ( beforeDist != Konst._K.enEAPEnemyDistRange.eEAP_EDR_Mid || adDamage_f ||
						uCharaDt.ai_AwakeDelay_dc == 1 || uCharaDt.ai_NextDraw_dc == 1 || setPlayerState != Konst._K.enEAPPlayerState.eEAP_PST_stand )
				{
					_inputBtn = SetAtkInput( _personEIDCache, Konst._K.enEAPEnemyDistRange.eEAP_EDR_Mid, forGet, setHands, setPlayerState );
				}
				refObj.personRefDt[ _personEID ].ai_Dist = Konst._K.enEAPEnemyDistRange.eEAP_EDR_Mid;
			} else
			{
				if ( targetWhipLady_f )
				{
					_inputBtn = SetAtkInput( _personEIDCache, Konst._K.enEAPEnemyDistRange.eEAP_EDR_Far, Konst._K.enEAPEnemyToPlayerDir.eEAP_EPD_Back, setHands, Konst._K.enEAPPlayerState.eEAP_PST_fly, threwAtk_f: true );
				} else
				if ( refObj.personRefDt[ _personEID ].ai_PickUpItemNo >= 0 )
				{
					_inputBtn = 0;
				} else
				if ( uCharaDt.ai_Dist != Konst._K.enEAPEnemyDistRange.eEAP_EDR_Far || adDamage_f ||
						uCharaDt.ai_AwakeDelay_dc == 1 || uCharaDt.ai_NextDraw_dc == 1 || setPlayerState != Konst._K.enEAPPlayerState.eEAP_PST_stand )
				{
					_inputBtn = SetAtkInput( _personEIDCache, Konst._K.enEAPEnemyDistRange.eEAP_EDR_Far, forGet, setHands, setPlayerState );
				}
				refObj.personRefDt[ _personEID ].ai_Dist = Konst._K.enEAPEnemyDistRange.eEAP_EDR_Far;
			}
		} else
		{
			// Out of depth range counts as the Far band, so returning into range counts as a band
			// change.
			refObj.personRefDt[_personEIDCache].ai_Dist = Konst._K.enEAPEnemyDistRange.eEAP_EDR_Far;
		}
		// ☆ボタン入力値の3と6を入れ替える
		if ( _inputBtn == 3 ) { _inputBtn = 6; } else
		if ( _inputBtn == 6 ) { _inputBtn = 3; }
		// ------
	}

	/// <summary>
	/// Draws an attack index from the type's probability table. Direction, player state and range
	/// pick a column and a row stride, the held item picks a window of entries, and a weighted
	/// random draw over that window returns the chosen index inside it.
	/// </summary>
	private int SetAtkInput( int _personEID,
							Konst._K.enEAPEnemyDistRange _range,
							Konst._K.enEAPEnemyToPlayerDir _epDir,
							Konst._K.enEAPEnemyHands _hands,
							Konst._K.enEAPPlayerState _pState, bool threwAtk_f = false, bool drawDash_f = false )
	{
		int ret = 0;
		RefereeObj.PersonRefDt setEPDt = refObj.personRefDt[_personEID];
		// Any drawn attack resets the awake delay.
		refObj.personRefDt[_personEID].ai_AwakeDelay_dc = 0;
		int setStblPstA4x = (int)_epDir;													// #intにキャスト
		int setStblPstA6y = (int)_pState;
		int setStblPstA8z = (int)_range;
		// ☆数値計算
		int eTypeNo = soETpDt.enmTypeDt[( int )setEPDt.charTypeNo - 1, (int)setEPDt.enemyLv, 2 ];                    // 敵タイプの配列値.
		// Raised for dash draws, together with the smaller dash table layout.
		bool zanzoArea_f = false;													// ★表示方法の違うエリア.
		// For a non-throw draw against a flying or climbing player, the direction part of the
		// column is forced to 0.
		if ( !threwAtk_f )
		{
			if ( _pState == Konst._K.enEAPPlayerState.eEAP_PST_fly || _pState == Konst._K.enEAPPlayerState.eEAP_PST_ladder )
			{
				setStblPstA4x = 0;
			}
		}
		// Column: direction * 6 + player state.
		int xHSet = setStblPstA4x * 6 + setStblPstA6y;
		// Row base: type field * 75 + range; entry k is then read from row base + k * 3, so the
		// range selects one of three interleaved row sets.
		int yVSet = eTypeNo * 25 * 3 + setStblPstA8z;
		int[] setAllProbs = new int[25];
		// Dash layout: column (1 for sobut, else 0) * 6 + state, row base type field * 33 + range,
		// and 11 entries.
		if ( drawDash_f )
		{
			int addDrawTimes = 0;
			if ( setEPDt.charState == Konst._K.enActMv.eam_sobut )
			{
				addDrawTimes = 1;
			}
			xHSet = addDrawTimes * 6 + setStblPstA6y;
			yVSet = eTypeNo * 11 * 3 + setStblPstA8z;
			setAllProbs = new int[11];
			zanzoArea_f = true;
		}
		GetAllProbsEnemys( _personEID, xHSet, yVSet, ref setAllProbs, drawDash_f );
		int setDrawHands = ( int )_hands;
		// Defaults for hands not handled in GetDtForDrawing: 2 entries starting at index 23.
		int drawArrMax = 2;
		int drawInitNo = 23;
		// Dash calls always pass bare hands, whose 11-entry window fits the 11-entry dash array.
		GetDtForDrawing( setDrawHands, ref drawArrMax, ref drawInitNo );			// #どの配列から入力割合を取るか.
		// #出した切り出しエリア内から決められた状態値をもとに総和を計算し、それをMAXに各値の抽選を行ってもらう.
		int sumBtnProbs = 0;														// #総和を求める
		int useBtnProbs = 0;														// #計算用ツール変数
		int fixBtnEnt_dc = 0;                                                       // #決定ボタンナンバー.
		int[] setUseProbs = new int[drawArrMax];
		for ( int i = 0; i < drawArrMax; i++ )
		{
			setUseProbs[i] = setAllProbs[i + drawInitNo];
			sumBtnProbs += setUseProbs[i];
		}
		// With all weights 0, no draw happens and index 0 is returned.
		if ( sumBtnProbs > 0 )
		{
			// The draw used comes from the seeded manager: r is from 1 to the sum. The first index
			// whose running total reaches r wins. Example: weights 5, 0, 3 with r = 6 give totals
			// 5, 5, 8, so the result is 2.
			int drawRND = UnityEngine.Random.Range( 0, sumBtnProbs ) + 1;
			drawRND = SingletonMonoBehaviour<RandomSeedManager>.Instance.getIntValue( 0, sumBtnProbs, "INPUTBTN" ) + 1;
			for ( int i = 0; i < drawArrMax; i++ )
			{
				useBtnProbs += setUseProbs[i];
				if ( useBtnProbs >= drawRND )
				{
					fixBtnEnt_dc = i;
					break;
				}
			}
		}
		// For Cas and Sha, results 4 and 5 collapse to 4, or to 5 when
		// refObj.IsBeldelorBothAtkState() holds.
		if ( setEPDt.charTypeNo == Konst._K.enEnemyTypeNo.eet_Cas ||
			setEPDt.charTypeNo == Konst._K.enEnemyTypeNo.eet_Sha )
		{
			if ( fixBtnEnt_dc == 4 || fixBtnEnt_dc == 5 )
			{
				fixBtnEnt_dc = 4;
				if ( refObj.IsBeldelorBothAtkState() )
				{
					fixBtnEnt_dc = 5;
				}
			}
		}
		ret = fixBtnEnt_dc;
		// Result 0 draws a new next-draw wait.
		if ( ret == 0 )
		{
			SetNextDarwTime( _personEID );
		}
		return ret;
	}

	/// <summary>
	/// Draws the wait before the next button draw, from index 1 of the type's wait table; the row
	/// is found as in the awake delay.
	/// </summary>
	private void SetNextDarwTime( int _personEID )
	{
		int typeTotalVal = ( (int)refObj.personRefDt[_personEID].charTypeNo - 1 ) * 6;                          // エネミー配列から、今回のタイプ数の合計を求める.
		int eTypeNo = soETpDt.enmTypeDt[( int )refObj.personRefDt[_personEID].charTypeNo - 1, (int)refObj.personRefDt[_personEID].enemyLv, 2 ];                    // 敵タイプの配列値.
		int addDistAddDraw = typeTotalVal + eTypeNo;                                       // 上記2つから確実に今回求められている値を計算
		int drawTimesNo = 1;
		int useDrawRnd = UnityEngine.Random.Range( 0, 10 );   // 出力レンジ内からランダムな値を求める.
		useDrawRnd = SingletonMonoBehaviour<RandomSeedManager>.Instance.getIntValue( 0, 10, name + "DRAWTIME" );   // 出力レンジ内からランダムな値を求める.
		refObj.personRefDt[ _personEID ].ai_NextDraw_dc = soAIAtkProbs.enmAtPrbDrawAdd[ addDistAddDraw, drawTimesNo, useDrawRnd ];
	}

	/// <summary>
	/// Copies prbAr.Length weights from the enemy type's table, reading column arrX at rows arrY,
	/// arrY + 3, arrY + 6 and so on.
	/// </summary>
	private void GetAllProbsEnemys( int enemyID, int arrX, int arrY, ref int[] prbAr, bool dash_f )
	{
		int setLength = prbAr.Length;
		int tmpS4cnt = 0;
		// Types without a case leave the array as passed; SetAtkInput passes a new array, so all
		// weights are 0 and the draw returns 0.
		switch ( refObj.personRefDt[ enemyID ].charTypeNo )
		{
			case Konst._K.enEnemyTypeNo.eet_Wil:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb01Wil[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Row:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb02Row[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Lin:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb03Ldn[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_LinM:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb04Ldm[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Jef:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb06Jef[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Bru:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb07Bru[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Chi:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb08Chi[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Mas:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb09Mas[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Cod:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb10Cdy[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Jak:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb11Jak[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Cas:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb12Csy[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Sha:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb13Shn[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Ash:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb14Asd[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Yam:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb15Ymz[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Soe:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb16Sen[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Ayu:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb17Aym[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Kod:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb18Kdn[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex03:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb21E03[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex04:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb22E04[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex06:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb24E06[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex07:
				for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb25E07[ arrY + tmpS4cnt * 3, arrX ]; }
				break;
			// Abo and Ex05 switch to their dash tables when dash_f is set.
			case Konst._K.enEnemyTypeNo.eet_Abo:
				if ( dash_f )
				{
					for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ) { prbAr[tmpS4cnt] = soAIAtkProbs.enmAtPrbAboDash[arrY + tmpS4cnt * 3, arrX]; }
				} else
				{
					for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb05Abo[ arrY + tmpS4cnt * 3, arrX ]; }
				}
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex05:
				if ( dash_f )
				{
					for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ) { prbAr[tmpS4cnt] = soAIAtkProbs.enmAtPrbEx05Dash[arrY + tmpS4cnt * 3, arrX]; }
				} else
				{
					for ( tmpS4cnt = 0; tmpS4cnt < setLength; tmpS4cnt++ ){ prbAr[ tmpS4cnt ] = soAIAtkProbs.enmAtPrb23E05[ arrY + tmpS4cnt * 3, arrX ]; }
				}
				break;
		}
	}

	private void GetDtForDrawing( int hands, ref int drawArrMax, ref int drawInitNo )
	{
		// Window of weights per held item: bare hands 11 entries from 0, small items 6 from 11,
		// medium items 6 from 17. Other values keep the caller's defaults.
		switch ( ( Konst._K.enEAPEnemyHands )hands )
		{
			case Konst._K.enEAPEnemyHands.eEAP_EH_BearHands:
				drawArrMax = 11;
				drawInitNo = 0;
				break;
			case Konst._K.enEAPEnemyHands.eEAP_EH_ItemS:
				drawArrMax = 6;
				drawInitNo = 11;
				break;
			case Konst._K.enEAPEnemyHands.eEAP_EH_ItemM:
				drawArrMax = 6;
				drawInitNo = 17;
				break;
		}
	}
		
	private bool IsStatePlayer( int playerNo, bool down_f )
	{
		bool ret = false;
		// ☆ジャンプ中とダウン中の確認
		if ( refObj.personRefDt[playerNo].charDamage == Konst._K.enActDm.ead_normal )
		{
			// With normal damage, down_f false checks for jumping and aerial attack moves.
			switch ( refObj.personRefDt[playerNo].charState )
			{
				case Konst._K.enActMv.eam_ryubi:
				case Konst._K.enActMv.eam_bakuma:
				case Konst._K.enActMv.eam_jkick:
				case Konst._K.enActMv.eam_spinhead:
				case Konst._K.enActMv.eam_finSp1:
				case Konst._K.enActMv.eam_jump:
					if ( !down_f )
					{
						ret = true;
					}
					break;
			}
		} else
		{
			// With any other damage state, down_f true checks for being knocked flying, down or
			// awake.
			switch ( refObj.personRefDt[ playerNo ].charDamage )
			{
				case Konst._K.enActDm.ead_fly1_f:
				case Konst._K.enActDm.ead_fly1_b:
				case Konst._K.enActDm.ead_fly2_f:
				case Konst._K.enActDm.ead_fly2_b:
				case Konst._K.enActDm.ead_awake:
				case Konst._K.enActDm.ead_down:
				case Konst._K.enActDm.ead_downB:
					if ( down_f )
					{
						ret = true;
					}
					break;
			}
		}
		return ret;
	}

	// ★プレイヤーの状態で判断する.
	private Konst._K.enEAPPlayerState GetDrawDtFromPlayerState( int _personEID, int playerID )
	{
		// Classifies the target player for the tables: stand, ladder, bendback or groggy, plus
		// jump and fly, each of which is reported only once per episode.
		Konst._K.enEAPPlayerState forGet = Konst._K.enEAPPlayerState.eEAP_PST_stand;
		// ☆ジャンプフラグの初期化
		// ☆ダウンフラグの初期化
		if ( !IsStatePlayer( playerID, false ) )
		{
			// The once-only flags are cleared when the player leaves the jump or down group, so
			// the next jump or fall is reported again.
			refObj.personRefDt[ _personEID ].ai_DrawnJump_f = false;
		}
		if ( !IsStatePlayer( playerID, true ) )
		{
			refObj.personRefDt[ _personEID ].ai_DrawnDown_f = false;
		}
		// ------
		// #はしご.
		if ( refObj.personRefDt[ playerID ].charState == Konst._K.enActMv.eam_ladder )
		{
			forGet = Konst._K.enEAPPlayerState.eEAP_PST_ladder;
		}
		// Light hit states count as bendback and groggy as groggy; these override ladder.
		switch ( refObj.personRefDt[ playerID ].charDamage )
		{
			case Konst._K.enActDm.ead_dam1_f:
			case Konst._K.enActDm.ead_dam1_b:
			case Konst._K.enActDm.ead_dam2_f:
			case Konst._K.enActDm.ead_dam2_b:
				forGet = Konst._K.enEAPPlayerState.eEAP_PST_bendback;
				break;
			case Konst._K.enActDm.ead_groggy:
				forGet = Konst._K.enEAPPlayerState.eEAP_PST_groggy;
				break;
		}
		// ジャンプ中で未ドローならジャンプの状態を設定し、その後は維持する
		if ( IsStatePlayer( playerID, false ) && !refObj.personRefDt[ _personEID ].ai_DrawnJump_f )
		{
			// A jump is reported once, and then the flag keeps later calls on the ordinary
			// classification.
			forGet = Konst._K.enEAPPlayerState.eEAP_PST_jump;
			refObj.personRefDt[ _personEID ].ai_DrawnJump_f = true;
		}
		// ダウン中で未ドローなら吹き飛びの状態を設定し、その後は維持する
		if ( IsStatePlayer( playerID, true )
				&& !refObj.personRefDt[ _personEID ].ai_DrawnDown_f )
		{
			// Checked last, so a fall reported for the first time overrides every other state.
			forGet = Konst._K.enEAPPlayerState.eEAP_PST_fly;
			refObj.personRefDt[ _personEID ].ai_DrawnDown_f = true;
		}
		// ------
		return forGet;
	}

	// ★所持アイテムの種類を取得する
	private Konst._K.enEAPEnemyHands GetBringingItemType( int possessingItemNo )
	{
		// No item, or an item type not listed, counts as bare hands.
		Konst._K.enEAPEnemyHands handSetting = Konst._K.enEAPEnemyHands.eEAP_EH_BearHands;
		// #所有アイテム無しの場合はここで終了する.
		if ( possessingItemNo < 0 ) { return handSetting; }
		// Item types are grouped into small, medium and large holds for choosing the probability
		// window.
		switch ( refObj.itemRefDt[ possessingItemNo ].itemTypeNo )
		{
			case Konst._K.enItemName.ein_S_Knife:
			case Konst._K.enItemName.ein_E_FireBottle:
			case Konst._K.enItemName.ein_E_Dynamite:
			case Konst._K.enItemName.ein_E_Grenade:
			case Konst._K.enItemName.ein_M_Chain:
				handSetting = Konst._K.enEAPEnemyHands.eEAP_EH_ItemS;
				break;
			case Konst._K.enItemName.ein_M_Bat:
			case Konst._K.enItemName.ein_M_MetalStick:
			case Konst._K.enItemName.ein_H_MetalPillar:
				handSetting = Konst._K.enEAPEnemyHands.eEAP_EH_ItemM;
				break;
			case Konst._K.enItemName.ein_L_Box:
			case Konst._K.enItemName.ein_L_Drum:
			case Konst._K.enItemName.ein_L_Rock:
				handSetting = Konst._K.enEAPEnemyHands.eEAP_EH_ItemL;
				break;
		}
		return handSetting;
	}

	// ☆入力ログで使用
	public bool IsPossibleInput( Konst._K.enActMv actMv, Konst._K.enActDm actDm, Konst._K.enEnemyTypeNo enemyType )
	{
		// Returns true only in normal damage state and only for moves that accept input for this
		// type: idle, walk, punch A/B and carry moves for any enemy, kick for the listed types,
		// elbow/sobut for Abo, headbutt for Ex05.
		bool setAview_f = false;
		if ( actDm == Konst._K.enActDm.ead_normal )
		{
			// ☆キャラによって記入の有無に差がある場合の確認
			bool abokonaMove_f = false;
			switch ( enemyType )
			{
				case Konst._K.enEnemyTypeNo.eet_Abo:
				case Konst._K.enEnemyTypeNo.eet_Jef:
				case Konst._K.enEnemyTypeNo.eet_Bru:
				case Konst._K.enEnemyTypeNo.eet_Chi:
				case Konst._K.enEnemyTypeNo.eet_Jak:
				case Konst._K.enEnemyTypeNo.eet_Ash:
				case Konst._K.enEnemyTypeNo.eet_Soe:
					abokonaMove_f = true;
					break;
			}
			switch ( actMv )
			{
				// ☆基本ヒットストップ系（基本的にはフィニッシュ以外）
				case Konst._K.enActMv.eam_normal:
				case Konst._K.enActMv.eam_walk:
				case Konst._K.enActMv.eam_punchA:
				case Konst._K.enActMv.eam_punchB:
				case Konst._K.enActMv.eam_carryNormal:
				case Konst._K.enActMv.eam_carryWalk:
					setAview_f = true;
					break;
				// ☆武器技
				case Konst._K.enActMv.eam_kick:
					if ( abokonaMove_f ) { setAview_f = true; }
					break;
				// ☆Append攻撃技
				case Konst._K.enActMv.eam_elbow:
				case Konst._K.enActMv.eam_sobut:
					if ( enemyType == Konst._K.enEnemyTypeNo.eet_Abo ){ setAview_f = true; }
					break;
				case Konst._K.enActMv.eam_headbutt:
					if ( enemyType == Konst._K.enEnemyTypeNo.eet_Ex05 ){ setAview_f = true; }
					break;
			}
		}
		return setAview_f;
	}
	// ------

	private void SetClearPickItemDt()
	{
		// Runs every frame before the refresh check. It calls refObj.SetClearItemAssignForEnemy
		// for each moving enemy in the area not inside an item, and stops after personTotalAreaNo
		// of them.
		int totalMoveMaxNo = personTotalAreaNo;
		for ( int i = 0; i < 50; i++ )
		{
			if ( refObj.personRefDt[ i ].apr_AreaNo == areaNo && refObj.personRefDt[ i ].inItemNo < 0
					&& IsMoveEnemy( i ) )
			{
				refObj.SetClearItemAssignForEnemy( i );
				totalMoveMaxNo--;
				if ( totalMoveMaxNo <= 0 )
				{
					return;
				}
			}
		}
	}

	private void Awake()
	{
		// The objects named RefereeObject and Stage and the two Resources assets must exist before
		// any other method here runs.
		refObj = GameObject.Find( "RefereeObject" ).GetComponent<RefereeObj>();
		stgMng = GameObject.Find( "Stage" ).GetComponent<StageMng>();
		soAIAtkProbs = Resources.Load<AIAtkProbsDt>( "AIAtkProbsDt" );
		soETpDt = Resources.Load<enemyTypeDt>( "enemyTypeDt" );

		// Creates every seat, slot and grid object once and sets them to empty (-1) so later code
		// only overwrites fields.
		for ( int i = 0; i < (int)enTargetPlayer.etp_Both; i++ )
		{
			bossPriorID[i] = 0;
			bossPriorID[ i ] = -1;
			// ☆ターゲットプライオリティ
			for ( int j = 0; j < 2; j++ )
			{
				tgPriorEID[ i, j ] = new TgPriorDt();
				tgPriorEID[ i, j ].enemyID = -1;
				tgPriorEID[ i, j ].dist = -1f;
				tgPriorTempID[ i, j ] = new TgPriorDt();
				tgPriorTempID[ i, j ].enemyID = -1;
				tgPriorTempID[ i, j ].dist = -1f;
			}
			for ( int j = 0; j < 50; j++ )
			{
				personPrior[ i, j ] = Konst._K.enTargetPriority.etp_1st;
				personPrior[ i, j ] = Konst._K.enTargetPriority.etp_NONE;
				// ☆敵数が減ったとき包囲位置を再求めしなおす
				tgSurrounderDt[ i, j ] = new Tg3rdDt();
				tgSurrounderDt[ i, j ].enemyID = -1;
				tgSurrounderDt[ i, j ].qdr = Konst._K.enQdrNo.eqn_1st;
				tgSurrounderDt[ i, j ].xArr = -1;
			}
			aiSurroundTotalNo[ i ] = 0;
			// Grid cells are created here; SetInitAISurroundDt only resets them.
			SetInitAllAISurroundDt( i );
		}
		InitInspectorDt();
	}

	private void Start()
	{
		tgPriorCheck_dc = 0;
		areaNo = 0;
		// Player indexes stay fixed at {0, 1}, so player index and person index coincide.
		playerID[ 0 ] = 0;
		playerID[ 1 ] = 0;
		playerID[ 0 ] = 0;
		playerID[ 1 ] = 1;
		// ☆アプローチモード
		pAppMode[0] = Konst._K.enApproachMode.eam_Far;
		pAppMode[1] = Konst._K.enApproachMode.eam_Far;
		// Floor data is created in Start; GetTargetPlayers, called from Update, writes into it.
		pFloorDt = new PlayerFloorDt[2];
		for ( int i = 0; i < 2; i++ )
		{
			pFloorDt[i] = new PlayerFloorDt();
		}
	}

	// 参照リストに反映
	void Update()
	{
		// When networked, this runs on the first frame only to set onlineInit_f; ManualUpdate then
		// performs the refresh.
		if ( SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking )
		{
			if ( onlineInit_f ) { return; }
			onlineInit_f = true;
		}
		// Area numbers used in the person table are the stage area + 1.
		areaNo = stgMng.GetStgAreaNo() + 1;
		playersPastNo = checkTgPlayers;
		checkTgPlayers = GetTargetPlayers();
		personTotalChange_f = false;
		// Compares last frame's moving-enemy count with the current one to detect enemies spawning
		// or dying.
		if ( personTotalAreaNo != GetTotalMovileEnemyNo() )
		{
			personTotalChange_f = true;
		}
		bool immediateProcessing = false;
		if ( personTotalChange_f || playersPastNo != checkTgPlayers ) { immediateProcessing = true; }
		// The count is stored before SetClearPickItemDt so that its scan limit matches this frame.
		personTotalAreaNo = GetTotalMovileEnemyNo();
		SetClearPickItemDt();
		// The refresh runs when the countdown reaches 0, or at once when the enemy count or target
		// player set changed.
		tgPriorCheck_dc--;
		if ( tgPriorCheck_dc > 0 && !immediateProcessing ) { return; }
		// After a refresh, the countdown is reset at random: 30, 8 or 16 frames. Example: 8 means
		// the next regular refresh falls on the 8th following frame.
		tgPriorCheck_dc = 16;
		// 
		int rndNum = SingletonMonoBehaviour<RandomSeedManager>.Instance.getIntValue( 0, 3, name + "UPDATE" );
		switch ( rndNum )
		{
			case 0:
				tgPriorCheck_dc = 30;
				break;
			case 1:
				tgPriorCheck_dc = 8;
				break;
		}
		// --
		GetPlayersID();
		// Refresh order matters: distances and tgID first, then ranking, which reads them, then
		// the inspector copy.
		SetTargetsDistNew();
		GetPrior();
		SetInspectorDt();
	}

	public void ManualUpdate(byte framecount)
	{
		// Same refresh as Update, but driven by the caller's frame tick; the random key differs
		// from Update's.
		if (!onlineInit_f)
			return;
		areaNo = stgMng.GetStgAreaNo() + 1;
		playersPastNo = checkTgPlayers;
		checkTgPlayers = GetTargetPlayers();
		personTotalChange_f = false;
		if (personTotalAreaNo != GetTotalMovileEnemyNo())
		{
			personTotalChange_f = true;
		}
		bool immediateProcessing = false;
		if (personTotalChange_f || playersPastNo != checkTgPlayers) { immediateProcessing = true; }
		personTotalAreaNo = GetTotalMovileEnemyNo();
		SetClearPickItemDt();
		tgPriorCheck_dc--;
		string output = "tgPriorCheck_Dc = " + tgPriorCheck_dc + " ChPer = " + immediateProcessing +" N_FRAME = " + SingletonMonoBehaviour<InputReceiver>.Instance.frameCount + " B_FRAME = " + framecount;
		if (tgPriorCheck_dc > 0 && !immediateProcessing) { return; }
		tgPriorCheck_dc = 16;
		output += "SEED = " + SingletonMonoBehaviour<RandomSeedManager>.Instance.Getseed() + "\n";
		int rndNum = SingletonMonoBehaviour<RandomSeedManager>.Instance.getIntValue(0, 3, name + "MANUAL");
		switch (rndNum)
		{
		case 0:
			tgPriorCheck_dc = 30;
			break;
		case 1:
			tgPriorCheck_dc = 8;
			break;
		}
		// --
		GetPlayersID();
		SetTargetsDistNew();
		GetPrior();
		SetInspectorDt();
	}

	//
	private void InitInspectorDt()
	{
		// Sets all twelve inspector rows to empty (-1, non-type).
		for ( int i = 0; i < TARGET_SURROUND_POS_NUM; i++ )
		{
			ispTgDt[ i ] = new IspTgDt();
			ispTgDt[ i ].enmID_Lv = new Vector2( -1, -1 );
			ispTgDt[ i ].enmType = Konst._K.enEnemyTypeNo.eet_non;
			ispTgDt[ i ].tgID_Prior = new Vector2( -1, -1 );
		}
	}

	//
	private void SetInspectorDt()
	{
		// Copies up to twelve moving enemies into the inspector rows. An enemy already shown keeps
		// its earlier row, a new one takes row i, and rows beyond the enemy count are emptied.
		if (personTotalAreaNo <= 0)
			return;
		int totalMoveMaxNo = personTotalAreaNo;
		for ( int i = 0; i < TARGET_SURROUND_POS_NUM; i++ )
		{
			for ( int j = 0; j < 50; j++ )
			{
				RefereeObj.PersonRefDt personData = refObj.personRefDt[ j ];
				if ( personData.apr_AreaNo == areaNo &&
					personData.inItemNo < 0 && IsMoveEnemy( j ) )
				{
					int enemyLocalNo = -1;
					for ( int k = 0; k < TARGET_SURROUND_POS_NUM; k++ )
					{
						// Finds the row that already shows person j, if any.
						if ( ( int )ispTgDt[ k ].enmID_Lv.x == j )
						{
							enemyLocalNo = k;
						}
					}
					int setInspectorData = i;
					if ( enemyLocalNo >= 0 )
					{
						setInspectorData = enemyLocalNo;
					}
					ispTgDt[setInspectorData].enmID_Lv = new Vector2( j, ( int )personData.enemyLv + 1 );
					ispTgDt[setInspectorData].enmType = personData.charTypeNo;
					int setTgPlayer = personData.tgID;

					ispTgDt[ setInspectorData ].tgID_Prior = new Vector2( setTgPlayer + 1, ( int )personData.tgPrior[setTgPlayer] + 1 );
					// Reaching a row that was empty ends the scan for row i; an enemy updated in
					// its old row lets the scan continue to the next enemy.
					if ( setInspectorData == i ) { break; }
				}
			}
			// After personTotalAreaNo rows, the following rows are reset to empty and the loop
			// ends.
			totalMoveMaxNo--;
			if ( totalMoveMaxNo <= 0 ) {
				for (int j = 0; j < personTotalAreaNo; j++)
				{
					int setInspectorData = i + 1 + j;
					if (ispTgDt.Length > setInspectorData)
					{
						ispTgDt[ i + 1 + j ].enmID_Lv = new Vector2( -1, -1);
						ispTgDt[ i + 1 + j ].enmType = Konst._K.enEnemyTypeNo.eet_non;
						ispTgDt[ i + 1 + j ].tgID_Prior = new Vector2( -1, -1 );
					}
				}
				break;
			}
		}
	}

	// ☆タゲプレイヤー判定
	private AIMain.enTargetPlayer GetTargetPlayers()
	{
		AIMain.enTargetPlayer getTargetPlayers = enTargetPlayer.etp_Both;
		// A one-player game targets only player 0.
		if ( refObj.GetGameMode() == Konst._K.enGameMode.egm_1P )
		{
			getTargetPlayers = enTargetPlayer.etp_1P;
		} else
		{
			// Otherwise one player dropping out (init state or dead) leaves the other as the only
			// target; both out, or neither, keeps Both.
			bool defType_f = false;
			bool subType_f = false;
			// ☆キャラ1が死亡/気絶中
			if ( refObj.personRefDt[ 0 ].charState == Konst._K.enActMv.eam_init ||
					refObj.personRefDt[ 0 ].charDamage == Konst._K.enActDm.ead_death )
			{
				defType_f = true;
			}
			// ☆キャラ2が死亡/気絶中
			if ( refObj.personRefDt[ 1 ].charState == Konst._K.enActMv.eam_init ||
					refObj.personRefDt[ 1 ].charDamage == Konst._K.enActDm.ead_death )
			{
				subType_f = true;
			}
			if ( defType_f && subType_f ) { }else
			if ( defType_f ){ getTargetPlayers = enTargetPlayer.etp_2P; } else
			if ( subType_f ){ getTargetPlayers = enTargetPlayer.etp_1P;	}
		}
		// Floor data is refreshed only for players in the target set.
		if ( getTargetPlayers != enTargetPlayer.etp_2P )
		{
			SetPlayerFloorDt( 0 );
		}
		if ( getTargetPlayers != enTargetPlayer.etp_1P )
		{
			SetPlayerFloorDt( 1 );
		}
		return getTargetPlayers;
	}

	/// <summary>
	/// Snapshot of a player's floor: on a beam or not, chip height, and whether the player is down.
	/// </summary>
	private class PlayerFloorDt
	{
		public bool beam_f = false;
		public int chipHeight = -1;
		public bool downingFloor_f = false;
	}

	private PlayerFloorDt[] pFloorDt;

	/// <summary>
	/// Copies the player's floor fields from the person table and marks down and downB damage as
	/// downing.
	/// </summary>
	private void SetPlayerFloorDt( int playerNo )
	{
		pFloorDt[ playerNo ].beam_f = refObj.personRefDt[ playerNo ].fl_Beam_f;
		pFloorDt[ playerNo ].chipHeight = refObj.personRefDt[ playerNo ].fl_Height;
		pFloorDt[ playerNo ].downingFloor_f = false;
		if ( refObj.personRefDt[ playerNo ].charDamage == Konst._K.enActDm.ead_down ||
			refObj.personRefDt[ playerNo ].charDamage == Konst._K.enActDm.ead_downB )
		{
			pFloorDt[ playerNo ].downingFloor_f = true;
		}
	}

	/// <summary>
	/// An enemy can aim at a player only if that player is in the target set and both are on the
	/// same kind of floor: on a beam, the player must not be down; off a beam, the chip heights
	/// must match. Negative indexes return false.
	/// </summary>
	private bool IsTargetablePlayerAtFloor( int personENo, int playerNo )
	{
		bool ret = false;
		if ( personENo < 0 || playerNo < 0 ) { return ret; }
		if ( IsTargetablePlayerAtState( playerNo ) )
		{
			if ( refObj.personRefDt[ personENo ].fl_Beam_f == pFloorDt[ playerNo ].beam_f )
			{
				if ( refObj.personRefDt[ personENo ].fl_Beam_f )
				{
					if ( !pFloorDt[ playerNo ].downingFloor_f ) { ret = true; }
				} else
				{
					if ( pFloorDt[ playerNo ].chipHeight == refObj.personRefDt[ personENo ].fl_Height )
					{
						ret = true;
					}
				}
			}
		}
		return ret;
	}

	private bool IsTargetablePlayerAtState( int playerNo )
	{
		bool returnValue = false;
		// Player 1 counts unless only player 0 is targeted, and player 0 unless only player 1 is.
		if ( checkTgPlayers != enTargetPlayer.etp_1P )
		{
			if ( playerNo == 1 ){ returnValue = true; }
		}
		if ( checkTgPlayers != enTargetPlayer.etp_2P )
		{
			if ( playerNo == 0 ){ returnValue = true; }
		}
		return returnValue;
	}

	//
	private bool IsNearlyNormalEnemy( int personNo )
	{
		// Enemy that is not in init state and is standing, lightly hit or groggy; knocked down,
		// flying or dead enemies are excluded from ranking.
		bool nearEnemy_f = false;
		if ( refObj.personRefDt[ personNo ].personTypeNo == Konst._K.enPersonTypeNo.ept_Enm
				&& refObj.personRefDt[ personNo ].charState != Konst._K.enActMv.eam_init )
			switch ( refObj.personRefDt[ personNo ].charDamage )
			{
				case Konst._K.enActDm.ead_normal:
				case Konst._K.enActDm.ead_dam1_f:
				case Konst._K.enActDm.ead_dam1_b:
				case Konst._K.enActDm.ead_dam2_f:
				case Konst._K.enActDm.ead_dam2_b:
				case Konst._K.enActDm.ead_groggy:
					nearEnemy_f = true;
					break;
			}
		return nearEnemy_f;
	}

	//
	private bool IsMoveEnemy( int personNo )
	{
		// Enemy that is neither in init state nor dead.
		bool moveEnemy_f = false;
		if ( refObj.personRefDt[ personNo ].personTypeNo == Konst._K.enPersonTypeNo.ept_Enm &&
				refObj.personRefDt[ personNo ].charState != Konst._K.enActMv.eam_init &&
				refObj.personRefDt[ personNo ].charDamage != Konst._K.enActDm.ead_death )
		{
			moveEnemy_f = true;
		}
		return moveEnemy_f;
	}

	private int GetTotalMovileEnemyNo()
	{
		// Counts moving enemies in person-index order, capped at refObj.personTotalAreaNo for the
		// current area.
		int setTotalMaxNo = 0;
		for ( int i = 0; i < 50; i++ )
		{
			if ( IsMoveEnemy( i ) )
			{
				setTotalMaxNo++;
			}
			// The scan stops once the cap is reached, so the result never exceeds it.
			if ( setTotalMaxNo >= refObj.personTotalAreaNo[ areaNo ] ) { break; }
		}
		return setTotalMaxNo;
	}

	private void OnGUI()
	{
		// Draws the two judge-line end markers only when refObj.IsDebug(debug_f) allows it.
		if ( refObj.IsDebug( debug_f ) )
		{
			GUI.color = Color.yellow;
			SetRectDispData( judgeLineInit.x, judgeLineInit.y );
			GUI.color = Color.white;
			SetRectDispData( judgeLineTerm.x, judgeLineTerm.y );
		}
	}

	private bool IsSetNewPrior()
	{
		bool enSetting_f = false;
		if ( state2nd == Konst._K.enTarget2ndState.ets_stA ||
				state2nd == Konst._K.enTarget2ndState.ets_stB )
		{
			enSetting_f = true;
		}
		return enSetting_f;
	}

	private void SetRectDispData( float posX, float posY )
	{
		float scaleX = Screen.width / 1920f;					// #横幅の拡大率
		float scaleY = Screen.height / 1080f;					// #縦幅の拡大率
		// Converts a world point on the z = 0 plane to screen coordinates with the main camera.
		Vector3 posSet = Camera.main.WorldToScreenPoint( new Vector3( posX, posY, 0f ) );

		// Screen space has its origin at the bottom, GUI space at the top, so Y is flipped before
		// drawing the zero-size marker.
		float posSetPY = Screen.height - posSet.y;
		GUI.TextField( new Rect( posSet.x, posSetPY, 0f, 0f ), " " );

	}
}
