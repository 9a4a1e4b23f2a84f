/*
 * Chooses an enemy's next move each time SetAttackStateEnm runs and returns the result through ref
 * parameters: move state, animation index, frame counter, throw-wait flag and special-reserve
 * flag. The damage state picks the branch. Flying damage forces a jump, other listed-or-default
 * damage states fall back to normal, and the normal or waking states map the numeric input code
 * onto a move. That mapping depends on the current move, the enemy type, any held item and
 * per-level data tables. The three SetAnimeDt helpers do the shared reset when a dash follow-up is
 * chained. IsEnemyInputCrouching says which input codes each enemy type accepts, and
 * SetItemAtFromItemTypeNo maps an item type to the stance used while holding it.
 */
using UnityEngine;

public partial class RefereeObj : MonoBehaviour {

	//=========================================================================================
	/// <summary>
	/// 攻撃<para />
	/// 敵の攻撃状態をセットし、動きを決定する。
	/// </summary>
	//=========================================================================================
	public void SetAttackStateEnm(ref Konst._K.enActMv stateActMv, Konst._K.enActDm stateActDm, ref int animeFr_c, ref bool itemThrowWait_f, bool graspApproach_f, bool enemyGroggy_f, bool charDebug_f, Konst._K.enEnemyTypeNo charDebugType, ref int animIndex, int personNo, int[,] animePr, int input, float dirX, float dirZ, float posNowX, float posRealY, float posNowZ, float scaleX, bool inputtingA_f, bool inputtingB_f, float inputDirXPastForAwake, ref bool inputSpAtkReserved_f) {
		//----------- ダメージ状態による分岐 --------------
		switch(stateActDm) {
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//【飛行】
		case Konst._K.enActDm.ead_fly1_f:
		case Konst._K.enActDm.ead_fly1_b:
		case Konst._K.enActDm.ead_fly2_f:
		case Konst._K.enActDm.ead_fly2_b:
			// In every flying damage state, any move other than normal or jump is replaced by
			// jump, so no ground attack survives the launch.
			if(stateActMv != Konst._K.enActMv.eam_normal && stateActMv != Konst._K.enActMv.eam_jump) {
				stateActMv = Konst._K.enActMv.eam_jump;
			}
			break;
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//【その他】
		default:
			// The default label catches every damage state without its own case, even though it
			// sits before the normal cases; there any move other than normal or jump reverts to
			// normal and no attack is chosen.
			if(stateActMv != Konst._K.enActMv.eam_normal && stateActMv != Konst._K.enActMv.eam_jump) {
				stateActMv = Konst._K.enActMv.eam_normal;
			}

			break;
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//【通常】
		case Konst._K.enActDm.ead_normal:
		case Konst._K.enActDm.ead_awake:
			// actMvPast holds the move on entry; the later resets of animeFr_c and animIndex run
			// only when the final move differs from it.
			Konst._K.enActMv actMvPast = stateActMv;
			bool atkAfter_f = false;
			// These cancel checks apply only on animation index 0: input 1 during a kick, or input
			// 2 during either punch, sets atkAfter_f.
			if(animIndex == 0) {
				//弱キック中キャンセル
				if(input == 1 && stateActMv == Konst._K.enActMv.eam_kick) {
					atkAfter_f = true;
				}
				//弱パンチ中キャンセル
				if(input == 2 && (stateActMv == Konst._K.enActMv.eam_punchA || stateActMv == Konst._K.enActMv.eam_punchB)) {
					atkAfter_f = true;
				}
			}

			//投げの溜め攻撃キャラのモーションキャンセル
			if(animIndex < 2 && input == 3 && 
				(stateActMv == Konst._K.enActMv.eam_itmDefV || stateActMv == Konst._K.enActMv.eam_itmDefH || stateActMv == Konst._K.enActMv.eam_itmDefL)){
				// Input 3 during the first two animation indexes of any of the three stances
				// releases the held item. SetSpriteEnemys fills throwPower, SetItemReleaseDt uses
				// it, and break leaves the whole damage switch, so no other move is chosen this
				// call.
				int throwPower = 0;
				Sprite iconObj = SetSpriteEnemys(charDebugType, stateActMv, animIndex, ref throwPower);
				SetItemReleaseDt(charDebug_f, charDebugType, ref animIndex, ref animeFr_c, throwPower, personNo, posNowX, posRealY, posNowZ);
				itemThrowWait_f = false;
				break;
			}
			//溜め攻撃キャラ攻撃入力
			if(itemThrowWait_f == true && animIndex >= 1 && animeFr_c >= animePr[animIndex,0]-1) {
				int throwPower = 0;
				Sprite iconObj = SetSpriteEnemys(charDebugType, stateActMv, animIndex, ref throwPower);
				SetItemThrowDt(charDebug_f, charDebugType, ref animIndex, ref animeFr_c, throwPower, personNo, posNowX, posRealY, posNowZ, scaleX);
				itemThrowWait_f = false;
				break;
			}
			// itemNoPossa stays -1 unless an item in reach is found below, matching the negative
			// "nothing" value used by possessingItemSNo.
			int itemNoPossa = -1;
			bool localPossessing_f = false;
			//自キャラが所持アイテムを持っているか
			int possessingItemNo = personRefDt[personNo].possessingItemSNo;
			Konst._K.enItemName possessingItemName = Konst._K.enItemName.ein_NONE;
			Konst._K.enActMv itemDefActMv = Konst._K.enActMv.eam_normal;

			// A negative possessingItemSNo means nothing is held; otherwise it indexes itemRefDt
			// and the item's type decides the stance via SetItemAtFromItemTypeNo.
			if(possessingItemNo >= 0)
			{
				localPossessing_f = true;
				possessingItemName = itemRefDt[possessingItemNo].itemTypeNo;
				itemDefActMv = SetItemAtFromItemTypeNo(possessingItemName);
				//構え続ける必要がある武器でないとき、構えを解除する
				if(stateActMv != Konst._K.enActMv.eam_itmDefH && stateActMv != Konst._K.enActMv.eam_itmDefL && stateActMv != Konst._K.enActMv.eam_itmDefV){
					itemThrowWait_f = false;
				}

			}
			// itemDefH_f marks items that are swung rather than charged: the chain by name, or any
			// item whose stance is itmDefH (types 7 to 9). With it, input 1 plays a swing sound
			// instead of arming a throw.
			bool itemDefH_f = false;
			if(	possessingItemName == Konst._K.enItemName.ein_M_Chain ||
				itemDefActMv == Konst._K.enActMv.eam_itmDefH){
				itemDefH_f = true;
			}
			//--------------------------------------　通常状態キャンセル	--------------------------------------
			if(stateActMv == Konst._K.enActMv.eam_normal || stateActMv == Konst._K.enActMv.eam_walk) {
				switch(input) {
					//入力8。しゃがみ入力対応キャラは爆魔
					case 8:
					// Called as (type, 2, 2), the check ignores the actual input and only asks
					// whether the type accepts code 2, which holds for every type listed in
					// IsEnemyInputCrouching.
					if(IsEnemyInputCrouching(charDebugType, 2, 2) == true){
						stateActMv = Konst._K.enActMv.eam_bakuma;
					}
					break;

					//昇竜入力
					case 9:
					// (type, 3, 3) is true only for the Wil and Cod groups, and ryubi also needs
					// empty hands.
					if(IsEnemyInputCrouching(charDebugType, 3, 3) == true && localPossessing_f == false) {
						stateActMv = Konst._K.enActMv.eam_ryubi;
					}
					//しゃがみ昇竜入力。天殺
					if(input == 9 && charDebugType == Konst._K.enEnemyTypeNo.eet_Ex07){
						stateActMv = Konst._K.enActMv.eam_tensatu;
					}
					break;

					//頭突き入力　デバッグキャラ
					case 10:
					// (type, 4, 4) is true only for the Jef and Wil groups; headbutt also needs
					// charDebug_f.
					if(charDebug_f == true && IsEnemyInputCrouching(charDebugType, 4, 4) == true) {
						stateActMv = Konst._K.enActMv.eam_headbutt;
					}
					break;

					// Codes 11 and 12 are accepted without changing the move.
					case 11:
					case 12:
					break;

					//しゃがみ入力
					case 13:
						//------------しゃがみモーションに遷移させる
						stateActMv = Konst._K.enActMv.eam_crouch;
					break;
				}

				//ステートの変化があった場合、状態をリセットする
				if(actMvPast != stateActMv) {
					animeFr_c = 0;
					animIndex = 0;
				}
			}
			//-------------------------------------- 起き攻め行動選択ここから --------------------------------------
			//Aボタン、Bボタンを押していたか判定する
			if(charDebug_f == true && stateActDm == Konst._K.enActDm.ead_awake) {
				// Wake-up attacks are chosen only for enemies with charDebug_f that are waking up.
				// The light and A windows accept animeFr_c up to 6 and the heavy window up to 8 (6
				// + 2). A limit of 0 would open the first two windows on every frame, but both
				// limits are fixed at 6.
				bool atkSobutSetA_f = false;
				int atkSobutSetALimitTimeAwake = 6;
				int littleAtkLimitTimeAwake = 6;
				if(atkSobutSetALimitTimeAwake >= animeFr_c || atkSobutSetALimitTimeAwake == 0) {
					atkSobutSetA_f = true;
				}
				bool litleAtk_f = false;
				if(littleAtkLimitTimeAwake >= animeFr_c || littleAtkLimitTimeAwake == 0) {
					litleAtk_f = true;
				}
				//大攻撃を受け付けるフレーム数
				int bigAtkSetTime = littleAtkLimitTimeAwake + 2;
				bool bigAtk_f = false;
				if(bigAtkSetTime >= animeFr_c) {
					bigAtk_f = true;
				}
				Konst._K.enActMv actMvLocalPast = stateActMv;
				//-------- 攻撃
				if(inputtingA_f == true && inputDirXPastForAwake == 0) {
					//前に送った入力だったら次の攻撃に変える、違っていたら無し
					if(IsInputForward(scaleX, dirX, false) == true) {
						//やはり敵の場合もキャラが決まってからセットしないといけない
						switch(charDebugType) {
							// Cas, Sha, Kod, Abo and Bru get elbow, Ash gets sobut and every other
							// type gets headbutt.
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
						SetAtkMvForAwake(personNo, stateActMv, ref stateActMv);
					} else {
						if(dirX != 0) {
							SetBackAtkInput(personNo, ref stateActMv);
							SetAtkMvForAwake(personNo, stateActMv, ref stateActMv);
						}
					}
					inputSpAtkReserved_f = false;
				//--------  必殺技
				} else if(inputtingB_f == true && inputDirXPastForAwake == 0) {
					//前に送った入力だったら次の攻撃に変える、違っていたら無し
					if(IsInputForward(scaleX, dirX, false) == true) {
						switch(charDebugType) {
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
						SetAtkMvForAwake(personNo, stateActMv, ref stateActMv);
					} else if(dirX != 0) {
						SetBackAtkInput(personNo, ref stateActMv);
						SetAtkMvForAwake(personNo, stateActMv, ref stateActMv);
					}
					inputSpAtkReserved_f = false;
				}

				//-------- 状態が変わっていない場合は条件判断して変える
				if(actMvLocalPast == stateActMv) {
					//弱キック
					if(input == 1 && litleAtk_f == true) {
						SetAtkMvForAwake(personNo, Konst._K.enActMv.eam_tensatu, ref stateActMv);
						// After tensatu is queued, Abo and Ayu overwrite atkFromAwakeState with
						// ryubi and Mas and Cod with jump; other types get no override here.
						switch(charDebugType) {
							case Konst._K.enEnemyTypeNo.eet_Abo:
							case Konst._K.enEnemyTypeNo.eet_Ayu:
							personRefDt[personNo].atkFromAwakeState = Konst._K.enActMv.eam_ryubi;
							break;
							case Konst._K.enEnemyTypeNo.eet_Mas:
							case Konst._K.enEnemyTypeNo.eet_Cod:
							personRefDt[personNo].atkFromAwakeState = Konst._K.enActMv.eam_jump;
							break;
						}
					//弱パンチ
					}else if(input == 2 && atkSobutSetA_f == true) {
						SetAtkMvForAwake(personNo, Konst._K.enActMv.eam_bakuma, ref stateActMv);
					//強パンチ
					}else if(input == 4 && bigAtk_f == true) {
						SetAtkMvForAwake(personNo, Konst._K.enActMv.eam_elbow, ref stateActMv);
					//強キック
					}else if(input == 5 && bigAtk_f == true) {
						SetAtkMvForAwake(personNo, Konst._K.enActMv.eam_sobut, ref stateActMv);
					//蘇洋槍
					}else if(input == 6) {
						SetAtkMvForAwake(personNo, Konst._K.enActMv.eam_headbutt, ref stateActMv);
					//昇竜
					}else if(input == 9) {
						SetAtkMvForAwake(personNo, Konst._K.enActMv.eam_ryubi, ref stateActMv);
					//リバースシャフト入力
					}else if(input == 21) {
						if(bigAtk_f == true) {
							SetAtkMvForAwake(personNo, Konst._K.enActMv.eam_headbutt, ref stateActMv);
						}
					}
				}
				inputDirXPastForAwake = dirX;
			}
			//-------------------------------------- 起き攻め行動選択ここまで --------------------------------------

			//投げキャラの敵は掴み可能と判定されるフレームからのみ掴まえることができる
			bool throwable_f = false;
			// throwable_f becomes true only when atkRectAfter_f is set and atkRectAfter_c has
			// reached the cancel time for the current punch or kick. That time is read from
			// normalAtkCancelTimeDt, indexed by enemy row, an attack set number from column 2 of
			// enmTypeDt at this enemy's level, and 0, 1 or 2 for punchA, punchB or kick.
			if(personRefDt[personNo].atkRectAfter_f == true) {
				// The type enum is offset by one against the table rows, so type value 1 reads row
				// 0.
				int enmNumForEnemyLv = (int)charDebugType-1;
				int atkSetSubjectNum = soEnmTypeDt.enmTypeDt[enmNumForEnemyLv,(int)personRefDt[personNo].enemyLv,2];
				int atkactMv = -1;
				if(stateActMv == Konst._K.enActMv.eam_punchA) {
					atkactMv = 0;
				} else if(stateActMv == Konst._K.enActMv.eam_punchB) {
					atkactMv = 1;
				} else if(stateActMv == Konst._K.enActMv.eam_kick) {
					atkactMv = 2;
				}
				if(atkactMv >= 0) {
					if(personRefDt[personNo].atkRectAfter_c >= soEnmAtkDt.normalAtkCancelTimeDt[enmNumForEnemyLv,atkSetSubjectNum,atkactMv]) {
						throwable_f = true;
					}
				}
			}

			// Ground attacks, item pickup and grabs are considered only from idle, walking or
			// carrying, or from a punch or kick past its cancel time; Yam cannot cancel a kick
			// this way.
			if(	stateActMv == Konst._K.enActMv.eam_normal || 
				stateActMv == Konst._K.enActMv.eam_walk || 
				(stateActMv == Konst._K.enActMv.eam_punchA && throwable_f == true) || 
				(stateActMv == Konst._K.enActMv.eam_punchB && throwable_f == true) || 
				(charDebugType != Konst._K.enEnemyTypeNo.eet_Yam && stateActMv == Konst._K.enActMv.eam_kick && throwable_f == true) || 
				stateActMv == Konst._K.enActMv.eam_carryNormal || 
				stateActMv == Konst._K.enActMv.eam_carryWalk) {
			

				//自キャラがGroggy状態か判定する
				bool enemyGroggy_local_f = enemyGroggy_f;
				//アイテムに触れているか
				bool possessable_f = false;
				Vector3 localScale = this.gameObject.transform.localScale;
				// Dividing the horizontal scale by its absolute value leaves its sign, +1 or -1,
				// which gives the facing direction.
				float scaleXPlus = localScale.x/Mathf.Abs(localScale.x);
				float personAreaX1 = posNowX;
				float personAreaZ1 = posNowZ-(float)10;
				float personAreaWidth = (float)20;
				// Reach is 28 plus column 13 of the current animation row, and code 0 with a
				// direction uses column 13 alone. Widths are reach times 5: a column value of 4
				// gives reach 32, a 160-wide box and a 480-wide grab box (3 × 160).
				float atkReachLimit = (float)(28+animePr[animIndex,13]);
				//投げは基礎射程を短くする
				if(input == 0 && dirX != 0){
					atkReachLimit = (float)animePr[animIndex,13];
				}
				//左側で攻撃しているときは自キャラエリアのX範囲を左方向に動かしてあげる(入力射程の最長値を使用しているので)
				if(scaleXPlus < 0) {
					// For example, at posNowX 100 with reach 32, facing left starts the box at
					// -60.
					personAreaX1 = posNowX - atkReachLimit*5;
				}
				float personAreaWidth1 = atkReachLimit*5;
				// X2 and X3 centre the item box and the grab box on posNowX by subtracting half of
				// each width.
				float personAreaX2 = posNowX - personAreaWidth1/2;
				float personAreaWidth2 = atkReachLimit*3*5;
				float personAreaX3 = posNowX - personAreaWidth2/2;
			
				// Item reach uses column 13 without the base 28, so the pickup box is narrower
				// than the attack reach.
				float itemInputReachLimit = (float)animePr[animIndex,13];
				float personAreaWidthI = itemInputReachLimit*5;//攻撃力配列は13が攻撃射程長さ
				// Items are searched only when empty-handed; a non-negative result is then used as
				// an itemRefDt index.
				if(personRefDt[personNo].possessingItemSNo < 0) {
					itemNoPossa = IsPossessableItem(personNo, posNowX, personAreaX2, personAreaZ1, personAreaWidthI, personAreaWidth);
				}

				//アイテム所持不可能エネミーのアイテム所持判定を走らせない
				Konst._K.enEnemyTypeNo authorizedEnemyType = Konst._K.enEnemyTypeNo.eet_ply;
				authorizedEnemyType = charDebugType;
				// A found item is discarded when IsEnemyPossessableItems rejects its type for this
				// enemy type.
				if(itemNoPossa >= 0 && IsEnemyPossessableItems(authorizedEnemyType, itemRefDt[itemNoPossa].itemTypeNo) == false){
					itemNoPossa = -1;
				}
				//--------------------------------------　通常状態アイテム拾得	--------------------------------------

				if( stateActMv == Konst._K.enActMv.eam_normal || 
					stateActMv == Konst._K.enActMv.eam_walk) {
					//AI入力による拾得
					if(stateActDm == Konst._K.enActDm.ead_normal && personRefDt[personNo].possessingItemSNo < 0 && personRefDt[personNo].ai_PickUpItemInput_f == true) {
						int reservedItemNo = personRefDt[personNo].ai_PickUpItemNo;

						if(input == 0) {
							input = 1;
						}

						//行動入力リセット、アイテム占有も解除しておく
						personRefDt[personNo].ai_PickUpItemInput_f = false;
						if(reservedItemNo >= 0) {
							itemRefDt[reservedItemNo].reservedPossessorNo = -1;
						}
						personRefDt[personNo].ai_PickUpItemNo = -1;
					}
				}
			

			//--------------------------------------　通常状態キャンセル同時入力不要技	--------------------------------------
				//拾える状態のアイテムか
				if(input > 0 && itemNoPossa >= 0) {
					// Only items in state Stay or StayCount can be picked up, and possessable_f
					// also needs a positive input code.
					if(itemRefDt[itemNoPossa].itemState == Konst._K.enItemState.eis_Stay || itemRefDt[itemNoPossa].itemState == Konst._K.enItemState.eis_StayCount){
						possessable_f = true;
					}
				}
			
				//待機中の攻撃が調整用入力かどうか(バクマ攻撃)
				bool twoHandLongAttack_f = false;
				// dashJump_f is cleared before the input switch unless Ex05 is in bakuma.
				if(charDebugType == Konst._K.enEnemyTypeNo.eet_Ex05 && stateActMv == Konst._K.enActMv.eam_bakuma) {
					twoHandLongAttack_f = true;
				}
				if(twoHandLongAttack_f == false) {
					//初期化
					personRefDt[personNo].dashJump_f = false;
				}
				switch(input) {
					//弱パンチ入力
					case 1:
					//アイテム所持
					if(localPossessing_f == true) {
						//溜め続けないアイテム
						if(itemDefH_f == false) {
							itemThrowWait_f = true;
						} else {
							int itemTypeNo = personRefDt[personNo].possessingItemSNo;
							sndObj.SetSEItem(itemRefDt[itemTypeNo].itemTypeNo, Konst._K.enItemSESet.eis_swing);
						}
						stateActMv = itemDefActMv;
					} else {
						// Empty-handed, IsAtkPunchB chooses between the two punches. A groggy
						// enemy replaces the punch with finA. Otherwise a free item in reach is
						// taken instead: it is bound to this person, marked Possessed and lifted,
						// and the enemy crouches from frame 0.
						if(IsAtkPunchB(personNo) == true) {
							stateActMv = Konst._K.enActMv.eam_punchB;
						} else {
							stateActMv = Konst._K.enActMv.eam_punchA;
						}
						//自キャラがGroggyしているとき、逆鱗技の敵
						if(enemyGroggy_local_f == true){
							stateActMv = Konst._K.enActMv.eam_finA;

						//触れているアイテムがあり、それを拾えていない、自分の保持アイテムがないなら、アイテムを拾える
						} else if(possessable_f == true && personRefDt[personNo].possessingItemSNo < 0){
							SetPossessorStateDt(itemNoPossa, personNo, stateActMv, 0);
							SetItemState(itemNoPossa, Konst._K.enItemState.eis_Possessed);
							SetLiftDtLItems(itemNoPossa, false);
							stateActMv = Konst._K.enActMv.eam_crouch;
							animIndex = 0;
							animeFr_c = 0;
						}
					}
					break;
					//強パンチ入力
					case 2:
					//アイテム所持
					if(localPossessing_f == true && itemDefActMv != Konst._K.enActMv.eam_itmDefV) {
						itemThrowWait_f = true;
						stateActMv = itemDefActMv;
					} else {
						//自キャラがGroggyしているとき、逆鱗技の敵
						if(enemyGroggy_local_f == true){
							stateActMv = Konst._K.enActMv.eam_finB;
						} else {
							stateActMv = Konst._K.enActMv.eam_kick;
						}
					}
					break;
					//弱キック入力
					case 3:
					// Input 3 starts a jump for enemies with charDebug_f and a jump kick for
					// others, but only from idle or walking; from a cancelled punch or kick, or
					// from carrying, the move stays. The sound still plays unless Abo is in jkick.
					if(
						stateActMv == Konst._K.enActMv.eam_normal || 
						stateActMv == Konst._K.enActMv.eam_walk) {
						if(charDebug_f == true) {
							stateActMv = Konst._K.enActMv.eam_jump;
						} else {
							stateActMv = Konst._K.enActMv.eam_jkick;
						}
					}
					//デバッグ用　スーパーアボボを除いて占有音源
					if(	charDebugType == Konst._K.enEnemyTypeNo.eet_Abo && 
						stateActMv == Konst._K.enActMv.eam_jkick) {
					} else {
						sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0, false);
					}
					break;
					//強キック入力
					case 4:
					// Codes 4 to 6 give elbow, sobut and headbutt only with empty hands.
					if(localPossessing_f == false) {
						stateActMv = Konst._K.enActMv.eam_elbow;
					}
					break;
					//強パンチ入力
					case 5:
					if(localPossessing_f == false) {
						stateActMv = Konst._K.enActMv.eam_sobut;
					}
					break;
					//蘇洋槍入力
					case 6:
					if(localPossessing_f == false) {
						stateActMv = Konst._K.enActMv.eam_headbutt;
					}
					break;
					//昇竜入力
					case 7:
					// Code 7 gives spinhead only from idle or walking.
					if(stateActMv == Konst._K.enActMv.eam_normal || stateActMv == Konst._K.enActMv.eam_walk) {
						stateActMv = Konst._K.enActMv.eam_spinhead;
					}
					break;
				//--------------------------------------　通常状態キャンセル方向同時入力技	--------------------------------------
				default:
					// Code 0 and any unlisted code land here, so a direction alone can start a
					// front grab: idle or walking, empty-handed, and a grasp approach for
					// non-debug enemies or any enemy with charDebug_f. IsFinAtkFromGroggingEnemy
					// scans the grab box and returns the target through PreyNo_Local. If this type
					// grabs from the front, preyNo and predatorNo link the two persons both ways
					// before graspPr starts.
					if(dirX != 0) {
						if(	stateActMv == Konst._K.enActMv.eam_normal ||
							stateActMv == Konst._K.enActMv.eam_walk) {
							if(personRefDt[personNo].possessingItemSNo < 0) {
								//掴みアプローチが設定されているとき、またはデバッグキャラのとき、このトリガー処理を走らせる
								if((charDebug_f == false && graspApproach_f == true) || charDebug_f == true) {
									int PreyNo_Local = 0;
									if(IsFinAtkFromGroggingEnemy(personNo, posNowX, personAreaX3, personAreaZ1, personAreaWidth2, personAreaWidth, scaleX, Konst._K.enGraspDir.egd_grpFt, ref PreyNo_Local) == true){
										if(IsGraspingFrontEnemy(charDebugType) == true) {
											personRefDt[personNo].preyNo = PreyNo_Local;
											personRefDt[PreyNo_Local].predatorNo = personNo;
											stateActMv = Konst._K.enActMv.eam_graspPr;
											SetGrasperAtkDt(personNo, stateActMv, 0);
										}
									}
								}
							}
						}
					}
					break;
				}

				//ステートの変化があった場合、状態をリセットする
				if(actMvPast != stateActMv) {
					animeFr_c = 0;
					animIndex = 0;
				}
			//-------------------------------------- 空中状態ここから	 --------------------------------------
			} else if(stateActMv == Konst._K.enActMv.eam_jump) {
				// In the air, input 1 or 2 turns the jump into a jump kick; Abo plays no sound for
				// it.
				switch(input) {
					//キックで跳び蹴り
					case 2:
					case 1:
					stateActMv = Konst._K.enActMv.eam_jkick;
					//デバッグ用	スーパーアボボを除いて占有音源
					if(charDebugType != Konst._K.enEnemyTypeNo.eet_Abo) {
						sndObj.SetSEEnemyAtk(charDebugType, Konst._K.enActMv.eam_jkick, 0, false);
					}
					break;
				}
			//-------------------------------------- 屈み状態ここから	 --------------------------------------
			} else if(stateActMv == Konst._K.enActMv.eam_crouch) {
				//アイテム所持時はニュートラル入力させない
				if( localPossessing_f == false) {
					//弱キックで天殺
					if(input == 1) {
						stateActMv = Konst._K.enActMv.eam_tensatu;
					}
					//前＋攻撃で前進攻撃、強パンチ
					if(IsEnemyInputCrouching(charDebugType, input, 2) == true) {
						stateActMv = Konst._K.enActMv.eam_bakuma;
					}
					//キャラ毎の技
					if(personRefDt[personNo].personTypeNo == Konst._K.enPersonTypeNo.ept_Enm && IsEnemyInputCrouching(charDebugType, input, 3) == true) {
						stateActMv = Konst._K.enActMv.eam_ryubi;
					}
					//ステートの変化があった場合、状態をリセットする
					if(actMvPast != stateActMv) {
						animeFr_c = 0;
						animIndex = 0;
					}
				}
			//-------------------------------------- 技状態ここから	 --------------------------------------
			}else if(stateActMv == Konst._K.enActMv.eam_headbutt){
				// During a headbutt, Ex05 can chain while animation index is 4 or lower. Input 1
				// jumps to index 5 of the same move and adds the elbow sound, input 2 jumps to
				// index 9, and input 3 starts bakuma at index 0 with dashJump_f set.
				if(charDebugType == Konst._K.enEnemyTypeNo.eet_Ex05 && animIndex <= 4){
					switch(input){
						case 1: 
						SetAnimeDtForRanzouDashAttack(ref animeFr_c, ref stateActMv, ref animIndex, stateActMv, 5);
						sndObj.SetSEEnemyAtk(Konst._K.enEnemyTypeNo.eet_Ex05,Konst._K.enActMv.eam_elbow,0,false);
						break;
						case 2: 
						SetAnimeDtForRanzouDashAttack(ref animeFr_c, ref stateActMv, ref animIndex, stateActMv, 9);
						break;
						case 3: 
						personRefDt[personNo].dashJump_f = true;
						SetAnimeDtForRanzouDashAttack(ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_bakuma, 0);
						break;
					}
				}
				// Enemies with charDebug_f then get follow-ups by type on top of any Ex05 change.
				// Ayu and Chi get elbow on 1 and jump on 2, and Ayu also gets ryubi on 4 or 9;
				// Ex03 gets none.
				if(charDebug_f == true) {
					if(charDebugType == Konst._K.enEnemyTypeNo.eet_Ex03) {
					} else if(charDebugType == Konst._K.enEnemyTypeNo.eet_Ayu || charDebugType == Konst._K.enEnemyTypeNo.eet_Chi) {
						if(input == 1) {
							stateActMv = Konst._K.enActMv.eam_elbow;
						}
						if(input == 2) {
							stateActMv = Konst._K.enActMv.eam_jump;
						}
						if(input == 4 || input == 9) {
							if(charDebugType == Konst._K.enEnemyTypeNo.eet_Ayu) {
								stateActMv = Konst._K.enActMv.eam_ryubi;
							}
						}
					}
					switch(charDebugType){
						case Konst._K.enEnemyTypeNo.eet_Wil:
						case Konst._K.enEnemyTypeNo.eet_Mas:
						// Wil and Mas set dashJump_f on every call in this state, even without
						// input, then chain tensatu, bakuma or a jump with its sound on inputs 1
						// to 3.
						personRefDt[personNo].dashJump_f = true;
						switch(input){
							case 1: 
							SetAnimeDtForDashAttack(charDebugType, ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_tensatu, 0);
							break;
							case 2: 
							SetAnimeDtForDashAttack(charDebugType, ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_bakuma, 0);
							break;
							case 3: 
							SetAnimeDtForDashAttack(charDebugType, ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_jump, 0);
							sndObj.SetSEEnemyAtk(charDebugType, Konst._K.enActMv.eam_jump, 0, false);
							break;
						}
						break;
						case Konst._K.enEnemyTypeNo.eet_Row:
						// Row also sets dashJump_f on every call and jumps with the jump sound on
						// any of inputs 1 to 3.
						personRefDt[personNo].dashJump_f = true;
						switch(input){
							case 1: 
							SetAnimeDtForDashAttack(charDebugType, ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_jump, 0);
							sndObj.SetSEEnemyAtk(charDebugType, Konst._K.enActMv.eam_jump, 0, false);
							break;
							case 2: 
							SetAnimeDtForDashAttack(charDebugType, ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_jump, 0);
							sndObj.SetSEEnemyAtk(charDebugType, Konst._K.enActMv.eam_jump, 0, false);
							break;
							case 3: 
							SetAnimeDtForDashAttack(charDebugType, ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_jump, 0);
							sndObj.SetSEEnemyAtk(charDebugType, Konst._K.enActMv.eam_jump, 0, false);
							break;
						}
						break;
					}
				}else if(charDebugType == Konst._K.enEnemyTypeNo.eet_Ayu || charDebugType == Konst._K.enEnemyTypeNo.eet_Chi) {
					// Without charDebug_f, Ayu and Chi keep only the elbow and ryubi follow-ups,
					// with no jump on input 2.
					if(input == 1) {
						stateActMv = Konst._K.enActMv.eam_elbow;
					}
					if(input == 4 || input == 9) {
						if(charDebugType == Konst._K.enEnemyTypeNo.eet_Ayu) {
							stateActMv = Konst._K.enActMv.eam_ryubi;
						}
					}
				}
			//-------------------------------------- 掴み状態ここから	 --------------------------------------
			} else if(stateActMv == Konst._K.enActMv.eam_grasp) {
				//投げキャラの敵キャラ掴み成功
				if(input > 0 || charDebug_f == true){
					stateActMv = Konst._K.enActMv.eam_grpThrow;
					if(charDebugType != Konst._K.enEnemyTypeNo.eet_Bru) {
						sndObj.SetSEEnemyAtk(charDebugType, Konst._K.enActMv.eam_grasp, 0, false);
					}
					//ブルズは別
					if(charDebugType == Konst._K.enEnemyTypeNo.eet_Bru) {
						stateActMv = Konst._K.enActMv.eam_grpAtkB;
					}
				}
				//掴み状態を更新
				if(stateActMv != Konst._K.enActMv.eam_grasp) {
					SetGrasperAtkDt(personNo, stateActMv, 0);
				}
			//-------------------------------------- 掴みプレー状態ここから	 --------------------------------------
			} else if(stateActMv == Konst._K.enActMv.eam_graspPr) {
				//掴み準備状態から掴み状態に遷移する
				stateActMv = Konst._K.enActMv.eam_grasp;
			//-------------------------------------- 打撃系状態ここから	 --------------------------------------
			} else if(charDebugType == Konst._K.enEnemyTypeNo.eet_Abo && animIndex <= 4){
				// This Abo test runs before the elbow branch, so Abo's elbow at index 4 or lower
				// is handled only here. Inputs 1 and 2 jump to index 5 or 6 of the same move, and
				// other codes start a new move at index 0; input 3 gives ryubi with charDebug_f
				// and jkick otherwise. The helper plays no sound, so only input 1 plays one here.
				if(stateActMv == Konst._K.enActMv.eam_elbow || stateActMv == Konst._K.enActMv.eam_sobut) {
					switch(input){
						case 1: 
						sndObj.SetSEEnemyAtk(Konst._K.enEnemyTypeNo.eet_Abo,Konst._K.enActMv.eam_grasp,0,true);
						SetAnimeDtForAboboDashAttack(ref animeFr_c, ref stateActMv, ref animIndex, stateActMv, 5);
						break;
						case 2: 
						SetAnimeDtForAboboDashAttack(ref animeFr_c, ref stateActMv, ref animIndex, stateActMv, 6);
						break;
						case 3: 
						if(charDebug_f == true) {
							SetAnimeDtForAboboDashAttack(ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_ryubi, 0);
						} else {
							SetAnimeDtForAboboDashAttack(ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_jkick, 0);
						}
						break;
						case 6:
						SetAnimeDtForAboboDashAttack(ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_headbutt, 0);
						break;
						case 7: 
						SetAnimeDtForAboboDashAttack(ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_tensatu, 0);
						break;
						case 8: 
						SetAnimeDtForAboboDashAttack(ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_bakuma, 0);
						break;
						case 9: 
						SetAnimeDtForAboboDashAttack(ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_ryubi, 0);
						break;
						case 10:
						SetAnimeDtForAboboDashAttack(ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_headbutt, 0);
						break;
					}
				}
			} else if(stateActMv == Konst._K.enActMv.eam_elbow) {
				// Cod chains from elbow: headbutt on 1, ryubi on 2, and on 3 a jump with its sound
				// and dashJump_f set.
				if(charDebugType == Konst._K.enEnemyTypeNo.eet_Cod) {
					switch(input){
						case 1: 
						SetAnimeDtForDashAttack(charDebugType, ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_headbutt, 0);
						break;
						case 2: 
						SetAnimeDtForDashAttack(charDebugType, ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_ryubi, 0);
						break;
						case 3: 
						SetAnimeDtForDashAttack(charDebugType, ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_jump, 0);
						sndObj.SetSEEnemyAtk(charDebugType, Konst._K.enActMv.eam_jump, 0, false);
						personRefDt[personNo].dashJump_f = true;
						break;
					}
				}
				if(charDebugType == Konst._K.enEnemyTypeNo.eet_Chi || charDebugType == Konst._K.enEnemyTypeNo.eet_Ayu) {
					if(input == 1 || input == 2) {
						stateActMv = Konst._K.enActMv.eam_jump;
					}
				}
						
			//--------------------- 天殺と森羅殺 ---------------------
			} else if(stateActMv == Konst._K.enActMv.eam_tensatu || stateActMv == Konst._K.enActMv.eam_bakuma) {
				// Ex05 in tensatu or bakuma up to index 7 goes to bakuma index 8 on input 2, which
				// skips ahead when it is already in bakuma.
				if(charDebugType == Konst._K.enEnemyTypeNo.eet_Ex05 && animIndex <= 7){
					switch(input){
						case 2: 
						SetAnimeDtForDashAttack(charDebugType, ref animeFr_c, ref stateActMv, ref animIndex, Konst._K.enActMv.eam_bakuma, 8);
						break;
					}
				}
			}
			break;
		}
	}


	//=========================================================================================
	/// <summary>
	/// ダッシュ攻撃<para />
	/// 次の攻撃状態とアニメーション位置をセットし、効果音を鳴らす。<para />
	/// </summary>
	//=========================================================================================
	void SetAnimeDtForDashAttack(Konst._K.enEnemyTypeNo enemyType,ref int animeFr_c, ref Konst._K.enActMv stateActMv, ref int animeIndex, Konst._K.enActMv nextStateActMv, int nextAnimeIndex) {
		// Starts the next move at nextAnimeIndex, frame 0, without the caller's actMvPast reset.
		// It then plays the grasp-slot sound for enemyType, keyed by the new index with the last
		// flag true.
		animeFr_c = 0;
		stateActMv = nextStateActMv;
		animeIndex = nextAnimeIndex;
		sndObj.SetSEEnemyAtk(enemyType, Konst._K.enActMv.eam_grasp, animeIndex, true);
	}
	/// <summary>
	/// Same reset as SetAnimeDtForDashAttack, but the sound is always played for Ex05.
	/// </summary>
	void SetAnimeDtForRanzouDashAttack(ref int animeFr_c, ref Konst._K.enActMv stateActMv, ref int animeIndex, Konst._K.enActMv nerxtStateActMv, int nextAnimeIndex) {
		animeFr_c = 0;
		stateActMv = nerxtStateActMv;
		animeIndex = nextAnimeIndex;
		sndObj.SetSEEnemyAtk(Konst._K.enEnemyTypeNo.eet_Ex05, Konst._K.enActMv.eam_grasp, animeIndex, true);
	}
	/// <summary>
	/// Same reset with no sound; callers play Abo's sound themselves where needed.
	/// </summary>
	void SetAnimeDtForAboboDashAttack(ref int animeFr_c, ref Konst._K.enActMv stateActMv, ref int animeIndex, Konst._K.enActMv nerxtStateActMv, int nextAnimeIndex) {
		animeFr_c = 0;
		stateActMv = nerxtStateActMv;
		animeIndex = nextAnimeIndex;
	}



	//エネミーの入力状態がしゃがみ状態かどうか
	bool IsEnemyInputCrouching(Konst._K.enEnemyTypeNo enemyType, float input, int inputNo)
	{
		// Returns true only when input equals inputNo and this type's group accepts that inputNo.
		// Jef to Kod accept 2 and 4, Wil to Ayu accept 2, 3 and 4, and Cod to Ex07 accept 2 and 3;
		// unlisted types always get false. For example, input 3 with inputNo 3 is true for Wil and
		// false for Jef.
		bool inputCrouch_f = false;
		switch(enemyType)
		{
			case Konst._K.enEnemyTypeNo.eet_Jef:
			case Konst._K.enEnemyTypeNo.eet_Bru:
			case Konst._K.enEnemyTypeNo.eet_Chi:
			case Konst._K.enEnemyTypeNo.eet_Mas:
			case Konst._K.enEnemyTypeNo.eet_Cas:
			case Konst._K.enEnemyTypeNo.eet_Sha:
			case Konst._K.enEnemyTypeNo.eet_Ash:
			case Konst._K.enEnemyTypeNo.eet_Yam:
			case Konst._K.enEnemyTypeNo.eet_Soe:
			case Konst._K.enEnemyTypeNo.eet_Kod:
			
			if(inputNo == 2 && inputNo == input)
			{
				inputCrouch_f = true;
			}
			if(inputNo == 4 && inputNo == input)
			{
				inputCrouch_f = true;
			}

			break;
			case Konst._K.enEnemyTypeNo.eet_Wil:
			case Konst._K.enEnemyTypeNo.eet_Row:
			case Konst._K.enEnemyTypeNo.eet_Lin:
			case Konst._K.enEnemyTypeNo.eet_LinM:
			case Konst._K.enEnemyTypeNo.eet_Abo:
			case Konst._K.enEnemyTypeNo.eet_Ayu:
			if(inputNo == 2 && inputNo == input)
			{
				inputCrouch_f = true;
			}
			if(inputNo == 3 && inputNo == input)
			{
				inputCrouch_f = true;
			}
			if(inputNo == 4 && inputNo == input)
			{
				inputCrouch_f = true;
			}

			break;
			case Konst._K.enEnemyTypeNo.eet_Cod:
			case Konst._K.enEnemyTypeNo.eet_Jak:
			case Konst._K.enEnemyTypeNo.eet_Ex03:
			case Konst._K.enEnemyTypeNo.eet_Ex04:
			case Konst._K.enEnemyTypeNo.eet_Ex05:
			case Konst._K.enEnemyTypeNo.eet_Ex06:
			case Konst._K.enEnemyTypeNo.eet_Ex07:
			if(inputNo == 2 && inputNo == input)
			{
				inputCrouch_f = true;
			}
			if(inputNo == 3 && inputNo == input)
			{
				inputCrouch_f = true;
			}

			break;
		}

		return inputCrouch_f;
	}

	//アイテムの種類によって構え状態を設定する
	Konst._K.enActMv SetItemAtFromItemTypeNo(Konst._K.enItemName itemTypeNo)
	{
		// Item type numbers map by range: 14 and up, and 10 to 13, give itmDefL; 7 to 9 give
		// itmDefH; anything below 7, including negative values, keeps itmDefV. For example, type 8
		// returns itmDefH.
		Konst._K.enActMv itemDefActMv = Konst._K.enActMv.eam_itmDefV;
		int itemTypeNoInt = (int)itemTypeNo;
		//ヘビーアイテムは大きい構え
		if(itemTypeNoInt >= 14){
			itemDefActMv = Konst._K.enActMv.eam_itmDefL;

		//ミディアムアイテムも大きい構え
		} else if(itemTypeNoInt >= 10){
			itemDefActMv = Konst._K.enActMv.eam_itmDefL;

		//チェインは小さい構え
		} else if(itemTypeNoInt >= 7){
			itemDefActMv = Konst._K.enActMv.eam_itmDefH;
		}
		return itemDefActMv;
	}
}
