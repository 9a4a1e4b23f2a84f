/// <summary>
/// プレイヤーオブジェクト(00_playerオブジェクトにアタッチ)
/// </summary>

using System;

using UnityEngine;
using UnityEngine.UI;

using SpriteColorFX;

//プレイヤーオブジェクト(00_playerオブジェクトにアタッチ)
public partial class Base00Player:MonoBehaviour
{
	/// <summary>
	/// Returns true only when stateActDm is one of eight states: ead_grasp, the four ead_grpDm
	/// variants, ead_grpUKick, ead_grpThrow or ead_graspPr. Any other damage state, including the
	/// ead_grpFly states, returns false.
	/// </summary>
	private bool IsGraspedNoMoveState()
	{
		bool ret = false;
		if ( this.stateActDm == Konst._K.enActDm.ead_grasp
		  || this.stateActDm == Konst._K.enActDm.ead_grpDmA
		  || this.stateActDm == Konst._K.enActDm.ead_grpDmB
		  || this.stateActDm == Konst._K.enActDm.ead_grpDmC
		  || this.stateActDm == Konst._K.enActDm.ead_grpDmD
		  || this.stateActDm == Konst._K.enActDm.ead_grpUKick 
		  || this.stateActDm == Konst._K.enActDm.ead_grpThrow
		  || this.stateActDm == Konst._K.enActDm.ead_graspPr ) {
			ret = true;
		}
		return ret;
	}

