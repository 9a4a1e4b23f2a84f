/*
 * Runs one stage item sprite each frame. It reads the stage chip map through StageMng, applies
 * gravity, bouncing, wall and slope handling to a position measured at 5 world units per dot, and
 * keeps the item's shared record in refObj.itemRefDt[itemNo] up to date. Update returns at once
 * while InputReceiver reports networking; in that case the public ManualUpdate runs the same
 * sequence: read floor data, resolve height in GetJumpData, resolve x and depth in SetMoveDt and
 * SetMoveOnEdge, snap to the 5-unit grid, then choose the sprite in SetAnimeDt. Other code talks
 * to the item only through that shared record, by changing its state, possessor, box number or hit
 * flag; this component reacts on its next update by attaching to a holder, starting a throw or
 * drop, breaking, exploding or destroying itself. A container item picks up to eight enemies or
 * items once in SetIncludeBoxDt and hands them out in SetBrokenBoxDt when it breaks.
 */
using UnityEngine;
using Konst;

public class Base02Item : MonoBehaviour {

		/// <summary>
		/// Index of this item's record in refObj.itemRefDt. Start assigns it by reference through
		/// GetNewItemNo, and almost every method indexes the shared tables with it, so it must be
		/// valid before the first update.
		/// </summary>
		public int itemNo;
		/// <summary>
		/// Local copy of the shared inBoxNo. Update compares the two each frame and calls
		/// SetReleaseFromBox when they differ. That method copies the shared value back, so a
		/// release runs once per change.
		/// </summary>
		public int inBoxNo;
		public int areaNo;
		/// <summary>
		/// Marks this item as a container. Its contents are chosen by SetIncludeBoxDt on the first
		/// update where itemNo is above 0, and SetBrokenBoxDt releases them when the container
		/// breaks.
		/// </summary>
		public bool includeObj_f;
	/// <summary>
	/// Seeded random value that SetIncludeBoxDt passes to GetBoxGroupNo to choose which content
	/// group the box gets.
	/// </summary>
	private int randomGroupNo;
		public Konst._K.enIncludeBoxNo boxTypeNo;
	private bool includeBoxDtInit_f;
	/// <summary>
	/// Eight content slots that Awake creates with id -1, meaning empty. When item_f is true, id
	/// indexes refObj.itemRefDt; when it is false, id indexes refObj.personRefDt.
	/// </summary>
	private IncludeBox[] includeDt;
		public bool debug_f;
		/// <summary>
		/// Two methods write these fields with different meanings. SetMoveOnEdge stores the 0–7 dot
		/// offset inside the chip of the candidate position, and GetFloorDt later overwrites them
		/// with the chip indices of the current position.
		/// </summary>
		public int inChipX;
		public int inChipZ;

		/// <summary>
		/// Column indices into animePr; eap_frm is column 0, which GetJumpData compares with
		/// animeFr_c as a frame count.
		/// </summary>
		private enum enActPr
		{
				eap_frm,
				eap_cnt,
				ead_MAX,
		};

		private class mapChipProp
		{
				public int height;
				public bool beam_f;
				public bool edge_f;
				public bool ladder_f;
		};

		/// <summary>
		/// Floor data around the current chip, filled by GetFloorDt. center is the chip underfoot
		/// and the eight compass fields are its neighbours. A neighbour outside the map gets the
		/// fixed height 4995, and the edge flags mark neighbouring slope chips.
		/// </summary>
		private class mapchip
		{
				public float center;
				public float east;
				public float west;
				public float south;
				public float north;
				public float NEast;
				public float NWest;
				public float SEast;
				public float SWest;
				public bool beam_f;
				public bool ladder_f;
				public bool edge_f;
				public float ladderHi;
				public float ladderLow;
				public bool ladderLowBeam_f;
				public float ladderLowZm_n;
				public bool eastEdge_f;
				public bool westEdge_f;
				public bool southEdge_f;
				public bool northEdge_f;
		};

		[System.Serializable]
		public class pos {
				public float x;
				public float y;
				public float z;
		}
		/// <summary>
		/// Working position for the current update, in world units of 5 per dot: x is across, y is
		/// height and z is depth. UpdatePrePosData reloads it from posReal at the start of every
		/// update.
		/// </summary>
		public pos posNow = new pos ();		
		/// <summary>
		/// Position carried from one update to the next. SetPosDataNowToReal stores posNow here
		/// before the grid snap, so fractions smaller than one dot survive and slow speeds still
		/// add up across updates.
		/// </summary>
		pos posReal  = new pos ();
		/// <summary>
		/// Depth folded into height (y + z) and snapped to the 5-unit grid, for a screen-facing
		/// position with z fixed at 0.
		/// </summary>
		pos posCam  = new pos ();
		/// <summary>
		/// Position that SetPosDataFromDisp writes to the transform, after sprite centring and the
		/// vertical offset from the sprite's bottom have been applied.
		/// </summary>
		public pos posDisp  = new pos ();

		/// <summary>
		/// Per-frame table indexed by animIndex. Column 0 holds a frame length used by GetJumpData,
		/// and columns 3–18 hold four groups of x, y, width and height in dots that SetRectPlayerMv
		/// turns into rectangles.
		/// </summary>
		int[,] animePr = new int[16, 19];
		/// <summary>
		/// Neighbour cache that GetFloorDt refreshes and SetMoveDt and SetMoveOnEdge read.
		/// </summary>
		mapchip mapChip = new mapchip ();
		/// <summary>
		/// Horizontal step per update set by a fly-off hit in GetflyData. GetJumpData clears it
		/// whenever no damage action is active.
		/// </summary>
		pos posAddJump = new pos ();
		/// <summary>
		/// Throw or drop velocity per update. x comes from the throwing speed ×5 or a reversed wall
		/// bounce, bounces reduce it, and decel reduces it each ticking update; z is read as a
		/// depth step in SetMoveDt.
		/// </summary>
		pos posAddMove = new pos ();

		/// <summary>
		/// Attack and damage rectangles in world units, rebuilt each update by SetRectPlayerMv from
		/// the current animePr row.
		/// </summary>
		public Rect rectAt1;
		public Rect rectAt2;
		public Rect rectDm1;
		public Rect rectDm2;

	Base00Player plObj;
	/// <summary>
	/// Set by the first ManualUpdate call. Create reads it to decide whether Awake and Start still
	/// need running, and SetItemMoveDt reads it to redo the throw setup once for networked play.
	/// </summary>
	private bool onlineInit_f = false;
	/// <summary>
	/// Set once SetItemMoveDt has applied the throw data after online init, so that setup does not
	/// run again.
	/// </summary>
	private bool onlineSetItemData_f = false;

		public Konst._K.enItemName itemTypeNo;
		public Konst._K.enItemState itemState;
		public Konst._K.enItemAttackSide itemAtkSide;
		public Konst._K.enActMv possessorState;
		public int possessorNo;

	#region 個別アイテムデータ
	public bool heavy_f;
	/// <summary>
	/// Extra horizontal step added on each ticking update while the item drops out of a broken
	/// container. SetReleaseFromBox sets it and Update clears it once the item leaves the jump and
	/// Drop combination.
	/// </summary>
	public float initJumpX;
	/// <summary>
	/// Item collision box offset and size in dots. It is sent to RefereeObj at registration and
	/// used as the item's box in CheckHitDamageFromAttack.
	/// </summary>
	public int coRectX;
	public int coRectY;
	public int coRectW;
	public int coRectH;
	public Rect atkRect;
	/// <summary>
	/// Throw and bounce tuning set in the Inspector. Start forwards most of it to RefereeObj, and
	/// GetJumpData and SetMoveDt read boundTs, boundInitVy, bound_cef and reflect_cef directly.
	/// </summary>
	public ItemThrowProp itemThrowPr;
	/// <summary>
	/// Per-item adjustments passed to SetItemBombTimeDt when an explosive item comes to rest.
	/// </summary>
	public int bombExpTimeIndvAdd;
	public int bombTwkTimeIndvAdd;
	/// <summary>
	/// Direction passed to Create. In Start its sign flips the sprite and multiplies the throwing x
	/// speed and deceleration.
	/// </summary>
	public float concealedItemdir;

	[System.Serializable]
	public struct ItemThrowProp {
		public int boundTs;	
		public int posInitY;
		public float spdX;
		public float spdY;
		public float grvY;
		public float reflect_cef;
		public float bound_cef;
		public float boundInitVy;
		public float decelX;
	}
	#endregion
	#region アニメデータ Inspectorで指定
	[System.Serializable]
	public class SpriteData
	{
		public Sprite sprite;
		public int centerX;
		public int centerY;
		public int term;
		public int bottom;
	};
	/// <summary>
	/// Indexed by the sprite numbers that RefereeObj animation lookups return, and by the fixed
	/// indices 0, 1, 4, 5 and 9 chosen in Update. Every index an item type reaches must exist in
	/// the array.
	/// </summary>
	public SpriteData[] spriteDt;
	#endregion

		//それぞれのシーンにある参照オブジェクト
		RefereeObj refObj;
		StageMng stgMng;
		Konst._K.enStageSeq stgNo;

		/// <summary>
		/// Movement action for this update. At the end of each update Update saves it into the Past
		/// field, and SetNewAnimeMvDt compares against that saved value to detect a change.
		/// </summary>
		Konst._K.enActMv stateEnmActMv;
		Konst._K.enActMv stateEnmActMvPast;
		/// <summary>
		/// Damage action. Value 0 means none: GetJumpData then clears posAddJump.x, and Update
		/// refreshes the movement animation.
		/// </summary>
		public Konst._K.enActDm stateEnmActDm;
		Konst._K.enActDm stateEnmActDmPast;

		Vector3 scale;
		Konst._K.enActMv stateEnmDmTec;
		/// <summary>
		/// Vertical speed per update. Update adds it to y on ticking updates, gravity subtracts
		/// from it, and landing resets it to 0.
		/// </summary>
		float jumpVy = 0;
		/// <summary>
		/// Current frame of the animation loop in SetAnimeDt, which wraps back to 0 after frame 7.
		/// </summary>
		int animIndex = 0;
		int animMax = 0;
		int aniKomaMax = 0;
		/// <summary>
		/// Horizontal sprite centre in dots, taken from spriteDt or from the holder's pose tables
		/// and multiplied by 5 when the sprite is placed.
		/// </summary>
		float leftToCenter;

		bool actDam_f;
		/// <summary>
		/// Stops one player technique from hitting the item more than once. It is cleared whenever
		/// the player object reports newTec_f.
		/// </summary>
		bool sameTecHit_f;
	/// <summary>
	/// Passed by reference to refObj.DestroyGroggyNo when the damage action leaves groggy.
	/// </summary>
	public int groggyNo;
		
		/// <summary>
		/// Recomputed from the sign of the transform's x scale each update; on a hit it is
		/// overwritten with the player's facing before GetflyData uses it.
		/// </summary>
		float playerDir; // positive ? right : left;

		mapChipProp[,] stageMapDt;
		int stageMapWidth;
		int stageMapDepth;
		/// <summary>
		/// Floor y of the chip under posNow in world units, from GetFloorDt; GetJumpData treats any
		/// height at or below it as landed.
		/// </summary>
		float floorHeight;
		bool nowChipEdge_f;
		/// <summary>
		/// Floor heights of the chips east and west of the candidate position, set by SetMoveOnEdge
		/// and compared with posNow.y in SetEdgeEast and SetEdgeWest.
		/// </summary>
		float heightEast, heightWest;
		/// <summary>
		/// Candidate position for this update. SetMoveDt and the edge helpers adjust it before it
		/// is written to posNow.
		/// </summary>
		float nextX, nextZ;

	#region マップID情報
	private SoundPlayer sndObj;
		// 現在利用しているマップIDの配列
		private int[,]	mapDt;
	#endregion

		//常駐オブジェクトを使うために宣言
    Camera _camera;

		//アニメフレームカウンター
		int animeFr_c;
		int animeLp;
		//モーションフレームカウンター
		int mtFr_c;
	//誰かに掴まれているカウンター
	int graspedFr_dc;

		//加速入力(押し)カウンター
		int wInput_c;
		float wInputDir;

		//移動減速率
		float posDecelMove;

		/// <summary>
		/// Guards that let Awake and Start run only once, even when Create has already called them
		/// directly.
		/// </summary>
		private bool isAwake;
		private bool isStart;

		float itemMoveGrav;

		/// <summary>
		/// Target position copied into nextX and nextZ while the movement action is eam_ladder.
		/// </summary>
		float posLadderX;
		float posLadderZ;
		int startPosZm;

		public float posRealCameraX;
		public float posRealCameraY;

	#region アニメーションデータの初期化
		void InitAnimeDtEnm () {
		}
	#endregion

		/// <summary>
		/// Stores the throw direction. In a networked session where ManualUpdate has not run yet,
		/// it calls Awake and Start at once so the item registers with RefereeObj before its first
		/// manual update; their guards then make Unity's own later calls return early.
		/// </summary>
		public void Create (float dir) {
				concealedItemdir = dir;
				if (!onlineInit_f && InputReceiver.Instance.isNetworking) {
						Awake ();
						Start ();
				}
		}
		
	#region 初期化等メソッド
		#region キャッシュ
		/// <summary>
		/// Seeds posNow, posReal and posDisp from the transform so all three agree before Start
		/// registers the item, and clears the damage flag.
		/// </summary>
		void InitPosData () {
				posReal.x = this.transform.position.x;
				posReal.y = this.transform.position.y;
				posReal.z = this.transform.position.z;

				posNow.x = this.transform.position.x;
				posNow.y = this.transform.position.y;
				posNow.z = this.transform.position.z;

				posDisp.x = this.transform.position.x;
				posDisp.y = this.transform.position.y;
				posDisp.z = this.transform.position.z;

		actDam_f = false;
		}

		/// <summary>
		/// Reloads the carried position into posNow at the start of each update; all movement code
		/// then works on posNow.
		/// </summary>
		void UpdatePrePosData () {
				posNow.x = posReal.x;
				posNow.y = posReal.y;
				posNow.z = posReal.z;
		}

		/// <summary>
		/// Copies the resolved position into posReal before it is snapped to the grid. z is treated
		/// specially while on a ladder.
		/// </summary>
		void SetPosDataNowToReal () {
				posReal.x = posNow.x;
				posReal.y = posNow.y;
				if (stateEnmActMv == Konst._K.enActMv.eam_ladder) {
						// On a ladder, depth is pinned to the last dot of its chip: z 95 gives
						// floor(95/40) = 2, so the dot is 2×8+7 = 23 and z becomes 115.
						posReal.z = ((Mathf.FloorToInt ((float)(posNow.z / 40)) * 8 + 7) * 5);
				} else {
						posReal.z = posNow.z;
				}
		}

		void SetPosDataNowToCam () {
				// Refreshes floor data for the final position first, because the beam flags decide
				// whether depth is snapped.
				GetFloorDt ();
				if (mapChip.beam_f || mapChip.ladderLowBeam_f) {
						// On a beam, depth snaps to the first dot of its chip: z 95 gives chip 2,
						// so z becomes 2×8×5 = 80.
						posNow.z = Mathf.FloorToInt ((float)(posNow.z / 40)) * 8 * 5;
				}

				posCam.x = posNow.x;
				// Height and depth are added before snapping, so y 30 with z 80 gives a camera y
				// of 110.
				posCam.y = ChangeDotScale (posNow.y + posNow.z);
				posCam.z = 0;
		}

		void SetPosDataNowToDisp () {
				posDisp.x = posNow.x;
				posDisp.y = posNow.y;
				posDisp.z = posNow.z;
		}

		/// <summary>
		/// Only x and y of posDisp reach the transform, because depth is already folded into y and
		/// into the sorting order.
		/// </summary>
		void SetPosDataFromDisp () {
				this.transform.position = new Vector3 (posDisp.x, posDisp.y, 0);
		}
		#endregion
	#endregion
	#region 特殊メソッド
		/// <summary>
		/// Floors a value to a multiple of 5, the size of one dot: 23.7 becomes 20, and -3 becomes
		/// -5 because FloorToInt rounds toward negative infinity.
		/// </summary>
		float ChangeDotScale (float num) {
				int calc1 = Mathf.FloorToInt (num / 5.0f);
				float calc2 = calc1 * 5;
				return (float)calc2;
		}
	#endregion
	#region 行動セットメソッド
		/// <summary>
		/// Compares with the action saved at the end of the previous update, so a state set earlier
		/// in this update still counts as new. On a change it resets the frame counters and calls
		/// SetNewAnmMvDt; otherwise mtFr_c counts only updates where refObj.updateTime_f is set.
		/// </summary>
		void SetNewAnimeMvDt (Konst._K.enActMv enActMv) {
				if (stateEnmActMvPast != enActMv) {
						stateEnmActMv = enActMv;
						animeFr_c = 0;
						animIndex = 0;
						SetNewAnmMvDt (enActMv);
						mtFr_c = 0;
				} else if (refObj.updateTime_f) {
						mtFr_c++;
				}
		}

		/// <summary>
		/// Same change detection for damage actions, with two extra rules: entering grasp starts a
		/// 60-tick countdown, and leaving groggy frees the groggy objects.
		/// </summary>
		void SetNewAnimeDmDt (Konst._K.enActDm enActdm) {
				if (stateEnmActDmPast != enActdm) {
						stateEnmActDm = enActdm;
						animeFr_c = 0;
						animIndex = 0;
						SetNewAnmDmDt (enActdm);
						mtFr_c = 0;
			if(enActdm ==Konst._K.enActDm.ead_grasp)
			{
				// graspedFr_dc then counts down once per ticking update in the else branch below
				// while the grasp action continues.
				graspedFr_dc = 60 ;
			}
					// Checked only on a change, so the groggy cleanup runs once, on the update
					// where the saved action was groggy and the new one is not.
					if (stateEnmActDmPast == Konst._K.enActDm.ead_groggy && stateEnmActDm != Konst._K.enActDm.ead_groggy) {
			//グロギー関連のオブジェクトの削除
				refObj.DestroyGroggyNo (ref groggyNo);
				}
		} else {
				if (refObj.updateTime_f) {
					mtFr_c ++;
				}
			if(graspedFr_dc >0 && refObj.updateTime_f)
			{
				graspedFr_dc--;
			}
		}
	}
	#endregion
	#region 移動処理 新
	/// <summary>
	/// Returns true for the twelve movement actions listed here and false for all others.
	/// </summary>
	bool CannotMvState (Konst._K.enActMv actState) {
				bool returnState;
				switch ((int)actState) {
				case (int)Konst._K.enActMv.eam_crouch:
				case (int)Konst._K.enActMv.eam_punchA:
				case (int)Konst._K.enActMv.eam_punchB:
				case (int)Konst._K.enActMv.eam_kick:
				case (int)Konst._K.enActMv.eam_ryubi:
				case (int)Konst._K.enActMv.eam_bakuma:
				case (int)Konst._K.enActMv.eam_tensatu:
				case (int)Konst._K.enActMv.eam_ladder:
				case (int)Konst._K.enActMv.eam_headbutt:
				case (int)Konst._K.enActMv.eam_elbow:
				case (int)Konst._K.enActMv.eam_sobut:
				case (int)Konst._K.enActMv.eam_spinhead:
						returnState = true;
						break;
				default:
						returnState = false;
						break;
				}
				return returnState;
		}

