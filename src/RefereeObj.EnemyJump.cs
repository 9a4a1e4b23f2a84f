/*
 * Computes one frame of vertical motion for one character and returns its new height. It first
 * finds the map block under the character and derives the floor height from lift data. It then
 * handles a vanishing floor ahead and landing on a splash or death block, and dispatches on the
 * movement state to start jumps, apply gravity through FallDown, or hand off to per-attack
 * movement routines. After each of those calls, SetOnLiftDt carries the character along a lift.
 * Most inputs are ref parameters changed in place, while per-person history in personRefDt and the
 * shared preJumpVy field carry values from one call to the next. The returned value is the final
 * height, which is also written back through the height parameter.
 */
using UnityEngine;

// 判定オブジェクトクラス
public partial class RefereeObj : MonoBehaviour
{
	/***********************************************************************************************
	 * 処理モジュール
	 ***********************************************************************************************/

	// 計算関数群

	/*************************************  敵 *******************************************/
	// 移動処理
	public float GetJumpDataEnm(	Konst._K.enEnemyTypeNo charDebugType,
									bool charDebug_f, 
									Konst._K.enActMv stateActMvPast, 
									float floorHeight, 
									bool input, 
									float inputDir,
									int personNo, 
									int animeFr_c, 
									int animeIndex,
									ref Konst._K.enActMv stateActMv, 
									ref Konst._K.enActDm stateActDm, 
									ref float height, 
									ref float jumpVy, 
									ref float posAddJumpX, 
									ref float posAddJumpBufferX, 
									ref float playerDir, 
									bool enmAppearInit,
									float posX,
									float posY,
									ref float posZ,
									ref bool needleDeathForPlayer_f,
									ref bool splash_f)
	{
		// 通常状態で地上にいる人物はX方向の移動値をリセット
		if(stateActDm == Konst._K.enActDm.ead_normal &&
			stateActMv != Konst._K.enActMv.eam_jump && stateActMv != Konst._K.enActMv.eam_jkick)
			posAddJumpX = 0.0f;

		// For eet_Ex04 an eam_finB state is rewritten to eam_sobut before anything else reads it,
		// so that type takes the sobut movement branch instead of the finB branch.
		if(charDebugType == Konst._K.enEnemyTypeNo.eet_Ex04)
		{
			if(stateActMv == Konst._K.enActMv.eam_finB)
				stateActMv = Konst._K.enActMv.eam_sobut;
		}

		// 現在キャラクターが立っているブロック番号を取得
		int x_n = Mathf.FloorToInt(ChangeDotScale(posX) / 40.0f);
		// Block column and row come from the scaled position divided by the 40-unit block size and
		// floored; a scaled X of 100 gives column 2. stageMapDt is indexed [row, column].
		int z_n = Mathf.FloorToInt(ChangeDotScale(posZ) / 40.0f);
		int stageMap_n = stgMng.stageMapDt[z_n, x_n].gimmickNo;
		// The lift value for this block is divided by 5 and floored. A positive result replaces
		// the passed-in floorHeight below; zero or less keeps it.
		float liftBaseHeight = Mathf.FloorToInt(stgMng.GetGimmickLiftDt(stageMap_n) / 5.0f);

		// The lift value is converted to a floor for this row by subtracting 8 per row and scaling
		// by 5. Lift data 200 gives 40, and at row 2 this becomes (40 - 16) * 5 = 120.
		if(liftBaseHeight > 0)
			floorHeight = (liftBaseHeight - z_n * 8.0f) * 5.0f;

		int forwardBlockMapNo = 0;
		// The forward block is the previous row in the same column. When that row or the column
		// falls outside the map, forwardBlockMapNo stays 0 and stageMatGmDt[0] is consulted.
		if(z_n - 1 >= 0 && (x_n >= 0 && x_n < stgMng.mapChipMax_X && (z_n - 1 < stgMng.mapChipMax_Z)))
			forwardBlockMapNo = stgMng.stageMapDt[z_n - 1, x_n].gimmickNo;

		// 1ブロック下に消失床のフラグが立っているか判定
		if(stgMng.stageMatGmDt[forwardBlockMapNo].vanishFloorAppear_f && jumpVy < 0.0f &&
			personRefDt[personNo].pastHeight < floorHeight && height < floorHeight)
		{
			// 落下する
			posZ -= 40.0f;
			// Drops one row (posZ minus 40) when the block ahead has its vanishing floor shown,
			// the character is falling, and both last frame's height and this frame's height are
			// below the floor. x_n and z_n still hold the row before the move when the new floor
			// is read from the chip height.
			floorHeight = (stgMng.GetMapChipHeight(x_n, z_n) * 8 + stgMng.lowestFloor) * 5.0f;
		}

		float minLiftHeight = 0.0f;
		float liftSpeed = 0.0f;
		bool beforehand_f = false;
		stgMng.GetLiftSpeedDt(stageMap_n, ref liftSpeed, ref beforehand_f, ref minLiftHeight);
		// The lift's lowest point is converted like floorHeight but for row z_n - 1. It is read
		// later in the lift-descent check to decide when a falling character has passed under the
		// lift.
		minLiftHeight = (minLiftHeight - (z_n - 1) * 8) * 5.0f;

		// 判定補正用のブロック番号を取得
		int fixupBlock_n = stgMng.mapChipMax_Z - 1;

		// マリアの海
		float fixupJumpHeight = floorHeight;
		// In scene "Stage07-1" the splash and death check compares against this fixed threshold
		// instead of the floor height.
		if(Application.loadedLevelName == "Stage07-1")
			fixupJumpHeight = 8850.0f;

		// Hazard flags are read at row mapChipMax_Z - 1 - z_n, counting rows from the other end of
		// stageMapDt. With mapChipMax_Z 10 and z_n 2, row 7 is read.
		if(stgMng.stageMapDt[fixupBlock_n - z_n, x_n].splash_f == true ||
			stgMng.stageMapDt[fixupBlock_n - z_n, x_n].death_f == true)
		{
			// This fires once per life. Both per-person splash flags must be false and the
			// character not already dead, and both flags are set true below, so later frames on
			// the same block skip it.
			if(height <= fixupJumpHeight &&
				stateActDm != Konst._K.enActDm.ead_death &&
				personRefDt[personNo].splash_f == false &&
				personRefDt[personNo].splashed_f == false)
			{

				// スプラッシュかニードルの判定
				if(stgMng.stageMapDt[fixupBlock_n - z_n, x_n].splash_f == true)
				{
					// ドッポーン
					// プレハブ化
					GameObject splash;
					// Picks the splash prefab by scene name; every scene other than "Stage06-2"
					// gets the 07-1 prefab.
					if(Application.loadedLevelName == "Stage06-2")
						splash = (GameObject)Resources.Load("Prefabs/stage_splash/gimmick_splash06-2");
					else
						splash = (GameObject)Resources.Load("Prefabs/stage_splash/gimmick_splash07-1");

					// 位置の指定
					Vector3 coordinate = new Vector3(posX - 160, posY + posZ, 0.0f);

					// 始点位置の指定
					GameObject splashInstance = (GameObject)Instantiate(splash, coordinate, Quaternion.identity);
					// The spawned instance's StGmkAnm component starts its animation, then the
					// splash sound plays.
					splashInstance.GetComponent<StGmkAnm>().Create();
					sndObj.SetAndPlayEtcSE("SE23");
				}
				else
				{
					// プレイヤーのhitObjDbをやられフラグon
					needleDeathForPlayer_f = true;
				}
				// The ref splash_f is raised for both the water and the needle case, so the caller
				// sees a hazard landing either way.
				splash_f =  true;

				// リトライ用の死亡フラグON
				if(personNo >= 1)
				{
					// Person 0 never reaches SetDeadFlag here. Person 1 is skipped outside 1P
					// mode, and every other number from 1 up is marked dead.
					if(kDt.GetGameMode() != Konst._K.enGameMode.egm_1P && personNo == 1)
					{}
					else
						stgMng.SetDeadFlag(personNo);
				}

				personRefDt[personNo].splash_f = true;
				personRefDt[personNo].splashed_f = true;

				// 待機状態へ
				stateActMv = Konst._K.enActMv.eam_normal;
				// The character is left standing in the normal movement state while the damage
				// state becomes death. This keeps the down/awake/death handling below from
				// applying gravity on later frames.
				stateActDm = Konst._K.enActDm.ead_death;

				// 強制改行
				height = floorHeight;
				jumpVy = 0.0f;
				// Returning here skips the state switch and the lift bookkeeping, including the
				// pastHeight update at the end of the method.
				return height;
			}
		}

		// 無理矢理改行
		if(stateActDm == Konst._K.enActDm.ead_down || stateActDm == Konst._K.enActDm.ead_awake || stateActDm == Konst._K.enActDm.ead_death)
		{
			// For down, awake and death states with no lift, the character is pinned to the floor
			// once it is at or below it. Above the floor it falls through FallDown, which also
			// switches the movement state to eam_jump. On a lift block neither happens here.
			if(height <= floorHeight && liftBaseHeight == 0)
			{
				height = floorHeight;
				jumpVy = 0.0f;
			}
			else
			{
				if(liftBaseHeight <= 0.0f)
					FallDown(charDebugType, ref stateActMv, ref jumpVy, personNo);
			}
		}

		// ジャンプ開始前に変数に値を保存するように変更
		preJumpVy = jumpVy;

		// 移動先のブロック番号を取得
		float liftHeight = 0.0f;						// リフトの高さ
		float liftSpd = 0.0f;							// リフトの速度
		bool beforehand_f2 = false;
		// The lift height is recomputed here without flooring and stays 0 when the block has no
		// gimmick. Lift data 203 gives 40.6 here, but 40 at the top of the method; at row 2 that
		// is (40.6 - 16) * 5 = 123 against 120.
		liftBaseHeight = 0.0f;
		if(stageMap_n != 0)
			liftBaseHeight = stgMng.GetGimmickLiftDt(stageMap_n) / 5.0f;

		if(liftBaseHeight > 0)
			liftBaseHeight = (liftBaseHeight - z_n * 8.0f) * 5.0f;

		// リフト上ならジャンプの下降時はブロック判定をしない
		bool liftUnder_f = false;
		// liftUnder_f marks a landing this frame. On plain ground it is true at or below the
		// floor. On a lift it is true when the character was above the lift top last frame, is now
		// below top + 40, and is falling; with a top of 120, going from 170 to 150 counts. Both
		// cases require updateTime_f.
		if(liftBaseHeight == 0)
		{
			// 通常の平面ブロックでの判定
			if(height <= floorHeight && updateTime_f == true)
				liftUnder_f = true;
		}
		else if(personRefDt[personNo].pastHeight > liftBaseHeight &&
				height < liftBaseHeight + 40.0f &&
				jumpVy < 0.0f && updateTime_f == true)
		{
			// リフトの下まで来たら強制しゃがみへ
			liftUnder_f = true;
		}

		// Each branch updates height, jumpVy and stateActMv for its state. Most attack states run
		// their movement routine and then SetOnLiftDt, so lift motion is applied after the
		// attack's own motion.
		switch(stateActMv)
		{
			// 状態:待機状態
			case Konst._K.enActMv.eam_normal:

			// 状態:歩行状態
			case Konst._K.enActMv.eam_walk:

			// On the ground the character is pinned to the floor, and a jump starts only when
			// input is set and the damage state is normal.
			if(height <= floorHeight)
			{
				height = floorHeight;
				jumpVy = 0.0f;

				// Xボタン(X Button)
				if(input == true && stateActDm == Konst._K.enActDm.ead_normal)
				{
					// ジャンプ開始
					beforehand_f2 = false;
					stgMng.GetLiftSpeedDt(stageMap_n, ref liftSpd, ref beforehand_f2, ref liftHeight);
					// The lift's speed is added to the take-off velocity unless the lift reports
					// beforehand_f2. A JmpVy of 6 gives 30, and 32 with a lift speed of 2.
					if(!beforehand_f2)
						jumpVy = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5.0f  + liftSpd;
					else
						jumpVy = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5.0f;
					stateActMv = Konst._K.enActMv.eam_jump;
					// Here the enemy attack sound always plays. The lift branch below chooses
					// between enemy and player sounds by charDebug_f.
					sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0);
				}
			}
			else if(liftBaseHeight > 0)
			{
				// On a lift block the character is snapped to floorHeight even while above it, so
				// it rides the lift instead of falling.
				height = floorHeight;
				jumpVy = 0.0f;

				// Xボタン(X Button)
				if(input == true && stateActDm == Konst._K.enActDm.ead_normal)
				{
					// ジャンプ開始
					beforehand_f2 = false;
					stgMng.GetLiftSpeedDt(stageMap_n, ref liftSpd, ref beforehand_f2, ref liftHeight);
					if(!beforehand_f2)
						jumpVy = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5.0f + liftSpd;
					else
						jumpVy = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5.0f;
					stateActMv = Konst._K.enActMv.eam_jump;
					if(charDebug_f == true)
						sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0);
					else
						sndObj.SetSEPlayerAtk(stateActMv);
				}
			}