	//つかみ動作に適する構え態勢にする处
	private void SetGraspMotion( float flipDir, ref float height )
	{
		// predatorNo in this person's shared record is used directly as an index into personRefDt.
		// No negative check is made here, unlike SetForceDmMotion, so this should only run while a
		// grasper is recorded.
		int brusIndex = this.refObj.personRefDt[this.personNo].predatorNo;
		RefereeObj.PersonRefDt brdt = this.refObj.personRefDt[brusIndex];

		// When the grasper is not an ept_Enm person and its charTypeNo is Ex01, Ex02 or ply, the
		// damage state drops to ead_normal. The method then returns before any positioning or
		// stamina change.
		if ( brdt.personTypeNo != Konst._K.enPersonTypeNo.ept_Enm ) {
		
			if ( brdt.charTypeNo == Konst._K.enEnemyTypeNo.eet_Ex01
				|| brdt.charTypeNo == Konst._K.enEnemyTypeNo.eet_Ex02
				|| brdt.charTypeNo == Konst._K.enEnemyTypeNo.eet_ply )  {
				
				this.stateActDm = Konst._K.enActDm.ead_normal;
				return;
			}
		}
		//トメアタックに必要なデータ
		Konst._K.enActMv grpState = this.refObj.personRefDt[brusIndex].charState;
		int grpIdx = this.refObj.personRefDt[brusIndex].animeIndex;
		int greAtkStamina = 0;
		int useGpAtk0Stamina = 0;

		int gorgyDropOdd = 0;
		// Fills the stamina costs for the grasper's enemy level. greAtkStamina is deducted on an
		// eam_grpAtkA hit; useGpAtk0Stamina is deducted when the upward kick launches.
		this.refObj.GetBrunoffThrowDt	( brdt.enemyLv,
										ref gorgyDropOdd,
										ref greAtkStamina,
										ref useGpAtk0Stamina,
										ref gorgyDropOdd );
		
		// Grasp offsets are looked up by this player's own charDebugType, not by the grasper's
		// type. The grasper's data only supplies the anchor position and facing.
		Konst._K.enEnemyTypeNo charType = this.charDebugType;

		//モーション切り替えごとの解除設定
		float retRev_w = 0.0f;
		float retRev_h = 0.0f;
		// Every branch that places the player uses the same anchor rule: x = grasper posX +
		// (offsetW − leftToCenter) × 5 × flipDir, and y = grasper posY + offsetH × 5.
		switch( grpState ){
		case Konst._K.enActMv.eam_grpAtkA:
			bool useHp_f  = true;

			// Frame index 1 of the grasper's attack selects the B/D pair of damage states and
			// offsets; any other frame selects A/C. IsBilJim then chooses which member of the pair
			// is used.
			if ( grpIdx == 1 ) {
				if ( IsDmSuitableUser(	this.stateActDm,
										Konst._K.enActDm.ead_grpDmA,
										Konst._K.enActDm.ead_grpDmC ) == true ) {
					// Stamina is taken only when IsDmSuitableUser accepts the current state
					// against the A/C pair. The hit sound goes with the deduction, so neither
					// happens otherwise.
					this.refObj.personRefDt[this.personNo].stamina -= ( int )greAtkStamina;

					this.sndObj.SetSEEnemyAtk( Konst._K.enEnemyTypeNo.eet_Bru,
												Konst._K.enActMv.eam_grasp, 0, false );
				}

				//userが2P
				if ( this.refObj.IsBilJim( this.personNo ) == true ) {
					this.stateActDm = Konst._K.enActDm.ead_grpDmB;
					this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atB,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess

				}
				else {
					this.stateActDm = Konst._K.enActDm.ead_grpDmD;
					this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atD,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess
				}
			}
			else {
				if ( this.refObj.IsBilJim( this.personNo ) == true ) {
					this.stateActDm = Konst._K.enActDm.ead_grpDmA;
					this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atA,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess
				}
				else {
					this.stateActDm = Konst._K.enActDm.ead_grpDmC;
					this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atC,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess
				}
			}
			// Worked example: brdt.posX 100, retRev_w 10, leftToCenter 4, flipDir −1 gives x = 100
			// + (6 × 5) × −1 = 70. With retRev_h 2 already scaled to 10, y becomes brdt.posY + 10.
			this.posReal.z = brdt.posZ;
			retRev_h *= 5.0f;
			
			this.posNow.x = brdt.posX + ( ( retRev_w - brdt.leftToCenter ) * 5.0f ) * flipDir;
			this.posNow.y = brdt.posY + retRev_h;

			// posNow is handed on through SetPosDataNowToReal after both axes are set. This
			// ordering matches every other placing branch.
			this.SetPosDataNowToReal();

			//6フレ　1回攻撃に遭うと4回多くダメージを受けるのは待遇悪いのでセーブ
			this.refObj.personRefDt[brusIndex].graspingAtkTimes++;
			break;
		
		// Starts from the cnlF offset. A Bru grasper overrides both state and offset with the A/C
		// pair and restarts the damage animation at frame 0; for other graspers stateActDm is left
		// unchanged.
		case Konst._K.enActMv.eam_grpAtkB:
			this.posReal.z = brdt.posZ;
			this.soThrowedDt.GetGraspedPos	(	charType,
												Konst._K.enGraspedRelease.egr_cnlF,	//Konst._K.enGraspedReleaseNo
												ref retRev_w,		//Revは反映til	//eevess
												ref retRev_h );		//eevess
			if ( brdt.charTypeNo == Konst._K.enEnemyTypeNo.eet_Bru ) {
				//userが2P
				if ( this.refObj.IsBilJim( this.personNo ) == true ) {
					this.stateActDm = Konst._K.enActDm.ead_grpDmA;
					this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atA,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess

				}
				else {
					this.stateActDm = Konst._K.enActDm.ead_grpDmC;
					this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atC,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess
				}
				this.SetNewAnimeDmDt( this.stateActDm );
				this.SetAnimeDt( 0.0f );
			}
			
			this.posNow.x = brdt.posX + ( ( retRev_w - brdt.leftToCenter ) * 5.0f ) * flipDir;
			this.posNow.y = brdt.posY + retRev_h * 5.0f;

			this.SetPosDataNowToReal();
			break;
		
		// Frame 0 of the upward kick holds the player at the A/C offset and updates only x. Later
		// frames launch the player.
		case Konst._K.enActMv.eam_grpUKick:
			if ( grpIdx == 0 ) {
				this.posReal.z = brdt.posZ;
				//userが2P
				if ( this.refObj.IsBilJim( this.personNo ) == true ) {
					this.stateActDm = Konst._K.enActDm.ead_grpDmA;
					this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atA,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess

				}
				else {
					this.stateActDm = Konst._K.enActDm.ead_grpDmC;
					this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atC,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess
				}
				this.SetNewAnimeDmDt( this.stateActDm );
				this.SetAnimeDt( 0.0f );
				this.posNow.x = brdt.posX + ( ( retRev_w - brdt.leftToCenter ) * 5.0f ) * flipDir;

				this.SetPosDataNowToReal();
			}
			//発射中
			else if ( 0 < grpIdx ) {
				//Overして飛ばないように
				if ( this.stateActDm != Konst._K.enActDm.ead_grpFlyA ) {

					// The launch block runs whenever stateActDm is not ead_grpFlyA. It switches
					// the state to ead_grpFlyB and resets the grasper through SetGrasperAtkDt.
					this.refObj.personRefDt[this.personNo].stamina -= ( int )useGpAtk0Stamina;

					useHp_f = true;
					
					//push
					this.posReal.z = brdt.posZ;
					this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_upk,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess

					retRev_h *= 5.0f;
					this.posNow.x = brdt.posX + ( ( retRev_w - brdt.leftToCenter ) * 5.0f ) * flipDir;
					this.posNow.y = brdt.posY + retRev_h;

					this.SetPosDataNowToReal();

					this.stateActDm = Konst._K.enActDm.ead_grpFlyB;
					
					// The grasper's charState and this player's a_charState are both set to
					// eam_grpUKick before GetflyData runs. GetflyData reads a_charState and
					// predatorNo to take the grasper's type for the throw reaction, so this order
					// must be kept.
					this.refObj.personRefDt[brusIndex].charState = Konst._K.enActMv.eam_grpUKick;
					
					this.SetNewAnimeDmDt( this.stateActDm );
					this.SetAnimeDt( 0.0f );

					////投げ者のｍｏｔｉｏｎへ
					this.refObj.SetGrasperAtkDt ( personNo,
													Konst._K.enActMv.eam_normal, 0 );
					//飛ばす調整
					this.jumpVy = 0.0f;
					//飛ばすモーション短縮
					this.refObj.personRefDt[this.personNo].a_charState = Konst._K.enActMv.eam_grpUKick;

					// A positive flipDir launches the player leftward (flyRight false, dir −1). A
					// zero or negative flipDir launches it rightward.
					if ( flipDir > 0.0f ) {
						GetflyData( false, false, -1 );
					}
					else {
						GetflyData( false, true, -1 );
					}
				}
			}
			break;
		
		case Konst._K.enActMv.eam_grpThrow:
			// changeIndex splits the throw into a hold phase and a launch phase. With the value 0
			// returned for every shown grasper type, frame 0 holds and any later frame launches.
			int changeIndex = SetChangeGraspToThrowAnimeIndex();

			if ( grpIdx <= changeIndex ) {
				useHp_f = true;
				this.stateActDm = Konst._K.enActDm.ead_grpThrow;
				this.posReal.z = brdt.posZ;
				this.soThrowedDt.GetGraspedPos	(	charType,
													Konst._K.enGraspedRelease.egr_thr,	//Konst._K.enGraspedReleaseNo
													ref retRev_w,		//Revは反映til	//eevess
													ref retRev_h );		//eevess
				
				retRev_h *= 5.0f;
				this.posNow.x = brdt.posX + ( ( retRev_w - brdt.leftToCenter ) * 5.0f ) * flipDir;
				this.posNow.y = brdt.posY + retRev_h;

				this.SetPosDataNowToReal();
			}
			else if ( changeIndex < grpIdx && this.stateActDm != Konst._K.enActDm.ead_grpFlyB ) {
				useHp_f = true;
				this.posReal.z = brdt.posZ;
				this.soThrowedDt.GetGraspedPos	(	charType,
													Konst._K.enGraspedRelease.egr_thr,	//Konst._K.enGraspedReleaseNo
													ref retRev_w,		//Revは反映til	//eevess
													ref retRev_h );		//eevess

				//push
				retRev_h *= 5.0f;
				this.posNow.x = brdt.posX + ( ( retRev_w - brdt.leftToCenter ) * 5.0f ) * flipDir;
				this.posNow.y = brdt.posY + retRev_h;

				this.SetPosDataNowToReal();

				this.stateActDm = Konst._K.enActDm.ead_grpFlyB;
				//飛ばすモーション短縮
				this.refObj.personRefDt[brusIndex].charState = Konst._K.enActMv.eam_grpThrow;
				// The same ordering as the kick applies here: a_charState = eam_grpThrow must be
				// set before GetflyData so that the grasper's throw data is used.
				this.SetNewAnimeDmDt( this.stateActDm );
				//飛ばすやつ
				this.refObj.SetGrasperAtkDt ( personNo,
												Konst._K.enActMv.eam_normal, 0 );//eevess
				//飛ばす調整
				this.jumpVy = 0.0f;
				//飛ばすモーション短縮
				this.refObj.personRefDt[this.personNo].a_charState = Konst._K.enActMv.eam_grpThrow;

				if ( flipDir > 0.0f ) {
					GetflyData( false, false, -1 );
				}
				else {
					GetflyData( false, true, -1 );
				}
			}
			break;
		
		// Plain grasp and normal states have three outcomes, checked in order: release on timeout,
		// forced fly-off after three hits, otherwise keep holding.
		case Konst._K.enActMv.eam_grasp:
		case Konst._K.enActMv.eam_normal:
			useHp_f = true;

			//次の状態に移る条件求めて継続とかすること
			if ( this.graspedFr_dc <= 0 && this.stateActDm == Konst._K.enActDm.ead_grasp ) {
				useHp_f = false;
				this.refObj.personRefDt[brusIndex].graspingAtkTimes = 0;
				this.soThrowedDt.GetGraspedPos	(charType,
												Konst._K.enGraspedRelease.egr_cnlF,	//Konst._K.enGraspedReleaseNo
												ref retRev_w,		//Revは反映til	//eevess
												ref retRev_h );		//eevess
				retRev_w = retRev_w * 5.0f * flipDir;
				// This is algebraically the same anchor as the other branches. For example, 100 +
				// 10×5×(−1) − 4×5×(−1) = 70.
				posNow.x = brdt.posX + retRev_w - brdt.leftToCenter * 5.0f * flipDir;
				
				stateActDm = Konst._K.enActDm.ead_normal;
				stateActMv = Konst._K.enActMv.eam_grpCnlFt;
				this.refObj.SetGrasperAtkDt ( personNo,
												Konst._K.enActMv.eam_normal, 0 );
				this.SetNewAnimeMvDt( this.stateActMv );
			}


			//5フレ　1回攻撃に遭うと6回多くダメージを受けるのは待遇悪いので調整
			else if ( this.refObj.personRefDt[brusIndex].graspingAtkTimes
												>= 3 ) {
				// The counter is cleared first, so the fly-off below fires once per three hits.
				// States accepted as A/C fly backward (ead_fly1_b), grpDmB flies forward
				// (ead_fly1_f), and anything else returns to ead_grasp.
				this.refObj.personRefDt[brusIndex].graspingAtkTimes = 0;

				if ( IsDmSuitableUser(	this.stateActDm,
										Konst._K.enActDm.ead_grpDmA,
										Konst._K.enActDm.ead_grpDmC ) == true ) {
					this.posReal.z = brdt.posZ;
					this.stateActDm = Konst._K.enActDm.ead_fly1_b;
					if ( this.refObj.IsBilJim( this.personNo ) == true ) {
						this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atA,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess
					}
					else {
						this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atC,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess
					}
					retRev_w = retRev_w * 5.0f * flipDir;
					posNow.x = brdt.posX + retRev_w - brdt.leftToCenter * 5.0f * flipDir;
					// The player's facing is inverted before the launch direction is chosen from
					// flipDir.
					this.playerDir *= -1.0f;
					
					this.refObj.SetGrasperAtkDt ( personNo,
													Konst._K.enActMv.eam_normal, 0 );//eevess

					if ( flipDir > 0.0f ) {
						GetflyData( false, false, -1 );
					}
					else {
						GetflyData( false, true, -1 );
					}
				}
				else if ( this.stateActDm == Konst._K.enActDm.ead_grpDmB ) {
					this.posReal.z = brdt.posZ;
					this.stateActDm = Konst._K.enActDm.ead_fly1_f;
					if ( this.refObj.IsBilJim( this.personNo ) == true ) {
						this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atB,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess
					}
					else {
						this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atD,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess
					}
					retRev_w = retRev_w * 5.0f * flipDir;
					posNow.x = brdt.posX + retRev_w - brdt.leftToCenter * 5.0f * flipDir;
					this.playerDir *= -1.0f;
					
					this.refObj.SetGrasperAtkDt ( personNo,
													Konst._K.enActMv.eam_normal, 0 );//eevess

					if ( flipDir > 0.0f ) {
						GetflyData( false, false, -1 );
					}
					else {
						GetflyData( false, true, -1 );
					}
				}
				else {
					this.stateActDm = Konst._K.enActDm.ead_grasp;
				}
			}
			else {
				// This is the normal hold: ead_grasp at the cnlF offset. A Bru grasper instead
				// shows the A/C damage pose and restarts that animation at frame 0.
				this.posReal.z = brdt.posZ;
				this.stateActDm = Konst._K.enActDm.ead_grasp;
				this.soThrowedDt.GetGraspedPos	(	charType,
													Konst._K.enGraspedRelease.egr_cnlF,	//Konst._K.enGraspedReleaseNo
													ref retRev_w,		//Revは反映til	//eevess
													ref retRev_h );		//eevess

				if ( brdt.charTypeNo == Konst._K.enEnemyTypeNo.eet_Bru ) {
					//userが2P
					if ( this.refObj.IsBilJim( this.personNo ) == true ) {
						this.stateActDm = Konst._K.enActDm.ead_grpDmA;
						this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atA,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess

					}
					else {
						this.stateActDm = Konst._K.enActDm.ead_grpDmC;
						this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atC,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess
					}
					this.SetNewAnimeDmDt( this.stateActDm );
					this.SetAnimeDt( 0.0f );
				}
				
				posNow.x = brdt.posX + ( ( retRev_w - brdt.leftToCenter ) * 5.0f ) * flipDir;
				
				this.SetPosDataNowToReal();
			}


			break;
		
		// Being pushed while grasped. A Bru grasper shows the A/C damage pose and records this
		// person in graspingOppNo; any other grasper plays ead_graspPr from frame 0.
		case Konst._K.enActMv.eam_graspPr:
			this.posReal.z = brdt.posZ;
			this.soThrowedDt.GetGraspedPos	(	charType,
												Konst._K.enGraspedRelease.egr_cnlF,	//Konst._K.enGraspedReleaseNo
												ref retRev_w,		//Revは反映til	//eevess
												ref retRev_h );		//eevess
			this.stateActDm = Konst._K.enActDm.ead_graspPr;
			if ( brdt.charTypeNo == Konst._K.enEnemyTypeNo.eet_Bru ) {
				//userが2P
				if ( this.refObj.IsBilJim( this.personNo ) == true ) {
					this.stateActDm = Konst._K.enActDm.ead_grpDmA;
					this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atA,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess
				}
				else {
					this.stateActDm = Konst._K.enActDm.ead_grpDmC;
					this.soThrowedDt.GetGraspedPos	(	charType,
														Konst._K.enGraspedRelease.egr_atC,	//Konst._K.enGraspedReleaseNo
														ref retRev_w,		//Revは反映til	//eevess
														ref retRev_h );		//eevess
				}
				this.SetNewAnimeDmDt( this.stateActDm );
				this.SetAnimeDt( 0.0f );
				this.refObj.personRefDt[brusIndex].graspingOppNo = personNo;
			}
			else {
				this.SetNewAnimeDmDt( this.stateActDm );
				this.SetAnimeDt( 0.0f );
			}
			posNow.x = brdt.posX + ( ( retRev_w - brdt.leftToCenter ) * 5.0f ) * flipDir;
			
			this.SetPosDataNowToReal();
			useHp_f = true;
			break;
		
		default:
			break;
		}
	}