		/// <summary>
		/// Takes the candidate height, which is y plus jumpVy on ticking updates, and returns the
		/// height to store in posNow.y. It clamps to floorHeight on landing and updates jumpVy and
		/// the item's shared state for the next update, so GetFloorDt must have run just before.
		/// </summary>
		float GetJumpData (float height) {
				// With no damage action active, the sideways push left by a fly-off hit is
				// cleared.
				if ((int)stateEnmActDm == 0) {
						posAddJump.x = 0;
				}
				switch ((int)stateEnmActMv) {
				// A resting item stays on the floor and walks its bomb countdown; if the floor
				// drops away beneath it, FallDown switches it to jump with gravity.
				case (int)Konst._K.enActMv.eam_normal:
				case (int)Konst._K.enActMv.eam_walk:
						if (height <= floorHeight) {
								if (refObj.updateTime_f) {
										height = floorHeight;
										jumpVy = 0;
					// A resting explosive in StayCount loses one tick of its explosion timer per
					// ticking update.
					if(refObj.itemRefDt[itemNo].itemState == Konst._K.enItemState.eis_StayCount){
						if(refObj.updateTime_f){
							refObj.itemRefDt[itemNo].bombExplosionTime_dc --;
						}  

						// When the timer reaches 0 the item switches to Explosion: it plays the
						// explosion sound, grows to size 64, and both timers are set to -1 so the
						// countdown cannot fire again.
						if(refObj.itemRefDt[itemNo].bombExplosionTime_dc <= 0){
							refObj.itemRefDt[itemNo].itemState = Konst._K.enItemState.eis_Explosion ;
							sndObj.SetSEItem(refObj.itemRefDt[itemNo].itemTypeNo, Konst._K.enItemSESet.eis_ext);
														refObj.itemRefDt[itemNo].itemSize = 64;
							refObj.itemRefDt[itemNo].bombExplosionTime_dc = -1;
							refObj.itemRefDt[itemNo].bombTwinkleTime = -1;
						}
					}
								}
						} else {
								FallDown ();
						}
						break;
				// Airborne items: landing, bouncing and coming to rest are handled here.
				case (int)Konst._K.enActMv.eam_jump:
						// The thrown types listed here never take the landing branch, so they keep
						// following the gravity of their shared state in the else branch below.
						if (height <= floorHeight
			&& itemTypeNo != Konst._K.enItemName.ein_S_Boomerang
			&& itemTypeNo != Konst._K.enItemName.ein_C_Shuriken
			&& itemTypeNo != Konst._K.enItemName.ein_C_Dynamite
			&& itemTypeNo != Konst._K.enItemName.ein_C_Grenade
			&& itemTypeNo != Konst._K.enItemName.ein_C_Knife
			&& itemTypeNo != Konst._K.enItemName.ein_C_FireBottle
			&& itemTypeNo != Konst._K.enItemName.ein_C_Aura
			) {
								if (refObj.updateTime_f) {
										// First landing of a throw or drop: the item starts
										// bouncing when boundTs is nonzero, otherwise it rests at
										// once.
										if (refObj.itemRefDt [itemNo].itemState != Konst._K.enItemState.eis_Bound) {
												if (itemThrowPr.boundTs != 0) {
														refObj.itemRefDt [itemNo].itemState = Konst._K.enItemState.eis_Bound;
														refObj.itemRefDt [itemNo].boundingTs_c = itemThrowPr.boundTs;
														jumpVy = itemThrowPr.boundInitVy;
														height = floorHeight;
														// The counter is decremented on the same landing.
														// With boundTs 3, the first landing leaves
														// boundingTs_c at 2.
														refObj.itemRefDt [itemNo].boundingTs_c--;										
												} else {
														height = floorHeight;
														jumpVy = 0;
														refObj.itemRefDt [itemNo].itemState = Konst._K.enItemState.eis_Stay;
														stateEnmActMv = Konst._K.enActMv.eam_normal;
														posAddMove.x = 0;
												}
						sndObj.SetSEItem (refObj.itemRefDt [itemNo].itemTypeNo, Konst._K.enItemSESet.eis_bound);
					} else if (refObj.itemRefDt [itemNo].boundingTs_c > 0) {
												int stepNo = itemThrowPr.boundTs - refObj.itemRefDt [itemNo].boundingTs_c;
												jumpVy = itemThrowPr.boundInitVy * Mathf.Pow (itemThrowPr.bound_cef, stepNo);
												height = floorHeight;
												// The x speed is multiplied by the damping each
												// time, so the factors compound: after stepNo 1 and
												// stepNo 2 the x speed is the original times
												// bound_cef³.
												posAddMove.x = posAddMove.x * Mathf.Pow (itemThrowPr.bound_cef, stepNo);
												refObj.itemRefDt [itemNo].boundingTs_c--;
						sndObj.SetSEItem (refObj.itemRefDt [itemNo].itemTypeNo, Konst._K.enItemSESet.eis_bound);
					} else if (refObj.itemRefDt [itemNo].boundingTs_c <= 0) {
												height = floorHeight;
												jumpVy = 0;
												refObj.itemRefDt [itemNo].itemState = Konst._K.enItemState.eis_Stay;
						if(refObj.IsExplosiveItem(refObj.itemRefDt [itemNo].itemTypeNo)){
							refObj.itemRefDt [itemNo].itemState = Konst._K.enItemState.eis_StayCount;
							refObj.SetItemBombTimeDt(itemNo,bombExpTimeIndvAdd,bombTwkTimeIndvAdd);
						}
												stateEnmActMv = Konst._K.enActMv.eam_normal;
												posAddMove.x = 0;
										}
								}
			} else if (refObj.itemRefDt [itemNo].itemState != Konst._K.enItemState.eis_Explosion 
			           && (int)refObj.itemRefDt [itemNo].itemState != 0) {
								switch (refObj.itemRefDt [itemNo].itemState) {
								case Konst._K.enItemState.eis_Drop:
										FallDown ();
										break;
								case Konst._K.enItemState.eis_Bound:
										FallDown ();
										break;
								case Konst._K.enItemState.eis_Move:
										// Thrown items fall with the gravity stored for the throw;
										// dropped and bouncing items use the fixed gravity in
										// FallDown.
										FallDownSomeGrav (refObj.itemRefDt [itemNo].throwingGrvY);
										break;
								}
						}
						break;
				// A jump kick that lands goes into crouch instead of normal.
				case (int)Konst._K.enActMv.eam_jkick:
						if (height <= floorHeight) {
								if (refObj.updateTime_f) {
										height = floorHeight;
										jumpVy = 0;
										stateEnmActMv = Konst._K.enActMv.eam_crouch;
								}
						} else {
								jumpVy -= 11.75f * refObj.updateTimeDelta * 5;
						}
						break;
				case (int)Konst._K.enActMv.eam_crouch:
						// The crouch ends two frames before the frame count in animePr row 0,
						// column 0.
						if (animePr [0, (int)enActPr.eap_frm] - 2 <= animeFr_c) {
								stateEnmActMv = Konst._K.enActMv.eam_normal;
						}
						break;
				case (int)Konst._K.enActMv.eam_bakuma:
						// Same timing as crouch, but bakuma then starts a jump from zero vertical
						// speed.
						if (animePr [0, (int)enActPr.eap_frm] - 2 <= animeFr_c) {
								stateEnmActMv = Konst._K.enActMv.eam_jump;
								jumpVy = 0;
						}
						break;
				case (int)Konst._K.enActMv.eam_ryubi:
						// ryubi holds its height until two frames before the end of frame 7, and
						// only then starts falling.
						if (animIndex == 7 && (animePr [7, (int)enActPr.eap_frm] - 2 <= animeFr_c)) {
								FallDown ();
						} else {
								jumpVy = 0;
						}
						break;
				// spinhead, sobut and init leave both the height and jumpVy untouched.
				case (int)Konst._K.enActMv.eam_spinhead:
						break;
				case (int)Konst._K.enActMv.eam_sobut:
						break;
				case (int)Konst._K.enActMv.eam_init:
						break;
				default:
						// Any other action except ladder follows the same rule as normal: clamp to
						// the floor when at or below it, otherwise fall.
						if (stateEnmActMv != Konst._K.enActMv.eam_ladder) {
								if (height <= floorHeight) {
										if (refObj.updateTime_f) {
												height = floorHeight;
												jumpVy = 0;
										}
								} else {
										FallDown ();
								}
						}
						break;
				}
				return height;
		}

	/// <summary>
	/// Like FallDown but with a caller-given gravity: with grav 10 and an updateTimeDelta of 1,
	/// jumpVy drops by 50 per update.
	/// </summary>
	void FallDownSomeGrav(float grav){
			stateEnmActMv = Konst._K.enActMv.eam_jump;
			jumpVy -= grav * refObj.updateTimeDelta * 5;
	}

		/// <summary>
		/// Fixed gravity of 11.75 scaled by 5 units per dot: with an updateTimeDelta of 1, jumpVy
		/// drops by 58.75 per update.
		/// </summary>
		void FallDown () {
				stateEnmActMv = Konst._K.enActMv.eam_jump;
				jumpVy -= 11.75f * refObj.updateTimeDelta * 5;
		}


