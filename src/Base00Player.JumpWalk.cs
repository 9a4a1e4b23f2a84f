/*
 * Computes each frame's player movement. GetJumpData resolves height against the floor, lifts,
 * vanishing floors and hazard tiles, then, by damage state and movement state, starts jumps,
 * applies gravity through FallDown and lands into eam_crouch. GetWalkXData and GetWalkZData turn
 * stick input into per-frame displacement and walk states, enter ladders, and pass the stick
 * direction to SetSpInput or SetSpInputZ so special moves can be queued. All of them share fields
 * of the partial class, such as stateActMv, stateActDm, jumpVy, jumpInitDir, posAddJump,
 * floorHeight and the past-frame values. Speeds are scaled by refObj.updateTimeDelta*5.
 */
using UnityEngine;

/// <summary>
/// プレイヤーキャラの基本ビヘイビア
/// </summary>
public partial class Base00Player : MonoBehaviour
{
	//=========================================================================
	//	#define
	//=========================================================================
	private const float	PL_JUMP_SPEED0			= (25.0f);									//! プレイヤジャンプ初速度[weel/frm]
	/// <summary>
	/// PL_JUMP_SPEED1 is used only when jumping off a lift whose GetLiftSpeedDt left adjustZ_f
	/// false. Both constants are upward speeds written to jumpVy, which FallDown then lowers by
	/// gravity each frame.
	/// </summary>
	private const float	PL_JUMP_SPEED1			= (37.0f);									//! プレイヤジャンプ初速度[weel/frm] (貝になった)


    /// <summary>
	///	ジャンプデータ編集
    /// </summary>
	float GetJumpData(float height, bool input, float joyMv)
	{
		// The jump advance is cleared when the damage state is none, death or awake. In other
		// damage states posAddJumpBuffer.x survives and drives the airborne drift in the eam_jump
		// case.
		if( stateActDm == 0 ||
		    stateActDm == Konst._K.enActDm.ead_death ||
		    stateActDm == Konst._K.enActDm.ead_awake )
		{
			posAddJumpBuffer.x = 0f;		//! ジャンプ中の前進値
            posAddJump.x = 0f;        // ジャンプ中の前進値
            posAddJump.z = 0f;        // ジャンプ中の前進値
        }

		//	設置している筈の床のほうが高いことがある。
		//  この時はステージ情報から死なない設置高度を算出する
		float	heightEdit	= height;
		
		// Each tile index is ChangeDotScale of the coordinate divided by TEQ_SPEEDX_SOBUT,
		// floored. posNow must lie inside the map so both indices are valid for stageMapDt.
		int		xIndex	= Mathf.FloorToInt( ChangeDotScale( posNow.x )/TEQ_SPEEDX_SOBUT );
		int		zIndex	= Mathf.FloorToInt( ChangeDotScale( posNow.z )/TEQ_SPEEDX_SOBUT );

		// A nonzero gimmick number may carry a lift. GetGimmickLiftDt is divided by 5, and a
		// positive result replaces floorHeight below.
		int		gNoPos		= stgMng.stageMapDt[zIndex,xIndex].gimmickNo;
		float	liftHeight	= 0;
		if( gNoPos != 0 )
		{
			liftHeight = stgMng.GetGimmickLiftDt( gNoPos )/5f;
		}

		if( liftHeight > 0f )
		{
			// Rebases the lift height on this row (8 units per row) and scales it by 5. For
			// example, liftHeight 40 at zIndex 2 gives (40-16)*5 = 120.
			floorHeight = (liftHeight - zIndex*8f) * 5f;
		}
		
		//	上昇床はここで干渉処理
		float	liftTopH = 0f;
		float	liftAdd = 0f;
		bool	adjustZ_f = false;
		// GetLiftSpeedDt fills liftAdd, adjustZ_f and liftTopH by ref. liftTopH is then rebased on
		// the row zIndex-1 with the same 8-per-row and ×5 scaling.
		stgMng.GetLiftSpeedDt( gNoPos, ref liftAdd, ref adjustZ_f, ref liftTopH);
		liftTopH = (liftTopH - (zIndex - 1)*8f) * 5f;

		// Row 0 has no row before it and falls back to gimmick 0, which still indexes
		// stageMatGmDt. The check runs only while jumpVy is negative, that is, while falling.
		int	gNoZm1			= ( zIndex > 0 ) ? stgMng.stageMapDt[zIndex-1,xIndex  ].gimmickNo : 0;
		if( stgMng.stageMatGmDt[gNoZm1].vanishFloorAppear_f && jumpVy<0f )
		{
			// Only when both last frame's height and this frame's height are below the floor is
			// the player moved back one row (8*5 in z). floorHeight is then recomputed from
			// GetMapChipHeight plus lowestFloor, on the same scale.
			if( pastHeight<floorHeight && heightEdit<floorHeight )
			{
				//	前Zマップ上に移植床があるときジャンプから着床したら座標補正
				posNow.z -= 8f*5f;
				floorHeight = (stgMng.GetMapChipHeight(xIndex, zIndex) * 8f + stgMng.lowestFloor) * 5;
			}
		}


		// srfRnking is the height at or below which a splash or death tile kills. It is
		// floorHeight, except on the stage named "Stage07-1", where the fixed value 8850 is used.
		float	srfRnking = floorHeight;	//	ジャンプ死するか境界、移動床 用
		string	stageName = Application.loadedLevelName;
		if( stageName == "Stage07-1" )
		{
			srfRnking = ( 8850 );
		}


		// The hazard flags are read with the z index flipped (mapChipMax_Z-1 - zIndex), unlike the
		// gimmick lookups above, which use zIndex directly.
		int	zIndexX	= stgMng.mapChipMax_Z-1 - zIndex;
		//	スプラッシュ用配置スプライトを探し、見つかったら、死亡扱いへ
		if( stgMng.stageMapDt[zIndexX,xIndex].splash_f
		||  stgMng.stageMapDt[zIndexX,xIndex].death_f
	   )
		{
			// splash_f and the per-person splash_f in refObj both latch true, and a dead player is
			// skipped. Standing on the tile for later frames therefore does not spawn the effect
			// again.
			if( !splash_f
			&&	height <= srfRnking
			&&	stateActDm != Konst._K.enActDm.ead_death
			&&	!refObj.personRefDt[personNo].splash_f
			)
			{
				// A splash tile spawns an effect prefab chosen by stage name and plays a sound. A
				// death-only tile sets needleDeath_f instead.
				if( stgMng.stageMapDt[zIndexX,xIndex].splash_f)
				{
					GameObject gmk;
					string stageNameStr = Application.loadedLevelName;
					if( stageNameStr == "Stage06-2" )
					{
						gmk = (GameObject)Resources.Load("Prefabs/stage_splash/gimmick_splash06-2");
					}
					else
					{
						gmk = (GameObject)Resources.Load("Prefabs/stage_splash/gimmick_splash07-1");
					}
		            
					// The effect sits at x minus 160, with the player's y and z summed into its y
					// and its z set to 0.
					Vector3 vec = new Vector3( posNow.x - 160.0f, posNow.y + posNow.z, 0);
					
					GameObject obj = (GameObject)Instantiate(gmk, vec, Quaternion.identity);
					obj.GetComponent<StGmkAnm>().Create();
					
					sndObj.SetAndPlayEtcSE( "SE23" );
				} else {
					needleDeath_f = true;
				}
				refObj.personRefDt[personNo].splash_f = true;


				splash_f = true;
				// The recover point is set first. The damage state then becomes death, and
				// SetNewAnimeDmDt picks its animation from that new state.
				SetForceRecoverPointOnLadder();
				stateActDm = Konst._K.enActDm.ead_death;
				SetNewAnimeDmDt( stateActDm );
			}
		}


		// First pass, by damage state. In down, awake or death the body snaps to a plain floor
		// when at or below it. On a lift it is left for the lift block at the end. Otherwise it
		// falls, with jumpInitDir cut to the sign of joyMv (-1, 0 or 1).
		switch( stateActDm )
		{
		case Konst._K.enActDm.ead_down:
		case Konst._K.enActDm.ead_awake:
		case Konst._K.enActDm.ead_death:
			if( height <= floorHeight && liftHeight==0)
			{
				height	= floorHeight;
				jumpVy	= 0f;
			}
			else
			{
				if( liftHeight>0f ) { break; }
				
				jumpInitDir = 0f;
				if (joyMv != 0)
				    jumpInitDir = Mathf.Abs(joyMv) / joyMv;
               
        		FallDown();
			}
			break;
		}


		// Second pass, by movement state, decides landing, jump start and falling. On a lift tile
		// (liftHeight > 0) a grounded state snaps to the lift floor even when above it, so the
		// player rides the lift.
		switch( stateActMv )
		{
		case Konst._K.enActMv.eam_normal :
		case Konst._K.enActMv.eam_walk :
			if( height <= floorHeight && liftHeight==0)
			{
				height	= floorHeight;
				jumpVy	= 0f;
				ryubi_f = false;

				// A jump starts only on input with no damage state. jumpInitDir keeps only the
				// stick's sign, so -0.6 gives -1 and 0 stays 0, and that sign drives the airborne
				// x advance.
				if( input && stateActDm == 0 )
				{
					jumpVy			= PL_JUMP_SPEED0;
					stateActMv		= Konst._K.enActMv.eam_jump;
					ryubiVy			= 0;
					afterBakuma_f	= false;

					jumpInitDir = joyMv;    // ビーム床での逆ジャンプ時対策
					if (joyMv != 0)
						jumpInitDir = Mathf.Abs(joyMv) / joyMv;

					// charDebug_f plays the enemy-attack sound for charDebugType instead of the
					// player's.
					if (charDebug_f)
					{
						sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0, false);
					}
					else
					{
						sndObj.SetSEPlayerAtk(stateActMv);
					}
				}
				else
				{
				}
			}
			else if( liftHeight>0f )
			{
				height	= floorHeight;
				jumpVy	= 0f;
				ryubi_f = false;

				if( input && stateActDm == 0 )
				{
					// On a lift, a set adjustZ_f gives PL_JUMP_SPEED0 and a clear one gives the
					// higher PL_JUMP_SPEED1.
					if( adjustZ_f )
					{
						jumpVy		= PL_JUMP_SPEED0;
					}
					else
					{
						jumpVy		= PL_JUMP_SPEED1;
					}
					stateActMv		= Konst._K.enActMv.eam_jump;
					ryubiVy			= 0;
					afterBakuma_f	= false;

					jumpInitDir = joyMv;    // ビーム床での逆ジャンプ時対策
					if (joyMv != 0)
						jumpInitDir = Mathf.Abs(joyMv) / joyMv;

					if (charDebug_f)
					{
						sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0, false);
					}
					else
					{
						sndObj.SetSEPlayerAtk(stateActMv);
					}
				}
				else
				{
				}
			}
			else
			{
                // A walking player above a plain floor falls straight down, because jumpInitDir is
                // zeroed.
                jumpInitDir = 0f;
                FallDown();
			}
			break;