	/// <summary>
	/// 掴む状態での画面切り替わり用変化モーション
	/// </summary>
	private int SetChangeGraspToThrowAnimeIndex(){
		// Returns the grasper animation frame at which a throw switches from holding to launching.
		// Every listed case and the fallthrough give 0.
		int ret = 0;

		int brusIndex = this.refObj.personRefDt[this.personNo].predatorNo;
		switch ( this.refObj.personRefDt[brusIndex].charTypeNo ) {
		case	Konst._K.enEnemyTypeNo.eet_Abo:			ret = 0;	break;	//enAboPlusは0
		case	Konst._K.enEnemyTypeNo.eet_Kod:			ret = 0;	break;	//enAboPlusは0
		case	Konst._K.enEnemyTypeNo.eet_Bru:			ret = 0;	break;	//enBruhNaは0
		}
		return ret;
	}
	
	/// <summary>
	/// 掴み側の状態に合わせてダメージモーションを戻す
	/// </summary>
	private void SetForceDmMotion(){
		// Resyncs this player's damage animation with the grasper's state. When no grasper is
		// recorded (negative index), nothing happens.
		int brusIndex = this.refObj.personRefDt[this.personNo].predatorNo;
		if ( brusIndex < 0 ) {
			return;
		}
		Konst._K.enActMv grpState = this.refObj.personRefDt[brusIndex].charState;
		//掴まれ中で掴み中の相手が死にそうだったらつかみ復活
		if ( this.stateActDm == Konst._K.enActDm.ead_graspPr
			&& grpState == Konst._K.enActMv.eam_grasp ) {

			//pushされてたのを掴みに戻す
			this.SetNewAnimeDmDt( Konst._K.enActDm.ead_grasp );

			// Going back from pushed to grasped clears the grasper's hit counter, so the three-hit
			// fly-off counts from zero again.
			this.refObj.personRefDt[brusIndex].graspingAtkTimes = 0;
		}
		//ぐろっきーにておされ復活
		if (	this.stateActDm == Konst._K.enActDm.ead_groggy
			&& grpState == Konst._K.enActMv.eam_graspPr ) {
			
			// The groggy-to-pushed change happens only while this player's groggy slot is marked
			// in use. DestroyGroggyNo frees the slot through groggyNo, passed by ref.
			if ( this.refObj.grgDt[this.groggyNo].use_f == true ) {

				//グロッキー終了状態へ移行
				this.SetNewAnimeDmDt( Konst._K.enActDm.ead_graspPr );
				//スロットを1つ開放
				refObj.DestroyGroggyNo( ref groggyNo );

				this.refObj.personRefDt[brusIndex].graspingAtkTimes = 0;
			}
		}
	}