	#endregion
	#region 移動処理
	//移動処理
		void SetMoveDt () {
				// Builds the candidate position from the move, jump and drop steps. It then
				// corrects it for slopes, higher neighbouring chips, diagonal corners, ladders,
				// map bounds and thrown-item wall hits before writing it to posNow.
				int xMax = (stgMng.mapChipMax_X - 1);
				int zMax = (stgMng.mapChipMax_Z - 1);
				// Deceleration is applied only on ticking updates, so paused time does not slow
				// the item.
				float posDecel = 0;
				if (refObj.updateTime_f) {
						posDecel = posDecelMove;
				}
				// The deceleration is signed, because Start multiplies decelX by the throw
				// direction, so it reduces the speed toward zero for either direction: 10 with
				// decel 0.5 becomes 9.5.
				posAddMove.x -= posDecel;
				float posAddX = 0;
				if (refObj.updateTime_f) {
						// All horizontal sources are summed only on ticking updates; otherwise x
						// stays put.
						posAddX = posAddJump.x + posAddMove.x + initJumpX;
				}
				nextX = posNow.x + posAddX;
				nextZ = posNow.z + posAddMove.z;
				// Chip index of a position: x 175 snaps to 175, and floor(175/40) gives chip 4.
				// Each chip is 8 dots of 5 units, so 40 units wide.
				float blockNextX = (Mathf.FloorToInt (ChangeDotScale (nextX) / 40));
				float blockNextZm = (Mathf.FloorToInt (ChangeDotScale (nextZ) / 40));
				float blockNowX = (Mathf.FloorToInt (ChangeDotScale (posNow.x) / 40));
				float blockNowZm = (Mathf.FloorToInt (ChangeDotScale (posNow.z) / 40));

				// エッジ系
				bool nextChipEdge_f;
				if (blockNextX > xMax) {
						// Map rows are addressed as zMax minus the depth chip: with zMax 9, depth
						// chip 2 reads row 7. Columns beyond the map are clamped to the nearest
						// border column for this lookup.
						nextChipEdge_f = stgMng.GetMapChipProp (xMax, (int)(zMax - blockNextZm), Konst._K.enMapChipProp.emp_edge);
				} else if (blockNextX < 0) {
						nextChipEdge_f = stgMng.GetMapChipProp (0, (int)(zMax - blockNextZm), Konst._K.enMapChipProp.emp_edge);
				} else {
						nextChipEdge_f = stgMng.GetMapChipProp ((int)blockNextX, (int)(zMax - blockNextZm), Konst._K.enMapChipProp.emp_edge);
				}
				bool chipEastEdge_f = false;
				// The neighbouring slope flags are read only when the neighbour column exists.
				if (blockNowX < xMax) {
						chipEastEdge_f = stgMng.GetMapChipProp ((int)blockNowX + 1, (int)(zMax - blockNowZm), Konst._K.enMapChipProp.emp_edge);
				}
				bool chipWestEdge_f = false;
				if (blockNowX > 0) {
						chipWestEdge_f = stgMng.GetMapChipProp ((int)blockNowX - 1, (int)(zMax - blockNowZm), Konst._K.enMapChipProp.emp_edge);
				}
				nowChipEdge_f = stgMng.GetMapChipProp ((int)blockNowX, (int)(zMax - blockNowZm), Konst._K.enMapChipProp.emp_edge);
				bool eastMvd_f = false;
				bool westMvd_f = false;
				bool northMvd_f = false;
				bool southMvd_f = false;
				// The direction slope flags come from GetFloorDt's neighbour scan of the current
				// chip.
				bool noChipEastEdge_f = mapChip.eastEdge_f;
				bool noChipWestEdge_f = mapChip.westEdge_f;
				bool noChipNorthEdge_f = mapChip.northEdge_f;
				bool noChipSouthEdge_f = mapChip.southEdge_f;
				if (posNow.x < nextX) 	eastMvd_f = true;
				if (posNow.x > nextX) 	westMvd_f = true;
				if (posNow.z < nextZ) 	northMvd_f = true;
				if (posNow.z > nextZ) 	southMvd_f = true;
				bool eastRealEdge_f = false;
				bool westRealEdge_f = false;
				bool northRealEdge_f = false;
				bool southRealEdge_f = false;
				if (eastMvd_f && noChipEastEdge_f) 	eastRealEdge_f = true;
				if (westMvd_f && noChipWestEdge_f)	westRealEdge_f = true;
				if (northMvd_f && noChipNorthEdge_f)	northRealEdge_f = true;
				if (southMvd_f && noChipSouthEdge_f)	southRealEdge_f = true;

				// Moving diagonally toward two slope neighbours at once treats the current chip as
				// a slope, so SetMoveOnEdge takes over.
				if ((eastRealEdge_f && northRealEdge_f) || (westRealEdge_f && northRealEdge_f) || (eastRealEdge_f && southRealEdge_f) || (westRealEdge_f && southRealEdge_f))	nowChipEdge_f = true;

				// Slope handling may rewrite nextX and nextZ before the flat wall checks below.
				if (nowChipEdge_f || nextChipEdge_f || chipEastEdge_f || chipWestEdge_f) 	SetMoveOnEdge (nowChipEdge_f, nextChipEdge_f, chipEastEdge_f, chipWestEdge_f);				

				//走り（通常歩きは抜けてる）等の壁対応
				int blockNextWallCkX = (Mathf.FloorToInt (ChangeDotScale (nextX) / 40));
				// Flat walls only: moving into a column whose floor is above the current height
				// stops x at the boundary of the current chip.
				if (nowChipEdge_f == false && nextChipEdge_f == false) {
						//East判定2
						//現在地未満ならEast側にいる扱い
						if (blockNowX < blockNextWallCkX) {
								if (mapChip.east > posNow.y) {
										// Held at the last dot of the current chip: chip 3 gives
										// ((4×8)-1)×5 = 155.
										nextX = (((blockNowX + 1) * 8) - 1) * 5;
								}
						}
						//現在地より以上ならWest側にいる扱い
						if (blockNowX > blockNextWallCkX) {
								if (mapChip.west > posNow.y) {
										// Held at the first dot of the current chip: chip 3 gives
										// 3×8×5 = 120.
										nextX = (blockNowX + 0) * 8 * 5;
								}
						}
				}

				//斜めの壁でX方向へは動かないようにする
				if (nextChipEdge_f) {
						// On a slope chip, movement that ends on dot 7 of the depth chip keeps x
						// unchanged: nextZ 155 is dot 31, and 31 % 8 = 7.
						if (posNow.x != nextX || posNow.z != nextZ) {
								if (((ChangeDotScale (nextZ) / 5) % 8) == 7) {
										nextX = posNow.x;
								}
						}
				}

				// Depth walls and corner checks are skipped on a ladder, because the ladder target
				// replaces both coordinates below.
				if (stateEnmActMv != Konst._K.enActMv.eam_ladder) {
						int blockNextWallCkZm = (Mathf.FloorToInt (ChangeDotScale (nextZ) / 40));
						if (nowChipEdge_f == false && nextChipEdge_f == false) {
								//North判定2
								//現在地未満ならSouth側にいる扱い
								if (blockNowZm < blockNextWallCkZm) {
										if (mapChip.north > posNow.y) {
												// Stepping into a higher chip to the north or south
												// cancels the depth change but keeps any x change.
												nextZ = posNow.z;
										}
								} else if (blockNowZm > blockNextWallCkZm) {
										if (mapChip.south > posNow.y) {
												nextZ = posNow.z;
										}
								}
						} else if (blockNowZm < blockNextWallCkZm) {
								if (mapChip.north > posNow.y) 
										nextZ = posNow.z;
						}
						//斜めの壁でX方向へは動かないようにする
						bool isEastR = false;
						bool isWestR = false;
						bool isNorthR = false;
						bool isSouthR = false;
						if (blockNowX < blockNextWallCkX) isEastR = true;
						if (blockNowX > blockNextWallCkX) isWestR = true;
						if (blockNowZm < blockNextWallCkZm) isNorthR = true;
						if (blockNowZm > blockNextWallCkZm) isSouthR = true;
						// Crossing into a new chip on both axes is checked against the diagonal
						// neighbour's height, because the two orthogonal checks above can each
						// pass.
						if ((isEastR && isNorthR && mapChip.NEast > posNow.y) ||
								(isWestR && isNorthR && mapChip.NWest > posNow.y) ||
								(isEastR && isSouthR && mapChip.SEast > posNow.y) ||
								(isWestR && isSouthR && mapChip.SWest > posNow.y)) {
								// A higher corner to the north-east or north-west holds both axes;
								// otherwise a higher east or west chip holds only x, and a higher
								// north or south chip holds only z.
								if ((mapChip.NEast > posNow.y && posNow.x < nextX && posNow.z < nextZ) || 
										(mapChip.NWest > posNow.y && posNow.x > nextX && posNow.z < nextZ)) {
										nextX = posNow.x;
										nextZ = posNow.z;
								} else if ((mapChip.east > posNow.y && posNow.x < nextX) || 
										(mapChip.west > posNow.y && posNow.x > nextX)) {
										nextX = posNow.x;
								} else if ((mapChip.north > posNow.y && posNow.z < nextZ) || 
										(mapChip.south > posNow.y && posNow.z > nextZ)) {
										nextZ = posNow.z;
								} else if (mapChip.northEdge_f) {
										// Beside a north slope, x is moved onto the slope line of
										// the previous column: depth dot 2 gives num 4, so with
										// blockNextX 5, x becomes ((4×8)+4)×5 = 180.
										int num = (6 - (int)(ChangeDotScale (nextZ) / 5) % 8);
										if (posNow.y == heightWest || posNow.y < heightEast) 
												nextX = (((float)(blockNextX - 1) * 8) + num) * 5;
								}
						}
				}

		//ladder対応
		if(stateEnmActMv == Konst._K.enActMv.eam_ladder) {
			// On a ladder the position comes from the ladder target, overriding every correction
			// above.
			nextX = posLadderX;
			nextZ = posLadderZ;
		}

				//プレイヤーの画面外防止処理ここから

		if (blockNextX < 0) {
			// blockNextX was computed from the uncorrected candidate. A column left of the map
			// sets x to 0, and one beyond it sets x to xMax×40, for example 760 when xMax is 19.
			nextX = 0;
		} else if (blockNextX > xMax) {
			nextX = xMax * 5 * 8 ;
		}

				//プレイヤーの画面外防止処理ここまで

				bool hitFlag = false;
				// Any slope contact counts as a hit for the thrown-item bounce test below.
				if (nowChipEdge_f || nextChipEdge_f || chipEastEdge_f || chipWestEdge_f) {
						hitFlag = true;
				}
		
				bool wallFlag = false;
				// throwHitting_f is set elsewhere when a throw hits something. wallFlag is true
				// for the kinds IsEnemyPossessableItemKind accepts with these flags, and for every
				// concealed thrown type listed.
				if (refObj.itemRefDt[itemNo].throwHitting_f) {
						wallFlag = refObj.IsEnemyPossessableItemKind (refObj.itemRefDt[itemNo].itemTypeNo, true, true, true, false, false, false);
						switch (refObj.itemRefDt[itemNo].itemTypeNo) {
						case Konst._K.enItemName.ein_C_Shuriken:
						case Konst._K.enItemName.ein_C_Knife:
						case Konst._K.enItemName.ein_C_FireBottle:
						case Konst._K.enItemName.ein_C_Dynamite:
						case Konst._K.enItemName.ein_C_Grenade:
						case Konst._K.enItemName.ein_C_Aura:
								wallFlag = true;
								break;
						}
			// Breakable rock, container and box items shatter on a thrown hit. Their movement
			// state becomes jump so the break plays out, and includeObj_f releases any contents at
			// the same time.
			if(refObj.updateTime_f){
				switch(refObj.itemRefDt[itemNo].itemTypeNo){
				case Konst._K.enItemName.ein_X_Rock:
				case Konst._K.enItemName.ein_X_Container:
				case Konst._K.enItemName.ein_X_Box:
					posAddMove.x = 0;
					refObj.itemRefDt[itemNo].itemState = Konst._K.enItemState.eis_Explosion;
					//重なり避け
					refObj.itemRefDt[itemNo].itemIsoState = Konst._K.enItemIsolateState.eii_Etc2;
					if(includeObj_f){
						SetBrokenBoxDt();
					}
					stateEnmActMv = Konst._K.enActMv.eam_jump;
					// The explosion size is 128 for container and box and 64 for rock; both timers
					// are set to -1 so no bomb countdown runs.
					refObj.itemRefDt[itemNo].itemSize = 128;
					if(refObj.itemRefDt[itemNo].itemTypeNo == Konst._K.enItemName.ein_X_Rock){
						refObj.itemRefDt[itemNo].itemSize = 64;
					}

					refObj.itemRefDt[itemNo].bombExplosionTime_dc = -1;
					refObj.itemRefDt[itemNo].bombTwinkleTime = -1;
					animeFr_c = 0;
					animIndex = 0;
					sndObj.SetSEItem(refObj.itemRefDt[itemNo].itemTypeNo, Konst._K.enItemSESet.eis_hit);
					break;
				}
								// The hit flag is cleared only on a ticking update, so a hit
								// during paused time is still handled on the next ticking update.
								refObj.itemRefDt [itemNo].throwHitting_f = false;
						}
				}
				
				// The (int) cast truncates, so an x speed between -1 and 1, such as 0.8, counts as
				// stopped and skips the bounce test.
				if (refObj.updateTime_f && (int)posAddMove.x != 0 && refObj.itemRefDt [itemNo].itemState == Konst._K.enItemState.eis_Move) {
						// A moving thrown item reacts when x was blocked, a slope was touched, the
						// hit flag applies, or it reached the first or last column.
						if (nextX == posNow.x || hitFlag || wallFlag ||
								(blockNextX <= 0) || (blockNextX >= xMax)) {
								// Thrown projectile types stop and fall when wallFlag is set, and
								// otherwise are destroyed.
								if (refObj.itemRefDt [itemNo].itemTypeNo == Konst._K.enItemName.ein_C_Shuriken
									|| refObj.itemRefDt [itemNo].itemTypeNo == Konst._K.enItemName.ein_S_Boomerang
									|| refObj.itemRefDt [itemNo].itemTypeNo == Konst._K.enItemName.ein_C_Knife
									|| refObj.itemRefDt [itemNo].itemTypeNo == Konst._K.enItemName.ein_C_Aura
									|| refObj.itemRefDt [itemNo].itemTypeNo == Konst._K.enItemName.ein_C_FireBottle
									|| refObj.itemRefDt [itemNo].itemTypeNo == Konst._K.enItemName.ein_C_Dynamite
									|| refObj.itemRefDt [itemNo].itemTypeNo == Konst._K.enItemName.ein_C_Grenade) {
										if (wallFlag) {
												refObj.itemRefDt [itemNo].itemIsoState = Konst._K.enItemIsolateState.eii_Etc1;
												stateEnmActMv = Konst._K.enActMv.eam_jump;
												animeFr_c = 0;
												animIndex = 0;
												posAddMove.x = 0;
										} else {
												SetDestroyItem ();
										}
								} else {
										// Other items bounce back scaled by reflect_cef and switch
										// to Drop: a speed of 20 with reflect_cef 0.5 becomes -10.
										posAddMove.x = posAddMove.x * itemThrowPr.reflect_cef * -1;
										refObj.itemRefDt [itemNo].itemState = Konst._K.enItemState.eis_Drop;
										if (wallFlag) {
												// Dynamite and grenade of the E kind explode on a
												// wall-flagged hit instead of bouncing, with size 64
												// and both timers at -1.
												switch (refObj.itemRefDt [itemNo].itemTypeNo) {
														case Konst._K.enItemName.ein_E_Dynamite:
														case Konst._K.enItemName.ein_E_Grenade:
																posAddMove.x = 0;
																refObj.itemRefDt [itemNo].itemState = Konst._K.enItemState.eis_Explosion;
																refObj.itemRefDt [itemNo].itemIsoState = Konst._K.enItemIsolateState.eii_Etc2;
																stateEnmActMv = Konst._K.enActMv.eam_jump;
																refObj.itemRefDt [itemNo].itemSize = 64;
																refObj.itemRefDt [itemNo].bombExplosionTime_dc = -1;
																refObj.itemRefDt [itemNo].bombTwinkleTime = -1;
																animeFr_c = 0;
																animIndex = 0;
																break;
														}
												}
										}
								}
						}
		// The old x and the movement sign are kept so that StageMng.SetPosXOutOfWall can push
		// posNow.x out of a wall in the direction of travel.
		float posNowX = posNow.x;

						float posMoveX = nextX - posNow.x;
						float dirMove = 0;
						if (posMoveX != 0) {
								// dirMove is +1 or -1; it stays 0 when x did not change, and then
								// the wall push-out is skipped.
								dirMove = posMoveX / Mathf.Abs (posMoveX);
						}

		posNow.x = nextX;

		if(dirMove != 0)
		{
		stgMng.SetPosXOutOfWall(stateEnmActMv, ref posNow.x, posNow.y, posNow.z, dirMove, posNowX);
		}

						posNow.z = nextZ;
	}

	/// <summary>
	/// Adjusts nextX and nextZ on or next to slope (edge) chips. It compares the floor heights east
	/// and west of the candidate chip to tell which way the slope rises, then hands the axis that
	/// changed to SetEdgeEast or SetEdgeWest, which pull the candidate onto the slope line.
	/// </summary>
	void SetMoveOnEdge(bool nowChipEdge_f, bool nextChipEdge_f, bool chipEastEdge_f, bool chipWestEdge_f){
		//移動を計算
						int blockNowX = (Mathf.FloorToInt (ChangeDotScale (posNow.x) / 40));
						int blockNowZm = (Mathf.FloorToInt (ChangeDotScale (posNow.z) / 40));
						int blockNextX = (Mathf.FloorToInt (ChangeDotScale (nextX) / 40));
						int blockNextZm = (Mathf.FloorToInt (ChangeDotScale (nextZ) / 40));
						// Dot offsets 0–7 inside the candidate chip: nextX 175 is dot 35, and 35 %
						// 8 = 3.
						inChipX = (int)(ChangeDotScale (nextX) / 5) % 8;
						inChipZ = (int)(ChangeDotScale (nextZ) / 5) % 8;
						////東の床の位置を計算
						float heightEastTemp, heightWestTemp;
						int xMax = (stgMng.mapChipMax_X - 1);
						int zMax = (stgMng.mapChipMax_Z - 1);
						// A neighbour outside the map gets height 999 chips, so it always compares
						// as the higher side.
						if (blockNextX >= xMax) {
								heightEastTemp = 999;
						} else {
								heightEastTemp = stgMng.GetMapChipHeight ((int)blockNextX + 1, zMax - (int)blockNextZm);
						}

						// Chip heights are converted to world units as (height×8 + lowestFloor)×5:
						// height 2 with lowestFloor 1 gives 85.
						heightEast = ((heightEastTemp * 8) + stgMng.lowestFloor) * 5;
						if (blockNextX <= 0) {
								heightWestTemp = 999;
						} else {
								heightWestTemp = stgMng.GetMapChipHeight ((int)blockNextX - 1, zMax - (int)blockNextZm);
						}
						heightWest = ((heightWestTemp * 8) + stgMng.lowestFloor) * 5;
						bool noNowChipEdge = false;
						// Moving diagonally from a flat chip toward a slope chip on the east holds
						// x and lets only z continue.
						if (nowChipEdge_f == false && chipEastEdge_f) {
								noNowChipEdge = true;
						}
						if (noNowChipEdge && posNow.x != nextX && posNow.z != nextZ) {
								nextX = posNow.x;
						} else {
								// East side higher. The three sub-cases are a pure x move, a pure
								// z move, or a diagonal move.
								if ((heightEast > heightWest)) {
										if ((nextZ != posNow.z || nextX != posNow.x)) {
												if (nextZ == posNow.z && nextX != posNow.x) {
														// For a pure x move, the first slope correction
														// applies only while walking. When the item stays in
														// its column, the current depth chip is used;
														// otherwise the previous depth chip is used with dot
														// 7.
														if (stateEnmActMv == Konst._K.enActMv.eam_walk) {
																if (stgMng.GetMapChipProp (blockNextX, zMax - blockNextZm, Konst._K.enMapChipProp.emp_edge)) {
																		//壁を渡された際
																		SetEdgeEast (inChipX, inChipZ, blockNextX, blockNextZm, ref nextX, ref nextZ, false);
																} else if (stgMng.GetMapChipProp (blockNowX, zMax - blockNowZm, Konst._K.enMapChipProp.emp_edge)) {
																		//Z方向が変わる際端に行くと一時期変化しない場合行き過ぎの補正をかける(端）
																		if (blockNowX == blockNextX) {
																				SetEdgeEast (inChipX, inChipZ, blockNextX, blockNextZm, ref nextX, ref nextZ, false);
																		} else {
																				SetEdgeEast (inChipX, 7, blockNextX, blockNextZm - 1, ref nextX, ref nextZ, false);
																		}
																}
														}

														//超えたか超えてないかで壁にあたってるかの判定
														if (blockNextX < 0) {
																blockNextX = 0;
																nextX = blockNextX * 8 * 5;
														} else if (blockNextX > xMax) {
																blockNextX = xMax;
																nextX = blockNextX * 8 * 5;
														}

														if (stgMng.GetMapChipProp (blockNextX, zMax - blockNextZm, Konst._K.enMapChipProp.emp_edge) || stgMng.GetMapChipProp (blockNowX, zMax - blockNowZm, Konst._K.enMapChipProp.emp_edge)) {
																SetEdgeEast (inChipX, inChipZ, blockNextX, blockNextZm, ref nextX, ref nextZ, false);
														}
								
												} else if (nextZ != posNow.z && nextX == posNow.x) {
														if (stgMng.GetMapChipProp (blockNextX, zMax - blockNextZm, Konst._K.enMapChipProp.emp_edge)) {
																// For a pure z move the axes are swapped, so
																// SetEdgeEast corrects z as its main axis and x as
																// the secondary one.
																SetEdgeEast (inChipZ, inChipX, blockNextZm, blockNextX, ref nextZ, ref nextX, false);
														} else if (stgMng.GetMapChipProp (blockNowX, zMax - blockNowZm, Konst._K.enMapChipProp.emp_edge)) {
																if (blockNowZm == blockNextZm) {
																		SetEdgeEast (inChipZ, inChipX, blockNextZm, blockNextX, ref nextZ, ref nextX, false);
																} else {
																		SetEdgeEast (inChipZ, 7, blockNextZm, blockNextX - 1, ref nextZ, ref nextX, false);
																}
														}							
												} else {
														// For a diagonal move, x is reverted first and the
														// dot offset recomputed; SetEdgeEast then runs with
														// bothMv_f to snap both axes onto the slope.
														if (nextZ != posNow.z && nextX != posNow.x) {
																nextX = posNow.x;
																blockNextX = (Mathf.FloorToInt (ChangeDotScale (nextX) / 40));
																inChipX = (int)(ChangeDotScale (nextX) / 5) % 8;
												
														if (stgMng.GetMapChipProp (blockNextX, zMax - blockNextZm, Konst._K.enMapChipProp.emp_edge)) {
																		SetEdgeEast (inChipX, inChipZ, blockNextX, blockNextZm, ref nextX, ref nextZ, true);
														} else if (stgMng.GetMapChipProp (blockNowX, zMax - blockNowZm, Konst._K.enMapChipProp.emp_edge)) {
																if (blockNowZm == blockNextZm) {
																		SetEdgeEast (inChipX, inChipZ, blockNextX, blockNextZm, ref nextX, ref nextZ, true);
																} else {
																		SetEdgeEast (inChipX, 7, blockNextX, blockNextZm - 1, ref nextX, ref nextZ, true);
																}
														} else if ((inChipX + inChipZ) > 6) {
																		SetEdgeEast (inChipX, inChipZ, blockNextX, blockNextZm, ref nextX, ref nextZ, true);
														} else if (mapChip.eastEdge_f && mapChip.NEast > posNow.y) {
																		nextZ = posNow.z;
														}
												} else {  
														//上記以外（＝横か縦のどっちか停止）
														nextX = posNow.x;
												}
									}
								}
						}
						// West side higher: the same three cases, with SetEdgeWest mirroring the
						// east rules.
						if (heightEast < heightWest) {
								if (nextZ != posNow.z || nextX != posNow.x) {
										//東での座標とは真逆
										if (nextZ == posNow.z && nextX != posNow.x) {
												if (stgMng.GetMapChipProp (blockNextX, zMax - blockNextZm, Konst._K.enMapChipProp.emp_edge)) {
														SetEdgeWest (inChipX, inChipZ, blockNextX, blockNextZm, ref nextX, ref nextZ, false, false);
												} else if (stgMng.GetMapChipProp (blockNowX, zMax - blockNowZm, Konst._K.enMapChipProp.emp_edge)) {
														if (blockNowX == blockNextX) {
																SetEdgeWest (inChipX, inChipZ, blockNextX, blockNextZm, ref nextX, ref nextZ, false, false);
														} else if (blockNowX - 1 == blockNextX) {
																// Stepping one column west from a slope chip uses
																// dot 7 of the previous depth chip.
																int inChipNextZm = (int)blockNextZm - 1;
																inChipZ = 7;
																SetEdgeWest (inChipX, inChipZ, blockNextX, inChipNextZm, ref nextX, ref nextZ, false, false);
														} else {
																SetEdgeWest (inChipX, 7, blockNextX, blockNextZm + 1, ref nextX, ref nextZ, false, false);
														}
												}
										
										} else if (nextZ != posNow.z && nextX == posNow.x) {
												//West set
												if (stgMng.GetMapChipProp (blockNextX, zMax - blockNextZm, Konst._K.enMapChipProp.emp_edge)) {
														// zMv_f tells SetEdgeWest that z is the main axis,
														// which swaps which coordinate each height test
														// moves.
														SetEdgeWest (inChipX, inChipZ, blockNextX, blockNextZm, ref nextX, ref nextZ, true, false);
												} else if (stgMng.GetMapChipProp (blockNowX, zMax - blockNowZm, Konst._K.enMapChipProp.emp_edge)) {
														if (blockNowZm == blockNextZm) {
																SetEdgeWest (inChipX, inChipZ, blockNextX, blockNextZm, ref nextX, ref nextZ, true, false);
														} else {
																SetEdgeWest (inChipX, 7, blockNextX, blockNextZm + 1, ref nextX, ref nextZ, true, false);
														}
												}
										} else if (nextZ != posNow.z && nextX != posNow.x) {
												// For a diagonal move, x is reverted first, as in
												// the east branch, before the both-axes snap.
												nextX = posNow.x;
												blockNextX = (Mathf.FloorToInt (ChangeDotScale (nextX) / 40));
												inChipX = (int)(ChangeDotScale (nextX) / 5) % 8;
												if (stgMng.GetMapChipProp (blockNextX, zMax - blockNextZm, Konst._K.enMapChipProp.emp_edge)) {
														SetEdgeWest (inChipX, inChipZ, blockNextX, blockNextZm, ref nextX, ref nextZ, false, true);
												} else if (stgMng.GetMapChipProp (blockNowX, zMax - blockNowZm, Konst._K.enMapChipProp.emp_edge)) {
														if (blockNowZm == blockNextZm) {
																SetEdgeWest (inChipX, inChipZ, blockNextX, blockNextZm, ref nextX, ref nextZ, false, true);
														} else {
																SetEdgeWest (inChipX, 7, blockNextX, blockNextZm + 1, ref nextX, ref nextZ, false, true);
														}
												} else if ((inChipX + inChipZ) > 6) {
														SetEdgeWest (inChipX, inChipZ, blockNextX, blockNextZm, ref nextX, ref nextZ, false, true);
												} else if (mapChip.eastEdge_f && mapChip.NEast > posNow.y) {
														nextZ = posNow.z;
												}
									}else {
											nextX = posNow.x;
								}
					}
				}
						}
				}