		case Konst._K.enActMv.eam_carryNormal :
		case Konst._K.enActMv.eam_carryWalk :
			// Carrying never starts a jump here. Off the floor it falls, and FallDown changes the
			// state to eam_jump.
			if( height <= floorHeight && liftHeight==0)
			{
				height	= floorHeight;
				jumpVy	= 0f;
				ryubi_f	= false;
			}
			else
			{
				FallDown();
			}
			break;

		case Konst._K.enActMv.eam_jump :
			// Landing also needs refObj.updateTime_f, so a frame without an update stays airborne.
			// A landing from eam_jump always passes through eam_crouch.
			if( height <= floorHeight && refObj.updateTime_f && liftHeight==0)
			{
				height		= floorHeight;
				jumpVy		= 0f;
				stateActMv	= Konst._K.enActMv.eam_crouch;
			}
			else
			{
				FallDown();

                if (stateActDm == 0)
                {
                    // An undamaged player advances jumpInitDir*speed, while a damaged one uses the
                    // buffered advance, both times updateTimeDelta*5. For example, direction 1,
                    // speed 4 and delta 1 give 20.
                    posAddJump.x = jumpInitDir * speed * refObj.updateTimeDelta * 5f;
                }
                else
                {
                    posAddJump.x = posAddJumpBuffer.x * refObj.updateTimeDelta * 5f;
                }


                // dontmove gathers the time step and both heights as text on each airborne frame.
                // GetWalkXData overwrites it on every call.
                dontmove += refObj.updateTimeDelta + " H = " + height + " FH = " + floorHeight;


            }
			break;

