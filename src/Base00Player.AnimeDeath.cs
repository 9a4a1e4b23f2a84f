/*
 * Advances a character's sprite animation and reacts to each finished loop. SetAnimeDt counts
 * update frames in animeFr_c and moves animIndex forward once the count reaches the duration in
 * animePr column 0, adjusted by item, heavy-weapon, hit-back and grab values. When animIndex
 * passes animMax, it picks the next stateActMv or stateActDm: recovery from damage, remaining
 * stock, continue or game over after death, a return to neutral after attacks, and grab
 * follow-ups. It then sets the sprite, sends the rectangle columns of animePr to refObj and plays
 * sounds. The per-person and per-player records in refObj and the kDt keeping data are read and
 * written throughout.
 */
using UnityEngine;

public partial class Base00Player : MonoBehaviour
{
		/// <summary>
		/// Called once per step; joyMv matters only while on a ladder, where a value of exactly 0
		/// stops the frame count.
		/// </summary>
		private void SetAnimeDt(float joyMv)
		{
				// flyFromGear_f stays set only while the damage state is ead_fly1_f and is cleared
				// on any call in another damage state.
				if (stateActDm != Konst._K.enActDm.ead_fly1_f) {
						refObj.personRefDt [personNo].flyFromGear_f = false;
				}
				//移動中はジョイスティックの影響をうける
				if (stateActMv != Konst._K.enActMv.eam_ladder) {
						// Frames are counted only when refObj.updateTime_f is set, so steps
						// without it leave the animation frozen on its current frame.
						if (refObj.updateTime_f) {
								animeFr_c++;
						}

				} else {
						// On a ladder the frame count moves only while the joystick value is
						// non-zero, so the climbing pose holds when the stick is released.
						if (joyMv != 0.0f) {
								if (refObj.updateTime_f) {
										animeFr_c++;
								}
						} else {
								if (stateActMv == Konst._K.enActMv.eam_graspPr) {
										if (refObj.updateTime_f) {
												animeFr_c++;
										}		
								}
						}
						
				}				
				// afterPunchA_dc counts down one per update frame and stops at 0.
				if (refObj.personRefDt [personNo].afterPunchA_dc > 0) {
						if (refObj.updateTime_f) {
								refObj.personRefDt [personNo].afterPunchA_dc--;
						}
				}
				//PlayerTable・EnemyTableの技受け時の補正用値を取得
				int flap_c = 0;
				if (refObj.personRefDt [personNo] != null) {
						// flap_c is added to the frame threshold below, so a non-zero value from
						// the attacker's character and state makes each damage frame last longer.
						flap_c = refObj.GetHitBackDamageTime (stateActDm, animIndex, refObj.personRefDt [personNo].a_charNo, refObj.personRefDt [personNo].a_charState);
				}
				int brunoffGrpA = 0;
				int brunoffGrpC = 0;
				int brunoffPow = 0; 
				// For the eet_Bru type in eam_grpAtkA, brunoffGrpA receives the number of
				// grab-punch loops before switching to eam_grpUKick, and brunoffGrpC is subtracted
				// from every frame threshold. Both stay 0 in every other case.
				if (refObj.personRefDt [personNo].charTypeNo == Konst._K.enEnemyTypeNo.eet_Bru) {
						if (stateActMv == Konst._K.enActMv.eam_grpAtkA) {
								refObj.GetBrunoffThrowDt (refObj.personRefDt [personNo].enemyLv, ref brunoffGrpA, ref brunoffPow, ref brunoffPow, ref brunoffGrpC);
						} else if (stateActDm == Konst._K.enActDm.ead_death) {
								// Because animeFr_c was just raised from 0, a value of 1 means the
								// first counted frame of index 2, so the death sound plays once
								// per pass through that index.
								if (animIndex == 2 && animeFr_c == 1) {
										sndObj.SetAndPlayEtcSE ("SE34");
								}
						}
				}
				//所持しているアイテムの情報を取得
				int atk_c = 0;
				int possNo = 0;
				// possNo stays 0 when personNo is negative, and a negative possessingItemSNo means
				// no item is held, which skips both item lookups below.
				if (personNo >= 0) {
						possNo = refObj.personRefDt [personNo].possessingItemSNo;
				}
				int possNoID = 0;
				if (possNo >= 0) {
						// Item type numbers start at 1, so subtracting 1 gives a zero-based row
						// for GetItemPossAtDt.
						possNoID = (int)refObj.itemRefDt [possNo].itemTypeNo - 1;
				}
				int freezeDuration = 0;
				float mvX_dmy = 0.0f;
				if (possNo >= 0) {
						// Of all the ref outputs, only atk_c is used afterwards; it adds frames to
						// every index while an item is held.
						refObj.GetItemPossAtDt (charDebug_f, (int)charDebugType, possNoID, animIndex, ref freezeDuration, ref mvX_dmy, ref mvX_dmy, ref freezeDuration, ref atk_c, ref freezeDuration, ref freezeDuration, ref freezeDuration, ref freezeDuration, ref freezeDuration);
				}
				//攻撃タイプごとの重い武器補正のフレーム数を取得		
				int strength_c = GetWalkHeavyWeaponFr ();
				//アニメ切り替え条件
						if (refObj.personRefDt [personNo].atkRectAfter_f) {
								// atkRectAfter_c counts update frames from the step after
								// atkRectAfter_f is set, and goes back to 0 on any step where the
								// flag is clear.
								if (refObj.updateTime_f) {
										refObj.personRefDt [personNo].atkRectAfter_c++;
								}
						} else {
								refObj.personRefDt [personNo].atkRectAfter_c = 0;
						}
				// Frame threshold example: duration 6, atk_c 2, strength_c 1, flap_c 0 and
				// brunoffGrpC 0 give 9, so the index moves on when animeFr_c reaches 9.
				if (animeFr_c >= animePr [animIndex, 0] + atk_c + strength_c + flap_c - brunoffGrpC) {
						// Columns 5 and 9 are the right edges of the rectangle groups that start
						// at columns 3 and 7; a positive value in either marks an index that has a
						// rectangle, and atkRectAfter_f is then set.
						if (animePr [animIndex, 5] > 0 || animePr [animIndex, 9] > 0) {
								refObj.personRefDt [personNo].atkRectAfter_f = true;
						}						
						// atkRectAfter_f can be set on a step without updateTime_f, but the index
						// change and the frame reset happen only on update frames.
						if (refObj.updateTime_f) {
						if (stateActMv == Konst._K.enActMv.eam_jkick) {
								// For eet_Lin and eet_LinM jump kicks, the index moves only from 0
								// and from 2 through 4. At 1, or at 5 and above, the frame count
								// resets but the index holds, so that pose repeats until the state
								// changes.
								if (charDebugType == Konst._K.enEnemyTypeNo.eet_Lin || charDebugType == Konst._K.enEnemyTypeNo.eet_LinM) {
										if (animIndex < 1) {
												animIndex++;
										} else if (animIndex >= 2 && animIndex <= 4) {
												animIndex++;
										}
								} else {
										animIndex++;
								}
						} else {
								animIndex++;
						}
						animeFr_c = 0;
						}
						
						// Grab moves send each new index to refObj so the grabbed person's data
						// can follow the grabber's frame.
						if (stateActMv == Konst._K.enActMv.eam_grpAtkA || stateActMv == Konst._K.enActMv.eam_grpAtkB || stateActMv == Konst._K.enActMv.eam_grpUKick || stateActMv == Konst._K.enActMv.eam_grpThrow) {
								refObj.SetGrasperAtkDt (personNo,stateActMv,animIndex);
						}
				}
				// For punches, atkRectAfter_f is set at half the duration: with integer division,
				// a duration of 7 gives 3 plus the same additions as above.
				if (animeFr_c >= animePr [animIndex, 0] / 2 + atk_c + strength_c + flap_c - brunoffGrpC) {
						if (stateActMv == Konst._K.enActMv.eam_punchA || stateActMv == Konst._K.enActMv.eam_punchB) {
									if (animePr [animIndex, 5] > 0 || animePr [animIndex, 9] > 0) {
										refObj.personRefDt [personNo].atkRectAfter_f = true;
									}
						}
				}
				if (stateActDm == Konst._K.enActDm.ead_death) {
						// Runs on every step spent in the death state, not only when its animation
						// finishes.
						SetDeathProcess (refObj.personRefDt [personNo].personTypeNo);
				}
				// For eet_Abo elbow or sobut and eet_Ex05 headbutt, index 4 wraps back to 0 and
				// the animMax handling is skipped while animIndex is 4 or below; higher indexes
				// still reach it.
				if ((charDebugType == Konst._K.enEnemyTypeNo.eet_Abo && (Konst._K.enActMv.eam_elbow == stateActMv || Konst._K.enActMv.eam_sobut == stateActMv) || charDebugType == Konst._K.enEnemyTypeNo.eet_Ex05 && Konst._K.enActMv.eam_headbutt == stateActMv) && animIndex <= 4) {
						if (animIndex == 4) {
								animIndex = 0;
						}
				} else if (animIndex >= animMax) {
						// The animation restarts at its loop point animeLp, not at 0, before any
						// state change below.
						animIndex = animeLp;
						int itemId = (int)refObj.personRefDt [personNo].possessingItemSNo;
						bool animM_f = false;
						if (stateActMv == Konst._K.enActMv.eam_grpAtkA && refObj.personRefDt [personNo].charTypeNo == Konst._K.enEnemyTypeNo.eet_Bru) {
							// Example: if brunoffGrpA is 3, the third finished grab-punch loop
							// switches to eam_grpUKick; any other state resets the count to 0.
							brunoffGrpPunch_c++;
							if (brunoffGrpPunch_c >= brunoffGrpA) {
								stateActMv = Konst._K.enActMv.eam_grpUKick;
								SetNewAnimeMvDt(stateActMv);
								animM_f = true;
							}
						} else {
								brunoffGrpPunch_c = 0;
						}
						// animM_f stops the state set just above from being overwritten in the
						// same step.
						if (!animM_f) {
								//ダメージ途中か｜
								if (stateActDm != Konst._K.enActDm.ead_normal) {
								// stgSurvival_f is true only on the Duel stage and is passed to
								// SetConcealItemNumMissionStart as it is.
								bool stgSurvival_f = false;
									if(stgNo == Konst._K.enStageSeq.ess_Duel){
										stgSurvival_f = true;
									} 
									switch (stateActDm) {
										// A finished down animation always leads to ead_awake,
										// which comes back through the next case on its own loop
										// end.
										case Konst._K.enActDm.ead_down:
										case Konst._K.enActDm.ead_downB:
												stateActDm = Konst._K.enActDm.ead_awake;
												SetNewAnimeDmDt (stateActDm);
												break;
										case Konst._K.enActDm.ead_groggy:
										case Konst._K.enActDm.ead_awake:
										case Konst._K.enActDm.ead_dam1_f:
												// The groggy marker held in groggyNo is released
												// before returning to neutral; stateActMvPast is set
												// to eam_crouch and sameTecHit_f is cleared.
												if (stateActDm == Konst._K.enActDm.ead_groggy) {
														refObj.DestroyGroggyNo (ref groggyNo);
												}
												stateActDm = Konst._K.enActDm.ead_normal;
												stateActMv = Konst._K.enActMv.eam_normal;
												stateActMvPast = Konst._K.enActMv.eam_crouch;
												SetNewAnimeMvDt (stateActMv);
												this.sameTecHit_f = false;
												break;
										case Konst._K.enActDm.ead_death:
												// The rst count is read for the slot of this
												// person's type, 1P unless the type is ept_2P.
												int rst = kDt.GetKeepingDt (Konst._K.enKeepingDt.ekd_rst1P);
												if (refObj.personRefDt [personNo].personTypeNo == Konst._K.enPersonTypeNo.ept_2P) {
														rst = kDt.GetKeepingDt (Konst._K.enKeepingDt.ekd_rst2P);
												}
												//まだR*が残っているか
												if (rst > 1) {
														// With more than one left, SetKeepingDt is called
														// with -1 for the slot, stamina is set to 128 on
														// that player's person record and the mission item
														// state is restarted in place.
														if (refObj.personRefDt [personNo].personTypeNo == Konst._K.enPersonTypeNo.ept_2P) {
																kDt.SetKeepingDt (Konst._K.enKeepingDt.ekd_rst2P, -1);
																refObj.personRefDt [refObj.player2ID].stamina = 128;
																kDt.SetConcealItemNumMissionStart (true,stgSurvival_f,true);
														} else {
																kDt.SetKeepingDt (Konst._K.enKeepingDt.ekd_rst1P, -1);
																refObj.personRefDt [refObj.player1ID].stamina = 128;
																kDt.SetConcealItemNumMissionStart (true, stgSurvival_f,false);
														}
												bool recoverForStaminaZero_f = IsRecoverForStaminaZero();
														// A splash, a fatal fall or a stamina-zero recovery
														// moves the character to a recover point instead of
														// reviving where it died.
														if (this.splash_f || this.fallDead_f || recoverForStaminaZero_f) {
																//指定ポイントに難易度関係なく移動
																this.posNow.x = this.posGround.x;
																this.posNow.y = this.posGround.y;
																this.posNow.z = this.posGround.z;
																this.posAddJump.x = 0.0f;
																this.posAddMove.x = 0.0f;
																// GetFloorDt runs before SetRecoverPointArr; that
																// call can change posNow and flip through its ref
																// arguments, and flip starts from posGroundDir.
																GetFloorDt ();
																float flip = 1.0f;
																	flip = this.posGroundDir;
																stgMng.SetRecoverPointArr (ref this.posNow.x, ref this.posNow.y, ref this.posNow.z, ref flip);
																SetPosDataNowToReal ();
																jumpVy = 0.0f;
																splash_f = false;
																fallDead_f = false;
																needleDeath_f = false;
																refObj.personRefDt [personNo].splash_f = false;
																refObj.personRefDt [personNo].splashed_f = false;
																// The x scale takes the sign of flip, so the revived
																// sprite faces the direction returned for the
																// recover point.
																scale = new Vector3 (5.0f * flip, 5.0f, 5.0f);
																
														}
														// Sets a 75-step blink timer; a revive normally
														// restarts in ead_awake, but a fall from a ladder
														// puts the character back on the ladder in the
														// normal damage state.
														mutekiBlinkTime_dc = 75;
														stateActMv = Konst._K.enActMv.eam_normal;
														stateActDm = Konst._K.enActDm.ead_awake;
														if (this.ladderForFall_f) {
																stateActDm = Konst._K.enActDm.ead_normal;
																stateActMv = Konst._K.enActMv.eam_ladder;
																SetRecoverFromSpLadder ();
																jumpVy = 0.0f;													
																SetNewAnimeMvDt (stateActMv);
														} else {
																SetNewAnimeDmDt (stateActDm);
														}
												} else if (stgNo == Konst._K.enStageSeq.ess_Duel) {

												        // On the Duel stage with no stock left, the fader
												        // color is set only if the result was still
												        // eds_VanishWait; the result then becomes
												        // eds_WinLose and the sprite is scaled to zero.
												        if (refObj.duelResultState == Konst._K.enDuelResultState.eds_VanishWait) {
												                blackBelt.GetComponent<BlackBelt>().SetFaderColor(0.0f);

												        }
												        refObj.duelResultState = Konst._K.enDuelResultState.eds_WinLose;
												        stgMng.SetDuelWinLose();
												        if (refObj.personRefDt[personNo].personTypeNo == Konst._K.enPersonTypeNo.ept_2P) {
												            kDt.SetKeepingDt(Konst._K.enKeepingDt.ekd_rst2P, -1);

												        } else {
												            kDt.SetKeepingDt(Konst._K.enKeepingDt.ekd_rst1P, -1);
												        }
												        scale = new Vector3(0.0f, 0.0f, 0.0f);
														} else if (stgNo == Konst._K.enStageSeq.ess_Survival) {
												        // On the Survival stage, the game-over switch and
												        // the SetKeepingDt call happen only while the result
												        // is still ess_VanishWait, so they run at most once.
												        if (refObj.survivalResultState == Konst._K.enSurvivalResultState.ess_VanishWait) {
												            refObj.survivalResultState = Konst._K.enSurvivalResultState.ess_GameOver;
												            stgMng.SetSurvivalGameOver();
												            if (refObj.personRefDt [personNo].personTypeNo == Konst._K.enPersonTypeNo.ept_2P) {
													            kDt.SetKeepingDt (Konst._K.enKeepingDt.ekd_rst2P, -1);
												            } else {
													            kDt.SetKeepingDt (Konst._K.enKeepingDt.ekd_rst1P, -1);
												            }
												        }
												        if (refObj.personRefDt [personNo].personTypeNo == Konst._K.enPersonTypeNo.ept_2P) {
													        // gameOverTime_dc is set to 120 only when not
													        // already running, and deadFloor is recorded only
													        // before the dead flag is first set, keeping the
													        // floor of the first death.
													        if (refObj.playerRefDt [1].gameOverTime_dc <= 0) {
														        refObj.playerRefDt [1].gameOverTime_dc = 120;
													        }
													        if (!kDt.dead2P_f) {
														        kDt.deadFloor2P = kDt.svNumDt.floorNo;
													        }
													        kDt.dead2P_f = true;
												        } else {
													        if (refObj.playerRefDt [0].gameOverTime_dc <= 0) {
														        refObj.playerRefDt [0].gameOverTime_dc = 120;
													        }
													        if (!kDt.dead1P_f) {
														        kDt.deadFloor1P = kDt.svNumDt.floorNo;
													        }
													        kDt.dead1P_f = true;
												        }
												        scale = new Vector3(0.0f, 0.0f, 0.0f);
														} else {
												        // With ekd_crd above 0, each step in this case
												        // checks the continue flow. The first pass, with no
												        // wait and no game-over timer, calls SetKeepingDt
												        // with -1 and starts a 300-step wait. Once that
												        // wait's counter is below 1, or the player is
												        // already dead, the game-over timer is started,
												        // input is blocked and the dead flag is set.
												        if (kDt.GetKeepingDt (Konst._K.enKeepingDt.ekd_crd) > 0) {
														        if (refObj.personRefDt [personNo].personTypeNo == Konst._K.enPersonTypeNo.ept_2P) {
															        if (kDt.dead2P_f || (refObj.playerRefDt [1].continueWaitTime_f && refObj.playerRefDt [1].continueWaitTime_dc < 1)) {
																        if (refObj.playerRefDt [1].gameOverTime_dc <= 0) {
																	        refObj.playerRefDt [1].gameOverTime_dc = 120;
																        }
																        refObj.playerRefDt [1].denyInput_f = true;
																        kDt.dead2P_f = true;
															        } else if (!refObj.playerRefDt [1].continueWaitTime_f && refObj.playerRefDt [1].gameOverTime_dc < 1) {
																        kDt.SetKeepingDt (Konst._K.enKeepingDt.ekd_rst2P, -1);
																        refObj.playerRefDt [1].continueWaitTime_dc = 300;
																        refObj.playerRefDt [1].continueWaitTime_f = true;
															        }
														        } else {
															        if (kDt.dead1P_f || (refObj.playerRefDt [0].continueWaitTime_f && refObj.playerRefDt [0].continueWaitTime_dc < 1)) {
																        if (refObj.playerRefDt [0].gameOverTime_dc <= 0) {
																	        refObj.playerRefDt [0].gameOverTime_dc = 120;
																        }
																        refObj.playerRefDt [0].denyInput_f = true;
																        kDt.dead1P_f = true;
															        } else if (!refObj.playerRefDt [0].continueWaitTime_f && refObj.playerRefDt [0].gameOverTime_dc < 1) {
																        kDt.SetKeepingDt (Konst._K.enKeepingDt.ekd_rst1P, -1);
																        refObj.playerRefDt [0].continueWaitTime_dc = 300;
																        refObj.playerRefDt [0].continueWaitTime_f = true;
															        }
														        }
														        scale = new Vector3 (0.0f, 0.0f, 0.0f);

												        } else {
														        // With no ekd_crd left, the game-over timer and the
														        // dead flag are set at once, without a continue
														        // wait.
														        if (refObj.personRefDt [personNo].personTypeNo == Konst._K.enPersonTypeNo.ept_2P) {
															        if (refObj.playerRefDt [1].gameOverTime_dc <= 0) {
																        refObj.playerRefDt [1].gameOverTime_dc = 120;
															        }
															        kDt.dead2P_f = true;
																
														        } else {
															        if (refObj.playerRefDt [0].gameOverTime_dc <= 0) {
																        refObj.playerRefDt [0].gameOverTime_dc = 120;
															        }
															        kDt.dead1P_f = true;
														        }
														        scale = new Vector3 (0.0f, 0.0f, 0.0f);
												        }
										
										}
												
												break;
								}
										
								} else {	
										//攻撃のアニメが一巡してしまう場合はニュートラル
										switch (stateActMv) {
										// A finished attack loop returns to eam_normal, except for
										// a charDebug_f character whose move IsMvRemain keeps;
										// that empty branch lets it loop again from animeLp.
										case Konst._K.enActMv.eam_punchA:
										case Konst._K.enActMv.eam_punchB:
										case Konst._K.enActMv.eam_kick:
										case Konst._K.enActMv.eam_tensatu:
										case Konst._K.enActMv.eam_headbutt:
										case Konst._K.enActMv.eam_elbow:
										case Konst._K.enActMv.eam_finA:
										case Konst._K.enActMv.eam_finB:
										case Konst._K.enActMv.eam_finSp1:
										case Konst._K.enActMv.eam_finSp2:
										case Konst._K.enActMv.eam_grpThrow:
										case Konst._K.enActMv.eam_itmDefV:
										case Konst._K.enActMv.eam_itmDefH:
												if (charDebug_f && refObj.IsMvRemain (charDebugType, stateActMv)) {
												} else {
														stateActMv = Konst._K.enActMv.eam_normal;
														SetNewAnimeMvDt (stateActMv);
												}
												break;
										// A finished eam_itmDefL returns to carrying when an item
										// is held (itemId 0 or more), otherwise to eam_normal.
										case Konst._K.enActMv.eam_itmDefL:
												stateActMv = Konst._K.enActMv.eam_carryNormal;
												if (itemId < 0) {
														stateActMv = Konst._K.enActMv.eam_normal;
												}
												SetNewAnimeMvDt (stateActMv);
												break;
										case Konst._K.enActMv.eam_crouch:
												// Crouch ends in eam_carryNormal only when the held
												// item's type number is 10 or more; otherwise
												// SetNewAnimeMvDt restarts the crouch itself.
												if (itemId >= 0 && (int)refObj.itemRefDt [itemId].itemTypeNo >= 10) {
														stateActMv = Konst._K.enActMv.eam_carryNormal;
												}
												SetNewAnimeMvDt (stateActMv);
												break;
										case Konst._K.enActMv.eam_ryubi:
										case Konst._K.enActMv.eam_bakuma:
										case Konst._K.enActMv.eam_sobut:
												// For charDebug_f characters the state changes only
												// when IsMvRemain is false and animeLp is 0; other
												// characters go to eam_jump. ryubi_f is set on every
												// finished loop of these moves.
												if (charDebug_f && refObj.IsMvRemain (charDebugType, stateActMv)) {
												} else if (charDebug_f) {
														if (animeLp == 0) {
																stateActMv = Konst._K.enActMv.eam_normal;
														}
												} else {
														stateActMv = Konst._K.enActMv.eam_jump;
												}
												SetNewAnimeMvDt (stateActMv);
												ryubi_f = true;
												break;
										case Konst._K.enActMv.eam_spinhead:
												// noChg_t starts as the current state and becomes
												// eam_normal only for the listed types, so for any
												// other type eam_spinhead keeps looping.
												Konst._K.enActMv noChg_t = stateActMv;
												switch (charDebugType) {
														case Konst._K.enEnemyTypeNo.eet_Wil:
														case Konst._K.enEnemyTypeNo.eet_Row:
														case Konst._K.enEnemyTypeNo.eet_Lin:
														case Konst._K.enEnemyTypeNo.eet_LinM:
														case Konst._K.enEnemyTypeNo.eet_Abo:
														case Konst._K.enEnemyTypeNo.eet_Jef:
														case Konst._K.enEnemyTypeNo.eet_Bru:
														case Konst._K.enEnemyTypeNo.eet_Chi:
														case Konst._K.enEnemyTypeNo.eet_Cod:
														case Konst._K.enEnemyTypeNo.eet_Jak:
														case Konst._K.enEnemyTypeNo.eet_Cas:
														case Konst._K.enEnemyTypeNo.eet_Sha:
														case Konst._K.enEnemyTypeNo.eet_Ash:
														case Konst._K.enEnemyTypeNo.eet_Yam:
														case Konst._K.enEnemyTypeNo.eet_Soe:
														case Konst._K.enEnemyTypeNo.eet_Kod: 
														case Konst._K.enEnemyTypeNo.eet_Ex03:
																noChg_t = Konst._K.enActMv.eam_normal;
																break;
												}
												if (noChg_t != stateActMv) {
														stateActMv = Konst._K.enActMv.eam_normal;
														SetNewAnimeMvDt (stateActMv);
												}
												break;
										case Konst._K.enActMv.eam_grpUKick:
												// The damage state is also reset here, so a finished
												// under-kick leaves both states neutral.
												stateActDm = Konst._K.enActDm.ead_normal;
												stateActMv = Konst._K.enActMv.eam_normal;
												SetNewAnimeMvDt (stateActMv);
												break;
										case Konst._K.enActMv.eam_grasp:
										case Konst._K.enActMv.eam_grpAtkA:
										case Konst._K.enActMv.eam_grpAtkB:
										case Konst._K.enActMv.eam_graspPr:
											//誰かの掴み判定がまだついているか
												bool unkeepingGrasper_f = false;
												// A grab is still valid only when preyNo is 0 or
												// more and that prey's predatorNo points back to
												// this person; otherwise the grabber is released to
												// eam_normal.
												int preyNo = refObj.personRefDt [personNo].preyNo;
											int predatorNo = -1;
											if (preyNo >= 0) {
												predatorNo = refObj.personRefDt [preyNo].predatorNo;
											} else {
												unkeepingGrasper_f = true;
											}
											if(predatorNo != personNo){
												unkeepingGrasper_f = true;
											}
										if (unkeepingGrasper_f) {
													stateActMv = Konst._K.enActMv.eam_normal;
													refObj.SetGrasperAtkDt (personNo, stateActMv, 0);
										} else if (charDebug_f && charDebugType == Konst._K.enEnemyTypeNo.eet_Bru) {
													// The break after switching eam_grpAtkB to
													// eam_grpAtkA leaves the switch, so SetNewAnimeMvDt
													// at the end of the case is not called twice;
													// eam_grpAtkA keeps looping and eam_graspPr goes
													// back to eam_grasp.
													if (stateActMv == Konst._K.enActMv.eam_grpAtkB) {
														refObj.SetGrasperAtkDt (personNo,stateActMv,0);
														stateActMv = Konst._K.enActMv.eam_grpAtkA;
														SetNewAnimeMvDt (stateActMv);
														break;
													}
												if (stateActMv == Konst._K.enActMv.eam_grpAtkA) {

												} else if (stateActMv == Konst._K.enActMv.eam_graspPr) {
													stateActMv = Konst._K.enActMv.eam_grasp;
													refObj.SetGrasperAtkDt (personNo, stateActMv, 0);
												}
										} else if (refObj.personRefDt [personNo].graspingAtkTimes >= 3) {
													stateActMv = Konst._K.enActMv.eam_normal;
													refObj.SetGrasperAtkDt (personNo, stateActMv, 0);
										} else {
														stateActMv = Konst._K.enActMv.eam_grasp;
														refObj.SetGrasperAtkDt (personNo, stateActMv, 0);
										}
										SetNewAnimeMvDt (stateActMv);
												break;
										}
								}
						}	
						
				}
				//アニメをセット
				Sprite sp;
				int spNo = -1;
				// Column 1 of animePr gives the offset used as leftToCenter for this index.
				leftToCenter = animePr [animIndex, 1];
				int conerNo = 0;		
				if (charDebug_f) {
						if (stateActDm != Konst._K.enActDm.ead_normal) {
								sp = refObj.SetSpriteDmEnemys (charDebugType, stateActDm, animIndex, ref conerNo);	
						} else {
								// An eet_Ash 2P character with same2PColor_f shows eam_itmDefV
								// sprites for eam_sobut and eam_tensatu.
								if (charDebugType == Konst._K.enEnemyTypeNo.eet_Ash && kDt.same2PColor_f && thisObj2P_f) {
										if (stateActMv == Konst._K.enActMv.eam_sobut || stateActMv == Konst._K.enActMv.eam_tensatu) {
												sp = refObj.SetSpriteEnemys (Konst._K.enEnemyTypeNo.eet_Ash, Konst._K.enActMv.eam_itmDefV, animIndex, ref conerNo);	
										} else {
												sp = refObj.SetSpriteEnemys (charDebugType, stateActMv, animIndex, ref conerNo);	
										}
								} else {
										sp = refObj.SetSpriteEnemys (charDebugType, stateActMv, animIndex, ref conerNo);	
								}
						}
						GetComponent<SpriteRenderer> ().sprite = sp;
				} else {
						// Damage states index their frame arrays directly with animIndex, while
						// move states go through SetSpriteNoAndCheckLength, which gives sprite
						// number 0 for an index past the array end.
						if (stateActDm != Konst._K.enActDm.ead_normal) {
								switch (stateActDm) {
								case Konst._K.enActDm.ead_dam1_f:
										spNo = hitBackA [animIndex];	
										break;
								case Konst._K.enActDm.ead_dam2_f:
										spNo = hitBackB [animIndex];	
										break;
								case Konst._K.enActDm.ead_groggy:
										spNo = groggy [animIndex];	
										break;
								case Konst._K.enActDm.ead_fly1_f:
										spNo = flyF [animIndex];	
										break;
								case Konst._K.enActDm.ead_fly1_b:
										spNo = flyB [animIndex];	
										break;
								case Konst._K.enActDm.ead_down:		
										spNo = down [animIndex];	
										break;
								case Konst._K.enActDm.ead_downB:		
										spNo = downB [animIndex];	
										break;
								case Konst._K.enActDm.ead_awake:		
										spNo = awake [animIndex];	
										break;
								case Konst._K.enActDm.ead_grasp:		
										spNo = grasped [animIndex];	
										break;
								case Konst._K.enActDm.ead_grpDmA:		
										spNo = grpedDmA [animIndex];	
										break;
								case Konst._K.enActDm.ead_grpDmB:		
										spNo = grpedDmB [animIndex];	
										break;
								case Konst._K.enActDm.ead_grpFlyA:		
										spNo = grpedFlyA [animIndex];	
										break;
								case Konst._K.enActDm.ead_grpFlyB:
										spNo = grpedFlyB [animIndex];	
										break;
								case Konst._K.enActDm.ead_grpThrow:
										spNo = grpedThrow [animIndex];	
										break;
								case Konst._K.enActDm.ead_grpUKick:
										spNo = grpedUKick [animIndex];	
										break;
								case Konst._K.enActDm.ead_graspPr:
										spNo = graspedPr [animIndex];	
										break;
								case Konst._K.enActDm.ead_death: 
										spNo = dead [animIndex];				
										break;
								case Konst._K.enActDm.ead_grpDmC:		
										spNo = grpedDmC [animIndex];	
										break;
								case Konst._K.enActDm.ead_grpDmD:		
										spNo = grpedDmD [animIndex];	
										break;
								case Konst._K.enActDm.ead_grpDmE:		
										spNo = grpedDmE [animIndex];	
										break;
								case Konst._K.enActDm.ead_grpDmF:		
										spNo = grpedDmF [animIndex];	
										break;
								default :
										spNo = idle [animIndex];	
										break;
								}
						} else {
								switch (stateActMv) {				
								case Konst._K.enActMv.eam_normal :
										spNo = SetSpriteNoAndCheckLength (idle, animIndex);			
										break;	
								case Konst._K.enActMv.eam_walk :	
										spNo = SetSpriteNoAndCheckLength (run, animIndex);
										break;
								case Konst._K.enActMv.eam_jump :
										spNo = SetSpriteNoAndCheckLength (jump, animIndex);
										break;
								case Konst._K.enActMv.eam_crouch :		
										spNo = SetSpriteNoAndCheckLength (crouch, animIndex);
										break;
								case Konst._K.enActMv.eam_punchA : 				
										spNo = SetSpriteNoAndCheckLength (punchA, animIndex);
										break;
								case Konst._K.enActMv.eam_punchB : 				
										spNo = SetSpriteNoAndCheckLength (punchB, animIndex);
										break;
								case Konst._K.enActMv.eam_kick : 					
										spNo = SetSpriteNoAndCheckLength (kick, animIndex);
										break;
								case Konst._K.enActMv.eam_ryubi :					
										spNo = SetSpriteNoAndCheckLength (ryubi, animIndex);
										break;
								case Konst._K.enActMv.eam_bakuma :				
										spNo = SetSpriteNoAndCheckLength (bakuma, animIndex);
										break;
								case Konst._K.enActMv.eam_tensatu :				
										spNo = SetSpriteNoAndCheckLength (tensatu, animIndex);
										break;
								case Konst._K.enActMv.eam_ladder :				
										spNo = SetSpriteNoAndCheckLength (ladder, animIndex);
										break;
								case Konst._K.enActMv.eam_jkick :					
										spNo = SetSpriteNoAndCheckLength (jkick, animIndex);
										break;
								case Konst._K.enActMv.eam_headbutt :			
										spNo = SetSpriteNoAndCheckLength (headbutt, animIndex);
										break;
								case Konst._K.enActMv.eam_elbow :					
										spNo = SetSpriteNoAndCheckLength (elbow, animIndex);
										break;
								case Konst._K.enActMv.eam_sobut :					
										spNo = SetSpriteNoAndCheckLength (sobut, animIndex);
										break;
								case Konst._K.enActMv.eam_spinhead:
										spNo = SetSpriteNoAndCheckLength (spinhead, animIndex);
										break;
								case Konst._K.enActMv.eam_finA:
										spNo = SetSpriteNoAndCheckLength (finA, animIndex);
										break;
								case Konst._K.enActMv.eam_finB:
										spNo = SetSpriteNoAndCheckLength (finB, animIndex);
										break;
								case Konst._K.enActMv.eam_finSp1:
										spNo = SetSpriteNoAndCheckLength (finSp1, animIndex);
										break;
								case Konst._K.enActMv.eam_finSp2:
										spNo = SetSpriteNoAndCheckLength (finSp2, animIndex);
										break;
								case Konst._K.enActMv.eam_grpAtkA:
										spNo = SetSpriteNoAndCheckLength (grpAtkA, animIndex);
										break;
								case Konst._K.enActMv.eam_grpAtkB:
										spNo = SetSpriteNoAndCheckLength (grpAtkB, animIndex);
										break;
								case Konst._K.enActMv.eam_grpUKick:
										spNo = SetSpriteNoAndCheckLength (grpUKick, animIndex);
										break;
								case Konst._K.enActMv.eam_grpThrow:
										spNo = SetSpriteNoAndCheckLength (grpThrow, animIndex);
										break;
								case Konst._K.enActMv.eam_graspPr:
										spNo = SetSpriteNoAndCheckLength (grpPr, animIndex);
										break;
								case Konst._K.enActMv.eam_grasp :		
										spNo = SetSpriteNoAndCheckLength (grasp, animIndex);
										// eam_grasp sends its index to refObj on every step, not
										// only when the index changes.
										refObj.SetGrasperAtkDt (personNo, stateActMv, animIndex);
										break;
								case Konst._K.enActMv.eam_itmDefV :
										spNo = SetSpriteNoAndCheckLength (itmDefV, animIndex);					
										break;
								case Konst._K.enActMv.eam_itmDefH :
										spNo = SetSpriteNoAndCheckLength (itmDefH, animIndex);					
										break;
								case Konst._K.enActMv.eam_itmDefL :
										spNo = SetSpriteNoAndCheckLength (itmDefL, animIndex);					
										break;
								case Konst._K.enActMv.eam_carryNormal :
										spNo = SetSpriteNoAndCheckLength (carryNormal, animIndex);					
										break;
								case Konst._K.enActMv.eam_carryWalk :
										spNo = SetSpriteNoAndCheckLength (carryWalk, animIndex);					
										break;
								default :
										spNo = SetSpriteNoAndCheckLength (idle, animIndex);					
										break;
		}
						}
						// The sprite number is turned into a Sprite by spriteLoad for this
						// playerType.
						GetComponent<SpriteRenderer> ().sprite = spriteLoad.GetPlSpriteFromSpriteNo (spNo, (int)playerType);
		}
		
				//当たり判定をセット
				int addj = animIndex;
				// animePr holds four rectangles per index as left, top, right and bottom, starting
				// at columns 3, 7, 11 and 15.
				int aLeft = 3;
				int aTop = aLeft + 1;
				int aRight = aLeft + 2;
				int aBottom = aLeft + 3;
				int vLeft = 7;
				int vTop = vLeft + 1;
				int vRight = vLeft + 2;
				int vBottom = vLeft + 3;
				int gLeft = 11;
				int gTop = gLeft + 1;
				int gRight = gLeft + 2;
				int gBottom = gLeft + 3;
				int wLeft = 15;
				int wTop = wLeft + 1;
				int wRight = wLeft + 2;
				int wBottom = wLeft + 3;
				// When IsAwakeMutekiAtk is true, the right and bottom values of the groups at
				// columns 11 and 15 are sent as 0 while their left and top values are still taken
				// from animePr.
				if (IsAwakeMutekiAtk()) {
						refObj.SetRectDt (personNo, this.stateActMv, this.stateActDm, this.animePr [addj, aLeft], this.animePr [addj, aTop], this.animePr [addj, aRight], this.animePr [addj, aBottom], this.animePr [addj, vLeft], this.animePr [addj, vTop], this.animePr [addj, vRight], this.animePr [addj, vBottom], this.animePr [addj, gLeft], this.animePr [addj, gTop], 0.0f, 0.0f, this.animePr [addj, wLeft], this.animePr [addj, wTop],0.0f, 0.0f);
				} else {
			refObj.SetRectDt (personNo, this.stateActMv, this.stateActDm, this.animePr [addj, aLeft], this.animePr [addj, aTop], this.animePr [addj, aRight], this.animePr [addj, aBottom], this.animePr [addj, vLeft], this.animePr [addj, vTop], this.animePr [addj, vRight], this.animePr [addj, vBottom], this.animePr [addj, gLeft], this.animePr [addj, gTop], this.animePr [addj, gRight], this.animePr [addj, gBottom], this.animePr [addj, wLeft], this.animePr [addj, wTop], this.animePr [addj, wRight], this.animePr [addj, wBottom]);
						
				}
		
		//打撃･投げの効果音		
				if (stateActMv != Konst._K.enActMv.eam_normal && stateActMv != Konst._K.enActMv.eam_jump && stateActDm == Konst._K.enActDm.ead_normal && refObj.IsSETimingPlayerMv (charDebugType, stateActMv, animIndex, animeFr_c)) {
						if (charDebug_f) {
								sndObj.SetSEEnemyAtk (charDebugType, stateActMv, animIndex, false);
						} else {
								sndObj.SetSEPlayerAtk (stateActMv);
						}
				} else if (animIndex == 0 && animeFr_c == 1 && stateActDm != Konst._K.enActDm.ead_normal) {
						sndObj.SetSEPlayerDmg (stateActDm, refObj.personRefDt [personNo].a_charTypeNo, refObj.personRefDt [personNo].a_charState);		
				}
		// nonDirInputAttack_f is cleared once neither attack input is held.
		if (!inputtingA_f && !inputtingB_f) {
			nonDirInputAttack_f = false;
		}
		}

