/*
 * Works out each enemy type's per-update movement and special moves for RefereeObj. Four switch
 * methods (D, ChA, ChB, ChC) each send an enemy type to one of four kinds of handling:
 * SetGroundOrbit (a horizontal step plus FallDown while airborne), one of the two SetPalabOrbit
 * overloads, jump physics written inline, or spawning a concealed-item prefab. All of them change
 * the caller's movement state through ref parameters (stateActMv, jumpVy, posAddJumpX, height).
 * They also share the per-person flags in personRefDt, along with updateTimeDelta and
 * updateTime_f. Item throws follow an arm-then-fire order: beforeThrowConcealItem_f is set at an
 * early animation index, the item spawns on one exact index/frame, and the flag is then cleared so
 * each attack cycle spawns at most one item.
 */
using UnityEngine;


public partial class RefereeObj : MonoBehaviour {
	//----------------------------------------------------------------------
	//キャラクター行動制御

	//敵の移動データ入力
	private void SetMvDataEnmInputD(Konst._K.enEnemyTypeNo enemyType, Konst._K.enActMv stateActMvPast, float floorHeight, int animeFr_c,
									ref Konst._K.enActMv stateActMv, ref float height, ref float jumpVy, ref float posAddJumpX, ref float playerDir, int animeIndex, 
									float posX, float posY, float posZ, int personNo) {
		// The switch has no default, so any enemy type not listed here (eet_Ex06, for example)
		// leaves every ref value exactly as the caller passed it.
		switch(enemyType) {
			case Konst._K.enEnemyTypeNo.eet_Row:
			case Konst._K.enEnemyTypeNo.eet_Mas:
				SetGroundOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp1, ref stateActMv, ref jumpVy, 
										ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_Wil:
				SetGroundOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp2, ref stateActMv, ref jumpVy, 
										ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_Yam:
				SetGroundOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp5, ref stateActMv, ref jumpVy, 
										ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_Jef://ジェフ
				// Jef only moves while animeIndex is above 0. At index 0 the call changes nothing.
				if(animeIndex > 0) {//ペンギンアニメ時の処理
					SetGroundOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp1, ref stateActMv, ref jumpVy, 
								ref posAddJumpX, ref height, floorHeight, playerDir);
				}
			break;
			case Konst._K.enEnemyTypeNo.eet_Cas:
			case Konst._K.enEnemyTypeNo.eet_Sha:
			case Konst._K.enEnemyTypeNo.eet_Ex04://世界遺産ローランドの敵キャラ
				// The short SetPalabOrbit overload is used here, so the three trailing integers go
				// through as 0.
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp2, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_Kod:
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp4, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 1, animeIndex, animeFr_c);
			break;
			case Konst._K.enEnemyTypeNo.eet_Bru:
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp2, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 1, animeIndex, animeFr_c);
			break;
			case Konst._K.enEnemyTypeNo.eet_Chi:
				// Chi runs its own jump physics. On the first call after a state change, it sets
				// the launch velocity and the horizontal step from the Jmp1 constants, each scaled
				// by 5 like every jump constant in this file.
				if(stateActMvPast != stateActMv) {
					jumpVy = GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpVy)*5;
					posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpVx)*updateTimeDelta*5;
				}
				else if(height <= floorHeight && updateTime_f) {
					height = floorHeight;
					jumpVy = 0.0f;
					stateActMv = Konst._K.enActMv.eam_crouch;
				}
				else if(personRefDt[personNo].hitAction_f) {//ヒットアクション演出
					stateActMv = Konst._K.enActMv.eam_elbow;
					SetMvDataEnmInputAJ(enemyType, stateActMvPast, floorHeight, animeFr_c, 
								animeIndex, ref stateActMv, ref height, ref jumpVy, 
								ref posAddJumpX, ref playerDir, personNo, posX, posY, posZ);
					SetClearHitActionFlags(personNo);
				}
				else {
					// In the air, gravity is taken off vy on every call. For example, with JmpGv 2
					// and updateTimeDelta 0.02, vy falls by 2*0.02*5 = 0.2 per call. The
					// horizontal step is worked out again each time from the current playerDir.
					jumpVy -= GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpGv)*updateTimeDelta*5;
					posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpVx)*updateTimeDelta*5;		
				}
			break;
			case Konst._K.enEnemyTypeNo.eet_Ayu:
				// animeFr_c and animeIndex are value parameters. Zeroing them only affects the
				// SetMvDataEnmInputAJ call further down in this same call. Arming the flag here
				// means one smoke item per entry into the state.
				if(stateActMvPast != stateActMv) {
					animeFr_c = 0;
					animeIndex = 0;
					SetClearHitActionFlags(personNo);
					personRefDt[personNo].beforeThrowConcealItem_f = true;
				}
				else if(animeFr_c >= 0 && animeIndex == 1 && 
								personRefDt[personNo].beforeThrowConcealItem_f && updateTime_f) {
					GameObject itemPre = (GameObject)Resources.Load("Prefabs/items_concealed/Item19_C_Smoke");
					// The position is changed to map-cell indices, 40 units per cell, with
					// ChangeDotScale. Rows are counted from the far end: with mapChipMax_Z 10, row
					// 2 reads stageMapDt row 7.
					int mapColIndex = Mathf.FloorToInt(ChangeDotScale(posX) / 40.0f);
					int mapRowIndex = Mathf.FloorToInt(ChangeDotScale(posZ) / 40.0f);
					int stageMapIndex_z = stgMng.mapChipMax_Z - 1 - mapRowIndex;
					// The bounds check stops stageMapDt from being indexed out of range when the
					// enemy stands outside the map.
					if(mapColIndex >= 0 && mapColIndex < stgMng.mapChipMax_X && 
						stageMapIndex_z >= 0 && stageMapIndex_z < stgMng.mapChipMax_Z) {
						if(stgMng.stageMapDt[stageMapIndex_z, mapColIndex].beam_f) {//床が梁床
							// On a beam floor, raw posZ is snapped down to a multiple of 40. For
							// example, 95 gives floor(2.375)*40 = 80.
							posZ = Mathf.FloorToInt(posZ / 40.0f)*40.0f;
						}
					}

					// The item's Y comes from the current jump height divided by 5, not from posY.
					Vector3 itemPos = new Vector3(posX, height / 5.0f, posZ);
					// Direction is reduced to ±1. A playerDir of exactly 0 counts as +1.
					float itemDir = 1.0f;
					if(playerDir < 0.0f) {
						itemDir = -1.0f;
					}
					// possessorNo is assigned before Create is called.
					GameObject itemObj = (GameObject)Instantiate(itemPre, itemPos, Quaternion.identity);
					itemObj.GetComponent<Base02Item>().possessorNo = personNo;
					itemObj.GetComponent<Base02Item>().Create(itemDir);

					personRefDt[personNo].beforeThrowConcealItem_f = false;
				}
				// This check is separate from the if/else chain above. It runs on every call,
				// including the entry call and the smoke call. Unlike Chi, it sets hitActionNext_f
				// rather than calling SetClearHitActionFlags.
				if(personRefDt[personNo].hitAction_f) {//ヒットアクション演出
					stateActMv = Konst._K.enActMv.eam_elbow;
					SetMvDataEnmInputAJ(enemyType, stateActMvPast, floorHeight, animeFr_c, 
								animeIndex, ref stateActMv, ref height, ref jumpVy, 
								ref posAddJumpX, ref playerDir, personNo, posX, posY, posZ);
					personRefDt[personNo].hitAction_f = false;
					personRefDt[personNo].hitActionNext_f = true;
				}
			break;

			case Konst._K.enEnemyTypeNo.eet_Ex03:
				// At animation index 0, Ex03's aura throw is armed again for the coming cycle.
				if(animeIndex == 0) {
					personRefDt[personNo].beforeThrowConcealItem_f = true;
				}
				// The aura fires once, only on frame 0 of animation index 7, and only when kDt
				// allows a concealed-item throw and this is an update tick.
				if(animeFr_c == 0 && animeIndex == 7 && 
					kDt.IsThrowConcealItem(personNo, false) && updateTime_f && 
					personRefDt[personNo].beforeThrowConcealItem_f) {

					GameObject itemPre = (GameObject)Resources.Load("Prefabs/items_concealed/Item25_C_Aura");

					float dir = 1.0f;
					if(playerDir < 0.0f) {
						dir = -1.0f;
					}
					// The spawn is 20*5 = 100 units in front of the enemy and 8 above posY/5. For
					// example, posX 300 facing left gives X 200.
					Vector3 itemPos = new Vector3(posX + 20 * dir * 5.0f, posY / 5.0f + 8, posZ);
					GameObject itemObj = (GameObject)Instantiate(itemPre, itemPos, Quaternion.identity);
					itemObj.GetComponent<Base02Item>().possessorNo = personNo;
					itemObj.GetComponent<Base02Item>().Create(dir);

					personRefDt[personNo].beforeThrowConcealItem_f = false;
				}
			break;

			case Konst._K.enEnemyTypeNo.eet_Ex05://世界遺産ローランドの敵キャラ
				Konst._K.enEnmJumpType jType =  Konst._K.enEnmJumpType.ejt_Jmp4;
				SetGroundOrbit(personNo, enemyType, jType, ref stateActMv, ref jumpVy, 
							ref posAddJumpX, ref height, floorHeight, playerDir);
			break;

			case Konst._K.enEnemyTypeNo.eet_Ex07:
				//世界遺産の未来ロランド
				if(animeIndex == 0) {
					personRefDt[personNo].beforeThrowConcealItem_f = true;
				}
				if(animeFr_c == 0 && animeIndex == 5 && 
					kDt.IsThrowConcealItem(personNo, false) && updateTime_f && 
					personRefDt[personNo].beforeThrowConcealItem_f) {

					GameObject itemPre = (GameObject)Resources.Load("Prefabs/items_concealed/Item25_C_Aura");

					float dir = 1.0f;
					if(playerDir < 0.0f) {
						dir = -1.0f;
					}
					Vector3 itemPos = new Vector3(posX + 20 * dir * 5.0f, posY / 5.0f + 20, posZ);
					GameObject itemObj = (GameObject)Instantiate(itemPre, itemPos, Quaternion.identity);
					itemObj.GetComponent<Base02Item>().possessorNo = personNo;
					itemObj.GetComponent<Base02Item>().Create(dir);
					personRefDt[personNo].beforeThrowConcealItem_f = false;
				}
			break;

			case Konst._K.enEnemyTypeNo.eet_Cod:
				//世界遺産コッド
				SetConcealedItem(Konst._K.enItemName.ein_C_Knife, personNo, animeIndex, animeFr_c, 2, 0, 
							playerDir, posX, posY, posZ);
			break;

			case Konst._K.enEnemyTypeNo.eet_Lin://リン
			case Konst._K.enEnemyTypeNo.eet_LinM://マリン
			case Konst._K.enEnemyTypeNo.eet_Abo://アボカド
			case Konst._K.enEnemyTypeNo.eet_Jak://ジャック
			case Konst._K.enEnemyTypeNo.eet_Ash://エクサビークル
			case Konst._K.enEnemyTypeNo.eet_Soe://ソエース
				// These types are listed so that they clearly do nothing in this method.
				break;
		}
	}

	//--------------------

	//敵の移動データ入力
	private void SetMvDataEnmInputChA(Konst._K.enEnemyTypeNo enemyType, Konst._K.enActMv stateActMvPast, float floorHeight, int animeFr_c, int animeIndex, 
										ref Konst._K.enActMv stateActMv, ref float height, ref float jumpVy, ref float posAddJumpX, 
										ref float playerDir, int personNo) {
		// Unlike SetMvDataEnmInputD, this switch ends in a default that forces crouch, so every
		// unlisted enemy type crouches.
		switch(enemyType) {
			case Konst._K.enEnemyTypeNo.eet_Wil:
				// Wil's horizontal step is first set from Jmp1. During a dash jump it is
				// overwritten with the Jmp2 value.
				posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpVx)*updateTimeDelta*5;
				if(personRefDt[personNo].dashJump_f) {
					posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp2, Konst._K.enEnmJumpConst.ejc_JmpVx)*updateTimeDelta*5;
				}
				// This is the same pattern as SetGroundOrbit, written inline. FallDown is called
				// only while above the floor.
				if(height > floorHeight) {
					FallDown(enemyType, ref stateActMv, ref jumpVy, personNo);
				}
			break;
			case Konst._K.enEnemyTypeNo.eet_Row:
			break;
			case Konst._K.enEnemyTypeNo.eet_Lin:
				// Lin does the same as SetGroundOrbit, using the Jmp4 horizontal constant.
				posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp4, Konst._K.enEnmJumpConst.ejc_JmpVx)*updateTimeDelta*5;
				if(height > floorHeight) {
					FallDown(enemyType, ref stateActMv, ref jumpVy, personNo);
				}
			break;
			case Konst._K.enEnemyTypeNo.eet_LinM:
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp2, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_Jef://ジェフ
				posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp3, Konst._K.enEnmJumpConst.ejc_JmpVx)*updateTimeDelta*5;
				if(height > floorHeight) {
					FallDown(enemyType, ref stateActMv, ref jumpVy, personNo);
				}
			break;
			case Konst._K.enEnemyTypeNo.eet_Bru:
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp3, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_Chi:
				posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp4, Konst._K.enEnmJumpConst.ejc_JmpVx)*updateTimeDelta*5;
				if(height > floorHeight) {
					FallDown(enemyType, ref stateActMv, ref jumpVy, personNo);
				}
			break;
			case Konst._K.enEnemyTypeNo.eet_Mas:
				// SetPalabOrbit may set its own state, but the next line overwrites it with
				// eam_jump, so the enemy attack sound always plays for the jump state.
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp5, ref stateActMv, stateActMvPast, 
						ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
				//↑より
				stateActMv = Konst._K.enActMv.eam_jump;
				sndObj.SetSEEnemyAtk(enemyType, stateActMv, 0, false);
			break;
			case Konst._K.enEnemyTypeNo.eet_Cod:
				// Cod gets the same treatment as Mas: a Jmp3 arc, then a forced eam_jump state and
				// the attack sound.
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp3, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
				//↑より
				stateActMv = Konst._K.enActMv.eam_jump;
				sndObj.SetSEEnemyAtk(enemyType, stateActMv, 0, false);
			break;
			case Konst._K.enEnemyTypeNo.eet_Jak://ジャック
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp1, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_Cas://キャスパル
			case Konst._K.enEnemyTypeNo.eet_Sha:
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp4, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_Ash://エクサビークル
			break;
			case Konst._K.enEnemyTypeNo.eet_Soe://ソエース
			break;
			case Konst._K.enEnemyTypeNo.eet_Yam:
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp3, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_Kod:
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp5, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 0, animeIndex, animeFr_c);
			break;
			case Konst._K.enEnemyTypeNo.eet_Ex03://世界遺産のバルベス
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex07://世界遺産の未来ロランド
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp1, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 1, animeIndex, animeFr_c);
			break;
			case Konst._K.enEnemyTypeNo.eet_Ex05://世界遺産のローランド
			case Konst._K.enEnemyTypeNo.eet_Ex06://世界遺産のローランド
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp2, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 1, animeIndex, animeFr_c);
			break;
			case Konst._K.enEnemyTypeNo.eet_Ex04:
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp3, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 1, animeIndex, animeFr_c);
			break;
			default:
				//フェールセーフ（ここには来ないはず）
				stateActMv = Konst._K.enActMv.eam_crouch;
				break;
		}
	}

	//--------------------

	//敵の移動データ入力
	private void SetMvDataEnmInputChB(Konst._K.enEnemyTypeNo enemyType, Konst._K.enActMv stateActMvPast, float floorHeight, int animeFr_c, int animeIndex, 
										ref Konst._K.enActMv stateActMv, ref float height, ref float jumpVy, ref float posAddJumpX, 
										ref float playerDir, int personNo) {
		// Row, Chi and Ex07 have empty cases here, so their values stay as passed in. Only types
		// missing from the switch fall to the crouch default.
		switch(enemyType) {
			case Konst._K.enEnemyTypeNo.eet_Row://ボス（ロウ）
				break;
			case Konst._K.enEnemyTypeNo.eet_Chi:
				break;
			case Konst._K.enEnemyTypeNo.eet_Ayu:
				// Ayu is the only caller in this file that uses the ejt_JmpN jump data.
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_JmpN, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_Yam:
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp4, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_LinM:
				// LinM moves horizontally with Jmp4 data and falls only while airborne. It does
				// not use SetPalabOrbit in this method.
				posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp4, Konst._K.enEnmJumpConst.ejc_JmpVx)*updateTimeDelta*5;
				if(height > floorHeight) {
					FallDown(enemyType, ref stateActMv, ref jumpVy, personNo);
				}
			break;
			case Konst._K.enEnemyTypeNo.eet_Jef:
				posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp2, Konst._K.enEnmJumpConst.ejc_JmpVx)*updateTimeDelta*5;
				if(height > floorHeight) {
					FallDown(enemyType, ref stateActMv, ref jumpVy, personNo);
				}
			break;
			case Konst._K.enEnemyTypeNo.eet_Cod:
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp2, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 1, animeIndex, animeFr_c);
			break;
			case Konst._K.enEnemyTypeNo.eet_Cas://キャスパル
			case Konst._K.enEnemyTypeNo.eet_Sha:
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp2, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_Jak://ジャック
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp4, ref stateActMv, stateActMvPast, 
						ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_Lin:
			case Konst._K.enEnemyTypeNo.eet_Ash:
			case Konst._K.enEnemyTypeNo.eet_Ex03://世界遺産のバルベス
			case Konst._K.enEnemyTypeNo.eet_Ex05://世界遺産のローランド
			case Konst._K.enEnemyTypeNo.eet_Ex06:
				// Five enemy types share the same Jmp1 arc through the short overload.
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp1, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_Mas:
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp4, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
			case Konst._K.enEnemyTypeNo.eet_Ex04://世界遺産のエイル
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp4, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 1, animeIndex, animeFr_c);
			break;
			case Konst._K.enEnemyTypeNo.eet_Abo:
			case Konst._K.enEnemyTypeNo.eet_Bru:
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp1, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 1, animeIndex, animeFr_c);
			break;
			case Konst._K.enEnemyTypeNo.eet_Soe://ソエース
			case Konst._K.enEnemyTypeNo.eet_Kod:
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp3, ref stateActMv, stateActMvPast, 
						ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 1, animeIndex, animeFr_c);
			break;

			case Konst._K.enEnemyTypeNo.eet_Wil:
				// Wil is the only call that passes 2 as the first trailing integer.
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp4, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 2, animeIndex, animeFr_c);
				break;

			case Konst._K.enEnemyTypeNo.eet_Ex07://世界遺産の未来ロランド
				break;
			default:
				//フェールセーフ（ここには来ないはず）
				stateActMv = Konst._K.enActMv.eam_crouch;
				break;
		}
	}

	//--------------------

	//敵の移動データ入力
	private void SetMvDataEnmInputChC(Konst._K.enEnemyTypeNo enemyType, Konst._K.enActMv stateActMvPast, float floorHeight, int animeFr_c, 
								ref Konst._K.enActMv stateActMv, ref float height, ref float jumpVy, ref float posAddJumpX, 
								ref float playerDir, int personNo, int animeIndex, 
								float posX, float posY, float posZ) {
		// Ayu gets a ground step here. The other listed types throw a concealed item on frame 0 of
		// animation index 2. Any other type falls to the crouch default.
		switch(enemyType) {
			case Konst._K.enEnemyTypeNo.eet_Ayu:
				posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp3, Konst._K.enEnmJumpConst.ejc_JmpVx)*updateTimeDelta*5;
				if(height > floorHeight) {
					FallDown(enemyType, ref stateActMv, ref jumpVy, personNo);
				}
			break;
			case Konst._K.enEnemyTypeNo.eet_Abo:
				// Abo takes a Jmp2 arc with the current animation data passed on.
				SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp2, ref stateActMv, stateActMvPast, 
							ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 1, animeIndex, animeFr_c);
			break;
			case Konst._K.enEnemyTypeNo.eet_Wil:
				//ナイフ
				SetConcealedItem(Konst._K.enItemName.ein_C_Knife, personNo, animeIndex, animeFr_c, 2, 0, 
							playerDir, posX, posY, posZ);
			break;
			case Konst._K.enEnemyTypeNo.eet_Row:
				//ダイナマイト
				SetConcealedItem(Konst._K.enItemName.ein_C_Dynamite, personNo, animeIndex, animeFr_c, 2, 0, 
							playerDir, posX, posY, posZ);
			break;
			case Konst._K.enEnemyTypeNo.eet_Lin:
				//グレネード
				SetConcealedItem(Konst._K.enItemName.ein_C_Grenade, personNo, animeIndex, animeFr_c, 2, 0, 
							playerDir, posX, posY, posZ);
			break;
			case Konst._K.enEnemyTypeNo.eet_LinM:
				//ダイナマイト
				SetConcealedItem(Konst._K.enItemName.ein_C_Dynamite, personNo, animeIndex, animeFr_c, 2, 0, 
							playerDir, posX, posY, posZ);
			break;
			case Konst._K.enEnemyTypeNo.eet_Cod:
				//グレネード
				SetConcealedItem(Konst._K.enItemName.ein_C_Grenade, personNo, animeIndex, animeFr_c, 2, 0, 
							playerDir, posX, posY, posZ);
			break;

			default:
				//フェールセーフ（ここには来ないはず）
				stateActMv = Konst._K.enActMv.eam_crouch;
				break;
		}
	}

	//------------------------------

	//攻撃アニメーションの任意のコマで隠れアイテムを投擲する
	private void SetConcealedItem(Konst._K.enItemName itemName, int personNo, 
						int nowAnimeIndex, int nowAnimeFr_c, int startAnimeIndex, int startAnimeFr_c, 
						float playerDir, float posX, float posY, float posZ) {
		// Animation index 0 arms the throw. Because the arming happens on every index-0 call, the
		// throw repeats on each loop of the attack animation.
		if(nowAnimeIndex == 0) {
			personRefDt[personNo].beforeThrowConcealItem_f = true;
		}

		// Timing is an exact match on both index and frame. If the given frame is skipped, no item
		// spawns in that cycle. itemVx and itemVy are the default offsets from the thrower.
		if(nowAnimeFr_c == startAnimeFr_c && nowAnimeIndex == startAnimeIndex) {
			int itemVx = 20;//キャラから見た隠れアイテムのオフセット距離用（X方向）
			int itemVy = 32;//キャラから見た隠れアイテムのオフセット距離用（Y方向）
			if(kDt.IsThrowConcealItem(personNo, false) && 
				updateTime_f && personRefDt[personNo].beforeThrowConcealItem_f) {

				// The grenade prefab is loaded first. Any itemName with no case below keeps it.
				GameObject itemPre = (GameObject)Resources.Load("Prefabs/items_concealed/Item24_C_Grenade");
				switch(itemName) {
					case Konst._K.enItemName.ein_C_Shuriken://隠れ手裏剣
						itemPre = (GameObject)Resources.Load("Prefabs/items_concealed/Item24_C_Grenade");
						break;
					case Konst._K.enItemName.ein_C_Knife://隠れナイフ
						itemPre = (GameObject)Resources.Load("Prefabs/items_concealed/Item21_C_Knife");
						break;
					case Konst._K.enItemName.ein_C_Dynamite://隠れダイナマイト
						itemPre = (GameObject)Resources.Load("Prefabs/items_concealed/Item23_C_Dynamite");
						break;
					case Konst._K.enItemName.ein_C_Grenade://隠れグレネード
						itemPre = (GameObject)Resources.Load("Prefabs/items_concealed/Item24_C_Grenade");
						break;
					case Konst._K.enItemName.ein_C_FireBottle://隠れ火炎瓶
						itemPre = (GameObject)Resources.Load("Prefabs/items_concealed/Item22_C_FireBottle");
						// Only the fire bottle changes the default Y offset, from 32 to 20.
						itemVx = 20;
						itemVy = 20;
						break;
					case Konst._K.enItemName.ein_C_Aura:
						itemPre = (GameObject)Resources.Load("Prefabs/items_concealed/Item25_C_Aura");
						break;
				}
				//投擲キャラ（リン、マリン）のアニメーションコマに応じて投擲アイテムの位置のVy調整
				if(personRefDt[personNo].charTypeNo == Konst._K.enEnemyTypeNo.eet_Lin || 
					personRefDt[personNo].charTypeNo == Konst._K.enEnemyTypeNo.eet_LinM) {
					//リン、マリンのジャンプ攻撃最終コマ以外のとき
					itemVy = 24;
					// This runs after the item switch. For Lin and LinM it replaces whatever Y
					// offset was chosen, the fire bottle's included: 24 normally, or 10 when
					// charState is eam_jkick.
					if(personRefDt[personNo].charState == Konst._K.enActMv.eam_jkick) {//リン、マリンのジャンプ攻撃のとき
						itemVy = 10;
					}
				}

				float thrDir = 1.0f;
				if(playerDir < 0.0f) {
					thrDir = -1.0f;
				}
				// X is shifted by itemVx*5 in the facing direction, and Y is posY/5 plus the
				// offset. For example, posX 300 facing left with itemVx 20 gives 200, and posY 50
				// with itemVy 32 gives 42.
				Vector3 itemPos = new Vector3(posX + itemVx * thrDir * 5.0f, posY / 5.0f + itemVy, posZ);
				GameObject itemObj = (GameObject)Instantiate(itemPre, itemPos, Quaternion.identity);
				itemObj.GetComponent<Base02Item>().possessorNo = personNo;
				itemObj.GetComponent<Base02Item>().Create(thrDir);

				// Clearing the flag stops a second spawn until animation index 0 arms it again.
				personRefDt[personNo].beforeThrowConcealItem_f = false;
			}
		}
	}

	/// <summary>
	/// Sets the horizontal step to playerDir times the JmpVx constant of the given jump type, times
	/// updateTimeDelta, times 5. When above the floor, it leaves FallDown to update state and
	/// vertical speed. Height itself is never written here.
	/// </summary>
	private void SetGroundOrbit(int personNo, Konst._K.enEnemyTypeNo enemyType, Konst._K.enEnmJumpType ejt,
								ref Konst._K.enActMv stateActMv, ref float jumpVy, 
								ref float posAddJumpX, ref float height, float floorHeight, float playerDir) {
		posAddJumpX = playerDir * GetJpDt(enemyType, personNo, ejt, Konst._K.enEnmJumpConst.ejc_JmpVx)*updateTimeDelta*5;
		if(height > floorHeight) {
			FallDown(enemyType, ref stateActMv, ref jumpVy, personNo);
		}
	}

	//--------------------

	//敵キャラのジャンプ軌道セット（ジャンプ系のキャラはこれ）
	private void SetPalabOrbit(int personNo, Konst._K.enEnemyTypeNo enemyType, Konst._K.enEnmJumpType ejt,
								ref Konst._K.enActMv stateActMv, Konst._K.enActMv stateActMvPast, 
								ref float jumpVy, ref float posAddJumpX, 
								ref float height, float floorHeight, float playerDir) {
		// Forwards to the long overload with all three trailing integers as 0, for callers that
		// have no animation index or frame to pass.
		SetPalabOrbit(personNo, enemyType, ejt, ref stateActMv, stateActMvPast, 
						ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 0, 0, 0);
	}

}
