/*
 * Drives the per-frame menu and story-screen logic for a stage controller split across partial
 * files. The first part runs the online pause menu and can resume play, cut the network session or
 * return to the title. Map-chip slots record each player's tile so IsAllPlayerOnGimmickFloor can
 * test whether the players stand on a given gimmick tile. SetGameModeAtTitle moves the title,
 * key-config and play-mode cursors. SetSceneScreen reads buttons from the network receiver or
 * local input, hands off to the online pause handler while paused, and then runs the branch for
 * the current scene to page through screens, count down timers or change stage.
 */
using UnityEngine;

public partial class StageMng : MonoBehaviour {

	//オンラインポーズ画面用--------------------------------------------------------------------
	private void GetOnlinePausingInput(){

		// Only the first pad's stick is read here, so the cursor moves on player one's axis no
		// matter who paused.
		GamepadInput.GamePad.Index inputNo = GamepadInput.GamePad.Index.One;

		// Holds the Y axis from the previous call; the cursor moves only when this is 0, so
		// holding the stick moves it one step instead of every frame.
		float onlinePauseAxis = inputAxisYPast;		//ポーズ画面用のアクシス
		Vector2 axes = inputK.GetAxes(inputNo, false);		//アクシスを取得
        bool StartInput = inputK.GetConfedButtonDown(
            (int)GetInputConfigedButton(Konst._K.enInputButton.eib_D, false)
            , false, Konst._K.enInputButton.eib_D, inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_S, false));	//スタートボタンの取得（通常）
        bool Bcontinue = inputK.GetConfedButtonDown(
            (int)GetInputConfigedButton(Konst._K.enInputButton.eib_B, false)
            , false, Konst._K.enInputButton.eib_B, inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_B, false));	//ボタンBの取得（通常）
        bool AEntry = inputK.GetConfedButtonDown(
            (int)GetInputConfigedButton(Konst._K.enInputButton.eib_A, false)
            , false, Konst._K.enInputButton.eib_A, inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_A, false));	//ボタンAの取得（通常）

		// While inputStartPushing_f is set, a Start press returns at once and leaves the flag set;
		// the first call without Start clears it, so the press that opened the menu cannot also
		// close it.
		if (StartInput && onlinePauseDt.inputStartPushing_f) {
			return;
		}
		onlinePauseDt.inputStartPushing_f = false;

		//上下の入力が０の場合

		switch (onlinePauseDt.mode) {
		// Items run continue, disconnect, exit with wrap-around: positive Y moves back one item,
		// negative Y moves forward one. In an online duel there is no exit item, so both
		// directions from continue land on disconnect.
		case enOnlinePauseMode.eopm_continue:
			// Every move also needs GetOnlineMyDenyInput to be false, so a locked player cannot
			// move the cursor.
			if (axes.y > 0 && onlinePauseAxis == 0 && !GetOnlineMyDenyInput()) {
				
				//オンライン対戦の場合
				if (kDt.GetGameMenu() == Konst._K.enGameMenu.egm_OnlineDuel) {
					onlinePauseDt.mode = enOnlinePauseMode.eopm_disconnect;
				}
				else {
					onlinePauseDt.mode = enOnlinePauseMode.eopm_exitGame;
				}
				
			} else if (axes.y < 0 && onlinePauseAxis == 0 && !GetOnlineMyDenyInput()) {
					onlinePauseDt.mode = enOnlinePauseMode.eopm_disconnect;
			}
			break;
			
		// From disconnect, negative Y normally goes on to exit; in an online duel it wraps back to
		// continue, which gives a two-item loop.
		case enOnlinePauseMode.eopm_disconnect:
			if (axes.y > 0 && onlinePauseAxis == 0 && !GetOnlineMyDenyInput()) {
				onlinePauseDt.mode = enOnlinePauseMode.eopm_continue;
			} else if (axes.y < 0 && onlinePauseAxis == 0 && !GetOnlineMyDenyInput()) {
				
				//オンライン対戦の場合
				if (kDt.GetGameMenu() == Konst._K.enGameMenu.egm_OnlineDuel) {
					onlinePauseDt.mode = enOnlinePauseMode.eopm_continue;
				}
				else {
					onlinePauseDt.mode = enOnlinePauseMode.eopm_exitGame;
				}
			}
			break;
			
		// Exit is only reached outside online duels; positive Y returns to disconnect and negative
		// Y wraps to continue.
		case enOnlinePauseMode.eopm_exitGame:
			if (axes.y > 0 && onlinePauseAxis == 0 && !GetOnlineMyDenyInput()) {
				onlinePauseDt.mode = enOnlinePauseMode.eopm_disconnect;
			} else if (axes.y < 0 && onlinePauseAxis == 0 && !GetOnlineMyDenyInput()) {
				onlinePauseDt.mode = enOnlinePauseMode.eopm_continue;
			}
			break;
		}
		//アクシスをポーズフラグに保存
		inputAxisYPast = axes.y;
		// The second player's stored axis is overwritten with player one's value too, so the two
		// stay in step while this menu is open.
		inputAxisY2PPast = axes.y;

        //内部Input処理

		//Startボタンを押した（Startボタンを押した瞬間は、連結で押さないように処理）
		if (StartInput || (Bcontinue && onlinePauseDt.mode == enOnlinePauseMode.eopm_continue) || (AEntry && onlinePauseDt.mode == enOnlinePauseMode.eopm_continue)) {
			onlinePauseDt.pausing_f = false;
			onlinePauseDt.pausedInput_f = true;
			// The shared input receiver's pause flag is cleared along with the local pause data.
			SingletonMonoBehaviour<InputReceiver>.Instance.onlinePause = false;

		}

		//画面を抜ける時の処理
		if (onlinePauseDt.goTitle_f) {
			// Once goTitle_f is set, every later call repeats the fade-and-change request to the
			// title scene.
			SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
		} else if (AEntry && onlinePauseDt.mode == enOnlinePauseMode.eopm_disconnect) {
			// A on disconnect moves to the disconnected mode, swaps the sprite and sets the
			// offline pause flag before the session is closed.
			onlinePauseDt.mode = enOnlinePauseMode.eopm_disconnected;
			bltObj.ChangedSpOnlineDisConnected(true);
			pauseDt.pausing_f = true;

			//コネクションを切断
			SingletonMonoBehaviour<NetworkManager>.Instance.CloseSession();
		} else if (AEntry && onlinePauseDt.mode == enOnlinePauseMode.eopm_exitGame) {
			// A on exit sets goTitle_f and locks input, so later calls take the branch above.
			onlinePauseDt.goTitle_f = true;
			SetDenyInput(true);
			SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
			
			//コネクションを切断
			SingletonMonoBehaviour<NetworkManager>.Instance.CloseSession();
			
		} else if (StartInput && onlinePauseDt.mode == enOnlinePauseMode.eopm_disconnected) {
			// In disconnected mode Start clears both online and offline pause state and puts the
			// cursor back on continue.
			onlinePauseDt.pausing_f = false;
			onlinePauseDt.pausedInput_f = true;
			SingletonMonoBehaviour<InputReceiver>.Instance.onlinePause = false;
			pauseDt.pausing_f = false;
			onlinePauseDt.mode = enOnlinePauseMode.eopm_continue;

			//画面遷移用のフラグを設定
			if (Application.loadedLevelName == "VersusLobby") {
				onlineVersusFade_f = true;
			}
		}
	}
	//------------------------------------------------------------------------------------------

    //マップチップ制御用関数
    public void SetPlayerMapChipID(int personNo)
    {
		// Writes personNo as the ID of the slot with the same index, so personNo must be a valid
		// index into plMChipDt.
		plMChipDt[personNo].personID = personNo;   
    }

	/// <summary>
	/// Records a player's tile coordinates in any slot that is free (ID -1) or already belongs to
	/// that player.
	/// </summary>
	public void SetPlayerMapChipDt(int personNo, int arrX, int arrZ)
    {
		// Both slots are visited, so if both are still -1 the same player's data fills both slots.
		for (int i = 0; i < 2; i++) {
			if (plMChipDt[i].personID == -1 || plMChipDt[i].personID == personNo) {
				plMChipDt[i].personID = personNo;
				plMChipDt[i].arrX = arrX;
				plMChipDt[i].arrZ = arrZ;
			}
		}
    }

    //渡された引数のオブジェクト(主人公)がプレイヤー
    //どっちもいるオブジェクト上にいるかチェックする
	//stand_fを設定することで、足場状態のキャラがいるかどうかの判別が可能
    public bool IsAllPlayerOnGimmickFloor(int gmNo, bool stand_f = false, bool denyInput_f = false)
    {
        // Returns whether every player counted here stands on a tile whose gimmickNo equals gmNo;
        // a dead player counts as satisfied in two-player play. It can also lock input and change
        // character state as side effects.
        bool ret = false;
		
		// Stored Z indices are flipped before the map lookup: with mapChipMax_Z 10 and a stored
		// arrZ of 3, the row read is 9 - 3 = 6.
		int arrZRight = this.mapChipMax_Z - 1;

		bool[] endCheck = new bool[2];
		bool[] deadCheck = new bool[2];

		// One player is checked in 1P mode and two in every other mode.
		int personCount = 1;

		if (this.kDt.GetGameMode() != Konst._K.enGameMode.egm_1P)
			personCount = 2;

		//プレイヤーの数の分回す
		for (int i = 0; i < personCount; ++i) {
			//指定されたプレイヤーの配列を取得
			int arrX = plMChipDt[i].arrX;

            int arrZ = (arrZRight - plMChipDt[i].arrZ);

			bool charDead = false;
			// The character-state half of the death test passes when the state is eam_normal or
			// the damage state is death.
			if (refObj.personRefDt[i].charState == Konst._K.enActMv.eam_normal 
			    || refObj.personRefDt[i].charDamage == Konst._K.enActDm.ead_death) {
				charDead = true;
			}

			bool deadValue = kDt.dead1P_f;
			if (i == 1) {
				deadValue = kDt.dead2P_f;
			}

			// A player counts as dead only when the global dead flag for that side and the state
			// test above both hold.
			if (deadValue && charDead) {
				deadCheck[i] = true;
			}

			//追加ステージのみの対処（オブジェクト気ステージで死亡者が居た場合の対策を行う）
			if (!deadCheck[i] && Application.loadedLevelName == "Stage06-2" && GetStgAreaNo() == 2) {
				arrZ = plMChipDt[i].arrZ;
			}

			//Z配列を0にしてしまったので、（X配列には一切影響はありません。）
			//その配列番号から-1する必要がある。
			if (stageMapDt[arrZ, arrX].gimmickNo == gmNo) {
				if (stand_f) {
					// The state is read through the slot's personID, not the loop index, so the
					// slot order need not match player order.
					int personID = plMChipDt[i].personID;
					switch (refObj.personRefDt[personID].charState) {
						case Konst._K.enActMv.eam_normal:
						case Konst._K.enActMv.eam_walk:
						case Konst._K.enActMv.eam_crouch:
						case Konst._K.enActMv.eam_punchA:
						case Konst._K.enActMv.eam_punchB:
						case Konst._K.enActMv.eam_kick:
						case Konst._K.enActMv.eam_tensatu:
						case Konst._K.enActMv.eam_headbutt:
						case Konst._K.enActMv.eam_elbow:
						case Konst._K.enActMv.eam_sobut:
						case Konst._K.enActMv.eam_finA:
						case Konst._K.enActMv.eam_finB:
						case Konst._K.enActMv.eam_finSp1:
						case Konst._K.enActMv.eam_finSp2:
						case Konst._K.enActMv.eam_itmDefV:
						case Konst._K.enActMv.eam_itmDefH:
						case Konst._K.enActMv.eam_itmDefL:
						case Konst._K.enActMv.eam_carryNormal:
						case Konst._K.enActMv.eam_carryWalk:
							endCheck[i] = true;
							break;
						default:
							break;
					}
				} else {
					endCheck[i] = true;
                }
            }
        }

		// In 1P mode only player one's tile result decides; deadCheck is not used.
		if (this.kDt.GetGameMode() == Konst._K.enGameMode.egm_1P) {
            if (endCheck[0])    ret = true;
        } else {
			// In two-player modes each side must be on the tile or dead; with only player one on
			// the tile and player two alive, the result is false.
			if ((endCheck[0] || deadCheck[0]) && (endCheck[1] || deadCheck[1]))
                ret = true;
			else 
				ret = false;
				
			//入力を無効にする場合（乗っていない側は２Pの入力を無効にしておく。）
			if (denyInput_f) {
				if (endCheck[0])
					refObj.playerRefDt[0].denyInput_f = true;
				if (endCheck[1])
					refObj.playerRefDt[1].denyInput_f = true;

				if (refObj.playerRefDt[0].denyInput_f && refObj.playerRefDt[1].denyInput_f) {
					if (endCheck[0])
						refObj.playerRefDt[0].denyInput_f = false;
					if (endCheck[1])
						refObj.playerRefDt[1].denyInput_f = false;
				}
			}
        }

		// For gimmick 2 in Stage01-2, a player counts only if landed or crouching. That player is
		// forced to the normal state, locked and marked onShip_f; otherwise their tile result is
		// dropped, and the result is worked out again under the same rules.
		if (Application.loadedLevelName == "Stage01-2" && gmNo == 2) {
			if (endCheck[0]) {	//プレイヤー１が乗っている時
				if (refObj.personRefDt[0].floorLanding_f || refObj.personRefDt[0].charState == Konst._K.enActMv.eam_crouch) {
					refObj.personRefDt[0].charState = Konst._K.enActMv.eam_normal;
					refObj.playerRefDt[0].denyInput_f = true;
					refObj.personRefDt[0].onShip_f = true;
				}
				else {
					endCheck[0] = false;
				}
			}
			if (endCheck[1]) {	//プレイヤー２が乗っている時
				if (refObj.personRefDt[1].floorLanding_f || refObj.personRefDt[1].charState == Konst._K.enActMv.eam_crouch) {
						refObj.personRefDt[1].charState = Konst._K.enActMv.eam_normal;
						refObj.playerRefDt[1].denyInput_f = true;
						refObj.personRefDt[1].onShip_f = true;
				}
				else {
					endCheck[1] = false;
				}
			}

			// The earlier result is overwritten here, so this stage's stricter landing test is the
			// one returned.
			if (this.kDt.GetGameMode() == Konst._K.enGameMode.egm_1P) {
				if (endCheck[0]) 	ret = true;
				else 				ret = false;
			} else {
				if ((endCheck[0] || deadCheck[0]) && (endCheck[1] || deadCheck[1]))
					ret = true;
				else 
					ret = false;
					
				//入力を無効にする場合（乗っていない側は２Pの入力を無効にしておく。）
				if (denyInput_f) {
					if (endCheck[0])
						refObj.playerRefDt[0].denyInput_f = true;
					if (endCheck[1])
						refObj.playerRefDt[1].denyInput_f = true;
					
					if (refObj.playerRefDt[0].denyInput_f && refObj.playerRefDt[1].denyInput_f) {
						if (endCheck[0])
							refObj.playerRefDt[0].denyInput_f = false;
						if (endCheck[1])
							refObj.playerRefDt[1].denyInput_f = false;
					}
				}
			}
		}

       return  ret;
    }
    
	//選択しているゲームモードに変更する関数
	private void SetGameModeAtTitle(float inputY) {
	    // A negative inputY moves the cursor down. Any other value, including 0, moves it up, so
	    // callers should pass only a nonzero axis.
	    if (selectTitleMode == enSelectingTitleMode.est_TitleMenu) {
			// Title menu order is Story, Duel, Survival, Online, KeyConfig, Option, GameExit, with
			// wrap-around. Survival is skipped in both directions unless gameAllClear_f is set.
			switch (kDt.GetGameMenu()) {
				case Konst._K.enGameMenu.egm_Story:
					if (inputY < 0)			kDt.SetGameMenu(Konst._K.enGameMenu.egm_Duel);
					else					kDt.SetGameMenu(Konst._K.enGameMenu.egm_GameExit);
					break;
				case Konst._K.enGameMenu.egm_Duel:
					if (inputY < 0) {
						if (gameAllClear_f) 	kDt.SetGameMenu(Konst._K.enGameMenu.egm_Survival);
						else					kDt.SetGameMenu(Konst._K.enGameMenu.egm_Online);
					} else {					kDt.SetGameMenu(Konst._K.enGameMenu.egm_Story);
					}
					break;
				case Konst._K.enGameMenu.egm_Survival:
					if (inputY < 0)			kDt.SetGameMenu(Konst._K.enGameMenu.egm_Online);
					else					kDt.SetGameMenu(Konst._K.enGameMenu.egm_Duel);
					break;
				case Konst._K.enGameMenu.egm_KeyConfig:
					if (inputY < 0)			kDt.SetGameMenu(Konst._K.enGameMenu.egm_Option);
					else					kDt.SetGameMenu(Konst._K.enGameMenu.egm_Online);
					break;
				case Konst._K.enGameMenu.egm_Option:
					if (inputY < 0)			kDt.SetGameMenu(Konst._K.enGameMenu.egm_GameExit);
					else					kDt.SetGameMenu(Konst._K.enGameMenu.egm_KeyConfig);
					break;
				case Konst._K.enGameMenu.egm_Online:
					if (inputY < 0)			kDt.SetGameMenu(Konst._K.enGameMenu.egm_KeyConfig);
					else if (gameAllClear_f) 	kDt.SetGameMenu(Konst._K.enGameMenu.egm_Survival);
					else 						kDt.SetGameMenu(Konst._K.enGameMenu.egm_Duel);
					break;
				case Konst._K.enGameMenu.egm_GameExit:
					if (inputY < 0)			kDt.SetGameMenu(Konst._K.enGameMenu.egm_Story);
					else					kDt.SetGameMenu(Konst._K.enGameMenu.egm_Option);
					break;
			}
	    } else if (selectTitleMode == enSelectingTitleMode.est_TitleKeyConfig) {
			// The key-config cursor moves only in the mode-select state and cycles Pad1P, Pad2P,
			// Keyboard1P, Keyboard2P, ResetKey with wrap-around.
			if (kDt.GetKeyConfigModeState() == Konst._K.enKeyConfigModeState.eks_ModeSelectConfig) {
				switch (kDt.GetSelectKeyConfigMode()) {
					case Konst._K.enSelectingKeyConfigMode.esk_Pad1P:
						if (inputY < 0)					kDt.SetSelectKeyConfigMode(Konst._K.enSelectingKeyConfigMode.esk_Pad2P);
						else							kDt.SetSelectKeyConfigMode(Konst._K.enSelectingKeyConfigMode.esk_ResetKey);
						break;
					case Konst._K.enSelectingKeyConfigMode.esk_Pad2P:
						if (inputY < 0)					kDt.SetSelectKeyConfigMode(Konst._K.enSelectingKeyConfigMode.esk_Keyboard1P);
						else							kDt.SetSelectKeyConfigMode(Konst._K.enSelectingKeyConfigMode.esk_Pad1P);
						break;
					case Konst._K.enSelectingKeyConfigMode.esk_Keyboard1P:
						if (inputY < 0)					kDt.SetSelectKeyConfigMode(Konst._K.enSelectingKeyConfigMode.esk_Keyboard2P);
						else							kDt.SetSelectKeyConfigMode(Konst._K.enSelectingKeyConfigMode.esk_Pad2P);
						break;
					case Konst._K.enSelectingKeyConfigMode.esk_Keyboard2P:
						if (inputY < 0)					kDt.SetSelectKeyConfigMode(Konst._K.enSelectingKeyConfigMode.esk_ResetKey);
						else							kDt.SetSelectKeyConfigMode(Konst._K.enSelectingKeyConfigMode.esk_Keyboard1P);
						break;
					case Konst._K.enSelectingKeyConfigMode.esk_ResetKey:
						if (inputY < 0)					kDt.SetSelectKeyConfigMode(Konst._K.enSelectingKeyConfigMode.esk_Pad1P);
						else							kDt.SetSelectKeyConfigMode(Konst._K.enSelectingKeyConfigMode.esk_Keyboard2P);
						break;
				}
				
				// The sprite refresh runs after every key-config move in this state, whatever the
				// direction.
				bltObj.SetConfigModeSprite();
			}
		} else {
            //オンラインの場合はゲームモードを操作しない
            //（常に１Ｐが選ばれているものとする。処理は、GetSelectConfigurationMode（）で行う）
            if (kDt.GetGameMenu() == Konst._K.enGameMenu.egm_Online) {
                return;
            }

			// The play-mode cursor cycles 1P, 2P, 2PHit with wrap-around.
			switch (kDt.GetGameMode()) {
				case Konst._K.enGameMode.egm_1P:
					if (inputY < 0)		kDt.SetGameMode(Konst._K.enGameMode.egm_2P);
					else 				kDt.SetGameMode(Konst._K.enGameMode.egm_2PHit);
					break;
				case Konst._K.enGameMode.egm_2P:
					if (inputY < 0)		kDt.SetGameMode(Konst._K.enGameMode.egm_2PHit);
					else 				kDt.SetGameMode(Konst._K.enGameMode.egm_1P);
					break;
				case Konst._K.enGameMode.egm_2PHit:
					if (inputY < 0)		kDt.SetGameMode(Konst._K.enGameMode.egm_1P);
					else 				kDt.SetGameMode(Konst._K.enGameMode.egm_2P);
					break;
			}
		}
    }

	//ストーリー部分の画面更新
	private void SetSceneScreen() {
		//スプライトを中心に持ってくる
        if (sceneScNo != Konst._K.enStageSeq.ess_02_1 && sceneScNo != Konst._K.enStageSeq.ess_08_4) {
			// Every scene except the two helicopter mission scenes recentres the camera at 960,
			// 540 each frame.
			goCam.transform.position = new Vector3(960, 540, -10);
		}

		// All six button values start false, so on network frames where no input is handed over
		// nothing advances.
		bool A = false;
		bool B = false;
        bool C = false;
		bool Astart = false;
		bool Bstart = false;
		bool Cstart = false;

		//ネットワーク状態
		if (SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking) {
			// Network input is taken only on update-tick frames where CheckFrameInput passes and
			// the scene is not one of the two mission scenes.
			if (refObj.updateTime_f) {			//頻度の負荷対策
				//フレームが１つ章難しているか
                if (SingletonMonoBehaviour<InputReceiver>.Instance.CheckFrameInput() 
		            && sceneScNo != Konst._K.enStageSeq.ess_02_1 && sceneScNo != Konst._K.enStageSeq.ess_08_4 ) {

					// The receiver fills all six values at once through out parameters.
					SingletonMonoBehaviour<InputReceiver>.Instance.SetStoryButtonInput(out A, out B, out C, out Astart, out Bstart, out Cstart);
				}
			}
		}
		//通常環境
		else {
 	        // The plain reads pass false and the start-variant reads pass true to the same input
 	        // call for each of A, B and C.
 	        A           = inputK.GetConfedButtonDown((int)GetInputConfigedButton(Konst._K.enInputButton.eib_A, false)
    		, false, Konst._K.enInputButton.eib_A, inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_A, false));	//ボタンAの取得（通常）
			B 		  	= inputK.GetConfedButtonDown((int)GetInputConfigedButton(Konst._K.enInputButton.eib_B, false)
			, false, Konst._K.enInputButton.eib_B, inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_B, false));	//ボタンBの取得（通常）
			C 			= inputK.GetConfedButtonDown((int)GetInputConfigedButton(Konst._K.enInputButton.eib_C, false)
			, false, Konst._K.enInputButton.eib_C, inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_C, false));	//ボタンCの取得（通常）
			Astart 		= inputK.GetConfedButtonDown((int)GetInputConfigedButton(Konst._K.enInputButton.eib_A, true)
			, true, Konst._K.enInputButton.eib_A, inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_A, true));		//ボタンAの取得（スタートボタン押された時のみ）
			Bstart 		= inputK.GetConfedButtonDown((int)GetInputConfigedButton(Konst._K.enInputButton.eib_B, true)
			, true, Konst._K.enInputButton.eib_B, inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_B, true));		//ボタンBの取得（スタートボタン押された時のみ）
			Cstart 		= inputK.GetConfedButtonDown((int)GetInputConfigedButton(Konst._K.enInputButton.eib_C, true)
			, true, Konst._K.enInputButton.eib_C, inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_C, true));		//ボタンCの取得（スタートボタン押された時のみ）
		}

		//オンラインポーズの場合
		if (onlinePauseDt.paused_f) {
			GetOnlinePausingInput();
			return;
		}

		//スタートボタンなどから入力を受け取った（ネットワーク状態とオフラインで場合分け）
		if (SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking) {
			// On the network, either the plain or the start variant of A advances the page.
			if (Astart || A) {
					sceneScPageNo++;
			}
		} else {
			// Offline in two-player modes with player one dead, Astart advances the page; if that
			// test fails, plain A is checked.
			if (this.kDt.GetGameMode() != Konst._K.enGameMode.egm_1P && kDt.dead1P_f && Astart)
            	sceneScPageNo++;
			else if (A)
				sceneScPageNo++;
		}

		// nextPage comes from B by the same rules as the page counter above, but it only asks the
		// scene branches to fade out and does not change sceneScPageNo.
		bool nextPage = false;
		//スタートボタンなどから入力を受け取った（ネットワーク状態、2Pが死亡、通常環境場合分け）
		if (SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking) {
			if (Bstart || B) {
				nextPage = true;
			}
		} else {
			if (this.kDt.GetGameMode() != Konst._K.enGameMode.egm_1P && kDt.dead1P_f && Bstart) {
            	nextPage = true;
			}
			else if (B) {
				nextPage = true;
			}
		}

		Vector2 axes = inputK.GetAxes(GamepadInput.GamePad.Index.One, false);	//アクシスを取得
		Vector2 axes2 = inputK.GetAxes(GamepadInput.GamePad.Index.Two, false);	//アクシスを取得（２Ｐ側）
		bool StartInput = inputK.GetConfedButtonDown((int)GetInputConfigedButton(Konst._K.enInputButton.eib_D, false)
			, false, Konst._K.enInputButton.eib_D, inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_S, false));	//スタートボタンの取得（通常）
		bool Lstart = false;
        switch (sceneScNo) {
            case Konst._K.enStageSeq.ess_Title:
				// While a stage transition is pending, the stick values are zeroed. The prologue
				// timer is reset to 450 unless the pending target is the prologue.
				if (bltObj.transitionStageName != string.Empty) {
					axes = new Vector2(0f, 0f);
					axes2 = new Vector2(0f, 0f);
					if (bltObj.transitionStageName != "Scene01-Prologue") {
                    	prologuePhase_dc = 450;
					}
				}
				else if (StartInput  || A || B || axes.x != 0 || axes.y != 0 || Astart || Bstart || axes2.x != 0 || axes2.y != 0
					|| bltObj.HelpKBDt.tfKeyAssign.localScale.x != 0) {
                    prologuePhase_dc = 450;
				} else if (refObj.updateTime_f) {
                    prologuePhase_dc--;
				} 
                
				// When the timer reaches 0 on the main menu, the saved language is applied, the
				// cutscene flag is cleared and the prologue starts; in every other case the title
				// menu handles input.
				if (prologuePhase_dc <= 0 && selectTitleMode == enSelectingTitleMode.est_TitleMenu) {
					kDt.SetSaveUsingLanguage();
					kDt.cutScene_f = false;
                    SetFadeOutAndStageChange(0, -1, 0, "Scene01-Prologue", false, false);
				} else {
					SetTitleMode(A, B, C, Astart, Bstart, Cstart, axes, axes2, StartInput);
				}

                if (Input.GetButtonDown("StaminaDisp")) {
					SndBGM.SetBgmMuteFlag();
                }
                break;
            case Konst._K.enStageSeq.ess_Start:
                // Each story transition passes its own numbers and next stage to SetSceneScreenDt,
                // which may set Lstart through the reference.
                SetSceneScreenDt(ref Lstart, 4, 2, 1, "Stage01-1");
                break;
            case Konst._K.enStageSeq.ess_01to02:
                SetSceneScreenDt(ref Lstart, 7, 1, 2, "Stage02-1");
                break;
            case Konst._K.enStageSeq.ess_02to03:
                SetSceneScreenDt(ref Lstart, 9, 1, 3, "Stage03-1");
                break;
            case Konst._K.enStageSeq.ess_03to04:
                SetSceneScreenDt(ref Lstart, 11, 1, 4, "Stage04-1");
                break;
            case Konst._K.enStageSeq.ess_04to05:
				
				//カットシーンを飛ばしている場合
				if (this.srSceneMission.transform.localScale.x == 1 || kDt.cutScene_f) {
					SetFadeOutAndStageChange(0, -1, 0, "Stage05-1", false, false);
					srSceneSc.sprite = scSc.GetSceneScreen(15);		//１ページ目を表示
					srSceneMissionNo.sprite = scSc.GetSceneScreen(45);
					
					// scSnatchDt.fin_f limits the BGM start to the first skip frame, so the track
					// is not restarted every frame.
					if (!scSnatchDt.fin_f) {
						this.SndBGM.SetPlayBGM(Konst._K.enStageSeq.ess_04to05, 5, kDt.bgmRetro_f);
					}

					Lstart = true;
					scSnatchDt.fin_f = true;
				} else if (sceneScPageNo > 2) {
					//ネットワーク対戦の場合は、このシーンはスキップしない
					bool snatchAnime = SetSceneScreenSnatch();

					//終了したら次に行く
					if (!snatchAnime) {
						this.SndBGM.SetBGMStop();
					}

					//ボタンが押されたら、フェードアウトさせる
					if ((nextPage || snatchAnime) && !bltObj.fadeOut_f) {
						 bltObj.SetFadeOutDt();
					}
					else if (bltObj.fadeOut_f && bltObj.fadeTime_dc < 0) {
						bltObj.SetFadeOutFinDt();
						SetFadeOutAndStageChange(0, -1, 0, "Stage05-1", false, false);
						srSceneSc.sprite = scSc.GetSceneScreen(15);		//１ページ目を表示
						srSceneMissionNo.sprite = scSc.GetSceneScreen(45);
						Lstart = true;
					}
					
					//言語データの言語が英語かスペイン語
					if (kDt.usingLang > Konst._K.enLanguageMode.elm_jpn && kDt.usingLang < Konst._K.enLanguageMode.elm_ll1 && snatchAnime) {
						;	//特に処理はなし、カットイン中
					} else {
						SetSceneScreenLargeDt();
						tfSceneLanguageSmall.localScale = scaleZero;
					}
				} else {
		            // Pages 0 to 2 show scene screen pageNo + 13, so page 1 shows screen 14, with
		            // the small-text sprite at pageNo + 12.
		            srSceneSc.sprite = scSc.GetSceneScreen(sceneScPageNo + 13);
					if (kDt.usingLang > Konst._K.enLanguageMode.elm_jpn && kDt.usingLang < Konst._K.enLanguageMode.elm_ll1) {
						srSceneScLanguageSmall.sprite = plyCharSp.GetSceneSprite(sceneScPageNo + 12, kDt.usingLang);
					} else {
						SetSceneScreenLargeDt();
					}
				}
				
				if (kDt.usingLang > Konst._K.enLanguageMode.elm_jpn && kDt.usingLang < Konst._K.enLanguageMode.elm_ll1) {
					if (kDt.usingLang < Konst._K.enLanguageMode.elm_ll1) {
						srSceneMission.sprite = plyCharSp.GetSceneSprite(38, kDt.usingLang);
					}
				} else {
					tfSceneLanguageSmall.localScale = scaleZero; 
				}
				break;
            case Konst._K.enStageSeq.ess_05to06:
                SetSceneScreenDt(ref Lstart, 16, 3, 6, "Stage06-1");
                break;
            case Konst._K.enStageSeq.ess_06to07:
                SetSceneScreenDt(ref Lstart, 20, 2, 7, "Stage07-1");
                break;
            case Konst._K.enStageSeq.ess_07to08:
                SetSceneScreenDt(ref Lstart, 23, 0, 8, "Stage08-1");
                break;
            case Konst._K.enStageSeq.ess_08to09:
                SetSceneScreenDt(ref Lstart, 24, 0, 9, "Stage09-1");
                break;
            case Konst._K.enStageSeq.ess_09to10:
                SetSceneScreenDt(ref Lstart, 25, 1, 10, "Stage10-2");
                break;
            case Konst._K.enStageSeq.ess_10to11:
                SetSceneScreenDt(ref Lstart, 27, 0, 11, "Stage11-2");
                break;
			case Konst._K.enStageSeq.ess_11_3:
				bool villaPerformance = SetSceneScreenVilla();

				// With cutScene_f set, the stage loop count is reset and Stage11-4 loads at once;
				// otherwise the same load waits for a fade started by B or by the villa sequence
				// returning true.
				if (kDt.cutScene_f) {
		            kDt.SetInitStageLoopTimes();
		            Application.LoadLevel("Stage11-4");
				} else if ((nextPage || villaPerformance) && !bltObj.fadeOut_f) {
					 bltObj.SetFadeOutDt();
				} else if (bltObj.fadeOut_f && bltObj.fadeTime_dc < 0) {
		            kDt.SetInitStageLoopTimes();
		            Application.LoadLevel("Stage11-4");
				}
                break;
            case Konst._K.enStageSeq.ess_11to12:
                SetSceneScreenDt(ref Lstart, 28, 1, 12, "Stage12-1");
                break;
            case Konst._K.enStageSeq.ess_Ending:
                // After page 8, or once a fade has begun, the ending hands off to the title; page
                // N shows screen N + 30.
                if (sceneScPageNo > 8 || bltObj.fadeOut_f) {
                    SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
                } else {
                    srSceneSc.sprite = scSc.GetSceneScreen(sceneScPageNo + 30);
					if (kDt.usingLang > Konst._K.enLanguageMode.elm_jpn && kDt.usingLang < Konst._K.enLanguageMode.elm_ll1) {
						srSceneScLanguageSmall.sprite = plyCharSp.GetSceneSprite(sceneScPageNo + 29, kDt.usingLang);
					} else {
						tfSceneLanguageSmall.localScale = scaleZero;
                        SetSceneScreenLargeDt();
					}
				}
				break;
			case Konst._K.enStageSeq.ess_Logo:
				// The logo counts down one step per update tick and then requests the title scene.
				if (logoPhase_dc > 0) {
					if (refObj.updateTime_f) {			//頻度の負荷対策
						logoPhase_dc--;
					}
				} else {
					SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
				}
				break;
			case Konst._K.enStageSeq.ess_Prologue:
				// A timer in 1 to 180 counts down. At 0 or below, pages up to 2 reset it to 180
				// and advance one page; after that the title scene is requested.
				if (prologuePhase_dc > 0 && prologuePhase_dc <= 180) {
					if (refObj.updateTime_f) {			//頻度の負荷対策
						prologuePhase_dc--;
					}
				} else if (prologuePhase_dc <= 0) {
					if (sceneScPageNo <= 2) {
						prologuePhase_dc = 180;
						sceneScPageNo++;
                        SetSceneScreenDt(ref Lstart, 0, 3, -1, "Scene00-Title");
					} else {
						SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
					}
				}
				
				// Any button, or a timer above 180, requests the title and pins the timer at 360,
				// so this branch repeats the request each frame after that.
				if (A || B || Astart || Bstart || StartInput 
				    || prologuePhase_dc > 180) {

					SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
					prologuePhase_dc = 360;
				}
				break;

			//エリア２ミッション終了のページに移る
			case Konst._K.enStageSeq.ess_02_1:

				bool missionEndPageGo = SetSceneScreenHeriM2();

				// missionClear_f makes this block run once. It dims the screen, locks input and
				// sets a 180 clear delay.
				if (missionEndPageGo && !refObj.cmnDt.missionClear_f) {
					bltObj.SetFaderColor(0.75f);
					refObj.cmnDt.missionClear_f = true;
					SetDenyInput(true);
					refObj.cmnDt.missionClear_dc = 180;

					//固定で解放フラグが立たないように、固定での初期化は行わない。
					int charFlag = SecuredPlayerPrefs.GetInt("saveDtKeyStgClear", -1);
					int setFlag = 2;
					if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear")) {
						if (charFlag < setFlag) {
							SecuredPlayerPrefs.SetInt("saveDtKeyStgClear", setFlag);
							SetSaveDt();
							SetPlayableCharFlags(SecuredPlayerPrefs.GetInt("saveDtKeyStgClear", -1) - 1, true);	//この時に解放したプレイアブルキャラを取得
						
							refObj.cmnDt.missionClear_dc = 240;
						}
					} else {
						// With no stored key, the level is written as 2 and saved with the 240
						// delay, but no characters are unlocked here.
						SecuredPlayerPrefs.SetInt("saveDtKeyStgClear", setFlag);
						SetSaveDt();
						refObj.cmnDt.missionClear_dc = 240;
					}

					this.SndBGM.SetBGMMissionClear(kDt.bgmRetro_f);
                }
				break;
			case Konst._K.enStageSeq.ess_08_4:
				//オンライン案件での再突入の場合、画面更新終了の判断が難しい為、カットする（前のシーンを参照すると、直前の位置から変わる等の問題が出る為）
				if (!SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking) {
                    bool missionEndPageGoHeriM8 = SetSceneScreenHeriM8();

                    if (missionEndPageGoHeriM8) {
                        //ミッションクリアページでのボタンを押された際の、処理のフラグを立てる（デバッグ用）
                        if (!refObj.cmnDt.missionClear_f) {
                            SetDenyInput(false);
                        }

                        //追加ステージエリアの加算
                        if (stgAreaNo == 8) {
                            SetAddStgAreaNo();
                        }
                    }
				}
                break;
			case Konst._K.enStageSeq.ess_DuelSelect:
				Vector2 nonAxes = new Vector2(0, 0);
				// While the offline pause is open, the select screen gets a pause flag with all
				// buttons false and a zero stick, so it can redraw without taking input.
				if (pauseDt.pausing_f) {
					SetDuelCharSelectMode(true, false, false, false, false, false, false, nonAxes, nonAxes);
				} else {
					SetDuelCharSelectMode(false, A, B, C, Astart, Bstart, Cstart, axes, axes2);
				}
				break;
			case Konst._K.enStageSeq.ess_OnDuelSelect:
				Vector2 nonAxesOnline = new Vector2(0, 0);
				// The online select screen follows the same rule using the online pause flag and
				// one stick.
				if (onlinePauseDt.pausing_f) {
					SetOnLineDuelCharSelectMode(true, false, false, false, false, false, false, nonAxesOnline);
				} else {
					SetOnLineDuelCharSelectMode(false, A, B, C, Astart, Bstart, Cstart, axes);
				}
				break;
			case Konst._K.enStageSeq.ess_OnSearchDuel:
				// The match search is called with fixed arguments every frame and ignores the
				// buttons read above.
				SetMatchingDuelSearch(true, false, false, false, Vector2.zero);
				break;
		}
		
		//セットした後に使用しないスプライトを解放
		Vector3 MAX_SCALE_SPRITE = new Vector3(1, 1, 1);
        // When a branch set Lstart, both mission sprites are scaled to 1, which the 04to05 branch
        // also uses as its skip signal.
        if (Lstart) {
            this.srSceneMission.transform.localScale = MAX_SCALE_SPRITE;
            this.srSceneMissionNo.transform.localScale = MAX_SCALE_SPRITE;
        }
    }
}
