/*
 * Runs one frame of a player character's update. It first exits early while online setup, pause,
 * mission clear, duel input lock, a cut-in or a debug stop is active. It then reads input from the
 * InputReceiver singleton, filters and buffers that input by damage state and by the referee's
 * updateTime_f, and turns it into attack and move states. From there it computes walk and jump
 * movement, resolves hits from items, gimmicks, players and enemies, and settles duel or survival
 * results. At the end it sets display position, draw order and blinking, and records the last
 * standable ground position. Most results are written into the shared refObj and stgMng, indexed
 * by personNo. The past-state fields are saved near the end so that the next frame can detect
 * state transitions.
 */
using UnityEngine;
using System;																		//enum変数使用

using UnityEngine.UI;																//2/1 2D対応 UI追加

// ↑Linqで配列の条件を満たす値を取得できる。

using System.Text; // Encoding,StringBuilder

public partial class Base00Player : MonoBehaviour {
	//=============================================================
	/* オンラインプレイ -------- */	/* ★★★20130509 */
	public void ManualUpdate()																//常時処理
	{
		// Until onlineInit_f is set, nothing runs, including the marker placement below.
		if (onlineInit_f == false) {														//オンラインプレイ初期化完了していないか
			return;
		}


		// InputKey不在対策
		if (inputK == null &&
		    GameObject.Find("Char").GetComponent<InputKey>() != null) {
			// The lookup is retried every frame only while inputK is still null.
			inputK = GameObject.Find("Char").GetComponent<InputKey>();
		}

		// Whichever way the character faces, a living character gets the same marker offset: for
		// example, posNow (100, 20, 30) places the marker at local (60, 400). While dead, the
		// marker keeps its world position.
		if (sprtPlayerNo != null) {//プレーヤーマーカー移動
			//プレーヤーの左右方向に対応した移動
			if (transform.localScale.x > 0 && stateActDm != Konst._K.enActDm.ead_death) {// 右向きかつ死んでいないとき
				sprtPlayerNo.transform.localScale = new Vector3(5, 5);
				sprtPlayerNo.transform.localPosition = new Vector3(posNow.x + -40, posNow.y + posNow.z + 350);

			} else if (transform.localScale.x > 0 && stateActDm == Konst._K.enActDm.ead_death) { // 右向きかつ死んでいるとき
				brinkPosition = sprtPlayerNo.transform.position;
				sprtPlayerNo.transform.position = brinkPosition;
			}

			if (transform.localScale.x < 0 && stateActDm != Konst._K.enActDm.ead_death) {// 左向きかつ死んでいないとき
				sprtPlayerNo.transform.localScale = new Vector3(5, 5);
				sprtPlayerNo.transform.localPosition = new Vector3(posNow.x + -40, posNow.y + posNow.z + 350);

			} else if (transform.localScale.x < 0 && stateActDm == Konst._K.enActDm.ead_death) { // 左向きかつ死んでいるとき
				brinkPosition = sprtPlayerNo.transform.position;
				sprtPlayerNo.transform.position = brinkPosition;
			}

			// *******死亡してから消滅するまでの一連*********
			if (stateActDm == Konst._K.enActDm.ead_death &&
			    (refObj.playerRefDt[personNo].gameOverTimeFin_f == true ||
			 refObj.playerRefDt[personNo].duelKOFinished_f == true)) { //対決KO演出が完了している場合などのとき
				// The marker is hidden by zero scale once the game-over timer or the duel KO
				// sequence has finished for this player.
				sprtPlayerNo.transform.localScale = Vector3.zero;
			}
		}
		// ***********2P用POS表示********
		if (thisObj2P_f) {
			if (GameObject.Find("P2POS") != null) {
				// The 2P or 1P debug text shows the transform position; if the text object is
				// absent it is simply skipped.
				GameObject.Find("P2POS").GetComponent<Text>().text = string.Empty+transform.position;
			}
		} else {
			if (GameObject.Find("P1POS") != null) {
				GameObject.Find("P1POS").GetComponent<Text>().text = string.Empty+transform.position;
			}
		}

		//ポーズ中は常時更新を飛ばす
		if(stgMng != null && stgMng.pauseDt.pausing_f)			 							//ポーズ中
		{
			// This check comes after the marker update, so the marker keeps following the
			// character while paused.
			return;																			//ここで終了
		}


		//ミッションクリア時は常時更新を飛ばす
		if(refObj != null && refObj.cmnDt.missionClear_f)		 							//ミッションクリア
		{
			return;																			//常時更新を飛ばす
		}

		if (blackBelt != null) {

		}

		// ★★★20130228 対決「相手ＤＫＯ」〜了◎
		//「対決ＷＩＮ」状態のとき、建物を殴るのを禁止する
		if (refObj != null && refObj.IsDenyInputInDuel()) {
			// While the referee denies input in a duel, the rest of the frame, movement included,
			// is skipped.
			return;
		}

		//カットインリード中は常時更新を飛ばす
		if(cut1P_f || cut2P_f)
		{
			return;																			//ここで終了
		}

		// デバッグトレース中は常時更新を飛ばす
		if (stgMng.IsDebugStopping()) {
			return;
		}

		// A transform sitting exactly at x == 0 and y == 0 gets an initial pass that seeds the
		// position, camera and animation data. The normal frame body still runs afterwards.
		if(transform.position.x == 0)														//ゼロリセット処理がいる？★20130204
		{
			if(transform.position.y == 0)
			{
				UpdatePrePosData();															//前フレームの位置等を保存する
				//前フレーム位置のブロック高さを取っておく
				//ラダー中は、判定しない★★★20180516
					if (stateActMv != Konst._K.enActMv.eam_ladder)
					         	GetFloorDt();

				// Jump data here uses a floor of 0, no special-attack input and no horizontal
				// input.
				posNow.y = GetJumpData(0,false, 0);
				SetPosDataNowToReal();

				// 仮想ドット化→実ドット化の対策
				posNow.x = ChangeDotScale(posNow.x);
				posNow.y = ChangeDotScale(posNow.y);
				posNow.z = ChangeDotScale(posNow.z);

				SetPosDataNowToCam();														//現在位置をカメラ画面表示用位置に保存する
				SetPosDataNowToGlobal();
				SetCameraPos();
				SetPosDataNowToDisp();														//現在位置を表示用位置に保存する
				float dir = 1;
				if(scale.x < 0)
				{
					dir = -1;
				}
				// The display x is shifted by leftToCenter times 5 against the facing: with
				// leftToCenter 4, facing right gives posNow.x - 20 and facing left gives posNow.x
				// + 20.
				posDisp.x = posNow.x - leftToCenter * 5 * dir;
				posDisp.y = posNow.y + posNow.z;
				SetPosDataFromDisp();														//Vector2型の表示用位置を前述のの各表示用位置記憶配列に記録する

				SetAnimeDt(0);																//アニメーションデータ設定
			}
		}
		SetPlayerDtFromPlayerType();

		if(refObj.IsFinishFlag(personNo))
		{
		}
		// The hit-stop counter goes down by one per frame and stops at zero.
		if(hitStop_dc > 0)
		{
			hitStop_dc = hitStop_dc - 1;
		}

		// Previous-frame data is saved before the elevator correction and before any movement, so
		// it holds last frame's values.
		UpdatePrePosData();																	//前フレームの位置等を保存する
		// Elevator height correction is applied only on frames where the referee's updateTime_f is
		// set.
		if(refObj.updateTime_f && stgMng.GetelEvatorHeightHosei(personNo))
		{
			SetHeightFromElevator();
		}
		refObj.SetUpdateState(personNo);													//Refereeの担当位置のステートを更新する
		#region つかみ関連
		// The grasp states listed here keep their grasp records. In any other state the records
		// are cleared: person 0 clears graspBy1P, and also graspBy2P when person 1 is an enemy
		// type; any other personNo clears only graspBy2P.
		switch(stateActMv)
		{
			case Konst._K.enActMv.eam_grasp:												//つかんでいる処理
			case Konst._K.enActMv.eam_grpAtkA:																	//つかみ状態であることを記録
			case Konst._K.enActMv.eam_grpAtkB:
			case Konst._K.enActMv.eam_grpUKick:
			case Konst._K.enActMv.eam_grpThrow:
			case Konst._K.enActMv.eam_grpCnlFt:
			case Konst._K.enActMv.eam_grpCnlBk:
			case Konst._K.enActMv.eam_graspPr:
			break;
			default:
			if(personNo == 0)
			{
				refObj.graspBy1P = -1;														//つかみへの記録をクリアする
				if(refObj.personRefDt[1].personTypeNo == Konst._K.enPersonTypeNo.ept_Enm)	//敵と対戦なので
				{
					refObj.graspBy2P = -1;													//つかみへの記録をクリアする
				}
			}
			else
			{
				refObj.graspBy2P = -1;														//つかみへの記録をクリアする
			}
			break;
		}
		#endregion

		//参照オブジェクトレフェリーも常時更新なら
		float adjFloorHeight = posNow.y + refObj.SetUpdateJumpVy(jumpVy);					//地面の調整高さ（床・階段・穴の上下）を更新する
		// Position is sent only when a NetworkManager instance exists.
		if(SingletonMonoBehaviour<NetworkManager>.Instance != null) 						//オンラインプレイ時
		{
			SingletonMonoBehaviour<NetworkManager>.Instance.SetPlayerData(posNow,thisObj2P_f);	//キャラ位置情報を通信に送る
		}
		//入力を参照して動く
		float inputXAxis = 0;
		float inputZAxis = 0;
		// The axes come back through ref. The next call fills the fields inputBtn and
		// inputSpAtkReserved_f through ref as well.
		SingletonMonoBehaviour<InputReceiver>.Instance.GetInputAxes(ref inputXAxis, ref inputZAxis, thisObj2P_f);
		bool inputSpAtkBakuma_f = false;
		SingletonMonoBehaviour<InputReceiver>.Instance.GetInputData(ref inputSpAtkBakuma_f, ref inputBtn, ref inputSpAtkReserved_f, thisObj2P_f);

		// 各コマンド入力禁止状態のとき
		if(stgMng.GetDenyInput(personNo))													//自分のプレイヤーが入力ロック中
		{
			// 各入力をNGに
			inputXAxis = 0;
			inputZAxis = 0;
			inputBtn = 0;
			inputSpAtkBakuma_f = false;
		}

		// The held-button flags are read after the input-lock block, so the lock does not clear
		// them. They are cleared only by the damage-state check below.
		SingletonMonoBehaviour<InputReceiver>.Instance.GetInputPushingButton(
			ref inputtingA_f, ref inputtingB_f, thisObj2P_f);

		// Holding A and B together cancels a reserved special attack.
		if (inputtingA_f && inputtingB_f) {
			inputSpAtkReserved_f = false;
		}

		// 行動不能時、押下ボタン検知もNG
		if (stateActDm != Konst._K.enActDm.ead_normal &&
		    stateActDm != Konst._K.enActDm.ead_awake) {
			// Only the normal and awake damage states keep button input; every other damage state
			// drops the presses and the held flags.
			inputtingA_f = false;
			inputtingB_f = false;
			inputBtn = 0;
			inputSpAtkBakuma_f = false;
		}

		//ラダー中は、床情報を取得しない★★★20180516
		if (stateActMv != Konst._K.enActMv.eam_ladder) {
			// Floor data is refreshed for this frame, except on a ladder.
			GetFloorDt();
		}

		// Pauseチャレンジ中
		if (stgMng.pauseDt.pausedInput_f) {
			// The player who paused must release all buttons before input is accepted again. Until
			// inputBtn reads 0, any press is discarded. The other player is not affected.
			if ((playerNo == 0 && ! stgMng.pauseDt.pause2P_f) ||
			    (playerNo == 1 &&   stgMng.pauseDt.pause2P_f)) {	// ポーズをかけたPlayerである
				if (inputBtn == 0) {							// 入力解除検知
					stgMng.pauseDt.pausedInput_f = false;		// 入力可能とする
				} else {										// ボタン入力があった
					inputBtn = 0; 								// 不正入力は無効とする
				}
			}
		}

		// 投げ待機 解除判定
		if (stateActMv != Konst._K.enActMv.eam_itmDefV &&
		    stateActMv != Konst._K.enActMv.eam_itmDefH &&
		    stateActMv != Konst._K.enActMv.eam_itmDefL) {
			// Leaving all three item-defense states ends the throw-wait flag.
			itemThrowWait_f = false;
		}

		// Only the normal damage state reaches this attack-input handling; the awake state has its
		// own branch below.
		if (stateActDm == Konst._K.enActDm.ead_normal) {		// ダメージ制御無し
			if (charDebug_f == true) { //敵デバッグ対策★★★Enemy


				// Presses are buffered across frozen frames. When updateTime_f is false, a press
				// is stored and zeroed. On the next active frame the stored code is used only if
				// there is no fresh press, and then the buffer is cleared. For example, a press of
				// 4 on a frozen frame followed by no press gives inputBtn 4 on the next active
				// frame. A later press overwrites the buffer.
				if (refObj.updateTime_f) {												// 行動制約解除
					if (inputBtn == 0) {
						inputBtn = inputBtnBuffer;										// バッファした状態を適用
					}
					inputBtnBuffer = 0;													// バッファクリア
				} else {
					if (inputBtn != 0) {
						inputBtnBuffer = inputBtn;										// 行動制約中はバッファ
						inputBtn = 0;
					}
				}
				// The stored scale is refreshed from the transform before it is passed as the
				// facing.
				scale = transform.localScale;											// サイズ更新
				// 投げ目押し猶予時間終了
				//（対策）ここでエネミーのグロッギー状態（グロッギー待機中のみ）かどうかを判断しているのは初めてな気がして新たな知見を得たな◎
				bool IsEnemyGroggying = IsGroggy(inputBtn, this.transform.localScale.x, true);
				// Button codes are remapped per enemy type, and the order of the checks matters.
				// For Ash, a 5 becomes 6 first and a 21 then becomes 5, so a 21 ends as 5. For
				// Kod, 6 becomes 4 before 21 becomes 13. Types not listed keep their codes.
				switch (charDebugType) {
				case Konst._K.enEnemyTypeNo.eet_Wil:
				case Konst._K.enEnemyTypeNo.eet_Row:
					if (inputBtn == 21) { inputBtn = 6; } //★★★Enemy
					if (inputBtn == 5) { inputBtn = 9; }
					break;
				case Konst._K.enEnemyTypeNo.eet_Lin:
				case Konst._K.enEnemyTypeNo.eet_LinM:
					if (inputBtn == 4) { inputBtn = 6; }
					if (inputBtn == 21) { inputBtn = 0; }
					if (inputBtn == 5) { inputBtn = 9; }
					break;
				case Konst._K.enEnemyTypeNo.eet_Abo:
				case Konst._K.enEnemyTypeNo.eet_Bru:
				case Konst._K.enEnemyTypeNo.eet_Mas:
					if (inputBtn == 21) { inputBtn = 6; }						//膝→たたき
					break;
				case Konst._K.enEnemyTypeNo.eet_Jef:
					if (inputBtn == 4) { inputBtn = 6; }
					if (inputBtn == 21) { inputBtn = 13; }
					break;
				case Konst._K.enEnemyTypeNo.eet_Chi:
					if (inputBtn == 21) { inputBtn = 6; }						//膝→たたき
					break;
				case Konst._K.enEnemyTypeNo.eet_Cod:
					if (inputBtn == 5) { inputBtn = 9; }						//つかみ→後方つかみ
					if (inputBtn == 21) { inputBtn = 6; }						//膝→たたき
					break;
				case Konst._K.enEnemyTypeNo.eet_Cas:
				case Konst._K.enEnemyTypeNo.eet_Sha:
					if (inputBtn == 21) { inputBtn = 13; }						//膝→膝投げ
					break;
				case Konst._K.enEnemyTypeNo.eet_Ash:
					if (inputBtn == 5) { inputBtn = 6; }						//つかみ→たたき
					if (inputBtn == 21) { inputBtn = 5; }						//膝→つかみ
					break;
				case Konst._K.enEnemyTypeNo.eet_Jak:
					if (inputBtn == 4) { inputBtn = 6; }						//パンチA→たたき
					if (inputBtn == 21) { inputBtn = 13; }						//膝→パンチA (ヒット時)+膝投げ(ミス時)
					break;
				case Konst._K.enEnemyTypeNo.eet_Yam:
					if (inputBtn == 4) { inputBtn = 6; }						//パンチA→たたき
					if (inputBtn == 21) { inputBtn = 13; }						//膝→パンチA
					break;
				case Konst._K.enEnemyTypeNo.eet_Soe:
				case Konst._K.enEnemyTypeNo.eet_Ayu:
					if (inputBtn == 21) { inputBtn = 6; }						//膝→たたきに（牽制技だし出番も少ないから）
					break;
				case Konst._K.enEnemyTypeNo.eet_Kod:
					if (inputBtn == 6) { inputBtn = 4; }						//たたき→パンチＡ
					if (inputBtn == 21) { inputBtn = 13; }						//膝→膝投げ
					break;
				case Konst._K.enEnemyTypeNo.eet_Ex03:
				case Konst._K.enEnemyTypeNo.eet_Ex04:
				case Konst._K.enEnemyTypeNo.eet_Ex05:
				case Konst._K.enEnemyTypeNo.eet_Ex06:
				case Konst._K.enEnemyTypeNo.eet_Ex07:
					if (inputBtn == 21) { inputBtn = 6; }						//膝→たたき
					break;
				}
				// The move state, animation frame, throw-wait flag and animation index are updated
				// through ref.
				refObj.
					SetAttackStateEnm(ref stateActMv, stateActDm, ref animeFr_c, ref itemThrowWait_f, false, IsEnemyGroggying, charDebug_f, charDebugType, ref animIndex,
					                  personNo, animePr, inputBtn, inputXAxis, inputZAxis, posNow.x, posReal.y, posNow.z, scale.x);			// 攻撃入力状態判定
				// The flag is set when button 1 or 2 comes with both axes at zero; this method
				// never clears it.
				if (inputBtn == 1 || inputBtn == 2) {	// 打撃
					if (inputXAxis == 0 && inputZAxis == 0) {							// 方向キー入力無し
						nonDirInputAttack_f = true;										// 方向キー非入力状態で最初に打撃ＡＢのいずれかが入力された
					}																	// （Enm:入力継続して進み出てしまう対策）
				}
			} else {																	//（通常動作処理）★★★20180405 移動できないステートでも移動できる問題の解決のため
				if (refObj.updateTime_f) {												// 行動制約解除
					if (inputBtn == 0) {
						inputBtn = inputBtnBuffer;										// バッファした状態を適用
					}
					inputBtnBuffer = 0;													// バッファクリア
				} else {
					if (inputBtn != 0) {
						inputBtnBuffer = inputBtn;										// 行動制約中はバッファ
						inputBtn = 0;
					}
				}

				// The player path uses SetAttackState instead of the enemy attack table.
				SetAttackState(inputBtn, inputXAxis, inputZAxis);						//投げ派生攻撃　養生横ローリング但し書きここで⭐
				if (inputBtn == 1
				    || inputBtn == 2) {				// 打撃
					if (inputXAxis == 0 && inputZAxis == 0) {							// 方向キー入力無し
						nonDirInputAttack_f = true;										// 方向キー非入力状態で最初に打撃ＡＢのいずれかが入力された
					}																	// （Enm:入力継続して進み出てしまう対策）
				}
			}

		}
		else if(stateActDm == Konst._K.enActDm.ead_awake) {//かなりここがヤバそうw
			// ヨロけ（めり込まずやられモーション受け付け）中はこちら
			if (refObj.updateTime_f) {												// 行動制約解除
				if (inputBtn == 0) {
					inputBtn = inputBtnBuffer;										// バッファした状態を適用
				}
				inputBtnBuffer = 0;													// バッファクリア
			} else {
				if (inputBtn != 0) {
					inputBtnBuffer = inputBtn;										// 行動制約中はバッファ
					inputBtn = 0;
				}
			}

			// The awake branch passes the transform's signed x-scale as the direction, whereas the
			// normal branch passes scale.x.
			float dir = transform.localScale.x;										// 左右方向

			// While awake, attack handling runs only with a press or a held A/B button.
			if (inputBtn > 0 || inputtingA_f || inputtingB_f) {
				/* ヨロけ（めり込まずやられモーション受け付け）処理 */
				if (charDebug_f == true) { //敵デバッグ対策★★★Enemy
					switch (charDebugType) {
					case Konst._K.enEnemyTypeNo.eet_Wil:
					case Konst._K.enEnemyTypeNo.eet_Row:
						if (inputBtn == 21) { inputBtn = 6; }//★★★Enemy
						if (inputBtn == 5) { inputBtn = 9; }
						break;
					case Konst._K.enEnemyTypeNo.eet_Lin:
					case Konst._K.enEnemyTypeNo.eet_LinM:
						if (inputBtn == 4) { inputBtn = 6; }
						if (inputBtn == 21) { inputBtn = 0; }
						if (inputBtn == 5) { inputBtn = 9; }
						break;
					case Konst._K.enEnemyTypeNo.eet_Abo:
					case Konst._K.enEnemyTypeNo.eet_Bru:
					case Konst._K.enEnemyTypeNo.eet_Mas:
						if (inputBtn == 21) { inputBtn = 6; }					//膝→たたき
						break;
					case Konst._K.enEnemyTypeNo.eet_Jef:
						if (inputBtn == 4) { inputBtn = 6; }
						if (inputBtn == 21) { inputBtn = 13; }
						break;
					case Konst._K.enEnemyTypeNo.eet_Chi:
						if (inputBtn == 21) { inputBtn = 6; }					//膝→たたき
						break;
					case Konst._K.enEnemyTypeNo.eet_Cod:
						if (inputBtn == 5) { inputBtn = 9; }					//つかみ→後方つかみ
						if (inputBtn == 21) { inputBtn = 6; }					//膝→たたき
						break;
					case Konst._K.enEnemyTypeNo.eet_Cas:
					case Konst._K.enEnemyTypeNo.eet_Sha:
						if (inputBtn == 21) { inputBtn = 13; }					//膝→膝投げ
						break;
					case Konst._K.enEnemyTypeNo.eet_Ash:
						if (inputBtn == 5) { inputBtn = 6; }					//つかみ→たたき
						if (inputBtn == 21) { inputBtn = 5; }					//膝→つかみ
						break;
					case Konst._K.enEnemyTypeNo.eet_Jak:
						if (inputBtn == 4) { inputBtn = 6; }					//パンチA→たたき
						if (inputBtn == 21) { inputBtn = 13; }					//膝→パンチA
						break;
					case Konst._K.enEnemyTypeNo.eet_Yam:
						if (inputBtn == 4) { inputBtn = 6; }					//パンチA→たたき
						if (inputBtn == 21) { inputBtn = 13; }					//膝→パンチA
						break;
					case Konst._K.enEnemyTypeNo.eet_Soe:
					case Konst._K.enEnemyTypeNo.eet_Ayu:
						if (inputBtn == 21) { inputBtn = 6; }					//膝→たたきに（牽制技だし出番も少ないから）
						break;
					case Konst._K.enEnemyTypeNo.eet_Kod:
						if (inputBtn == 6) { inputBtn = 4; }					//たたき→パンチＡ
						if (inputBtn == 21) { inputBtn = 13; }					//膝→膝投げ
						break;
					case Konst._K.enEnemyTypeNo.eet_Ex03:
					case Konst._K.enEnemyTypeNo.eet_Ex04:
					case Konst._K.enEnemyTypeNo.eet_Ex05:
					case Konst._K.enEnemyTypeNo.eet_Ex06:
					case Konst._K.enEnemyTypeNo.eet_Ex07:
						if (inputBtn == 21) { inputBtn = 6; }					//膝→たたき
						break;
					}
					// If the attack call changes the move state, the character leaves the awake
					// state and becomes normal.
					Konst._K.enActMv befStateActMv = stateActMv;				// 直前ステートを記憶
					refObj.
						SetAttackStateEnm(ref stateActMv, stateActDm, ref animeFr_c, ref itemThrowWait_f, false, false, charDebug_f, charDebugType, ref animIndex,
						                  personNo, animePr, inputBtn, inputXAxis, inputZAxis, posNow.x, posReal.y, posNow.z, dir,
						inputtingA_f, inputtingB_f, inputDirXPastForAwake, ref inputSpAtkReserved_f);	// 攻撃入力状態判定
					// 攻撃入力状態に遷移したら通常状態に切り替える
					if (befStateActMv != stateActMv) {
						stateActDm = Konst._K.enActDm.ead_normal;
					}
				} else {															//（通常動作処理）★★★20180415 移動できないステートでも移動できる問題の再発防止のため
					// The player awake path does not switch the damage state back to normal here.
					SetAttackState(inputBtn, inputXAxis, inputZAxis);				//投げ派生攻撃　養生横ローリング但し書きここで⭐
				}
			}
		}
		// While cancelJump is set, every frame forces the special-attack flag on and the move
		// state to normal.
		if (cancelJump == true) {
			inputSpAtkBakuma_f = true;
			stateActMv = Konst._K.enActMv.eam_normal;
		}
		//地面情報に応じたステートを強制で変更する場合処理
		if (charDebug_f == true && stgNo == Konst._K.enStageSeq.ess_07_2 && stgMng.stgAreaNo == 5) {
			// この処理は全部オフでなんとかする
		} else if (IsArealMotion() && mapChip.beam_f) {
			// Beam-floor data adjusts adjFloorHeight through ref when IsArealMotion is true and
			// the current chip is a beam. It is skipped for a debug enemy in area 5 of stage 07_2.
			SetBeamFloorSpDt(ref adjFloorHeight);
		}

		//移動量の計算
		posAddMove.x = GetWalkXData(inputXAxis, inputZAxis);							//移動量更新X
		// The MOVEOK marker is replaced once by the text of the x move; the log line shows it.
		if (dontmove == "MOVEOK") {
			dontmove = string.Empty + posAddMove.x;
		}

		// Enemy flight data is recomputed only on active frames or on the listed state
		// transitions. On other frames posNow.y is left unchanged.
		if (charDebug_f == true) { //敵デバッグ対策★★★Enemy
			#region Enemy重力・飛行等
			if (refObj.updateTime_f
			    || (stateActMvPast == Konst._K.enActMv.eam_init && stateActMv != Konst._K.enActMv.eam_init) // 起き上がり中
			    || (stateActDmPast == Konst._K.enActDm.ead_death && stateActDm == Konst._K.enActDm.ead_awake) // 起き上がり中に再飛行
			    || (stateActDmPast == Konst._K.enActDm.ead_awake &&
			    		stateActDm == Konst._K.enActDm.ead_normal &&
			    		stateActMv != Konst._K.enActMv.eam_normal &&
			    		stateActMv != Konst._K.enActMv.eam_walk)) { // 起き上がり中に再飛行終了時。後方受身が詰む対策
				//飛行ステート取得
				posNow.y = refObj.GetJumpDataEnm(charDebugType, charDebug_f,
				                                 stateActMvPast, floorHeight, inputSpAtkBakuma_f,
				                                 inputXAxis, personNo, this.animeFr_c, this.animIndex,
				                                 ref stateActMv, ref stateActDm, ref adjFloorHeight,
				                                 ref jumpVy, ref posAddJump.x, ref posAddJumpBuffer.x, ref playerDir,
				                                 false, posNow.x, posReal.y, ref posNow.z,
				                                 ref needleDeath_f, ref splash_f);
				if (stateActMv == Konst._K.enActMv.eam_jump &&
				    stateActMvPast != Konst._K.enActMv.eam_jump &&
				    stateActDm == Konst._K.enActDm.ead_normal) { // ジャンプ開始方向記憶

					jumpInitDir = 0;
					if (inputXAxis != 0) {
						// The stored value is the sign of the x input: -0.6 gives -1, and 0 leaves
						// it at 0.
						jumpInitDir = Mathf.Abs(inputXAxis) / inputXAxis;
					}
				}
				// A death returned by the flight data sets the damage animation and a ladder
				// recovery point.
				if (stateActDm == Konst._K.enActDm.ead_death) {
					SetNewAnimeDmDt(stateActDm);
					SetForceRecoverPointOnLadder();
				}
			}
			#endregion

		} else {
			//posNow.yを参照したいので、移動量計算より後に記入 ジャンプ量
			posNow.y = GetJumpData(adjFloorHeight,inputSpAtkBakuma_f, inputXAxis);
		}
		// The Z move is taken after the jump, so it sees this frame's move state.
		posAddMove.z = GetWalkZData(inputXAxis, inputZAxis);								//移動量更新Z
		// 移動制限
		if (stateActMv == Konst._K.enActMv.eam_walk || stateActMv == Konst._K.enActMv.eam_carryWalk) {	// 歩行系
			// A diagonal walk off a beam scales both axes by the same factor, so each axis moves
			// less than in a straight walk.
			if (inputXAxis != 0 && inputZAxis != 0 && ! mapChip.beam_f) {						// 斜め方向
				posAddMove.x = posAddMove.x * 0.7072136f;										// 謎の数値0.7072136fで移動量を抑える(^ω^)
				posAddMove.z = posAddMove.z * 0.7072136f;
			}
		}

		// 実ドット変換後画面表示用設定へ
		SetMoveDt(inputZAxis, adjFloorHeight, floorHeight);

		SetPosDataNowToReal();																//現在位置を実ドット変換して記憶

		// 仮想ドット化→実ドット化の対策
		posNow.x = ChangeDotScale(posNow.x);
		posNow.y = ChangeDotScale(posNow.y);
		posNow.z = ChangeDotScale(posNow.z);

		SetPosDataNowToCam();																//現在位置をカメラ画面表示用位置に保存する

		// The whole scale is refreshed only when its x still matches the transform. A flipped x
		// stored earlier in this frame is kept.
		if(scale.x == transform.localScale.x) 												// 左右座標変化無い場合
		{
		     scale = transform.localScale;													// ３Ｄローテーション設定用テンポラリ
		}

		SetForceDmMotion();																	//強制的な動作を付加

		if(refObj.CannotMvState(stateActMv,stateActDm) == false)							// 移動不可ステート以外
		{
			// The character turns only if the state allows movement and the input points against
			// the facing: scale.x 5 with input -1 becomes -5.
			if((inputXAxis > 0 && scale.x < 0) || (inputXAxis < 0 && scale.x > 0) ) {		// 方向転換
				scale.x = scale.x * -1;
			}
		}
		float dirn = 1;
		if(scale.x < 0) {
			dirn = -1;
		}
		// playerDir is always +1 or -1, taken from the facing sign.
		playerDir = dirn;
		// On a ship with input denied, the states are forced to a plain idle for the animation.
		if(refObj.personRefDt[personNo].onShip_f == true && refObj.playerRefDt[personNo].denyInput_f == true)
		{
			//行動不可の場合として初期化
			stateActMvPast = Konst._K.enActMv.eam_punchA;									// ダメージ後摩擦無し状態にする
			stateActMv = Konst._K.enActMv.eam_normal;										// アニメーション処理は通常にする
		}

		SetNewAnimeMvDt(stateActMv);
		SetAnimeDt(inputZAxis);																// アニメーションデータ設定

		SetPosDataNowToGlobal();															// 一フレーム前の3D座標から移動量分進めた位置を記録

		// Attack boxes come from animePr columns 11 to 18, using the named constant for the max-Y
		// column. Sizes are scaled by 5 and the min/max points are offset by posNow: column 11 =
		// -4 at x 100 gives 80.
		float AtkAreaMinX = animePr[animIndex, 11] * 5 + posNow.x;							// プレイヤー攻撃情報計算
		float AtkAreaMinY = animePr[animIndex, 12] * 5 + posNow.y;
		float AtkWidth  = animePr[animIndex, 13] * 5;
		float AtkHeight = animePr[animIndex, 14] * 5;
		float AtkAreaMaxX = animePr[animIndex, 15] * 5 + posNow.x;
		float AtkAreaMaxY = animePr[animIndex, TEQ_SPINHEAD_MT_FR] * 5 + posNow.y;
		float AtkWidth2 = animePr[animIndex, 17] * 5;
		float AtkHeight2 = animePr[animIndex, 18] * 5;

		bool cncAtkFlg = false;

		// アウェイク中は ★★★20130222設定自体は上でもやってる
		if (IsAwakeMutekiAtk()) {
			// Zeroed sizes and referee rectangles give no attack area while the awake invincible
			// attack is active.
			AtkWidth = 0;															// ここでフラグを0にすることでキャラに攻撃判定が発生しないようにしている
			AtkHeight = 0;
			AtkWidth2 = 0;															// ここでフラグを0にすることでキャラに攻撃判定が発生しないようにしている
			AtkHeight2 = 0;
			refObj.personRefDt[personNo].rectSet[0].width = 0;						// 攻撃腕の矩形サイズを0にしているのでおそらく上のと意味同じ
			refObj.personRefDt[personNo].rectSet[0].height = 0;
			refObj.personRefDt[personNo].rectSet[1].width = 0;
			refObj.personRefDt[personNo].rectSet[1].height = 0;
		} else {
			// Outside that state, the awake attack origin is reset to init.
			refObj.personRefDt[personNo].atkFromAwakeState = Konst._K.enActMv.eam_init;//アウェイク攻撃起点の役顔分消す
		}

		// Input denial is sampled once here and reused for the item, player and damage checks.
		bool inputDenied_f = stgMng.GetDenyInput(personNo);

		bool isParalyzedByStunNade_f = false;
		// The stun flag is set only in areas 1 and 2 of the level named Stage01-2; it blocks
		// damage below.
		if (stgMng.GetStgAreaNo() == 1 || stgMng.GetStgAreaNo() == 2) {
			if (Application.loadedLevelName == "Stage01-2") {
				isParalyzedByStunNade_f = true;
			}
		}

		// KOボーズ中はアイテム命中しない
		int hitIndexOfTroItem = -1;
		bool needFlip_f = false;
		// Thrown items are checked only when not blinking, on an active frame and without input
		// denial. The check fills cncAtkFlg, the item index and the attacker number.
		if (mutekiBlinkTime_dc < 1 && refObj.updateTime_f == true && inputDenied_f == false) {
			needFlip_f = refObj.IsHitThrowingItems(personNo, posNow.x, posNow.y, posNow.z, AtkAreaMinX, AtkAreaMinY, AtkWidth, AtkHeight, AtkAreaMaxX, AtkAreaMaxY, AtkWidth2, AtkHeight2, ref cncAtkFlg, ref hitIndexOfTroItem, ref refObj.personRefDt[personNo].a_charNo);
		}

		bool areGearsSpinning_f = false;
		Konst._K.enGmkType gmkTypeOfGearsSpinning = Konst._K.enGmkType.ecw_Max;
		// ecw_Max stays in place when no gimmick hit is reported.
		if (mutekiBlinkTime_dc < 1 && refObj.IsHitPlayerToGimmickAll(personNo, ref gmkTypeOfGearsSpinning)) {
			areGearsSpinning_f = true;
		}

		bool isGearSpinning_f = false;
		// The spinning gear has to be on the chip at chipArrNo (row y, column x), with the
		// character not blinking, at or below floor height, and undamaged.
		if (stgMng.IsGearSpinning(stgMng.stageMapDt[(int)chipArrNo.y, (int)chipArrNo.x].gimmickNo) &&
		    	mutekiBlinkTime_dc < 1 &&						// 点滅中でない
		    	adjFloorHeight <= floorHeight &&				// 埋まっている
		    stateActDm == Konst._K.enActDm.ead_normal) {		// ダメージ無し状態
			isGearSpinning_f = true;
		}

		//プレイヤーとプレイヤーの当たり判定
		bool Atk = false;
		if (inputDenied_f == false) {
			// Player-versus-player hits are tested only while input is allowed.
			Atk = refObj.IsHitPlayerFromPlayer(personNo);								//1Pか2Pの攻撃データと被っているかどうか、重複したらAtk=true
		}
		if (kDt.debugMuteki_f) {
			// Debug invincibility sets the counter to 1, so the damage block below is skipped. The
			// item and gimmick checks above still run.
			mutekiBlinkTime_dc = 1;
		}


		// damageSet_f becomes true even on frozen frames. That suppresses the fly and grasp
		// motions further down, although the knockback itself is applied only when updateTime_f is
		// set.
		bool damageSet_f = false;
		if (mutekiBlinkTime_dc < 1) {
			if (refObj.IsHitPlayerFromEnemyAll(personNo) ||
			    needFlip_f || areGearsSpinning_f || isGearSpinning_f || Atk) {	// やられ状態
				if (!inputDenied_f && !isParalyzedByStunNade_f) {				// ボーズ中でない && 回復壁ヨロけ状態でない
					damageSet_f = true;
					// ヨロけチェック
					if (refObj.updateTime_f) {
						// Horizontal walk and jump momentum are zeroed before knockback is set up.
						posAddMove.x = 0;
						posAddJump.x = 0;

						//------強制的に両手を離させる
						if (refObj.personRefDt[personNo].possessingItemSNo >= 0) {
							// A held item is dropped and its possessor cleared. Its release
							// position is raised by the height SetThrowItemDt returns, times 5,
							// and then the holder index becomes -1.
							refObj.SetItemState(refObj.personRefDt[personNo].possessingItemSNo, Konst._K.enItemState.eis_Drop); // ★20180819
							refObj.SetPossessorStateDt(refObj.personRefDt[personNo].possessingItemSNo, -1, Konst._K.enActMv.eam_normal, 0); // あくまでアイテム側
							int posYDataRaiseHeight = 0;
							int itemHitType = 0;
							float[] refPointRange = new float[3] {0f,0f,0f};
							Konst._K.enItemName recParaItemType = refObj.itemRefDt[
								refObj.personRefDt[personNo].possessingItemSNo
								].itemTypeNo;
							refObj.SetThrowItemDt(false, refObj.personRefDt[personNo].charTypeNo, recParaItemType,
							                      ref posYDataRaiseHeight, ref itemHitType, ref refPointRange[0], ref refPointRange[1], ref refPointRange[2]);
							refObj.SetReleasedItemPos(refObj.personRefDt[personNo].possessingItemSNo, posNow.x, posNow.y + posYDataRaiseHeight*5, posNow.z, dirn);
							refObj.personRefDt[personNo].possessingItemSNo = -1;
						}
						// ラダーから落ちた時の処理
						if (stateActMv == Konst._K.enActMv.eam_ladder) {
							// Being hit on a ladder drops the ladder flags, which lets the
							// character fall.
							mapChip.ladder_f = false;
							mapChip.ladderLowBeam_f = false;
						}
						//20180820
						bool hitItemIsC_Smoke = false;
						// A smoke item hit is excluded from the rolling-launch case.
						if (hitIndexOfTroItem >= 0 && refObj.itemRefDt[hitIndexOfTroItem].itemTypeNo == Konst._K.enItemName.ein_C_Smoke) {
							hitItemIsC_Smoke = true;
						}
						// A non-smoke item hit, any of the four gimmick types, a spinning gear or
						// a ladder hit launches the character as a jump. a_charState is written
						// first because SetPersonDamageFromEnemy reads it.
						if ((needFlip_f && (! hitItemIsC_Smoke)) ||
						    (areGearsSpinning_f &&
						 	(gmkTypeOfGearsSpinning == Konst._K.enGmkType.ecw_rck
						 	|| gmkTypeOfGearsSpinning == Konst._K.enGmkType.ecw_lnc2D
						 	|| gmkTypeOfGearsSpinning == Konst._K.enGmkType.ecw_pilD
						 	|| gmkTypeOfGearsSpinning == Konst._K.enGmkType.ecw_pilU))
						    || isGearSpinning_f || stateActMv == Konst._K.enActMv.eam_ladder) {//ジェットアッパー等ローリング開始、からの砂嵐回転で回転終わっても飛んだままの状態を回避
						 	if (needFlip_f) {
						 		// An item hit plays that item's hit sound; the other cases play a
						 		// fixed sound.
						 		sndObj.SetSEItem(refObj.itemRefDt[hitIndexOfTroItem].itemTypeNo, Konst._K.enItemSESet.eis_hit);
						 	} else {
						 		sndObj.SetAndPlayEtcSE("SE57");
						 	}
						 	refObj.personRefDt[personNo].a_charState = Konst._K.enActMv.eam_itmDefL; // 投げ待機による起き上がり防止
						 	stateActMv = Konst._K.enActMv.eam_jump;	// ローリングしながら水平に飛ぶ
						 // 砂嵐で回転開始、からの回転終わっても飛んだままの状態を回避する対策◎
						 	if (isGearSpinning_f) {
						 		// A gear hit overrides the attacker state written just above.
						 		refObj.personRefDt[personNo].a_charState = Konst._K.enActMv.eam_grpCnlBk;
						 	}
						}
						SetFlyMotion(adjFloorHeight, needFlip_f, cncAtkFlg, hitItemIsC_Smoke, hitIndexOfTroItem);	// ヨロけ準備

						if (isGearSpinning_f) {
							// A gear hit passes fixed arguments and marks the gear-launch flag;
							// every other hit passes the recorded attacker state and type.
							refObj.SetPersonDamageFromEnemy(personNo, Konst._K.enActMv.eam_normal, Konst._K.enEnemyTypeNo.eet_non, false, true,
							                                Konst._K.enGmkType.ecw_gerL, -1);	// ヨロけ設定
							refObj.personRefDt[personNo].flyFromGear_f = true;	//歯車吹っ飛び対策
						} else {
							refObj.SetPersonDamageFromEnemy(personNo,
							                                refObj.personRefDt[personNo].a_charState,
							                                refObj.personRefDt[personNo].a_charTypeNo,
							                                needFlip_f,
							                                areGearsSpinning_f,
							                                gmkTypeOfGearsSpinning, hitIndexOfTroItem);	// ヨロけ設定
						}

						// The attacker's hit flag is set only for player or enemy hits, not for
						// item, gimmick or gear hits.
						if (needFlip_f == false && isGearSpinning_f == false && areGearsSpinning_f == false) {
							refObj.SetAtkHitFlag(refObj.personRefDt[personNo].a_charNo, personNo);	// あたり判定処理
						}
					}
				}
			}
		}
		// With no new damage, the four flying states continue their flight. On frozen frames, x is
		// rebuilt from posDisp by inverting its formula: posDisp.x 80 with leftToCenter 4 facing
		// right gives back 100.
		if (damageSet_f == false) {
			if (stateActDm == Konst._K.enActDm.ead_fly1_f ||
			    stateActDm == Konst._K.enActDm.ead_fly1_b ||
			    stateActDm == Konst._K.enActDm.ead_grpFlyA ||
			    stateActDm == Konst._K.enActDm.ead_grpFlyB) {
				SetFlyingMotion(adjFloorHeight, ref inputZAxis);							// 飛行
				if (refObj.updateTime_f == false) {											// 休止中
					posNow.x = posDisp.x + leftToCenter * 5 * dirn;							// リード更新
				}
			} else if (IsGraspedNoMoveState() == true) {
				// A grasped character that cannot move follows SetGraspMotion instead.
				SetGraspMotion(dirn, ref adjFloorHeight);
			}
		}
		// In a duel, each person marks itself as judged. The result is decided only once both are
		// judged and no result exists yet: both finished gives a draw, otherwise the finished side
		// loses (0 finished gives Win2P). Once a result is set, its state becomes VanishWait.
		if(stgNo == Konst._K.enStageSeq.ess_Duel) {
			refObj.playerRefDt[personNo].duelKOJudged_f = true;
			if(refObj.playerRefDt[0].duelKOJudged_f 				//対決KO判定更新
			   && refObj.playerRefDt[1].duelKOJudged_f
			   && refObj.duelResult == Konst._K.enDuelResult.edr_non) {
				bool[] duelKOFinishedFlg = new bool[2] {
					refObj.playerRefDt[0].duelKOFinished_f,
					refObj.playerRefDt[1].duelKOFinished_f
				};
				if (refObj.playerRefDt[0].duelKOFinished_f || refObj.playerRefDt[1].duelKOFinished_f) {
					if(duelKOFinishedFlg[0] && duelKOFinishedFlg[1]) {
						refObj.duelResult = Konst._K.enDuelResult.edr_Draw;
					} else if(duelKOFinishedFlg[0]) {
						refObj.duelResult = Konst._K.enDuelResult.edr_Win2P;
					} else if(duelKOFinishedFlg[1]) {
						refObj.duelResult = Konst._K.enDuelResult.edr_Win1P;
					}
					refObj.duelResultState = Konst._K.enDuelResultState.eds_VanishWait;
				}
			}
		} else if (stgNo == Konst._K.enStageSeq.ess_Survival) {
			// In survival mode, a 1P game ends on dead1P_f; any other mode needs both players
			// dead.
			if (refObj.survivalResultState == Konst._K.enSurvivalResultState.ess_non) {
				if (kDt.dead1P_f) {
					if (kDt.GetGameMode() == Konst._K.enGameMode.egm_1P
						|| (kDt.GetGameMode() != Konst._K.enGameMode.egm_1P
							&& kDt.dead2P_f)) {
						refObj.survivalResultState = Konst._K.enSurvivalResultState.ess_VanishWait;
					}
				}
			}
		}

		// The grabber number is read once and used for the y/z sync and for
		// SetPosDtReleasedFromPredator.
		int keeperNoUsedYet = refObj.personRefDt[personNo].predatorNo;//参照情報はあとで後ろの方で使う
		if (IsGraspedNoMoveState() == true && keeperNoUsedYet >= 0)							// 掴み行動不可中は相手の変化に同調する
		{
			RefereeObj.PersonRefDt oppo = refObj.personRefDt[keeperNoUsedYet];
			// Only y and z are copied from the grabber; x is left to the calls below.
			posNow.y = oppo.posY;
			posNow.z = oppo.posZ;
		}

		//相手のリード受け情報更新
		SetPosDtReleasedFromPredator(keeperNoUsedYet, dirn);

		// The display x uses the same offset as before, with the facing from this frame.
		posDisp.x = posNow.x - leftToCenter * 5 * dirn;
		float dispRecoveYh = 0;
		// A nonzero animePr column 2 replaces the walk offset. Walking on an even frame with
		// column 2 at 0 gives -1. For example, y 20, z 30 and offset -1 give posDisp.y 45.
		float dispRecoveYl = animePr[animIndex, 2];
		if (stateActMv == Konst._K.enActMv.eam_walk && animIndex%2 == 0) {
			dispRecoveYh = -1;								// 接地面上げ下げ操作対策★★★
		}
		if (dispRecoveYl != 0) {
			dispRecoveYh = dispRecoveYl;
		}
		// ○ブロック横下り
		float dispYNotFloor = 0;
		// When the chip to the south is a beam matching the center but the character is not on a
		// beam, the display is lowered by one chip width.
		if (!mapChip.beam_f && mapChip.southBeam_f && mapChip.south == mapChip.center) {
			dispYNotFloor = TEQ_SPEEDX_SOBUT;
		}
		posDisp.y = posNow.y + posNow.z + dispRecoveYh * 5 - dispYNotFloor;
		float zHos = 0;
		if (stateActMv == Konst._K.enActMv.eam_grasp || stateActMv == Konst._K.enActMv.eam_grpAtkA || stateActMv == Konst._K.enActMv.eam_grpAtkB || stateActMv == Konst._K.enActMv.eam_grpUKick || stateActMv == Konst._K.enActMv.eam_grpThrow || stateActMv == Konst._K.enActMv.eam_graspPr) {
			// Grasp states add one unit of 5 to the draw order.
			zHos = 1;															// 掴まれている対象が上層になるように微調整をする
		}
		//重なってるキャラたちの表示状態reload↓ sorting Layerだとドット単位切ってるからか機能しないのね⭐
		GetComponent<SpriteRenderer>().sortingOrder = 10000 + -(int)(posNow.z - zHos * 5);	// 手前と奥のキャラが被って見える対策

		posDisp.z = 0;

		/* 死亡カメラ移動範囲外特殊演出開始 */
		if(goCam.transform.position.y - 540 > posDisp.y //カメラ画面枠Yとは"カメラ中心座標(540-0)−画面中心から見て上下YのMax状態時の座標の単位量(Max=540)(くらい)"のこと
		   && stateActDm != Konst._K.enActDm.ead_death
		   && stateActDm != Konst._K.enActDm.ead_awake
		   && stateActMv != Konst._K.enActMv.eam_walk
		   && stateActMv != Konst._K.enActMv.eam_ladder) {
			// Dropping below the camera's bottom edge (camera y minus 540) outside the excluded
			// states counts as a fall death. Because the state becomes death, this cannot trigger
			// again.
			fallDead_f = true;
			fallDead_dc = FALL_DEAD_MAX;
			SetForceRecoverPointOnLadder();
			stateActDm = Konst._K.enActDm.ead_death;										// 死亡扱い
		} else if(fallDead_dc > 0
		          && refObj.updateTime_f) {
			// The fall-death counter goes down only on active frames.
			fallDead_dc--;																	// 落下時消滅カウントダウン
		}

		//矩形情報をここで設定
		SetRectPlayerMv(dirn, posNow.y + posNow.z);

		// The transform scale is assigned only further down, so the sign sent here is the facing
		// at frame start.
		refObj.SetUpdatePersonPosStateDt(personNo,
		                                 posNow.x, posNow.y, posNow.z, Funk._F.GetSign_F(transform.localScale.x),								// 参照情報に記録
		                                 stateActMv, stateActDm, animIndex, (int)leftToCenter);
		SetPosDataFromDisp();																// Vector2型の表示用位置を前述のの各表示用位置記憶配列に記録する
		//キャラ点滅処理
		if((mutekiBlinkTime_dc)%4 > 1
		   || (stateActDm == Konst._K.enActDm.ead_awake && mutekiBlinkTime_dc > 1)
		   || IsAwakeMutekiAtkBlink()) {
			// The blink sprite shows when the counter mod 4 is 2 or 3: a counter of 6 blinks, 5
			// does not. It also shows while awake with a counter above 1, or during the awake
			// invincible attack.
			GetComponent<SpriteRenderer>().sprite = spriteLoad.GetPlSpriteFromSpriteNo(dead[9], (int)playerType);	// 無敵点滅表示
		}
		if(mutekiBlinkTime_dc > 0 && refObj.updateTime_f) {
			mutekiBlinkTime_dc--;														//ヨロけ中リセットカウントダウン フレームが変わる場合
		}
		//継続カウンウトを参照情報に記録
		refObj.SetContinueCount(personNo);

		// Splash or fall death hides the sprite with a zero scale, unless the needle-death flag is
		// set.
		if (needleDeath_f == false) {
			if (splash_f || fallDead_f)														// 着水処理開始　or 落下死
			{
				scale = new Vector3(0,0,0);													// 表示消す
			}
		}
		transform.localScale = scale;														// 状態に応じたスケール形式代入

		// The camera follows when IsCameraMove agrees. In area 0 of the level named Stage11-5 it
		// always follows.
		if (IsCameraMove(ref midCamPos_f)) {											// カメラ移動条件
			SetCameraPos();
		} else if (Application.loadedLevelName == "Stage11-5" && stgMng.GetStgAreaNo() == 0) {
			SetCameraPos();
		}

		//注視---------------------------------
		stateActMvPast = stateActMv;														// ステートをひとひとつ前に記憶しておく（着地硬直対策）
		// Both past states are saved after every comparison in this frame; saving them earlier
		// would break the transition checks in the enemy flight block.
		stateActDmPast = stateActDm;														// 以下同文（平飛行完了後の後方受身対策）**********************

		//滝●20180423エレベーター修正
		//常時行う
		bool walkType = false;
		// Only an undamaged character that is idle, walking or crouching counts as walk-type for
		// the forced area change.
		if (stateActDm == Konst._K.enActDm.ead_normal &&
		    (stateActMv == Konst._K.enActMv.eam_normal
		 	|| stateActMv == Konst._K.enActMv.eam_walk
		 	|| stateActMv == Konst._K.enActMv.eam_crouch)) {
			walkType = true;
		}
		// Chip indices are floor divisions by the chip width, so x in [k*W, (k+1)*W) gives k and a
		// negative x gives a negative index.
		int mapChipIndex_X = Mathf.FloorToInt(posNow.x / TEQ_SPEEDX_SOBUT);
		int mapChipIndex_Z = Mathf.FloorToInt(posNow.z / TEQ_SPEEDX_SOBUT);
		stgMng.SetForceAddAreaNo(mapChipIndex_X, mapChipIndex_Z, walkType);
		stgMng.SetPlayerMapChipDt(personNo, mapChipIndex_X, mapChipIndex_Z);


		// 泡の中
		bool waterEnter_f = false;
		// The z index is flipped to count from the other end: with 10 rows, index 2 becomes 7.
		int retZ = stgMng.mapChipMax_Z - 1 - mapChipIndex_Z;


		// A splash or death chip under the character blocks recording ground below.
		if (stgMng.GetMapChipProp(mapChipIndex_X,  retZ, Konst._K.enMapChipProp.emp_splash) || stgMng.GetMapChipProp(mapChipIndex_X,  retZ, Konst._K.enMapChipProp.emp_death)) {
			waterEnter_f = true;										// 着水判定処理
		}

		//着地可能判定結果----------オッケー　両方横に並ぶブロックの最大高さが　計算された自分の高さと等しいときのみ
		float unuseFloorHeight = adjFloorHeight;
		// Three chips on each side are converted to heights as (height*8 + lowestFloor)*5: a chip
		// height of 2 with lowestFloor 0 gives 80.
		float[] widthMapChip_right = new float[3];
		float[] widthMapChip_left = new float[3];
		for (int endurer = 0; endurer < 3; endurer++) {
			widthMapChip_right[endurer] =
					(stgMng.GetMapChipHeight(
							mapChipIndex_X  +  (endurer+1),
						retZ) * 8 + stgMng.lowestFloor) * 5;
			widthMapChip_left[endurer] =
					(stgMng.GetMapChipHeight(
							mapChipIndex_X  -  (endurer+1),
						retZ) * 8 + stgMng.lowestFloor) * 5;
		}

		bool floor_beAbleToLand = false;//判定条件
		bool congPlaD = false;
		bool condifu = false;
		bool condi = false;
		bool condifuTa = false;
		bool condiTa = false;

		// Ground can be recorded only if five things hold: both neighbours match the own height,
		// the first two chips on each side match it, and each side's three chips are level.
		// Alternatively, posGround.x may still be 0.
		if (unuseFloorHeight == widthMapChip_right[0] && unuseFloorHeight == widthMapChip_left[0]) {
			congPlaD = true;
		}
		if (unuseFloorHeight == widthMapChip_right[0] && widthMapChip_right[0] == widthMapChip_right[1]) {
			condifu = true;
		}
		if (unuseFloorHeight == widthMapChip_left[0] && widthMapChip_left[0] == widthMapChip_left[1]) {
			condi = true;
		}
		if (widthMapChip_right[0] == widthMapChip_right[1] && widthMapChip_right[2] == widthMapChip_right[1]) {
			condifuTa = true;
		}
		if (widthMapChip_left[0] == widthMapChip_left[1] && widthMapChip_left[2] == widthMapChip_left[1]) {
			condiTa = true;
		}

		//着地OR非着地判定
		if (congPlaD&& condifu&& condi && condifuTa && condiTa) {
			floor_beAbleToLand = true;										// 滑らずに着地しますよ
		} else {
			// 着地地面が透明な場合は、一時的に居着いている足元の床を利用する▲
			if (posGround.x == 0) {
				floor_beAbleToLand = true; // 幾度かリリースビルドで7-1最初踏みクリア◎
			}
		}
		// This flag holds last frame's ladder state and is updated just below, after its use.
		if (stateActMvLadderPast_f) {
			if (stateActMv == Konst._K.enActMv.eam_normal || stateActMv == Konst._K.enActMv.eam_walk) {
				floor_beAbleToLand = true;
			}
		}
		if (stateActMv == Konst._K.enActMv.eam_ladder) {
			stateActMvLadderPast_f = true;
		} else {
			stateActMvLadderPast_f = false;
		}
		bool attackCanthroughFloor = false; // ダメージ、けはり吹っ飛び、投げの吹っ飛び以外
		// These move states can pass through a floor without the spot being recorded as ground.
		if (stateActMv == Konst._K.enActMv.eam_jump ||
		    stateActMv == Konst._K.enActMv.eam_bakuma ||
		    stateActMv == Konst._K.enActMv.eam_ryubi ||
		    stateActMv == Konst._K.enActMv.eam_finSp1 ||
		    stateActMv == Konst._K.enActMv.eam_spinhead ||
		    stateActMv == Konst._K.enActMv.eam_sobut) {
			attackCanthroughFloor = true;
		}
		// Ground is recorded only while alive, not awake, not falling and not splashing.
		if (stateActDm != Konst._K.enActDm.ead_death &&
		    stateActDm != Konst._K.enActDm.ead_awake &&
		    fallDead_f == false && splash_f == false) {	// プレイヤーは落下・着水中じゃない　さらに落下死してない
			if (floor_beAbleToLand && ! waterEnter_f														// 着地可能　泡の中でない
			    || (stateActMv == Konst._K.enActMv.eam_ladder && stateActDm == Konst._K.enActDm.ead_normal)) {	// はしごのとき　ダメージ制御無し状態
				//着地可能だよ中
				bool atkTest = false; //着地できないの対策
				bool isItNonFlyerDamageOrThrow = false;
				// Idle and walk always count. Sobut, headbutt and elbow count only for the listed
				// enemy types.
				switch (stateActMv) {
				case Konst._K.enActMv.eam_normal:
				case Konst._K.enActMv.eam_walk:
					isItNonFlyerDamageOrThrow = true;
					break;
				case Konst._K.enActMv.eam_sobut:
					if (charDebugType == Konst._K.enEnemyTypeNo.eet_Abo) {
						isItNonFlyerDamageOrThrow = true;
					}
					break;
				case Konst._K.enActMv.eam_headbutt:
					switch(charDebugType) {
					case Konst._K.enEnemyTypeNo.eet_Wil:
					case Konst._K.enEnemyTypeNo.eet_Row:
					case Konst._K.enEnemyTypeNo.eet_Mas:
					case Konst._K.enEnemyTypeNo.eet_Ex05:
						isItNonFlyerDamageOrThrow = true;
						break;
					}
					break;
				case Konst._K.enActMv.eam_elbow:
					switch(charDebugType) {
					case Konst._K.enEnemyTypeNo.eet_Wil:
					case Konst._K.enEnemyTypeNo.eet_Row:
					case Konst._K.enEnemyTypeNo.eet_Abo:
					case Konst._K.enEnemyTypeNo.eet_Mas:
					case Konst._K.enEnemyTypeNo.eet_Cod:
						isItNonFlyerDamageOrThrow = true;
						break;
					}
					break;
				}
				// The last safe ground is saved when the character stands exactly on the floor in
				// a counted state, or stands undamaged on a ladder.
				if ((posNow.y == floorHeight && isItNonFlyerDamageOrThrow)
				    || (stateActMv == Konst._K.enActMv.eam_ladder && stateActDm == Konst._K.enActDm.ead_normal)) {			// 地面到達1	(着地可能地面の状態)
					posGround.x = posNow.x;
					posGround.y = posNow.y;
					posGround.z = posNow.z;
					posGroundDir = dirn;
				} else if (attackCanthroughFloor) {
					atkTest = true;
				}
				// While walking over a chip whose height differs from the adjusted floor,
				// posGround.z is left unchanged.
				if (stateActMv == Konst._K.enActMv.eam_walk
				    && adjFloorHeight != (stgMng.GetMapChipHeight(mapChipIndex_X, retZ) * 8
				         + stgMng.lowestFloor) * 5) //歩行系の9時リード中の座標軸対策★★★
				{
					// 歩行中の対応
				} else {
					posGround.z = posNow.z; 					//着地処理・・この矩形Groundの座標に格納するんだなあ✨
				}
				// はしごからの落下エフェクトで使えるように変数を作った
				ladderForFall_f = false;
				// This flag is set only while the character is on a ladder and undamaged.
				if (stateActMv == Konst._K.enActMv.eam_ladder && stateActDm == Konst._K.enActDm.ead_normal) {
					ladderForFall_f = true;
				}
				//後は補正処理---落ち拾い位置調整●落ち拾い
				else if (congPlaD == false && atkTest == false) {
					//減らさずに連続部分 ↓
					if (condifu) {
						// If the neighbours do not all match, the saved x is moved to the first
						// level run. With index 10 and chip width W, a level run on the right
						// gives 12*W - 5.
						posGround.x = (mapChipIndex_X  + 2) * TEQ_SPEEDX_SOBUT - 5;							//しゃがみ系の吸われてきたときの救済
					} else if (condi) {
						posGround.x = (mapChipIndex_X  - 2) * TEQ_SPEEDX_SOBUT;							//しゃがみ系の吸われてきたときの救済
					} else if (condifuTa) {
						posGround.x = (mapChipIndex_X  + 3) * TEQ_SPEEDX_SOBUT - 5;							//しゃがみ系の吸われてきたときの救済
					} else if (condiTa) {
						posGround.x = (mapChipIndex_X  - 3) * TEQ_SPEEDX_SOBUT;							//しゃがみ系の吸われてきたときの救済
					}
				}
			}
				else {
				//着地処理、なし
			}
		}
		// The groggy reference is released once the character is no longer groggy.
		if(stateActDm != Konst._K.enActDm.ead_groggy && groggyNo >= 0) {		// グロッギー以外　グロッギーへの参照情報is残ってる→消す
			refObj.DestroyGroggyNo(ref groggyNo);		// グロッギー紙力削除
		}
		refObj.SetClearGraspStateDt(personNo);		// つかみ掴み技終わり
		refObj.SetClearGraspedStateDt(personNo);	// 掴み技に合わせたアレ ﾊﾟﾝﾁｬ
		if(stateActMv == Konst._K.enActMv.eam_graspPr) {
			//つかまれた側の記録
		} else {
			// The grasping-opponent record is updated unless this person is the one grasped.
			refObj.SetGraspingOppNo(personNo);
		}
		//着地している地面の情報を更新
		if(adjFloorHeight == floorHeight) {										// 足元高さが等しい　着地してる
			refObj.personRefDt[personNo].floorLanding_f = true;
		} else {
			refObj.personRefDt[personNo].floorLanding_f = false;
		}

		//------対決の謎。条件鬼多い
		refObj.playerRefDt[personNo].targetable_f = refObj.IsPlayerAlive(personNo); //ターゲット可能かどうかを更新
		// The finish flag is written after targetability has been refreshed for this frame.
		refObj.SetFinishFlagOn(personNo);														//フィニッシュ攻撃が対象Xを超えたかどうか記録


		// The log text is rebuilt every frame from the final axes and move values.
		log = (thisObj2P_f == true ? "PLAYER2 =>" : "PLAYER1 =>") + "X_VECTOR = " + inputXAxis + "" + "Z_VECTOR = " + inputZAxis + "    FRAME = " + SingletonMonoBehaviour<InputReceiver>.Instance.frameCount + "\nREALMOVE_X = " + posAddMove.x + "MOVEFLG = " + dontmove + "\n";			// ポーズ画面上での表示★20130204
		if (GameObject.Find("POSUI") != null) {												//プレビューテキスト更新
			GameObject.Find("POSUI").GetComponent<Text>().text = string.Empty+SingletonMonoBehaviour<InputReceiver>.Instance.frameCount;
		}

		// The marker is placed again after all state changes, so it ends the frame matching the
		// final facing and death state.
		if (sprtPlayerNo != null) {//プレーヤーマーカー移動
			//プレーヤーの左右方向に対応した移動
			if (transform.localScale.x > 0 && stateActDm != Konst._K.enActDm.ead_death) {//右向きかつ死んでいないとき
				sprtPlayerNo.transform.localScale = new Vector3(5, 5);
				sprtPlayerNo.transform.localPosition = new Vector3(posNow.x + -40, posNow.y + posNow.z + 350);

			} else if (transform.localScale.x > 0 && stateActDm == Konst._K.enActDm.ead_death) {//右向きかつ死んでいるとき
				brinkPosition = sprtPlayerNo.transform.position;
				sprtPlayerNo.transform.position = brinkPosition;
			}

			if (transform.localScale.x < 0 && stateActDm != Konst._K.enActDm.ead_death) {//左向きかつ死んでいないとき
				sprtPlayerNo.transform.localScale = new Vector3(5, 5);
				sprtPlayerNo.transform.localPosition = new Vector3(posNow.x + -40, posNow.y + posNow.z + 350);

			} else if (transform.localScale.x < 0 && stateActDm == Konst._K.enActDm.ead_death) {//左向きかつ死んでいるとき
				brinkPosition = sprtPlayerNo.transform.position;
				sprtPlayerNo.transform.position = brinkPosition;
			}

			// *******死亡してから消滅するまでの一連*********
			if (stateActDm == Konst._K.enActDm.ead_death &&
			    (refObj.playerRefDt[personNo].gameOverTimeFin_f == true ||
			 refObj.playerRefDt[personNo].duelKOFinished_f == true)) { //対決KO演出が完了している場合などのとき
				sprtPlayerNo.transform.localScale = Vector3.zero;
			}
		}

	}
}