	/// <summary>
	/// Keeps a candidate on the diagonal where dotA + dotB = 6. Example: a chip-3 A dot of 6 (nextA
	/// 150) with B dot 2 puts the diagonal at A dot 4, so num8 is 140. At the west height B moves
	/// to dot 0 of its chip, while below the east height A is pulled back to 140. The A/B roles let
	/// the caller pass x,z or z,x.
	/// </summary>
	void SetEdgeEast(int inChipA,int inChipB,float nextAm,float nextBm ,ref float nextA,ref float nextB ,bool bothMv_f)
	{
			int num6 = (6 - inChipB);
			int num7 = (6 - inChipA);
			float num8 = (nextAm * 8 + num6) * 5;
			float num9 = (nextBm * 8 + num7) * 5;
			// Single-axis moves are corrected only when the candidate has passed the diagonal in
			// the A direction (num8 < nextA).
			if(!bothMv_f){
					if (num8 < nextA) {
						if (posNow.y == heightWest) {
										nextB = num9;
						} else if (posNow.y < heightEast) {
										nextA = num8;
						}
					}
			}else{
				// Both axes moved: once the dot sum reaches 7, A snaps to the diagonal for the
				// current B dot. For example, dots 5 and 3 give A dot 3, while B keeps dot 3.
				int sumEdge = (inChipA + inChipB);
				if(sumEdge >= 7){
					int stgAssortNum=  (6 - inChipB);
					if(posNow.y == heightWest ||
						posNow.y < heightEast){
						nextA = (nextAm * 8 + stgAssortNum) * 5;
						nextB = (nextBm * 8 + inChipB) * 5;
					}
				}
			}
		}


	/// <summary>
	/// Mirror of SetEdgeEast for slopes that rise to the west, using the line where dotA = dotB +
	/// 1. Example: dots A 3 and B 4 give num9 5 and num10 2. At the east height B moves to dot 2,
	/// and below the west height A moves to dot 5. zMv_f swaps which axis each test writes.
	/// </summary>
	void SetEdgeWest (int inChipA, int inChipB, float nextAm, float nextBm, ref float nextA, ref float nextB, bool zMv_f, bool bothMv_f) {
				if (!bothMv_f) {
						int num9 = inChipB + 1;
						int num10 = inChipA - 1;
						if (!zMv_f) {
								if (posNow.y == heightEast && num10 < inChipB) {
										nextB = (nextBm * 8 + num10) * 5;
								} else if (posNow.y < heightWest) {
										nextA = (nextAm * 8 + num9) * 5;
								}		
						} else {
								if (posNow.y == heightEast && num10 < inChipB) {
										nextA =	(nextAm * 8 + num9) * 5;
								} else if (posNow.y < heightWest && num9 > inChipA) {
										nextB = (nextBm * 8 + num10) * 5;
								}
						}
				}else{
					// The both-axes branch uses the same snap as SetEdgeEast's bothMv_f branch.
					int sumEdge = (inChipA + inChipB);
					if(sumEdge >= 7){
						int stgAssortNum=  (6 - inChipB);
						if(posNow.y == heightWest ||
							posNow.y < heightEast){
							nextA = (nextAm * 8 + stgAssortNum) * 5;
							nextB = (nextBm * 8 + inChipB) * 5;
						}
					}
				}
		}
	#endregion
	#region ジャンプ
   //共通の動き
   void SetAttackState(int input, float dirX, float dirZ) {
		//地上攻撃
        if(
			this.stateEnmActMv == Konst._K.enActMv.eam_normal ||
			this.stateEnmActMv == Konst._K.enActMv.eam_walk ||
			(this.stateEnmActMv == Konst._K.enActMv.eam_punchA && animIndex == 2) ||
			(this.stateEnmActMv == Konst._K.enActMv.eam_punchB && animIndex == 2)||
			(this.stateEnmActMv == Konst._K.enActMv.eam_kick && animIndex == 2)
			)
        {
            // Ground attacks start from normal or walk, or chain from a punch or kick on animation
            // frame 2. Input 1 alternates between punchA and punchB.
            switch(input) {
                case 4:
                    this.stateEnmActMv = Konst._K.enActMv.eam_elbow;
                break;
                case 5:
                    this.stateEnmActMv = Konst._K.enActMv.eam_sobut;
                break;
                case 1:
                    if(this.stateEnmActMv != Konst._K.enActMv.eam_punchA) {
                        this.stateEnmActMv = Konst._K.enActMv.eam_punchA;
                    }else{
                        this.stateEnmActMv = Konst._K.enActMv.eam_punchB;
                    }
                break;
                case 2:
                    this.stateEnmActMv = Konst._K.enActMv.eam_kick;
                break;
            }
        }
        //空中の動き
        else if (this.stateEnmActMv == Konst._K.enActMv.eam_jump)
        {
			// In the air, only input 1 does anything; it turns a jump into a jump kick.
			if(input == 1)
			{
				this.stateEnmActMv = Konst._K.enActMv.eam_jkick;
            }
        }
        //Crouchの動き
        else if (this.stateEnmActMv == Konst._K.enActMv.eam_crouch)
        {
            // From crouch, input 1 gives tensatu and input 2 gives bakuma.
            switch(input) {
                case 1:
                    this.stateEnmActMv = Konst._K.enActMv.eam_tensatu;
                break;
                case 2:
                    this.stateEnmActMv = Konst._K.enActMv.eam_bakuma;
                break;
            }
        }
        //それ以外
        else
        {
            // Any other action maps input 3 to spinhead, 1 to elbow and 2 to sobut; other inputs
            // leave the action unchanged.
            switch(input) {
             case 3:
                    this.stateEnmActMv = Konst._K.enActMv.eam_spinhead;
                break;
            case 1:
					this.stateEnmActMv = Konst._K.enActMv.eam_elbow;
                break;
            case 2:
			this.stateEnmActMv = Konst._K.enActMv.eam_sobut;
                break;
            }
        }
    }

		/// <summary>
		/// Sets the fly-off motion after a hit: a sideways step of direction×30×updateTimeDelta×5
		/// (150 per update in the facing direction with a delta of 1) and an upward speed of 25.
		/// The height passes through unchanged.
		/// </summary>
		float GetflyData (float height) {
				posAddJump.x = 0;
				float deg1 = playerDir;
				float speed1 = 30;
				float time1 = 5 ;

				posAddJump.x = deg1 * speed1 * refObj.updateTimeDelta* 5 ;
				jumpVy = time1 * 5;
				return height;
		}

		/// <summary>
		/// Like FallDown, but it marks the fly damage action instead of the jump movement action.
		/// </summary>
		void FlyFallDown () {
				stateEnmActDm = Konst._K.enActDm.ead_fly1_f;
				jumpVy -= 11.75f * refObj.updateTimeDelta * 5;
		}
	#endregion
	#region アニメ処理
		/// <summary>
		/// Maps the shared item state to an animation state, steps the frame counter, and finishes
		/// one-shot animations. The finishing step can reset or destroy the item, and it sets the
		/// sprite last.
		/// </summary>
		void SetAnimeDt () {
				
				// Concealed thrown types always animate as Move, except that Etc1, their final
				// stage, is kept once reached.
				if(IsConcealItems(itemTypeNo)){
					//永続アニメ（Stay）に繋げない処理
					if(refObj.itemRefDt[itemNo].itemIsoState != Konst._K.enItemIsolateState.eii_Etc1){
						refObj.itemRefDt[itemNo].itemIsoState = Konst._K.enItemIsolateState.eii_Move;
					}
				}else{
				// Other items derive the animation state from the shared item state each update.
				switch(refObj.itemRefDt[itemNo].itemState){
				case Konst._K.enItemState.eis_Move:
				refObj.itemRefDt[itemNo].itemIsoState = Konst._K.enItemIsolateState.eii_Move;
										break;
				case Konst._K.enItemState.eis_Drop:
				refObj.itemRefDt[itemNo].itemIsoState = Konst._K.enItemIsolateState.eii_Drop;
						                        break;
				case Konst._K.enItemState.eis_Bound:
				// Breakable items shatter on their first bounce, much like a thrown hit. Here the
				// movement state becomes normal and no hit sound plays.
				if(refObj.IsBreakableItem(refObj.itemRefDt[itemNo].itemTypeNo)){
					posAddMove.x = 0;
					refObj.itemRefDt[itemNo].itemState = Konst._K.enItemState.eis_Explosion;
					//重なり避け
					refObj.itemRefDt[itemNo].itemIsoState = Konst._K.enItemIsolateState.eii_Etc2;
					if(includeObj_f){
						SetBrokenBoxDt();
					}
					stateEnmActMv = Konst._K.enActMv.eam_normal;
					refObj.itemRefDt[itemNo].itemSize = 128;
					if(refObj.itemRefDt[itemNo].itemTypeNo == Konst._K.enItemName.ein_X_Rock){
						refObj.itemRefDt[itemNo].itemSize = 64;
					}

					refObj.itemRefDt[itemNo].bombExplosionTime_dc = -1;
					refObj.itemRefDt[itemNo].bombTwinkleTime = -1;
					animeFr_c = 0;
					animIndex = 0;
				}else{
				refObj.itemRefDt[itemNo].itemIsoState = Konst._K.enItemIsolateState.eii_Drop;
				}
																				break;
				case Konst._K.enItemState.eis_StayCount:
				// A resting explosive switches to its Etc1 animation once the explosion timer
				// falls to the twinkle time or below.
				if(refObj.IsExplosiveItem(refObj.itemRefDt[itemNo].itemTypeNo) &&
						refObj.itemRefDt[itemNo].bombExplosionTime_dc <= refObj.itemRefDt[itemNo].bombTwinkleTime){
					refObj.itemRefDt[itemNo].itemIsoState = Konst._K.enItemIsolateState.eii_Etc1;
				}else{
					refObj.itemRefDt[itemNo].itemIsoState =  Konst._K.enItemIsolateState.eii_Stay;
				}
																				break;
				case Konst._K.enItemState.eis_Explosion:
				// An explosion keeps Etc3 once reached; otherwise it shows Etc2.
				if(refObj.itemRefDt[itemNo].itemIsoState != Konst._K.enItemIsolateState.eii_Etc3){
				refObj.itemRefDt[itemNo].itemIsoState = Konst._K.enItemIsolateState.eii_Etc2;
				}
				break;
				case Konst._K.enItemState.eis_Init:
				refObj.itemRefDt[itemNo].itemIsoState = Konst._K.enItemIsolateState.eii_Init;
																				break;
				default:
				refObj.itemRefDt[itemNo].itemIsoState = Konst._K.enItemIsolateState.eii_Stay;
																				break;
				}
				}
				int spNo = 0;
						int komaMax = 0;
			int returnHitNo =0;

			Konst._K.enItemIsolateState enAcc = refObj.itemRefDt[itemNo].itemIsoState;

		// An iso state of 0 is treated as Stay for the frame lookup.
		if ((int)enAcc == 0) {
			enAcc = Konst._K.enItemIsolateState.eii_Stay;
		}

			// Fills in the sprite index, this frame's length (komaMax) and a hit number for the
			// current state and frame.
			refObj.GetIsoItemAnimeDt(itemTypeNo,enAcc,animIndex,ref spNo,ref komaMax,ref returnHitNo);


				// Frames advance only on ticking updates, so paused time freezes the animation.
				if (refObj.updateTime_f) {
				animeFr_c ++;
	}

						if (animeFr_c >= komaMax) {
								if (refObj.updateTime_f) {
										animIndex ++;
										animeFr_c = 0;
								}
								// An animation loop is at most 8 frames; the next frame's data is
								// loaded only while the index is still below 8.
								if (animIndex < 8) {
			refObj.GetIsoItemAnimeDt(itemTypeNo,enAcc,animIndex,ref spNo,ref komaMax,ref returnHitNo);
								}

				// The loop ends after frame 7, or earlier when a frame length of 0 or less is
				// returned.
				if (animIndex >= 8 || (komaMax <= 0)) {
					animIndex = 0;
                    if ((refObj.itemRefDt[itemNo].itemState == Konst._K.enItemState.eis_Explosion)
						&& (itemTypeNo == Konst._K.enItemName.ein_E_FireBottle)) {
                            // An exploding fire bottle moves to the next iso state value at the
                            // end of each loop, which steps it through its explosion stages.
                            refObj.itemRefDt[itemNo].itemIsoState = refObj.itemRefDt[itemNo].itemIsoState + 1;
                    }
                    
                    // Smoke goes to Etc1 after its first loop.
                    if ((itemTypeNo == Konst._K.enItemName.ein_C_Smoke)) {
                       refObj.itemRefDt[itemNo].itemIsoState = Konst._K.enItemIsolateState.eii_Etc1;
					} 
					refObj.GetIsoItemAnimeDt(itemTypeNo,refObj.itemRefDt[itemNo].itemIsoState,animIndex,ref spNo ,ref komaMax ,ref returnHitNo);
					
					// One-shot explosions end here: dynamite, grenade, container, box and rock
					// after one loop, and the fire bottle once it reaches Etc4.
					if(refObj.itemRefDt [itemNo].itemState == Konst._K.enItemState.eis_Explosion){
					bool chkDerete_f = false;
					switch(itemTypeNo){
					case Konst._K.enItemName.ein_E_Dynamite:
					case Konst._K.enItemName.ein_E_Grenade:
					case Konst._K.enItemName.ein_X_Container:
					case Konst._K.enItemName.ein_X_Box:
					case Konst._K.enItemName.ein_X_Rock:
					chkDerete_f = true;
								break;
					case Konst._K.enItemName.ein_E_FireBottle:
							if(refObj.itemRefDt[itemNo].itemIsoState ==Konst._K.enItemIsolateState.eii_Etc4){
                    chkDerete_f = true;
							}
							break;
					}
					if(chkDerete_f){
									refObj.itemRefDt[itemNo].itemIsoState = Konst._K.enItemIsolateState.eii_Init;
									refObj.itemRefDt[itemNo].itemState = Konst._K.enItemState.eis_Init;
									refObj.itemRefDt[itemNo].itemSize = 32;
									Konst._K.enItemIsolateState enActd = Konst._K.enItemIsolateState.eii_Stay;
									refObj.GetIsoItemAnimeDt(itemTypeNo, enActd, animIndex, ref spNo, ref komaMax, ref returnHitNo);
									jumpVy = 0;
									stateEnmActMv = Konst._K.enActMv.eam_init;
									// Unity defers Destroy until the frame ends, so the rest of
									// this update still runs on the reset record.
									SetDestroyItem ();
						}
					} else if (IsConcealItems (itemTypeNo)
						&& refObj.itemRefDt[itemNo].itemIsoState == Konst._K.enItemIsolateState.eii_Etc1) {
							// A concealed thrown item that has finished its Etc1 loop is removed.
							SetDestroyItem ();
					}
				}
				}
				// spNo must index spriteDt; the lookups above decide which entry is shown.
				SpriteRenderer sPRender = this.GetComponent<SpriteRenderer> ();
				sPRender.sprite = spriteDt [spNo].sprite;
		}
		
		/// <summary>
		/// Frees the shared item number before the game object is destroyed.
		/// </summary>
		void SetDestroyItem(){
		refObj.SetDestroyItemNo (itemNo);
		Destroy (this.gameObject);
		}