		/// <summary>
		/// Gives arr[num] when num is below the array length and 0 otherwise; for example, a
		/// 4-frame array with num 4 gives 0.
		/// </summary>
		private	int SetSpriteNoAndCheckLength (int[] arr, int num) {
				int ret = 0;
				if (num < arr.Length) {
						ret = arr [num];
				}
				return ret;
		}

		//死亡中：デュエルで最後の残機ならKO確定（結果判定へ）
		private void SetDeathProcess (Konst._K.enPersonTypeNo personTypeNo) {
				// pNo and rstDt pick the 1P record and count unless the type is ept_2P.
				int pNo = 0;
				Konst._K.enKeepingDt rstDt = Konst._K.enKeepingDt.ekd_rst1P;
				if (personTypeNo == Konst._K.enPersonTypeNo.ept_2P) {
						pNo = 1;
						rstDt = Konst._K.enKeepingDt.ekd_rst2P;
				}
				// Because this runs every death step, duelKOFinished_f is set as soon as a Duel
				// death happens with one stock or fewer left.
				if (stgNo == Konst._K.enStageSeq.ess_Duel && kDt.GetKeepingDt (rstDt) <= 1) {
						refObj.playerRefDt [pNo].duelKOFinished_f = true;
				}
		}

		//攻撃・食らい矩形をワールド座標で設定（左向きは左右反転）
		private void SetRectPlayerMv (float flip, float posNowYZ) {
				// Uses the same start columns 3, 7, 11 and 15 as the SetRectDt call in SetAnimeDt,
				// placed at posNow.x and the given y/z value with flip passed through.
				rectAt1 = refObj.GetAnimeRect (animePr, animIndex, 3, posNow.x, posNowYZ, flip);
				rectAt2 = refObj.GetAnimeRect (animePr, animIndex, 7, posNow.x, posNowYZ, flip);
				rectDm1 = refObj.GetAnimeRect (animePr, animIndex, 11, posNow.x, posNowYZ, flip);
				rectDm2 = refObj.GetAnimeRect (animePr, animIndex, 15, posNow.x, posNowYZ, flip);
		}
}
