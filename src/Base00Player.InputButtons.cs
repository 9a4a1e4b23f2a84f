/*
 * Runs one frame of a player character's logic. Update first returns early for pause, mission
 * clear, duel input lock, cut-ins and debug stop. It then reads axes and buttons from
 * InputReceiver and picks an attack state, either through SetAttackState or, for a debug
 * enemy-controlled character, through refObj.SetAttackStateEnm. After that it works out height,
 * walking and diagonal movement, facing, hit boxes and damage from enemies, items, gimmicks and
 * the other player, then duel and survival endings, the draw position and order, and fall death.
 * Last it records a safe ground position and shares grasp, landing and targeting state with
 * refObj, which holds data common to all persons.
 */
using UnityEngine;

public partial class Base00Player : MonoBehaviour
{
	public void

Update()

	{
		// The InputKey component on the "Char" object is looked up lazily; if it is absent the
		// field stays null and the lookup is tried again next frame.
		if (this.inputK == null) {
			if (GameObject.Find("Char").GetComponent<InputKey>() != null) {
				this.inputK = GameObject.Find("Char").GetComponent<InputKey>();
			}
		}

		if (stgMng != null) {
			if (stgMng.pauseDt.pausing_f == true) {
				return;
			}
		}
		if (refObj != null) {
			if (refObj.cmnDt.missionClear_f == true) {
				return;
			}
		}
		if (refObj != null) {
			if (refObj.IsDenyInputInDuel() == true) {
				return;
			}
		}
		if (cut1P_f == true || cut2P_f == true) {
			return;
		}

		if (stgMng.IsDebugStopping() == true) {
			return;
		}
		if (InputReceiver.Instance.isNetworking == true) {
			if (onlineInit_f == true) {//通信状態の初回は止める
				return;
			}
			onlineInit_f = true;
		}

		// Once a frame gets this far, the player-number sprite is hidden by giving it zero scale;
		// the check skips the write after the first time.
		if (this.sprtPlayerNo != null && this.sprtPlayerNo.transform.localScale != Vector3.zero) {
			this.sprtPlayerNo.transform.localScale = Vector3.zero;
		}

		//プレイヤーの種類によってパラメーター設定
		this.SetPlayerDtFromPlayerType();

		//クリア条件を満たしていれば終了
		if (refObj.IsFinishFlag (this.personNo) == true) {
			// The finish check comes after SetPlayerDtFromPlayerType, so the type parameters are
			// refreshed even on frames that stop here.
			return;
		}


		//ヒットストップ
		if (this.hitStop_dc > 0) {
			// Each frame of hit stop uses up the whole Update: a count of 3 freezes three frames
			// and the fourth carries on. The return comes before UpdatePrePosData, so the saved
			// previous-frame position stays as it was during the freeze.
			this.hitStop_dc--;
			return;
		}


		//１フレーム前の状態を保存
		this.UpdatePrePosData();


		//エレベーターの高さ調整
		if (refObj.updateTime_f == true) {
			// Elevator height correction runs only on frames where refObj.updateTime_f lets time
			// advance.
			if (stgMng.GetelEvatorHeightHosei (this.personNo) == true) {
				this.SetHeightFromElevator ();
			}
		}

		refObj.SetUpdateState (this.personNo);

		// In any grasp-related move state the grasp link is kept; otherwise it is cleared. Person
		// 0 also clears graspBy2P when person 1 is an enemy type, since person 1 then does not run
		// this player code to clear it.
		switch (this.stateActMv) {
		case Konst._K.enActMv.eam_grasp:
		case Konst._K.enActMv.eam_grpAtkA:
		case Konst._K.enActMv.eam_grpAtkB:
		case Konst._K.enActMv.eam_grpUKick:
		case Konst._K.enActMv.eam_grpThrow:
		case Konst._K.enActMv.eam_grpCnlFt:
		case Konst._K.enActMv.eam_grpCnlBk:
		case Konst._K.enActMv.eam_graspPr:
			break;
		default:
			if (this.personNo == 0) {
				refObj.graspBy1P = -1;
				if(refObj.personRefDt [1].personTypeNo == Konst._K.enPersonTypeNo.ept_Enm){
					refObj.graspBy2P = -1;
				}
			} else {
				refObj.graspBy2P = -1;
			}
			break;
		}

		// This local floorHeight is separate from the field this.floorHeight; later code compares
		// the two (gear hits, landing flag), so keep the names apart when editing.
		float floorHeight = posNow.y + refObj.SetUpdateJumpVy(this.jumpVy);

		if(NetworkManager.Instance != null){
			NetworkManager.Instance.SetPlayerData(posNow, thisObj2P_f);
		}
		// The axes and jump stay at 0 and false when networking is on, because only the local
		// branches fill them; inputBtn is a field and keeps its last value.
		float d = 0f;
		float g = 0f;
		if (InputReceiver.Instance.isNetworking == false) {
			InputReceiver.Instance.GetInputAxes (ref d, ref g, thisObj2P_f);
		}
		bool j = false;
		if (InputReceiver.Instance.isNetworking == false) {
			InputReceiver.Instance.GetInputData(ref j, ref inputBtn, ref inputSpAtkReserved_f, thisObj2P_f);
		}

		//演出中の入力無効
		if (stgMng.GetDenyInput(this.personNo) == true) {
			// During a cut-in or similar scene, all direction and button input for this frame is
			// thrown away before any state logic sees it.
			d = 0f;
			g = 0f;
			inputBtn = 0;
			j = false;
		}

		if (InputReceiver.Instance.isNetworking == false) {
			InputReceiver.Instance.GetInputPushingButton(ref inputtingA_f, ref inputtingB_f, thisObj2P_f);
		}
		// Any damage state other than normal or awake cancels held buttons, the pressed button and
		// jump, so a hit character cannot act.
		if (this.stateActDm != Konst._K.enActDm.ead_normal && this.stateActDm != Konst._K.enActDm.ead_awake) {
			inputtingA_f = false;
			inputtingB_f = false;
			inputBtn = 0;
			j = false;
		}
		// Holding A and B together drops any reserved special attack.
		if (inputtingA_f == true && inputtingB_f == true) {
			inputSpAtkReserved_f = false;
		}

		// Floor data is not refreshed on a ladder, so the ladder keeps its own height handling.
		if (this.stateActMv != Konst._K.enActMv.eam_ladder) {
			this.GetFloorDt();
		}

		if (stgMng.pauseDt.pausedInput_f == true) {
			// After an unpause, the player who controlled the pause has buttons swallowed until a
			// frame with no button arrives, and then the flag clears. The controller is 1P when 2P
			// did not pause and is connected, or 2P when 2P paused or when 2P is disconnected.
			// This keeps the button held from unpausing away from the attack logic below.
			if ((this.playerNo == 0 && stgMng.pauseDt.pause2P_f == false && SingletonMonoBehaviour<InputReceiver>.Instance.discon2P == false) ||
				(this.playerNo == 1 && stgMng.pauseDt.pause2P_f == true) ||
				(this.playerNo == 1 && stgMng.pauseDt.pause2P_f == false && SingletonMonoBehaviour<InputReceiver>.Instance.discon2P == true)) {
				if (inputBtn == 0) {
						stgMng.pauseDt.pausedInput_f = false;
				} else {
					inputBtn = 0;
				}
			}
		}

		//アイテム防御中以外は投げ待ちを解除
		if (this.stateActMv != Konst._K.enActMv.eam_itmDefV &&
		    this.stateActMv != Konst._K.enActMv.eam_itmDefH &&
		    this.stateActMv != Konst._K.enActMv.eam_itmDefL) {
			// Outside the three item defense states the throw wait flag is always reset, so it
			// cannot carry into other moves.
			this.itemThrowWait_f = false;
		}

		//攻撃入力
		if (this.stateActDm == Konst._K.enActDm.ead_normal) {
			// The groggy check uses the raw button before ConvertDebugEnemyInputBtn remaps it for
			// the enemy type being controlled.
			if (charDebug_f == true) {
				this.ApplyInputBtnBuffer();
				float scaleX = base.transform.localScale.x;
				scale = base.transform.localScale;
				bool groggy_f = IsGroggy(inputBtn, scaleX, true);
				inputBtn = ConvertDebugEnemyInputBtn(charDebugType, inputBtn);
				refObj.SetAttackStateEnm (
					ref stateActMv,
					stateActDm,
					ref animeFr_c,
					ref itemThrowWait_f,
					false,
					groggy_f,
					charDebug_f,
					charDebugType,
					ref animIndex,
					personNo,
					animePr,
					inputBtn,
					d,
					g,
					this.posNow.x,
					this.posReal.y,
					this.posNow.z,
					scaleX);
			} else {
				this.ApplyInputBtnBuffer();
				SetAttackState(inputBtn, d, g);
			}
			//方向入力無しの攻撃
			if (inputBtn == 1 || inputBtn == 2) {
				// The flag is set for button 1 or 2 with both axes at zero; it is not cleared
				// here.
				if (d == 0f && g == 0f) {
					nonDirInputAttack_f = true;
				}
			}
		} else if (this.stateActDm == Konst._K.enActDm.ead_awake) {
			// While awake, the buffer is applied every frame, but an attack is only tried when a
			// button was pressed or A or B is held.
			this.ApplyInputBtnBuffer();
			float scaleX = base.transform.localScale.x;
			if (inputBtn > 0 || inputtingA_f == true || inputtingB_f == true) {
				if (charDebug_f == true) {
					inputBtn = ConvertDebugEnemyInputBtn(charDebugType, inputBtn);
					Konst._K.enActMv stateActMvBefore = stateActMv;
					refObj.SetAttackStateEnm (
						ref stateActMv,
						stateActDm,
						ref animeFr_c,
						ref itemThrowWait_f,
						false,
						false,
						charDebug_f,
						charDebugType,
						ref animIndex,
						personNo,
						animePr,
						inputBtn,
						d,
						g,
						this.posNow.x,
						this.posReal.y,
						this.posNow.z,
						scaleX,
						inputtingA_f,
						inputtingB_f,
						inputDirXPastForAwake,
						ref inputSpAtkReserved_f);
					// If the debug attack call changed the move state, the character leaves the
					// awake state at once and counts as normal.
					if (stateActMvBefore != stateActMv) {
						stateActDm = Konst._K.enActDm.ead_normal;
					}
				} else {
					SetAttackState(inputBtn, d, g);
				}
			}
		}

		//ジャンプをキャンセルされた場合立ち状態へ
		if (cancelJump == true) {
			// A cancelled jump forces the jump input on and resets the move state to standing,
			// before the height step reads j.
			j = true;
			this.stateActMv = Konst._K.enActMv.eam_normal;
		}

		// For the debug character in stage 07_2 area 5 the beam floor adjustment is skipped;
		// everywhere else it applies while the character is airborne over a beam chip.
		if (charDebug_f == true && stgNo == Konst._K.enStageSeq.ess_07_2 && stgMng.stgAreaNo == 5) {
		} else {
			if (this.IsArealMotion () == true && this.mapChip.beam_f == true) {
				this.SetBeamFloorSpDt (ref floorHeight);
			}
		}

		//歩きの移動差分
		this.posAddMove.x = this.GetWalkXData(d, g);

		//高さ位置
		if (charDebug_f == true) {
			// In debug control, height is recomputed only when time advances, or on a move out of
			// init, on death turning into awake, or on awake turning into normal with a move other
			// than stand or walk. On other frames posNow.y keeps its value.
			if (refObj.updateTime_f == true ||
				((stateActMvPast == Konst._K.enActMv.eam_init && stateActMv != Konst._K.enActMv.eam_init) ||
				 (stateActDmPast == Konst._K.enActDm.ead_death && stateActDm == Konst._K.enActDm.ead_awake) ||
				 (stateActDmPast == Konst._K.enActDm.ead_awake && this.stateActDm == Konst._K.enActDm.ead_normal && this.stateActMv != Konst._K.enActMv.eam_normal && this.stateActMv != Konst._K.enActMv.eam_walk))
			)
			{
				this.posNow.y = refObj.GetJumpDataEnm(
					charDebugType,
					charDebug_f,
					stateActMvPast,
					this.floorHeight,
					j,
					d,
					this.personNo,
					animeFr_c,
					animIndex,
					ref this.stateActMv,
					ref this.stateActDm,
					ref floorHeight,
					ref this.jumpVy,
					ref this.posAddJump.x,
					ref this.posAddJumpBuffer.x,
					ref this.playerDir,
					false,
					this.posNow.x,
					this.posReal.y,
					ref this.posNow.z,
					ref this.needleDeath_f,
					ref this.splash_f);

				if (this.stateActMv == Konst._K.enActMv.eam_jump && stateActMvPast != Konst._K.enActMv.eam_jump && this.stateActDm == Konst._K.enActDm.ead_normal) {
					// The jump direction is the sign of d taken on the first jump frame: d = -0.5
					// gives -1, and d = 0 leaves 0.
					this.jumpInitDir = 0;
					if (d != 0) {
						this.jumpInitDir = Mathf.Abs (d) / d;
					}
				}

				if (this.stateActDm == Konst._K.enActDm.ead_death) {
					SetNewAnimeDmDt(this.stateActDm);
					this.SetForceRecoverPointOnLadder();
				}
			}
		} else {
			// Normal player control always recomputes height through GetJumpData.
			this.posNow.y = this.GetJumpData (floorHeight, j, d);
		}

		this.posAddMove.z = this.GetWalkZData(d, g);
		//斜め歩きの場合
		if (this.stateActMv == Konst._K.enActMv.eam_walk || this.stateActMv == Konst._K.enActMv.eam_carryWalk) {
			if (d != 0 && g != 0) {
				if (this.mapChip.beam_f == false) {
					// When walking diagonally off a beam, both axes are scaled by the same factor:
					// steps of 4 and 4 become about 2.83 each.
					this.posAddMove.x = this.posAddMove.x * 0.7072136f;
					this.posAddMove.z = this.posAddMove.z * 0.7072136f;
				}
			}
		}

		//移動差分の適用
		this.SetMoveDt(g, floorHeight, this.floorHeight);
		// The real position is copied before ChangeDotScale is applied to posNow, and the camera
		// copy after it.
		this.SetPosDataNowToReal();

		this.posNow.x = ChangeDotScale (this.posNow.x);
		this.posNow.y = ChangeDotScale (this.posNow.y);
		this.posNow.z = ChangeDotScale (this.posNow.z);
		this.SetPosDataNowToCam();


		//向き
		if (this.scale.x == base.transform.localScale.x) {
			// The stored scale is reloaded from the transform only when its x already matches; a
			// flip kept in the field stays in place.
			scale = base.transform.localScale;
		}

		SetForceDmMotion ();//強制変更に対応

		// Facing flips only when d points against the current scale.x sign and the state allows
		// movement; d = 0 keeps the facing.
		if (refObj.CannotMvState(this.stateActMv, this.stateActDm) == false) {
			if (d > 0 && this.scale.x < 0 || d < 0 && this.scale.x > 0) {
				this.scale.x = this.scale.x * -1;
			}
		}

		// The facing is ±1 from the scale.x sign; a zero scale counts as +1.
		float playerDirTemp = 1f;
		if (this.scale.x < 0) {
			playerDirTemp = -1.0f;
		}
		this.playerDir = playerDirTemp;

		if (refObj.personRefDt [personNo].onShip_f == true) {
			if (refObj.playerRefDt [personNo].denyInput_f == true) {
				this.stateActMvPast = Konst._K.enActMv.eam_punchA;//歩行待機中のカットイン時に歩行エフェクトがずっと表示されることになるため回避
				this.stateActMv = Konst._K.enActMv.eam_normal;
			}
		}

		this.SetNewAnimeMvDt (this.stateActMv);
		SetAnimeDt (g);

		this.SetPosDataNowToGlobal();


		//攻撃判定と食らい判定
		float atkVec_x = animePr[animIndex, 11] * 5f + posNow.x;
		float atkVec_y = animePr[animIndex, 12] * 5f + posNow.y;
		float atkRect_x = animePr[animIndex, 13] * 5f;
		float atkRect_y = animePr[animIndex, 14] * 5f;

		float bodyHit_x = animePr[animIndex, 15] * 5f + posNow.x;
		float bodyHit_y = animePr[animIndex, TEQ_SPINHEAD_MT_FR] * 5f + posNow.y;
		float bodyHitSX = animePr[animIndex, 17] * 5f;
		float bodyHitSY = animePr[animIndex, 18] * 5f;

		//無敵なら食らい判定なくす
		bool isHitC_smokeTemp = false;
		// During an invincible awake attack both the local sizes and refObj rect sets 0 and 1 are
		// zeroed, so nothing can hit or be hit.
		if (IsAwakeMutekiAtk () == true) {
			atkRect_x = 0;
			atkRect_y = 0;
			bodyHitSX = 0;
			bodyHitSY = 0;
			refObj.personRefDt [personNo].rectSet [0].width = 0;
			refObj.personRefDt [personNo].rectSet [0].height = 0;
			refObj.personRefDt [personNo].rectSet [1].width = 0;
			refObj.personRefDt [personNo].rectSet [1].height = 0;
		} else {
			refObj.personRefDt [personNo].atkFromAwakeState = Konst._K.enActMv.eam_init;
		}

		bool isCutinTemp = stgMng.GetDenyInput (personNo);
		bool isLoseDemo = false;
		// The lose demo only applies in scene Stage01-2, areas 1 and 2, and it blocks all damage
		// below.
		if (stgMng.GetStgAreaNo () == 1 || stgMng.GetStgAreaNo () == 2) {
			if (Application.loadedLevelName == "Stage01-2") {
				isLoseDemo = true;
			}
		}

		int thrownItemNoTemp = -1;
		bool IsEncsaleTemp = false;
		// Thrown-item hits are only tested when not blinking, when time advances and when no
		// cut-in is running; the call also fills the smoke flag, the item index and the attacker
		// number.
		if (mutekiBlinkTime_dc < 1) {
			if (refObj.updateTime_f == true && isCutinTemp == false) {
				IsEncsaleTemp = refObj.IsHitThrowingItems (personNo, this.posNow.x, this.posNow.y, this.posNow.z, atkVec_x, atkVec_y, atkRect_x, atkRect_y, bodyHit_x, bodyHit_y, bodyHitSX, bodyHitSY, ref isHitC_smokeTemp, ref thrownItemNoTemp, ref refObj.personRefDt [personNo].a_charNo);
			}
		}

		bool isGimmickHitTemp = false;
		Konst._K.enGmkType gimmickHitTypeTemp = Konst._K.enGmkType.ecw_Max;
		if (mutekiBlinkTime_dc < 1) {
			isGimmickHitTemp = refObj.IsHitPlayerToGimmickAll (personNo, ref gimmickHitTypeTemp);
		}

		//回転中のギア
		bool IsHitSpinningGimmiTemp = false;
		// A spinning gear hurts only when the gear sits in this player's current map chip, the
		// player is not blinking, the new floor height is not above the stored one, and the damage
		// state is normal.
		if (stgMng.IsGearSpinning (stgMng.stageMapDt [(int)chipArrNo.y, (int)chipArrNo.x].gimmickNo) == true && mutekiBlinkTime_dc < 1 && (floorHeight <= this.floorHeight) && this.stateActDm == Konst._K.enActDm.ead_normal) {
			IsHitSpinningGimmiTemp = true;
		}

		bool isPunchHit = false;
		if (isCutinTemp == false) {
			isPunchHit = refObj.IsHitPlayerFromPlayer (personNo);
		}

		if (kDt.debugMuteki_f == true) {
			// Debug invincibility sets the counter to 1 every frame, so every "< 1" hit check
			// below fails; the decrement further down never leaves it at 0 for long.
			mutekiBlinkTime_dc = 1;
		}

		bool damageHit_f = false;
		if (mutekiBlinkTime_dc < 1) {
			// Damage needs all of these: not blinking, at least one of five hit sources, and no
			// cut-in or lose demo. State only changes on frames where time advances, but
			// damageHit_f is still set, so flying and grasp motion are skipped even with time
			// stopped.
			if (refObj.IsHitPlayerFromEnemyAll (personNo) == true || IsEncsaleTemp == true || isGimmickHitTemp == true || IsHitSpinningGimmiTemp == true || isPunchHit == true) {
				if (isCutinTemp == false && isLoseDemo == false) {
					if (refObj.updateTime_f == true) {
						this.posAddMove.x = 0;
						this.posAddJump.x = 0;
						if (refObj.personRefDt [personNo].possessingItemSNo >= 0) {
							// A held item is dropped: its state and possessor are cleared, the
							// throw offsets give a vertical offset that is used at ×5 above the
							// player, and the held index goes back to -1.
							refObj.SetItemState (refObj.personRefDt [personNo].possessingItemSNo, Konst._K.enItemState.eis_Drop);
							refObj.SetPossessorStateDt (refObj.personRefDt [personNo].possessingItemSNo, -1, Konst._K.enActMv.eam_normal, 0);
							int addV = 0;
							int addH = 0;
							float addDummy = 0f;
							Konst._K.enItemName thObjTypeNo = refObj.itemRefDt [refObj.personRefDt [personNo].possessingItemSNo].itemTypeNo;
							refObj.SetThrowItemDt (false, refObj.personRefDt [personNo].charTypeNo, thObjTypeNo, ref addV, ref addH, ref addDummy, ref addDummy, ref addDummy);
							refObj.SetReleasedItemPos (refObj.personRefDt [personNo].possessingItemSNo, posNow.x, posNow.y + addV * 5f, posNow.z, playerDirTemp);
							refObj.personRefDt [personNo].possessingItemSNo = -1;
						}
						if (stateActMv == Konst._K.enActMv.eam_ladder) {
							//梯子の上に居てやられた場合下に落とす
							mapChip.ladder_f = false;
							// Clearing the ladder flags makes a player hit on a ladder fall
							// instead of staying on it.
							mapChip.ladderLowBeam_f = false;
						}

						//煙彈が刺さったかチェック
						bool isHitC_smoke = false;
						// The smoke flag here is only set when a thrown item was hit and that item
						// is the smoke type.
						if (thrownItemNoTemp >= 0) {
							if (refObj.itemRefDt [thrownItemNoTemp].itemTypeNo == Konst._K.enItemName.ein_C_Smoke) {
								isHitC_smoke = true;
							}
						}
						// Item hits other than smoke, the four listed gimmick types, spinning
						// gears and ladder hits all use the item-defense attacker state and the
						// jump state. A gear changes the attacker state to grpCnlBk. The item
						// sound plays only for an item hit; every other case plays SE57.
						if ((IsEncsaleTemp == true && isHitC_smoke == false) || (isGimmickHitTemp == true && (gimmickHitTypeTemp == Konst._K.enGmkType.ecw_rck || gimmickHitTypeTemp == Konst._K.enGmkType.ecw_lnc2D || gimmickHitTypeTemp == Konst._K.enGmkType.ecw_pilD || gimmickHitTypeTemp == Konst._K.enGmkType.ecw_pilU)) || IsHitSpinningGimmiTemp || stateActMv == Konst._K.enActMv.eam_ladder) {
							if (IsEncsaleTemp == true) {
								sndObj.SetSEItem (refObj.itemRefDt [thrownItemNoTemp].itemTypeNo, Konst._K.enItemSESet.eis_hit);
							} else {
								sndObj.SetAndPlayEtcSE ("SE57");
							}
							refObj.personRefDt [personNo].a_charState = Konst._K.enActMv.eam_itmDefL;
							this.stateActMv = Konst._K.enActMv.eam_jump;
							if (IsHitSpinningGimmiTemp == true) {
								refObj.personRefDt [personNo].a_charState = Konst._K.enActMv.eam_grpCnlBk;
							}
						}

						SetFlyMotion (floorHeight, IsEncsaleTemp, isHitC_smokeTemp, isHitC_smoke, thrownItemNoTemp);

						if (IsHitSpinningGimmiTemp == true) {
							// Gear damage is sent with fixed enemy and gimmick values instead of
							// the attacker data, and the gear flag is marked.
							refObj.SetPersonDamageFromEnemy (personNo, Konst._K.enActMv.eam_normal, Konst._K.enEnemyTypeNo.eet_non, false, true, Konst._K.enGmkType.ecw_gerL, -1);
							refObj.personRefDt[personNo].flyFromGear_f = true;
						} else {
							refObj.SetPersonDamageFromEnemy (personNo, refObj.personRefDt [personNo].a_charState, refObj.personRefDt [personNo].a_charTypeNo, IsEncsaleTemp, isGimmickHitTemp, gimmickHitTypeTemp, thrownItemNoTemp);
						}
						if (IsEncsaleTemp == false && isGimmickHitTemp == false && IsHitSpinningGimmiTemp == false) {
							// The attacker's hit flag is only raised for enemy or player-punch
							// hits, never for items or gimmicks.
							refObj.SetAtkHitFlag (refObj.personRefDt [personNo].a_charNo, personNo);
						}
					}
					damageHit_f = true;
				}
			}
		}

		if (damageHit_f == false) {
			//飛び系移動動作
			if (this.stateActDm == Konst._K.enActDm.ead_fly1_f || this.stateActDm == Konst._K.enActDm.ead_fly1_b || this.stateActDm == Konst._K.enActDm.ead_grpFlyA || this.stateActDm == Konst._K.enActDm.ead_grpFlyB) {
				// Flying damage motion can change g through the ref argument.
				SetFlyingMotion (floorHeight, ref g);

				if (refObj.updateTime_f == false) {
					// With time stopped, x is rebuilt from the display position, which reverses
					// the offset applied when posDisp.x is set below.
					this.posNow.x = posDisp.x + this.leftToCenter * 5f * playerDirTemp;
				}
			}
			//何もしない・移動しないつかみ状態
			else if (IsGraspedNoMoveState () == true) {
				SetGraspMotion (playerDirTemp, ref floorHeight);
			}
		}




		//デュエル終了チェック
		if (stgNo == Konst._K.enStageSeq.ess_Duel) {
			// Each player marks itself judged every duel frame. Once both are judged and no result
			// exists, the KO flags decide: both KO is a draw, only 1P KO gives 2P the win, and
			// only 2P KO gives 1P the win. With neither KO the result stays unset.
			refObj.playerRefDt [personNo].duelKOJudged_f = true;
			if (refObj.playerRefDt [0].duelKOJudged_f == true && refObj.playerRefDt [1].duelKOJudged_f == true) {
				if (refObj.duelResult == Konst._K.enDuelResult.edr_non) {
					bool[] isKO = { refObj.playerRefDt [0].duelKOFinished_f, refObj.playerRefDt [1].duelKOFinished_f };
					if (refObj.playerRefDt [0].duelKOFinished_f == true || refObj.playerRefDt [1].duelKOFinished_f == true) {
						if (isKO [0] == true && isKO [1] == true) {
							refObj.duelResult = Konst._K.enDuelResult.edr_Draw;
						} else if (isKO [0] == true) {
							refObj.duelResult = Konst._K.enDuelResult.edr_Win2P;
						} else if (isKO [1] == true) {
							refObj.duelResult = Konst._K.enDuelResult.edr_Win1P;
						}
						refObj.duelResultState = Konst._K.enDuelResultState.eds_VanishWait;
					}
				}
			}
		} else if (stgNo == Konst._K.enStageSeq.ess_Survival) {
			//サバイバル終了
			if (refObj.survivalResultState == Konst._K.enSurvivalResultState.ess_non) {
				// In 1P mode the survival run ends when 1P dies; in other modes 2P must also be
				// dead.
				if (kDt.dead1P_f == true) {
					if(kDt.GetGameMode() == Konst._K.enGameMode.egm_1P || kDt.GetGameMode() != Konst._K.enGameMode.egm_1P && kDt.dead2P_f == true) {
						refObj.survivalResultState = Konst._K.enSurvivalResultState.ess_VanishWait;
					}
				}
			}
		}




		//つかまれている場合、位置は相手の位置に固定される
		int predatorPNo = refObj.personRefDt[personNo].predatorNo;

		// A grasped, non-moving player copies y and z from its grasper's shared data; x is set by
		// SetPosDtReleasedFromPredator.
		if (IsGraspedNoMoveState () == true && predatorPNo >= 0) {
			RefereeObj.PersonRefDt pRefDtPre = refObj.personRefDt [predatorPNo];
			this.posNow.y = pRefDtPre.posY;
			this.posNow.z = pRefDtPre.posZ;
		}

		SetPosDtReleasedFromPredator (predatorPNo, playerDirTemp);

		//表示位置
		this.posDisp.x = this.posNow.x - this.leftToCenter * 5f * playerDirTemp;
		// Even walk frames sink the sprite one unit, but a nonzero animePr column 2 value replaces
		// that offset.
		float animUpPosOfs_y = 0f;
		float animPrVertex_y = animePr[animIndex, 2];
		if(this.stateActMv == Konst._K.enActMv.eam_walk && animIndex % 2 == 0){
			animUpPosOfs_y = -1f;
		}
		if(animPrVertex_y != 0f){
			animUpPosOfs_y = animPrVertex_y;
		}

		float sobutGroundCheckBroken_y = 0f;
		// Off a beam, standing where the south chip is a beam and equals the center chip lowers
		// the sprite by TEQ_SPEEDX_SOBUT.
		if(this.mapChip.beam_f == false){
			if(this.mapChip.southBeam_f == true && this.mapChip.south == this.mapChip.center){
				sobutGroundCheckBroken_y = TEQ_SPEEDX_SOBUT;
			}
		}

		// Depth is folded into screen height: y = 100, z = 40 and an offset of -1 give 100 + 40 -
		// 5 = 135, before the south-beam adjustment.
		this.posDisp.y = this.posNow.y + this.posNow.z + animUpPosOfs_y * 5f - sobutGroundCheckBroken_y;

		// Grasp moves push the sorting key back by 5 units: z = 200 gives order 9800, or 9805
		// while grasping, so a larger z draws behind.
		float graspMv_large_y = 0f;
		if(this.stateActMv == Konst._K.enActMv.eam_grasp || this.stateActMv == Konst._K.enActMv.eam_grpAtkA || this.stateActMv == Konst._K.enActMv.eam_grpAtkB ||
			this.stateActMv == Konst._K.enActMv.eam_grpUKick || this.stateActMv == Konst._K.enActMv.eam_grpThrow || this.stateActMv == Konst._K.enActMv.eam_graspPr){
			graspMv_large_y = 1f;
		}
		SpriteRenderer spriteRendererTemp ;
		spriteRendererTemp = GetComponent<SpriteRenderer>();
		spriteRendererTemp.sortingOrder = 10000 - (int)(this.posNow.z - (graspMv_large_y * 5f));

		this.posDisp.z = 0f;
		//現在画面より外に落ちたら落下死
		if (goCam.transform.position.y - 540f > this.posDisp.y && this.stateActDm != Konst._K.enActDm.ead_death && this.stateActDm != Konst._K.enActDm.ead_awake &&
			this.stateActMv != Konst._K.enActMv.eam_walk && this.stateActMv != Konst._K.enActMv.eam_ladder) {
			// Falling more than 540 below the camera's y, outside death, awake, walk and ladder,
			// sets fall death, loads the countdown and forces the death state.
			this.fallDead_f = true;
			this.fallDead_dc = FALL_DEAD_MAX;

			this.SetForceRecoverPointOnLadder ();

			this.stateActDm = Konst._K.enActDm.ead_death;
		} else {
			if (this.fallDead_dc > 0 && refObj.updateTime_f == true) {
				// The fall death countdown only runs on frames where time advances.
				this.fallDead_dc--;
			}
		}

		this.SetRectPlayerMv(playerDirTemp,this.posNow.y + this.posNow.z);

		refObj.SetUpdatePersonPosStateDt(personNo ,posNow.x,posNow.y,posNow.z,Funk._F.GetSign_F(transform.localScale.x),stateActMv,stateActDm,animIndex,(int)leftToCenter);
		this.SetPosDataFromDisp();


		// The sprite is swapped for dead[9] when the blink counter mod 4 is 2 or 3, so for example
		// 7 and 6 swap, 5 and 4 do not. It is also swapped while awake with more than 1 left, or
		// during a blinking awake attack.
		if ( mutekiBlinkTime_dc % 4 > 1 ||//点滅
			(this.stateActDm == Konst._K.enActDm.ead_awake && mutekiBlinkTime_dc > 1)||
			(IsAwakeMutekiAtkBlink()==true)) {
			GetComponent <SpriteRenderer>().sprite = spriteLoad.GetPlSpriteFromSpriteNo(dead[9], (int)(this.playerType));
		}
		if (mutekiBlinkTime_dc > 0) {
			if (refObj.updateTime_f == true) {//無敵時間をカウント
				// Invincibility time only counts down when time advances.
				mutekiBlinkTime_dc--;
			}
		}

		//コンティニュー回数をチェック
		refObj.SetContinueCount(personNo);

		if (needleDeath_f == false) {
			// Splash or fall death hides the character with zero scale, unless the death came from
			// needles.
			if (splash_f == true || fallDead_f == true) {
				scale = new Vector3 (0, 0, 0);
			}
		}
		// The transform scale is written every frame, so changes to scale above, such as a flip or
		// zero scale, take effect here.
		base.transform.localScale = scale;

		// Scene Stage11-5, area 0, keeps the camera following even when IsCameraMove says no.
		if (IsCameraMove (ref this.midCamPos_f) == true) {
			SetCameraPos ();
		} else if (Application.loadedLevelName == "Stage11-5" && stgMng.GetStgAreaNo() == 0) {
			SetCameraPos ();
		}

		// The past states are saved after every state change this frame, so next frame's
		// transition checks compare against this frame's final states.
		this.stateActMvPast = this.stateActMv;
		stateActDmPast = stateActDm;





		// Standing, walking or crouching in the normal damage state counts as a normal motion for
		// area tracking.
		bool normalMotion_f = false;
		if (this.stateActDm == Konst._K.enActDm.ead_normal) {
			if (stateActMv == Konst._K.enActMv.eam_normal ||//立っているもしくは歩いている
				stateActMv == Konst._K.enActMv.eam_walk ||
				stateActMv == Konst._K.enActMv.eam_crouch) {
				normalMotion_f = true;
			}
		}
		//現在の地面のチェックと記録
		int plStgMapX = Mathf.FloorToInt (posNow.x / TEQ_SPEEDX_SOBUT);
		// Map cell indices come from floor division by TEQ_SPEEDX_SOBUT; negative positions round
		// down to negative cells.
		int plStgMapZ = Mathf.FloorToInt (posNow.z / TEQ_SPEEDX_SOBUT);
		stgMng.SetForceAddAreaNo(plStgMapX,plStgMapZ, normalMotion_f);

		stgMng.SetPlayerMapChipDt (personNo, plStgMapX, plStgMapZ);

		bool IsSpecialMapChip = false;
		// Map rows are stored in reverse z: with mapChipMax_Z = 20, cell z 3 reads row 16.
		int chip_z = stgMng.mapChipMax_Z -1 - plStgMapZ;
		if (stgMng.GetMapChipProp (plStgMapX, chip_z, Konst._K.enMapChipProp.emp_splash) ||
			stgMng.GetMapChipProp (plStgMapX, chip_z, Konst._K.enMapChipProp.emp_death)) {
			IsSpecialMapChip = true;
		}

		float nowChipHeight = floorHeight;
		float[] arrPlChipH_myside = new float[3];
		float[] arrPlChipH_opside = new float[3];
		for (int i = 0; i < 3; i++) {
			// Chip height is turned into world height as (height × 8 + lowestFloor) × 5; height 2
			// with lowestFloor 0 gives 80. Index i reads cells one to three away on each side.
			arrPlChipH_myside [i] = (stgMng.GetMapChipHeight (plStgMapX + (i + 1), chip_z) * 8f + stgMng.lowestFloor) * 5f;
			arrPlChipH_opside [i] = (stgMng.GetMapChipHeight (plStgMapX - (i + 1), chip_z) * 8f + stgMng.lowestFloor) * 5f;
		}
		bool halfSlopeMove_f = false;
		bool sameChip_f = false;
		bool sameRightChip_f = false;
		bool sameLeftChip_f = false;
		bool rightVsCenterChip_f = false;
		bool leftVsCenterChip_f = false;
		// Each flag compares neighbouring cell heights exactly with ==; floating values that
		// differ slightly count as different.
		if ((nowChipHeight == arrPlChipH_myside [0]) && (nowChipHeight == arrPlChipH_opside [0])) {
			sameChip_f = true;
		}
		if ((nowChipHeight == arrPlChipH_myside [0]) && (arrPlChipH_myside [0] == arrPlChipH_myside [1])) {
			rightVsCenterChip_f = true;
		}
		if ((nowChipHeight == arrPlChipH_opside [0]) && (arrPlChipH_opside [0] == arrPlChipH_opside [1])) {
			leftVsCenterChip_f = true;
		}
		if ((arrPlChipH_myside [0] == arrPlChipH_myside [1]) && (arrPlChipH_myside [2] == arrPlChipH_myside [1])) {
			sameRightChip_f = true;
		}
		if ((arrPlChipH_opside [0] == arrPlChipH_opside [1]) && (arrPlChipH_opside [2] == arrPlChipH_opside [1])) {
			sameLeftChip_f = true;
		}
		// A ground position is recorded when seven cells in a row are level, or when posGround.x
		// is still 0.
		if (sameChip_f == true && rightVsCenterChip_f == true && leftVsCenterChip_f == true && sameRightChip_f == true && sameLeftChip_f == true) {
			halfSlopeMove_f = true;
		}
		if (posGround.x == 0) {
			halfSlopeMove_f = true;
		}

		// The first frame standing or walking after the ladder also allows recording.
		if (this.stateActMvLadderPast_f == true) {
			if (this.stateActMv == Konst._K.enActMv.eam_normal || this.stateActMv == Konst._K.enActMv.eam_walk) {
				halfSlopeMove_f = true;
			}
		}
		if (this.stateActMv == Konst._K.enActMv.eam_ladder) {
			this.stateActMvLadderPast_f = true;
		} else {
			this.stateActMvLadderPast_f = false;
		}

		bool jumpBrakingOnly_f = false;
		// Jumps and these aerial attacks are marked so that leaving the floor in them does not
		// snap the ground point.
		if (this.stateActMv == Konst._K.enActMv.eam_jump ||//ジャンプしている
			this.stateActMv == Konst._K.enActMv.eam_bakuma ||
			this.stateActMv == Konst._K.enActMv.eam_ryubi ||
			this.stateActMv == Konst._K.enActMv.eam_finSp1 ||
			this.stateActMv == Konst._K.enActMv.eam_spinhead ||
			this.stateActMv == Konst._K.enActMv.eam_sobut) {
			jumpBrakingOnly_f = true;
		}
		// Dead, awake, fallen and splashed characters never update the safe ground point.
		if (this.stateActDm != Konst._K.enActDm.ead_death && this.stateActDm != Konst._K.enActDm.ead_awake && this.fallDead_f == false && this.splash_f == false) {
			if ((halfSlopeMove_f == true && IsSpecialMapChip == false) || (this.stateActMv == Konst._K.enActMv.eam_ladder && this.stateActDm == Konst._K.enActDm.ead_normal)) {
				bool groundJumpSkip_f = false;
				bool groundableMotion_f = false;
				// Standing and walking always count as grounded; some attack states count only for
				// the listed debug enemy types.
				switch (this.stateActMv) {
				case Konst._K.enActMv.eam_normal:
				case Konst._K.enActMv.eam_walk:
					groundableMotion_f = true;
					break;
				case Konst._K.enActMv.eam_sobut:
					if (charDebugType == Konst._K.enEnemyTypeNo.eet_Abo) {
						groundableMotion_f = true;
					}
					break;
				case Konst._K.enActMv.eam_headbutt:
					switch (charDebugType) {
					case Konst._K.enEnemyTypeNo.eet_Wil:
					case Konst._K.enEnemyTypeNo.eet_Row:
					case Konst._K.enEnemyTypeNo.eet_Mas:
					case Konst._K.enEnemyTypeNo.eet_Ex05:
						groundableMotion_f = true;
						break;
					}
					break;
				case Konst._K.enActMv.eam_elbow:
					switch (charDebugType) {
					case Konst._K.enEnemyTypeNo.eet_Wil:
					case Konst._K.enEnemyTypeNo.eet_Row:
					case Konst._K.enEnemyTypeNo.eet_Abo:
					case Konst._K.enEnemyTypeNo.eet_Mas:
					case Konst._K.enEnemyTypeNo.eet_Cod:
						groundableMotion_f = true;
						break;
					}
					break;
				}

				//着地している位置を記録
				if ((this.posNow.y == this.floorHeight && groundableMotion_f == true) || (this.stateActMv == Konst._K.enActMv.eam_ladder && this.stateActDm == Konst._K.enActDm.ead_normal)) {
					// The position is recorded only when y equals the field floor height exactly,
					// or on a ladder in the normal state.
					posGround.x = posNow.x;
					posGround.y = posNow.y;
					posGround.z = posNow.z;
					posGroundDir = playerDirTemp;
				} else if (jumpBrakingOnly_f == true) {
					groundJumpSkip_f = true;
				}

				// While walking on a cell whose height differs from the current floor height, the
				// recorded z is left unchanged.
				if (this.stateActMv == Konst._K.enActMv.eam_walk && nowChipHeight != (stgMng.GetMapChipHeight (plStgMapX, chip_z) * 8f + stgMng.lowestFloor) * 5f) {
				} else {
					posGround.z = posNow.z;
				}

				// The ladder flag is set only when recording on a ladder. Otherwise, on uneven
				// ground and not mid-jump, x snaps into the level run: at cell 10, the right-side
				// case gives 12 cells of width minus 5 and the left-side case gives 8 cells.
				ladderForFall_f = false;
				if (this.stateActMv == Konst._K.enActMv.eam_ladder && this.stateActDm == Konst._K.enActDm.ead_normal) {
					ladderForFall_f = true;
				} else if (sameChip_f == false && groundJumpSkip_f == false) {
					if (rightVsCenterChip_f == true) {
						posGround.x = (plStgMapX + 2) * TEQ_SPEEDX_SOBUT - 5f;
					} else if (leftVsCenterChip_f == true) {
						posGround.x = (plStgMapX - 2) * TEQ_SPEEDX_SOBUT;
					} else if (sameRightChip_f == true) {
						posGround.x = (plStgMapX + 3) * TEQ_SPEEDX_SOBUT - 5f;
					} else if (sameLeftChip_f == true) {
						posGround.x = (plStgMapX - 3) * TEQ_SPEEDX_SOBUT;
					}
				}
			}
		}






		//ピヨり状態を解除
		if (this.stateActDm != Konst._K.enActDm.ead_groggy) {
			// Leaving the groggy state destroys any groggy object still linked to this player.
			if (groggyNo >= 0) {
				refObj.DestroyGroggyNo (ref groggyNo);
			}
		}

		// Grasp data is cleared each frame and set again, except in graspPr, where the opponent
		// link is not rebuilt.
		refObj.SetClearGraspStateDt(personNo);
		refObj.SetClearGraspedStateDt(personNo);

		if (this.stateActMv == Konst._K.enActMv.eam_graspPr ) {
		} else {
			refObj.SetGraspingOppNo(personNo);
		}

		//プレイヤーの着地フラグは地面の高さと同じかで判定する
		if (floorHeight == this.floorHeight) {
			// Landing means the new floor height equals the stored one exactly.
			refObj.personRefDt [personNo].floorLanding_f = true;
		} else {
			refObj.personRefDt [personNo].floorLanding_f = false;
		}

		refObj.playerRefDt [personNo].targetable_f = refObj.IsPlayerAlive (personNo);

		//クリア条件を満たしていないか判定
		refObj.SetFinishFlagOn(personNo);
	}