        /// <summary>
        /// Reads the chip under posNow and its eight neighbours into mapChip and floorHeight, and
        /// copies the centre chip's flags and height into the shared item record.
        /// </summary>
        void GetFloorDt(){
            int xMax = stgMng.mapChipMax_X - 1;
            int zmMax = stgMng.mapChipMax_Z - 1;
            int mapX = Mathf.FloorToInt(ChangeDotScale(posNow.x) / 40);
            int mapZm = Mathf.FloorToInt(ChangeDotScale(posNow.z) / 40);
            // Outside the map the floor is 600 units (120 dots) below the lowest floor, so the
            // item falls, and the centre flags are cleared.
            if (mapX < 0 || mapZm < 0 || mapX > xMax || mapZm > zmMax) {
                floorHeight = (stgMng.lowestFloor * 5) - 600;
                mapChip.beam_f = false;
                mapChip.ladder_f = false;
                mapChip.edge_f = false;
            } else {
                //Center判定1
                floorHeight = (((stgMng.GetMapChipHeight(mapX, (zmMax - mapZm)) * 8) + stgMng.lowestFloor) * 5);
                // A chip height of 3 with lowestFloor 2 gives floorHeight (24+2)×5 = 130. The
                // beam, ladder and height values are copied into the shared record just below for
                // other code to read.
                mapChip.beam_f = stgMng.GetMapChipProp(mapX, zmMax - mapZm, Konst._K.enMapChipProp.emp_beam);
                mapChip.ladder_f = stgMng.GetMapChipProp(mapX, zmMax - mapZm, Konst._K.enMapChipProp.emp_ladder);
                mapChip.edge_f = stgMng.GetMapChipProp(mapX, zmMax - mapZm, Konst._K.enMapChipProp.emp_edge);

				//item ladder beam floor
				refObj.itemRefDt[itemNo].fl_Beam_f = mapChip.beam_f;
				refObj.itemRefDt[itemNo].fl_Ladder_f = mapChip.ladder_f;
				refObj.itemRefDt[itemNo].fl_Height = stgMng.GetMapChipHeight(mapX, zmMax - mapZm);

            }
            mapChip.center = floorHeight;

            // Row index of the current chip. Row minus 1 is the chip one step north (greater z),
            // and row plus 1 is one step south.
            int assortZmMax = (zmMax - mapZm);
            bool eastDelEdge_f = false;
	     	bool westDelEdge_f = false;
			bool southDelEdge_f = false;
			bool northDelEdge_f = false;
            //East判定1
            //東の床の位置を計算
            if (mapX + 1 <= xMax && mapX >= 0 && mapZm >= 0 && mapZm <= zmMax) {
                // Each neighbour inside the map gets its height and slope flag; one outside the
                // map gets height 4995, and its slope flag keeps the value from the last time it
                // was set.
                mapChip.east = (((stgMng.GetMapChipHeight(mapX + 1, assortZmMax) * 8) + stgMng.lowestFloor) * 5);
                mapChip.eastEdge_f = stgMng.GetMapChipProp(mapX + 1, assortZmMax, Konst._K.enMapChipProp.emp_edge);
                eastDelEdge_f = true;
            } else {
                mapChip.east = 4995;
            }
            //西の床の位置を計算
            if (mapX - 1 >= 0 && mapX <= xMax && mapZm >= 0 && mapZm <= zmMax) {
                mapChip.west = (((stgMng.GetMapChipHeight(mapX - 1, assortZmMax) * 8) + stgMng.lowestFloor) * 5);
                mapChip.westEdge_f = stgMng.GetMapChipProp(mapX - 1, assortZmMax, Konst._K.enMapChipProp.emp_edge);
                westDelEdge_f = true;
            } else {
                mapChip.west = 4995;
            }
            if (assortZmMax >= 0 && assortZmMax + 1 <= zmMax && mapX >= 0 && mapX <= xMax) {
                mapChip.south = (((stgMng.GetMapChipHeight((int)mapX, (int)(assortZmMax + 1)) * 8) + stgMng.lowestFloor) * 5);
                mapChip.southEdge_f = stgMng.GetMapChipProp(mapX, assortZmMax + 1, Konst._K.enMapChipProp.emp_edge);
                southDelEdge_f = true;
            } else {
                mapChip.south = 4995;
            }
            if (assortZmMax - 1 >= 0 && assortZmMax <= zmMax && mapX >= 0 && mapX <= xMax) {
                mapChip.north = (((stgMng.GetMapChipHeight(mapX, assortZmMax - 1) * 8) + stgMng.lowestFloor) * 5);
                mapChip.northEdge_f = stgMng.GetMapChipProp(mapX, assortZmMax - 1, Konst._K.enMapChipProp.emp_edge);
                northDelEdge_f = true;
            } else {
                mapChip.north = 4995;
            }
            //Center判定2
            mapChip.NEast = 4995;
            if (northDelEdge_f && eastDelEdge_f) {
                mapChip.NEast = (((stgMng.GetMapChipHeight(mapX + 1, (assortZmMax - 1)) * 8) + stgMng.lowestFloor) * 5);
            }
            mapChip.NWest = 4995;
            if (northDelEdge_f && westDelEdge_f) {
                mapChip.NWest = (((stgMng.GetMapChipHeight(mapX - 1, assortZmMax - 1) * 8) + stgMng.lowestFloor) * 5);
            }
            mapChip.SEast = 4995;
            if (southDelEdge_f && eastDelEdge_f) {
                mapChip.SEast = (((stgMng.GetMapChipHeight(mapX + 1, assortZmMax + 1) * 8) + stgMng.lowestFloor) * 5);
            }
            mapChip.SWest = 4995;
            if (southDelEdge_f && westDelEdge_f) {
                mapChip.SWest = (((stgMng.GetMapChipHeight(mapX - 1, assortZmMax + 1) * 8) + stgMng.lowestFloor) * 5);
            }
            // From here on inChipX and inChipZ hold chip indices, replacing the dot offsets
            // SetMoveOnEdge may have stored.
            inChipX = mapX;
            inChipZ = mapZm;
        }
		