	//前準備 ここから
	//GMSのデータからプレイヤーを探し、データを取る处
	private void SetPlayerDtFromPlayerType()
	{
		// Copies the shared record's playerType, cast to enPlayerType. playerTypePast follows it
		// only when no debug character is set.
		this.playerType =
			( enPlayerType )refObj.personRefDt[personNo].playerType;

		if ( this.charDebugType == Konst._K.enEnemyTypeNo.eet_non ) {
			if ( this.playerTypePast != this.playerType ) {
				this.playerTypePast = this.playerType;
			}
		}
	}

	//前準備 ここまで


	void OnCollisionEnter2D( Collision2D col )
	{
		// Any 2D collision reloads the currently loaded scene by name, which restarts the level.
		Application.LoadLevel( Application.loadedLevelName );
	}

	private void SetHeightFromElevator()
	{
		// The player is placed two chip rows before the map's last Z row, or one row before it on
		// "Stage01-2". z is set to that row times TEQ_SPEEDX_SOBUT, minus 5.
		int mapMaxZ = stgMng.mapChipMax_Z - 2;
		if ( Application.loadedLevelName == "Stage01-2" ) {
			mapMaxZ = stgMng.mapChipMax_Z - 1;
		}
		posNow.z = mapMaxZ * TEQ_SPEEDX_SOBUT - 5;

		// Chip indices are the dot-scaled position divided by the chip size, floored.
		int chipIndexX = (int)Mathf.FloorToInt( ChangeDotScale( posNow.x )
												/ TEQ_SPEEDX_SOBUT );
		int chipIndexZ = (int)Mathf.FloorToInt( ChangeDotScale( posNow.z )
												/ TEQ_SPEEDX_SOBUT );

		//ここでMap
		this.posNow.y = ( stgMng.GetMapChipHeight	(	chipIndexX, chipIndexZ )
						* 8.0f + this.stgMng.lowestFloor )
						* 5;
		
		stgMng.SetElevatorHeightHosei( this.personNo, false );
	}

	private void GetInputAxes ( ref float _joyMv, ref float _joyMz )
	{
		//move
		GamepadInput.GamePad.Index tGamePadIdx = GamepadInput.GamePad.Index.One;
		// Person 1 reads pad Two and every other person reads pad One.
		if  ( this.personNo == 1 ) {
			tGamePadIdx = GamepadInput.GamePad.Index.Two;
		}
		Vector2 inputAxes = inputK.GetAxes( tGamePadIdx, true );
		_joyMv = inputAxes.x;
		_joyMz = inputAxes.y;
	}

