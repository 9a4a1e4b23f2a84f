/*
 * Turns one attack input code and a direction into the player's next action state, `stateActMv`,
 * based on the current action and damage state. When an item is held, an input can release it or
 * queue a throw. In the input-ready ground modes, inputs give punch combos, kicks, finishers, item
 * pickup or a front grasp, and that block always returns. Otherwise the code derives follow-up
 * moves from jump, crouch, headbutt, grasp and wake-up states. The helper methods share
 * `animIndex`, `animeFr_c`, `itemThrowWait_f`, `stateActDm` and the person and item tables in
 * `refObj`, and the release and throw helpers both break the hand-item link before placing the
 * item next to the body.
 */
using UnityEngine;
using System.Collections; //コルーチン用

public partial class Base00Player : MonoBehaviour {

	///**********************
	///攻撃状態設定時処理
	///**********************
	void SetAttackState(int input, float dirX, float dirZ){
		// Inputs 8 through 19 are shifted down by 7, so 8 becomes 1 and 19 becomes 12; 20 and
		// above, such as 21 for the headbutt, pass through unchanged.
		if(8 <= input && input < 20){	input -= 7;} //足入力ならキーを置換

		cancelJump = false;//ジャンプキャンセルフラグ初期値false
		// `cancelJump` is cleared on every call and set only when the same button is pressed again
		// during the first animation: input 1 during a kick, or input 2 during either punch.
		if(animIndex == 0 && input == 1 && stateActMv == Konst._K.enActMv.eam_kick){cancelJump = true;}
		if(animIndex == 0 && input == 2 && (stateActMv == Konst._K.enActMv.eam_punchA ||stateActMv == Konst._K.enActMv.eam_punchB)){cancelJump = true;}
		// During the first two animations of any item-holding action, input 3 releases the item
		// and ends the call. Otherwise, a queued throw fires once the holding animation reaches
		// its last frame, `animePr[animIndex,0]-1`. Both paths return before any other input is
		// handled.
		if(animIndex < 2 && input == 3 && (
		    stateActMv == Konst._K.enActMv.eam_itmDefV || 
			stateActMv == Konst._K.enActMv.eam_itmDefH|| 
			stateActMv == Konst._K.enActMv.eam_itmDefL)){//アイテム入力中

			SetItemReleaseDt();	//アイテム放出
			itemThrowWait_f = false;//アイテム投げワイトフラグ off
			return;
		}else if(itemThrowWait_f && animIndex >= 1 && animeFr_c >= animePr[animIndex, 0]-1){
			//アイテム投げワイト中　＆　アイテム把持アニメ中　＆　最終フレーム時　
			SetItemThrowDt();
			itemThrowWait_f = false;//アイテム投げワイトフラグ　off
			return;
		}


		int itmSNo = -1;//取得可能なオブジェクト

		bool possible_f = false; //何かもってるfフラグ


		// A negative number means empty hands. The item type then stays `ein_NONE` and the item
		// action stays `eam_normal`, so `possible_f` alone marks holding.
		int posSItem = refObj.personRefDt[personNo].possessingItemSNo; //持ち物局所番号
		Konst._K.enItemName pItemTypeNo = Konst._K.enItemName.ein_NONE; //持ち物タイプ
		Konst._K.enActMv pItemActMv = Konst._K.enActMv.eam_normal;	//持ち物act
		if(posSItem >= 0){
			possible_f = true;
			pItemTypeNo = refObj.itemRefDt[posSItem].itemTypeNo;
			pItemActMv = SetItemAtFromItemTypeNo(pItemTypeNo);
			
			// A queued throw survives only while the player is in one of the three item-holding
			// actions; any other state drops it.
			if(stateActMv != Konst._K.enActMv.eam_itmDefH && stateActMv != Konst._K.enActMv.eam_itmDefL && stateActMv != Konst._K.enActMv.eam_itmDefV){ //アイテム把持攻撃中　じゃなければ初期化
				itemThrowWait_f = false;//アイテム投げワイトフラグ off
			}
		}
			
	
		bool chain_f = false; //鎖
		// A chain, or any item whose action maps to `eam_itmDefH`, counts as a chain; in case 1 it
		// plays a swing sound instead of queuing a throw.
		if(pItemTypeNo == Konst._K.enItemName.ein_M_Chain || pItemActMv == Konst._K.enActMv.eam_itmDefH){ chain_f = true;}

		bool finAtk_f = false;
		bool itemAtk_f = false;

		scale = this.transform.localScale;//スケール読込
		// `ckDir` is the sign of the x scale: +1 when facing right, -1 when facing left.
		float ckDir = scale.x/Mathf.Abs(scale.x); //向きクロック
		float ckAtX1 = posNow.x;	//当り開始X位置1
		float ckStZ = posNow.z - 10;//当り開始Z位置1(後面)
		float ckArZ = 20;			//当り範囲Z距離(前後)
		// Example: with `animePr[animIndex,13]` = 8, `pRange` = 50, `ckArX` = 250 and `ckAtX2` =
		// `posNow.x` - 125, a box centred on the player; facing left, `ckAtX1` becomes `posNow.x`
		// - 250.
		float pRange = 42+(animePr[animIndex, 13]); //移動当り範囲距離+アイテム距離 判定は42だが、きちんと取る攻撃を優先判定
		// Input 0 with a horizontal direction drops the fixed 42, so the range is the table
		// distance alone.
		if(input == 0 && dirX != 0 ){ pRange = animePr[animIndex, 13];} //取得判定は持った時点で終了
		if(ckDir < 0.00f){//左向き
			ckAtX1 = posNow.x - (pRange*5);//判定左開始へ
		}
		float ckArX = pRange *5;			//当り範囲X距離(前後)
		float ckAtX2 = posNow.x - (ckArX/2);//当り開始X位置2(前袖)

		float dRange =  animePr[animIndex, 13];	//吹き飛ばし範囲
		// The pickup search width uses only the table distance, without the extra 42 added for
		// attacks.
		float dX1 = dRange * 5;					//当り範囲X距離

		// A pickup candidate is searched only with empty hands, so `itmSNo` stays -1 whenever an
		// item is already held.
		if(refObj.personRefDt[personNo].possessingItemSNo < 0){//アイテム持ってない状態だけ
			itmSNo = refObj.IsPossessableItem(personNo,	posNow.x, ckAtX2, ckStZ, dX1, ckArZ);//アイテム取得可能？
	    }

		// Inputs are accepted here only in normal damage state and when neutral, walking,
		// carrying, or on the third animation (`animIndex` 2) of a punch or kick. This block
		// returns at its end, so the jump, crouch, headbutt, grasp and wake-up branches below run
		// only when it does not match.
		if(stateActDm == Konst._K.enActDm.ead_normal && 
		   (stateActMv == Konst._K.enActMv.eam_normal ||
		    stateActMv == Konst._K.enActMv.eam_walk ||
		    (stateActMv == Konst._K.enActMv.eam_punchA && animIndex == 2) ||
		    (stateActMv == Konst._K.enActMv.eam_punchB && animIndex == 2) ||
		    (stateActMv == Konst._K.enActMv.eam_kick && animIndex == 2) ||
		    stateActMv == Konst._K.enActMv.eam_carryNormal || stateActMv == Konst._K.enActMv.eam_carryWalk)){//特定モード時入力可能
			//----------------
			//施設外処理
			//----------------
			if(input > 0){ //攻撃入力時
					int grpBhEnSNo = -1;//フィニッシュ対象の敵さんSNo
					// A finisher target behind the player links the two people both ways: the
					// player's `preyNo` and the enemy's `predatorNo`.
					if(refObj.IsFinAtkFromGroggingEnemy(personNo, posNow.x, ckAtX2, ckStZ, ckArX, ckArZ, ckDir, Konst._K.enGraspDir.egd_grpBh ,ref grpBhEnSNo)){ //フィニッシュ攻撃発生条件合致二体背面左右にフィニッシュ対象
					    refObj.personRefDt[personNo].preyNo = grpBhEnSNo; //precise相手
						refObj.personRefDt[grpBhEnSNo].predatorNo = personNo; // preyから見た、自分
						finAtk_f = true;
					}

					// Only item types numbered below 19 can be picked up by an attack press.
					if(itmSNo >= 0 && (int)refObj.itemRefDt[itmSNo].itemTypeNo < 19){//持っていないかつ、前後判定存在時
						itemAtk_f = true;
					}
			}

			// When holding, inputs above 3 are moved down by 3: 4 becomes 1, 5 becomes 2, and 21
			// becomes 18, which falls to the default case.
			if(possible_f && input > 3){ //もってかつ、方向ボタン無くとも攻撃としての入力合った時
				input -= 3;//攻撃入力へ
			}
	
		switch(input){
			////---------
			case 1:
				// With a non-chain item, this only queues the throw; the branch at the top of the
				// method completes it on the last frame of the holding animation.
				if(possible_f){ //もってるとき判定									
					//持ち物毎の攻撃
					if(!chain_f){
						itemThrowWait_f = true;//アイテム投げワイトフラグ on
					}else{
						int posSItemNo = refObj.personRefDt[personNo].possessingItemSNo;
						sndObj.SetSEItem(refObj.itemRefDt[posSItemNo].itemTypeNo, Konst._K.enItemSESet.eis_swing);
					}
					stateActMv = pItemActMv;
				}else{ //もってない判定
					if(dirX == 0 && dirZ == 0){	nonDirInputAttack_f = true; }//方向キー押していないときの攻撃fフラグ
					// Repeated presses alternate between the two punches: from `punchA` the result
					// is `punchB`, and from any other state it is `punchA`.
					if(stateActMv != Konst._K.enActMv.eam_punchA){
						stateActMv = Konst._K.enActMv.eam_punchA;
					}else{
					    stateActMv = Konst._K.enActMv.eam_punchB;	
					}

						// A finisher overrides the punch. Otherwise a pickup candidate is taken:
						// the item is registered with the punch action as its possessor state, and
						// the player then switches to `crouch` from frame 0.
						if(finAtk_f){
							stateActMv = Konst._K.enActMv.eam_finA;

						}else if(itemAtk_f && refObj.personRefDt[personNo].possessingItemSNo < 0){
							
							refObj.SetPossessorStateDt(itmSNo, personNo, stateActMv, 0);
							refObj.SetItemState(itmSNo, Konst._K.enItemState.eis_Possessed);

							refObj.SetLiftDtLItems(itmSNo, false);

						    stateActMv = Konst._K.enActMv.eam_crouch;	
							animeFr_c = 0;
						}
				}

				break;	
			////---------
			case 2:
				// An item whose holding action is `eam_itmDefV` does not queue a throw on input 2;
				// the player kicks instead.
				if(possible_f && pItemActMv != Konst._K.enActMv.eam_itmDefV/*アイテム把持(縦)*/){ //もってるとき判定
					itemThrowWait_f = true;//アイテム投げワイトフラグ on
					stateActMv = pItemActMv;

				}else{ //もってない判定
					if(dirX == 0 && dirZ == 0){	nonDirInputAttack_f = true; }//方向キー押していないときの攻撃fフラグ
					stateActMv = Konst._K.enActMv.eam_kick;	

						if(finAtk_f){
							stateActMv = Konst._K.enActMv.eam_finB;
						}
				}
				break;	
			////---------
			case 4:
				//debug用
				if(charDebug_f){
					stateActMv = Konst._K.enActMv.eam_elbow;
				}else if(finAtk_f && !IsThisJimmy()){//フィニッシュ技
					stateActMv = Konst._K.enActMv.eam_finSp1;
				}else  { //エルボー攻撃(立ち時)
				    stateActMv = Konst._K.enActMv.eam_elbow;			
				}
				break;	
			////---------
			case 5:
				//debug用
				if(charDebug_f){
					stateActMv = Konst._K.enActMv.eam_sobut;
				}else if(finAtk_f && IsThisJimmy()){//フィニッシュ技
					stateActMv = Konst._K.enActMv.eam_finSp2;
				}else  { //素股攻撃(立ち時)
				    stateActMv = Konst._K.enActMv.eam_sobut;			
				}
				break;	
			////---------
			case 21:
				stateActMv = Konst._K.enActMv.eam_headbutt;
				break;	
			////---------
			default:
				// Horizontal input in neutral or walking, with empty hands, checks for a front
				// grasp target (`egd_grpFt`) to start a backbreaker.
				if(dirX != 0 ){
					if(stateActMv == Konst._K.enActMv.eam_normal || stateActMv == Konst._K.enActMv.eam_walk){

						//バックブリーカー判定
						if(refObj.personRefDt[personNo].possessingItemSNo < 0){
							
							int setFtEnSNo = -1;//フィニッシュ対象の敵さんSNo
							if(refObj.IsFinAtkFromGroggingEnemy(personNo, posNow.x, ckAtX2, ckStZ, ckArX, ckArZ, ckDir, Konst._K.enGraspDir.egd_grpFt, ref setFtEnSNo)){
								//雑魚以外
								if(refObj.personRefDt[setFtEnSNo].charTypeNo != Konst._K.enEnemyTypeNo.eet_ply && refObj.personRefDt[setFtEnSNo].personTypeNo == Konst._K.enPersonTypeNo.ept_Enm ){
									
									//片方の人が捕獲しているか？
									int graspByOtherPerson = refObj.graspBy1P; //探索対象を1P
									// `graspBy1P` and `graspBy2P` each hold the index of a grasped
									// enemy, and a negative value means free. Person 1 reads and
									// writes the 2P slot; every other `personNo` uses the 1P slot.
									if (personNo == 1){ //2P人であれば、探索対象を1Pから2Pへ移す
										graspByOtherPerson = refObj.graspBy2P;
									}
									
									
									//捕獲acttionに移行
									if(graspByOtherPerson < 0){ //バックブリーカー捕獲できるファイトがいる
										refObj.personRefDt[personNo].preyNo = setFtEnSNo; //プレイヤー情報に捕獲対象者番号代入
										refObj.personRefDt[setFtEnSNo].predatorNo = personNo; //エネミー情報に捕獲者番号代入

										//エネミー情報に捕食状態設定
										if (personNo == 1){ //2P人であれば
											refObj.graspBy2P = setFtEnSNo;
										}else{
											refObj.graspBy1P = setFtEnSNo;
										}

										//action状態、捕食へ
										stateActMv = Konst._K.enActMv.eam_graspPr;
										// `refObj` receives the new `graspPr` action at frame 0,
										// keeping its record in step with the local state.
										refObj.SetGrasperAtkDt(personNo, stateActMv, 0); //移行時action SET
										
									}
								}
							}
						}


					}
				}
				break;
			}

			return;
 }//if 施設外処理実行時

		//--------
		//施設内処理
		//--------
		//しゃがみ・ジャンプ攻撃等
		if(stateActMv == Konst._K.enActMv.eam_jump){
			// In a jump, input 1 becomes a jump kick unless `afterBakuma_f` is set. In debug mode
			// the enemy attack sound for `charDebugType` plays instead of the player voice.
			if(afterBakuma_f == false && input == 1){
				//jump中に何かしたら
				//しゃがみキックへ
				//バクマ以外から。
				stateActMv = Konst._K.enActMv.eam_jkick;
				if(charDebug_f){
					sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0, false);
				}else{
					sndObj.SetSEPlayerAtk(stateActMv);//--しゃがみドロップキック声
				}
			}


			if(afterBakuma_f == false && input == 2){
				//しゃがみ素股へ
				//バクマ以外から
				// 着地判定のためにposNow.yを使ってしまっているため、判定にfloorHeightを足す
				if(possible_f == false && posReal.y >= (130) + floorHeight && ryubi_f == false){
					// 机の上にいないので、本当にジャンプ素股を行う

					int posATtx = Mathf.FloorToInt(ChangeDotScale(posNow.x) / TEQ_SPEEDX_SOBUT);
					int posATtz = Mathf.FloorToInt(ChangeDotScale(posNow.z) / TEQ_SPEEDX_SOBUT);
					int gmNo = stgMng.stageMapDt[posATtz, posATtx].gimmickNo;

					float gmLft = 0.00f;
					if(gmNo != 0){
						gmLft = stgMng.GetGimmickLiftDt(gmNo)/5.00f;					
					}
					// When a gimmick has a positive lift, `floorHeight` is recomputed from it and
					// from the z cell; a zero lift turns the jump into `ryubi`, which inherits
					// `jumpVy`.
					if(gmLft > 0.00f){ //gimmickあり場合
						floorHeight = (gmLft - posATtz*8.00f) * 5.00f;	
					}
					if(gmLft == 0.00f){
						stateActMv = Konst._K.enActMv.eam_ryubi;	
						ryubiVy = jumpVy;
					}else{
						stateActMv = Konst._K.enActMv.eam_jkick;
						if(charDebug_f){
							sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0, false);
						}else{
							sndObj.SetSEPlayerAtk(stateActMv);//--しゃがみドロップキック声
						}
					}
				}else{
					// Holding an item, being below the height threshold, or already having
					// `ryubi_f` set all fall back to a plain jump kick.
					stateActMv = Konst._K.enActMv.eam_jkick;

					if(charDebug_f){
						sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0, false);
					}else{
						sndObj.SetSEPlayerAtk(stateActMv);//--しゃがみドロップキック声
					}

				}
			}

		}else if(stateActMv == Konst._K.enActMv.eam_crouch /*しゃがみ攻撃*/){
			bool cr1_f = false;
			// Crouch cancels apply only with empty hands: input 2 gives `bakuma` up to frame 5,
			// and input 1 gives `tensatu` up to frame 6.
			if(5 >= animeFr_c){//しゃがみ攻撃起上り判定
				cr1_f = true;
			}
			bool cr2_f = false;
			if(6 >= animeFr_c){//しゃがみ攻撃起上り判定
				cr2_f = true;
			}
			if(possible_f == false){
				if(input == 1 && cr2_f){ //素起き上がりキャンセル
					stateActMv = Konst._K.enActMv.eam_tensatu;	//天殺
				}
				if(input == 2 && cr1_f){//素起き上がりキャンセル
					stateActMv = Konst._K.enActMv.eam_bakuma;	//麿駕
				}
			}
		}else if(stateActMv == Konst._K.enActMv.eam_headbutt){ //ヘッドバット攻撃


			int grpBhEnSNo = 0;//フィニッシュ対象の敵さんSNo
			// The same rear finisher check as on the ground runs here, so a follow-up from the
			// headbutt can become a finisher.
			if(refObj.IsFinAtkFromGroggingEnemy(personNo, posNow.x, ckAtX2, ckStZ, ckArX, ckArZ, ckDir, Konst._K.enGraspDir.egd_grpBh ,ref grpBhEnSNo)){ //フィニッシュ攻撃発生条件合致二体背面左右にフィニッシュ対象
				refObj.personRefDt[personNo].preyNo = grpBhEnSNo; //precise相手
				refObj.personRefDt[grpBhEnSNo].predatorNo = personNo; // preyから見た、自分
				finAtk_f = true;
			}
			// Follow-ups are accepted only while `mtFr_c` is within
			// `TEQ_DERIVATIVE_INPUT_FROM_HEADBUTT` + 5; later inputs change nothing.
			if(mtFr_c <= TEQ_DERIVATIVE_INPUT_FROM_HEADBUTT + 5){
				switch(input){
				//-------------
				case 3:
					stateActMv = Konst._K.enActMv.eam_spinhead;	
					break;

				//-------------
				case 1:
					if(finAtk_f && !IsThisJimmy()){//フィニッシュ技 
						stateActMv = Konst._K.enActMv.eam_finSp1;
					}else{
						stateActMv = Konst._K.enActMv.eam_spinhead;	
					}
					break;

				//-------------
				case 2:
					if(finAtk_f && IsThisJimmy()){//フィニッシュ技 
						stateActMv = Konst._K.enActMv.eam_finSp2;
					}else{
						stateActMv = Konst._K.enActMv.eam_spinhead;	
					}
					break;
				//-------------
				}
			}

		}else if(stateActMv == Konst._K.enActMv.eam_grasp){//後ろから捕食行動
			// The shared record's `charState` can leave grasp independently. In that case the
			// local state copies it and the input is ignored.
			Konst._K.enActMv brkActMv = refObj.personRefDt[personNo].charState;

			if(stateActMv == Konst._K.enActMv.eam_grasp && brkActMv != Konst._K.enActMv.eam_grasp){
				stateActMv = brkActMv;
			}else{

					// Any input while pressing against the facing direction starts a throw, and
					// the switch below is skipped.
					if( (transform.localScale.x > 0.00f && dirX < 0.00f) ||
					    (transform.localScale.x < 0.00f && dirX > 0.00f) ){//バックブリーカー中X向き変化
						if(input > 0){ //バックブリ中に何か行動入力
							stateActMv = Konst._K.enActMv.eam_grpThrow; //投げへ
						}
					}

					if(stateActMv != Konst._K.enActMv.eam_grpThrow){
						switch(input){
						case 1:
							stateActMv = Konst._K.enActMv.eam_grpAtkA;
							break;
						case 2:
							stateActMv = Konst._K.enActMv.eam_grpAtkB;
							if(dirZ > 0){//前方すり抜けキック
								stateActMv = Konst._K.enActMv.eam_grpUKick;
							}
							break;

						case 3:
						case 4:
						case 5:
							stateActMv = Konst._K.enActMv.eam_grpThrow;
							break;
						}
					}

					// Any change away from `grasp` is forwarded to `refObj` with frame 0.
					if(stateActMv != Konst._K.enActMv.eam_grasp){
						refObj.SetGrasperAtkDt(personNo, stateActMv, 0); //移行時action SET
					}
			}




		}else 
		if(stateActDm == Konst._K.enActDm.ead_awake){ //**************
		    //-----
		    //起き上がり中
		    //-----
		    bool awCnl1_f = false; //起上りキャンセル 素記麿可能
		    // Wake-up cancel windows: `bakuma` up to frame 7, `tensatu` up to frame 8, and the
		    // reverse moves up to `pushTensatsuAwkTiming` + 2.
		    if(7 >= animeFr_c){ //起上りキャンセル 素記麿可能時
				    awCnl1_f = true;
			    }
		    bool awCnl2_f = false; //起上りキャンセル 素記可能
		    if(8 >= animeFr_c){ //起上りキャンセル 素記可能時
				    awCnl2_f = true;
			    }
		    int awCnlCommand_enable_backAtk_rage =  pushTensatsuAwkTiming + 2; //ここから 素天　可能時　飛ばし攻撃
		    bool awCnlRev_f = false; //起上りキャンセル 逆判定
		    if(awCnlCommand_enable_backAtk_rage >= animeFr_c){ //起上りキャンセル 逆判定
				    awCnlRev_f = true;
			    }

		    // This snapshot lets the plain-button cancels below run only if the direction handling
		    // did not already pick a move.
		    Konst._K.enActMv saveRepActMv = stateActMv;

		    // With the A button held and last call's stored `dirX` equal to 0, a forward direction
		    // picks a move set by `charDebugType`; any other non-zero direction goes to
		    // `SetBackAtkInput`.
		    if(inputtingA_f == true && this.inputDirXPastForAwake == 0.00f){ //Aボタン入力中からこのフレーム処理で方向キーから手放したら。
				if(IsInputForward(ckDir, dirX, false)){
					switch(this.charDebugType){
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
					default:
						stateActMv = Konst._K.enActMv.eam_headbutt;
						break;
					}
					SetAtkMvForAwake(stateActMv);
				}else if(dirX != 0){//当該方向キー処理
					SetBackAtkInput(ref stateActMv);
					SetAtkMvForAwake(stateActMv);
				}
				// The reservation flag is cleared whenever this branch is entered, even if `dirX`
				// is 0 and no move was chosen.
				this.inputSpAtkReserved_f = false; //スペ入力予約認知状態終了合図	
			
			}else if(inputtingB_f == true && this.inputDirXPastForAwake == 0.00f){
				// Same rule for the B button: listed character types get `ryubi` or a headbutt,
				// and all others get `sobut`.
				if(IsInputForward(ckDir, dirX, false)){
				switch(this.charDebugType){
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
				default:
				    stateActMv = Konst._K.enActMv.eam_sobut;
					break;
					}
					SetAtkMvForAwake(stateActMv);
				}else if(dirX != 0){//当該方向キー処理
					SetBackAtkInput(ref stateActMv);
					SetAtkMvForAwake(stateActMv);
				}
				this.inputSpAtkReserved_f = false; //スペ入力予約認知状態終了合図	
			}


		    //通常攻撃へ

		    //-----
		if(saveRepActMv == stateActMv){

			// Each plain-button cancel applies only inside its frame window; input 1 is checked
			// before 2, then 4, 5 and 21.
			if(input == 1 && awCnl2_f){ //素起き上がりキャンセル
				SetAtkMvForAwake(Konst._K.enActMv.eam_tensatu);	//天殺
			}else	 if(input == 2 && awCnl1_f){//素起き上がりキャンセル
				SetAtkMvForAwake(Konst._K.enActMv.eam_bakuma);	//麿駕
		 	}else	 if(input == 4 && awCnlRev_f){ //リバース時処理 右上から
				SetAtkMvForAwake(Konst._K.enActMv.eam_elbow);
			}else	 if(input == 5 && awCnlRev_f){ //リバース時処理 右下から
				SetAtkMvForAwake(Konst._K.enActMv.eam_sobut);
		    }else	 if(input == 21 && awCnlRev_f){ //リバース時処理
				SetAtkMvForAwake(Konst._K.enActMv.eam_headbutt);

		    }
		}
			 
			// The stored direction is updated only in the wake-up branch; its value drives the A/B
			// release test on the next call.
			inputDirXPastForAwake = dirX; //方向キー入力情報を、池立ち方向キー情報へ
		}
	}//SetAttackState


	/// <summary>
	/// Besides setting the action, this returns the damage state to normal so later calls reach the
	/// ground block, and it records the move in the shared person data.
	/// </summary>
	private void SetAtkMvForAwake(Konst._K.enActMv setMv){ //起き方向キー時行動

									stateActMv = setMv;
									//Common情報へ移行する状態を代入
									stateActDm = Konst._K.enActDm.ead_normal;
									refObj.personRefDt[personNo].atkFromAwakeState = setMv; //情報格納

	}//SetAtkMvForAwake

	private void SetItemReleaseDt(){//アイテム放出パラメータ設定

		// The release uses the last animation slot, starting at frame -4.
		animIndex = animMax-1;   //アイテム持ち animメモリfinal番号（放出モード分-1）
		animeFr_c = -4;

		int posSItemNo = refObj.personRefDt[personNo].possessingItemSNo; //アイテム番号

		// The item type number minus one is used as the index passed to `GetItemPossAtDt`.
		int keepTypeNo = ((int)refObj.itemRefDt[posSItemNo].itemTypeNo) - 1;//アイテムタイプ番号
		//持ち物情報リセット
		refObj.personRefDt[personNo].possessingItemSNo = -1;	//持ち物アイテム番号初期化
		refObj.SetLiftDtLItems(posSItemNo, false);
		//アイテム情報へ
		refObj.SetItemState(posSItemNo, Konst._K.enItemState.eis_Drop);
		refObj.SetPossessorStateDt(posSItemNo, -1, Konst._K.enActMv.eam_normal, 0);
		float offSetX = 0.0f;
		float offSetY = 0.0f;
		int chasingFrame		= 0;
		int keepInteractFrame	= 0;
		int keepboundFrame		= 0;
		int keepFrameCntType	= 0;
		int keepChangeHitFrame 	= 0;
		int keepHitXRate		= 0;		// percentage
		int keepHitYRate		= 0;		// percentage
		int keepHitZRate		= 0;			// percentage

		refObj.GetItemPossAtDt((
			charDebug_f),
			((int)charDebugType), 
			keepTypeNo,
			animMax ,
		    ref chasingFrame, 
			ref offSetX, 
			ref offSetY, 
			ref keepInteractFrame, 
			ref keepboundFrame, 
			ref keepFrameCntType, 
			ref keepChangeHitFrame, 
			ref keepHitXRate, 
			ref keepHitYRate, 
			ref keepHitZRate);

		// Net effect of these two tests: 1 becomes -1, and every other value, 4 included, becomes
		// 1.
		if(keepInteractFrame == 4){
			keepInteractFrame = 0;
		}
		if(keepInteractFrame == 1){
			keepInteractFrame = -1;
		}else{
			keepInteractFrame = 1;
		}
		
		// +1 when facing right and -1 when facing left; it sets both the placement side and the
		// direction passed with the released item.
		float setSpdXDir = 1.00f; //方向補正の無べクトル
		if(this.transform.localScale.x < 0.0f){
			setSpdXDir *= -1.00f;
		}

		//---------
		//アイテム情報リセット
		//---------
		float setItmHitRange = refObj.itemRefDt[posSItemNo].itemSize;//体に打ち込む為の武器距離取得
		// Example: with `itemSize` 20, `offSetX` 4 and `posNow.x` 100, the item is placed at 100 +
		// (10-4)*5 = 130 facing right, or 70 facing left, before dot scaling.
		float setItmRltLocX = this.posNow.x + (setItmHitRange/2.0f - offSetX)*5.0f*setSpdXDir;//武器と体を合わせるポジション
		float setItmRltLocZ = this.posNow.z;
		
			setItmRltLocX = refObj.ChangeDotScale(setItmRltLocX);
			setItmRltLocZ = refObj.ChangeDotScale(setItmRltLocZ);

		//機械放出位置方向など
		refObj.SetReleasedItemPos(posSItemNo, 
		                          setItmRltLocX, 
		                          this.posNow.y + offSetY*5.0f, 
		                          setItmRltLocZ, setSpdXDir); //機械地点＋補正
		
	}//

	/// <summary>
	/// Same hand-over as a release, but the item enters `eis_Move` with a trajectory instead of
	/// `eis_Drop`.
	/// </summary>
	private void SetItemThrowDt(){//アイテム投げパラメータ設定

		animIndex = animMax-1;   //アイテム持ち animメモリfinal番号（放出モード分-1）
		animeFr_c = -4;

		int posSItemNo = refObj.personRefDt[personNo].possessingItemSNo; //アイテム番号
		Konst._K.enItemName itemTypeName =  refObj.itemRefDt[posSItemNo].itemTypeNo;
		int keepTypeNo = (int)itemTypeName - 1;//アイテムタイプ
		//持ち物情報リセット
		refObj.personRefDt[personNo].possessingItemSNo = -1;	//持ち物アイテム番号初期化
		refObj.SetLiftDtLItems(posSItemNo, false);
		//アイテム情報へ
		refObj.SetItemState(posSItemNo, Konst._K.enItemState.eis_Move);
		refObj.SetPossessorStateDt(posSItemNo, -1, Konst._K.enActMv.eam_normal, 0);
		float offSetX = 0.0f;
		float offSetY = 0.0f;
		int chasingFrame		= 0;
		int keepInteractFrame	= 0;
		int keepboundFrame		= 0;
		int keepFrameCntType	= 0;
		int keepChangeHitFrame 	= 0;
		int keepHitXRate		= 0;		// percentage
		int keepHitYRate		= 0;		// percentage
		int keepHitZRate		= 0;			// percentage

		refObj.GetItemPossAtDt((
			charDebug_f),
			((int)charDebugType), 
			keepTypeNo,
			animMax ,
		    ref chasingFrame, 
			ref offSetX, 
			ref offSetY, 
			ref keepInteractFrame, 
			ref keepboundFrame, 
			ref keepFrameCntType, 
			ref keepChangeHitFrame, 
			ref keepHitXRate, 
			ref keepHitYRate, 
			ref keepHitZRate);

		int tmpPosInitY = 0;
		int tmpRlsBound = 0;
		float tmpThrSpdX = 0.00f;
		float tmpThrSpdY = 0.00f;
		float tmpThrGrvY = 0.00f;
		float tmpItmTht_1to180 = 0.00f;

		///***************
		//****投げ毎****
		///***************
		refObj.GetItemTypeExternalDt(itemTypeName, 
		                             ref tmpRlsBound, 
		                             ref tmpPosInitY, 
		                             ref tmpThrSpdX, 
		                             ref tmpThrSpdY, 
		                             ref tmpThrGrvY, 
		                             ref tmpItmTht_1to180);

		float PostCnt = 0.00f;
		Konst._K.enItemThrowDt TgThr = Konst._K.enItemThrowDt.eit_posInitY;
		if(refObj.anmPl.GetThrowItemDt(itemTypeName, TgThr, ref PostCnt)){
			tmpPosInitY = (int)PostCnt;
		}

		TgThr = Konst._K.enItemThrowDt.eit_boundTs;
		if(refObj.anmPl.GetThrowItemDt(itemTypeName, TgThr, ref PostCnt)){
			tmpRlsBound = (int)PostCnt;
		}
		TgThr = Konst._K.enItemThrowDt.eit_spdX;
		if(refObj.anmPl.GetThrowItemDt(itemTypeName, TgThr, ref PostCnt)){
			tmpThrSpdX = PostCnt;
		}
		TgThr = Konst._K.enItemThrowDt.eit_spdY;
		if(refObj.anmPl.GetThrowItemDt(itemTypeName, TgThr, ref PostCnt)){
			tmpThrSpdY = PostCnt;
		}
		TgThr = Konst._K.enItemThrowDt.eit_grvY;
		if(refObj.anmPl.GetThrowItemDt(itemTypeName, TgThr, ref PostCnt)){
			tmpThrGrvY = PostCnt;
		}

		// `tmpDirZ`, like `tmpDirX`, is -1 when facing left and signs the X throw speed.
		float tmpDirX = 1.00f;
		float tmpDirZ = 1.00f;
		if (this.transform.localScale.x < 0.0f) {
			tmpDirX *= -1.00f;	
			tmpDirZ = -1.00f;	
		}
		refObj.SetThrowingItemDt (posSItemNo, 
		                         tmpRlsBound, 
		                         tmpPosInitY, 
		                         tmpThrSpdX * tmpDirZ,
		                         tmpThrSpdY,
		                         tmpThrGrvY, 
		                         tmpItmTht_1to180, 
		                         personNo);

		if(keepInteractFrame == 4){
			keepInteractFrame = 0;
		}
		if(keepInteractFrame == 1){
			keepInteractFrame = -1;
		}else{
			keepInteractFrame = 1;
		}

		float setItmHitRange = refObj.itemRefDt[posSItemNo].itemSize;//体に打ち込む為の武器距離取得
		// The x placement uses the same formula as a release, but the height comes from
		// `tmpPosInitY`*5 instead of the offset table.
		float setItmRltLocX = refObj.ChangeDotScale(this.posNow.x + (setItmHitRange/2.0f - offSetX)*5.0f*tmpDirX);//武器と体を合わせるポジション
		float setItmRltLocZ = refObj.ChangeDotScale(this.posNow.z); 
		refObj.SetReleasedItemPos(posSItemNo, 
		                          setItmRltLocX, 
		                          this.posNow.y + tmpPosInitY*5.0f, 
		                          setItmRltLocZ, 
		                          tmpDirX); //機械地点＋補正
		
	}//
}