	#endregion
	#region 憑依
	/// <summary>
	/// Places a held item on its holder. It takes the sprite and offsets from the holder type's
	/// pose tables, mirrors the item to match the holder's facing, and draws it one sorting step
	/// above the holder. flipDir is returned to the caller.
	/// </summary>
	void SetPossessedItemPos(int possessorNo,ref float animeYAdd,ref float flipDir)
	{
		// For the kinds selected by these flags, nothing happens unless IsLiftDtLItems reports
		// lift data for the item.
		if(refObj.IsEnemyPossessableItemKind(itemTypeNo,false,false,false,false,true,true)){
			if(!refObj.IsLiftDtLItems(itemNo)){
				return;
			}
		}

		// The position comes from the holder; posReal.z is updated too so the sorting order
		// follows the holder.
		refObj.SetItemPosFromPossessor(possessorNo,ref posNow.x,ref posNow.y,ref posNow.z);
		posReal.z = posNow.z;

		int spNo = 0;
		int rev = 0;
		Konst._K.enItemEquippingActMv itemMvPos;
		int possessorState = (int)refObj.GetPossessorState(itemNo);

		RefereeObj.PersonRefDt inItemPerson = refObj.personRefDt[possessorNo];
		Konst._K.enActMv personState;
		Konst._K.enEnemyTypeNo enemyType =inItemPerson.charTypeNo;
		// Players (by character type or 1P/2P person type) expose their action through plyObj,
		// while enemies expose it through enmObj.
		if((enemyType == Konst._K.enEnemyTypeNo.eet_ply) ||
			(inItemPerson.personTypeNo == Konst._K.enPersonTypeNo.ept_1P) ||
			(inItemPerson.personTypeNo == Konst._K.enPersonTypeNo.ept_2P)) {
				personState = inItemPerson.plyObj.stateActMv;
		}else{
			personState = inItemPerson.enmObj.stateEnmActMv;
		}

		// Holder actions 29 through 31 take attack-pose data for the holder's current frame; every
		// other action goes through the equipping-mode lookup below.
		if((int)personState >= 29 && (int)personState <=31){
				int addX =0,addY =0,spNoL =0,spNoW =0,spNoWA =0,spNoJ =0;
				int possPersonAnmNo;
				if(IsPossessedByPlayer(possessorNo)){
					possPersonAnmNo = inItemPerson.plyObj.animIndex;
				}else{
					possPersonAnmNo = inItemPerson.enmObj.animIndex;
				}
				// Each enemy type has its own animation object on refObj, and item types are
				// passed as zero-based indices (itemTypeNo - 1).
				switch(enemyType){
				case Konst._K.enEnemyTypeNo.eet_Wil:
					refObj.anmE01Wil.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
					break;
				case Konst._K.enEnemyTypeNo.eet_Row:
					refObj.anmE02Row.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Lin:
					refObj.anmE03Ldn.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_LinM:
					refObj.anmE04Ldm.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Abo:
					refObj.anmE05Abo.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Jef:
					refObj.anmE06Jff.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Bru:
					refObj.anmE07Brn.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Chi:
					refObj.anmE08Chn.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Mas:
					refObj.anmE09Msn.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Cod:
					refObj.anmE10Cdy.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Jak:
					refObj.anmE11Jak.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Cas:
					refObj.anmE12Csy.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Sha:
					refObj.anmE13Snn.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Ash:
					refObj.anmE14Asd.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Yam:
					refObj.anmE15Ymz.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Soe:
					refObj.anmE16Sen.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Ayu:
					refObj.anmE17Aym.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Kod:
					refObj.anmE18Kdn.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Ex01:
					refObj.anmE19Ex01.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Ex02:
					refObj.anmE20Ex02.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Ex03:
					refObj.anmE21Ex03.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Ex04:
					refObj.anmE22Ex04.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Ex05:
					refObj.anmE23Ex05.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Ex06:
					refObj.anmE24Ex06.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Ex07:
					refObj.anmE25Ex07.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Ex08:
					refObj.anmE26Ex08.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Ex09:
					refObj.anmE27Ex09.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Ex10:
					refObj.anmE28Ex10.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Ex11:
					refObj.anmE29Ex11.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				case Konst._K.enEnemyTypeNo.eet_Ex12:
					refObj.anmE30Ex12.GetItemPossAtDt((int)itemTypeNo - 1, possPersonAnmNo ,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
						// Types not listed fall back to the player table and the plyObj frame
						// index.
						default:
				refObj.anmPl.GetItemPossAtDt((int)itemTypeNo - 1, inItemPerson.plyObj.animIndex,ref spNo ,ref leftToCenter ,ref animeYAdd ,ref rev ,ref addX ,ref addY ,ref spNoL ,ref spNoW ,ref spNoWA ,ref spNoJ );
						break;
				}
		}else{
						// Carry actions reuse the normal and walk poses, and unlisted actions use
						// the normal pose.
						switch(personState) {
						case Konst._K.enActMv.eam_normal:itemMvPos = Konst._K.enItemEquippingActMv.ieaM_normal;
							break;
						case Konst._K.enActMv.eam_walk:itemMvPos = Konst._K.enItemEquippingActMv.ieaM_walk;
							break;
						case Konst._K.enActMv.eam_jump:itemMvPos = Konst._K.enItemEquippingActMv.ieaM_jump;
							break;
						case Konst._K.enActMv.eam_crouch:itemMvPos = Konst._K.enItemEquippingActMv.ieaM_crouch;
							break;
						case Konst._K.enActMv.eam_kick:itemMvPos = Konst._K.enItemEquippingActMv.ieaM_kick;
							break;
						case Konst._K.enActMv.eam_ladder:itemMvPos = Konst._K.enItemEquippingActMv.ieaM_ladder;
							break;
						case Konst._K.enActMv.eam_jkick:itemMvPos = Konst._K.enItemEquippingActMv.ieaM_jkick;
							break;
						case Konst._K.enActMv.eam_finB:itemMvPos = Konst._K.enItemEquippingActMv.ieaM_finB;
							break;
						case Konst._K.enActMv.eam_carryNormal:itemMvPos = Konst._K.enItemEquippingActMv.ieaM_normal;
							break;
						case Konst._K.enActMv.eam_carryWalk:itemMvPos = Konst._K.enItemEquippingActMv.ieaM_walk;
							break;
						default:itemMvPos = Konst._K.enItemEquippingActMv.ieaM_normal;
							break;
					}
					int possPersonAnmNo;
					if(IsPossessedByPlayer(possessorNo)){
						possPersonAnmNo = inItemPerson.plyObj.animIndex;
					}else{
						possPersonAnmNo = inItemPerson.enmObj.animIndex;
					}
		GetPossItemMvDmPos(
			enemyType,
			itemTypeNo,
			itemMvPos,
			Konst._K.enItemEquippingActDm.ieaD_MAX,
			possPersonAnmNo,
			ref spNo,
			ref leftToCenter,
			ref animeYAdd,
			ref rev
		);
				}
			Sprite spriteSt = spriteDt [spNo].sprite;
			SpriteRenderer spRender = this.GetComponent<SpriteRenderer> ();
			spRender.sprite = spriteSt;

				// The holder's frame offset raises the drawn y by animeYAdd dots above the
				// depth-folded height.
				posDisp.y = posNow.y + posNow.z + (animeYAdd * 5);
					 
    	flipDir = 1;
		float revFoundPerson;
		float revPerson;

		//所持者の向きを取得
		int pPersonSortNo;
		// The sign of the holder's x scale gives its facing; the raw scale is kept for the flipDir
		// test.
		if(IsPossessedByPlayer(possessorNo)){
			revFoundPerson = inItemPerson.plyObj.transform.localScale.x
			/ Mathf.Abs(inItemPerson.plyObj.transform.localScale.x);
			revPerson = inItemPerson.plyObj.transform.localScale.x;
			pPersonSortNo = inItemPerson.plyObj.GetComponent<SpriteRenderer>().sortingOrder +1;
		}else{
			revFoundPerson = inItemPerson.enmObj.transform.localScale.x
								  / Mathf.Abs(inItemPerson.enmObj.transform.localScale.x);
			revPerson = inItemPerson.enmObj.transform.localScale.x;
			pPersonSortNo = inItemPerson.enmObj.GetComponent<SpriteRenderer>().sortingOrder+1;
		}
		// The sign of the item's own cached scale, compared with the holder's facing to decide
		// whether to mirror.
		float revThis = this.scale.x / Mathf.Abs (this.scale.x);

		// rev 4 hides the item by zeroing its x scale; a scale restored from 0 starts facing
		// right.
		if (rev == 4) {
			this.scale.x = 0;
		} else {
			if (this.scale.x == 0) {
				this.scale.x = 1;
								revThis = 1;
			}
			// rev 1 draws the item reversed against the holder. The centre is mirrored within the
			// item width: size 32 with leftToCenter 10 becomes 22.
			if (rev == 1) {
				//左右反転
							leftToCenter = GetItemSize(itemTypeNo) - leftToCenter;
				if (revPerson > 0) {
					flipDir = flipDir * -1;
				}
								if (revFoundPerson == revThis) {
									this.scale.x = this.scale.x * -1;
					}
			} else {
				// Without reversal the item simply faces the way the holder faces.
				if (revPerson < 0)flipDir = -1;
					if (revFoundPerson != revThis) {
							this.scale.x = this.scale.x * -1;
					}
			}
		}
	// The sprite is shifted by its centre: leftToCenter 10 with flipDir 1 puts it 50 units left of
	// the holder's x.
	posDisp.x = posNow.x - (leftToCenter * 5 * flipDir);
    GetComponent<SpriteRenderer>().sortingOrder = pPersonSortNo;

		posDisp.z = 0;
	}
	/// <summary>
	/// True only when the person at this index is typed 1P or 2P.
	/// </summary>
	bool IsPossessedByPlayer(int possessorNo){
		bool returnState = false;
    	Konst._K.enPersonTypeNo personTypeNo = refObj.personRefDt[possessorNo].personTypeNo;
		if(personTypeNo == Konst._K.enPersonTypeNo.ept_1P ||
			personTypeNo == Konst._K.enPersonTypeNo.ept_2P){

			returnState = true;
		}
		return returnState;
	}
	#endregion

	/// <summary>
	/// Rebuilds the two attack and two damage rectangles from columns 3–18 of the current animePr
	/// row, with y measured from the depth-folded height.
	/// </summary>
	void SetRectPlayerMv (float flip,float posNowYZ) {
				float rectX = 0;
				float rectY = 0;
				float rectWidth = 0;
				float rectHeight = 0;

				SetRects (posNow.x, posNowYZ, flip, ref rectX, ref rectY, ref rectWidth, ref rectHeight, animePr [animIndex, 3], animePr [animIndex, 4], animePr [animIndex, 5], animePr [animIndex, 6]);

				//Rect2D at1;
				rectAt1.x = rectX;
				rectAt1.y = rectY;
				rectAt1.width = rectWidth;
				rectAt1.height = rectHeight;

				SetRects (posNow.x, posNowYZ, flip, ref rectX, ref rectY, ref rectWidth, ref rectHeight, animePr [animIndex, 7], animePr [animIndex, 8], animePr [animIndex, 9], animePr [animIndex, 10]);

				//Rect2D at2;
				rectAt2.x = rectX;
				rectAt2.y = rectY;
				rectAt2.width = rectWidth;
				rectAt2.height = rectHeight;
		
		SetRects (posNow.x, posNowYZ, flip, ref rectX, ref rectY, ref rectWidth, ref rectHeight, animePr [animIndex, 11], animePr [animIndex, 12], animePr [animIndex, 13], animePr [animIndex, 14]);

				//Rect2D dm1;
				rectDm1.x = rectX;
				rectDm1.y = rectY;
				rectDm1.width = rectWidth;
				rectDm1.height = rectHeight;

				SetRects (posNow.x, posNowYZ, flip, ref rectX, ref rectY, ref rectWidth, ref rectHeight, animePr [animIndex, 15], animePr [animIndex, 16], animePr [animIndex, 17], animePr [animIndex, 18]);

				//Rect2D dm2;
				rectDm2.x = rectX;
				rectDm2.y = rectY;
				rectDm2.width = rectWidth;
				rectDm2.height = rectHeight;
	}

		/// <summary>
		/// Converts a dot-based box to world units and mirrors it about nowPosX when facing left.
		/// inPosX 4 and width 10 at x 100 give x 120 and width 50; flipped, x becomes 100 − (50 +
		/// 20) = 30, so the box spans 30–80.
		/// </summary>
		void SetRects (float nowPosX, float nowPosYZ, float flip, ref float outPosX, ref float outPosY, ref float outWidth, ref float outHeight, int inPosX, int inPosY, int inWidth, int inHeight) {
				outPosX = inPosX * 5 + nowPosX;
				outPosY = inPosY * 5 + nowPosYZ;
				outWidth = inWidth * 5;
				outHeight = inHeight * 5;
				if (flip < 0) {
						outPosX = nowPosX - (outWidth + inPosX * 5);
				}
		}

		/// <summary>
		/// Tests the player's two attack rectangles against this item's collision box. A rectangle
		/// with width 0 counts as inactive.
		/// </summary>
		bool CheckHitDamageFromAttack () {
				bool hit_f = false;
				bool at1Hit_f = false;
				bool at2Hit_f = false;
				bool at1HitEdge_f = false;
				bool at2HitEdge_f = false;

				// The player is looked up by object name each call, so an object named
				// "PlayerSprite" with a Base00Player must exist.
				Base00Player plScript = GameObject.Find ("PlayerSprite").GetComponent<Base00Player>();

				float at1X = plScript.rectAt1.x;
				float at1Y = plScript.rectAt1.y;
				float at1W = plScript.rectAt1.width;
				float at1H = plScript.rectAt1.height;
				float atZm = plScript.glbPos.z;

				if(at1W == 0){
				at1Hit_f = false;
				at1HitEdge_f = false;
				}else{
				at1Hit_f = CheckRects (at1X, at1Y, atZm, at1W, at1H, coRectX, coRectY, posNow.z, coRectW, coRectH);
				at1HitEdge_f = CheckRects (at1X, at1Y, atZm, at1W, at1H, coRectX, coRectY, posNow.z, coRectW, coRectH);
				}
				
				float at2X = plScript.rectAt2.x;
				float at2Y = plScript.rectAt2.y;
				float at2W = plScript.rectAt2.width;
				float at2H = plScript.rectAt2.height;
				if(at2W == 0){
				at2Hit_f = false;
				at2HitEdge_f = false;
				}else{
				at2Hit_f = CheckRects (at2X, at2Y, atZm, at2W, at2H, coRectX, coRectY, posNow.z, coRectW, coRectH);
				at2HitEdge_f = CheckRects (at2X, at2Y, atZm, at2W, at2H, coRectX, coRectY, posNow.z, coRectW, coRectH);
				}

				if (at1Hit_f || at2Hit_f || at1HitEdge_f || at2HitEdge_f) {
						hit_f = true;
				}

				return hit_f;
		}

		//当たり判定チェック用メソッド
		bool CheckRects (float aPosX, float aPosY, float aPosZ, float aWidth, float aHeight, float bPosX, float bPosY, float bPosZ, float bWidth, float bHeight) {
				bool hit_f = false;
				// Both depths get a fixed extent of 20 units starting 10 below their z, so items
				// at nearby depths can still overlap.
				float aPosZm = aPosZ - 10;
				float bPosZm = bPosZ - 10;
				bool tmpX = refObj.CheckRect (aPosX, aWidth, bPosX, bWidth);
				bool tmpY = refObj.CheckRect (aPosY, aHeight, bPosY, bHeight);
				bool tmpZm = refObj.CheckRect (aPosZm, 20, bPosZm, 20);

				if (tmpX && tmpY && tmpZm) {
						hit_f = true;
				}
				return hit_f;
		}

		/// <summary>
		/// Sets up a dropped item once: it takes its release position from RefereeObj, marks the
		/// shared state as initialised, and places the item at the holder's depth minus 5 so it
		/// sorts just in front of the holder.
		/// </summary>
		void SetItemDropDt	(ref float releaseAddX,ref float releaseAddY,ref float animeYAddInKomaDt,ref float animeYAdd,ref float flipDir,ref float _scale) {  
				int spNo = 1;
				int rev = 0;
				// Runs only until SetItemStateInit marks the record, so the setup happens on the
				// first update after the drop.
				if(refObj.itemRefDt[itemNo].itemStateInit_f == false){
						Konst._K.enItemIsolateState enAct = Konst._K.enItemIsolateState.eii_Drop;
		
					refObj.GetIsoItemAnimeDt(itemTypeNo,enAct,animIndex,ref spNo ,ref aniKomaMax ,ref rev);

						Sprite spriteSt = spriteDt [spNo].sprite;
						SpriteRenderer spRender = this.GetComponent<SpriteRenderer> ();
						spRender.sprite = spriteSt;

					//1ch.rev:horizonnal-flip flag
					refObj.itemRefDt[itemNo].releasedFlipX_f = false;

							//横反転
							if (rev == 1) {
									// rev 1 mirrors the item through the caller's scale, and the
									// flag records this for the centring step below.
									rev = 0;
									_scale = _scale * -1;
									refObj.itemRefDt[itemNo].releasedFlipX_f = true;
							}
							// Uses the previous leftToCenter; the value from the new sprite is
							// loaded afterwards.
							releaseAddX = leftToCenter * 5 * flipDir;
							releaseAddY = releaseAddY * 5 ;

							float zRate = 1;
					refObj.SetIsolatingItemPos (itemNo, ref posNow.x, ref posNow.y, ref posNow.z, ref zRate, 0);
							refObj.SetItemStateInit (itemNo);
							animeYAdd = 0;
							animeYAddInKomaDt = spriteDt [spNo].bottom;
							if(animeYAddInKomaDt != 0) {
									animeYAdd = animeYAddInKomaDt;
							}
							GetFloorDt ();
							// The carried height includes the sprite's bottom offset: bottom 4
							// adds (14-4)×5 = 50.
							posReal.y = posNow.y + (14 - spriteDt [spNo].bottom) * 5;
							int score =refObj.itemRefDt[itemNo].possessorNo;
							// A valid possessor index places the item 5 units in front of the
							// holder's depth.
							if(score >= 0){
									if(IsPossessedByPlayer(score)){
											posReal.z = refObj.personRefDt[score].plyObj.glbPos.z - 5;
									}else{
											posReal.z = refObj.personRefDt[score].enmObj.posNow.z - 5;
									}
							}
							jumpVy = 0;	
							stateEnmActMv = Konst._K.enActMv.eam_jump;

						leftToCenter = spriteDt [spNo].centerX;

						//左右判定の場合リリースに入ってくるのでpersonの位置は不要
					float revItem = 1;
					if(refObj.itemRefDt[itemNo].releasedFlipX_f){
						refObj.itemRefDt[itemNo].releasedFlipX_f = false;
						revItem  = -1;
					}
					// Centres the sprite by half the item size: size 32 facing right puts it 80
					// units left of x, and the recorded flip reverses the direction.
					posDisp.x = posNow.x - (revItem * 5 * flipDir * refObj.itemRefDt[itemNo].itemSize /2);
					posReal.x = posNow.x;
						posDisp.y =
							posNow.y + posNow.z +
							((refObj.itemRefDt [itemNo].throwingPosInitY + 14 - spriteDt [spNo].bottom ) * 5) 
									;
									// posNow.y is rebuilt from the display height so height and
									// depth stay consistent; throwingPosInitY 10 with bottom 4
									// raises it by 100.
									posNow.y = (posDisp.y - posNow.z);
									posReal.y = posNow.y;
			}
		}
		
	/// <summary>
	/// Sets up a thrown item. Like SetItemDropDt, it takes the release position and centring, but
	/// it also loads the throw speeds and deceleration and plays the swing sound.
	/// </summary>
	void SetItemMoveDt(ref float releaseAddX,ref float releaseAddY,ref float animeYAddInKomaDt,ref float animeYAdd,ref float flipDir,ref float _scale) {  

			int spNo = 1;
		int rev = 0;

			// The full setup runs when the record is not yet initialised, or once more after
			// online init until onlineSetItemData_f is set.
			if(!refObj.itemRefDt[itemNo].itemStateInit_f 
				|| (onlineInit_f && !onlineSetItemData_f)
				){
				// It runs only on ticking updates, unless networking is active.
				if(refObj.updateTime_f || InputReceiver.Instance.isNetworking){
				Konst._K.enItemIsolateState enAct = Konst._K.enItemIsolateState.eii_Move;
				refObj.GetIsoItemAnimeDt(itemTypeNo,enAct,animIndex,ref spNo ,ref aniKomaMax ,ref rev);

					Sprite spriteSt = spriteDt [spNo].sprite;
					SpriteRenderer spRender = this.GetComponent<SpriteRenderer> ();
					spRender.sprite = spriteSt;
					//1ch.rev:horizonnal-flip flag
					refObj.itemRefDt[itemNo].releasedFlipX_f = false;
					if (rev == 1) {
					    rev = 0;
					    _scale = _scale * -1;
					    refObj.itemRefDt[itemNo].releasedFlipX_f = true;
			}                         
			releaseAddX = leftToCenter * 5 * flipDir;
			releaseAddY = releaseAddY * 5 ;

			float zRate = 1;
					refObj.SetIsolatingItemPos (itemNo,ref posNow.x ,ref posNow.y ,ref posNow.z , ref zRate, 0);
					if(IsConcealItems(itemTypeNo)){
					// Concealed thrown types store their release height in dots, so it is scaled
					// to world units here.
					posNow.y = posNow.y * 5;
					}
					refObj.SetItemStateInit (itemNo);
			sndObj.SetSEItem(refObj.itemRefDt[itemNo].itemTypeNo, Konst._K.enItemSESet.eis_swing);
					animeYAdd = 0;
					animeYAddInKomaDt = spriteDt [spNo].bottom;
					if(animeYAddInKomaDt != 0) {
							animeYAdd = animeYAddInKomaDt;
					}
							GetFloorDt ();
							posReal.y = posNow.y + (14 - spriteDt [spNo].bottom) * 5;
							int score =refObj.itemRefDt[itemNo].possessorNo;
							if(score >= 0){
									if(IsPossessedByPlayer(score)){
											posReal.z = refObj.personRefDt[score].plyObj.glbPos.z - 5;
									}else{
											posReal.z = refObj.personRefDt[score].enmObj.posNow.z - 5;
									}
							}
					stateEnmActMv = Konst._K.enActMv.eam_jump;

			leftToCenter = spriteDt [spNo].centerX;

			//左右判定の場合リリースに入ってくるのでpersonの位置は不要
		float revItem = 1;
		if(refObj.itemRefDt[itemNo].releasedFlipX_f){
			refObj.itemRefDt[itemNo].releasedFlipX_f = false;
			revItem  = -1;
		}
					// Throw speeds from the shared record are converted to world units (×5); the
					// deceleration is used as stored.
					jumpVy = refObj.itemRefDt[itemNo].throwingSpdY * 5;
					posAddMove.x = refObj.itemRefDt[itemNo].throwingSpdX * 5;
					posDecelMove = refObj.itemRefDt[itemNo].throwingDclX;
		posDisp.x = posNow.x - (revItem * 5 * flipDir * refObj.itemRefDt[itemNo].itemSize /2);
		posReal.x = posNow.x;
					posDisp.y = posNow.y + posNow.z +
							((refObj.itemRefDt [itemNo].throwingPosInitY + 14 - spriteDt [spNo].bottom ) * 5)
							;
					posNow.y = (posDisp.y - posNow.z);
					posReal.y = posNow.y;
			onlineSetItemData_f = true;
					return;
				}
		}
				// On updates where time is not advancing, only the position and sprite are set.
				// SetItemStateInit is not called, so the full setup still runs on the next ticking
				// update.
				if(!refObj.itemRefDt[itemNo].itemStateInit_f && refObj.updateTime_f == false){
					Konst._K.enItemIsolateState enAct = Konst._K.enItemIsolateState.eii_Move;
						refObj.GetIsoItemAnimeDt(itemTypeNo,enAct,animIndex,ref spNo ,ref aniKomaMax ,ref rev);

					Sprite spriteSt = spriteDt [spNo].sprite;
					SpriteRenderer spRender = this.GetComponent<SpriteRenderer> ();
					spRender.sprite = spriteSt;
					//1ch.rev:horizonnal-flip flag
					refObj.itemRefDt[itemNo].releasedFlipX_f = false;

					//横反転
							if (rev == 1) {
									rev = 0;
									_scale = _scale * -1;
									refObj.itemRefDt[itemNo].releasedFlipX_f = true;
							}
							releaseAddX = leftToCenter * 5 * flipDir;
						releaseAddY = releaseAddY * 5 ;
						float zRate = 1;
						refObj.SetIsolatingItemPos (itemNo,ref posNow.x ,ref posNow.y ,ref posNow.z , ref zRate, 0);
							if(IsConcealItems(itemTypeNo)){
							posNow.y = posNow.y * 5;
							}
							animeYAdd = 0;
							animeYAddInKomaDt = spriteDt [spNo].bottom;
							if(animeYAddInKomaDt != 0) {
									animeYAdd = animeYAddInKomaDt;
							}
							posReal.y = posNow.y + (14 - spriteDt [spNo].bottom) * 5;
							int score =refObj.itemRefDt[itemNo].possessorNo;
							if(score >= 0){
									if(IsPossessedByPlayer(score)){
											posReal.z = refObj.personRefDt[score].plyObj.glbPos.z - 5;
									}else{
											posReal.z = refObj.personRefDt[score].enmObj.posNow.z - 5;
									}
							}
									leftToCenter = spriteDt [spNo].centerX;
							//左右判定の場合リリースに入ってくるのでpersonの位置は不要
					float revItem = 1;
					if(refObj.itemRefDt[itemNo].releasedFlipX_f){
						refObj.itemRefDt[itemNo].releasedFlipX_f = false;
						revItem  = -1;
					}
					posDisp.x = posNow.x - (revItem * 5 * flipDir * refObj.itemRefDt[itemNo].itemSize /2);
					posReal.x = posNow.x;
							posDisp.y =
									posNow.y + posNow.z +
									((refObj.itemRefDt [itemNo].throwingPosInitY + 14 - spriteDt [spNo].bottom ) * 5) 
									;
							posNow.y = (posDisp.y - posNow.z);
							posReal.y = posNow.y;
				}
	}

		#region Unityイベント
	/// <summary>
	/// Sets starting states, seeds the positions from the transform, and caches the scene's
	/// referee, stage and sound objects. Those objects are found by name, so they must exist in the
	/// scene.
	/// </summary>
	void Awake () {
		if (isAwake) {
			return;
		}

		isAwake = true;
		stateEnmActMv = Konst._K.enActMv.eam_init;
		stateEnmActMvPast = Konst._K.enActMv.eam_init;
		stateEnmActDmPast = Konst._K.enActDm.ead_normal;
		actDam_f = false;
		InitPosData ();
		refObj = GameObject.Find ("RefereeObject").GetComponent<RefereeObj>();
		stgMng = GameObject.Find("Stage").GetComponent<StageMng>();
		// The stage sequence comes from the loaded scene's name unless the stage debug setting
		// overrides it below.
		stgNo = stgMng.GetStageSeqNo(Application.loadedLevelName);
		sndObj = GameObject.Find("SoundObjects").GetComponent<SoundPlayer>();
		//単独ステージテスト用
		if(stgMng.stgDebug_f){
			stgNo = stgMng.debugStg;
		}

		InitAnimeDtEnm();
		sameTecHit_f = false;
		
		// All eight content slots start empty (id -1) whether or not the item is a container.
		includeDt = new IncludeBox[8];
		for (int i = 0; i < 8; i++) {
		includeDt [i] = new IncludeBox ();
				includeDt [i].id = -1;
				includeDt [i].item_f = false;
		}
	}
	
	/// <summary>
	/// Registers the item with RefereeObj and obtains itemNo. Thrown (concealed) types also get
	/// their direction, attack side and throwing data here. On a networked session the item is
	/// added to NetworkManager.
	/// </summary>
	void Start () {
			if (isStart) {
				return;
			}

			isStart = true;
			jumpVy = 0;
			animIndex = 0;
			UpdatePrePosData ();
			// posReal.y is rescaled after the copy, so posNow.y differs until the first update
			// reloads posNow from posReal.
			posReal.y = this.transform.position.y * 5;
			stateEnmActMv = Konst._K.enActMv.eam_normal;
			itemState = Konst._K.enItemState.eis_Stay;

			//投げられたアイテムの場合はステートを変更する
			if(IsConcealItems(itemTypeNo)){
				// Concealed types start already thrown, in the jump movement state with the Move
				// item state.
				stateEnmActMv = Konst._K.enActMv.eam_jump;
				itemState = Konst._K.enItemState.eis_Move;
			}

			//開始時
			SetNewAnimeMvDt (stateEnmActMv);
			SetAnimeDt ();

			// Only thrown types register with a possessor; all others pass -1.
			int postPossessorNo = -1;
			if(IsConcealItems(itemTypeNo)){
				 postPossessorNo = possessorNo;
			}
			Base02Item self = this;
			// itemNo is assigned by reference here, so code that indexes the shared tables must
			// not run before this call.
			refObj.GetNewItemNo (
				ref itemNo,
				posNow.x,
				posNow.y,
				posNow.z,
				scale.x,
				coRectX,
				coRectY,
				coRectW,
				coRectH,
				(int)atkRect.x,
				(int)atkRect.y,
				(int)atkRect.width,
				(int)atkRect.height,
				heavy_f,
				itemTypeNo,
				itemState,
				itemAtkSide,
				areaNo,
				possessorState,
				postPossessorNo,
				0,
				ref self
			);
	// Clears the smoke flag that Update sets for smoke items on every update.
	refObj.itemRefDt[itemNo].firstUpdateSmoke_f = false;
		refObj.SetItemTypeExternalDt (itemTypeNo,itemThrowPr.boundTs,itemThrowPr.posInitY,itemThrowPr.spdX,itemThrowPr.spdY,itemThrowPr.grvY,itemThrowPr.decelX);
		refObj.itemRefDt [itemNo].inBoxNo = inBoxNo;
		if(IsConcealItems(itemTypeNo)){
			// Thrown items start higher by posInitY and face the throw direction.
			posReal.y = this.transform.position.y * 5 + (itemThrowPr.posInitY);
					float dir = concealedItemdir;
			if(dir<0){
					Vector3 localScale = this.transform.localScale;
					localScale.x = localScale.x * -1 ;
					this.transform.localScale = localScale;
			}
			// The attack side follows the thrower: 1P or 2P gives the player side, anything else
			// gives the enemy side.
			refObj.itemRefDt[itemNo].itemAtkSide = Konst._K.enItemAttackSide.eia_Enemy;
			if(refObj.personRefDt[possessorNo].personTypeNo 
				== Konst._K.enPersonTypeNo.ept_1P || refObj.personRefDt[possessorNo].personTypeNo 
				== Konst._K.enPersonTypeNo.ept_2P){
			refObj.itemRefDt[itemNo].itemAtkSide = Konst._K.enItemAttackSide.eia_Player;
			}
			itemAtkSide = refObj.itemRefDt[itemNo].itemAtkSide;
			int throwerNo = possessorNo;
			// The item is released from its possessor, and the thrower index is kept separately in
			// the throwing data.
			refObj.itemRefDt[itemNo].possessorNo = -1;
			refObj.SetReleasedItemPos(itemNo, posNow.x,posNow.y,posNow.z, dir);
				// x speed and deceleration are multiplied by the direction, so a left throw (dir
				// -1) moves left and decelerates toward zero.
				refObj.SetThrowingItemDt(itemNo, itemThrowPr.boundTs,itemThrowPr.posInitY,itemThrowPr.spdX * dir,itemThrowPr.spdY
					,itemThrowPr.grvY,itemThrowPr.decelX*dir,throwerNo);
		}
			includeBoxDtInit_f = false;
		if(InputReceiver.Instance.isNetworking){
			NetworkManager.Instance.AddItem(this);
		}
	}
	
		/// <summary>
		/// Fills the eight content slots of a container once. Each slot is matched to a person or
		/// an item that this box holds, and each slot gets a distinct random number that later sets
		/// its sideways drop speed.
		/// </summary>
		void SetIncludeBoxDt () {
				includeBoxDtInit_f = true;
		// Seeded by the object's name, so the same object draws the same values when the seeds
		// match.
		randomGroupNo = RandomSeedManager.Instance.getIntValue(0,10,this.gameObject.transform.name);
		int boxGroupNoEntry = refObj.GetBoxGroupNo (boxTypeNo, randomGroupNo);
		for (int i = 0; i < 8; i++) {
			Konst._K.enEnemyTypeNo enemyTypeNo = Konst._K.enEnemyTypeNo.eet_non;
			Konst._K.enEnmLv enemyLv = Konst._K.enEnmLv.eel_Lv00;			
			int itemDtIsolateNo = -1;
			refObj.GetBoxDt (
				boxTypeNo,
				boxGroupNoEntry,
			    i,
				ref enemyTypeNo ,
				ref enemyLv ,
				ref itemDtIsolateNo
				);
				// An enemy slot takes the first of the 50 person records that sits in this item
				// and matches the type and level, skipping persons that another enemy slot already
				// holds.
				if((int)enemyTypeNo != 0){
						for (int j = 0; j < 50; j++){
						if (itemNo == refObj.personRefDt [j].inItemNo
							&& enemyTypeNo == refObj.personRefDt[j].charTypeNo
							&& enemyLv == refObj.personRefDt[j].enemyLv) {
								bool sameItemNo_f = false;
								for (int k = 0; k < 8; k++) {
				    if(includeDt[k].id == j &&
					includeDt[k].item_f == false){
									sameItemNo_f = true;
								}
							}
							if (!sameItemNo_f) {
								includeDt [i].id = j;
								includeDt [i].item_f = false;
								break;
							}
	
							}
				}
				   }else if(itemDtIsolateNo > 0){
						// An item slot scans up to 99 records for the item whose inBoxNo equals
						// this item's number and whose index equals the slot's item number. The
						// scan stops early once as many in-use records as itemTotalNowNo have been
						// passed.
						int cntItemNum = refObj.itemTotalNowNo;
						for(int j = 0; j < 99;j++){
					if( refObj.itemRefDt [j].use_f){
						cntItemNum --;
						}
					if (itemNo == refObj.itemRefDt [j].inBoxNo
						    && itemDtIsolateNo == j ) {
						includeDt [i].id = j;
						includeDt [i].item_f = true;
						break;
					}else if(cntItemNum <= 0){
						break;
						}
					}
    			}else{
    					// A slot with neither an enemy nor a positive item number is cleared.
    					includeDt [i].id = -1;
    					includeDt [i].item_f = false;
    			}

		}

		// Gives each slot a distinct number from 0–31. A repeated draw takes the lowest free
		// number: draws 5 and 5 give 5 and 0 when 0 is free.
		bool [] numCk_f = new bool[32];
		for (int i = 0; i < 8; i++) {
			int rndn = RandomSeedManager.Instance.getIntValue(0,32,this.gameObject.transform.name);
			if (numCk_f [rndn]) {
				for (int cn = 0; cn < 32; cn++) {
					if (numCk_f [cn] == false) {
						rndn = cn;
						break;
					}
				}
			}
			includeDt [i].rndNo = rndn;
			numCk_f [rndn] = true;
		}
		
	}

	/// <summary>
	/// True for the eight thrown types listed: smoke, shuriken, knife, fire bottle, dynamite,
	/// grenade and aura of the C kind, plus the boomerang.
	/// </summary>
	bool IsConcealItems(Konst._K.enItemName itemType){
			bool returnState = false;
			switch(itemType){
			case Konst._K.enItemName.ein_C_Smoke:
			case Konst._K.enItemName.ein_C_Shuriken:
			case Konst._K.enItemName.ein_C_Knife:
			case Konst._K.enItemName.ein_C_FireBottle:
			case Konst._K.enItemName.ein_C_Dynamite:
			case Konst._K.enItemName.ein_C_Grenade:
			case Konst._K.enItemName.ein_C_Aura:
			case Konst._K.enItemName.ein_S_Boomerang:
			returnState = true;
							break;
						}
			return returnState;
			}
	
	#endregion

	/// <summary>
	/// Any 2D collision reported to this object reloads the current scene by name.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col){
		Application.LoadLevel(Application.loadedLevelName);
	}

