/*
 * Runs the online duel character-select screen, the scene change once a match is set up, and the
 * story scene-sheet pages with their text overlays and snatch animation, each as a per-frame step
 * on StageMng. Character select is a state machine in selectDuelMode (Init, Select, Decide, Next).
 * It detects stick presses against inputAxisXPast and inputAxisYPast, steps the selection kept in
 * kDt through GetPlayableCharInDuel, and waits on NetworkManager before sliding the panels and
 * fading to the duel scene. SetMatchingDuelSearch and the Next state share timeDuelSelect_dc as a
 * countdown, and its value 1 triggers SetFadeOutAndStageChange. The scene-sheet code reads
 * sceneScNo and sceneScPageNo to pick screen and text sprites, and SetSceneScreenDt calls
 * SetSceneScreenLargeDt, which fills its positions through SetScScreenLgSprtPos.
 */
using UnityEngine;

public partial class StageMng : MonoBehaviour {

	/// <summary>
	/// Runs once per frame for the online duel select screen. The stick steers slot 0 on the host
	/// and slot 1 on the guest. Slot 0 is always confirmed with input_f and cancelled with
	/// inputB_f, and slot 1 always uses inputA2P_f and inputB2P_f, whichever side is local.
	/// </summary>
	private void SetOnLineDuelCharSelectMode(bool pausing_f,bool input_f, bool inputB_f, bool inputC_f,
	                                         bool inputA2P_f, bool inputB2P_f, bool inputC2P_f,Vector2 inputAxes){
		// Init only runs once fadeTime_dc is 1 or less, so the state stays at Init until then and
		// no selection input is taken.
		if(bltObj.fadeTime_dc <= 1){
			if(selectDuelMode == enDuelCharMode.edm_Init){
				// Kept data and player data are cleared before the 2P mode and the Duel online
				// state are set, so the new mode is not wiped by the reset.
				kDt.InitKeepingDt ();
				kDt.SetInitDt ();
				refObj.InitPlayerDt ();
				kDt.SetGameMode (Konst._K.enGameMode.egm_2PHit);
				InitSceneDuel ();
				kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Duel;
				GameObject.Find("Stage/Cursors").GetComponent<Transform>().localScale = scaleNormal;
				// The host shows Hidden2P and the guest shows Hidden. Decide scales the same
				// object back to zero when the selection is committed.
				if(InputReceiver.Instance.isHost){
					GameObject.Find("Hidden2P").GetComponent<Transform>().localScale = scaleNormal;
				}else{
					GameObject.Find("Hidden").GetComponent<Transform>().localScale = scaleNormal;
				}
				tfKeepingSprite.transform.localScale = scaleNormal;
				selectDuelMode = enDuelCharMode.edm_Select;
			}
		}else if(selectDuelMode == enDuelCharMode.edm_Select && bltObj.fadeTime_dc > 1){
			kDt.same2PColor_f = false;
		}

		// Outside a networked session, KillParsonPlayer is called every frame with all flags
		// false.
		if(!InputReceiver.Instance.isNetworking){
			refObj.KillParsonPlayer (false, false, false);
		}

		// Frame markers follow each slot's decided flag every frame. Decision markers are only
		// refreshed in Select, so the zero scale that Decide gives them stays through Next.
		for(int i=0; i<2; i++){
			Vector3 temp = scaleZero;
			if(duelSelectDecided_f[i]){
				temp = scaleNormal;
			}
			if(selectDuelMode == enDuelCharMode.edm_Select){
				tfDecision[i].localScale = temp;
			}
			tfFrame[i].localScale = temp;
		}

		Konst._K.enEnemyTypeNo[] naviPlayerType = new Konst._K.enEnemyTypeNo[]{
			kDt.GetPlayerTypeFromUseChrNoDuel(false),
			kDt.GetPlayerTypeFromUseChrNoDuel(true)
		};
		// A stick move counts only on the frame the axis leaves zero, when the stored past value
		// is 0, so a held direction steps the selection once.
		if(selectDuelMode == enDuelCharMode.edm_Select){
			if(InputReceiver.Instance.isHost){
				if(!duelSelectDecided_f[0]){
					if(inputAxes.x != 0 && inputAxisXPast == 0){
						GetPlayableCharInDuel (inputAxes.x,false,false);
					}
					if(inputAxes.y != 0 && inputAxisYPast == 0){
						GetPlayableCharInDuel (inputAxes.y,true,false);
					}
					if(input_f){
						duelSelectDecided_f[0] = true;
					}
				}else{
					if(inputB_f){
						duelSelectDecided_f[0] = false;
					}
				}
				
				if(!duelSelectDecided_f[1]){
					if(inputA2P_f){
						duelSelectDecided_f[1] = true;
					}
				}else{
					if(inputB2P_f){
						duelSelectDecided_f[1] = false;
					}
				}
			}else{
				if(!duelSelectDecided_f[1]){
					if(inputAxes.x != 0 && inputAxisXPast == 0){
						// The guest steers slot 1 (player2P_f true) with the same rising-edge test
						// the host uses for slot 0.
						GetPlayableCharInDuel (inputAxes.x,false,true);
					}
					if(inputAxes.y != 0 && inputAxisYPast == 0){
						GetPlayableCharInDuel (inputAxes.y,true,true);
					}
					if(inputA2P_f){
						duelSelectDecided_f[1] = true;
					}
				}else{
					if(inputB2P_f){
						duelSelectDecided_f[1] = false;
					}
				}

				if(!duelSelectDecided_f[0]){
					if(input_f){
						duelSelectDecided_f[0] = true;
					}
				}else{
					if(inputB_f){
						duelSelectDecided_f[0] = false;
					}
				}
			}
			
			// Decide starts as soon as both flags are true after this frame's input. A cancel on
			// either slot before then keeps the state at Select.
			if(duelSelectDecided_f[0] && duelSelectDecided_f[1]){
				selectDuelMode = enDuelCharMode.edm_Decide;
			}
		}
		// The types are read again because the stick steps above may have changed the selection
		// this frame. Everything below draws from this fresh array.
		naviPlayerType = new Konst._K.enEnemyTypeNo[]{
			kDt.GetPlayerTypeFromUseChrNoDuel(false),
			kDt.GetPlayerTypeFromUseChrNoDuel(true)
		};
		// Cursor positions come from the raw sequence numbers kept in kDt, not from the player
		// types derived from them.
		keepingDt.enEnemyTypeSeqDuel[] cursorSpriteNo = new keepingDt.enEnemyTypeSeqDuel[]{
			kDt.useChrNoDuel1P,
			kDt.useChrNoDuel2P
		};
		Konst._K.enEnmBrainType[] playerBrain = new Konst._K.enEnmBrainType[]{
			GetBrainTypeFromEnemyLv(naviPlayerType[0],kDt.GetPlayerLv(false)),
			GetBrainTypeFromEnemyLv(naviPlayerType[1],kDt.GetPlayerLv(true))
		};
		// brainTypeNo picks the cursor sprite. It is the slot index (0 or 1) normally, and 3 for
		// the remote player's slot and for types numbered above MOVE_TIME_DUEL_SELECT.
		for(int i=0; i<2; i++){
			int brainTypeNo = i;
			if((int)naviPlayerType[i] > MOVE_TIME_DUEL_SELECT){
				brainTypeNo = 3;
			}
			if(InputReceiver.Instance.isHost && i == 1){
				brainTypeNo = 3;
			}else if(!InputReceiver.Instance.isHost && i == 0){
				brainTypeNo = 3;
			}
			srCursor[i].sprite = goDuelPlayersSelectFont.duelPlayerSelectCursor[brainTypeNo];
			Vector3 cursorDt = new Vector3();
			// Sequence numbers fill a 5-column grid starting from 1. For example, f=7 gives rem 1
			// and qot 1, so the cursor uses CURSOR_POSX[1] and CURSOR_POSY[1]. A row past 3 (f of
			// 21 or more) falls back to row 0.
			int f = (int)cursorSpriteNo[i];
			int rem = (f-1) % 5;
			int qot = Mathf.FloorToInt((f-1) / 5);
			if(qot > 3){
				qot = 0;
			}
			cursorDt.x = CURSOR_POSX[rem];
			cursorDt.y = CURSOR_POSY[qot];
			srCursor[i].transform.localPosition = cursorDt;
			// The stand sprite also reflects the decided flag, so it changes on confirm. Slot 1
			// alone gets defaultColor true, and only while same2PColor_f is set.
			bool defaultColor = false;
			if(i == 1 && kDt.same2PColor_f){
				defaultColor = true;
			}
			srSelectChar[i].sprite = plyCharSp.GetSpriteSelCharStand(naviPlayerType[i],playerBrain[i],duelSelectDecided_f[i],defaultColor);
			// The Japanese name sprite is loaded first and replaced only when usingLang is
			// elm_lm1. Every other language keeps the Japanese sprite.
			srSelectName[i].sprite = plyCharSp.GetNameSprite(naviPlayerType[i],Konst._K.enLanguageMode.elm_jpn);
			if(kDt.usingLang == Konst._K.enLanguageMode.elm_lm1){
				srSelectName[i].sprite = plyCharSp.GetNameSprite(naviPlayerType[i],Konst._K.enLanguageMode.elm_lm1);
			}
			// The remote player's name is blanked with spNone during selection. Decide and Next
			// write the real name back.
			if(InputReceiver.Instance.isHost && i == 1){
				brainTypeNo = 3;
				srSelectName[i].sprite = kDt.lgOnSpDt.spNone;
			}else if(!InputReceiver.Instance.isHost && i == 0){
				brainTypeNo = 3;
				srSelectName[i].sprite = kDt.lgOnSpDt.spNone;
			}
		}
		// The past axes only advance on unpaused frames, so the rising-edge test compares against
		// the last unpaused input.
		if(!pausing_f){
			inputAxisXPast = inputAxes.x;
			inputAxisYPast = inputAxes.y;
		}
		// SendPlayerType(false) is repeated on every Decide frame until NetworkCharaSelect returns
		// true. Only then does the screen commit and move on to Next.
		if(selectDuelMode == enDuelCharMode.edm_Decide){
			NetworkManager.Instance.SendPlayerType(false);
			if(NetworkManager.Instance.NetworkCharaSelect() == true){
				// The same type and the same brain on both slots set same2PColor_f, which switches
				// slot 1's stand sprite through defaultColor above.
				if(naviPlayerType[0] == naviPlayerType[1] && playerBrain[0] == playerBrain[1]){
					kDt.same2PColor_f = true;
				}else{
					kDt.same2PColor_f = false;
				}
				if(InputReceiver.Instance.isHost){
					srSelectName[1].sprite = plyCharSp.GetNameSprite(naviPlayerType[1],Konst._K.enLanguageMode.elm_jpn);
					if(kDt.usingLang == Konst._K.enLanguageMode.elm_lm1){
						srSelectName[1].sprite = plyCharSp.GetNameSprite(naviPlayerType[1],Konst._K.enLanguageMode.elm_lm1);
					}	
				}else if(!InputReceiver.Instance.isHost){
					srSelectName[0].sprite = plyCharSp.GetNameSprite(naviPlayerType[0],Konst._K.enLanguageMode.elm_jpn);
					if(kDt.usingLang == Konst._K.enLanguageMode.elm_lm1){
						srSelectName[0].sprite = plyCharSp.GetNameSprite(naviPlayerType[0],Konst._K.enLanguageMode.elm_lm1);
					}	
				}
				// Both names are pushed down by FAR_POS_NO once, on the single frame Decide
				// switches to Next, so the shift does not repeat.
				for(int i=0; i<2; i++){
					tfDecision[i].localScale = scaleZero;
					Vector3 temp = new Vector3();
					temp = srSelectName[i].transform.localPosition;
					temp.y = temp.y - FAR_POS_NO;
					srSelectName[i].transform.localPosition = temp;
				}
				if(InputReceiver.Instance.isHost){
					GameObject.Find("Hidden2P").GetComponent<Transform> ().localScale = scaleZero;
				}else{
					GameObject.Find("Hidden").GetComponent<Transform> ().localScale = scaleZero;
				}
				// The background is given sorting order 199 and the fader 1000 for the slide and
				// the fade out that follow.
				GameObject.Find("Stage/duelSelectBack").GetComponent<SpriteRenderer>().sortingOrder = 199;
				bltObj.SetFaderSortingOrder(1000);
				// The speeds make the slide take MOVE_TIME_DUEL_SELECT units. With the keeping
				// sprite at y=0 and a time of 16, the step is (-64-0)/16 = -4. The hidden sprite's
				// step is subtracted in Next, so from y=0 its value of -8 moves it up by 8 per
				// unit.
				moveDownSpeedDuelSelectObject = (-64 - tfKeepingSprite.localPosition.y) / MOVE_TIME_DUEL_SELECT;
				moveUpSpeedDuelSelectObject = (-128 - tfHiddenSprite.localPosition.y) / MOVE_TIME_DUEL_SELECT;
				selectDuelMode = enDuelCharMode.edm_Next;
				tfVanishSprite.localScale = scaleZero;
			}
		}else if(selectDuelMode == enDuelCharMode.edm_Next){
			// Next rewrites the colour flag and the remote name every frame, so they stay set
			// while the panels slide and the wait runs.
			if(naviPlayerType[0] == naviPlayerType[1] && playerBrain[0] == playerBrain[1]){
				kDt.same2PColor_f = true;
			}else{
				kDt.same2PColor_f = false;
			}
			if(InputReceiver.Instance.isHost){
				srSelectName[1].sprite = plyCharSp.GetNameSprite(naviPlayerType[1],Konst._K.enLanguageMode.elm_jpn);
				if(kDt.usingLang == Konst._K.enLanguageMode.elm_lm1){
					srSelectName[1].sprite = plyCharSp.GetNameSprite(naviPlayerType[1],Konst._K.enLanguageMode.elm_lm1);
				}	
			}else if(!InputReceiver.Instance.isHost){
				srSelectName[0].sprite = plyCharSp.GetNameSprite(naviPlayerType[0],Konst._K.enLanguageMode.elm_jpn);
				if(kDt.usingLang == Konst._K.enLanguageMode.elm_lm1){
					srSelectName[0].sprite = plyCharSp.GetNameSprite(naviPlayerType[0],Konst._K.enLanguageMode.elm_lm1);
				}	
			}
			// timeDuelSelect_dc drives three phases. While it is 0 or below, the panels slide.
			// Once the keeping sprite is at y -64 or lower, the counter is set to
			// MOVE_AFTER_WAIT_TIME and counts down on update frames. At 1, the fade to
			// Duel01Battle is requested.
			if(timeDuelSelect_dc > 1){
				if(refObj.updateTime_f){
					timeDuelSelect_dc--;
				}
			}else if(timeDuelSelect_dc == 1){
				SetFadeOutAndStageChange(0,-1,0,"Duel01Battle",false,false);
			}else{
				if(tfKeepingSprite.localPosition.y <= -64){
					timeDuelSelect_dc = MOVE_AFTER_WAIT_TIME;
				}else{
					Vector3 pos = tfKeepingSprite.localPosition;
					// Each step is scaled by IsUpdateTimingFloat. The y check only stops further
					// moves, so the last step can pass -64 before the wait starts.
					pos.y = pos.y + moveDownSpeedDuelSelectObject * refObj.IsUpdateTimingFloat();
					tfKeepingSprite.localPosition = pos;
					pos = tfHiddenSprite.localPosition;
					pos.y = pos.y - moveUpSpeedDuelSelectObject * refObj.IsUpdateTimingFloat();
					tfHiddenSprite.localPosition = pos;
				}
			}
		}
	}