			// 下降
			else
			{
				// Neither on the floor nor on a lift: FallDown applies gravity and turns the state
				// into eam_jump.
				FallDown(charDebugType, ref stateActMv, ref jumpVy, personNo);
			}
			break;

			// 状態:しゃがみ状態
			case Konst._K.enActMv.eam_crouch:
			// しゃがみアニメを繰り返さないように変更
			if(GetCrouchingTime(charDebugType) - 2 <= animeFr_c)
			{
				// The crouch ends once animeFr_c is at least the crouch time minus 2; a crouch
				// time of 10 ends at frame 8. The character then returns to standing, or to
				// carrying when the held item's kind allows it.
				stateActMv = Konst._K.enActMv.eam_normal;

				// しゃがみ動作が終了したら持てるアイテムか判定
				int po_item_n = personRefDt[ personNo ].possessingItemSNo;
				// A negative possessingItemSNo means nothing is held, so the state stays
				// eam_normal.
				if(po_item_n >= 0)
				{
					if(IsEnemyPossessableItemKind(itemRefDt[ po_item_n ].itemTypeNo, false, false, false, false, true, true) == true)
						stateActMv = Konst._K.enActMv.eam_carryNormal;
				}
				SetLiftDtLItems(po_item_n, true);
			}
			// The crouch state always passes true as landing_f, so SetOnLiftDt may set a falling
			// crouched character back to crouch on the lift.
			SetOnLiftDt(personNo, stageMap_n, ref height, ref floorHeight, ref liftBaseHeight, ref jumpVy, ref stateActMv, stateActMvPast, stateActDm, input, charDebug_f, charDebugType, true);
			break;