		/// <summary>
		/// Per-frame pipeline for local play. The order matters: reload the position, read the
		/// floor, resolve height, resolve x and depth, store then snap, refresh the animation,
		/// place the sprite, handle hits and throw setup, publish to RefereeObj, then save the
		/// actions for next frame's change detection.
		/// </summary>
		public void Update () {
				// ManualUpdate drives the item instead while networking.
				if(InputReceiver.Instance.isNetworking){
				return;
				}

				if (stgMng.pauseDt.pausing_f || refObj.IsDenyInputInDuel()) {
						return;
				}
				if((int)refObj.survivalResultState >= 3){
						return;
				}
				if (stgMng.IsDebugStopping ()) {
			return;
		}
				// A record flagged removedID_f is rewritten from this item's local data with no
				// possessor.
				if (itemNo >= 0 && refObj.itemRefDt.Length > itemNo) {
						if (refObj.itemRefDt [itemNo].removedID_f) {
								refObj.SetUpdateItemDt (
									itemNo,
									posNow.x,
									posNow.y,
									posNow.z,
									scale.x,
									coRectX,
									coRectY,
									coRectW,
									coRectH,
									(int)atkRect.x,
									(int)atkRect.y,
									(int)atkRect.width,
									(int)atkRect.height,
									heavy_f,
									itemTypeNo,
									itemState,
									itemAtkSide,
									areaNo,
									possessorState,
									-1,
									0
								);
								refObj.itemRefDt [itemNo].removedID_f = false;
						}
				}

				if (itemTypeNo == Konst._K.enItemName.ein_C_Smoke) {
						refObj.itemRefDt [itemNo].firstUpdateSmoke_f = true;
				}
		refObj.GetItemTotalAreaNo( );

		// Container contents are chosen lazily, once itemNo has been assigned a number above 0.
		if(!includeBoxDtInit_f && itemNo > 0){
		if (includeObj_f ) {
		SetIncludeBoxDt ();
					}
				}

				UpdatePrePosData ();
				// A box number changed elsewhere means the item has been released from its
				// container.
				if(refObj.itemRefDt[itemNo].inBoxNo != inBoxNo){
						SetReleaseFromBox();
				}
				// Chooses whose attacks are tested against this item. Index 0 is used for a free
				// item never thrown, a thrower that is neither 1P nor 2P, or a holder with a
				// non-zero, non-player character type; 2P throws use index 1, and a player holder
				// keeps its own index.
				int currentPerson = refObj.itemRefDt[itemNo].possessorNo;
		int throwDir = refObj.itemRefDt [itemNo].throwerNo;

				if (currentPerson < 0 && throwDir < 0) { currentPerson = 0;
				} else if(currentPerson < 0 && throwDir >=0){
				if (refObj.personRefDt [throwDir].personTypeNo == Konst._K.enPersonTypeNo.ept_1P) {
								currentPerson = 0;
				} else if (refObj.personRefDt [throwDir].personTypeNo == Konst._K.enPersonTypeNo.ept_2P) {
						currentPerson = 1;
				} else {
						currentPerson = 0;
				}
		} else if ((int)refObj.personRefDt [currentPerson].charTypeNo != 0 
			&& refObj.personRefDt [currentPerson].charTypeNo != Konst._K.enEnemyTypeNo.eet_ply) {
						currentPerson = 0;
				}
	plObj = refObj.personRefDt [currentPerson].plyObj;

				if (plObj.newTec_f) {
						sameTecHit_f = false;
				}

		// The vertical step is added only on ticking updates, and not while the item is exploding
		// or in state 0.
		float sqY = posNow.y;
		if (refObj.updateTime_f) {
			if (refObj.itemRefDt [itemNo].itemState != Konst._K.enItemState.eis_Explosion && 
							(int)refObj.itemRefDt [itemNo].itemState != 0) {
						sqY = posNow.y + jumpVy;
						}
		}
				// On a ladder the floor cache is not refreshed.
				if (stateEnmActMv != Konst._K.enActMv.eam_ladder) {
						GetFloorDt ();
				}

		posNow.y = GetJumpData (sqY);
				SetMoveDt ();
				SetPosDataNowToReal ();
				// posReal already holds the unsnapped values, so only the working copy is snapped
				// to whole dots.
				posNow.x = ChangeDotScale (posNow.x);
				posNow.y = ChangeDotScale (posNow.y);
				posNow.z = ChangeDotScale (posNow.z);
				SetPosDataNowToCam ();

				// The facing comes from the sign of the transform's x scale.
				scale = this.transform.localScale;
				float dirXAdd = 1;
				if (scale.x < 0) {
						dirXAdd = -1;
				}
				playerDir = dirXAdd;

		//アニメメソッド
				if ((int)stateEnmActDm == 0) {
						SetNewAnimeMvDt (stateEnmActMv);
				}
				SetAnimeDt ();

				// While grasped, the item follows the player's transform, shifted by the player's
				// centre.
				if(IsGraspedNoMoveState()){
					posNow.x = plObj.transform.position.x - (plObj.leftToCenter * 5 * dirXAdd);
								posNow.y = plObj.transform.position.y;
								posNow.z = plObj.transform.position.z;
				}
						// Chooses which spriteDt entry provides the centre and bottom: 1 by
						// default, 9 for exploding E-kind bombs, 5 for an exploding rock, 4 for an
						// exploding container or box, and 0 for one at rest.
						int centerTmp = 1;
				switch(itemTypeNo) {
					case Konst._K.enItemName.ein_M_Bat:
					centerTmp = 1;
					break;
					case Konst._K.enItemName.ein_E_FireBottle:
					case Konst._K.enItemName.ein_E_Dynamite:
					case Konst._K.enItemName.ein_E_Grenade:
			if(refObj.itemRefDt[itemNo].itemState == Konst._K.enItemState.eis_Explosion){
						centerTmp = 9;
						}
					break;
							case Konst._K.enItemName.ein_X_Rock:
			if(refObj.itemRefDt[itemNo].itemState == Konst._K.enItemState.eis_Explosion){
				centerTmp = 5;
							}
					break;
				case Konst._K.enItemName.ein_X_Container:
				case Konst._K.enItemName.ein_X_Box:
			if(refObj.itemRefDt[itemNo].itemState == Konst._K.enItemState.eis_Explosion){
				centerTmp = 4;
				}
			if(refObj.itemRefDt[itemNo].itemState == Konst._K.enItemState.eis_Stay){
							centerTmp = 0;
			}
					break;
			default:
					break;
		}

		leftToCenter = spriteDt [centerTmp].centerX;
				
														float sclItem = 0;
														// A zero x scale gives no horizontal centring.
														if (base.transform.localScale.x != 0) {
																sclItem = base.transform.localScale.x / Mathf.Abs (base.transform.localScale.x);
														}
				// Half the item size shifts the sprite: size 32 facing right draws it 80 units
				// left of x, and size 64 draws it 160 units left.
				posDisp.x = posNow.x - ( 5 * sclItem * refObj.itemRefDt[itemNo].itemSize /2);
				float animeYAdd = 0;
				float animeYAddInKomaDt = spriteDt [centerTmp].bottom;
				if(animeYAddInKomaDt != 0) {
						animeYAdd = animeYAddInKomaDt;
				}

				// bottom 4 raises the drawn height by (14-4)×5 = 50. Sorting is 10000 minus depth,
				// so z 200 gives 9800 and nearer items draw on top.
				posDisp.y = posNow.y + posNow.z + (14 - spriteDt [centerTmp].bottom) * 5;
				(GetComponent<SpriteRenderer>()).sortingOrder = (10000 - (int)ChangeDotScale (posReal.z));

			// Smoke and exploding containers or boxes sort one step above other items at the same
			// depth.
			bool checkExpSmoke_f = false;
					switch(itemTypeNo){
					case Konst._K.enItemName.ein_C_Smoke:
								checkExpSmoke_f = true;
					break;
					case Konst._K.enItemName.ein_X_Container:
					case Konst._K.enItemName.ein_X_Box:
			if(refObj.itemRefDt[itemNo].itemState == Konst._K.enItemState.eis_Explosion){
				checkExpSmoke_f = true;
							}
					break;
					}
					if(checkExpSmoke_f){
				(GetComponent<SpriteRenderer>()).sortingOrder = 10000 - (int)ChangeDotScale(posReal.z) + 1;
					}
				posDisp.z = 0;
        SetRectPlayerMv (dirXAdd,posNow.y + posNow.z);
				stateEnmDmTec = plObj.stateActMv;
				float releaseAddX = 0;
				float releaseAddY = 0;
				// A player attack hits at most once per technique. It starts a one-frame hit stop
				// on the player if none is running, then sends the item flying in the player's
				// facing direction.
				if (!sameTecHit_f && CheckHitDamageFromAttack ()) {
						sameTecHit_f = true;

						if (plObj.hitStop_dc <= 0 && plObj.hitStopped_f == false) {
								plObj.hitStop_dc = 1;
								plObj.hitStopped_f = true;
						}

								playerDir = plObj.transform.localScale.x;
								playerDir = playerDir / Mathf.Abs (playerDir);
								SetNewAnimeDmDt (Konst._K.enActDm.ead_fly1_f);
								GetflyData (sqY);
			} else if(refObj.itemRefDt[itemNo].itemState == Konst._K.enItemState.eis_Drop) {
					SetItemDropDt(ref releaseAddX,ref releaseAddY,ref animeYAddInKomaDt,ref animeYAdd,ref dirXAdd,ref scale.x);
			} else if(refObj.itemRefDt[itemNo].itemState == Konst._K.enItemState.eis_Move) {
				SetItemMoveDt(ref releaseAddX,ref releaseAddY,ref animeYAddInKomaDt,ref animeYAdd,ref dirXAdd,ref scale.x);
			}
				// Publishes the resolved position and state to the shared record for other code to
				// read.
				refObj.SetUpdateItemPosDt (itemNo, scale.x, posNow.x, posNow.y, posNow.z, refObj.itemRefDt [itemNo].itemState, itemAtkSide);
				// The extra drop step from a container lasts only while the item is jumping in the
				// Drop state and the local and shared states agree.
				if (initJumpX != 0) {
						if (stateEnmActMv != Konst._K.enActMv.eam_jump
							|| itemState != Konst._K.enItemState.eis_Drop
							|| refObj.itemRefDt [itemNo].itemState != itemState
							|| refObj.itemRefDt [itemNo].itemIsoState != Konst._K.enItemIsolateState.eii_Drop) {
								initJumpX = 0;
						}
				}
				// A held item is placed on its holder instead; a free item with zero scale is made
				// visible again.
				if (refObj.GetPossessorNo (itemNo) >= 0) {
			SetPossessedItemPos (refObj.GetPossessorNo (itemNo),ref animeYAdd,ref dirXAdd);
				} else if(scale.x == 0) {
						scale.x = 1;
				}

				SetPosDataFromDisp ();

				// State 0 hides the item by zeroing its scale.
				if ((int)refObj.itemRefDt [itemNo].itemState == 0) {
						scale = new Vector3(0 , 0, 0);
				}
				this.transform.localScale = scale;

				// Saved last so the next update's change detection compares against this update's
				// final actions.
				stateEnmActMvPast = stateEnmActMv;
				stateEnmActDmPast = stateEnmActDm;
		}