		// Unlike eam_jump, this case lands even on a lift tile. It applies gravity inline rather
		// than through FallDown, so the state stays eam_jkick while airborne.
		case Konst._K.enActMv.eam_jkick :
			//	ジャンプ中の前進値
			if( height <= floorHeight && refObj.updateTime_f)
			{
				height		= floorHeight;
				jumpVy		= 0f;
				stateActMv	= Konst._K.enActMv.eam_crouch;
			}
			else
			{
				jumpVy -= PL_JUMP_GRAV * refObj.updateTimeDelta*5f;
				posAddJump.x = jumpInitDir * speed * refObj.updateTimeDelta*5f;



			}
			break;

		case Konst._K.enActMv.eam_crouch :
			// Crouch ends two frames before the count in animePr[0,0]. It returns to eam_normal,
			// or to eam_carryNormal when IsEnemyPossessableItemKind accepts the held item's type
			// with these flags. SetLiftDtLItems also receives a negative number when nothing is
			// held.
			if ( animePr[0,0] - 2 <= animeFr_c )
			{
				stateActMv = Konst._K.enActMv.eam_normal;
				
				int no = refObj.personRefDt[personNo].possessingItemSNo;
				if( no >= 0 &&
				    refObj.IsEnemyPossessableItemKind(refObj.itemRefDt[no].itemTypeNo, false, false, false, false, true, true) )
				{
					stateActMv = Konst._K.enActMv.eam_carryNormal;
				}
				refObj.SetLiftDtLItems(no, true);
			}

			// Floor snapping runs on every crouch frame, whether or not the state changed above.
			if( height <= floorHeight )
			{
				height		= floorHeight;
				jumpVy		= 0f;
			}
			break;

		// On the first frame in this state, upward speed is 0.38 of PL_JUMP_SPEED0 plus liftAdd,
		// which adjustZ_f zeroes. For IsThisJimmy it is also scaled by bakuma2PDt.mvVy percent, so
		// (25*0.38)*50/100 = 4.75.
		case Konst._K.enActMv.eam_bakuma :
		{
			// Two frames before the animation ends, after at least one frame in this state, it
			// becomes eam_jump with jumpVy 0 and ryubiVy 1. afterBakuma_f is set, which stops
			// GetWalkXData from flipping direction.
			if( stateActMvPast == Konst._K.enActMv.eam_bakuma &&
			    animePr[0, 0] - 2 <= animeFr_c )
			{
				stateActMv		= Konst._K.enActMv.eam_jump;
				ryubiVy			= 1f;
				afterBakuma_f	= true;
				jumpVy			= 0f;
			}
			else
			{
				float inputRatio = 1;
				if (IsThisJimmy())
				{
					inputRatio = refObj.bakuma2PDt.mvVx / 100f;
				}
				// The advance is playerDir*TEQ_SPEEDX_BAKUMA, scaled by bakuma2PDt.mvVx percent
				// for IsThisJimmy and then by updateTimeDelta*5.
				posAddJump.x = playerDir * TEQ_SPEEDX_BAKUMA * inputRatio * refObj.updateTimeDelta * 5f;
				afterBakuma_f = false;
						

						
				if( stateActMvPast != Konst._K.enActMv.eam_bakuma )
				{
					// ビーム床での逆方向ジャンプ時
					if (adjustZ_f)
						liftAdd = 0f;

					if (IsThisJimmy())
					{		
						jumpVy = (PL_JUMP_SPEED0 * 0.38f + liftAdd) * refObj.bakuma2PDt.mvVy / 100f;
					}
					else
					{
						jumpVy = PL_JUMP_SPEED0 * 0.38f + liftAdd;
					}	
							
					jumpInitDir = playerDir;    // ビーム床での逆ジャンプ時対策
					if (playerDir != 0)
						jumpInitDir = Mathf.Abs(playerDir) / playerDir;
				}
			}



            // ryubi_f is set on every frame of this state, and the grounded cases clear it on
            // landing.
            ryubi_f = true;
			break;
		}

		case Konst._K.enActMv.eam_ryubi :
			// jumpVy is held at 0 until the ady_Bak animation is two frames from its end. Then
			// ryubiVy is released and the player falls, with FallDown switching the state to
			// eam_jump.
			if( animIndex == (int)Konst._K.enAnD.ady_Bak && animePr[(int)Konst._K.enAnD.ady_Bak, 0] - 2 <= animeFr_c )
			{
				jumpVy = ryubiVy;
				afterBakuma_f = true;

                FallDown();
			}
			else
			{
				jumpVy = 0f;
			}

            ryubi_f = true;
			break;

		case Konst._K.enActMv.eam_spinhead:
			// The player moves forward until mtFr_c reaches TEQ_SPINHEAD_MT_FR, then becomes
			// eam_jump with zero vertical speed. On entry the launch is 0.4 of PL_JUMP_SPEED0 plus
			// liftAdd, which is 10 on a plain floor.
			if ( TEQ_SPINHEAD_MT_FR <= mtFr_c )
			{
				stateActMv = Konst._K.enActMv.eam_jump;
				afterBakuma_f = true;
				jumpVy = 0f;
				float inputRatio = 1;
				if (IsThisJimmy())
				{
					inputRatio = refObj.bakuma2PDt.mvVx / 100f;
				}
				posAddJump.x = playerDir * TEQ_SPEEDX_SPINHEAD * inputRatio * refObj.updateTimeDelta*5f;
			}
			else
			{
				float inputRatio = 1;
				if (IsThisJimmy())
				{
					inputRatio = refObj.bakuma2PDt.mvVx / 100f;
				}
				posAddJump.x = playerDir * TEQ_SPEEDX_SPINHEAD * inputRatio * refObj.updateTimeDelta*5f;
				afterBakuma_f = false;


				if ( stateActMvPast != Konst._K.enActMv.eam_spinhead )
				{
					jumpInitDir = playerDir;    // ビーム床での逆ジャンプ時対策
					if (playerDir != 0)
						jumpInitDir = Mathf.Abs(playerDir) / playerDir;

					// ビーム床での逆方向ジャンプ時
					if (adjustZ_f)
						liftAdd = 0f;

					jumpVy = PL_JUMP_SPEED0 * 0.4f + liftAdd;
				}
			}
            ryubi_f = true;
			break;