			// 状態:アイテム持歩状態(待機)
			case Konst._K.enActMv.eam_carryNormal:

			// 状態:アイテム持歩状態
			case Konst._K.enActMv.eam_carryWalk:
			// Carry states follow the ground rules but never start a jump.
			if(height <= floorHeight)
			{
				height = floorHeight;
				jumpVy = 0.0f;
			}
			// 下降
			else
			{
				FallDown(charDebugType, ref stateActMv, ref jumpVy, personNo);
			}
			SetOnLiftDt(personNo, stageMap_n, ref height, ref floorHeight, ref liftBaseHeight, ref jumpVy, ref stateActMv, stateActMvPast, stateActDm, input, charDebug_f, charDebugType, liftUnder_f);
			break;

			// 状態:通常パンチA状態
			case Konst._K.enActMv.eam_punchA:

			// 状態:通常パンチB状態
			case Konst._K.enActMv.eam_punchB:

			// エレメントパンチモーション 武器ごとのフレーム＆データテーブルで挙動制御
			SetMvDataEnmInputPunch(charDebugType, stateActMvPast, floorHeight, animeFr_c, ref stateActMv, ref height, ref jumpVy, ref posAddJumpX, ref playerDir, personNo);

			// Attack movement routines may change height and jumpVy through their ref parameters
			// before the lift adjustment reads them.
			SetOnLiftDt(personNo, stageMap_n, ref height, ref floorHeight, ref liftBaseHeight, ref jumpVy, ref stateActMv, stateActMvPast, stateActDm, input, charDebug_f, charDebugType, liftUnder_f);
			break;

			// 状態:通常キック状態
			case Konst._K.enActMv.eam_kick:
			// エレメントキックモーションフレーム
			SetMvDataEnmInputKick(charDebugType, stateActMvPast, floorHeight, animeFr_c, ref stateActMv, ref height, ref jumpVy, ref posAddJumpX, ref playerDir, animeIndex, posX, posY, posZ, personNo);