	private void GetInputData	( ref float joyMv, ref float joyMz,
								ref bool inputJump, ref int inputBtn )
	{
		//move
		GamepadInput.GamePad.Index tGamePadIdx = GamepadInput.GamePad.Index.One;
		bool tGamepadSet = false;
		// tGamepadSet is true only for person 1. It selects both the configured pad button and the
		// keyboard key set for each read.
		if ( this.personNo == 1 ) {
			tGamePadIdx = GamepadInput.GamePad.Index.Two;
			tGamepadSet = true;
		}
		// Each read is an edge (pressed this frame) check. It combines the configured pad button,
		// the logical button id and the mapped keyboard key.
		bool a_button = this.inputK.GetConfedButtonDown( ( int )this.stgMng.GetInputConfigedButton( Konst._K.enInputButton.eib_A, tGamepadSet ),
														tGamepadSet, Konst._K.enInputButton.eib_A, 
														this.inputK.GetKeyboardKeyCode( Konst._K.enInputKBButton.eik_A, tGamepadSet ) );
		bool b_button = this.inputK.GetConfedButtonDown( ( int )this.stgMng.GetInputConfigedButton( Konst._K.enInputButton.eib_B, tGamepadSet ),
														tGamepadSet, Konst._K.enInputButton.eib_B, 
														this.inputK.GetKeyboardKeyCode( Konst._K.enInputKBButton.eik_B, tGamepadSet ) );
		bool c_button = this.inputK.GetConfedButtonDown( ( int )this.stgMng.GetInputConfigedButton( Konst._K.enInputButton.eib_C, tGamepadSet ),
														tGamepadSet, Konst._K.enInputButton.eib_C, 
														this.inputK.GetKeyboardKeyCode( Konst._K.enInputKBButton.eik_C, tGamepadSet ) );
		bool t_button = this.inputK.GetConfedButtonDown( ( int )this.stgMng.GetInputConfigedButton( Konst._K.enInputButton.eib_HB, tGamepadSet ),
														tGamepadSet, Konst._K.enInputButton.eib_HB, 
														this.inputK.GetKeyboardKeyCode( Konst._K.enInputKBButton.eik_HB, tGamepadSet ) );
		bool s_button = this.inputK.GetConfedButtonDown( ( int )this.stgMng.GetInputConfigedButton( Konst._K.enInputButton.eib_SV, tGamepadSet ),
														tGamepadSet, Konst._K.enInputButton.eib_SV, 
														this.inputK.GetKeyboardKeyCode( Konst._K.enInputKBButton.eik_SB, tGamepadSet ) );
		bool k_button = this.inputK.GetConfedButtonDown( ( int )this.stgMng.GetInputConfigedButton( Konst._K.enInputButton.eib_EL, tGamepadSet ),
														tGamepadSet, Konst._K.enInputButton.eib_EL, 
														this.inputK.GetKeyboardKeyCode( Konst._K.enInputKBButton.eik_EL, tGamepadSet ) );

		// The first matching rule wins, so combinations must be tested before single buttons. For
		// example, A+B+C gives 21, not jump.
		if ( ( a_button == true && b_button == true && c_button == true ) ||
			( t_button == true ) ) {
			inputBtn = 21;	//超秘邀撃 もしくは それに見合っていない邀撃
		}
		else if ( a_button == true && b_button == true ) {
			inputJump = true;
			inputBtn = ( int )Konst._K.enActBtn.ebn_jump;
		}
		else if ( a_button == true && c_button == true ||
			( k_button == true ) ) {
			inputBtn = ( int )Konst._K.enActBtn.ebn_su;
		}
		else if ( b_button == true && c_button == true ||
			( s_button == true ) ) {
			inputBtn = ( int )Konst._K.enActBtn.ebn_atk;
		}
		else if ( a_button == true ) {
			inputBtn = ( int )Konst._K.enActBtn.ebn_jet;
			// A single A or B press also sets inputSpAtkReserved_f. inputJump and that flag are
			// only ever set to true here, never cleared, so the caller must reset them.
			this.inputSpAtkReserved_f = true;
		}
		else if ( b_button == true ) {
			inputBtn = ( int )Konst._K.enActBtn.ebn_jetE;
			this.inputSpAtkReserved_f = true;
		}
		else if ( c_button == true ) {
			inputBtn = ( int )Konst._K.enActBtn.ebn_jump;
			inputJump = true;
		}
		else {
			inputBtn = ( int )Konst._K.enActBtn.ebn_normal;
		}
	}

	private void GetInputPushingButton( ref bool _inputtingA_f, ref bool _inputtingB_f )
	{
		GamepadInput.GamePad.Index tGamePadIdx = GamepadInput.GamePad.Index.One;
		bool tGamepadSet = false;
		if  ( this.personNo == 1 ) {
			tGamePadIdx = GamepadInput.GamePad.Index.Two;
			tGamepadSet = true;
		}

		// These are held-state reads, unlike the press-edge reads in GetInputData, and use the
		// same pad and keyboard selection.
		_inputtingA_f = this.inputK.GetConfedButton( ( int )this.stgMng.GetInputConfigedButton( Konst._K.enInputButton.eib_A, tGamepadSet ),
														tGamepadSet, Konst._K.enInputButton.eib_A, 
														this.inputK.GetKeyboardKeyCode( Konst._K.enInputKBButton.eik_A, tGamepadSet ) );
		_inputtingB_f = this.inputK.GetConfedButton( ( int )this.stgMng.GetInputConfigedButton( Konst._K.enInputButton.eib_B, tGamepadSet ),
														tGamepadSet, Konst._K.enInputButton.eib_B, 
														this.inputK.GetKeyboardKeyCode( Konst._K.enInputKBButton.eik_B, tGamepadSet ) );
	}