		case Konst._K.enActMv.eam_sobut:
			// The entry frame sets a fixed jumpVy of 15. Later frames land into crouch on a plain
			// floor or fall under gravity, advancing playerDir*TEQ_SPEEDX_SOBUT.
			if( stateActMvPast != stateActMv )
			{
				jumpVy = 15f;
				float inputRatio = 1;
				if (IsThisJimmy())
				{
					inputRatio = refObj.bakuma2PDt.mvVx / 100f;
				}
				posAddJump.x = playerDir * TEQ_SPEEDX_SOBUT * inputRatio * refObj.updateTimeDelta*5f;
				afterBakuma_f = false;


				// jumpInitDir takes playerDir's sign on entry, unless the previous state was
				// eam_spinhead, in which case the earlier direction is kept.
				if( stateActMvPast != Konst._K.enActMv.eam_spinhead )
				{
					jumpInitDir = playerDir;    // ビーム床での逆ジャンプ時対策
					if (playerDir != 0)
						jumpInitDir = Mathf.Abs(playerDir) / playerDir;
				}
			}
			else if( height <= floorHeight && refObj.updateTime_f && liftHeight==0)
			{
				height		= floorHeight;
				jumpVy		= 0f;
				stateActMv	= Konst._K.enActMv.eam_crouch;
			}
			else
			{
				jumpVy -= PL_JUMP_GRAV * refObj.updateTimeDelta*5f;

				float inputRatio = 1;
				if (IsThisJimmy())
				{
					inputRatio = refObj.bakuma2PDt.mvVx / 100f;
				}
				posAddJump.x = playerDir * TEQ_SPEEDX_SOBUT * inputRatio * refObj.updateTimeDelta*5f;
				afterBakuma_f = true;
			}

			ryubi_f = true;
			break;
		case Konst._K.enActMv.eam_finSp1:

			// Follows the same arc as eam_sobut, but without the IsThisJimmy input scaling and
			// without touching afterBakuma_f or jumpInitDir.
			if( stateActMvPast != stateActMv )
			{
				jumpVy = 15f;
				posAddJump.x = playerDir * TEQ_SPEEDX_SOBUT * refObj.updateTimeDelta*5f;
			}
			else if( height <= floorHeight && refObj.updateTime_f && liftHeight==0)
			{
				height		= floorHeight;
				jumpVy		= 0f;
				stateActMv	= Konst._K.enActMv.eam_crouch;
			}
			else
			{
				jumpVy -= PL_JUMP_GRAV * refObj.updateTimeDelta*5f;
				posAddJump.x = playerDir * TEQ_SPEEDX_SOBUT * refObj.updateTimeDelta*5f;
			}

			ryubi_f = true;

			break;