		/// <summary>
		/// Same per-update sequence as Update, used for networked play, when Update returns at
		/// once. The first call sets onlineInit_f, which stops Create from running Awake and Start
		/// and lets SetItemMoveDt repeat its throw setup once.
		/// </summary>
		public void ManualUpdate () {
				if (!onlineInit_f) {
						onlineInit_f = true;
				}

				if (stgMng.pauseDt.pausing_f || refObj.IsDenyInputInDuel()) {
						return;
				}
				if((int)refObj.survivalResultState >= 3){
						return;
				}
				if (stgMng.IsDebugStopping ()) {
						return;
				}
				// For smoke, the local itemState is copied into the shared record before the
				// update; Update does not do this.
				if (itemTypeNo == Konst._K.enItemName.ein_C_Smoke) {
						refObj.itemRefDt [itemNo].itemState = itemState;
				}
				if (itemNo >= 0 && refObj.itemRefDt.Length > itemNo) {
						if (refObj.itemRefDt [itemNo].removedID_f) {
								refObj.SetUpdateItemDt (
									itemNo,
									posNow.x,
									posNow.y,
									posNow.z,
									scale.x,
									coRectX,
									coRectY,
									coRectW,
									coRectH,
									(int)atkRect.x,
									(int)atkRect.y,
									(int)atkRect.width,
									(int)atkRect.height,
									heavy_f,
									itemTypeNo,
									itemState,
									itemAtkSide,
									areaNo,
									possessorState,
									-1,
									0
								);
								refObj.itemRefDt [itemNo].removedID_f = false;
						}
				}

				if (itemTypeNo == Konst._K.enItemName.ein_C_Smoke) {
						refObj.itemRefDt [itemNo].firstUpdateSmoke_f = true;
				}
				refObj.GetItemTotalAreaNo ();

				if (!includeBoxDtInit_f && itemNo > 0) {
						if (includeObj_f) {
								SetIncludeBoxDt ();
						}
				}

				UpdatePrePosData ();
				if (refObj.itemRefDt [itemNo].inBoxNo != inBoxNo) {
						SetReleaseFromBox ();
				}
				int currentPerson = refObj.itemRefDt [itemNo].possessorNo;
				int throwDir = refObj.itemRefDt [itemNo].throwerNo;

				if (currentPerson < 0 && throwDir < 0) {
						currentPerson = 0;
				} else if (currentPerson < 0 && throwDir >= 0) {
						if (refObj.personRefDt [throwDir].personTypeNo == Konst._K.enPersonTypeNo.ept_1P) {
								currentPerson = 0;
						} else if (refObj.personRefDt [throwDir].personTypeNo == Konst._K.enPersonTypeNo.ept_2P) {
								currentPerson = 1;
						} else {
								currentPerson = 0;
						}
				} else if ((int)refObj.personRefDt [currentPerson].charTypeNo != 0 
					&& refObj.personRefDt [currentPerson].charTypeNo != Konst._K.enEnemyTypeNo.eet_ply) {
						currentPerson = 0;
				}
				plObj = refObj.personRefDt [currentPerson].plyObj;

				if (plObj.newTec_f) {
						sameTecHit_f = false;
				}

				float sqY = posNow.y;
				if (refObj.updateTime_f) {
						if (refObj.itemRefDt [itemNo].itemState != Konst._K.enItemState.eis_Explosion && 
							(int)refObj.itemRefDt [itemNo].itemState != 0) {
								sqY = posNow.y + jumpVy;
						}
				}
				if (stateEnmActMv != Konst._K.enActMv.eam_ladder) {
						GetFloorDt ();
				}

				posNow.y = GetJumpData (sqY);
				SetMoveDt ();
				SetPosDataNowToReal ();
				posNow.x = ChangeDotScale (posNow.x);
				posNow.y = ChangeDotScale (posNow.y);
				posNow.z = ChangeDotScale (posNow.z);
				SetPosDataNowToCam ();

				scale = this.transform.localScale;
				float dirXAdd = 1;
				if (scale.x < 0) {
						dirXAdd = -1;
				}
				playerDir = dirXAdd;

				//アニメメソッド
				if ((int)stateEnmActDm == 0) {
						SetNewAnimeMvDt (stateEnmActMv);
				}
				SetAnimeDt ();

				if (IsGraspedNoMoveState ()) {
						posNow.x = plObj.transform.position.x - (plObj.leftToCenter * 5 * dirXAdd);
						posNow.y = plObj.transform.position.y;
						posNow.z = plObj.transform.position.z;
				}
				int centerTmp = 1;
				switch (itemTypeNo) {
				case Konst._K.enItemName.ein_M_Bat:
						centerTmp = 1;
						break;
				case Konst._K.enItemName.ein_E_FireBottle:
				case Konst._K.enItemName.ein_E_Dynamite:
				case Konst._K.enItemName.ein_E_Grenade:
						if (refObj.itemRefDt [itemNo].itemState == Konst._K.enItemState.eis_Explosion) {
								centerTmp = 9;
						}
						break;
				case Konst._K.enItemName.ein_X_Rock:
						if (refObj.itemRefDt [itemNo].itemState == Konst._K.enItemState.eis_Explosion) {
								centerTmp = 5;
						}
						break;
				case Konst._K.enItemName.ein_X_Container:
				case Konst._K.enItemName.ein_X_Box:
						if (refObj.itemRefDt [itemNo].itemState == Konst._K.enItemState.eis_Explosion) {
								centerTmp = 4;
						}
						if (refObj.itemRefDt [itemNo].itemState == Konst._K.enItemState.eis_Stay) {
								centerTmp = 0;
						}
						break;
				default:
						break;
				}

				leftToCenter = spriteDt [centerTmp].centerX;

				float sclItem = 0;
				if (base.transform.localScale.x != 0) {
						sclItem = base.transform.localScale.x / Mathf.Abs (base.transform.localScale.x);
				}
				posDisp.x = posNow.x - (5 * sclItem * refObj.itemRefDt [itemNo].itemSize / 2);
				float animeYAdd = 0;
				float animeYAddInKomaDt = spriteDt [centerTmp].bottom;
				if (animeYAddInKomaDt != 0) {
						animeYAdd = animeYAddInKomaDt;
				}

				posDisp.y = posNow.y + posNow.z + (14 - spriteDt [centerTmp].bottom) * 5;
				(GetComponent<SpriteRenderer>()).sortingOrder = (10000 - (int)ChangeDotScale (posReal.z));

				bool checkExpSmoke_f = false;
				switch (itemTypeNo) {
				case Konst._K.enItemName.ein_C_Smoke:
						checkExpSmoke_f = true;
						break;
				case Konst._K.enItemName.ein_X_Container:
				case Konst._K.enItemName.ein_X_Box:
						if (refObj.itemRefDt [itemNo].itemState == Konst._K.enItemState.eis_Explosion) {
								checkExpSmoke_f = true;
						}
						break;
				}
				if (checkExpSmoke_f) {
						(GetComponent<SpriteRenderer>()).sortingOrder = 10000 - (int)ChangeDotScale (posReal.z) + 1;
				}
				posDisp.z = 0;
				SetRectPlayerMv (dirXAdd, posNow.y + posNow.z);
				stateEnmDmTec = plObj.stateActMv;
				float releaseAddX = 0;
				float releaseAddY = 0;
				if (!sameTecHit_f && CheckHitDamageFromAttack ()) {
						sameTecHit_f = true;

						if (plObj.hitStop_dc <= 0 && plObj.hitStopped_f == false) {
								plObj.hitStop_dc = 1;
								plObj.hitStopped_f = true;
						}

						playerDir = plObj.transform.localScale.x;
						playerDir = playerDir / Mathf.Abs (playerDir);
						SetNewAnimeDmDt (Konst._K.enActDm.ead_fly1_f);
						GetflyData (sqY);
				} else if (refObj.itemRefDt [itemNo].itemState == Konst._K.enItemState.eis_Drop) {
						SetItemDropDt (ref releaseAddX, ref releaseAddY, ref animeYAddInKomaDt, ref animeYAdd, ref dirXAdd, ref scale.x);
				} else if (refObj.itemRefDt [itemNo].itemState == Konst._K.enItemState.eis_Move) {
						SetItemMoveDt (ref releaseAddX, ref releaseAddY, ref animeYAddInKomaDt, ref animeYAdd, ref dirXAdd, ref scale.x);
				}
				refObj.SetUpdateItemPosDt (itemNo, scale.x, posNow.x, posNow.y, posNow.z, refObj.itemRefDt [itemNo].itemState, itemAtkSide);
				if (initJumpX != 0) {
						if (stateEnmActMv != Konst._K.enActMv.eam_jump
							|| itemState != Konst._K.enItemState.eis_Drop
							|| refObj.itemRefDt [itemNo].itemState != itemState
							|| refObj.itemRefDt [itemNo].itemIsoState != Konst._K.enItemIsolateState.eii_Drop) {
								initJumpX = 0;
						}
				}
				if (refObj.GetPossessorNo (itemNo) >= 0) {
						SetPossessedItemPos (refObj.GetPossessorNo (itemNo), ref animeYAdd, ref dirXAdd);
				} else if (scale.x == 0) {
						scale.x = 1;
				}

				SetPosDataFromDisp ();

				if ((int)refObj.itemRefDt [itemNo].itemState == 0) {
						scale = new Vector3 (0, 0, 0);
				}
				this.transform.localScale = scale;

				stateEnmActMvPast = stateEnmActMv;
				stateEnmActDmPast = stateEnmActDm;
		}

	void FixedUpdate () {
	}

	/// <summary>
	/// With debug enabled for this item, draws the collision box in red and the first damage box in
	/// cyan as GUI text fields.
	/// </summary>
	void OnGUI () {
		if (refObj.IsDebug (debug_f)) {
			GUI.color = Color.red;
			SetRectDispData (coRectX, coRectY, coRectW, coRectH);
			GUI.color = Color.cyan;
			SetRectDispData (rectDm1.x, rectDm1.y, rectDm1.width, rectDm1.height);
			GUI.color = Color.blue;
		}
	}

	/// <summary>
	/// Scales sizes from a 1920×1080 layout to the current screen (1280×720 gives 2/3). GUI y is
	/// measured from the top, so the box top is placed at screen height minus the point's y minus
	/// the box height.
	/// </summary>
	void SetRectDispData (float posX, float posY, float width, float height) {
		float scaleX = Screen.width / 1920f;
		float scaleY = Screen.height / 1080f;
		Vector3 screenPos = Camera.main.WorldToScreenPoint (new Vector3 (posX, posY, 0));
		float dispY = Screen.height - screenPos.y - height * scaleY;
		GUI.TextField (new Rect (screenPos.x, dispY, width * scaleX, height * scaleY), " ");
	}

	/// <summary>
	/// True for the six grasp-related damage actions listed; while one is active Update places the
	/// item on the player.
	/// </summary>
	bool IsGraspedNoMoveState()
	{
	bool returnState = false;
	if(
		stateEnmActDm == Konst._K.enActDm.ead_grasp ||
		stateEnmActDm == Konst._K.enActDm.ead_grpDmA || stateEnmActDm == Konst._K.enActDm.ead_grpDmB ||
		stateEnmActDm == Konst._K.enActDm.ead_grpUKick || 
		stateEnmActDm == Konst._K.enActDm.ead_grpThrow || 
		stateEnmActDm == Konst._K.enActDm.ead_graspPr
		){
		returnState = true;
		}
		return returnState;
	}
		
	/// <summary>
	/// Looks up the held-item sprite and offsets for the holder type's pose, frame and item type
	/// (passed zero-based). Holder types not listed leave the outputs unchanged.
	/// </summary>
	void GetPossItemMvDmPos(
		Konst._K.enEnemyTypeNo enemyTypeNo,
	Konst._K.enItemName itemTNo,
	Konst._K.enItemEquippingActMv itemPossedMvMode,
	Konst._K.enItemEquippingActDm itemPossedDmMode,
	int komaNo,
	ref int spNo,
	ref float addX,
	ref float addY,
    ref int rev
	)  {
		int itemTNoSw = (int)itemTNo;
		int possMode = (int)itemPossedMvMode;
		// When no movement pose is given (ieaM_MAX), the damage pose value is used as the mode
		// instead.
		if (itemPossedMvMode == Konst._K.enItemEquippingActMv.ieaM_MAX) {
			possMode = (int)itemPossedDmMode;
		}
    switch(enemyTypeNo)
	{
		case Konst._K.enEnemyTypeNo.eet_Wil:
			refObj.anmE01Wil.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Row:
			refObj.anmE02Row.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Lin:
			refObj.anmE03Ldn.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_LinM:
			refObj.anmE04Ldm.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Abo:
			refObj.anmE05Abo.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Jef:
			refObj.anmE06Jff.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Bru:
			refObj.anmE07Brn.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Chi:
			refObj.anmE08Chn.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Mas:
			refObj.anmE09Msn.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Cod:
			refObj.anmE10Cdy.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Jak:
			refObj.anmE11Jak.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Cas:
			refObj.anmE12Csy.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Sha:
			refObj.anmE13Snn.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Ash:
			refObj.anmE14Asd.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Yam:
			refObj.anmE15Ymz.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Soe:
			refObj.anmE16Sen.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Ayu:
			refObj.anmE17Aym.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
		case Konst._K.enEnemyTypeNo.eet_Kod:
			refObj.anmE18Kdn.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
		break;
        case Konst._K.enEnemyTypeNo.eet_Ex01:
            refObj.anmE19Ex01.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
            break;
        case Konst._K.enEnemyTypeNo.eet_Ex02:
            refObj.anmE20Ex02.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
            break;
        case Konst._K.enEnemyTypeNo.eet_Ex03:
            refObj.anmE21Ex03.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
            break;
        case Konst._K.enEnemyTypeNo.eet_Ex04:
            refObj.anmE22Ex04.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
            break;
        case Konst._K.enEnemyTypeNo.eet_Ex05:
            refObj.anmE23Ex05.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
            break;
        case Konst._K.enEnemyTypeNo.eet_Ex06:
            refObj.anmE24Ex06.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
            break;
        case Konst._K.enEnemyTypeNo.eet_Ex07:
            refObj.anmE25Ex07.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
            break;
        case Konst._K.enEnemyTypeNo.eet_Ex08:
            refObj.anmE26Ex08.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
            break;
        case Konst._K.enEnemyTypeNo.eet_Ex09:
            refObj.anmE27Ex09.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
            break;
        case Konst._K.enEnemyTypeNo.eet_Ex10:
            refObj.anmE28Ex10.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
            break;
        case Konst._K.enEnemyTypeNo.eet_Ex11:
            refObj.anmE29Ex11.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
            break;
        case Konst._K.enEnemyTypeNo.eet_Ex12:
            refObj.anmE30Ex12.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
            break;
        case Konst._K.enEnemyTypeNo.eet_ply:
	    	refObj.anmPl.GetItemPossMvDmDt(possMode, itemTNoSw-1, komaNo, ref spNo, ref addX, ref addY, ref rev);
            break;
		default:
            break;
		}
	}

		/// <summary>
		/// Item width in dots: 64 for the large X-kind items and the metal pillar, and 32 for all
		/// others.
		/// </summary>
		public static int GetItemSize(Konst._K.enItemName itemTNo){
		int returnNum = 32;
		if(IsExtraItem(itemTNo)){
			returnNum = 64;
			}
		return returnNum;
		}
	static bool IsExtraItem(Konst._K.enItemName itemTNo) {
	bool returnState;
	switch(itemTNo){
	case Konst._K.enItemName.ein_X_Container:
	case Konst._K.enItemName.ein_X_Box:
	case Konst._K.enItemName.ein_X_Drum:
	case Konst._K.enItemName.ein_X_Rock:
	case Konst._K.enItemName.ein_X_Wood:
	case Konst._K.enItemName.ein_X_Tire:
	case Konst._K.enItemName.ein_H_MetalPillar:
		returnState  = true;
		break;
	default:
		returnState = false;
		break;
	}
	return returnState;
	}
	/// <summary>
	/// One container slot: id indexes an item when item_f is true and a person otherwise (-1 when
	/// empty); rndNo is the 0–31 number that sets the released object's sideways speed.
	/// </summary>
	public class IncludeBox {
		public bool item_f;
		public int id;
		public int rndNo;
	}

		/// <summary>
		/// Hands out a broken container's contents at the container's shared position, passing on
		/// each slot's random number as initJumpXNo.
		/// </summary>
		public void SetBrokenBoxDt(){
				for (int i = 0; i < 8; i++) {
						int includeDtNo = includeDt [i].id;
						if (includeDtNo >= 0) {
				// Items are released into Drop with the container's thrower. Enemy slots are
				// released only when the container's areaNo equals the current stage area number
				// plus 1.
				if (includeDt [i].item_f) {
								refObj.itemRefDt [includeDtNo].inBoxNo = -1;
								refObj.itemRefDt [includeDtNo].throwerNo = refObj.itemRefDt [itemNo].throwerNo;
								refObj.itemRefDt [includeDtNo].posX = refObj.itemRefDt [itemNo].posX;
								refObj.itemRefDt [includeDtNo].posY = refObj.itemRefDt [itemNo].posY;
								refObj.itemRefDt [includeDtNo].posZ = refObj.itemRefDt [itemNo].posZ;
								refObj.itemRefDt [includeDtNo].initJumpXNo = includeDt [i].rndNo;
								refObj.itemRefDt [includeDtNo].itemState = Konst._K.enItemState.eis_Drop;
								refObj.itemRefDt [includeDtNo].itemIsoState = Konst._K.enItemIsolateState.eii_Drop;
						} else if (areaNo == stgMng.GetStgAreaNo () + 1) {
								refObj.personRefDt [includeDtNo].inItemNo = -1;
								refObj.personRefDt [includeDtNo].posX = refObj.itemRefDt [itemNo].posX;
								refObj.personRefDt [includeDtNo].posY = refObj.itemRefDt [itemNo].posY;
								refObj.personRefDt [includeDtNo].posZ = refObj.itemRefDt [itemNo].posZ;
								refObj.personRefDt [includeDtNo].initJumpXNo = includeDt [i].rndNo;
						}
				}
		}
		}

	/// <summary>
	/// Starts a released item's drop from the position stored in its shared record. Copying the
	/// shared inBoxNo back ensures this runs once per release.
	/// </summary>
	void SetReleaseFromBox(){
		inBoxNo = refObj.itemRefDt[itemNo].inBoxNo ;
		
		//初期特徴のため定数
		Vector3 scale = new Vector3(1, 1, 1);
		// The scale is reset to 1, which also makes an item hidden with zero scale visible.
		this.transform.localScale = scale;
		posNow.x = refObj.itemRefDt[itemNo].posX;
		posNow.z = refObj.itemRefDt[itemNo].posZ;
		posNow.y = refObj.itemRefDt[itemNo].posY;
		posReal.y = posNow.y;
		stateEnmActMv = Konst._K.enActMv.eam_jump;
		itemState = Konst._K.enItemState.eis_Drop;
		refObj.itemRefDt[itemNo].itemState = itemState;
		refObj.itemRefDt[itemNo].itemIsoState =  Konst._K.enItemIsolateState.eii_Drop;
		refObj.itemRefDt[itemNo].itemAtkSide = Konst._K.enItemAttackSide.eia_None;
		// The release starts with an upward speed of 29.5 and no attack side.
		jumpVy = 29.5f;
		// Each slot's random number 0–31 becomes a sideways step of 1.25×(n-16), from -20 to
		// 18.75: 20 gives 5, and 0 gives -20.
		initJumpX = 1.25f * (refObj.itemRefDt[itemNo].initJumpXNo - 16);
		refObj.SetItemStateInit(itemNo);
	}
		#region アニメデータ
		//動きのアニメーション
		void SetNewAnmMvDt (Konst._K.enActMv enActMv) {
		
		}
		//ダメージ中のアニメーション
		void SetNewAnmDmDt (Konst._K.enActDm enActDm) {
		}

   void SetGraspedReleasePos(Konst._K.enGraspedRelease graspedMode, ref float addX, ref float addY)  {

		}
		#endregion
}