	/// <summary>
	/// Each frame recomputes same2PColor_f from the kept selection. Then, while testFade is set, it
	/// runs a countdown that chooses the next scene from kDt.onlineState. While testFade is false
	/// the counter is pinned at 8, so once it turns true it takes 7 update-frame decrements to
	/// reach 1.
	/// </summary>
	private void SetMatchingDuelSearch(bool pausing_f,
	                           bool input_f, bool inputB_f, bool inputC_f,Vector2 inputAxes){
		Konst._K.enEnmBrainType[] playerBrain = new Konst._K.enEnmBrainType[]{
			GetBrainTypeFromEnemyLv(kDt.GetPlayerTypeFromUseChrNoDuel(false),kDt.GetPlayerLv(false)),
			GetBrainTypeFromEnemyLv(kDt.GetPlayerTypeFromUseChrNoDuel(true),kDt.GetPlayerLv(true))
		};
		if(kDt.GetPlayerTypeFromUseChrNoDuel(false) == kDt.GetPlayerTypeFromUseChrNoDuel(true) && playerBrain[0] == playerBrain[1]){
			kDt.same2PColor_f = true;
		}else{
			kDt.same2PColor_f = false;
		}
		if(testFade){
			if(timeDuelSelect_dc > 1){
                if(refObj.updateTime_f){
					timeDuelSelect_dc--;
				}
			}else if(timeDuelSelect_dc == 1){
				// SceneLoadWait is called before the scene is chosen. Only the Duel state also
				// changes the game menu and calls SetRestNoInDuel before loading.
				NetworkManager.Instance.SceneLoadWait();
				Debug.Log("SetMatchingDuelSearch");
				string sceneName;
				switch(kDt.onlineState){
					case Konst._K.enOnlineState.eOnlineState_Story_No_Atack:
					case Konst._K.enOnlineState.eOnlineState_Story_Atack:
						sceneName = "Scene01-Start";
						break;
					case Konst._K.enOnlineState.eOnlineState_Tower_Atack:
					case Konst._K.enOnlineState.eOnlineState_Tower_No_Atack:
						sceneName = "Stage00-0Survival";
						break;
					case Konst._K.enOnlineState.eOnlineState_Duel:
						kDt.SetGameMenu(Konst._K.enGameMenu.egm_OnlineDuel);
						kDt.SetRestNoInDuel();
						sceneName = "Duel01Battle";
						break;
					default:
						sceneName = "Scene00-Title";
						break;
				}
				SetFadeOutAndStageChange(0,-1,0,sceneName,false,false);
			}
		}else{
			timeDuelSelect_dc = 8;
		}
	}