		default:
			// Covers every other state except eam_ladder. Above the floor it rides a lift or
			// falls, and at or below the floor it snaps to it.
			if( stateActMv != Konst._K.enActMv.eam_ladder )
			{
				if( height > floorHeight )
				{
					if( liftHeight>0f )
					{
						height = floorHeight;
						jumpVy = 0f;
						ryubi_f = false;

						if( input && stateActDm == 0 )
						{
							jumpVy			= PL_JUMP_SPEED0;

							stateActMv		= Konst._K.enActMv.eam_jump;
							ryubiVy			= 0;
							afterBakuma_f	= false;
                            jumpInitDir = joyMv;    // ビーム床での逆ジャンプ時対策
					        if (joyMv != 0)
						        jumpInitDir = Mathf.Abs(joyMv) / joyMv;

							if (charDebug_f)
							{
								sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0, false);
							}
							else
							{
								sndObj.SetSEPlayerAtk(stateActMv);
							}
						}
						else
						{
						}
					}
					else
					{
                        jumpInitDir = 0f;
                        FallDown();
					}
				}
				else
				{
					height	= floorHeight;
					jumpVy	= 0f;
				}
			}
			break;
		}



		// Third pass, over states the second pass may have just produced, such as crouch becoming
		// eam_normal. A player above a plain floor starts falling this same frame, and one on a
		// lift is pinned to it with a chance to jump.
		switch( stateActMv )
		{
		case Konst._K.enActMv.eam_normal :
		case Konst._K.enActMv.eam_walk :
		case Konst._K.enActMv.eam_crouch :
		case Konst._K.enActMv.eam_carryNormal :
		case Konst._K.enActMv.eam_carryWalk :
			if( height > floorHeight )
			{
				if( liftHeight>0f )
				{
					height = floorHeight;
					jumpVy = 0f;
					ryubi_f = false;

					if( input && stateActDm == 0 )
					{
						jumpVy			= PL_JUMP_SPEED0;

						stateActMv		= Konst._K.enActMv.eam_jump;
						ryubiVy			= 0;
						afterBakuma_f	= false;

                        jumpInitDir = joyMv;    // ビーム床での逆ジャンプ時対策
					    if (joyMv != 0)
						    jumpInitDir = Mathf.Abs(joyMv) / joyMv;

						if (charDebug_f)
						{
							sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0, false);
						}
						else
						{
							sndObj.SetSEPlayerAtk(stateActMv);
						}
					}
					else
					{
					}
				}
				else
				{
                    jumpInitDir = 0f;
                    FallDown();
				}
			}
			break;
		}

		//	床が上下している
		if( liftHeight>0f )
		{
			// Runs only on update frames while jumpVy is nonzero and the state is unchanged and
			// not crouch. floorHeight is recomputed for this row, and height passes through
			// ChangeDotScale before the comparison.
			if( refObj.updateTime_f )
			{
				if( jumpVy != 0 && stateActMv == stateActMvPast && stateActMv != Konst._K.enActMv.eam_crouch )
				{
				
					floorHeight = ( liftHeight - zIndex*8f ) * 5f;
					

					height = ChangeDotScale(height);


					if( height<=floorHeight )
					{
						// Landing is accepted on an exact match, or when last frame's lift floor
						// was below last frame's height. An undamaged player crouches; a damaged
						// one becomes eam_normal with ead_down.
						bool adjustHLand_f = false;
						if( height==floorHeight )
						{
							adjustHLand_f = true;
						}
						if( pastMyLiftHeight<pastHeightOnLift )
						{
							adjustHLand_f = true;
						}

						if( adjustHLand_f )
						{
							jumpVy = 0;
							height = floorHeight;
							if( stateActDm==0)
							{
								stateActMv	= Konst._K.enActMv.eam_crouch;
							}
							else
							{
								stateActMv		= Konst._K.enActMv.eam_normal;
								stateActDm		= Konst._K.enActDm.ead_down;
							}
						}
						else if( height<liftTopH )
						{
							// Otherwise, below liftTopH, the player shifts one row forward and the
							// x advance stops. Height becomes posNow.y plus TEQ_SPEEDX_SOBUT, and
							// the lift and floor are re-read for the new row.
							zIndex--;

                            posNow.z -= TEQ_SPEEDX_SOBUT;
							posAddJump.x = 0f;
							
							height		= posNow.y + TEQ_SPEEDX_SOBUT;
							liftHeight	= 0;
							gNoPos = stgMng.stageMapDt[zIndex,xIndex].gimmickNo;
							if( gNoPos != 0 )
							{
								liftHeight = stgMng.GetGimmickLiftDt( gNoPos )/5f;
							}
							
						    floorHeight = ( liftHeight - zIndex*8f ) * 5f;
						}
					}
				}
				
				// These two values feed the landing test on the next frame. Off a lift both reset
				// to 0, so no earlier lift values carry over.
				pastMyLiftHeight = floorHeight;
				pastHeightOnLift = height;
			}
			
		}
		else
		{
			pastMyLiftHeight = 0f;
			pastHeightOnLift = 0f;
		}
		// pastHeight is read by the vanishing-floor check at the top on the next call.
		pastGmNo = gNoPos;
		
		pastHeight = height;
		
		return height;
	}

    //=========================================================================
    //=========================================================================
    private void FallDown()
    {
        // Forces eam_jump and subtracts one frame of gravity, PL_JUMP_GRAV*updateTimeDelta*5, from
        // jumpVy. Carry and ryubi states therefore turn into eam_jump whenever they fall.
        stateActMv = Konst._K.enActMv.eam_jump;
        jumpVy -= PL_JUMP_GRAV * refObj.updateTimeDelta * 5f;
    }

	//=========================================================================
	// X方向歩行値を取得する
	//	戻値	 : true  歩けないとき特技入力したかもしれない
	//	引数	1: float joystick X の傾き
	//	引数	2: float joystick Z の傾き
	//=========================================================================
	float GetWalkXData(	float	joyMv,
						float	joyMz )
	{
		float	pAddX = 0f;

		//	特技「アイテム取り出し」は例外的に穴かもしれない
		if( refObj.CannotMvState(stateActMv, stateActDm) )
		{
			//	無理してでも特技入力は受け付けてみる
			if( joyMv != 0 )
			{
				// Even when CannotMvState blocks movement, the stick still reaches SetSpInput so a
				// special move can be queued. The x displacement is 0 on this path.
				SetSpInput( joyMv );
			}

			//	ジャンプ集中法の入力方向調整
			//	着地して起き上がるモーション中は
			//	拡縮値を入力前のまま変更しませんよっ
            bool jumpConce_f = false;
            // A held direction turns the player to face it during an undamaged eam_jump that does
            // not follow bakuma. It also does so on an awake frame after ead_down or ead_downB,
            // which records joyMv as well.
            if (stateActMv == Konst._K.enActMv.eam_jump &&
                stateActDm == 0 &&
                joyMv != 0f &&
                afterBakuma_f == false)
                jumpConce_f = true;

			bool	adjustDir_f = false;
			if( stateActDm == Konst._K.enActDm.ead_awake )
			{
				if( stateActDmPastForAwake == Konst._K.enActDm.ead_down
				 || stateActDmPastForAwake == Konst._K.enActDm.ead_downB )
				{
					adjustDir_f = true;
					inputDirXPastForAwake = joyMv;
				}
			}
			// Keeps the value stateActDmPast had on this call, for the awake test on the next
			// call.
			stateActDmPastForAwake = stateActDmPast;
            
            if ( jumpConce_f || adjustDir_f )
			{
				// The flip happens only when the stick and the sign of scale.x disagree. For
				// example, joyMv 0.5 with scale.x -1 sets scale.x to 1.
				if( (joyMv > 0f && scale.x < 0f)
				 || (joyMv < 0f && scale.x > 0f ) )
				{
					scale.x *= -1;
				}
			}


			pAddX = 0f;
			dontmove = "DONTMOVE" + stateActMv;
			return pAddX;
		}
		dontmove = "MOVEOK";


		// With no x input, wInputX_c counts idle calls; in states other than stand, walk or carry
		// it restarts from 0 and wInputXDir is cleared. Walks with no z input also return to their
		// standing versions.
		if( joyMv == 0f )
		{
			pAddX = 0f;

			if( stateActMv != Konst._K.enActMv.eam_normal &&
			    stateActMv != Konst._K.enActMv.eam_walk &&
			    stateActMv != Konst._K.enActMv.eam_carryWalk &&
			    stateActMv != Konst._K.enActMv.eam_carryNormal
			)
			{
				wInputX_c	= 0;
				if( stateActMv != Konst._K.enActMv.eam_walk )	{
					wInputXDir	= 0f;
				}
			}

			//	何も入れていない方向ではラダー適用しない
			if( joyMz==0 && stateActMv == Konst._K.enActMv.eam_walk )
			{
				stateActMv = Konst._K.enActMv.eam_normal;
			}
			if( joyMz==0 && stateActMv == Konst._K.enActMv.eam_carryWalk )
			{
				stateActMv = Konst._K.enActMv.eam_carryNormal;
			}

			wInputX_c++;
		}
		else
		{
			float	inputDir = 1f;
			if( joyMv<0f )	{
				inputDir = -1f;
			}
			// Only the stick's sign is used, not its magnitude, so -0.3 and -1 both move at full
			// GetWalkHeavyWeaponSpd times updateTimeDelta*5.
			pAddX = inputDir * GetWalkHeavyWeaponSpd() * refObj.updateTimeDelta*5f;


			// Standing becomes walking and a carry stance becomes carry-walk. Other states keep
			// their state but still get the displacement.
			if( stateActMv == Konst._K.enActMv.eam_normal ||
			    stateActMv == Konst._K.enActMv.eam_walk )
			{
				stateActMv = Konst._K.enActMv.eam_walk;
			}

			if( stateActMv == Konst._K.enActMv.eam_carryWalk ||
			    stateActMv == Konst._K.enActMv.eam_carryNormal )
			{
				stateActMv = Konst._K.enActMv.eam_carryWalk;
			}


			// Each moving call records the direction and restarts the idle counter.
			SetSpInput( joyMv );


			wInputX_c	= 0;
			wInputXDir	= inputDir;
		}

		return	pAddX;
	}

	/// <summary>
	/// True for stand, walk, punchA, punchB, kick, finA and finB. SetSpInput turns input into a
	/// special move only from these states.
	/// </summary>
	bool IsStandAtkForSpInput( Konst._K.enActMv stateMv )
	{
		bool r = false;
		switch (stateMv)
		{
		case Konst._K.enActMv.eam_normal:
		case Konst._K.enActMv.eam_walk:
		case Konst._K.enActMv.eam_punchA:
		case Konst._K.enActMv.eam_punchB:
		case Konst._K.enActMv.eam_kick:
		case Konst._K.enActMv.eam_finA:
		case Konst._K.enActMv.eam_finB:
			r = true;
			break;
		}
		return r;
	}

	/// <summary>
	/// 特技入力処理
	/// </summary>
	void SetSpInput( float joyMv )
    {
		// Returns early when no special attack is reserved, on a frame without an update, or while
		// an item is held (possessingItemSNo >= 0).
		if( !inputSpAtkReserved_f )
		{
			return;
		}

		if( !refObj.updateTime_f )
		{
			return;
		}

		if( refObj.personRefDt[personNo].possessingItemSNo >= 0 )
		{
			return;
		}


		float charScaleX = base.transform.localScale.x;
		// The stick is cast to int, so any value strictly between -1 and 1 reaches IsGroggy as 0.
		bool selfForward_f = IsGroggy( (int)joyMv, charScaleX, false );

		// Allows eam_finSp1 for the player and the eet_non debug type only when playerType is
		// pBilly, and always for eet_Ex01.
		bool slimeSp_f = false;
		switch( charDebugType )
		{
		case Konst._K.enEnemyTypeNo.eet_non:
		case Konst._K.enEnemyTypeNo.eet_ply:
			if( playerType == enPlayerType.pBilly ) { slimeSp_f = true; }
			break;

		case Konst._K.enEnemyTypeNo.eet_Ex01:
			slimeSp_f = true;
			break;
		}

		// The same gate for eam_finSp2: IsThisJimmy for the player and eet_non, and always for
		// eet_Ex02.
		bool jimmySp_f = false;
		switch( charDebugType )
		{
		case Konst._K.enEnemyTypeNo.eet_non:
		case Konst._K.enEnemyTypeNo.eet_ply:
			if( IsThisJimmy() ) { jimmySp_f = true; }
			break;
		case Konst._K.enEnemyTypeNo.eet_Ex02:
			jimmySp_f = true;
			break;
		}

		// A and B are tested in turn, so when both are held the B result replaces the A result.
		// Each one clears inputSpAtkReserved_f, so a reservation is used once.
		if( IsStandAtkForSpInput( stateActMv ) &&
		    nonDirInputAttack_f )
		{
			if( inputtingA_f )
			{
				// Forward input picks a move per charDebugType. Backward or neutral input goes to
				// SetBackAtkInput, since a stick of 0 is never forward.
				if( IsInputForward(charScaleX, joyMv) )
				{
					if( selfForward_f && slimeSp_f )
					{
						stateActMv = Konst._K.enActMv.eam_finSp1;
					}
					else
					{
						switch (charDebugType)
						{
						case Konst._K.enEnemyTypeNo.eet_Cas:
						case Konst._K.enEnemyTypeNo.eet_Sha:
						case Konst._K.enEnemyTypeNo.eet_Kod:
						case Konst._K.enEnemyTypeNo.eet_Abo:
						case Konst._K.enEnemyTypeNo.eet_Bru:
							stateActMv = Konst._K.enActMv.eam_elbow;
							break;
						case Konst._K.enEnemyTypeNo.eet_Ash:
							stateActMv = Konst._K.enActMv.eam_sobut;
							break;
						case Konst._K.enEnemyTypeNo.eet_Ex05:
							// For eet_Ex05, an eam_finB already in progress is kept rather than
							// replaced.
							if( stateActMv != Konst._K.enActMv.eam_finB )
							{
								stateActMv = Konst._K.enActMv.eam_headbutt;
							}
							break;
						default:
							stateActMv = Konst._K.enActMv.eam_headbutt;
							//	ヘッドバット
							break;
						}

					}
				}
				else
				{
					SetBackAtkInput( ref stateActMv );
				}

				inputSpAtkReserved_f = false;
			}

			if( inputtingB_f )
			{
				if( IsInputForward(charScaleX, joyMv) )
				{
					if( selfForward_f && jimmySp_f )
					{
						stateActMv = Konst._K.enActMv.eam_finSp2;
					}
					else
					{
						switch (charDebugType)
						{
						case Konst._K.enEnemyTypeNo.eet_Wil:
							stateActMv = Konst._K.enActMv.eam_ryubi;
							break;
						case Konst._K.enEnemyTypeNo.eet_Row:
							stateActMv = Konst._K.enActMv.eam_ryubi;
							break;
						case Konst._K.enEnemyTypeNo.eet_Lin:
							stateActMv = Konst._K.enActMv.eam_ryubi;
							break;
						case Konst._K.enEnemyTypeNo.eet_LinM:
							stateActMv = Konst._K.enActMv.eam_ryubi;
							break;
						case Konst._K.enEnemyTypeNo.eet_Cod:
							stateActMv = Konst._K.enActMv.eam_ryubi;
							break;
						case Konst._K.enEnemyTypeNo.eet_Ash:
							stateActMv = Konst._K.enActMv.eam_headbutt;
							break;
						case Konst._K.enEnemyTypeNo.eet_Ex05:
							if( stateActMv != Konst._K.enActMv.eam_finB )
							{
								stateActMv = Konst._K.enActMv.eam_sobut;
							}
							break;
						default:
							stateActMv = Konst._K.enActMv.eam_sobut;
							break;
						}
					}
				}
				else
				{
					SetBackAtkInput( ref stateActMv );
				}

				inputSpAtkReserved_f = false;
			}
		}
    }

	/// <summary>
	/// True when facing and input share a sign; with back_f, also when they oppose. A zero on
	/// either side is never forward, so charDir 1 with inputDir 0 gives false.
	/// </summary>
	private bool IsInputForward(	float	charDir,
								float	inputDir,
	                           	bool	back_f = false )
	{
		bool	r = false;
		if( charDir>0f &&
		    inputDir>0f ||
		    charDir<0f &&
		    inputDir<0f )
		{
			r = true;
		}

		if( back_f )
		{
			if( charDir>0f &&
			    inputDir<0f ||
			    charDir<0f &&
			    inputDir>0f )
			{
				r = true;
			}
		}
		return r;
	}

	/// <summary>
	/// The listed enemy types leave the state unchanged. eet_Ex05 gets eam_elbow unless it is in
	/// eam_finB, and every other type, including the player, gets eam_elbow.
	/// </summary>
	void SetBackAtkInput( ref Konst._K.enActMv state )
	{
		switch( charDebugType )
		{
		case  Konst._K.enEnemyTypeNo.eet_Lin:
		case  Konst._K.enEnemyTypeNo.eet_LinM:
		case  Konst._K.enEnemyTypeNo.eet_Abo:
		case  Konst._K.enEnemyTypeNo.eet_Jef:
		case  Konst._K.enEnemyTypeNo.eet_Bru:
		case  Konst._K.enEnemyTypeNo.eet_Jak:
		case  Konst._K.enEnemyTypeNo.eet_Cas:
		case  Konst._K.enEnemyTypeNo.eet_Sha:
		case  Konst._K.enEnemyTypeNo.eet_Yam:
		case   Konst._K.enEnemyTypeNo.eet_Kod:
			break;
		case Konst._K.enEnemyTypeNo.eet_Ex05:
			if( stateActMv != Konst._K.enActMv.eam_finB )
			{
				stateActMv = Konst._K.enActMv.eam_elbow;
			}
			break;
		default:
			state = Konst._K.enActMv.eam_elbow;
			break;
		}
	}

	//=========================================================================
	// Z方向歩行値を取得する
	//	戻値	 : true  歩けないとき特技入力したかもしれない
	//	引数	1: float joystick X の傾き
	//	引数	2: float joystick Z の傾き
	//=========================================================================
	float GetWalkZData(	float	joyMv,
						float	joyMz )
	{
		float	pAddZ = 0f;



		//---------------------
		//	慌て
		//---------------------
		if( refObj.CannotMvState(stateActMv, stateActDm) )
		{
			// Blocked states still pass z input to SetSpInputZ and return 0.
			if( joyMz != 0 )
			{
				SetSpInputZ( joyMz );
			}

			pAddZ = 0f;
			return	pAddZ;
		}



		//---------------------
		//	慌てない
		//---------------------
		float	inputDir = 1f;
		// The idle z counters mirror the x side. wInputZDir is also kept in the item-defence
		// states eam_itmDefV, eam_itmDefH and eam_itmDefL.
		if( joyMz==0 )
		{
			inputDir = 0f;

			if( stateActMv != Konst._K.enActMv.eam_normal && stateActMv != Konst._K.enActMv.eam_walk )
			{
				wInputZ_c	= 0;
				if( stateActMv != Konst._K.enActMv.eam_walk &&
				    stateActMv != Konst._K.enActMv.eam_itmDefV &&
				    stateActMv != Konst._K.enActMv.eam_itmDefH &&
				    stateActMv != Konst._K.enActMv.eam_itmDefL )
				{
					wInputZDir	= 0f;
				}
			}
			wInputZ_c++;
		}
		else
		{
			// Only stand, walk and carry states move in z, in the direction of joyMz's sign. Any
			// other state gets direction 0 but still calls SetSpInputZ.
			switch( stateActMv )
			{
			case Konst._K.enActMv.eam_normal :
			case Konst._K.enActMv.eam_walk :
				stateActMv = Konst._K.enActMv.eam_walk;
				{
					if( joyMz<0f )	{ inputDir = -1f; }
					if( joyMz>0f )	{ inputDir =  1f; }
				}
				break;
				
			case Konst._K.enActMv.eam_carryNormal :
			case Konst._K.enActMv.eam_carryWalk :
				stateActMv = Konst._K.enActMv.eam_carryWalk;
				{
					if( joyMz<0f )	{ inputDir = -1f; }
					if( joyMz>0f )	{ inputDir =  1f; }
				}
				break;
			
			default:
				inputDir = 0f;
				wInputZDir = inputDir;
				break;
			}
			
			SetSpInputZ( joyMz );
			wInputZ_c	= 0;
		}


		// Base step is direction times GetWalkHeavyWeaponSpd times updateTimeDelta*5, with neutral
		// input giving 0.
		pAddZ = inputDir * GetWalkHeavyWeaponSpd() * 1f * refObj.updateTimeDelta*5f;

		if( mapChip.beam_f )
		{
			if( inputDir>=0f )
			{
				// ofsetZ is the position within an 8-unit row. Forward or neutral input on a beam
				// is pulled to offset 7 by (7-ofsetZ)*5, so offset 3 gives 20 and offset 7 gives
				// 0. The normal step stays when the north tile has no beam and equals the centre.
				float	ofsetZ = ChangeDotScale( posNow.z ) * 5 % 8;

				if( !mapChip.northBeam_f && mapChip.north == mapChip.center )
				{}
				else
				{
					if( ofsetZ < 7 )
					{
						pAddZ = (7-ofsetZ)*5;
					} else {
						pAddZ = 0;
					}
				}

			} else {
				// Backward input on a beam moves at walking speed, but stand, walk and ladder
				// states then cancel it to 0.
				pAddZ = -1f * GetWalkHeavyWeaponSpd() * 1f * refObj.updateTimeDelta*5f;
			}
			
			if( inputDir<0f )
			{
				if( stateActMv == Konst._K.enActMv.eam_normal ||
				    stateActMv == Konst._K.enActMv.eam_walk ||
				    stateActMv == Konst._K.enActMv.eam_ladder )
				{
					pAddZ = 0;
				}
			}
		}




		// yIndex is the row from z, and zmIndex is the flipped row used by map-chip queries.
		// ladderUnder reads the flipped row after zmIndex, or zmIndex itself when it is already at
		// z8Max.
		int	x8Max = stgMng.mapChipMax_X-1;
		int	z8Max = stgMng.mapChipMax_Z-1;
		
		int	xIndex	= Mathf.FloorToInt( ChangeDotScale( posNow.x )/TEQ_SPEEDX_SOBUT );
		int	yIndex	= Mathf.FloorToInt( ChangeDotScale( posNow.z )/TEQ_SPEEDX_SOBUT );
		
		int	zmIndex = z8Max - yIndex;
		
		bool ladderUnder = false;

		if( zmIndex >= z8Max )
		{
			ladderUnder = stgMng.GetMapChipProp( xIndex, zmIndex, Konst._K.enMapChipProp.emp_ladder );
		} else {
			ladderUnder = stgMng.GetMapChipProp( xIndex, zmIndex+1, Konst._K.enMapChipProp.emp_ladder );
		}
		
		// nextZ is where this step would put the player, and it is compared with row edges below.
		float nextZ = pAddZ + posNow.z;
		
		//	前足ラダー
		if( mapChip.ladder_f )
		{
			posLadderX = 0;
			posLadderZ = 0;

			if( stateActMv == Konst._K.enActMv.eam_walk )
			{
				// Walking forward enters eam_ladder once nextZ reaches the row end (yIndex*8+7)*5,
				// which is 115 for yIndex 2, or at once on a beam. The top height is taken from
				// the row GetLadderUpMChip rows up.
				if( (stateActMv == Konst._K.enActMv.eam_walk && inputDir >0f && !mapChip.beam_f &&
				(yIndex*8+7)*5 <= nextZ)		//	幕オートに対応するためにぴったりの位置は足されない
				|| (mapChip.beam_f && inputDir>0f ) )
				{
					stateActMv = Konst._K.enActMv.eam_ladder;

					mapChip.ladderLow		= ( stgMng.GetMapChipHeight(xIndex, zmIndex)*8 + stgMng.lowestFloor)*5;
					mapChip.ladderLowBeam_f = stgMng.GetMapChipProp( xIndex, zmIndex, Konst._K.enMapChipProp.emp_beam );
					startPosZm				= zmIndex;
					mapChip.ladderLowZm_n	= z8Max - zmIndex;
					
					int i = stgMng.GetLadderUpMChip( xIndex, zmIndex );
					ladderAddArr = i;

					lowsetLadderOverlap_f = false;
					mapChip.ladderHi		= ( stgMng.GetMapChipHeight(xIndex, zmIndex-i)*8 + stgMng.lowestFloor)*5;
					
					// Ladder x snaps to TEQ_SPEEDX_SOBUT at the left edge, to x8Max*40 at the
					// right edge, and to GetLadderX otherwise. Ladder z is the row's last unit, or
					// the row's start when a ladder lies below.
					if( xIndex <= 0 )				{
						posLadderX = TEQ_SPEEDX_SOBUT;
					}
					else if( xIndex >= x8Max ) {
						posLadderX = (x8Max*8)*5;
					}
					else {
						posLadderX = stgMng.GetLadderX( xIndex, zmIndex, (int)posNow.x );
					}
					posLadderZ = ((yIndex+1) * 8f-1)*5f;

					if( ladderUnder )
					{
						posLadderZ = (yIndex * 8f)*5f;
					}
				}
			}
		}
		else
		//	後ろ足ラダー
		if( ladderUnder )
		{
			posLadderX = 0;
			posLadderZ = 0;

			// Walking backward enters eam_ladder on a beam, or when nextZ drops to the row
			// boundary computed as floor(ChangeDotScale(z)/8)*8.
			if( ( stateActMv == Konst._K.enActMv.eam_walk && inputDir <0f && mapChip.beam_f ) ||
			    (stateActMv == Konst._K.enActMv.eam_walk && inputDir<0f && !mapChip.beam_f &&
			    Mathf.FloorToInt( ChangeDotScale( posNow.z )/8 )*8 >= nextZ) )
			{
				stateActMv = Konst._K.enActMv.eam_ladder;

				int i = stgMng.GetLadderDownMChip( xIndex, zmIndex+1 );
				ladderAddArr = i;

				lowsetLadderOverlap_f = false;
				// A downward ladder longer than one chip (i > 1) records its lowest position and
				// moves yIndex, so the snap below lands at its bottom row.
				if( i > 1 )
				{
					lowsetLadderOverlap_f	= true;
					lowestLadderPosZ		= ( yIndex - i ) * 8f * 5f;
					lowestLadderZm			= Mathf.FloorToInt( ChangeDotScale( lowestLadderPosZ )/TEQ_SPEEDX_SOBUT );
					lowestLadderArrZ		= z8Max - (int)lowestLadderPosZ;


					yIndex					= lowestLadderZm + 1;
				}


				// posNow.z moves to the start of the row below yIndex, and both indices are
				// recomputed from it before the ladder heights are read.
				posNow.z = (yIndex-1)*8 * 5;
				

				yIndex	= Mathf.FloorToInt( ChangeDotScale( posNow.z )/TEQ_SPEEDX_SOBUT );
				zmIndex = z8Max - yIndex;
				
				mapChip.ladderLow		= ( stgMng.GetMapChipHeight(xIndex, zmIndex)*8 + stgMng.lowestFloor)*5;
				mapChip.ladderLowBeam_f = stgMng.GetMapChipProp( xIndex, zmIndex, Konst._K.enMapChipProp.emp_beam );
				startPosZm				= zmIndex;
				mapChip.ladderLowZm_n	= z8Max - zmIndex;
				mapChip.ladderHi		= ( stgMng.GetMapChipHeight(xIndex, zmIndex-1)*8 + stgMng.lowestFloor)*5;
				// For a long ladder the top height comes from i rows up, raised by
				// (i-1)*TEQ_SPEEDX_SOBUT.
				if( i > 1 )
				{
					mapChip.ladderHi		= ( stgMng.GetMapChipHeight(xIndex, zmIndex-i)*8 + stgMng.lowestFloor)*5
							+(i-1) * TEQ_SPEEDX_SOBUT;
				}


				if( xIndex <= 0 )				{
					posLadderX = TEQ_SPEEDX_SOBUT;
				}
				else if( xIndex >= x8Max ) {
					posLadderX = (x8Max*8)*5;
				}
				else {
					posLadderX = stgMng.GetLadderX( xIndex, zmIndex, (int)posNow.x );
				}
				posLadderZ = yIndex * 8f * 5f;
			}
		}
		
		return	pAddZ;
	}
}