	/// <summary>
	/// 前準備 ここから
	/// 読み込み少数のはじめの番人spriteやモデル用意とか
	/// </summary>
	private void Awake()
	{
		// Awake loads keepingDt from Resources. It then detects the 2P instance by comparing the
		// PlayerSprite2 object with this one.
		kDt = Resources.Load ( "keepingDt", typeof ( keepingDt ) ) as keepingDt;

		//2Pで作ったので、取っておく
		thisObj2P_f = false;
		if ( GameObject.Find( "PlayerObject/PlayerSprite2" ) == this.gameObject ) {
			thisObj2P_f = true;
		}
		
		//2Pがいないmodのときはガベコレ
		this.cut2P_f = false;
		// In 1P mode the 2P instance sets cut2P_f and returns before any initialisation. Start
		// checks the same flag and skips its setup as well.
		if ( this.kDt.GetGameMode() == Konst._K.enGameMode.egm_1P ) {
			if ( this.thisObj2P_f == true ) {
				this.cut2P_f = true;
			}
		}
		if ( this.cut2P_f == true ) {
			return;
		}

		// State fields are reset before the animation and position initialisers run.
		this.stateActMv = Konst._K.enActMv.eam_init;
		this.stateActMvPast = Konst._K.enActMv.eam_init;
		this.stateActDm = Konst._K.enActDm.ead_normal;
		this.actDam_f = false;
		
		this.SetInitAnimesSpriteNo();

		this.InitPosData();
		
		this.InitGameObject();

		refObj.cmnDt.missionClear_f = false;
		//stageMngのステージ数セット
		stgNo = stgMng.GetStageSeqNo( Application.loadedLevelName );
		refObj.cmnDt.missionNo = stgMng.GetMissionNoFromStatgeNo();

		//ステージによってMap設定変更する
		int useChip_w = ( int )this.posDisp.x;
		int useChip_d = ( int )this.posDisp.z;
		bool flipPrm_f = false;
		// Both initialisers may overwrite useChip_w and useChip_d through ref, and the second also
		// reports whether the sprite should face the other way. A flip negates localScale.x, and
		// Start later reads its sign as the facing.
		this.stgMng.InitStageDts( this.stgNo, ref useChip_w, ref useChip_d );

		this.stgMng.SetPosPlayerStageInit( this.playerNo, ref useChip_w, ref useChip_d, ref flipPrm_f );
		if ( flipPrm_f == true ) {
			Vector3 scale = this.transform.localScale;
			scale.x *= -1.0f;
			this.transform.localScale = scale;
		}
		// The spawn x and z are copied into all four position sets so that they agree at start.
		this.posNow.x = useChip_w;
		this.posDisp.x = useChip_w;

		this.posReal.x = useChip_w;
		this.glbPos.x = useChip_w;


		this.posNow.z = useChip_d;
		this.posDisp.z = useChip_d;

		this.posReal.z = useChip_d;
		this.glbPos.z = useChip_d;


		//プレイヤーデバッグを優先にしたので、アクションの制御を移動するとき変な感じだわ
		this.charDebugType = Konst._K.enEnemyTypeNo.eet_non;
		this.charDebug_f = false;
		// When PlayerDebugSetting is present, its debugEnemy (or debugEnemy2P for the 2P object)
		// picks the character. Any value other than eet_non counts as a debug character.
		if ( GameObject.Find( "PlayerObject" ).GetComponent<PlayerDebugSetting>() != null ) {
			this.charDebugType
			 = GameObject.Find( "PlayerObject" ).GetComponent<PlayerDebugSetting>().debugEnemy;

			if ( GameObject.Find( "PlayerObject/PlayerSprite2" ) == this.gameObject ) {
				this.charDebugType
				 = GameObject.Find( "PlayerObject" ).GetComponent<PlayerDebugSetting>().debugEnemy2P;
			}
			if ( this.charDebugType != Konst._K.enEnemyTypeNo.eet_non ) {
				this.charDebug_f = true;
			}
		}
		else {
			//kdtにつかいたい奴が格納されているので、取りに行く
			this.charDebugType = kDt.GetPlayerTypeFromUseChrNo( this.thisObj2P_f );
			if ( this.stgNo == Konst._K.enStageSeq.ess_Duel ) {
				this.charDebugType = kDt.GetPlayerTypeFromUseChrNoDuel( this.thisObj2P_f );
			}	
			this.stgMng.SetClearUnuseEnemyObject( this.stgNo, this.thisObj2P_f );
			
			if ( this.charDebugType != Konst._K.enEnemyTypeNo.eet_non
				&& this.charDebugType != Konst._K.enEnemyTypeNo.eet_Ex01
				&& this.charDebugType != Konst._K.enEnemyTypeNo.eet_Ex02 ) {
				this.charDebug_f = true;
			}
		}
		spriteLoad
			= GameObject.Find( "SoundObjects" ).GetComponent<SingletonSpriteLoad>();
		this.soEPlayBaseDt
			= Resources.Load ( "ePlayBaseDt", typeof ( ePlayBaseDt ) ) as ePlayBaseDt;
		// soThrowedDt supplies every grasp offset used by SetGraspMotion, so grasp handling
		// depends on Awake having run.
		this.soThrowedDt
			= Resources.Load ( "ThrowPosDt", typeof ( ThrowPosDt ) ) as ThrowPosDt;

		// Debug characters initialise enemy animation data; all others use the AnimeDt_Player
		// component.
		if ( this.charDebug_f == true ) {
			InitAnimeDtEnm( this.charDebugType );
		}
		else {
			//AnimeDt を持ってる
			GetComponent<AnimeDt_Player>().InitAnimeDtPlayer();

		}

		//スプライトカラーレート
		if ( this.GetComponent<SpriteColorFX.SpriteColorRampMask>() != null ) {
			// The colour palette is set up only when a SpriteColorRampMask component is attached.
			this.SetColorPalDt();
		}
	}