	//対戦時のキャラ切り替え処理
	private void GetPlayableCharInDuel(float input,bool inputY_f,bool player2P_f){
		// Each pass moves the selection one step in the input direction and stops at the first
		// type playable in battle at Lv00, setting that slot's level to Lv00. After 32 misses, the
		// selection stays where the last step left it and the level is unchanged.
		for(int i=0; i <32;i++){//無限ループ防止
			kDt.SetPlayerChangeDuelDt (input, inputY_f,player2P_f);
			Konst._K.enEnemyTypeNo naviPlayerType = kDt.GetPlayerTypeFromUseChrNoDuel(player2P_f);
			if(plyCharDt.IsPlayableCharDt(naviPlayerType,Konst._K.enPlayerableCharMode.epm_Battle,Konst._K.enEnmLv.eel_Lv00)){
				kDt.SetPlayerLv(Konst._K.enEnmLv.eel_Lv00,player2P_f);
				return;
			}
		}
	}

	/// <summary>
	/// Both font slots always take their positions from row sceneScPageNo of tfFontPos, even when a
	/// slot's sprite number is -1, and the positions are truncated to int. The zero offset passes
	/// the sprite numbers through unchanged.
	/// </summary>
	private void SetScScreenLgSprtPos(ref int fontASpNo, ref int fontBSpNo,
	                                  ref int fontAPosX, ref int fontAPosY,
	                                  ref int fontBPosX, ref int fontBPosY, int inputASpNo, int inputBSpNo){
		int offset = 0;
		fontASpNo = inputASpNo + offset;
		fontBSpNo = inputBSpNo + offset;
		fontAPosX = (int)bltObj.lgScFontDt.tfFontPos[sceneScPageNo,0].x;
		fontAPosY = (int)bltObj.lgScFontDt.tfFontPos[sceneScPageNo,0].y;
		fontBPosX = (int)bltObj.lgScFontDt.tfFontPos[sceneScPageNo,1].x;
		fontBPosY = (int)bltObj.lgScFontDt.tfFontPos[sceneScPageNo,1].y;
	}
	//シーンシート　大画面
	private void SetSceneScreenLargeDt(){
		// Languages before elm_ll1 hide the whole large-text group. From elm_ll1 on, sceneScNo and
		// sceneScPageNo choose sprite numbers for slots A and B, with -1 passed for an unused
		// slot. A page without a case leaves both numbers at -1 and both positions at 0.
		if(kDt.usingLang < Konst._K.enLanguageMode.elm_ll1){
			bltObj.lgScFontDt.tfAllDt.localScale = scaleZero;
		}else{
			int langNo = (int)kDt.usingLang - (int)Konst._K.enLanguageMode.elm_ll1;
			int fontAspNo = -1;
			int fontBspNo = -1;
			int fontAposX = 0;
			int fontAposY = 0;
			int fontBposX = 0;
			int fontBposY = 0;

			bltObj.lgScFontDt.tfAllDt.localScale = scaleNormal;
			// For example, ess_Start page 1 gives A=1 and B=2, placed at the positions stored for
			// page 1.
			switch(sceneScNo){
				case Konst._K.enStageSeq.ess_Prologue:
					switch(sceneScPageNo){
						case 0:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,0,-1);
							break;
						case 1:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,0,-1);
							break;
						case 2:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,1,-1);
							break;
						case 3:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,2,-1);
							break;
					}
					break;
				case Konst._K.enStageSeq.ess_Start:
					switch(sceneScPageNo){
						case 0:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,0,-1);
							break;
						case 1:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,1,2);
							break;
						case 2:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,3,-1);
							break;
					}
					break;
				case Konst._K.enStageSeq.ess_01to02:
					switch(sceneScPageNo){
						case 0:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,0,1);
							break;
						case 1:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,2,3);
							break;
					}
					break;
				case Konst._K.enStageSeq.ess_02to03:
					switch(sceneScPageNo){
						case 0:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,0,1);
							break;
						case 1:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,2,-1);
							break;
					}
					break;
				case Konst._K.enStageSeq.ess_03to04:
					switch(sceneScPageNo){
						case 0:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,0,1);
							break;
						case 1:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,2,3);
							break;
					}
					break;
				case Konst._K.enStageSeq.ess_04to05:
					switch(sceneScPageNo){
						case 0:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,0,1);
							break;
						case 1:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,2,3);
							break;
						case 2:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,4,-1);
							break;
						case 3:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,-1,-1);
							break;
					}
					break;
				case Konst._K.enStageSeq.ess_05to06:
					switch(sceneScPageNo){
						case 0:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,0,1);
							break;
						case 1:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,2,3);
							break;
						case 2:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,4,5);
							break;
						case 3:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,6,-1);
							break;
					}
					break;
				case Konst._K.enStageSeq.ess_06to07:
					switch(sceneScPageNo){
						case 0:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,0,1);
							break;
						case 1:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,2,3);
							break;
						case 2:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,4,5);
							break;
					}
					break;
				// This sequence, like ess_08to09 and ess_10to11, uses one sprite pair for every
				// page, but the positions still come from the current page row.
				case Konst._K.enStageSeq.ess_07to08:
					SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
					                     ref fontAposX,ref fontAposY,
					                     ref fontBposX,ref fontBposY,2,-1);
					break;
				case Konst._K.enStageSeq.ess_08to09:
					SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
					                     ref fontAposX,ref fontAposY,
					                     ref fontBposX,ref fontBposY,3,4);
					break;
				case Konst._K.enStageSeq.ess_09to10:
					switch(sceneScPageNo){
						case 0:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,0,1);
							break;
						case 1:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,2,3);
							break;
					}
					break;
				case Konst._K.enStageSeq.ess_10to11:
					SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
					                     ref fontAposX,ref fontAposY,
					                     ref fontBposX,ref fontBposY,0,-1);
					break;
				case Konst._K.enStageSeq.ess_11to12:
					switch(sceneScPageNo){
						case 0:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,0,1);
							break;
						case 1:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,2,3);
							break;
					}
					break;
				case Konst._K.enStageSeq.ess_Ending:
					switch(sceneScPageNo){
						case 0:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,0,-1);
							break;
						case 1:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,1,-1);
							break;
						case 2:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,2,-1);
							break;
						case 3:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,3,-1);
							break;
						case 4:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,4,-1);
							break;
						case 5:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,5,-1);
							break;
						case 6:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,6,-1);
							break;
						case 7:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,7,-1);
							break;
						case 8:
							SetScScreenLgSprtPos(ref fontAspNo,ref fontBspNo,
							                     ref fontAposX,ref fontAposY,
							                     ref fontBposX,ref fontBposY,8,-1);
							break;
					}
					break;
			}
			// The sprites and positions are written even when a number is -1. The positions go to
			// world position rather than local position.
			bltObj.lgScFontDt.srFontA.sprite = lgFontSp.GetSceneScreenLarge(fontAspNo);
			Vector3 posDt = new Vector3((float)fontAposX,(float)fontAposY,0);
			bltObj.lgScFontDt.tfFontA.transform.position = posDt;

			bltObj.lgScFontDt.srFontB.sprite = lgFontSp.GetSceneScreenLarge(fontBspNo);
			posDt = new Vector3((float)fontBposX,(float)fontBposY,0);
			bltObj.lgScFontDt.tfFontB.transform.position = posDt;
		}

	}

	/// <summary>
	/// Shows scene-sheet page sceneScPageNo + initSceneNo, so initSceneNo 4 with page 2 shows
	/// sprite 6. The sheet ends when the page passes maxSceneNo, a fade out is running, or
	/// cutScene_f is set. If nextStageNo is above 0 at that point, it starts the stage change,
	/// shows the last page (initSceneNo + maxSceneNo) and mission sprite 40 + nextStageNo, and sets
	/// _sceneChange_f for the caller. With nextStageNo at 0 or less, the sheet sprite is left as it
	/// is.
	/// </summary>
	private void SetSceneScreenDt(ref bool _sceneChange_f,
	                              int initSceneNo,int maxSceneNo,
	                              int nextStageNo,string nextStageName){
		if(sceneScPageNo > maxSceneNo || bltObj.fadeOut_f || kDt.cutScene_f){
			if(nextStageNo > 0){
				SetFadeOutAndStageChange(0,-1,0,nextStageName,false,false);
				srSceneSc.sprite = scSc.GetSceneScreen(initSceneNo + maxSceneNo);
				SetSceneScreenLargeDt ();
				srSceneMissionNo.sprite = scSc.GetSceneScreen(40 + nextStageNo);
				_sceneChange_f = true;
			}
		}else{
			srSceneSc.sprite = scSc.GetSceneScreen(sceneScPageNo + initSceneNo);
		}

		// Languages strictly between elm_jpn and elm_ll1 get the small caption. Every case works
		// out to index initSceneNo + page - 1, so initSceneNo 16 with page 2 gives 17. An
		// initSceneNo without a case keeps the old caption, and srSceneMission always takes sprite
		// 38 here.
		if(kDt.usingLang > Konst._K.enLanguageMode.elm_jpn && kDt.usingLang < Konst._K.enLanguageMode.elm_ll1){
			if(kDt.usingLang < Konst._K.enLanguageMode.elm_ll1){
				switch(initSceneNo){
				case 0:
					srSceneScLanguageSmall.sprite = plyCharSp.GetSceneSprite(sceneScPageNo - 1,
					                                                         kDt.usingLang);
					break;
				case 4:
					srSceneScLanguageSmall.sprite = plyCharSp.GetSceneSprite(sceneScPageNo + 3,
					                                                         kDt.usingLang);
					break;
				case 7:
					srSceneScLanguageSmall.sprite = plyCharSp.GetSceneSprite(sceneScPageNo + 6,
					                                                         kDt.usingLang);
					break;
				case 9:
					srSceneScLanguageSmall.sprite = plyCharSp.GetSceneSprite(sceneScPageNo + 8,
					                                                         kDt.usingLang);
					break;
				case 11:
					srSceneScLanguageSmall.sprite = plyCharSp.GetSceneSprite(sceneScPageNo + 10,
					                                                         kDt.usingLang);
					break;
				case 16:
					srSceneScLanguageSmall.sprite = plyCharSp.GetSceneSprite(sceneScPageNo + 15,
					                                                         kDt.usingLang);
					break;
				case 20:
					srSceneScLanguageSmall.sprite = plyCharSp.GetSceneSprite(sceneScPageNo + 19,
					                                                         kDt.usingLang);
					break;
				case 23:
					srSceneScLanguageSmall.sprite = plyCharSp.GetSceneSprite(sceneScPageNo + 22,
					                                                         kDt.usingLang);
					break;
				case 24:
					srSceneScLanguageSmall.sprite = plyCharSp.GetSceneSprite(sceneScPageNo + 23,
					                                                         kDt.usingLang);
					break;
				case 25:
					srSceneScLanguageSmall.sprite = plyCharSp.GetSceneSprite(sceneScPageNo + 24,
					                                                         kDt.usingLang);
					break;
				case 27:
					srSceneScLanguageSmall.sprite = plyCharSp.GetSceneSprite(sceneScPageNo + 26,
					                                                         kDt.usingLang);
					break;
				case 28:
					srSceneScLanguageSmall.sprite = plyCharSp.GetSceneSprite(sceneScPageNo + 27,
					                                                         kDt.usingLang);
					break;
				}
				srSceneMission.sprite = plyCharSp.GetSceneSprite(38,kDt.usingLang);
			}
		}else{
			// Languages up to elm_jpn and from elm_ll1 on hide the small caption.
			// SetSceneScreenLargeDt then hides the large text below elm_ll1 and fills it from
			// elm_ll1 on.
			tfSceneLanguageSmall.localScale = scaleZero;
			SetSceneScreenLargeDt ();
		}
	}

	//シーンシート　スナッチ
	private bool SetSceneScreenSnatch(){
		// Per-frame step of the snatch scene. It returns true once the walk back has run long
		// enough, and false otherwise. animeFr advances only on update frames, and the switch
		// gives SetSceneScreenAnimeIndex the frame length for the current index and the index that
		// follows it.
		bool sceneSnatchEnd_f = false;
		snatchScene.transform.localScale = new Vector3(1,1,1);
		if(refObj.updateTime_f){
			scSnatchDt.animeFr++;
		}
		// Indexes 8 to 12 play the punch and hold steps once each. Indexes 13 to 16 use four times
		// the walk length, with 16 returning to 13, so the walk back loops until the scene ends.
		// Every other index uses the plain walk length and steps forward.
		switch(scSnatchDt.animeIndex){
		case 8:
			SetSceneScreenAnimeIndex(scSnatchDt.frWaitPunch,scSnatchDt.animeIndex + 1);
			break;
		case 9:
			SetSceneScreenAnimeIndex(scSnatchDt.frPunch1,scSnatchDt.animeIndex + 1);
			break;
		case 10:
			SetSceneScreenAnimeIndex(scSnatchDt.frPunch2,scSnatchDt.animeIndex + 1);
			break;
		case 11:
			SetSceneScreenAnimeIndex(scSnatchDt.frHold1,scSnatchDt.animeIndex + 1);
			break;
		case 12:
			SetSceneScreenAnimeIndex(scSnatchDt.frHold2,scSnatchDt.animeIndex + 1);
			break;
		case 13:
		case 14:
		case 15:
			SetSceneScreenAnimeIndex(scSnatchDt.frWalkAnime * 4,scSnatchDt.animeIndex + 1);
			break;
		case 16:
			SetSceneScreenAnimeIndex(scSnatchDt.frWalkAnime * 4,13);
			break;
		default:
			SetSceneScreenAnimeIndex(scSnatchDt.frWalkAnime,scSnatchDt.animeIndex + 1);
			break;
		}
		// The character sprite is animeIndex + 56, so index 3 gives 59. At index FAR_POS_NO it
		// uses 70 instead.
		int wilOffset = 56;
		int wilSpriteNo = scSnatchDt.animeIndex + wilOffset;//接近
		if(scSnatchDt.animeIndex == FAR_POS_NO){
			wilSpriteNo = 14 + wilOffset;//遠景
		}
		srSnatchScWil.sprite = scSc.GetSceneScreen(wilSpriteNo);
		
		// The fish sprite is 93 except in the walk-back loop: 94 at index 13, 95 at 14 and 16, and
		// 96 at 15.
		int fishOffset = 93;
		int fishSpriteOffset = fishOffset;
		switch(scSnatchDt.animeIndex){
		case 13:
			fishSpriteOffset = fishOffset + 1;
			break;
		case 15:
			fishSpriteOffset = fishOffset + 3;
			break;
		case 14:
		case 16:
			fishSpriteOffset = fishOffset + 2;
			break;
		}
		srSnatchScFish.sprite = scSc.GetSceneScreen(fishSpriteOffset);
		
		//シーン終了待ち
		if(refObj.updateTime_f){
			// sceneTime counts update frames for the whole scene, not just the walk back, so the
			// end check below includes the earlier steps.
			sceneTime++;
		}
		//後ろへ逃げる
		if(scSnatchDt.animeIndex >= 13){
			// Both sprites move together by walkBackSpeed × updateTimeDelta × 5 each frame. Each
			// new x goes through ChangeDotScale before it is written back.
			float moveX = scSnatchDt.walkBackSpeed * refObj.updateTimeDelta * 5;
			Vector3 wilPos = srSnatchScWil.transform.position;
			Vector3 fishPos = srSnatchScFish.transform.position;
			wilPos.x = refObj.ChangeDotScale(wilPos.x + moveX);
			fishPos.x = refObj.ChangeDotScale(fishPos.x + moveX);
			srSnatchScWil.transform.position = wilPos;
			srSnatchScFish.transform.position = fishPos;
			// The end check only runs from index 13 on. For example, with frFadeOut 60 and
			// timeCountStartToBackWalk 120, it returns true on the first such frame where
			// sceneTime is 181 or more.
			if(sceneTime > scSnatchDt.frFadeOut + scSnatchDt.timeCountStartToBackWalk){
				sceneSnatchEnd_f = true;
			}
		}
		return sceneSnatchEnd_f;
	}
}
