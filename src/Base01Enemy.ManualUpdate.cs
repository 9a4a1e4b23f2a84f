/*
 * Runs one frame of an enemy character when its owner calls ManualUpdate rather than through a
 * Unity callback. Early exits skip the whole frame. Otherwise the frame runs in order: AI input,
 * the attack-state step, jump and floor physics, walking, facing, animation, and hit tests against
 * attacks, thrown items and gimmicks. A hit chooses a knock-back or flight reaction. Without a
 * hit, the enemy carries on flying and landing, or follows the action of the character holding it
 * (its predator). Last come the off-camera death check, writing position and state into the shared
 * per-person record in refObj, applying the scale, and saving this frame's states for the next
 * frame.
 */
using UnityEngine;

public partial class Base01Enemy : MonoBehaviour
{
	/// <summary>
	/// The finish flag is turned off near the start and on at the very end, so any early return
	/// below leaves both the flag and all per-person shared data exactly as the previous frame left
	/// them.
	/// </summary>
	public void ManualUpdate()
	{
		// Until online initialisation has happened, the enemy is frozen and logs its name every
		// frame.
		if (onlineInit_f == false) {
			Debug.Log ("NOT_ONLINEINIT" + name);
			return;
		}
		// Pause or a duel-input block skips the whole frame, including physics and animation, not
		// just AI input.
		if (stgMng.pauseDt.pausing_f || refObj.IsDenyInputInDuel()) {
			Debug.Log (name + "PUSINGBREAK");
			return;
		}
		// With enmCharDebug_f set, the frame is skipped without any log.
		if (enmCharDebug_f) {
			return;
		}

		// The >= test depends on the enum order, so game over and every result state declared
		// after it stop enemy updates.
		if (refObj.survivalResultState >= Konst._K.enSurvivalResultState.ess_GameOver) {
			Debug.Log (name + "RESULTBREAK");
			return;
		}
		if (stgMng.IsDebugStopping()) {
			Debug.Log (name + "STAGEBREAK");
			return;
		}
			
		// Paired with SetFinishFlagOn at the end of the method, so the flag is off only while this
		// enemy's frame is in progress.
		refObj.SetFinishFlagOff( personNo );
		UpdatePrePosData();
		// Publishes last frame's move and damage states before SetUpdateState, so shared code sees
		// the state this frame starts from.
		refObj.personRefDt[ personNo ].charState = stateEnmActMvPast;
		refObj.personRefDt[ personNo ].charDamage = stateEnmActDmPast;
		refObj.SetUpdateState( personNo );

		// playerFloorHeight is the working height for this frame, the current y plus whatever
		// SetUpdateJumpVy returns for jumpVy. It is passed by ref through the jump, beam and move
		// steps and later compared with floorHeight to decide whether the enemy has landed.
		float playerFloorHeight = posNow.y + refObj.SetUpdateJumpVy( jumpVy );
		SetInitToNorm( ref playerFloorHeight );

		// Player slots 0 and 1 each have a lock that blocks further damage while set. A player
		// starting a new technique releases its lock, so one technique hits at most once but the
		// next one can hit again.
		for ( int ct = 0; ct <= 1; ct++) {
			if ( plObj[ ct ].newTec_f == true) {
				sameTecHit_f[ ct ] = false;
			}
		}

		// Direction input is an integer per axis, and zero means no input. It stays zero when the
		// AI may not act or debugStopEnemy_f is set.
		int maxXDir1;
		int maxZDir1;

		maxXDir1 = 0;
		maxZDir1 = 0;
		if (aiDt.IsPossibleInput( stateEnmActMv, stateEnmActDm, refObj.personRefDt[ personNo ].a_charTypeNo ) && refObj.debugStopEnemy_f == false) {
			aiDt.SetInputDirCPU( personNo, ref maxXDir1, ref maxZDir1, graspApproach_f  );
		}
		// The integer directions are copied to floats because the walk, move and animation helpers
		// take floats.
		float maxXDir = maxXDir1;
		float maxZDir = maxZDir1;

		bool hitButton_f = false;

		// The button code defaults to 1 while in the grasp state and 0 otherwise, and the AI may
		// overwrite it. A value of 10 is the only one tested in this method.
		int newButtonActive = 0;
		if (stateEnmActMv == Konst._K.enActMv.eam_grasp) {
			newButtonActive = 1;
		}
		if (aiDt.IsPossibleInput( stateEnmActMv, stateEnmActDm, refObj.personRefDt[ personNo ].charTypeNo ) && refObj.debugStopEnemy_f == false) {
			aiDt.SetInputBtnCPU( personNo, ref newButtonActive, stateEnmActMv, stateEnmActDm );
		}

		// graspApproach_f is latched on by button 10 for a front-grasping enemy and stays on
		// across frames. It is cleared only when no player is groggy.
		if (refObj.IsGraspingFrontEnemy( refObj.personRefDt[ personNo ].charTypeNo ) && newButtonActive == 10) {
			graspApproach_f = true;
		}
		
		if (refObj.IsGroggyPlayers() == false) {
			graspApproach_f = false;
		}



		// Floor data is read before the attack step and read again after it, because
		// SetAttackStateEnm can change stateEnmActMv by ref. Both reads are skipped on a ladder.
		if (stateEnmActMv != Konst._K.enActMv.eam_ladder) {
			GetFloorDt();
		}

		// The attack step gets the facing from this frame's current transform scale, before any
		// flip made further down.
		float playerScaleX = transform.localScale.x;
	
		// itemThrowWait_f survives from frame to frame only while in one of the three item-defence
		// states, and it is cleared in every other state.
		if (stateEnmActMv != Konst._K.enActMv.eam_itmDefV &&
		    stateEnmActMv != Konst._K.enActMv.eam_itmDefH &&
		    stateEnmActMv != Konst._K.enActMv.eam_itmDefL)
		{
			itemThrowWait_f = false;
		}

		refObj.SetAttackStateEnm( ref stateEnmActMv, stateEnmActDm, ref animeFr_c, ref itemThrowWait_f, graspApproach_f, 
			false,  false, enemyTypeNo, ref animIndex,personNo,animePr, newButtonActive, maxXDir, maxZDir, posNow.x, posReal.y, posNow.z, playerScaleX );


		
		if (stateEnmActMv != Konst._K.enActMv.eam_ladder) {
			GetFloorDt();
		}



		// Beam floors adjust the working height only while jumpVy is non-zero.
		if (jumpVy != 0 && mapChip.beam_f) {
			SetBeamFloorSpDt( ref playerFloorHeight );
		}

		posAddMove.x = GetWalkXData( maxXDir, maxZDir );
		bool shadowOut_f = false,hitEmptyFloor_f = false;

		// GetJumpDataEnm returns the new y and, through its ref parameters, can also change both
		// states, the working height, jumpVy, the horizontal jump offsets, playerDir, z and the
		// shadow and empty-floor flags.
		posNow.y = refObj.GetJumpDataEnm(
			enemyTypeNo,false , stateEnmActMvPast, floorHeight, hitButton_f,0, personNo, animeFr_c, animIndex, 
			ref stateEnmActMv, ref stateEnmActDm, ref playerFloorHeight, ref jumpVy, ref posAddJump.x, ref posAddJumpBuffer.x, 
			ref playerDir, enmAppearInit, posNow.x, posReal.y, ref posNow.z , ref shadowOut_f ,ref hitEmptyFloor_f);



		// Diagonal walking scales both axes by about 1/√2, so the speed matches straight walking.
		// For example, offsets of 10 and 10 become about 7.07 each. This scaling is skipped on
		// beam floors.
		posAddMove.z = GetWalkZData( maxXDir, maxZDir );
		if (stateEnmActMv == Konst._K.enActMv.eam_walk) {
			if (maxXDir != 0 && maxZDir != 0) {
				if (mapChip.beam_f == false) {
					posAddMove.x = posAddMove.x * 0.7072136f;
					posAddMove.z = posAddMove.z * 0.7072136f;
				}
			}
		}
		// The init state zeroes every walk and jump offset, so SetMoveDt cannot move the enemy
		// while it appears.
		if (System.Enum.Equals( stateEnmActMv, Konst._K.enActMv.eam_init )) {
			posAddMove.x = 0;
			posAddMove.z = 0;
			posAddJump.z = 0;
			posAddJump.x = 0;
			posAddJump.y = 0; 
		}
	
		SetMoveDt( maxZDir, playerFloorHeight );
		
		// The order matters. Now is copied into real first, then now is snapped to the dot scale,
		// and only then is the camera position derived from the snapped values.
		SetPosDataNowToReal();
		posNow.x = ChangeDotScale( posNow.x );
		posNow.y = ChangeDotScale( posNow.y );
		posNow.z = ChangeDotScale( posNow.z );
		SetPosDataNowToCam();
		scale = transform.localScale;
		if (refObj.IsGraspableEnemy(refObj.personRefDt[personNo].charTypeNo)) {
			SetForceDmMotion();
		}
		// The enemy turns to face its target player. If the target's x is greater than its own and
		// scale.x is negative, or the reverse, scale.x is negated. This happens only in the
		// normal, walk and carry states with normal damage, so attacks and reactions keep their
		// facing. The initial 1f is overwritten by the target's x at once.
		float playerMiddleDir = 1f;
		int targetID = refObj.personRefDt[personNo].tgID;
		playerMiddleDir = refObj.personRefDt[targetID].plyObj.glbPos.x;
		if (((playerMiddleDir > posNow.x && scale.x < 0) || (playerMiddleDir < posNow.x && scale.x > 0)) && System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_normal)) {
			if (System.Enum.Equals(stateEnmActMv, Konst._K.enActMv.eam_normal) ||
				System.Enum.Equals(stateEnmActMv, Konst._K.enActMv.eam_walk) || 
				System.Enum.Equals(stateEnmActMv, Konst._K.enActMv.eam_carryNormal) ||
				System.Enum.Equals(stateEnmActMv, Konst._K.enActMv.eam_carryWalk)) {
				if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_normal)) {
					scale.x = scale.x * (-1);
				}
			}
		}
		// A negative initJumpX forces a negative scale, overriding the turn made above.
		if (initJumpX < 0 && scale.x > 0) {
			scale.x = (scale.x) * (-1);
		}
		// playerDir1 is the ±1 sign of scale.x. It is the multiplier for every leftToCenter and
		// grasp offset below.
		float playerDir1 = 1.0f;
		if (scale.x < 0) {
			playerDir1 = -1.0f;
		}
		playerDir = playerDir1;

		if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_normal)) {
			SetNewAnimeMvDt(stateEnmActMv);
		}
		SetAnimeDt( maxZDir ); 

		// While held, the enemy is snapped onto its predator's transform, shifted by the
		// predator's leftToCenter×5 against the facing. A negative predatorNo means there is no
		// holder. In that case the grasped data is cleared, and the states are restored from the
		// shared record only if the damage stored there is normal.
		if (IsGraspedNoMoveState( stateEnmActDm) ) { 
			int predatorID = refObj.personRefDt[personNo].predatorNo;
			if (predatorID >= 0) {
				posNow.x = plObj[ predatorID ].transform.position.x - plObj[ predatorID ].leftToCenter * 5 * playerDir1; 
				posNow.y = plObj[ predatorID ].transform.position.y; 
				posNow.z = plObj[ predatorID ].transform.position.z;
					
			} else {
				refObj.SetClearGraspedStateDt( personNo );
				if (System.Enum.Equals(refObj.personRefDt[personNo].charDamage, Konst._K.enActDm.ead_normal)) {
					stateEnmActDm = refObj.personRefDt[personNo].charDamage;
					stateEnmActMv = refObj.personRefDt[personNo].charState;
				}
			}
		}

	

		// During init the display offset is fixed at 32 and is not taken from the animation.
		if (System.Enum.Equals(stateEnmActMv, Konst._K.enActMv.eam_init) == true) {
			leftToCenter = 32f;
		}

	
		// Display x is shifted by leftToCenter×5 against the facing. For example, x 1000,
		// leftToCenter 32 and facing +1 give 840.
		posDisp.x = posNow.x - leftToCenter * 5 * playerDir1; 

		DebugStop();
		float dispRenewY = 0; 
		// Column 2 of the animation row is a vertical display offset. If it is zero, even walk
		// frames bob by -1. Depth z is folded into screen y: y 0, z 200 and offset -1 give 195.
		float dispBufferY = animePr[ animIndex, 2 ];

		if (stateEnmActMv == Konst._K.enActMv.eam_walk && (animIndex % 2) == 0) {
			dispRenewY = -1f;
		}
		if (dispBufferY != 0) {
			dispRenewY = dispBufferY;
		}
		posDisp.y = posNow.y + posNow.z + dispRenewY * 5; 
		
		float downingAdd = 0;
		if (IsGraspedNoMoveState(stateEnmActDm) ) { 
			downingAdd = 1;
		}

		// Larger z gives a lower sorting order, so the sprite is drawn behind nearer sprites. A
		// held enemy subtracts 5 more. The int cast applies to the whole sum.
		GetComponent<SpriteRenderer>().sortingOrder = 10000 - (int)( ChangeDotScale( ( posReal.z ) ) + downingAdd * 5 );

		posDisp.z = 0;

		SetRectPlayerMv(playerDir1, posNow.y + posNow.z);



		// targetID1 stays -1 (no attacker) unless one of the hit tests below fills it in.
		int targetID1 = -1;
		// The object named PlayerSprite is the default ply1. Its current action is used as the hit
		// technique until a hit names the real attacker.
		Base00Player ply1 = GameObject.Find("PlayerSprite").GetComponent<Base00Player>();
		stateEnmDmTec = ply1.stateActMv;

		if (stateEnmActMv != Konst._K.enActMv.eam_init) {

			// The move and damage animation tables are refreshed for the current states, except
			// during init.
			SetNewAnimeMvDmDt( enemyTypeNo,  stateEnmActMv, stateEnmActDm,  ref animePr ,  ref animeLp );
		}
		
		// Columns 11–14 of the current animation row give the putA box and columns 15–18 the putD
		// box. Each has an x and y offset added to the position and an x and y size, and all of
		// them are multiplied by 5.
		float putAx00 = animePr[animIndex, 11 ] * 5 + posNow.x;
		float putAy00 = animePr[animIndex, 12 ] * 5 + posNow.y;
		float putASi2X = animePr[animIndex, 13 ] * 5;
		float putASi2Y = animePr[animIndex, 14 ] * 5;
		float putDx00 = animePr[animIndex, 15 ] * 5 + posNow.x;
		float putDy00 = animePr[animIndex, 16 ] * 5 + posNow.y;
		float putDSi2X = animePr[animIndex, 17 ] * 5;
		float putDSi2Y = animePr[animIndex, 18 ] * 5;
		bool itemDef_f = false;
		int targetItemID = -1;
		bool itemHit_f = false;

		// Thrown items are tested only on frames where refObj.updateTime_f is set. A hit reports
		// whether it was defended, which item was involved and which person threw it.
		if (refObj.updateTime_f) {
			itemHit_f = refObj.IsHitThrowingItems( personNo, posNow.x, posNow.y, posNow.z, 
				putAx00, putAy00, putASi2X, putASi2Y,
				putDx00, putDy00, putDSi2X, putDSi2Y, ref itemDef_f, ref targetItemID, ref targetID1 ); 
		}

		bool gmkHit_f = false;
		// ecw_Max stands for no gimmick until IsHitPlayerToGimmickAll names one.
		Konst._K.enGmkType targetGmk = Konst._K.enGmkType.ecw_Max; 
		// Unlike the item test, the gimmick test runs every frame. Its result is acted on only
		// inside the update-time branch below.
		if (refObj.IsHitPlayerToGimmickAll( personNo, ref targetGmk )) {
			gmkHit_f = true;
		}

		bool damageHit_f = false;
		if (refObj.updateTime_f) {
			// Damage is handled only on update frames, and only while neither player slot's
			// same-technique lock is set.
			if (sameTecHit_f[0] == false && sameTecHit_f[1] == false ) {
				if (CheckHitDamageFromAttack( ref targetID1 ) || itemHit_f == true || gmkHit_f == true) { 
					// A gimmick hitting a groggy enemy also destroys the groggy entry that
					// groggyNo refers to.
					if (System.Enum.Equals( stateEnmActDm, Konst._K.enActDm.ead_groggy ) && gmkHit_f == true) { 
						refObj.DestroyGroggyNo( ref groggyNo );
					}
					// An item being carried is dropped when the enemy is hit. The item is set to
					// Drop and loses its possessor. It is released at the enemy's position, raised
					// by SetThrowItemDt's addY×5. Then the enemy's carried-item number is set to
					// -1. putDEn is only a sink for three unused outputs.
					if (refObj.personRefDt[personNo].possessingItemSNo >= 0) {
						refObj.SetItemState(refObj.personRefDt[personNo].possessingItemSNo, Konst._K.enItemState.eis_Drop);
						refObj.SetPossessorStateDt(refObj.personRefDt[personNo].possessingItemSNo, -1, Konst._K.enActMv.eam_normal, 0);

						int addY = 0;
						int itemckType = 0;
						float putDEn = 0;
						Konst._K.enItemName putAEn = refObj.itemRefDt[refObj.personRefDt[personNo].possessingItemSNo].itemTypeNo;
						refObj.SetThrowItemDt(false, refObj.personRefDt[personNo].charTypeNo, putAEn, ref addY, ref itemckType, ref putDEn, ref putDEn, ref putDEn);
						refObj.SetReleasedItemPos(refObj.personRefDt[personNo].possessingItemSNo, posNow.x, posNow.y + addY * 5, posNow.z, playerDir1);

						refObj.personRefDt[personNo].possessingItemSNo = -1;
					}

					// Only attackers 0 and 1 have a same-technique lock. Other attacker ids skip
					// it.
					if (targetID1 >= 0 && targetID1 <= 1) {
						sameTecHit_f[ targetID1 ] = true;
					}
					// Once the attacker is known, ply1 and the hit technique switch to that
					// player, and the shared record stores this enemy as a_charNo together with
					// the attacker data.
					if (targetID1 >= 0) {
						ply1 = plObj[ targetID1 ];
						stateEnmDmTec = ply1.stateActMv;


						refObj.personRefDt[personNo].a_charNo = personNo;
						refObj.SetAttackerDt(personNo, targetID1, false);

					}

					// The attacker gets a hit stop with a counter of 1, but only if it is not
					// already in one.
					if (ply1.hitStop_dc <= 0 && ply1.hitStopped_f == false) {
						ply1.hitStop_dc = 1;
						ply1.hitStopped_f = true;
					}

					// A hit that lands while the enemy is already flying sets newHitNG_f. The
					// light-hit ground reactions below are then skipped, so a new hit does not
					// restart the flight.
					bool newHitNG_f = false;
					if ( System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_fly1_f) ||
						System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_fly1_b) ||
						System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_grpFlyA) ||
						System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_grpFlyB)) {
						newHitNG_f = true;
					}

					// playerDir becomes the ±1 sign of the attacker's scale x, which is the
					// direction the knock-back uses.
					playerDir = ply1.transform.localScale.x;

					playerDir = playerDir / Mathf.Abs( playerDir );

					// A jump or jump kick with normal damage counts as aerial even if the working
					// height has not yet risen above the floor.
					bool BakumaAerialF = false;
					if (stateEnmActDm == Konst._K.enActDm.ead_normal) {
						switch (stateEnmActMv) 
						{
						case Konst._K.enActMv.eam_jump:
						case Konst._K.enActMv.eam_jkick:
							BakumaAerialF = true;
							break; 
						}
					}

					// Against an airborne enemy, punches, kicks and finishers are treated as a
					// headbutt. None of the case tables below lists headbutt, so the hit goes to
					// their default branch.
					if (playerFloorHeight > floorHeight || BakumaAerialF == true) {
						switch (stateEnmDmTec) 
						{
						case Konst._K.enActMv.eam_punchA:
						case Konst._K.enActMv.eam_punchB:
						case Konst._K.enActMv.eam_kick:
						case Konst._K.enActMv.eam_finSp1:
						case Konst._K.enActMv.eam_finSp2:
							stateEnmDmTec = Konst._K.enActMv.eam_headbutt; 
							stateEnmActMv = Konst._K.enActMv.eam_jump;
							break;
						}
					}
					// enemyDamageChkF stays true unless the debug check overrides it. While true,
					// it stops a groggy enemy from being sent flying by a punch or kick.
					bool enemyDamageChkF = true;
					if (enmCharDebug_f) {
						enemyDamageChkF = refObj.IsNonFlyDamage( personNo, refObj.personRefDt[ personNo ].a_charState, refObj.personRefDt[ personNo ].a_charTypeNo, targetItemID);
					}
					// The move state is set to jump before the reaction is chosen. Only the
					// grounded branches set it back to normal.
					stateEnmActMv = Konst._K.enActMv.eam_jump; 
					// An item hit plays the item's hit sound. The flight direction is the sign of
					// the item's x minus the enemy's x. A smoke item hitting an enemy on the
					// ground with jumpVy ≤ 0 makes it groggy, and every other item hit sends it
					// flying.
					if (itemHit_f == true) {
						sndObj.SetSEItem( refObj.itemRefDt[ targetItemID ].itemTypeNo, Konst._K.enItemSESet.eis_hit);

						float plDir = Mathf.Sign(refObj.itemRefDt[ targetItemID ].posX - posNow.x);
						if (refObj.itemRefDt[ targetItemID ].itemTypeNo == Konst._K.enItemName.ein_C_Smoke) {
							if (playerFloorHeight <= floorHeight && jumpVy <= 0) {
								SetNewAnimeDmDt(Konst._K.enActDm.ead_groggy);
								stateEnmActMv = Konst._K.enActMv.eam_normal;
							} else {
								stateEnmActMv = Konst._K.enActMv.eam_jump;
								SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
								GetflyData( playerFloorHeight, plDir, targetItemID, true );
							}
						} else {
							stateEnmActMv = Konst._K.enActMv.eam_jump;
							SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
							GetflyData( playerFloorHeight, plDir, targetItemID, true );
						}
					} else {
						// The reaction depends on the attacker's charDebugType. The eet_ply table
						// and the table for other types share most cases. The other types add the
						// item-defence case, handle a repeated sobut differently and have a richer
						// default.
						if (ply1.charDebugType == Konst._K.enEnemyTypeNo.eet_ply) {
							switch (stateEnmDmTec) 
							{
							case Konst._K.enActMv.eam_punchA:
								// punchA makes a groggy enemy fly when enemyDamageChkF is false.
								// If the enemy was not already flying, it takes dam1_f on the
								// ground or flies when airborne. If it was already flying, no new
								// reaction is set.
								if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_groggy) && enemyDamageChkF == false) {
									SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
									GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
									stateEnmActMv = Konst._K.enActMv.eam_jump;
								} else if (newHitNG_f == false) {
									if (playerFloorHeight <= floorHeight && jumpVy <= 0) {
										SetNewAnimeDmDt(Konst._K.enActDm.ead_dam1_f); 
										stateEnmActMv = Konst._K.enActMv.eam_normal;
									} else {
										SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
										GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
										stateEnmActMv = Konst._K.enActMv.eam_jump;
									}
								}
								break;
							case Konst._K.enActMv.eam_punchB:
							// punchB and kick follow the same rule, except that a grounded enemy
							// becomes groggy instead of taking dam1_f.
							case Konst._K.enActMv.eam_kick:
								if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_groggy) && enemyDamageChkF == false) {

									SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
									GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
									stateEnmActMv = Konst._K.enActMv.eam_jump;
								} else if (newHitNG_f == false) {
									if (playerFloorHeight <= floorHeight && jumpVy <= 0) {
										SetNewAnimeDmDt(Konst._K.enActDm.ead_groggy); 
										stateEnmActMv = Konst._K.enActMv.eam_normal;
									} else {
										SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
										GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
										stateEnmActMv = Konst._K.enActMv.eam_jump;
									}
								}
								break;
							// Finishers always send the enemy flying backwards with fly1_b.
							case Konst._K.enActMv.eam_finSp1:
							case Konst._K.enActMv.eam_finSp2:
								SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_b); 
								GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
								stateEnmActMv = Konst._K.enActMv.eam_jump;
							break;
							case Konst._K.enActMv.eam_sobut:
								// In this branch the attacker is eet_ply, which is one of the
								// listed types, so sobut here always sets grpFlyA directly as well
								// as loading its animation.
								if ( ply1.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex01 ||
									ply1.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex02 ||
									ply1.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex03 ||
									ply1.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex04 ||
									ply1.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex06 || 
									ply1.charDebugType == Konst._K.enEnemyTypeNo.eet_ply
									) {
									stateEnmActDm = Konst._K.enActDm.ead_grpFlyA;
									SetNewAnimeDmDt(Konst._K.enActDm.ead_grpFlyA);
								} else {
									SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
								}
								GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
								stateEnmActMv = Konst._K.enActMv.eam_jump;
							break;
							default:
								SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
								GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
								stateEnmActMv = Konst._K.enActMv.eam_jump;
								break;
							}

						} else {
							// This branch handles attackers whose charDebugType is not eet_ply.
							switch (stateEnmDmTec) 
							{
							case Konst._K.enActMv.eam_punchA:
								if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_groggy) && enemyDamageChkF == false) {
									SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
									GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
									stateEnmActMv = Konst._K.enActMv.eam_jump;
								} else if (newHitNG_f == false) {
									if (playerFloorHeight <= floorHeight && jumpVy <= 0) {
										SetNewAnimeDmDt(Konst._K.enActDm.ead_dam1_f); 
										stateEnmActMv = Konst._K.enActMv.eam_normal;
									} else {
										SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
										GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
										stateEnmActMv = Konst._K.enActMv.eam_jump;
									}
								}
								break;
							case Konst._K.enActMv.eam_punchB:
							case Konst._K.enActMv.eam_kick:
								if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_groggy) && enemyDamageChkF == false) {
								
									SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
									GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
									stateEnmActMv = Konst._K.enActMv.eam_jump;
								} else if (newHitNG_f == false) {
									if (playerFloorHeight <= floorHeight && jumpVy <= 0) {
										SetNewAnimeDmDt(Konst._K.enActDm.ead_groggy); 
										stateEnmActMv = Konst._K.enActMv.eam_normal;
									} else {
										SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
										GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
										stateEnmActMv = Konst._K.enActMv.eam_jump;
									}
								}
								break;
							case Konst._K.enActMv.eam_finSp1:
							case Konst._K.enActMv.eam_finSp2:
								SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_b); 
								GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
								stateEnmActMv = Konst._K.enActMv.eam_jump;
								break;
							case Konst._K.enActMv.eam_sobut:
								if ( ply1.charDebugType == Konst._K.enEnemyTypeNo.eet_ply ||
									ply1.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex01 || 
									ply1.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex02 ||
									ply1.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex03 ||
									ply1.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex04 ||
									ply1.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex06) {
									// A sobut that hits an enemy already in grpFlyA gives fly1_f
									// instead, so a second sobut does not start grpFlyA again.
									if (stateEnmActDm != Konst._K.enActDm.ead_grpFlyA) {
										stateEnmActDm = Konst._K.enActDm.ead_grpFlyA; 
										SetNewAnimeDmDt(Konst._K.enActDm.ead_grpFlyA);
									} else {
										SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
									}
								} else {
									SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
								}
								GetflyData( playerFloorHeight, 0.0f, targetItemID, false ); 
								stateEnmActMv = Konst._K.enActMv.eam_jump;
								break;
							// An attacker in an item-defence state knocks the enemy into fly1_f.
							case Konst._K.enActMv.eam_itmDefV:
							case Konst._K.enActMv.eam_itmDefH:
							case Konst._K.enActMv.eam_itmDefL:
								SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
								GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
								stateEnmActMv = Konst._K.enActMv.eam_jump;
								break;
							default:
								{
									// If the shared record's attacker type is eet_ply, the flight
									// motion comes from GetFlyDtFromPlayerAtk, which writes the
									// jump offsets, the working height and jumpVy in place of
									// GetflyData.
									bool newHitF = false;
									if (refObj.personRefDt[personNo].a_charTypeNo == Konst._K.enEnemyTypeNo.eet_ply) {
										Konst._K.enActDm repDmFly = Konst._K.enActDm.ead_fly1_f;
										bool attackKaze_f = false;
										if (stateEnmDmTec == Konst._K.enActMv.eam_sobut) {
											attackKaze_f = true;
										}
										if (attackKaze_f) {
											repDmFly = Konst._K.enActDm.ead_grpFlyA;
										}
										SetNewAnimeDmDt(repDmFly); 
										refObj.GetFlyDtFromPlayerAtk( ref playerFloorHeight, personNo, stateEnmDmTec,  ref posAddJump.x, ref posAddJumpBuffer.x, ref posAddJump.y, 
											ref posAddMove.y, ref jumpVy, refObj.personRefDt[ personNo ].a_dirX ); 
									} else {
										// Otherwise the reaction type comes from
										// SetPersonDamageReactionFromEnemy. Kubifuri and Kagami
										// give the ground reactions dam1_f and groggy, but only
										// when the enemy is not already flying and its move state
										// is not jump.
										Konst._K.enEnmAtkDmType putAtDmType = refObj.SetPersonDamageReactionFromEnemy( personNo, refObj.personRefDt[ personNo ].a_charState, refObj.personRefDt[ personNo ].a_charTypeNo, targetItemID);
										if (newHitNG_f == false) {
											if (stateEnmActMv != Konst._K.enActMv.eam_jump) {
												switch (putAtDmType) {
												case Konst._K.enEnmAtkDmType.eef_Kubifuri:
													newHitF = true;
													SetNewAnimeDmDt(Konst._K.enActDm.ead_dam1_f); 
													break;
												case Konst._K.enEnmAtkDmType.eef_Kagami:
													newHitF = true;
													SetNewAnimeDmDt(Konst._K.enActDm.ead_groggy); 
													break;
												}
											}
										}

										// If no ground reaction was chosen, the enemy flies. A Jef
										// attacker whose stored state is bakuma sends it into
										// grpFlyA with no item, unless it is already in grpFlyA.
										if (newHitF == false) { 
											if (refObj.personRefDt[ personNo ].a_charTypeNo == Konst._K.enEnemyTypeNo.eet_Jef &&
												refObj.personRefDt[ personNo ].a_charState == Konst._K.enActMv.eam_bakuma &&
												stateEnmActDm != Konst._K.enActDm.ead_grpFlyA) { 
												stateEnmActDm = Konst._K.enActDm.ead_grpFlyA;
												SetNewAnimeDmDt(Konst._K.enActDm.ead_grpFlyA);
												GetflyData( playerFloorHeight, 0.0f, -1, false ); 
											} else {
												SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
												GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
											}
											stateEnmActMv = Konst._K.enActMv.eam_jump;
										}
									}
								}
							break;
							}
						}
						
					}

					// Groggy is kept only together with the normal move state. Groggy combined
					// with any other move state is turned into flight.
					if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_groggy) &&
						!System.Enum.Equals(stateEnmActMv, Konst._K.enActMv.eam_normal)) 
					{ 
						SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f); 
						GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
						stateEnmActMv = Konst._K.enActMv.eam_jump;
					}

					// Gimmick damage is reported on every hit. Stamina, points and the attacker's
					// hit flag are updated only for non-gimmick hits, and a gimmick hit plays SE57
					// instead.
					refObj.SetEnemyDamageFromGimmick(personNo, gmkHit_f, targetGmk);
					if (gmkHit_f == false) {
						refObj.SetPersonStaminaFromDm(personNo, stateEnmDmTec, targetItemID);
						refObj.SetPersonPointsFromAtk(targetID1, stateEnmDmTec, targetItemID, personNo);
						refObj.SetAtkHitFlag( targetID1, personNo );
					} else {
						sndObj.SetAndPlayEtcSE( "SE57" ); 
					}
					// A hit this frame skips the flight, grasp and recovery handling below until
					// the next frame.
					damageHit_f = true;
				}
			}
		}

	

		// Flight continues without a new hit. FlyFallDown may overwrite the damage state, so the
		// backward and grasp-fly variants are saved first and restored after it. fly1_f is not
		// saved and keeps whatever FlyFallDown sets.
		if ( damageHit_f == false && (
			System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_fly1_f) ||
			System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_fly1_b) ||
			System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_grpFlyA) ||
			System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_grpFlyB))) {






			bool flyB_f = false;
			if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_fly1_b)) {
				flyB_f = true;
			}
			bool flyA_grp_f = false;
			if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_grpFlyA)) {
				flyA_grp_f = true;
			}
			bool flyB_grp_f = false;
			if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_grpFlyB)) {
				flyB_grp_f = true;
			}

			FlyFallDown(); 

			if (flyB_f == true) {
				stateEnmActDm = Konst._K.enActDm.ead_fly1_b;
			}
			if (flyA_grp_f == true) {
				stateEnmActDm = Konst._K.enActDm.ead_grpFlyA;
			}
			if (flyB_grp_f == true) {
				stateEnmActDm = Konst._K.enActDm.ead_grpFlyB;
			}
			
			SetMoveDt( maxZDir, playerFloorHeight ); 
																	
			// The enemy lands when the working height reaches the floor on an update frame. The
			// height is clamped and jumpVy is zeroed, and the enemy goes down, or downB after a
			// backward flight. If stamina is at or below zero, it becomes death and the stage
			// manager is told. The horizontal jump offset is cleared.
			if (playerFloorHeight <= floorHeight && refObj.updateTime_f == true) { 
				playerFloorHeight = floorHeight;
				jumpVy = 0;
				stateEnmActDm = Konst._K.enActDm.ead_down; 
				if (flyB_f == true) {
					stateEnmActDm = Konst._K.enActDm.ead_downB; 
				}

				if (refObj.personRefDt[personNo].stamina <= 0) {
					stateEnmActDm = Konst._K.enActDm.ead_death;
					stgMng.SetDeadFlag(personNo);
				}
				posAddJump.x = 0;
				SetNewAnimeDmDt(stateEnmActDm);
			}
		} else if (damageHit_f == false && IsGraspedNoMoveState( stateEnmActDm) ) {
			
			// While held, the predator is told who it holds and becomes ply1, and its current
			// action, type and animation index drive this enemy. gsxDiff and gsyDiff collect the
			// grasp offset. gFlexChangeDmType_f asks for the damage animation to be reloaded after
			// the switch. noResetAnimS keeps posReal from being pinned to the predator.
			int predatorID = refObj.personRefDt[personNo].predatorNo;
			refObj.personRefDt[predatorID].graspingOppNo = personNo;	//掴んでいる側に掴み相手を知らせる
			ply1 = plObj[ predatorID ];
			stateEnmDmTec = ply1.stateActMv;
			Konst._K.enActMv gsStateEnmActMv = refObj.personRefDt[predatorID].charState;
			Konst._K.enEnemyTypeNo gsStateenmTyp = refObj.personRefDt[predatorID].charTypeNo;
			int gsStateenmIdx = refObj.personRefDt[predatorID].animeIndex;
			bool gFlexChangeDmType_f = false;
			float gsxDiff = 0;
			float gsyDiff = 0;
			bool noResetAnimS = false;
			
			switch (gsStateEnmActMv) {
			//Attack A
			case Konst._K.enActMv.eam_grpAtkA:
				// A Bru predator in attack A uses the atC offset. At animation index 1, while its
				// frame counter is 0 to 2, the enemy is put in grpDmD and each of those frames
				// adds to graspingAtkTimes and awards points. Only frame 0 subtracts the throw
				// damage from stamina and plays the grasp sound. Later frames at index 1 show
				// grpDmC.
				if (gsStateenmTyp == Konst._K.enEnemyTypeNo.eet_Bru) {
					soThrowedDt.GetGraspedPos( enemyTypeNo,  Konst._K.enGraspedRelease.egr_atC, ref gsxDiff, ref gsyDiff);
					if (gsStateenmIdx == 1) {
						if (ply1.animeFr_c <= 2) {
							if (ply1.animeFr_c == 0) {
								int damageWf = 0;
								int damageP = 0;
								refObj.GetBrunoffThrowDt( Konst._K.enEnmLv.eel_Lv00, ref damageWf, ref damageP, ref damageWf, ref damageWf );
								refObj.personRefDt[ personNo ].stamina -= damageP;

								sndObj.SetSEEnemyAtk( Konst._K.enEnemyTypeNo.eet_Bru, Konst._K.enActMv.eam_grasp, 0, false );
							}
							gFlexChangeDmType_f = true;
							stateEnmActDm = Konst._K.enActDm.ead_grpDmD;
							refObj.personRefDt[ predatorID ].graspingAtkTimes += 1;
							refObj.SetPersonPointsFromAtk( predatorID, gsStateEnmActMv, -1, personNo );
							soThrowedDt.GetGraspedPos( enemyTypeNo, Konst._K.enGraspedRelease.egr_atD, ref gsxDiff, ref gsyDiff );
							SetNewAnimeDmDt(stateEnmActDm);
							SetAnimeDt(0);
						} else {
							stateEnmActDm = Konst._K.enActDm.ead_grpDmC;
							SetNewAnimeDmDt(stateEnmActDm);
							SetAnimeDt( 0 );
						}
						
					} 
							
					// In this form gsxDiff is still unscaled, so it is scaled together with
					// leftToCenter. For example, predator x 1000, gsxDiff 10, leftToCenter 30 and
					// facing +1 give 1000 + (10−30)×5 = 900.
					posNow.x = plObj[ predatorID ].glbPos.x + ( gsxDiff - plObj[ predatorID ].leftToCenter ) * 5 * playerDir1; 
					gsyDiff *= 5;
				}
				else
				{
					// For other predators, animation index 1 puts the enemy in grpDmA. The !=
					// guard makes stamina, points and the attack count apply only once per entry
					// into that state.
					if (gsStateenmIdx == 1) {
						if(stateEnmActDm != Konst._K.enActDm.ead_grpDmA) {
							gFlexChangeDmType_f = true;
							stateEnmActDm = Konst._K.enActDm.ead_grpDmA;
							refObj.personRefDt[ predatorID ].graspingAtkTimes += 1;
							refObj.SetPersonStaminaFromDm( personNo, gsStateEnmActMv, -1 );
							refObj.SetPersonPointsFromAtk( predatorID, gsStateEnmActMv, -1, personNo );
						}
					}
				}
				break;
			//Attack B
			case Konst._K.enActMv.eam_grpAtkB:
				// Attack B works the same way. Bru gives grpDmD with the atD offset, and other
				// predators give grpDmB, each counted once per entry.
				if (gsStateenmTyp == Konst._K.enEnemyTypeNo.eet_Bru) {
					soThrowedDt.GetGraspedPos( enemyTypeNo,  Konst._K.enGraspedRelease.egr_atC, ref gsxDiff, ref gsyDiff);
					if (stateEnmActDm != Konst._K.enActDm.ead_grpDmD) {
						gFlexChangeDmType_f = true;
						stateEnmActDm = Konst._K.enActDm.ead_grpDmD;
						refObj.personRefDt[ predatorID ].graspingAtkTimes += 1;
						refObj.SetPersonStaminaFromDm( personNo, gsStateEnmActMv, -1 );
						refObj.SetPersonPointsFromAtk( predatorID, gsStateEnmActMv, -1, personNo );
						SetNewAnimeDmDt(stateEnmActDm);
						SetAnimeDt(0);
						soThrowedDt.GetGraspedPos( enemyTypeNo, Konst._K.enGraspedRelease.egr_atD, ref gsxDiff, ref gsyDiff );
					}
					posNow.x = plObj[ predatorID ].glbPos.x + ( gsxDiff - plObj[ predatorID ].leftToCenter ) * 5 * playerDir1; 
					gsyDiff *= 5;
				} else {
					if (stateEnmActDm != Konst._K.enActDm.ead_grpDmB) {
						gFlexChangeDmType_f = true;
						stateEnmActDm = Konst._K.enActDm.ead_grpDmB;
						refObj.personRefDt[ predatorID ].graspingAtkTimes += 1;
						refObj.SetPersonStaminaFromDm( personNo, gsStateEnmActMv, -1 );
						refObj.SetPersonPointsFromAtk( predatorID, gsStateEnmActMv, -1, personNo );
					}
				}
				break;
			//UKick
			case Konst._K.enActMv.eam_grpUKick:
				// Up kick: at predator index 0 the enemy is held ready. At any later index it is
				// launched into grpFlyA from the predator's z and the upk offset, its stored
				// attacker state becomes grpThrow and the predator's grasp data is reset.
				if (gsStateenmTyp == Konst._K.enEnemyTypeNo.eet_Bru) {
					if (gsStateenmIdx == 0) {
						if (stateEnmActDm != Konst._K.enActDm.ead_grpUKick) {
							gFlexChangeDmType_f = true;
							stateEnmActDm = Konst._K.enActDm.ead_grpDmC;
							soThrowedDt.GetGraspedPos( enemyTypeNo,  Konst._K.enGraspedRelease.egr_atC, ref gsxDiff, ref gsyDiff);
							posNow.x = plObj[ predatorID ].glbPos.x + (gsxDiff - plObj[ predatorID ].leftToCenter) * 5 * playerDir1; 
						}
					} else if (gsStateenmIdx > 0) { 
						if (stateEnmActDm != Konst._K.enActDm.ead_grpFlyA) {
							gFlexChangeDmType_f = true;
							posReal.z = plObj[ predatorID ].glbPos.z;
							refObj.SetPersonStaminaFromDm( personNo, gsStateEnmActMv, -1 );
							refObj.SetPersonPointsFromAtk( predatorID, gsStateEnmActMv, -1, personNo );
							soThrowedDt.GetGraspedPos( enemyTypeNo,  Konst._K.enGraspedRelease.egr_upk, ref gsxDiff, ref gsyDiff);

							// Here gsxDiff is scaled first, so the predator x + gsxDiff×5×dir −
							// leftToCenter×5×dir form gives the same result as the parenthesised
							// form.
							gsxDiff = gsxDiff * 5 * playerDir1;
							posNow.x = plObj[ predatorID ].glbPos.x + gsxDiff - plObj[ predatorID ].leftToCenter * 5 * playerDir1; 
							stateEnmActDm = Konst._K.enActDm.ead_grpFlyA;
							refObj.personRefDt[ personNo ].a_charState = Konst._K.enActMv.eam_grpThrow;
							refObj.SetGrasperAtkDt( predatorID, Konst._K.enActMv.eam_normal, 0 ); //reset grasp info
							GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
						}
					}
				} else { 
					if (gsStateenmIdx == 0) {
						if (stateEnmActDm != Konst._K.enActDm.ead_grpUKick) {
							gFlexChangeDmType_f = true;
							stateEnmActDm = Konst._K.enActDm.ead_grpUKick;
						}
					} else if (gsStateenmIdx > 0) {
						if (stateEnmActDm != Konst._K.enActDm.ead_grpFlyA) {
							gFlexChangeDmType_f = true;
							posReal.z = plObj[ predatorID ].glbPos.z;
							refObj.SetPersonStaminaFromDm( personNo, gsStateEnmActMv, -1 );
							refObj.SetPersonPointsFromAtk( predatorID, gsStateEnmActMv, -1, personNo );
							SetGraspedReleasePos( Konst._K.enGraspedRelease.egr_upk, ref gsxDiff, ref gsyDiff);
							gsxDiff = gsxDiff * 5 * playerDir1;
							posNow.x = plObj[ predatorID ].glbPos.x + gsxDiff - plObj[ predatorID ].leftToCenter * 5 * playerDir1; 
							stateEnmActDm = Konst._K.enActDm.ead_grpFlyA;
							refObj.personRefDt[ personNo ].a_charState = Konst._K.enActMv.eam_grpThrow;
							refObj.SetGrasperAtkDt( predatorID, Konst._K.enActMv.eam_normal, 0 ); //reset grasp info
							GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
							stateEnmActMv = Konst._K.enActMv.eam_jump;
						}
					}
				}
				break;
			//ThrowPrct
			case Konst._K.enActMv.eam_grpThrow:
				// Throw: up to predator index 1 the enemy shows grpThrow. After that it is
				// released once into grpFlyB at the predator's z, offset by the thr release
				// position in both x and y, and the grasp data is reset.
				if (gsStateenmIdx <= 1) {
					if (stateEnmActDm != Konst._K.enActDm.ead_grpThrow) {
						gFlexChangeDmType_f = true;
						stateEnmActDm = Konst._K.enActDm.ead_grpThrow;
					}
				} else if (gsStateenmIdx > 1) {
					if (stateEnmActDm != Konst._K.enActDm.ead_grpFlyB) {
						gFlexChangeDmType_f = true;
					refObj.SetPersonStaminaFromDm( personNo, gsStateEnmActMv, -1 );
					refObj.SetPersonPointsFromAtk( predatorID, gsStateEnmActMv, -1, personNo );
					posReal.z = plObj[ predatorID ].glbPos.z;
					posNow.z = plObj[ predatorID ].glbPos.z;
					SetGraspedReleasePos( Konst._K.enGraspedRelease.egr_thr, ref gsxDiff, ref gsyDiff);
					gsxDiff = gsxDiff * 5 * playerDir1;
					gsyDiff *= 5;
					posNow.x = plObj[ predatorID ].glbPos.x + gsxDiff - plObj[ predatorID ].leftToCenter * 5 * playerDir1; 
					posNow.y = plObj[ predatorID ].glbPos.y + gsyDiff;
					stateEnmActDm = Konst._K.enActDm.ead_grpFlyB;
					refObj.SetGrasperAtkDt( predatorID, Konst._K.enActMv.eam_normal, 0 ); //reset grasp info
					refObj.personRefDt[ personNo ].a_charState = Konst._K.enActMv.eam_grpThrow;
					GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
					}
				}
				break;
			case Konst._K.enActMv.eam_grasp:
			case Konst._K.enActMv.eam_normal:
			case Konst._K.enActMv.eam_jump:
						// The predator is grasping, idle or jumping. A Bru predator keeps the
						// enemy in grpDmC at the atC offset.
						gFlexChangeDmType_f = true;
					posReal.z = plObj[ predatorID ].glbPos.z;
					if (gsStateenmTyp == Konst._K.enEnemyTypeNo.eet_Bru) {
						stateEnmActDm = Konst._K.enActDm.ead_grpDmC;
						soThrowedDt.GetGraspedPos( enemyTypeNo,  Konst._K.enGraspedRelease.egr_atC, ref gsxDiff, ref gsyDiff);
						SetNewAnimeDmDt(stateEnmActDm);
						SetAnimeDt(0);
						posNow.x = plObj[ predatorID ].glbPos.x + ( gsxDiff - plObj[ predatorID ].leftToCenter ) * 5 * playerDir1; 
					} else {
					// If the predator itself is damaged, the enemy is freed and stands on the
					// floor in the normal state, with crouch as its past state, and the grasp data
					// under this enemy's own number is reset. noResetAnimS keeps this position
					// from being overwritten below.
					if (System.Enum.Equals( refObj.personRefDt[ predatorID ].charDamage, Konst._K.enActDm.ead_normal ) == false) {
						gFlexChangeDmType_f = false;
						refObj.personRefDt[ predatorID ].graspingAtkTimes = 0;
						SetGraspedReleasePos( Konst._K.enGraspedRelease.egr_cnlF, ref gsxDiff, ref gsyDiff);
						gsxDiff = gsxDiff * 5 * playerDir1;
						posReal.z = plObj[ predatorID ].glbPos.z;
						posNow.z = plObj[ predatorID ].glbPos.z;
						posNow.y = floorHeight;
						stateEnmActDm = Konst._K.enActDm.ead_normal;
						stateEnmActMv = Konst._K.enActMv.eam_normal;
						stateEnmActMvPast = Konst._K.enActMv.eam_crouch;
						refObj.SetGrasperAtkDt( personNo, Konst._K.enActMv.eam_normal, 0 ); //reset grasp info
						SetNewAnimeMvDt(stateEnmActMv);
						SetAnimeDt(maxZDir);
						posReal.y = posNow.y;
						posAddJump.x = 0;
						posAddMove.x = 0;
						noResetAnimS = true;
					} else if ( graspedFr_dc <= 0 && System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_grasp) ) {
							gFlexChangeDmType_f = false;
							refObj.personRefDt[ predatorID ].graspingAtkTimes = 0;
							SetGraspedReleasePos( Konst._K.enGraspedRelease.egr_cnlF, ref gsxDiff, ref gsyDiff);
							gsxDiff = gsxDiff * 5 * playerDir1;
							posNow.x = plObj[ predatorID ].glbPos.x + gsxDiff - plObj[ predatorID ].leftToCenter * 5 * playerDir1; 
							stateEnmActDm = Konst._K.enActDm.ead_normal;
							stateEnmActMv = Konst._K.enActMv.eam_grpCnlFt;
							refObj.SetGrasperAtkDt( predatorID, Konst._K.enActMv.eam_normal, 0 ); //reset grasp info
							SetNewAnimeMvDt(stateEnmActMv);
							SetAnimeDt(maxZDir);
						} else if (refObj.personRefDt[ predatorID ].graspingAtkTimes >= 3 && refObj.updateTime_f == true) {
							refObj.personRefDt[ predatorID ].graspingAtkTimes = 0;
							if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_grpDmA)) {
								gFlexChangeDmType_f = true;
								stateEnmActDm = Konst._K.enActDm.ead_fly1_b; 
								SetGraspedReleasePos( Konst._K.enGraspedRelease.egr_atA, ref gsxDiff, ref gsyDiff);
								gsxDiff = gsxDiff * 5 * playerDir1;
								posNow.x = plObj[ predatorID ].glbPos.x + gsxDiff - plObj[ predatorID ].leftToCenter * 5 * playerDir1; 

								playerDir = playerDir * -1; 

								refObj.SetGrasperAtkDt( predatorID, Konst._K.enActMv.eam_normal, 0 ); //reset grasp info
								refObj.personRefDt[ personNo ].a_charState = Konst._K.enActMv.eam_grpThrow;
								GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
								stateEnmActMv = Konst._K.enActMv.eam_jump;
							} else if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_grpDmB)) {
								gFlexChangeDmType_f = true;
								stateEnmActDm = Konst._K.enActDm.ead_fly1_f; 
								SetGraspedReleasePos( Konst._K.enGraspedRelease.egr_atB, ref gsxDiff, ref gsyDiff);
								gsxDiff = gsxDiff * 5 * playerDir1;
								posNow.x = plObj[ predatorID ].glbPos.x + gsxDiff - plObj[ predatorID ].leftToCenter * 5 * playerDir1; 

								playerDir = playerDir * -1; 

								refObj.SetGrasperAtkDt( predatorID, Konst._K.enActMv.eam_normal, 0 ); 
								refObj.personRefDt[ personNo ].a_charState = Konst._K.enActMv.eam_grpThrow;
								GetflyData( playerFloorHeight, 0.0f, targetItemID, false );
								stateEnmActMv = Konst._K.enActMv.eam_jump;
							} else {
							stateEnmActDm = Konst._K.enActDm.ead_grasp; 
							}
						} else {
							stateEnmActDm = Konst._K.enActDm.ead_grasp; 
						}
					}
					break;
			case Konst._K.enActMv.eam_graspPr:
				if (gsStateenmTyp == Konst._K.enEnemyTypeNo.eet_Bru) {
					posReal.z = plObj[ predatorID ].glbPos.z;
					// gsxDiff is still 0 at this point, so the first x uses only the leftToCenter
					// term. The Bru branch recomputes x after GetGraspedPos has filled in the atC
					// offset.
					posNow.x = plObj[ predatorID ].glbPos.x + gsxDiff - plObj[ predatorID ].leftToCenter * 5 * playerDir1; 
					gFlexChangeDmType_f = true;
					stateEnmActDm = Konst._K.enActDm.ead_grpDmC;
					soThrowedDt.GetGraspedPos( enemyTypeNo,  Konst._K.enGraspedRelease.egr_atC, ref gsxDiff, ref gsyDiff);
					posNow.x = plObj[ predatorID ].glbPos.x + ( gsxDiff - plObj[ predatorID ].leftToCenter ) * 5 * playerDir1; 
				} else {
					posReal.z = plObj[ predatorID ].glbPos.z;
					posNow.x = plObj[ predatorID ].glbPos.x + gsxDiff - plObj[ predatorID ].leftToCenter * 5 * playerDir1; 
					gFlexChangeDmType_f = true;
					stateEnmActDm = Konst._K.enActDm.ead_graspPr;
				}
					break;
			default:
				// Any other predator action ends a grasp or grasp-damage state. The enemy is
				// placed at the cnlF offset in grpCnlFt and the predator's grasp data is reset.
				if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_grasp) ||
					System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_grpDmA) ||
					System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_grpDmB) ||
					System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_grpDmC) ||
						System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_grpDmD) ) {
						gFlexChangeDmType_f = false;
						refObj.personRefDt[ predatorID ].graspingAtkTimes = 0;
						SetGraspedReleasePos( Konst._K.enGraspedRelease.egr_cnlF, ref gsxDiff, ref gsyDiff);
						gsxDiff = gsxDiff * 5 * playerDir1;
						posNow.x = plObj[ predatorID ].glbPos.x + gsxDiff - plObj[ predatorID ].leftToCenter * 5 * playerDir1; 
						stateEnmActDm = Konst._K.enActDm.ead_normal;
						stateEnmActMv = Konst._K.enActMv.eam_grpCnlFt;
						refObj.SetGrasperAtkDt( predatorID, Konst._K.enActMv.eam_normal, 0 ); //reset grasp info
						SetNewAnimeMvDt(stateEnmActMv);
						SetAnimeDt(maxZDir);
					}
					break;
			}
				

			if (gFlexChangeDmType_f) {
					SetNewAnimeDmDt(stateEnmActDm);
					SetAnimeDt(maxZDir);
			} 
			// Display y uses animation column 2. For grpDmD it uses gsyDiff/5 instead, since the
			// Bru branches have already multiplied gsyDiff by 5.
			posDisp.x = posNow.x - leftToCenter * 5 * playerDir1; 
			dispBufferY = 0;
			dispRenewY = animePr[ animIndex, 2 ];
			if (dispRenewY != 0 ) {
				if (stateEnmActDm == Konst._K.enActDm.ead_grpDmD) {
					dispBufferY = gsyDiff / 5;
				} else {
					dispBufferY = dispRenewY;
				}
			}
			GetFloorDt();

			posDisp.y = posNow.y + posNow.z + dispBufferY * 5; 
			
			// Unless the enemy was released onto the floor, posReal is pinned to the predator. The
			// Bru graspPr case uses the parenthesised form because its gsxDiff is unscaled.
			if (noResetAnimS == false) {
				if(gsStateenmTyp == Konst._K.enEnemyTypeNo.eet_Bru && Konst._K.enActMv.eam_graspPr == gsStateEnmActMv) {
				posReal.x = plObj[ predatorID ].glbPos.x + ( gsxDiff - plObj[ predatorID ].leftToCenter ) * 5 * playerDir1; 
				} else {
				posReal.x = plObj[ predatorID ].glbPos.x + gsxDiff - plObj[ predatorID ].leftToCenter * 5 * playerDir1; 
				}
				posReal.y = plObj[ predatorID ].glbPos.y + gsyDiff;
				
				
			}
		} else if (damageHit_f == false) {
			// Without a hit, any other non-normal damage state clears the horizontal jump offset
			// and reloads its animation every frame.
			if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_normal) == false) {
				posAddJump.x = 0;
				SetNewAnimeDmDt(stateEnmActDm);
				
			}
		}
			

		int predatorID1 = -1;
		// This runs only on the frame the enemy leaves a held state. If it is below the stage's
		// lowest floor at its position, or still above it while its predator is damaged, it is
		// moved onto a player.
		if (IsGraspedNoMoveState(stateEnmActDmPast) &&
			IsGraspedNoMoveState( stateEnmActDm) == false)
		{
			predatorID1 = -1;
			predatorID1 = refObj.personRefDt[ personNo ].predatorNo;


			// Chip indices are the dot-scaled coordinate divided by 40. The z index is flipped
			// with mapChipMax_Z−1−chipZ. Height is (chip height×8 + lowestFloor)×5; for example,
			// chip height 2 and lowestFloor 0 give 80. The predator's z is used when there is a
			// predator.
			int chipX = Mathf.FloorToInt( ChangeDotScale( posNow.x ) / 40f );
			int chipZ = Mathf.FloorToInt( ChangeDotScale( predatorID1 >= 0 ? refObj.personRefDt[predatorID1].posZ : posNow.z ) / 40f );
			int chipZ1 = stgMng.mapChipMax_Z - 1 - chipZ;
			
			float lowestHeightInStage1 = ( stgMng.GetMapChipHeight( chipX, chipZ1 ) * 8 + stgMng.lowestFloor ) * 5;
							
			bool OutOfPlayer_f = false;
			if (predatorID1 >= 0) {
				if (posNow.y > lowestHeightInStage1 && 
					!System.Enum.Equals(refObj.personRefDt[ predatorID1 ].charDamage, Konst._K.enActDm.ead_normal)
				) {
					OutOfPlayer_f = true;
				}
			}
			if (posNow.y < lowestHeightInStage1 || OutOfPlayer_f ) {
			
			
			// With no predator, player 0 is chosen. Outside 1P mode, player 1 is chosen if player
			// 0 is dead, or if both are alive and player 1 is nearer in x. A tie stays with player
			// 0.
			if (predatorID1 < 0 ) {
				predatorID1 = 0;
				if (kDt.GetGameMode() != Konst._K.enGameMode.egm_1P) {
					if (kDt.dead1P_f == true) {
						predatorID1 = 1;
					} 
					if ( kDt.dead1P_f == false && kDt.dead2P_f == false ) {
						float differ1P = Mathf.Abs( refObj.personRefDt[0].posX - posNow.x );
						float differ2P = Mathf.Abs( refObj.personRefDt[1].posX - posNow.x );
						if (differ1P > differ2P) {
							predatorID1 = 1;
						}
					}
				}
			}

			posNow.x = refObj.personRefDt[predatorID1].posX;
			posNow.z = refObj.personRefDt[predatorID1].posZ;
			// On a cancel or when still held out of range, y and display y are copied from that
			// player. The out-of-range case uses half the leftToCenter offset and stores it in
			// pastGraspedX.
			if (stateEnmActMv == Konst._K.enActMv.eam_grpCnlFt || OutOfPlayer_f == true)
			{ 
				posDisp.x = posNow.x - leftToCenter * 5 * playerDir1; 
				if (OutOfPlayer_f == true) {
					posDisp.x = posNow.x - (leftToCenter * 2.50f) * playerDir1; 
					pastGraspedX = posDisp.x;
				}
				posNow.y = refObj.personRefDt[predatorID1].posY;
				posDisp.y = refObj.personRefDt[predatorID1].plyObj.posDisp.y;
			}
			SetPosDataNowToReal();

			// The animation tables are reloaded for the new state, and leftToCenter is taken from
			// column 1 of the first row.
			if (System.Enum.Equals(stateEnmActDm, Konst._K.enActDm.ead_normal)) {
				animMax=0;
				NewAnimeMvDt(stateEnmActMv, ref animePr, ref animeLp, ref animMax );
			} else {
				animMax=0;
				NewAnimeDmDt(stateEnmActDm, ref animePr, ref animeLp, ref animMax );
			}
				
			leftToCenter = animePr[ 0, 1 ];
		  }
			
		}


		// The off-camera death below only applies after a flag in the shared record marks the
		// enemy as damaged or at the same height.
		bool alreadyHitStop_f = false;
		if (refObj.personRefDt[personNo].once_Damaged_f == true || 
			refObj.personRefDt[personNo].once_SameHeight_f == true ) {
			alreadyHitStop_f = true;
		}

		bool outOfCamera_f = false;
		int p1r = refObj.playerRefDt[0].id;
		int p2r = refObj.playerRefDt[1].id;

		float floorheight01a;

		int mapMaxX = stgMng.mapChipMax_X - 1;
		int mapMaxZ = stgMng.mapChipMax_Z - 1;

		// The reference player is player 0's id, or player 1's id outside 1P mode when only player
		// 0 is dead.
		int p3r = p1r;
		if (kDt.GetGameMode() != Konst._K.enGameMode.egm_1P &&
			kDt.dead1P_f == true && kDt.dead2P_f == false ) {
			p3r = p2r;
		}

		float player0X = refObj.personRefDt[p3r].posX;
		float player0Z = refObj.personRefDt[p3r].posZ;
		int mapChipX = Mathf.FloorToInt( ChangeDotScale(player0X) / 40f );
		int mapChipZ = Mathf.FloorToInt( ChangeDotScale(player0Z) / 40f );

		// The reference floor is the height of the chip under that player. Off the map it is
		// lowestFloor×5 − 600.
		if (mapChipX < 0 || mapChipZ < 0  || 
			mapChipX > mapMaxX || mapChipZ > mapMaxZ ) {
			floorheight01a = (stgMng.lowestFloor * 5 - 600);
		} else {
			floorheight01a = ( (stgMng.GetMapChipHeight( mapChipX, mapMaxZ - mapChipZ ) * 8) + stgMng.lowestFloor ) * 5;
		}

		// The enemy is off camera when its display y is below the camera y − 540 and its floor is
		// more than 5×40 = 200 below the reference floor. For example, a reference floor of 400
		// puts the limit at a floor below 200.
		int windowMergineHD = 5; 
		if (goCam.transform.position.y - 540f > posDisp.y && 
			floorHeight < ( floorheight01a - (windowMergineHD * 40f) ) )
		{
			outOfCamera_f = true;
		}


		// An enemy that is off camera, marked, and not in init dies. The stage manager gets the
		// dead flag, and the scale is zeroed to hide it.
		if (refObj.personRefDt[personNo].charState != Konst._K.enActMv.eam_init && alreadyHitStop_f && outOfCamera_f ) { 
			stateEnmActDm = Konst._K.enActDm.ead_death;
			stgMng.SetDeadFlag(personNo);
			scale = new Vector3(0, 0, 0);
		}
		

		if (enmCharDebug_f == false) {
			// The direction sign comes from the transform scale as it still is from last frame,
			// because the new scale is applied only after this call.
			refObj.SetUpdatePersonPosStateDt( personNo, posNow.x, posNow.y, posNow.z, Funk._F.GetSign_F( transform.localScale.x ), stateEnmActMv, stateEnmActDm, animIndex, (int)leftToCenter );
		}
		SetPosDataFromDisp();

		// scale.y hides the sprite during init unless enmAppearInit is set, and whenever the
		// splash flag is set.
		if (stateEnmActMv == Konst._K.enActMv.eam_init && enmAppearInit == true) {
			scale.y = 1;
		} else if (stateEnmActMv == Konst._K.enActMv.eam_init) {
			scale.y = 0;
		} else if (refObj.personRefDt[personNo].splash_f == true) {
			scale.y = 0;
		} else {
			scale.y = 1;
		}
		// These assignments store the chip under the final position in chipX and chipZ.
		chipX = Mathf.FloorToInt( ChangeDotScale(posNow.x) / 40f );
		chipZ = Mathf.FloorToInt( ChangeDotScale(posNow.z) / 40f );
			
		// SetSerialRevDt may adjust scale.x for the target before the scale is applied to the
		// transform.
		SetSerialRevDt( targetID, ref scale.x );
		transform.localScale = scale;

		// The saved states feed next frame's shared-record write at the start and the check for
		// leaving a held state.
		stateEnmActMvPast = stateEnmActMv;
		stateEnmActDmPast = stateEnmActDm;


		// Grasp flags are cleared every frame, so they hold only within a frame. Setting the
		// finish flag marks this enemy's frame as complete.
		refObj.SetClearGraspStateDt( personNo );
		refObj.SetClearGraspedStateDt( personNo );
		refObj.SetFinishFlagOn( personNo );
		animeFrPr = animeFr_c;
	}
}