	private void Start()
	{
		//２体目はこなくていい
		if ( cut1P_f == true || cut2P_f == true ) {
			// A cut instance marks player slot 1's id as −1 and does no further setup.
			RefereeObj refereeObj = GameObject.Find ( "RefereeObject" )
					.GetComponent(typeof(RefereeObj)) as RefereeObj;

			refereeObj.playerRefDt[1].id = -1;
			return;
		}

		this.jumpVy = 0.0f;
		this.animIndex = 0;

		this.UpdatePrePosData();
		// The Y position uses the same ×5 scaling that this file applies to offsets and heights.
		this.posReal.y = this.transform.position.y * 5;

		this.stateActMv = Konst._K.enActMv.eam_normal;		//為念
		this.SetNewAnimeMvDt( this.stateActMv );
		this.SetAnimeDt( 0.0f );

		//次数たしたので分離
		this.SetPlayerDtFromPlayerType();

		// On the Duel stage ewmFlip_f is passed as true to the playerType lookups below.
		bool ewmFlip_f = false;
		if ( this.stgNo == Konst._K.enStageSeq.ess_Duel ) {
			ewmFlip_f = true;
		}
		if ( this.playerNo == 0 ) {
			// A player already dead is registered in eam_init/ead_death with stamina −1 and plays
			// the death animation. A living player gets the stage-start stamina.
			if ( this.kDt.dead1P_f == true ) {
				this.personNo = refObj.SetNewPersonNoForPlayers (	posNow.x, posNow.y, posNow.z,
															0, 0, 0,
															0, Funk._F.GetSign_F( this.transform.localScale.x ),
															Konst._K.enPersonTypeNo.ept_1P,
															Konst._K.enEnemyTypeNo.eet_ply,
															Konst._K.enActMv.eam_init,
															Konst._K.enActDm.ead_death,
															-1, -1,
															Konst._K.enEnmLv.eel_Lv00 );

				refObj.personRefDt[personNo].playerType = this.kDt.IsPlayerJimmy_E( ewmFlip_f );
				this.stateActMv = Konst._K.enActMv.eam_init;
				this.stateActDm = Konst._K.enActDm.ead_death;
				this.SetNewAnimeDmDt( this.stateActDm );
				this.SetAnimeDt( 0.0f );

			}
			//生
			else {
				this.personNo = refObj.SetNewPersonNoForPlayers (	posNow.x, posNow.y, posNow.z,
															0, 0, 0,
															0, Funk._F.GetSign_F( this.transform.localScale.x ),
															Konst._K.enPersonTypeNo.ept_1P,
															Konst._K.enEnemyTypeNo.eet_ply,
															Konst._K.enActMv.eam_normal,
															Konst._K.enActDm.ead_normal,
															-1,
															kDt.GetStaminaStageStart( false ),
															Konst._K.enEnmLv.eel_Lv00 );
				refObj.personRefDt[personNo].playerType = this.kDt.IsPlayerJimmy_E( ewmFlip_f );

				//敵と人間が絡むとめんどいから
				if ( this.charDebug_f == true ) {
					Konst._K.enEnmLv enmLv = kDt.GetPlayerLv( false );
					this.refObj.SetUpdatePersonDt	( this.personNo,
													posNow.x,  this.posNow.y, this.posNow.z,
													0, 0, 0,
													0, Funk._F.GetSign_F( this.transform.localScale.x ),
													Konst._K.enPersonTypeNo.ept_1P,
													this.charDebugType,
													Konst._K.enActMv.eam_normal,
													Konst._K.enActDm.ead_normal,
													-1,
													this.kDt.GetStaminaStageStart( false ),
													enmLv );

				}
			}
		}
		else {
			if ( this.kDt.dead2P_f == true ) {
				this.personNo = refObj.SetNewPersonNoForPlayers (	posNow.x, posNow.y, posNow.z,
															0, 0, 0,
															0, Funk._F.GetSign_F( this.transform.localScale.x ),
															Konst._K.enPersonTypeNo.ept_2P,
															Konst._K.enEnemyTypeNo.eet_ply,
															Konst._K.enActMv.eam_init,
															Konst._K.enActDm.ead_death,
															-1, -1,
															Konst._K.enEnmLv.eel_Lv00 );
				refObj.personRefDt[personNo].playerType = this.kDt.Is2PlayerJimmy_E ( ewmFlip_f );
				this.stateActMv = Konst._K.enActMv.eam_init;
				this.stateActDm = Konst._K.enActDm.ead_death;
				this.SetNewAnimeDmDt( this.stateActDm );
				this.SetAnimeDt( 0.0f );
			}
			//生
			else {
				this.personNo = refObj.SetNewPersonNoForPlayers (	posNow.x, posNow.y, posNow.z,
															0, 0, 0,
															0, Funk._F.GetSign_F( this.transform.localScale.x ),
															Konst._K.enPersonTypeNo.ept_2P,
															Konst._K.enEnemyTypeNo.eet_ply,
															Konst._K.enActMv.eam_normal,
															Konst._K.enActDm.ead_normal,
															-1,
															kDt.GetStaminaStageStart( true ),
															Konst._K.enEnmLv.eel_Lv00 );
				refObj.personRefDt[personNo].playerType = this.kDt.Is2PlayerJimmy_E ( ewmFlip_f );
			}

			//敵と人間が絡むとめんどいから
			if ( this.charDebug_f == true ) {
				Konst._K.enEnmLv enmLv = kDt.GetPlayerLv( true );
				this.refObj.SetUpdatePersonDt	( this.personNo,
												posNow.x,  this.posNow.y, this.posNow.z,
												0, 0, 0,
												0, Funk._F.GetSign_F( this.transform.localScale.x ),
												Konst._K.enPersonTypeNo.ept_2P,
												this.charDebugType,
												Konst._K.enActMv.eam_normal,
												Konst._K.enActDm.ead_normal,
												-1,
												this.kDt.GetStaminaStageStart( true ),
												enmLv );

			}
			else {
				refObj.InitPlayerSpriteFor2P();
			}
		}

		if ( this.charDebugType != Konst._K.enEnemyTypeNo.eet_non
			&& this.charDebugType != Konst._K.enEnemyTypeNo.eet_ply
			&& this.charDebugType != Konst._K.enEnemyTypeNo.eet_Ex01
			&& this.charDebugType != Konst._K.enEnemyTypeNo.eet_Ex02 ) {

			enemyTypeDt eneTypeDt = Resources.Load ( "enemyTypeDt", typeof ( enemyTypeDt ) ) as enemyTypeDt;

			// Speed comes from the enemy type table at (type − 1, 0, 1) and is raised to at least
			// 60. For example, a table value of 45 becomes 60.
			speed = eneTypeDt.enmTypeDt[( int )this.charDebugType - 1, 0, 1];
			if (  speed <= 60.0f ) {
				speed = 60.0f;
			}
		}

		this.stgMng.SetPlayerMapChipID( this.personNo );

		//個別の画面総合へ
		refObj.personRefDt[personNo].plyObj = this;

		// playerType is recomputed from the registered record here: pJimmy for ept_Jim, otherwise
		// pBilly. This replaces the value set earlier by SetPlayerDtFromPlayerType.
		this.playerType = enPlayerType.pBilly;
		if ( this.refObj.personRefDt[personNo].playerType == Konst._K.enPlayerTypeNo.ept_Jim ) {
			this.playerType = enPlayerType.pJimmy;
		}

		//スクロール制御
		IsCameraMove( ref this.midCamPos_f );

	}