	//入力が無い場合直前のを使用
	private void ApplyInputBtnBuffer()
	{
		// When time advances, an empty input picks up the button saved earlier and the buffer is
		// emptied. When time is stopped, a press is moved into the buffer and removed from this
		// frame. A press of 4 during a stopped frame is therefore used on the next advancing
		// frame.
		if (refObj.updateTime_f == true) {
			if (inputBtn == 0) {
				inputBtn = inputBtnBuffer;
			}
			inputBtnBuffer = 0;
		} else if (inputBtn != 0) {
			inputBtnBuffer = inputBtn;
			inputBtn = 0;
		}
	}

	//敵キャラ操作時のボタン置き換え
	private static int ConvertDebugEnemyInputBtn(Konst._K.enEnemyTypeNo enemyType, int btn)
	{
		// Button numbers are remapped per enemy type, and the order of the checks matters. For
		// Ash, 5 becomes 6 and then 21 becomes 5, so a 21 ends as 5 and is not turned into 6. For
		// Wil, 21 becomes 6 before the 5 check, so it stays 6. Types not listed keep their button
		// unchanged.
		switch (enemyType) {
		case Konst._K.enEnemyTypeNo.eet_Wil:
		case Konst._K.enEnemyTypeNo.eet_Row:
			if (btn == 21) {
				btn = 6;
			}
			if (btn == 5) {
				btn = 9;
			}
			break;
		case Konst._K.enEnemyTypeNo.eet_Lin:
		case Konst._K.enEnemyTypeNo.eet_LinM:
			if (btn == 4) {
				btn = 6;
			}
			if (btn == 21) {
				btn = 0;
			}
			if (btn == 5) {
				btn = 9;
			}
			break;
		case Konst._K.enEnemyTypeNo.eet_Abo:
		case Konst._K.enEnemyTypeNo.eet_Bru:
		case Konst._K.enEnemyTypeNo.eet_Mas:
		case Konst._K.enEnemyTypeNo.eet_Chi:
		case Konst._K.enEnemyTypeNo.eet_Soe:
		case Konst._K.enEnemyTypeNo.eet_Ayu:
		case Konst._K.enEnemyTypeNo.eet_Ex03:
		case Konst._K.enEnemyTypeNo.eet_Ex04:
		case Konst._K.enEnemyTypeNo.eet_Ex05:
		case Konst._K.enEnemyTypeNo.eet_Ex06:
		case Konst._K.enEnemyTypeNo.eet_Ex07:
			if (btn == 21) {
				btn = 6;
			}
			break;
		case Konst._K.enEnemyTypeNo.eet_Jef:
		case Konst._K.enEnemyTypeNo.eet_Jak:
		case Konst._K.enEnemyTypeNo.eet_Yam:
			if (btn == 4) {
				btn = 6;
			}
			if (btn == 21) {
				btn = 13;
			}
			break;
		case Konst._K.enEnemyTypeNo.eet_Cod:
			if (btn == 5) {
				btn = 9;
			}
			if (btn == 21) {
				btn = 6;
			}
			break;
		case Konst._K.enEnemyTypeNo.eet_Cas:
		case Konst._K.enEnemyTypeNo.eet_Sha:
			if (btn == 21) {
				btn = 13;
			}
			break;
		case Konst._K.enEnemyTypeNo.eet_Ash:
			if (btn == 5) {
				btn = 6;
			}
			if (btn == 21) {
				btn = 5;
			}
			break;
		case Konst._K.enEnemyTypeNo.eet_Kod:
			if (btn == 6) {
				btn = 4;
			}
			if (btn == 21) {
				btn = 13;
			}
			break;
		}
		return btn;
	}
}