			SetOnLiftDt(personNo, stageMap_n, ref height, ref floorHeight, ref liftBaseHeight, ref jumpVy, ref stateActMv, stateActMvPast, stateActDm, input, charDebug_f, charDebugType, liftUnder_f);
			break;

			// 状態:必殺肘打ち状態
			case Konst._K.enActMv.eam_elbow:

			// エレメント必殺技の移動値
			SetMvDataEnmInputAJ(charDebugType, stateActMvPast, floorHeight, animeFr_c, animeIndex, ref stateActMv, ref height, ref jumpVy, ref posAddJumpX, ref playerDir, personNo, posX, posY, posZ);

			SetOnLiftDt(personNo, stageMap_n, ref height, ref floorHeight, ref liftBaseHeight, ref jumpVy, ref stateActMv, stateActMvPast, stateActDm, input, charDebug_f, charDebugType, liftUnder_f);
			break;

			// 状態:必殺ソバット状態
			case Konst._K.enActMv.eam_sobut:

			// エレメント必殺技の移動値
			SetMvDataEnmInputBJ(charDebugType, stateActMvPast, floorHeight, animeFr_c, ref stateActMv, ref height, ref jumpVy, ref posAddJumpX, ref playerDir, posX, posY, posZ, personNo, animeIndex);

			SetOnLiftDt(personNo, stageMap_n, ref height, ref floorHeight, ref liftBaseHeight, ref jumpVy, ref stateActMv, stateActMvPast, stateActDm, input, charDebug_f, charDebugType, liftUnder_f);
			break;

			// 状態:ジャンプ状態
			case Konst._K.enActMv.eam_jump:

			// 飛ばされ気味
			if(stateActDm != Konst._K.enActDm.ead_normal)
			{
				// A jump while in any damage state other than normal is handled entirely by
				// SetMvDataEnmInputJump, which may also move posX and posZ and change stateActDm.
				SetMvDataEnmInputJump(charDebugType, stateActMvPast, floorHeight, animeFr_c, ref stateActMv, ref height, ref jumpVy, ref posAddJumpX, ref playerDir, personNo, ref posX, ref posZ, ref stateActDm);
			}
			else
			{
				// ジャンプ初回
				if(stateActMvPast != stateActMv)
				{
					// デバッグ起動
					if(updateTime_f == true)
					{
						// エレメントのジャンプ計算本番(Z軸も)
						if(charDebug_f == true)
						{
							// 方向キー左右を押したら ジャンプの後方拳
							bool bakkenJump_f = false;
							float jumpVyVal = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpVy);
							// The base jump velocity is held to at least 5, so the velocity set
							// later is at least 25.
							if(jumpVyVal < 5.0f)
								jumpVyVal = 5.0f;

							// ジャンプ必殺キャンセルの繋ぎチェック
							if(	(charDebugType == Konst._K.enEnemyTypeNo.eet_Chi &&
									(stateActMvPast == Konst._K.enActMv.eam_elbow || stateActMvPast == Konst._K.enActMv.eam_headbutt)) ||
								(charDebugType == Konst._K.enEnemyTypeNo.eet_Ayu && stateActMvPast == Konst._K.enActMv.eam_elbow))
							{
								// ジャンプ必殺キャンセルの場合はキャンセル後のジャンプは行わない
								if(liftUnder_f == false)
								{
									// A jump out of a Chi elbow or headbutt, or an Ayu elbow, is a
									// cancel. In the air, bakkenJump_f keeps the current jumpVy
									// instead of a new take-off. On landing the character goes
									// straight to crouch.
									bakkenJump_f = true;
								}
								else
								{
									height = floorHeight;
									jumpVy = 0.0f;
									stateActMv = Konst._K.enActMv.eam_crouch;
								}
							}
							else
							{
								if(personRefDt[personNo].dashJump_f == true)
								{
									// 走りジャンプ
									float runJumpSpdX = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpVx);
									// Types not listed keep the plain JmpN horizontal speed for a
									// running jump.
									switch(charDebugType)
									{
										case Konst._K.enEnemyTypeNo.eet_Wil:
										// Wil averages-and-scales the JmpN and Jmp2 speeds: 4 and
										// 6 give (4 + 6) * 0.55 = 5.5.
										runJumpSpdX = (runJumpSpdX + GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_Jmp2, Konst._K.enEnmJumpConst.ejc_JmpVx)) * 0.55f;
										break;

										case Konst._K.enEnemyTypeNo.eet_Row:
										runJumpSpdX = (runJumpSpdX + GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpVx)) * 0.65f;
										break;

										case Konst._K.enEnemyTypeNo.eet_Mas:
										runJumpSpdX = (runJumpSpdX + GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpVx)) * 0.55f;
										break;

										case Konst._K.enEnemyTypeNo.eet_Cod:
										// Cod takes both speeds from Jmp4, with the horizontal one
										// negated, so it moves against playerDir.
										runJumpSpdX = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_Jmp4, Konst._K.enEnmJumpConst.ejc_JmpVx) * -1.0f;
										jumpVyVal = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_Jmp4, Konst._K.enEnmJumpConst.ejc_JmpVy);
										break;
									}

									// X座標跳ね上げ
									posAddJumpX = playerDir * runJumpSpdX * updateTimeDelta * 5.0f;
								}
								else
								{
									// 斜めジャンプ
									if(inputDir == 0.0f)
									{
										posAddJumpX = 0.0f;
									}
									else
									{
										float baseSpdAs = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpVx);
										float newSpd = GetNewPersonSpeed(charDebugType, personRefDt[personNo].enemyLv);
										if(newSpd < baseSpdAs)
											newSpd = baseSpdAs;
										// Any nonzero inputDir is reduced to +1 or -1, so -0.3
										// gives -1; the zero case is handled above, so the
										// division never sees zero. Speed is the larger of the
										// level speed and the JmpN speed.
										float inputDirPls = inputDir / Mathf.Abs(inputDir);
										posAddJumpX = inputDirPls * updateTimeDelta * 5.0f * newSpd;
									}
								}
							}

							// ジャンプ必殺キャンセルの場合はキャンセル後のジャンプは行わない
							if(bakkenJump_f == false)
							{
								// ジャンプ制空値
								if(liftBaseHeight > 0.0f)
								{
									beforehand_f2 = false;
									stgMng.GetLiftSpeedDt(stageMap_n, ref liftSpd, ref beforehand_f2, ref liftHeight);
									// As with a jump from the ground, a lift adds its speed to the
									// take-off velocity unless beforehand_f2 is set.
									if(!beforehand_f2)
										jumpVy = jumpVyVal * 5.0f + liftSpd;
									else
										jumpVy = jumpVyVal * 5.0f;
								}
								else
									jumpVy = jumpVyVal * 5.0f;
							}
						}
						// PVP版処理
						else
						{
							// ejt_JmpNはPVPで使われないが一応残している
							posAddJumpX = playerDir * GetNewPersonSpeed(charDebugType, Konst._K.enEnmLv.eel_Lv00) * updateTimeDelta * 5.0f;
							// In the PVP branch the horizontal speed uses level eel_Lv00 and
							// follows playerDir, not inputDir.
							jumpVy = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5.0f;
						}
					}
				}
				// ジャンプ初回以外
				else
				{
					// 空中着地したら、しゃがみ待機状態へ移行する
					if(liftUnder_f == true)
					{
						// After the first jump frame, a landing turns into a crouch. Otherwise
						// gravity removes JmpGv * updateTimeDelta * 5 each frame.
						height = floorHeight;
						jumpVy = 0.0f;
						stateActMv = Konst._K.enActMv.eam_crouch;
					}
					// まだ上昇中
					else
					{
						// ジャンプ値減衰
						jumpVy -= GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpGv) * updateTimeDelta * 5.0f;

						// PVP版処理
						if(charDebug_f == false)
						{
							// ejt_JmpNはPVPで使われないが一応残している
							posAddJumpX = playerDir * GetNewPersonSpeed(charDebugType, Konst._K.enEnmLv.eel_Lv00) * updateTimeDelta * 5.0f;
						}
					}
				}
			}
			break;

			// 状態:ジャンプキック状態
			case Konst._K.enActMv.eam_jkick:

			// PVP版処理
			if(charDebug_f == false && updateTime_f == true &&
				(stateActMvPast == Konst._K.enActMv.eam_normal ||
				stateActMvPast == Konst._K.enActMv.eam_walk))
			{
				// ejt_JmpNはPVPで使われないが一応残している
				jumpVy = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5.0f;
				// In PVP a jump kick started from standing or walking gets a fresh take-off
				// velocity and horizontal speed.
				posAddJumpX = playerDir * GetNewPersonSpeed(charDebugType, Konst._K.enEnmLv.eel_Lv00) * updateTimeDelta * 5.0f;
			}
			// 空中着地したら、しゃがみ状態へ移行する
			else if(height <= floorHeight && updateTime_f == true)
			{
				height = floorHeight;
				jumpVy = 0.0f;
				stateActMv = Konst._K.enActMv.eam_crouch;

				animeIndex = 0;	// しゃがみアニメーションの逆再生動作で再生始点がおかしくなる問題を解決するため
				animeFr_c = 0;
			}
			else
			{
				// ジャンプ開始時
				if(stateActMvPast != stateActMv)
				{
					// PVP版処理
					if(charDebug_f == false)
					{
						// ejt_JmpNはPVPで使われないが一応残している
						jumpVy = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5.0f;
						posAddJumpX = playerDir * GetNewPersonSpeed(charDebugType, Konst._K.enEnmLv.eel_Lv00) * updateTimeDelta * 5.0f;
					}
				}
				// 重力計算
				else
				{
					// 空中着地したら、しゃがみ状態へ移行する
					if(liftUnder_f == true)
					{
						height = floorHeight;
						jumpVy = 0.0f;
						stateActMv = Konst._K.enActMv.eam_crouch;
					}
					else
					{
						// ジャンプ値減衰
						jumpVy -= GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpGv) * updateTimeDelta * 5.0f;

						// PVP版処理
						if(charDebug_f == false)
						{
							// ejt_JmpNはPVPで使われないが一応残している
							posAddJumpX = playerDir * GetNewPersonSpeed(charDebugType, Konst._K.enEnmLv.eel_Lv00) * updateTimeDelta * 5.0f;
						}

						// リンク系キャラの特殊攻撃
						if(charDebugType == Konst._K.enEnemyTypeNo.eet_Lin)
						{
							// Lin sets beforeThrowConcealItem_f at frame 1 of animation index 2.
							// SetConcealedItem with a grenade is called on every falling frame.
							if(animeFr_c == 1 && animeIndex == 2)
							{
								personRefDt[ personNo ].beforeThrowConcealItem_f = true;
							}
							SetConcealedItem(Konst._K.enItemName.ein_C_Grenade, personNo, animeIndex, animeFr_c, 4, 0, playerDir, posX, posY, posZ);
						}

						// リンク・マスターのダイナマイトジャンプキック
						if(charDebugType == Konst._K.enEnemyTypeNo.eet_LinM)
						{
							// LinM follows the same timing as Lin but with a dynamite item.
							if(animeFr_c == 1 && animeIndex == 2)
							{
								personRefDt[ personNo ].beforeThrowConcealItem_f = true;
							}
							SetConcealedItem(Konst._K.enItemName.ein_C_Dynamite, personNo, animeIndex, animeFr_c, 4, 0, playerDir, posX, posY, posZ);
						}
					}
				}
			}
			// A jump kick also takes the lift adjustment, with liftUnder_f deciding whether a
			// falling character lands.
			SetOnLiftDt(personNo, stageMap_n, ref height, ref floorHeight, ref liftBaseHeight, ref jumpVy, ref stateActMv, stateActMvPast, stateActDm, input, charDebug_f, charDebugType, liftUnder_f);
			break;

			// 状態:しっぽ頭状態
			case Konst._K.enActMv.eam_headbutt:

			// 不明状態
			SetMvDataEnmInputD(charDebugType, stateActMvPast, floorHeight, animeFr_c, ref stateActMv, ref height, ref jumpVy, ref posAddJumpX, ref playerDir, animeIndex, posX, posY, posZ, personNo);

			SetOnLiftDt(personNo, stageMap_n, ref height, ref floorHeight, ref liftBaseHeight, ref jumpVy, ref stateActMv, stateActMvPast, stateActDm, input, charDebug_f, charDebugType, liftUnder_f);
			break;

			// 状態:地上はたきうち状態
			case Konst._K.enActMv.eam_tensatu:

			// 移動処理
			if(charDebug_f == true)
			{
				// デバッグ　起動はチェインA
				if(charDebugType == Konst._K.enEnemyTypeNo.eet_Ayu ||
					charDebugType == Konst._K.enEnemyTypeNo.eet_Abo)
				{
					// In debug mode Ayu and Abo switch from eam_tensatu to eam_ryubi before the
					// movement call, so later frames take the ryubi branch.
					stateActMv = Konst._K.enActMv.eam_ryubi;
					SetMvDataEnmInputChC(charDebugType, stateActMvPast, floorHeight, animeFr_c, ref stateActMv, ref height, ref jumpVy, ref posAddJumpX, ref playerDir, personNo, animeIndex, posX, posY, posZ);
				}
				else
					SetMvDataEnmInputChA(charDebugType, stateActMvPast, floorHeight, animeFr_c, animeIndex, ref stateActMv, ref height, ref jumpVy, ref posAddJumpX, ref playerDir, personNo);
			}
			else
			{
				// PVP
				SetMvDataEnmInputChA(charDebugType, stateActMvPast, floorHeight, animeFr_c, animeIndex, ref stateActMv, ref height, ref jumpVy, ref posAddJumpX, ref playerDir, personNo);
			}
			SetOnLiftDt(personNo, stageMap_n, ref height, ref floorHeight, ref liftBaseHeight, ref jumpVy, ref stateActMv, stateActMvPast, stateActDm, input, charDebug_f, charDebugType, liftUnder_f);
			break;

			// 状態:やじり状態 差し当たって爆魔王
			case Konst._K.enActMv.eam_bakuma:

			// 移動処理
			SetMvDataEnmInputChB(charDebugType, stateActMvPast, floorHeight, animeFr_c, animeIndex, ref stateActMv, ref height, ref jumpVy, ref posAddJumpX, ref playerDir, personNo);
			SetOnLiftDt(personNo, stageMap_n, ref height, ref floorHeight, ref liftBaseHeight, ref jumpVy, ref stateActMv, stateActMvPast, stateActDm, input, charDebug_f, charDebugType, liftUnder_f);
			break;

			// 状態:竜尾拳状態
			case Konst._K.enActMv.eam_ryubi:

			// 移動処理
			SetMvDataEnmInputChC(charDebugType, stateActMvPast, floorHeight, animeFr_c, ref stateActMv, ref height, ref jumpVy, ref posAddJumpX, ref playerDir, personNo, animeIndex, posX, posY, posZ);
			SetOnLiftDt(personNo, stageMap_n, ref height, ref floorHeight, ref liftBaseHeight, ref jumpVy, ref stateActMv, stateActMvPast, stateActDm, input, charDebug_f, charDebugType, liftUnder_f);
			break;

			// 状態:スピニング頭突き状態
			case Konst._K.enActMv.eam_spinhead:
			// A spinning headbutt changes neither height nor velocity here, and no lift adjustment
			// is made.
			break;

			// 状態:無し
			case Konst._K.enActMv.eam_init:
			// The init state pins the character to the floor with no velocity.
			height = floorHeight;
			jumpVy = 0.0f;
			break;

			// 状態:フィニッシュ攻撃A状態
			case Konst._K.enActMv.eam_finA:
			if(charDebug_f == true)
			{
				// カスぺ ソバットフィニッシュ前進
				if(charDebugType == Konst._K.enEnemyTypeNo.eet_Cas || charDebugType == Konst._K.enEnemyTypeNo.eet_Sha)
				{
					// Cas and Sha move forward at the Jmp3 speed from animation index 1. Breaking
					// here skips SetOnLiftDt. Other debug types reach SetOnLiftDt without a
					// movement routine.
					if(animeIndex >= 1)
					{
						posAddJumpX = playerDir * GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_Jmp3, Konst._K.enEnmJumpConst.ejc_JmpVx) * updateTimeDelta * 5.0f;
					}

					// 空中にいるなら下降する
					if(height > floorHeight)
						FallDown(charDebugType, ref stateActMv, ref jumpVy, personNo);
					break;
				}
			}
			else
				SetMvDataEnmInputChA(charDebugType, stateActMvPast, floorHeight, animeFr_c, animeIndex, ref stateActMv, ref height, ref jumpVy, ref posAddJumpX, ref playerDir, personNo);

			SetOnLiftDt(personNo, stageMap_n, ref height, ref floorHeight, ref liftBaseHeight, ref jumpVy, ref stateActMv, stateActMvPast, stateActDm, input, charDebug_f, charDebugType, liftUnder_f);
			break;

			// 状態:フィニッシュ攻撃B状態
			case Konst._K.enActMv.eam_finB:
			if(charDebug_f == true)
			{
				// Ex05 in finB follows SetPalabOrbit and skips the lift adjustment.
				if(charDebugType == Konst._K.enEnemyTypeNo.eet_Ex05 && stateActMv == Konst._K.enActMv.eam_finB)
				{
					// パラブーン引力
					SetPalabOrbit(personNo, charDebugType, Konst._K.enEnmJumpType.ejt_Jmp3, ref stateActMv, stateActMvPast, ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 1, animeIndex, animeFr_c);
					break;
				}

				// ウルブス もたもたフィニッシュ前進
				// ジャック もたもたフィニッシュ前進
				if(charDebugType == Konst._K.enEnemyTypeNo.eet_Wil || charDebugType == Konst._K.enEnemyTypeNo.eet_Jak)
				{
					// Wil and Jak move forward at the Jmp5 speed from animation index 1, falling
					// while above the floor.
					if(animeIndex >= 1)
					{
						posAddJumpX = playerDir * GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_Jmp5, Konst._K.enEnmJumpConst.ejc_JmpVx) * updateTimeDelta * 5.0f;
					}

					// 空中にいるなら下降する
					if(height > floorHeight)
						FallDown(charDebugType, ref stateActMv, ref jumpVy, personNo);
					break;
				}
			}
			else
			{
				SetMvDataEnmInputChA(charDebugType, stateActMvPast, floorHeight, animeFr_c, animeIndex, ref stateActMv, ref height, ref jumpVy, ref posAddJumpX, ref playerDir, personNo);
			}

			SetOnLiftDt(personNo, stageMap_n, ref height, ref floorHeight, ref liftBaseHeight, ref jumpVy, ref stateActMv, stateActMvPast, stateActDm, input, charDebug_f, charDebugType, liftUnder_f);
			break;

			// 状態:無し
			default:

			// ぶら下がり状態でなければ
			if(stateActMv != Konst._K.enActMv.eam_ladder)
			{
				// In the default branch, the ladder state gets no vertical handling. Ex05 in finB
				// follows its orbit, and every other state receives only the lift adjustment.
				if(charDebugType == Konst._K.enEnemyTypeNo.eet_Ex05 && stateActMv == Konst._K.enActMv.eam_finB)
				{
					// パラブーン引力
					SetPalabOrbit(personNo, charDebugType, Konst._K.enEnmJumpType.ejt_Jmp3, ref stateActMv, stateActMvPast, ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 1, animeIndex, animeFr_c);
				}
				else
					SetOnLiftDt(personNo, stageMap_n, ref height, ref floorHeight, ref liftBaseHeight, ref jumpVy, ref stateActMv, stateActMvPast, stateActDm, input, charDebug_f, charDebugType, liftUnder_f);
			}
			break;
		}

		// リフトにのる処理

		// 空中にいる人
		if(	stateActMv == Konst._K.enActMv.eam_normal ||
			stateActMv == Konst._K.enActMv.eam_walk ||
			stateActMv == Konst._K.enActMv.eam_crouch ||
			stateActMv == Konst._K.enActMv.eam_carryNormal ||
			stateActMv == Konst._K.enActMv.eam_carryWalk)
		{
			// 着地できていない時は飛ばされる判定
			if(height > floorHeight)
			{
				// リフト上
				if(liftBaseHeight > 0.0f)
				{
					// リフト上に着地した(強制しゃがみ)
					height = floorHeight;
					jumpVy = 0.0f;
					// Any ground or carry state still above the floor after the switch is snapped
					// onto a lift, where it can jump, or else falls. This jump start adds no lift
					// speed.
					if(input == true && stateActDm == Konst._K.enActDm.ead_normal)
					{
						// ジャンプ開始
						jumpVy = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5.0f;
						stateActMv = Konst._K.enActMv.eam_jump;
						if(charDebug_f == true)
							sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0);
						else
							sndObj.SetSEPlayerAtk(stateActMv);
					}
				}
				else
				{
					// 下降
					FallDown(charDebugType, ref stateActMv, ref jumpVy, personNo);
				}
			}
		}

		// リフトの上にのる処理
		// リフト上昇下降中：ジャンプ中
		if(liftBaseHeight > 0.0f && jumpVy != 0.0f &&
			stateActMv != stateActMvPast && height > floorHeight)
		{
			// ジャンプ開始
			if(input == true && stateActDm == Konst._K.enActDm.ead_normal)
			{
				// ジャンプ開始
				beforehand_f2 = false;
				// A state that changed this frame while moving above a lift can start a jump here,
				// with the same lift-speed rule as the switch.
				stgMng.GetLiftSpeedDt(stageMap_n, ref liftSpd, ref beforehand_f2, ref liftHeight);
				if(!beforehand_f2)
					jumpVy = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5.0f + liftSpd;
				else
					jumpVy = GetJpDt(charDebugType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5.0f;
				stateActMv = Konst._K.enActMv.eam_jump;
				if(charDebug_f == true)
					sndObj.SetSEEnemyAtk(charDebugType, stateActMv, 0);
				else
					sndObj.SetSEPlayerAtk(stateActMv);
			}
		}

		// リフト上昇下降中
		if(liftBaseHeight > 0.0f && jumpVy != 0.0f && stateActMv != Konst._K.enActMv.eam_crouch)
		{
			// From here floorHeight is the lift top, and height passes through ChangeDotScale
			// before the comparison.
			floorHeight = liftBaseHeight;		//誤差対応
			height = ChangeDotScale(height);	//dot変換
			if(height <= floorHeight)
			{
				bool landOnFloor_f = false;

				// リフトの上限で着地
				if(height == floorHeight)
					landOnFloor_f = true;

				// 下降中にかすめて抜けた(floor調整した前回のHeightを使ってる)
				if(personRefDt[personNo].pastMyLiftHeight < personRefDt[personNo].pastHeightOnLift)
					landOnFloor_f = true;

				// 着地処理
				if(landOnFloor_f == true)
				{
					// リフト上に着地した(強制しゃがみ)
					jumpVy = 0.0f;
					height = floorHeight;

					// 通常状態からきた場合はしゃがみへ
					if(stateActDm == Konst._K.enActDm.ead_normal)
						stateActMv = Konst._K.enActMv.eam_crouch;

					// ダウン状態から強制着地の場合は待機状態へ(しゃがみになると起き上がれないように見えるので)
					else
					{
						// A character landing in a damage state is set to the normal movement
						// state and the down damage state instead of crouching.
						stateActMv = Konst._K.enActMv.eam_normal;
						stateActDm = Konst._K.enActDm.ead_down;
					}
				}
				// 下降中にリフトの最低位置を下回った
				else if(height < minLiftHeight && jumpVy < 0.0f)
				{
					// 通常判定したブロックをalpha*40 且つminLiftHeight以下の位置なら自身は落下中で且つ次のブロック番号を仮決定した可能性が高いので1ブロック戻す
					z_n--;
					// Falling below the lift's lowest point moves the character back one row: z_n
					// and posZ drop, horizontal motion stops, height becomes posY + 40, and the
					// floor is recomputed for the new row. With no lift there and z_n now 2,
					// floorHeight becomes (0 - 16) * 5 = -80.
					posZ -= 40.0f;
					posAddJumpX = 0.0f;	//Lift下降時はX座標を動かさないように
					height = posY + 40.0f;

					// 次ブロックの判定をして再計算
					liftHeight = 0.0f;
					stageMap_n = stgMng.stageMapDt[z_n, x_n].gimmickNo;
					if(stageMap_n != 0)
						liftHeight = stgMng.GetGimmickLiftDt(stageMap_n) / 5.0f;
					floorHeight = (liftHeight - z_n * 8) * 5.0f;
				}
			}
			// These values feed next frame's pass-through test. They are cleared to 0 whenever the
			// character is not moving over a lift.
			personRefDt[personNo].pastMyLiftHeight = floorHeight;
			personRefDt[personNo].pastHeightOnLift = height;
		}
		else
		{
			personRefDt[personNo].pastMyLiftHeight = 0.0f;
			personRefDt[personNo].pastHeightOnLift = 0.0f;
		}

		// pastHeight is read next frame by the vanishing-floor and lift-landing checks.
		personRefDt[personNo].pastHeight = height;
		return height;
	}

	// リフトに乗った時に移動値を上げる処理
	void SetOnLiftDt(int personNo, int gmLiftNo, ref float height, ref float floorHeight, ref float liftHeight, ref float jumpVy, ref Konst._K.enActMv stateActMv, Konst._K.enActMv stateActMvPast, Konst._K.enActDm stateActDm, bool input, bool charDebug_f, Konst._K.enEnemyTypeNo charDebugType, bool landing_f)
	{
		// リフト上じゃなければ終了
		if(liftHeight == 0.0f)
			return;

		// Returns early when liftHeight is 0. Of the lift data fetched here, only the speed is
		// read.
		float liftSpd = 0.0f;
		bool beforehand_f = false;
		float liftHeightPre = 0.0f;
		stgMng.GetLiftSpeedDt(gmLiftNo, ref liftSpd, ref beforehand_f, ref liftHeightPre);

		// 通常のジャンプなので、飛ばされ位置にはならない
		if(jumpVy != 0.0f && preJumpVy == 0.0f)
		{
			// A nonzero jumpVy with preJumpVy 0 is a jump that started this frame, since preJumpVy
			// is saved before the state switch. Height and velocity both gain the lift speed's
			// magnitude: a floor of 120 and a lift speed of -3 give a height of 123 and jumpVy
			// raised by 3.
			height = floorHeight + Mathf.Abs(liftSpd);
			jumpVy += Mathf.Abs(liftSpd);
		}
		else if(jumpVy == 0.0f)
		{
			height = floorHeight;
		}
		else if(landing_f == true && jumpVy < 0.0f)
		{
			// When landing_f is set and the character is falling, it is pinned to the lift and set
			// to crouch.
			height = floorHeight;
			jumpVy = 0.0f;
			stateActMv = Konst._K.enActMv.eam_crouch;
		}
	}

	// 下降処理
	private void FallDown(Konst._K.enEnemyTypeNo _enemyType, ref Konst._K.enActMv stateActMv, ref float jumpVy, int personNo)
	{
		// Sets the jump state and subtracts JmpGv * updateTimeDelta * 5 from the velocity; a JmpGv
		// of 2 with a delta of 1 removes 10 each call.
		stateActMv = Konst._K.enActMv.eam_jump;
		jumpVy -= GetJpDt(_enemyType, personNo, Konst._K.enEnmJumpType.ejt_JmpN, Konst._K.enEnmJumpConst.ejc_JmpGv) * updateTimeDelta * 5.0f;
	}
}