	/// <summary>
	/// 被弾の反応：地上の首振り・鏡はのけぞり・ピヨり、煙は地上ならピヨり、他は吹っ飛び
	/// </summary>
	private void SetFlyMotion( float height, bool itemHit_f, bool smokeHit_f, bool cSmokeHit_f, int itemNo )
	{
		RefereeObj.PersonRefDt myDt = this.refObj.personRefDt[this.personNo];
		// By default the player flies the way the attacker faces (a_dirX > 0 means right). For
		// item hits, the player flies right when the item lies left of it.
		bool flyRight_f = ( myDt.a_dirX > 0.0f );		//攻撃者の向きへ飛ぶ
		if ( itemHit_f == true ) {
			flyRight_f = ( this.refObj.itemRefDt[itemNo].posX < this.posNow.x );	//アイテムから離れる方へ
		}

		Konst._K.enActDm dm = Konst._K.enActDm.ead_fly1_f;
		// On the ground (height ≤ floor, not rising, not jumping), smoke gives groggy. Player
		// attacks give dam1_f for punchA and groggy for punchB or kick; enemy reactions map
		// Kubifuri to dam1_f and Kagami to groggy. Every airborne hit and every unmatched case
		// flies.
		if ( height <= this.floorHeight && this.jumpVy <= 0.0f && this.stateActMv != Konst._K.enActMv.eam_jump ) {		//地上
			if ( smokeHit_f == true || cSmokeHit_f == true ) {
				dm = Konst._K.enActDm.ead_groggy;
			}
			else if ( myDt.a_charTypeNo == Konst._K.enEnemyTypeNo.eet_ply ) {		//ビリー・ジミーの技（2PHit）は敵が受ける時と同じ
				if ( myDt.a_charState == Konst._K.enActMv.eam_punchA ) {
					dm = Konst._K.enActDm.ead_dam1_f;
				}
				else if ( myDt.a_charState == Konst._K.enActMv.eam_punchB || myDt.a_charState == Konst._K.enActMv.eam_kick ) {
					dm = Konst._K.enActDm.ead_groggy;
				}
			}
			else if ( itemHit_f == false ) {
				switch ( this.refObj.SetPersonDamageReactionFromEnemy( this.personNo, myDt.a_charState, myDt.a_charTypeNo, itemNo ) ) {
				case Konst._K.enEnmAtkDmType.eef_Kubifuri:	dm = Konst._K.enActDm.ead_dam1_f;	break;
				case Konst._K.enEnmAtkDmType.eef_Kagami:	dm = Konst._K.enActDm.ead_groggy;	break;
				}
			}
		}

		// Only the fly result enters eam_jump and computes launch speeds; the ground reactions
		// return to eam_normal.
		if ( dm == Konst._K.enActDm.ead_fly1_f ) {
			this.stateActMv = Konst._K.enActMv.eam_jump;
			GetflyData( itemHit_f, flyRight_f, itemNo );
		}
		else {
			this.stateActMv = Konst._K.enActMv.eam_normal;
		}
		this.SetNewAnimeDmDt( dm );
	}

	/// <summary>
	/// 吹っ飛びの速さと高さ（アイテムは一定、敵の技・投げはデータから）
	/// </summary>
	private void GetflyData( bool itemDam_f, bool flyRight_f, int damageItemNo )
	{
		float dir = -1.0f;
		if ( flyRight_f == true ) {
			dir = 1.0f;
		}
		// Item hits and hits from a player attacker keep the defaults of speed 30 and height 5.
		// Enemy hits take their values from the reaction data.
		float spd = 30.0f;
		float hgt = 5.0f;

		if ( itemDam_f == false && this.refObj.personRefDt[this.personNo].a_charTypeNo != Konst._K.enEnemyTypeNo.eet_ply ) {
			RefereeObj.PersonRefDt myDt = this.refObj.personRefDt[this.personNo];
			//掴みから投げ・蹴り上げられたら掴んでいた相手の技
			if ( myDt.predatorNo >= 0 && ( myDt.a_charState == Konst._K.enActMv.eam_grpThrow || myDt.a_charState == Konst._K.enActMv.eam_grpUKick ) ) {
				myDt.a_charTypeNo = this.refObj.personRefDt[myDt.predatorNo].charTypeNo;
			}
			Konst._K.enEnmAtkDmType dType = this.refObj.SetPersonDamageReactionFromEnemy( this.personNo, myDt.a_charState, myDt.a_charTypeNo, damageItemNo );
			switch ( dType ) {
			case Konst._K.enEnmAtkDmType.eef_Kagami:
			case Konst._K.enEnmAtkDmType.eef_Kubifuri:
				break;
			case Konst._K.enEnmAtkDmType.eef_huttobi_Throw:
				// The throw source is the grasper, or else the recorded attacker. A Bru grasper
				// reuses its grpAtkB reaction speeds; any other type uses throw data, which also
				// fills reservedThrownDamage.
				int attackerNo = myDt.predatorNo;
				if ( attackerNo < 0 ) {
					attackerNo = myDt.a_charNo;
				}
				RefereeObj.PersonRefDt atDt = this.refObj.personRefDt[attackerNo];
				if ( atDt.charTypeNo == Konst._K.enEnemyTypeNo.eet_Bru ) {
					dType = this.refObj.SetPersonDamageReactionFromEnemy( this.personNo, Konst._K.enActMv.eam_grpAtkB, atDt.charTypeNo, damageItemNo );
					this.refObj.SetEnemyAtkToPlayerFly( dType, ref spd, ref hgt );
				}
				else {
					this.refObj.SetEnemyThrowDt( atDt.charTypeNo, atDt.enemyLv, ref spd, ref hgt, ref myDt.reservedThrownDamage );
				}
				break;
			default:
				this.refObj.SetEnemyAtkToPlayerFly( dType, ref spd, ref hgt );
				break;
			}
		}

		// Example with the defaults, dir −1 and updateTimeDelta 0.016: buffer x −30, per-step x
		// −2.4, jumpVy 25.
		this.posAddJumpBuffer.x = dir * spd;
		this.posAddJump.x = dir * spd * this.refObj.updateTimeDelta * 5.0f;
		this.jumpVy = hgt * 5.0f;
	}

	/// <summary>
	/// 吹っ飛び中（移動はGetJumpData）：着地でダウン、体力が無ければ死亡
	/// </summary>
	private void SetFlyingMotion( float height, ref float joyMz )
	{
		// Landing is checked only on frames where updateTime_f is set. A backward flight lands in
		// downB and others in down; zero or lower stamina turns either into death. Horizontal and
		// vertical launch speeds are cleared on landing.
		if ( height <= this.floorHeight && this.refObj.updateTime_f == true ) {
			Konst._K.enActDm dm = Konst._K.enActDm.ead_down;
			if ( this.stateActDm == Konst._K.enActDm.ead_fly1_b ) {
				dm = Konst._K.enActDm.ead_downB;
			}
			if ( this.refObj.personRefDt[this.personNo].stamina <= 0 ) {
				dm = Konst._K.enActDm.ead_death;
			}
			this.jumpVy = 0.0f;
			this.posAddJump.x = 0.0f;
			this.SetNewAnimeDmDt( dm );
		}
	}
}
