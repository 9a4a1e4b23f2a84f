/*
 * Runs the title screen for one call: it merges the two players' inputs, moves the cursor for the
 * sub-screen named by selectTitleMode, updates the character, level, language and option choices,
 * and then acts on the confirm, cancel and third buttons. Player 1's stick and A/B buttons take
 * priority, and player 2's are used only when player 1's are neutral or released. Edge detection
 * compares each input with the "Past" fields, which are refreshed near the end, so every earlier
 * comparison sees the previous call's values. Almost all state lives on kDt and on bltObj's UI
 * transforms, and sub-screen changes happen by writing selectTitleMode together with the matching
 * kDt state for later calls to read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class StageMng : MonoBehaviour
{
	/// <summary>
	/// Takes this call's A, B and C button states for both players, both stick vectors and the
	/// start button; inputStart_f is only forwarded to SetMissionNo.
	/// </summary>
	void SetTitleMode( bool input_f, bool inputB_f, bool inputC_f,
		bool inputA2P_f, bool inputB2P_f, bool inputC2P_f,
		Vector2 inputAxes, Vector2 inputAxes2P, bool inputStart_f )
	{
		// The background sprite is reassigned on every call, whatever sub-screen is active.
		srSceneSc.sprite = scSc.GetSceneScreen( (int)Konst._K.enSceneScreenStory._111 );

		// GetKeyDown is true only on the frame F1 goes down, so the key help is hidden once per
		// press.
		if ( Input.GetKeyDown( KeyCode.F1 ) ) {
			bltObj.SetKeyHelpDisp( false );
		}

		// While fadeTime_dc is above 1 these scales are left as they are. Otherwise the title
		// cursor is shown only on the main menu and the player-select group only in player select;
		// any other mode collapses both to zero.
		if ( bltObj.fadeTime_dc <= 1 )
		{
			if ( selectTitleMode == enSelectingTitleMode.est_TitleMenu ) {
				srTitleCursor.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			} else {
				srTitleCursor.transform.localScale = new Vector3( 0, 0, 0 );
			}

			if ( selectTitleMode == enSelectingTitleMode.est_TitleMode ) {
				goPlayersSelect.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			} else {
				goPlayersSelect.transform.localScale = new Vector3( 0, 0, 0 );
			}
		}

		// The 1P stick counts as neutral only when both axes are exactly 0. In that case the 2P
		// stick and the 2P past values are taken together, so the edge tests below compare the
		// same player's values. Example: 1P (0,0), 2P (0,-1) with 2P past (0,0) gives tempInput.y
		// -1 and a fresh press.
		Vector2 tempInput = inputAxes;
		Vector2 tempInputPast= new Vector2( inputAxisXPast, inputAxisYPast );

		if ( tempInput.x == 0 && tempInput.y == 0 ) {
			tempInput = inputAxes2P;
			tempInputPast= new Vector2( inputAxisX2PPast, inputAxisY2PPast );
		}

		bool tempInputA_f = input_f;
		bool tempInputB_f = inputB_f;

		// 2P A and B stand in only when neither 1P button is pressed. Example: 1P B held and 2P A
		// pressed leaves tempInputA_f false, so the cancel path below runs instead of confirm.
		if ( !input_f && !inputB_f ) {
			if ( inputA2P_f ) {
				tempInputA_f = inputA2P_f;
			}
			if ( inputB2P_f ) {
				tempInputB_f = inputB2P_f;
			}
		}

		// A fresh vertical press is y nonzero now and zero on the previous call, so a held stick
		// moves the selection only once. SetGameModeAtTitle receives the signed value in every
		// sub-screen.
		if ( tempInput.y != 0 && tempInputPast.y == 0 ) {

			SetGameModeAtTitle( tempInput.y );
		}

		// tempPos starts at the cursor's current position and only the main-menu branch changes
		// it, so in other modes the write-back further down leaves the cursor where it was.
		Vector3 tempPos = srTitleCursor.transform.position;
		if ( selectTitleMode == enSelectingTitleMode.est_TitleMenu )
		{
			srTitleCursor.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );

			// Each main-menu entry has a fixed cursor row. A menu value not listed here keeps the
			// cursor's current Y.
			switch ( kDt.GetGameMenu() ) {
			case Konst._K.enGameMenu.egm_Story:
				tempPos.y = (float)Konst._K.enSelectTitleMenuPosY._520;
				break;
			case Konst._K.enGameMenu.egm_Duel:
				tempPos.y = (float)Konst._K.enSelectTitleMenuPosY._465;
				break;
			case Konst._K.enGameMenu.egm_Survival:
				tempPos.y = (float)Konst._K.enSelectTitleMenuPosY._410;
				break;
			case Konst._K.enGameMenu.egm_KeyConfig:
				tempPos.y = (float)Konst._K.enSelectTitleMenuPosY._310;
				break;
			case Konst._K.enGameMenu.egm_Option:
				tempPos.y = (float)Konst._K.enSelectTitleMenuPosY._255;
				break;
			case Konst._K.enGameMenu.egm_Online:
				tempPos.y = (float)Konst._K.enSelectTitleMenuPosY._360;
				break;
			case Konst._K.enGameMenu.egm_GameExit:
				tempPos.y = (float)Konst._K.enSelectTitleMenuPosY._200;
				break;
			}

			// The X coordinate is the same for every main-menu row.
			tempPos.x = (float)Konst._K.enSelectTitleMenuPosX._720;
		}
		else if ( selectTitleMode == enSelectingTitleMode.est_TitleMode )
		{
			goPlayersSelect.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			// The player-count marker sits beside the Story row for Story and beside the other row
			// for any other menu.
			Vector3 tempPosM = new Vector3();
			tempPosM = goMenuPlayers.transform.position;
			if ( kDt.GetGameMenu() == Konst._K.enGameMenu.egm_Story ) {
				tempPosM.y = (float)Konst._K.enPosYOtherMenu._530;
			} else {
				tempPosM.y = (float)Konst._K.enPosYOtherMenu._410;
			}
			tempPosM.x = (float)Konst._K.enPosXOtherMenu._1140;
			goMenuPlayers.transform.position = tempPosM;
			// The sprite is chosen by indexing menuPlayersSelect with the game mode cast to int,
			// so the array needs an entry for every game mode that can be current here.
			srMenuPlayerSelect.sprite = goTitleSprites.menuPlayersSelect[(int)kDt.GetGameMode()];
		}
		else if ( selectTitleMode == enSelectingTitleMode.est_TitleKeyConfig )
		{
			// The key-config cursor moves only while the key-config state is eks_KeyConfig; mode
			// selection and the other states ignore vertical input here.
			if ( kDt.GetKeyConfigModeState() == Konst._K.enKeyConfigModeState.eks_KeyConfig )
			{
				if ( kDt.GetSelectKeyConfigMode() == Konst._K.enSelectingKeyConfigMode.esk_Pad1P )
				{
					// Transform.position returns a Vector3 copy, so the Y is edited through the
					// ref argument and the whole vector is then written back; editing the copy
					// alone would not move the cursor.
					Vector3 tempPosK = bltObj.KeyConfigDt.tfCursor.position;
					SetKeyConfigCursorPos( tempInput.y, tempInputPast.y, ref kDt.keyConfigSt1P, ref tempPosK.y );
					bltObj.KeyConfigDt.tfCursor.position = tempPosK;
				}
				else if ( kDt.GetSelectKeyConfigMode() == Konst._K.enSelectingKeyConfigMode.esk_Pad2P )
				{
					Vector3 tempPosK = bltObj.KeyConfigDt.tfCursor.position;
					SetKeyConfigCursorPos( tempInput.y, tempInputPast.y, ref kDt.keyConfigSt1P, ref tempPosK.y );
					bltObj.KeyConfigDt.tfCursor.position = tempPosK;
				}
				else
				{
					Vector3 tempPosK = bltObj.KBConfigDt.tfCursor.position;
					// In the keyboard screen a fresh vertical press toggles between the OK and
					// Config rows. In any other state the state is left alone, so the cursor stays
					// put.
					if ( tempInput.y != 0 && tempInputPast.y == 0 ) {
						if ( kDt.keyConfigStKB == Konst._K.enKeyboardConfig.ekb_OK ) {
							kDt.keyConfigStKB = Konst._K.enKeyboardConfig.ekb_Config;
						} else if ( kDt.keyConfigStKB == Konst._K.enKeyboardConfig.ekb_Config ) {
							kDt.keyConfigStKB = Konst._K.enKeyboardConfig.ekb_OK;
						}
					}

					// Any state other than ekb_OK puts the cursor on the Config row's Y.
					switch ( kDt.keyConfigStKB )
					{
					case Konst._K.enKeyboardConfig.ekb_OK:
						tempPosK.y = (float)Konst._K.enPosYKeyboardConfig._580;
						break;
					default:
						tempPosK.y = (float)Konst._K.enPosYKeyboardConfig._535;
						break;
					}

					bltObj.KBConfigDt.tfCursor.position = tempPosK;

					// The cursor is set to normal size only in the OK and Config states; in other
					// states its scale is left as it was.
					if ( kDt.keyConfigStKB == Konst._K.enKeyboardConfig.ekb_OK ||
						kDt.keyConfigStKB == Konst._K.enKeyboardConfig.ekb_Config ) {
						bltObj.KBConfigDt.tfCursor.localScale = scaleNormal;
					}
				}
			}
		}
		else if ( selectTitleMode == enSelectingTitleMode.est_TitleOption )
		{
			// The option cursor responds only while the how-to-play overlay is closed and no
			// clear-data confirmation is open; during that confirmation the cursor is hidden.
			if ( !kDt.htpDtState_f )
			{
				if ( kDt.clearDtState == Konst._K.enDataClearState.edc_ClearDataPre )
				{
					// Unlike the key-config cursor, the option cursor is moved through its local
					// position. SetOptionCursorPos updates optState and the Y together from the
					// vertical input.
					Vector3 tempPosK = bltObj.OptionDt.tfCursorPos.localPosition;
					bltObj.OptionDt.tfCursorPos.localScale =  scaleNormal;
					SetOptionCursorPos( tempInput.y, tempInputPast.y, ref kDt.optState, ref tempPosK.y );
					bltObj.OptionDt.tfCursorPos.localPosition = tempPosK;
				}
				else
				{
					bltObj.OptionDt.tfCursor.localScale = scaleZero;
				}
			}
		}
		else if ( selectTitleMode == enSelectingTitleMode.est_TitleOnline )
		{
			if ( !kDt.htpDtState_f )
			{
				// SetOnlineCursorPos changes onlineState and both cursor coordinates from the
				// vertical input, and SetOnlineModeMenu then receives both axes with their past
				// values.
				Vector3 tempPosK = bltObj.OnlineDt.tfCursorPos.localPosition;
				bltObj.OnlineDt.tfCursorPos.localScale =  scaleNormal;
				SetOnlineCursorPos( tempInput.y, tempInputPast.y, ref kDt.onlineState, ref tempPosK.x, ref tempPosK.y );
				SetOnlineModeMenu( tempInput.x, tempInputPast.x, tempInput.y, tempInputPast.y );
				bltObj.OnlineDt.tfCursorPos.localPosition = tempPosK;
			}
		}
		else if ( selectTitleMode == enSelectingTitleMode.est_TitleExit )
		{
			if ( !kDt.htpDtState_f )
			{
				// Moving between the exit confirmation's choices is left entirely to
				// SetGameExitMenu while the overlay flag is clear.
				SetGameExitMenu( tempInput.x, tempInputPast.x, tempInput.y, tempInputPast.y );
			}
		}

		// In modes other than the main menu this writes back the unchanged position.
		srTitleCursor.transform.position =  tempPos;
		//キャラクター種類設定（Ａｃｔｉｏｎ・Ｓｈｏｒｔ・ＪＨ）
		if ( selectTitleMode == enSelectingTitleMode.est_TitleMode )
		{
			// The language cursor is hidden in player select and shown again on the main menu.
			tfTitleLanguageCursor.transform.localScale = scaleZero;
			// When enemy characters are playable, each player steps through characters with their
			// own stick and their own past value, not the merged input, so both can change in the
			// same call.
			if ( plyCharDt.enemyPlayable_f )
			{
				if ( inputAxes.x != 0 && inputAxisXPast == 0 ) {
					// Each step calls SetPlayerChangeDt, and the loop stops at the first character
					// that is playable in Story at level Lv00, resetting that player's level to
					// Lv00. The loop runs at most enSelectingCharMax._32 times; if no step finds
					// one, the selection stays wherever the last step left it.
					for ( int i = 0; i < (int)Konst._K.enSelectingCharMax._32; i++ )
					{
						kDt.SetPlayerChangeDt( plyCharDt.enemyPlayable_f, inputAxes.x );
						Konst._K.enEnemyTypeNo tempType = kDt.GetPlayerTypeFromUseChrNo( false );
						if ( plyCharDt.IsPlayableCharDt( tempType,
							Konst._K.enPlayerableCharMode.epm_Story,
							Konst._K.enEnmLv.eel_Lv00 ) ) {
							kDt.SetPlayerLv( Konst._K.enEnmLv.eel_Lv00 );
							break;
						}
					}
				}

				if ( inputAxes2P.x != 0 && inputAxisX2PPast == 0 ) {
					for ( int i = 0; i < (int)Konst._K.enSelectingCharMax._32; i++ )
					{
						// Same search for player 2, with the true flag selecting player 2's data.
						kDt.SetPlayerChangeDt( plyCharDt.enemyPlayable_f, inputAxes2P.x, true );
						Konst._K.enEnemyTypeNo tempType = kDt.GetPlayerTypeFromUseChrNo( true );
						if ( plyCharDt.IsPlayableCharDt( tempType,
							Konst._K.enPlayerableCharMode.epm_Story,
							Konst._K.enEnmLv.eel_Lv00 ) ) {
							kDt.SetPlayerLv( Konst._K.enEnmLv.eel_Lv00, true );
							break;
						}
					}
				}
			}
			else
			{
				// Without enemy characters there is a single selection, changed by the merged
				// input with no playability check.
				if ( tempInput.x != 0 && tempInputPast.x == 0 ) {
					kDt.SetPlayerChangeDt( plyCharDt.enemyPlayable_f, tempInput.x );
				}
			}
		}
		else if ( selectTitleMode == enSelectingTitleMode.est_TitleMenu )
		{
			tfTitleLanguageCursor.transform.localScale = scaleNormal;

			//言語切替  EN ⇔ FR
			if ( inputAxes.x != 0 && inputAxisXPast == 0 ) {
				// After the language changes, SetTitleModeFont refreshes the title text in the new
				// language. Only the 1P stick switches the language.
				kDt.SetChangeLanguage( inputAxes.x );
				SetTitleModeFont();
			}

			// The mission number is also updated in player select and in the online Story entry.
			SetMissionNo( inputStart_f );
		}
		else if ( selectTitleMode == enSelectingTitleMode.est_TitleOption &&
			kDt.clearDtState != Konst._K.enDataClearState.edc_ClearDataPre )
		{
			// This early return skips everything below for this call, including the past-axis and
			// inputAPast updates and the confirm handling, while the how-to-play overlay is open.
			if ( kDt.htpDtState_f ) { return; }
			// Reached only in option mode when a clear-data confirmation is open. Any fresh
			// horizontal press, left or right, flips between No and Yes.
			if ( tempInput.x != 0 && tempInputPast.x == 0 ) {
				if ( kDt.clearDtState == Konst._K.enDataClearState.edc_ClearDataNo ) {
					kDt.clearDtState = Konst._K.enDataClearState.edc_ClearDataYes;
				} else {
					kDt.clearDtState = Konst._K.enDataClearState.edc_ClearDataNo;
				}
			}
			// Only the selected answer is drawn; the other is scaled to zero.
			if ( kDt.clearDtState == Konst._K.enDataClearState.edc_ClearDataNo ) {
				bltObj.OptionDt.tfClearDataYes.localScale = scaleZero;
				bltObj.OptionDt.tfClearDataNo.localScale = scaleNormal;
			} else {
				bltObj.OptionDt.tfClearDataYes.localScale = scaleNormal;
				bltObj.OptionDt.tfClearDataNo.localScale = scaleZero;
			}
		}
		else if ( selectTitleMode == enSelectingTitleMode.est_TitleOption &&
			kDt.optState == Konst._K.enOptionState.eos_Bgm )
		{
			// Reached only when clearDtState is edc_ClearDataPre, because the branch above takes
			// every other clear state in option mode. The HB button counts as pressed from either
			// its configured pad button or its keyboard key.
			bool hb_Inp = inputK.GetConfedButton(
				(int)GetInputConfigedButton(
					Konst._K.enInputButton.eib_HB ), false,
				Konst._K.enInputButton.eib_HB,
				inputK.GetKeyboardKeyCode( Konst._K.enInputKBButton.eik_HB ) );

			bool bgmChangeSE_f = false;
			float inpAxW = 0;
			// inpAxW is nonzero only on a fresh horizontal press. Example: holding right gives x 1
			// with past 0 on the first call, which toggles, then past 1 on later calls, which
			// leaves inpAxW 0.
			if ( tempInputPast.x == 0 ) {
				inpAxW = tempInput.x;
			}

			// Holding HB blocks the toggle even on a fresh press.
			if ( inpAxW != 0 && !hb_Inp )
			{
				if ( kDt.bgmRetro_f ) {
					kDt.bgmRetro_f = false;
				} else {
					kDt.bgmRetro_f = true;
				}

				bgmChangeSE_f = true;
			}

			// Exactly one of the two BGM labels is shown, matching bgmRetro_f.
			if ( kDt.bgmRetro_f ) {
				bltObj.OptionDt.tfBGMRetro.localScale = scaleNormal;
				bltObj.OptionDt.tfBGMNromal.localScale = scaleZero;
			} else {
				bltObj.OptionDt.tfBGMRetro.localScale = scaleZero;
				bltObj.OptionDt.tfBGMNromal.localScale = scaleNormal;
			}
		}

		//キャラクター画像設定
		Konst._K.enGameMode tempMode = kDt.GetGameMode();
		if ( selectTitleMode == enSelectingTitleMode.est_TitleMode )
		{
			// In player select the mission number is read before the preview sprites are set.
			SetMissionNo( inputStart_f );

			if ( plyCharDt.enemyPlayable_f )
			{
				// With enemy characters playable the preview uses stand sprites built from each
				// player's character type and the brain type derived from its level.
				goPlayersSelect.GetComponent<SpriteRenderer>().sprite = scSc.GetSceneScreen( (int)Konst._K.enSceneScreenStory._107 );
				Konst._K.enEnemyTypeNo tempType1p = kDt.GetPlayerTypeFromUseChrNo( false );
				// In 1P mode only the solo preview is shown; both multi-player previews are hidden
				// through their shared parent.
				if ( tempMode == Konst._K.enGameMode.egm_1P ) {
					tfTitleSoloPlayer.localScale = scaleNormal;
					tfTitleMultiPlayers.localScale = scaleZero;

					Konst._K.enEnmBrainType tempLv = GetBrainTypeFromEnemyLv(
						tempType1p,
						kDt.GetPlayerLv( false ) );
					srTitleSoloPlayer.sprite =
						plyCharSp.GetSpriteSelCharStand( tempType1p, tempLv, false );
				} else {
					//マルチ選択の場合
					tfTitleSoloPlayer.localScale = scaleZero;
					tfTitleMultiPlayers.localScale = scaleNormal;

					Konst._K.enEnemyTypeNo tempType2p = kDt.GetPlayerTypeFromUseChrNo( true );

					bool h_mode = false;
					bool same_char = false;

					// In 2PHit mode player 1's preview is mirrored and shifted right by
					// enHitModeTitlePosDiff._160. The shift happens only while its X still equals
					// titleMultiPlayer1PastX, so it is applied once and not on every call. This
					// method never writes titleMultiPlayer1PastX, so that field serves as the
					// unshifted X.
					if ( tempMode == Konst._K.enGameMode.egm_2PHit ) {
						h_mode = true;
						tfTitleMultiPlayer1.localScale = scaleRevX;
						if ( titleMultiPlayer1PastX == tfTitleMultiPlayer1.transform.position.x ) {
							Vector3 temp_pos = new Vector3();
							temp_pos = tfTitleMultiPlayer1.transform.position;
							temp_pos.x = tfTitleMultiPlayer1.transform.position.x + (float)Konst._K.enHitModeTitlePosDiff._160;
							tfTitleMultiPlayer1.transform.position = temp_pos;
						}
					}
					else {
						// Leaving 2PHit mode restores normal scale and moves the preview back to
						// the unshifted X if it was shifted.
						tfTitleMultiPlayer1.localScale = scaleNormal;
						if ( titleMultiPlayer1PastX != tfTitleMultiPlayer1.transform.position.x ) {
							Vector3 temp_pos = new Vector3();
							temp_pos = tfTitleMultiPlayer1.transform.position;
							temp_pos.x = titleMultiPlayer1PastX;
							tfTitleMultiPlayer1.transform.position = temp_pos;
						}
					}

					Konst._K.enEnmBrainType tempLv1p = GetBrainTypeFromEnemyLv(
						tempType1p,
						kDt.GetPlayerLv( false ) );
					Konst._K.enEnmBrainType tempLv2p = GetBrainTypeFromEnemyLv(
						tempType2p,
						kDt.GetPlayerLv( true ) );
					// The same character at the same brain type for both players sets
					// same2PColor_f, and same_char is passed to player 2's sprite lookup so that
					// case is drawn separately.
					if ( tempType1p == tempType2p && tempLv1p == tempLv2p ) {
						same_char = true;
						kDt.same2PColor_f = true;
					} else {
						kDt.same2PColor_f = false;
					}

					srTitleMultiPlayer1.sprite =
						plyCharSp.GetSpriteSelCharStand(
							tempType1p, tempLv1p, h_mode );
					srTitleMultiPlayer2.sprite =
						plyCharSp.GetSpriteSelCharStand(
							tempType2p, tempLv2p, h_mode, same_char );
				}
			}
			else
				{
				// Without enemy characters the background index is worked out from the mode: base
				// _101, plus _2 for egm_2P or _4 for egm_2PHit, plus 1 when IsPlayerJimmy is true.
				// Example: 2PHit with Jimmy gives _101 + _4 + 1. same2PColor_f is cleared here.
				int temp_bg_sc_num = (int)Konst._K.enSceneScreenStory._101;
				kDt.same2PColor_f = false;
				switch ( tempMode ) {
				case Konst._K.enGameMode.egm_2P:
					temp_bg_sc_num += (int)Konst._K.enSceneScreenStory._2;
					break;
				case Konst._K.enGameMode.egm_2PHit:
					temp_bg_sc_num += (int)Konst._K.enSceneScreenStory._4;
					break;
				}
				if ( kDt.IsPlayerJimmy() ) {
					temp_bg_sc_num++;
				}

				goPlayersSelect.GetComponent<SpriteRenderer>().sprite =
					scSc.GetSceneScreen( temp_bg_sc_num );
			}
		}

		// The raw per-player axes are stored, not the merged ones. The merged past values used
		// below were copied before this point, so the confirm handling still sees the previous
		// call.
		inputAxisXPast = inputAxes.x;
		inputAxisYPast = inputAxes.y;
		inputAxisX2PPast = inputAxes2P.x;
		inputAxisY2PPast = inputAxes2P.y;

		// keyConfigStartAfter flags are raised when key assignment starts (further down) and are
		// cleared only once A is released. While a flag is set, SetKeyConfig or SetKeyboardConfig
		// is not called, so the A press that started assignment is not read as a key.
		if ( keyConfigStartAfter1P_f && !tempInputA_f &&
			kDt.GetSelectKeyConfigMode() == Konst._K.enSelectingKeyConfigMode.esk_Pad1P ) {
			keyConfigStartAfter1P_f = false;
		}
		if ( keyConfigStartAfter2P_f && !tempInputA_f &&
			kDt.GetSelectKeyConfigMode() == Konst._K.enSelectingKeyConfigMode.esk_Pad2P ) {
			keyConfigStartAfter2P_f = false;
		}

		// Both keyboard modes share the 1P start-after flag.
		if ( keyConfigStartAfter1P_f && !tempInputA_f ) {
			if ( kDt.GetSelectKeyConfigMode() == Konst._K.enSelectingKeyConfigMode.esk_Keyboard1P ||
				kDt.GetSelectKeyConfigMode() == Konst._K.enSelectingKeyConfigMode.esk_Keyboard2P ) {
				keyConfigStartAfter1P_f = false;
			}
		}

		// Both pad modes pass keyConfigSt1P; the second argument tells SetKeyConfig whether player
		// 2's pad is being assigned.
		if ( IsKeyConfig( kDt.keyConfigSt1P ) && !keyConfigStartAfter1P_f &&
			kDt.GetSelectKeyConfigMode() == Konst._K.enSelectingKeyConfigMode.esk_Pad1P ) {
			SetKeyConfig( ref kDt.keyConfigSt1P, false );
		}
		if ( IsKeyConfig( kDt.keyConfigSt1P ) && !keyConfigStartAfter2P_f &&
			kDt.GetSelectKeyConfigMode() == Konst._K.enSelectingKeyConfigMode.esk_Pad2P ) {
			SetKeyConfig( ref kDt.keyConfigSt1P, true );
		}

		// tempKey2P_f is true only for the second keyboard layout, which selects player 2's
		// keyboard assignment.
		bool tempKey2P_f = false;
		if ( kDt.GetSelectKeyConfigMode() == Konst._K.enSelectingKeyConfigMode.esk_Keyboard2P ) {
			tempKey2P_f = true;
		}

		if ( IsKeyboardConfig( kDt.keyConfigStKB ) && !keyConfigStartAfter1P_f ) {
			SetKeyboardConfig( ref kDt.keyConfigStKB, tempKey2P_f );
		}

		// This branch runs on confirm, during a fade-out, and on every call in option or online
		// mode. The option and online handlers below therefore run every call and test the buttons
		// themselves.
		if ( (tempInputA_f || bltObj.fadeOut_f ||
			selectTitleMode == enSelectingTitleMode.est_TitleOption ||
			selectTitleMode == enSelectingTitleMode.est_TitleOnline ) )
		{
			// Confirm in player select starts the game. In Story, when debug mission select is on
			// or the stage-clear save key exists, the scene is chosen from missionSelect, and
			// values without a case fall to the first scene.
			if ( selectTitleMode == enSelectingTitleMode.est_TitleMode ) {
				if ( kDt.GetGameMenu() == Konst._K.enGameMenu.egm_Story ) {
					if ( bltObj.debugMissionSelect_f || SecuredPlayerPrefs.HasKey( "saveDtKeyStgClear" ) ) {
						switch ( kDt.missionSelect ) {
						case (int)Konst._K.enMissionSelect._2:
							SetFadeOutAndStageChange( 0, -1, 0, "Scene02-01to02", false );
							break;
						case (int)Konst._K.enMissionSelect._3:
							SetFadeOutAndStageChange( 0, -1, 0, "Scene03-02to03", false );
							break;
						case (int)Konst._K.enMissionSelect._4:
							SetFadeOutAndStageChange( 0, -1, 0, "Scene04-03to04", false );
							break;
						case (int)Konst._K.enMissionSelect._5:
							SetFadeOutAndStageChange( 0, -1, 0, "Scene05-04to05", false );
							break;
						case (int)Konst._K.enMissionSelect._6:
							SetFadeOutAndStageChange( 0, -1, 0, "Scene06-05to06", false );
							break;
						case (int)Konst._K.enMissionSelect._7:
							SetFadeOutAndStageChange( 0, -1, 0, "Scene07-06to07", false );
							break;
						case (int)Konst._K.enMissionSelect._8:
							SetFadeOutAndStageChange( 0, -1, 0, "Scene08-07to08", false );
							break;
						case (int)Konst._K.enMissionSelect._9:
							SetFadeOutAndStageChange( 0, -1, 0, "Scene09-08to09", false );
							break;
						case (int)Konst._K.enMissionSelect._10:
							SetFadeOutAndStageChange( 0, -1, 0, "Scene10-09to10", false );
							break;
						case (int)Konst._K.enMissionSelect._11:
							SetFadeOutAndStageChange( 0, -1, 0, "Scene11-10to11", false );
							break;
						case (int)Konst._K.enMissionSelect._12:
							SetFadeOutAndStageChange( 0, -1, 0, "Scene12-11to12", false );
							break;
						default:
							SetFadeOutAndStageChange( 0, -1, 0, "Scene01-Start", false );
							break;
						}

						//デバッグ時はステージセレクトからゲーム開始した場合、　道中のみデバッグ
						if ( kDt.missionSelect > (int)Konst._K.enMissionSelect._1 ) {
							// Any mission beyond the first also sets startStChange_f.
							kDt.startStChange_f = true;
						}
					}
					kDt.SetCutSceneFlag();				//オープニングカットシーンフラグセット

					SetFadeOutAndStageChange( 0, -1, 0, "Scene01-Start", false );
				} else {
					// Every menu other than Story that reaches player select starts the survival
					// stage.
					SetFadeOutAndStageChange( 0, -1, 0, "Stage00-0Survival", false );
				}
				// The chosen language is saved whenever a game is started from player select.
				kDt.SetSaveUsingLanguage();
			} else {
				// Confirm on the main menu or inside a sub-screen is dispatched by the current
				// menu entry.
				switch ( kDt.GetGameMenu() ) {
				case Konst._K.enGameMenu.egm_Story:
					// Story and Survival open player select and show the red caption. Language
					// elm_lm1 takes its sprite from the enLgJapFontSmall table, and every other
					// language from enLgEngFontSmall.
					selectTitleMode = enSelectingTitleMode.est_TitleMode;
					tfTitleRedText.localScale = scaleNormal;
					if ( kDt.usingLang == Konst._K.enLanguageMode.elm_lm1 ) {
						srTitleRedTextStory.sprite = plyCharSp.GetLgFontSmall(
							(int)Konst._K.enLgJapFontSmall._298_PLAYER_SELECT );
					} else { srTitleRedTextStory.sprite = plyCharSp.GetLgFontSmall(
							(int)Konst._K.enLgEngFontSmall._292_PLAYER_SELECT );
					}
					tfTitleRedTextStory.localScale = scaleNormal;
					tfTitleRedTextSurvival.localScale = scaleZero;
					break;
				case Konst._K.enGameMenu.egm_Survival:
					// Survival shows only its own caption; the Story caption is hidden first.
					selectTitleMode = enSelectingTitleMode.est_TitleMode;
					tfTitleRedText.localScale = scaleNormal;
					tfTitleRedTextStory.localScale = scaleZero;
					if ( kDt.usingLang == Konst._K.enLanguageMode.elm_lm1 ) {
						srTitleRedTextSurvival.sprite= plyCharSp.GetLgFontSmall(
							(int)Konst._K.enLgJapFontSmall._299_PLAYER_SELECT );
					} else { srTitleRedTextSurvival.sprite = plyCharSp.GetLgFontSmall(
							(int)Konst._K.enLgEngFontSmall._293_PLAYER_SELECT );
					}
					tfTitleRedTextSurvival.localScale = scaleNormal;
					break;
				case Konst._K.enGameMenu.egm_Duel:
					//ステージデータ初期化
					kDt.SetSaveUsingLanguage();
					kDt.InitKeepingDt();

					//初期設定
					kDt.SetInitDt();
					//プレイヤーキャラ情報初期化
					refObj.InitPlayerDt();

					// Kept data is reset before the initial data and player data are set, and then
					// the duel character select scene is loaded after a fade-out.
					SetFadeOutAndStageChange( 0, -1, 0, "Duel00CharSelect", false );
					break;
				case Konst._K.enGameMenu.egm_KeyConfig:
					// Key config steps through three states: ModeSelectTitle opens the mode
					// chooser, ModeSelectConfig acts on the chosen mode, and every later state is
					// handled by the default case.
					switch ( kDt.GetKeyConfigModeState() )
					{
					case Konst._K.enKeyConfigModeState.eks_ModeSelectTitle:
						// The guard means the first confirm only enters key config; once
						// selectTitleMode is est_TitleKeyConfig this case does nothing.
						if ( selectTitleMode != enSelectingTitleMode.est_TitleKeyConfig ) {
							kDt.SetSaveUsingLanguage();
							kDt.SetLanguageConfigFontDt();
							bltObj.SetConfigModeSprite();
							kDt.SetKeyConfigModeState( Konst._K.enKeyConfigModeState.eks_ModeSelectConfig );
							bltObj.tfKeyConfigModeSelect.transform.localScale = scaleNormal;
							selectTitleMode = enSelectingTitleMode.est_TitleKeyConfig;
						}
						break;
					case Konst._K.enKeyConfigModeState.eks_ModeSelectConfig:
						// The mode chooser closes and the state moves to eks_KeyConfig before the
						// chosen mode is checked.
						bltObj.tfKeyConfigModeSelect.transform.localScale = scaleZero;
						kDt.SetKeyConfigModeState( Konst._K.enKeyConfigModeState.eks_KeyConfig );
						bltObj.KeyConfigDt.tfAllDt.localScale = scaleNormal;

						Konst._K.enSelectingKeyConfigMode tempCMode =  kDt.GetSelectKeyConfigMode();
						// Either pad mode starts at the OK row and shows the pad field with the
						// current language. The first-keyboard font call is made with true before
						// the chosen mode is passed with false, and the keyboard field is hidden.
						if ( tempCMode == Konst._K.enSelectingKeyConfigMode.esk_Pad1P || tempCMode == Konst._K.enSelectingKeyConfigMode.esk_Pad2P ) {
							kDt.keyConfigSt1P =  Konst._K.enKeyConfig.ekc_OK;
							bltObj.SetConfigFieldLang( true, kDt.IsFrench() );
							bltObj.KeyConfigDt.tfAllDt.localScale = scaleNormal;
							bltObj.SetFontKeyConfigMode( Konst._K.enSelectingKeyConfigMode.esk_Keyboard1P, true );
							bltObj.SetFontKeyConfigMode( tempCMode, false );
							bltObj.SetKeyConfigAllHifun();
							bltObj.KBConfigDt.tfAllDt.localScale = scaleZero;
							bltObj.KeyConfigDt.tfAllPCDt.localScale = scaleNormal;
						} else if ( kDt.GetSelectKeyConfigMode() == Konst._K.enSelectingKeyConfigMode.esk_ResetKey ) {
							// Reset deletes the key configuration, returns to the main menu,
							// selects the first pad mode again, reloads pad data and puts the game
							// mode back to egm_1P.
							SetDeleteKeyConfig();
							bltObj.KeyConfigDt.tfAllDt.localScale = scaleZero;
							selectTitleMode = enSelectingTitleMode.est_TitleMenu;
							kDt.SetSelectKeyConfigMode( Konst._K.enSelectingKeyConfigMode.esk_Pad1P );
							bltObj.SetConfigModeSprite();
							kDt.SetPadDt();
							kDt.SetKeyConfigModeState( Konst._K.enKeyConfigModeState.eks_ModeSelectTitle );
							kDt.SetGameMode( Konst._K.enGameMode.egm_1P );
						} else {
							// Any other mode is a keyboard layout: the pad field is hidden and the
							// keyboard field is shown.
							bltObj.SetConfigFieldLang( false, kDt.IsFrench() );
							bltObj.KeyConfigDt.tfAllPCDt.localScale = scaleZero;
							bltObj.KBConfigDt.tfAllDt.localScale = scaleNormal;
							bltObj.SetFontKeyConfigMode( Konst._K.enSelectingKeyConfigMode.esk_Pad1P, true );
							bltObj.SetFontKeyConfigMode( kDt.GetSelectKeyConfigMode() );
						}
						break;
					default:
						// Only the states ordered at or below ekc_Config are handled here; states
						// above it are not touched by confirm.
						if ( kDt.GetSelectKeyConfigMode() == Konst._K.enSelectingKeyConfigMode.esk_Pad1P ||
							kDt.GetSelectKeyConfigMode() == Konst._K.enSelectingKeyConfigMode.esk_Pad2P ) {
							//PCコンフィグ
							if ( kDt.keyConfigSt1P <= Konst._K.enKeyConfig.ekc_Config ) {
								// Confirm on the Config row starts assignment at ekc_ButtonZero
								// and raises that pad's start-after flag. Once the state has
								// changed, the OK check below fails on this same call.
								if ( kDt.keyConfigSt1P == Konst._K.enKeyConfig.ekc_Config ) {
									kDt.keyConfigSt1P = Konst._K.enKeyConfig.ekc_ButtonZero;
									bltObj.SetKeyConfigAllHifun();
									if ( kDt.GetSelectKeyConfigMode() == Konst._K.enSelectingKeyConfigMode.esk_Pad1P ) {
										keyConfigStartAfter1P_f = true;
									} else {
										keyConfigStartAfter2P_f = true;
									}
								}
								if ( kDt.keyConfigSt1P == Konst._K.enKeyConfig.ekc_OK ) {
									// Player 2's raw A is also accepted here, so player 2 can
									// leave even while player 1's B is held. Leaving reloads pad
									// data and resets the mode to egm_1P.
									if ( tempInputA_f || inputA2P_f ) {
										bltObj.KeyConfigDt.tfAllDt.localScale = scaleZero;
										selectTitleMode = enSelectingTitleMode.est_TitleMenu;
										kDt.SetPadDt();
										kDt.SetKeyConfigModeState( Konst._K.enKeyConfigModeState.eks_ModeSelectTitle );
										kDt.SetGameMode( Konst._K.enGameMode.egm_1P );
									}
								}
							}
						} else {
							//キーボードコンフィグ
							if ( kDt.keyConfigStKB <= Konst._K.enKeyboardConfig.ekb_Config ) {
								// Keyboard assignment works the same way, but it always uses the
								// 1P start-after flag and does not reload pad data when leaving.
								if ( kDt.keyConfigStKB == Konst._K.enKeyboardConfig.ekb_Config ) {
									kDt.keyConfigStKB = Konst._K.enKeyboardConfig.ekb_ButtonZero;
									keyConfigStartAfter1P_f = true;
								}
								if ( kDt.keyConfigStKB == Konst._K.enKeyboardConfig.ekb_OK && tempInputA_f ) {
									bltObj.KeyConfigDt.tfAllDt.localScale = scaleZero;
									selectTitleMode = enSelectingTitleMode.est_TitleMenu;
									kDt.SetKeyConfigModeState( Konst._K.enKeyConfigModeState.eks_ModeSelectTitle );
									kDt.SetGameMode( Konst._K.enGameMode.egm_1P );
								}
							}
						}
						break;
					}
					break;
				case Konst._K.enGameMenu.egm_Option:
					// Entering options saves the language, reloads the config fonts, lays out the
					// panel, and resets the state to HowToPlay with no clear confirmation and the
					// overlay closed.
					if ( selectTitleMode != enSelectingTitleMode.est_TitleOption ) {
						kDt.SetSaveUsingLanguage();
						kDt.SetLanguageConfigFontDt();
						bltObj.SetOptionFig();

						bltObj.OptionDt.tfAllDt.localScale = scaleNormal;
						bltObj.OptionDt.tfCursor.localScale = scaleNormal;
						kDt.optState = Konst._K.enOptionState.eos_HowToPlay;
						kDt.clearDtState = Konst._K.enDataClearState.edc_ClearDataPre;
						kDt.htpDtState_f = false;
						bltObj.OptionDt.tfBGMMode.localScale = scaleZero;
						selectTitleMode = enSelectingTitleMode.est_TitleOption;

						// The help sprite index depends on language: elm_lm1 uses 2, elm_jpn uses
						// 0 and every other language uses 1, so howToHelp needs at least three
						// entries.
						if ( kDt.usingLang == Konst._K.enLanguageMode.elm_lm1 ) {
							bltObj.OptionDt.srHowToPlay.sprite = bltObj.howToHelp[2];
						} else if ( kDt.usingLang == Konst._K.enLanguageMode.elm_jpn ) {
							bltObj.OptionDt.srHowToPlay.sprite = bltObj.howToHelp[0];
						} else {
							bltObj.OptionDt.srHowToPlay.sprite = bltObj.howToHelp[1];
						}

						testBGMNo = 0;
					} else {
						// Because option mode runs this branch on every call, the BGM panel is
						// hidden here and shown again only while eos_Bgm is selected.
						bltObj.OptionDt.tfBGMMode.localScale = scaleZero;
						switch ( kDt.optState )
						{
						case Konst._K.enOptionState.eos_HowToPlay:
							// On the how-to-play entry, A or B toggles the overlay, and the
							// panel's scale follows the flag's value from the start of this call.
							if ( !kDt.htpDtState_f ) {
								bltObj.OptionDt.tfHowToPlay.localScale = scaleZero;
								if ( tempInputA_f || tempInputB_f ) {
									kDt.htpDtState_f = true;
								}
							} else {
								bltObj.OptionDt.tfHowToPlay.localScale = scaleNormal;
								if ( tempInputA_f || tempInputB_f ) {
									kDt.htpDtState_f = false;
								}
							}
							break;
						case Konst._K.enOptionState.eos_Bgm:
							bltObj.OptionDt.tfBGMMode.localScale = scaleNormal;
							break;
						case Konst._K.enOptionState.eos_ClearData:
							// While a confirmation is open, the Yes/No panel replaces the option
							// cursor.
							if ( kDt.clearDtState != Konst._K.enDataClearState.edc_ClearDataPre ) {
								bltObj.OptionDt.tfClearData.localScale = scaleNormal;
								bltObj.OptionDt.tfCursor.localScale = scaleZero;
							} else {
								bltObj.OptionDt.tfClearData.localScale = scaleZero;
								bltObj.OptionDt.tfCursor.localScale = scaleNormal;
							}
							switch ( kDt.clearDtState )
							{
							case Konst._K.enDataClearState.edc_ClearDataPre:
								// Opening the confirmation needs a fresh A. inputAPast holds
								// player 1's raw A from the previous call, so a held A does not
								// open it again right after it closes. The dialog opens on No.
								if ( tempInputA_f && !inputAPast ) {
									kDt.clearDtState = Konst._K.enDataClearState.edc_ClearDataNo;
									bltObj.OptionDt.tfClearDataYes.localScale = scaleZero;
									bltObj.OptionDt.tfClearDataNo.localScale = scaleNormal;
								}
								break;
							case Konst._K.enDataClearState.edc_ClearDataNo:
								// No closes the confirmation on A or B; only A on Yes calls
								// SetDataClear.
								if ( tempInputA_f || tempInputB_f ) {
									kDt.clearDtState = Konst._K.enDataClearState.edc_ClearDataPre;
								}
								break;
							case Konst._K.enDataClearState.edc_ClearDataYes:
								if ( tempInputA_f ) {
									SetDataClear();
								}
								break;
							}
							break;
						case Konst._K.enOptionState.eos_Exit:
							// Exit returns to the main menu on A or B and resets the game mode to
							// egm_1P.
							if ( tempInputA_f || tempInputB_f ) {
								bltObj.OptionDt.tfAllDt.localScale = scaleZero;
								selectTitleMode = enSelectingTitleMode.est_TitleMenu;
								kDt.SetGameMode( Konst._K.enGameMode.egm_1P );
							}
							break;
						}

						// Runs only on the call that leaves options. If a saved BgmMode exists and
						// differs from bgmRetro_f, the title BGM restarts with the new choice. The
						// current value is then saved either way. Example: saved false, current
						// true restarts the music and saves true; with no saved key nothing
						// restarts, but true is still saved.
						if ( selectTitleMode != enSelectingTitleMode.est_TitleOption ) {
							if ( SecuredPlayerPrefs.HasKey( "BgmMode" ) &&
								SecuredPlayerPrefs.GetBool( "BgmMode", false) != kDt.bgmRetro_f ) {
								//音源切替
								SndBGM.SetPlayBGM( Konst._K.enStageSeq.ess_Title, 0, kDt.bgmRetro_f );
							}
							SecuredPlayerPrefs.SetBool( "BgmMode", kDt.bgmRetro_f );
							SecuredPlayerPrefs.Save();
						}

					}
					break;
				case Konst._K.enGameMenu.egm_Online:
					// Entering online mode loads the language's online sprites. Both dialog backs
					// share one sprite through the chained assignment.
					if ( selectTitleMode != enSelectingTitleMode.est_TitleOnline ) {
						kDt.SetSaveUsingLanguage();
						kDt.SetLanguageConfigFontDt();
						bltObj.OnlineDt.srOnline.sprite = kDt.lgOnSpDt.spOnlineMenu;
						bltObj.OnlineDt.srOnlineTowerHideBack.sprite = kDt.lgOnSpDt.spOnlineHideBack;
						bltObj.OnlineDt.srOnlineTowerHideText.sprite = kDt.lgOnSpDt.spHatena;
						bltObj.OnlineDt.srOnlineDialog1Back.sprite =
						bltObj.OnlineDt.srOnlineDialog2Back.sprite = kDt.lgOnSpDt.spOnlineBack;
						bltObj.OnlineDt.srOnlineDialog1Text.sprite = kDt.lgOnSpDt.spOnModeSelect;
						bltObj.OnlineDt.srOnlineDialog2Text.sprite = kDt.lgOnSpDt.spOnCharSelect;
						if ( kDt.IsFrench() ) {
							// French text is scaled narrower horizontally: 1.3 instead of 2.0 for
							// the first dialog text and 0.65 instead of 1.0 for the second.
							bltObj.OnlineDt.tfOnlineDialogText1.localScale = new Vector3( 1.3f, 2.0f );
							bltObj.OnlineDt.tfOnlineDialogText2.localScale = new Vector3( 0.65f, 1.0f );
						} else {
							bltObj.OnlineDt.tfOnlineDialogText1.localScale = new Vector3( 2.0f, 2.0f );
							bltObj.OnlineDt.tfOnlineDialogText2.localScale = new Vector3( 1.0f, 1.0f );
						}
						// The tower cover is hidden when gameAllClear_f or OnlineTower is set, and
						// shown otherwise.
						if ( gameAllClear_f || OnlineTower ) {
							bltObj.OnlineDt.tfTowerHide.localScale = scaleZero;
						} else {
							bltObj.OnlineDt.tfTowerHide.localScale = scaleNormal;
						}
						bltObj.OnlineDt.tfAllDt.localScale = scaleNormal;
						bltObj.OnlineDt.tfOnlineMenu.localScale = scaleNormal;
						// The online menu opens on the Story entry. Zero input with zero past
						// values only places the cursor for that state.
						kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Story;
						Vector3 tempCPos = bltObj.OnlineDt.tfCursorPos.localPosition;
						bltObj.OnlineDt.tfCursorPos.localScale = scaleNormal;
						SetOnlineCursorPos( 0, 0, ref kDt.onlineState, ref tempCPos.x, ref tempCPos.y );
						bltObj.OnlineDt.tfCursorPos.localPosition = tempCPos;
						kDt.htpDtState_f = false;
						selectTitleMode = enSelectingTitleMode.est_TitleOnline;
						tfTitleRedText.localScale = scaleNormal;
						tfTitleRedTextStory.localScale = scaleZero;
						tfTitleRedTextSurvival.localScale = scaleZero;
						tfTitleRedTextOnline.localScale = scaleNormal;

						tfTitleRedText.localScale = scaleNormal;
						tfTitleRedTextStory.localScale = scaleZero;
						tfTitleRedTextSurvival.localScale = scaleZero;
						tfTitleRedTextOnline.localScale = scaleNormal;
					} else {
						// Online mode runs every call, hides the option BGM panel, and handles
						// input by onlineState.
						bltObj.OptionDt.tfBGMMode.localScale = scaleZero;
						switch ( kDt.onlineState )
						{
						case Konst._K.enOnlineState.eOnlineState_Story:
							SetMissionNo( inputStart_f );
							if ( tempInputA_f ) {
								// InitKeepingDt resets kept data, so missionSelect is held in
								// select_stage and put back. Confirm then opens the first dialog
								// in the No_Atack state and hides the menu cursor.
								select_stage = kDt.missionSelect;
								kDt.InitKeepingDt();
								kDt.missionSelect = select_stage;
								//初期設定
								kDt.SetInitDt();
								//プレイヤーキャラ情報初期化
								refObj.InitPlayerDt();
								kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Story_No_Atack;
								bltObj.OnlineDt.tfOnlineDialogStep1.localScale = new Vector3( 0.5f, 0.5f );
								bltObj.OnlineDt.tfCursor.localScale = Vector3.zero;
								bltObj.OnlineDt.tfOnlineModeFrame.localScale = new Vector3( 0.15f, 0.6f );
							}
							break;
						case Konst._K.enOnlineState.eOnlineState_Story_No_Atack:
							// B closes the dialog and returns to the online menu.
							if ( tempInputB_f ) {
								bltObj.OnlineDt.tfOnlineDialogStep1.localScale = scaleZero;
								kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Story;
								bltObj.OnlineDt.tfAllDt.localScale = scaleNormal;
								bltObj.OnlineDt.tfCursor.localScale = scaleNormal;
								bltObj.OnlineDt.tfOnlineMenu.localScale = scaleNormal;
							} else {
								if ( tempInputA_f ) {
									// With character choice available, the mode is set to egm_2P
									// and NetworkManager receives the current onlineState before
									// it becomes CharSelect. beforeState keeps No_Atack so B can
									// return to it, and the preview sprite is shown.
									if ( plyCharDt.enemyPlayable_f ) {
										//現在のstageSelectをkeepingDTに保管
										select_stage = kDt.missionSelect;

										//ステージデータ初期化
										kDt.InitKeepingDt();
										//保管データからstageSelectを戻す
										kDt.missionSelect = select_stage;
										kDt.SetCutSceneFlag();
										tempMode = Konst._K.enGameMode.egm_2P;
										kDt.SetGameMode( Konst._K.enGameMode.egm_2P );
										SingletonMonoBehaviour<NetworkManager>.Instance.SetGameMode( kDt.onlineState );
										kDt.beforeState = kDt.onlineState;
										kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Story_CharSelect;
										bltObj.OnlineDt.tfOnlineDialogStep2.localScale = scaleNormal;
										bltObj.OnlineDt.tfOnlineDialogStep1.localScale = scaleZero;
										Konst._K.enEnemyTypeNo tempType1p = kDt.GetPlayerTypeFromUseChrNo( false );
										Konst._K.enEnemyTypeNo tempType2p = kDt.GetPlayerTypeFromUseChrNo( true );
										Konst._K.enEnmBrainType tempLv1p = GetBrainTypeFromEnemyLv(
											tempType1p, kDt.GetPlayerLv( false ) );
										Konst._K.enEnmBrainType tempLv2p = GetBrainTypeFromEnemyLv(
											tempType2p, kDt.GetPlayerLv( true ) );
										bool same_char = false;
										if ( tempType1p == tempType2p && tempLv1p == tempLv2p ) {
											same_char = true;
											kDt.same2PColor_f = true;
										} else {
											kDt.same2PColor_f = false;
										}
										bool h_mode = false;
										if ( kDt.GetGameMode() == Konst._K.enGameMode.egm_2PHit ) {
											h_mode = true;
										}
										bltObj.OnlineDt.srOnlineTowerChar.sprite =
											plyCharSp.GetSpriteSelCharStand(
												tempType1p, tempLv2p, h_mode, false );
									} else {
										// Without character choice the standby search starts at
										// once. The state still becomes CharSelect, and that case
										// goes to searching on the next call because it also
										// proceeds when enemyPlayable_f is false.
										kDt.SetCutSceneFlag();
										tempMode = Konst._K.enGameMode.egm_2P;
										kDt.SetGameMode( Konst._K.enGameMode.egm_2P );
										SingletonMonoBehaviour<NetworkManager>.Instance.SetGameMode( kDt.onlineState );
										SingletonMonoBehaviour<NetworkManager>.Instance.SetStandBy();
										bltObj.OnlineDt.srOnlineSearchDialogText.sprite = kDt.lgOnSpDt.stOnTextFriend;
										if ( kDt.IsFrench() ) {
											// WaitAnimation is looked up by name on each use, so
											// the scene needs an object with that name.
											// GameObject.Find returns null if there is none, and
											// the chained GetComponent call then throws.
											GameObject.Find( "WaitAnimation" ).GetComponent<Transform>().localPosition = new Vector3( 110.0f, 1.4f );
										} else {
											GameObject.Find( "WaitAnimation" ).GetComponent<Transform>().localPosition = new Vector3( 102.0f, 1.4f );
										}
										GameObject.Find( "WaitAnimation" ).GetComponent<NetworkWaitAnimation>().StartAnimation();
										bltObj.OnlineDt.tfOnlineSearch.localScale = scaleNormal;
										kDt.beforeState = kDt.onlineState;
										kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Story_CharSelect;
									}
								}
							}
							break;
						case Konst._K.enOnlineState.eOnlineState_Story_Atack:
							// Same flow as No_Atack but with egm_2PHit. B and A are checked
							// separately, so pressing both in one call runs the A path after B has
							// reset the state.
							if ( tempInputB_f ) {
								bltObj.OnlineDt.tfOnlineDialogStep1.localScale = scaleZero;
								kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Story;
								bltObj.OnlineDt.tfAllDt.localScale = scaleNormal;
								bltObj.OnlineDt.tfCursor.localScale = scaleNormal;
								bltObj.OnlineDt.tfOnlineMenu.localScale = scaleNormal;
							}
							if ( tempInputA_f ) {
								if ( plyCharDt.enemyPlayable_f ) {
									//現在のstageSelectをkeepingDTに保管
									select_stage = kDt.missionSelect;

									//ステージデータ初期化
									kDt.InitKeepingDt();
									//保管データからstageSelectを戻す
									kDt.missionSelect = select_stage;
									kDt.SetCutSceneFlag();
									tempMode = Konst._K.enGameMode.egm_2PHit;
									kDt.SetGameMode( Konst._K.enGameMode.egm_2PHit );
									SingletonMonoBehaviour<NetworkManager>.Instance.SetGameMode( kDt.onlineState );
									kDt.beforeState = kDt.onlineState;
									kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Story_CharSelect;
									bltObj.OnlineDt.tfOnlineDialogStep2.localScale = scaleNormal;
									bltObj.OnlineDt.tfOnlineDialogStep1.localScale = scaleZero;
									Konst._K.enEnemyTypeNo tempType1p = kDt.GetPlayerTypeFromUseChrNo( false );
									Konst._K.enEnemyTypeNo tempType2p = kDt.GetPlayerTypeFromUseChrNo( true );
									Konst._K.enEnmBrainType tempLv1p = GetBrainTypeFromEnemyLv(
										tempType1p, kDt.GetPlayerLv( false ) );
									Konst._K.enEnmBrainType tempLv2p = GetBrainTypeFromEnemyLv(
										tempType2p, kDt.GetPlayerLv( true ) );
									bool same_char = false;
									if ( tempType1p == tempType2p && tempLv1p == tempLv2p ) {
										same_char = true;
										kDt.same2PColor_f = true;
									} else {
										kDt.same2PColor_f = false;
									}
									bool h_mode = false;
									if ( kDt.GetGameMode() == Konst._K.enGameMode.egm_2PHit ) {
										h_mode = true;
									}
									bltObj.OnlineDt.srOnlineTowerChar.sprite =
										plyCharSp.GetSpriteSelCharStand(
											tempType1p, tempLv2p, h_mode, false );
								} else {
									kDt.SetCutSceneFlag();
									tempMode = Konst._K.enGameMode.egm_2PHit;
									kDt.SetGameMode( Konst._K.enGameMode.egm_2PHit );
									SingletonMonoBehaviour<NetworkManager>.Instance.SetGameMode( kDt.onlineState );
									SingletonMonoBehaviour<NetworkManager>.Instance.SetStandBy();
									bltObj.OnlineDt.srOnlineSearchDialogText.sprite = kDt.lgOnSpDt.stOnTextFriend;
									if ( kDt.IsFrench() ) {
										GameObject.Find( "WaitAnimation" ).GetComponent<Transform>().localPosition = new Vector3( 110.0f, 1.4f );
									} else {
										GameObject.Find( "WaitAnimation" ).GetComponent<Transform>().localPosition = new Vector3( 102.0f, 1.4f );
									}
									GameObject.Find( "WaitAnimation" ).GetComponent<NetworkWaitAnimation>().StartAnimation();
									bltObj.OnlineDt.tfOnlineSearch.localScale = scaleNormal;
									kDt.beforeState = kDt.onlineState;
									kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Story_CharSelect;
								}
							}
							break;
						case Konst._K.enOnlineState.eOnlineState_Story_CharSelect:
							// B returns to the state saved in beforeState and reopens the first
							// dialog.
							if ( tempInputB_f ) {
								kDt.onlineState = kDt.beforeState;
								bltObj.OnlineDt.tfOnlineDialogStep1.localScale = new Vector3( 0.5f, 0.5f );
								bltObj.OnlineDt.tfCursor.localScale = Vector3.zero;
								bltObj.OnlineDt.tfOnlineDialogStep2.localScale = scaleZero;
							}
							// Starting the search clears any previous session timer before setting
							// the new limit from enNetworkStandByLimit._30SEC, and blanks both
							// dialog character sprites. beforeState now holds CharSelect.
							if ( tempInputA_f || !plyCharDt.enemyPlayable_f ) {
								SingletonMonoBehaviour<NetworkManager>.Instance.SetStandBy();
								bltObj.OnlineDt.srOnlineSearchDialogText.sprite = kDt.lgOnSpDt.stOnTextFriend;
								if ( kDt.IsFrench() ) {
									GameObject.Find( "WaitAnimation" ).GetComponent<Transform>().localPosition = new Vector3( 110.0f, 1.4f );
								} else {
									GameObject.Find( "WaitAnimation" ).GetComponent<Transform>().localPosition = new Vector3( 102.0f, 1.4f );
								}
								GameObject.Find( "WaitAnimation" ).GetComponent<NetworkWaitAnimation>().StartAnimation();
								bltObj.OnlineDt.tfOnlineSearch.localScale = scaleNormal;
								bltObj.OnlineDt.srOnlineDialogChar.sprite = kDt.lgOnSpDt.spNone;
								bltObj.OnlineDt.srOnlineDialogChar2.sprite = kDt.lgOnSpDt.spNone;
								kDt.beforeState = kDt.onlineState;
								kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Search;
								SingletonMonoBehaviour<NetworkManager>.Instance.ClearSessionTimer();
								SingletonMonoBehaviour<NetworkManager>.Instance.SetSessionTimer(
									(float)Konst._K.enNetworkStandByLimit._30SEC );
							}
							break;
						case Konst._K.enOnlineState.eOnlineState_Tower:
							// Tower starts like Story: confirm opens the first dialog in
							// Tower_No_Atack.
							if ( tempInputA_f ) {
								kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Tower_No_Atack;
								bltObj.OnlineDt.tfOnlineDialogStep1.localScale = new Vector3(0.5f, 0.5f);
								bltObj.OnlineDt.tfCursor.localScale = Vector3.zero;
								bltObj.OnlineDt.tfOnlineModeFrame.localScale = new Vector3(0.15f, 0.6f);
							}
							break;
						case Konst._K.enOnlineState.eOnlineState_Tower_No_Atack:
							// B here returns to the Story menu state, not to Tower.
							if ( tempInputB_f ) {
								bltObj.OnlineDt.tfOnlineDialogStep1.localScale = scaleZero;
								kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Story;
								bltObj.OnlineDt.tfAllDt.localScale = scaleNormal;
								bltObj.OnlineDt.tfCursor.localScale = scaleNormal;
								bltObj.OnlineDt.tfOnlineMenu.localScale = scaleNormal;
							}
							if ( tempInputA_f ) {
								//ステージデータ初期化
								kDt.InitKeepingDt();
								kDt.SetCutSceneFlag();
								tempMode = Konst._K.enGameMode.egm_2P;
								kDt.SetGameMode( Konst._K.enGameMode.egm_2P );
								SingletonMonoBehaviour<NetworkManager>.Instance.SetGameMode( kDt.onlineState );
								kDt.beforeState = kDt.onlineState;
								kDt.onlineState = Konst._K.enOnlineState.eOnlineState_TowerCharSelect;
								bltObj.OnlineDt.tfOnlineDialogStep2.localScale = scaleNormal;
								bltObj.OnlineDt.tfOnlineDialogStep1.localScale = scaleZero;
								Konst._K.enEnemyTypeNo tempType1p = kDt.GetPlayerTypeFromUseChrNo( false );
								Konst._K.enEnemyTypeNo tempType2p = kDt.GetPlayerTypeFromUseChrNo( true );
								Konst._K.enEnmBrainType tempLv1p = GetBrainTypeFromEnemyLv(
									tempType1p, kDt.GetPlayerLv( false ) );
								Konst._K.enEnmBrainType tempLv2p = GetBrainTypeFromEnemyLv(
									tempType2p, kDt.GetPlayerLv( true ) );
								bool same_char = false;
								if ( tempType1p == tempType2p && tempLv1p == tempLv2p ) {
									same_char = true;
									kDt.same2PColor_f = true;
								} else {
									kDt.same2PColor_f = false;
								}
								bool h_mode = false;
								if ( kDt.GetGameMode() == Konst._K.enGameMode.egm_2PHit ) {
									h_mode = true;
								}
								bltObj.OnlineDt.srOnlineTowerChar.sprite =
									plyCharSp.GetSpriteSelCharStand(
										tempType1p, tempLv2p, h_mode, false );
							}
							break;
						case Konst._K.enOnlineState.eOnlineState_Tower_Atack:
							if ( tempInputB_f ) {
								bltObj.OnlineDt.tfOnlineDialogStep1.localScale = scaleZero;
								kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Story;
								bltObj.OnlineDt.tfAllDt.localScale = scaleNormal;
								bltObj.OnlineDt.tfCursor.localScale = scaleNormal;
								bltObj.OnlineDt.tfOnlineMenu.localScale = scaleNormal;
							}
							// Same as Tower_No_Atack but with egm_2PHit.
							if ( tempInputA_f ) {
								//ステージデータ初期化
								kDt.InitKeepingDt();
								kDt.SetCutSceneFlag();
								tempMode = Konst._K.enGameMode.egm_2PHit;
								kDt.SetGameMode( Konst._K.enGameMode.egm_2PHit );
								SingletonMonoBehaviour<NetworkManager>.Instance.SetGameMode( kDt.onlineState );
								kDt.beforeState = kDt.onlineState;
								kDt.onlineState = Konst._K.enOnlineState.eOnlineState_TowerCharSelect;
								bltObj.OnlineDt.tfOnlineDialogStep2.localScale = scaleNormal;
								bltObj.OnlineDt.tfOnlineDialogStep1.localScale = scaleZero;
								Konst._K.enEnemyTypeNo tempType1p = kDt.GetPlayerTypeFromUseChrNo( false );
								Konst._K.enEnemyTypeNo tempType2p = kDt.GetPlayerTypeFromUseChrNo( true );
								Konst._K.enEnmBrainType tempLv1p = GetBrainTypeFromEnemyLv(
									tempType1p, kDt.GetPlayerLv( false ) );
								Konst._K.enEnmBrainType tempLv2p = GetBrainTypeFromEnemyLv(
									tempType2p, kDt.GetPlayerLv( true ) );
								bool same_char = false;
								if ( tempType1p == tempType2p && tempLv1p == tempLv2p ) {
									same_char = true;
									kDt.same2PColor_f = true;
								} else {
									kDt.same2PColor_f = false;
								}
								bool h_mode = false;
								if ( kDt.GetGameMode() == Konst._K.enGameMode.egm_2PHit ) {
									h_mode = true;
								}
								bltObj.OnlineDt.srOnlineTowerChar.sprite =
									plyCharSp.GetSpriteSelCharStand(
										tempType1p, tempLv2p, h_mode, false );
							}
							break;
						case Konst._K.enOnlineState.eOnlineState_TowerCharSelect:
							// B goes back to the saved tower dialog state. Only A starts the
							// search; there is no shortcut when enemyPlayable_f is false.
							if ( tempInputB_f ) {
								kDt.onlineState = kDt.beforeState;
								bltObj.OnlineDt.tfOnlineDialogStep1.localScale = new Vector3(0.5f, 0.5f);
								bltObj.OnlineDt.tfCursor.localScale = Vector3.zero;
								bltObj.OnlineDt.tfOnlineDialogStep2.localScale = scaleZero;
							}
							if ( tempInputA_f ) {
								SingletonMonoBehaviour<NetworkManager>.Instance.SetStandBy();
								bltObj.OnlineDt.srOnlineSearchDialogText.sprite = kDt.lgOnSpDt.stOnTextFriend;
								if ( kDt.IsFrench() ) {
									GameObject.Find( "WaitAnimation" ).GetComponent<Transform>().localPosition = new Vector3( 110.0f, 1.4f );
								} else {
									GameObject.Find( "WaitAnimation" ).GetComponent<Transform>().localPosition = new Vector3( 102.0f, 1.4f );
								}
								GameObject.Find( "WaitAnimation" ).GetComponent<NetworkWaitAnimation>().StartAnimation();
								bltObj.OnlineDt.tfOnlineSearch.localScale = scaleNormal;
								bltObj.OnlineDt.srOnlineDialogChar.sprite = kDt.lgOnSpDt.spNone;
								bltObj.OnlineDt.srOnlineDialogChar2.sprite = kDt.lgOnSpDt.spNone;
								kDt.beforeState = kDt.onlineState;
								kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Search;
								SingletonMonoBehaviour<NetworkManager>.Instance.ClearSessionTimer();
								SingletonMonoBehaviour<NetworkManager>.Instance.SetSessionTimer(
									(float)Konst._K.enNetworkStandByLimit._30SEC );
							}
							break;
						case Konst._K.enOnlineState.eOnlineState_Duel:
							// Duel skips the dialogs: A starts standby straight away in egm_2PHit
							// with the rival text, centres the search text, and uses its own
							// WaitAnimation positions.
							if ( tempInputA_f ) {
								SingletonMonoBehaviour<NetworkManager>.Instance.SetStandBy();
								bltObj.OnlineDt.tfOnlineSearch.localScale = scaleNormal;
								kDt.SetGameMode( Konst._K.enGameMode.egm_2PHit );
								SingletonMonoBehaviour<NetworkManager>.Instance.SetGameMode( kDt.onlineState );
								bltObj.OnlineDt.tfOnlineSearchDialogText.localPosition = Vector3.zero;
								bltObj.OnlineDt.srOnlineSearchDialogText.sprite = kDt.lgOnSpDt.stOnTextRival;
								if ( kDt.IsFrench() ) {
									GameObject.Find( "WaitAnimation" ).GetComponent<Transform>().localPosition = new Vector3( 90.0f, 1.4f );
								} else {
									GameObject.Find( "WaitAnimation" ).GetComponent<Transform>().localPosition = new Vector3( 94.0f, 1.4f );
								}
								GameObject.Find( "WaitAnimation" ).GetComponent<NetworkWaitAnimation>().StartAnimation();
								bltObj.OnlineDt.srOnlineDialogChar.sprite = kDt.lgOnSpDt.spNone;
								bltObj.OnlineDt.srOnlineDialogChar2.sprite = kDt.lgOnSpDt.spNone;
								bltObj.OnlineDt.tfCursor.localScale = scaleZero;
								kDt.beforeState = kDt.onlineState;
								kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Search;
								SingletonMonoBehaviour<NetworkManager>.Instance.ClearSessionTimer();
								SingletonMonoBehaviour<NetworkManager>.Instance.SetSessionTimer(
									(float)Konst._K.enNetworkStandByLimit._30SEC );
							}
							break;
						// Nothing is read while searching; this method never moves the state away
						// from Search.
						case Konst._K.enOnlineState.eOnlineState_Search:
							break;
						case Konst._K.enOnlineState.eOnlineState_Search_Faild:
							// After a failed search, A or B restores the fader and the dialog
							// sorting orders, closes both dialogs, and returns to the Story entry
							// with the cursor placed for it.
							if ( tempInputA_f || tempInputB_f ) {
								bltObj.SetFaderSortingOrder( 100 );
								bltObj.SetFaderColor( 0.0f );
								bltObj.OnlineDt.srOnlineSearchDialogText.sortingOrder = 96;
								bltObj.OnlineDt.srOnlineDialogBack.sortingOrder = 94;
								GameObject.Find( "WaitAnimation" ).GetComponent<NetworkWaitAnimation>().SetSortingOrder( 95 );
								kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Search_Faild;
								bltObj.OnlineDt.tfOnlineDialogStep1.localScale = scaleZero;
								bltObj.OnlineDt.tfOnlineDialogStep2.localScale = scaleZero;
								kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Story;
								Vector3 tempCPos = bltObj.OnlineDt.tfCursorPos.localPosition;
								bltObj.OnlineDt.tfCursorPos.localScale = scaleNormal;
								SetOnlineCursorPos( 0, 0, ref kDt.onlineState, ref tempCPos.x, ref tempCPos.y );
								bltObj.OnlineDt.tfCursorPos.localPosition = tempCPos;
								bltObj.OnlineDt.tfAllDt.localScale = scaleNormal;
								bltObj.OnlineDt.tfCursor.localScale = scaleNormal;
								bltObj.OnlineDt.tfOnlineMenu.localScale = scaleNormal;
								bltObj.OnlineDt.tfOnlineSearch.localScale = scaleZero;
							}
							break;
						case Konst._K.enOnlineState.eos_Exit:
							// Leaving online mode hides the panel and all four red captions and
							// resets the game mode to egm_1P.
							if ( tempInputA_f || tempInputB_f ) {
								bltObj.OnlineDt.tfAllDt.localScale = scaleZero;
								selectTitleMode = enSelectingTitleMode.est_TitleMenu;
								kDt.SetGameMode( Konst._K.enGameMode.egm_1P );
								tfTitleRedText.localScale = scaleZero;
								tfTitleRedTextStory.localScale = scaleZero;
								tfTitleRedTextSurvival.localScale = scaleZero;
								tfTitleRedTextOnline.localScale = scaleZero;
							}
							break;
						case Konst._K.enOnlineState.eOnlineState_DialogExit:
							// A or B closes the dialog and returns to the online menu on the Story
							// entry.
							if ( tempInputA_f || tempInputB_f ) {
								bltObj.OnlineDt.tfOnlineDialogStep1.localScale = scaleZero;
								kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Story;
								bltObj.OnlineDt.tfAllDt.localScale = scaleNormal;
								bltObj.OnlineDt.tfCursor.localScale = scaleNormal;
								bltObj.OnlineDt.tfOnlineMenu.localScale = scaleNormal;
							}
							break;
						}
					}
					break;
				case Konst._K.enGameMenu.egm_GameExit:
					// Entering the exit confirmation sets its sprites, cursor and window and
					// starts on No.
					if ( selectTitleMode != enSelectingTitleMode.est_TitleExit ) {
						kDt.SetSaveUsingLanguage();
						kDt.SetLanguageConfigFontDt();
						srTitleGameExitConfirm.sprite = kDt.lgGeSpDt.spExitConfirm;
						srTitleGameExitNo.sprite = kDt.lgGeSpDt.spExitNo;
						tfTitleGameExitCursor.localPosition = new Vector3( -40.0f, -12.5f );
						tfTitleGameExitWindow.localScale = new Vector3( 1.0f, 1.6f );
						kDt.enGameExitState = Konst._K.enGameExitState.eGameExitStateNo;
						kDt.htpDtState_f = false;
						selectTitleMode = enSelectingTitleMode.est_TitleExit;
					} else {
						if ( tempInputA_f ) {
							// On A, No closes the window and returns to the main menu; any other
							// state calls Application.Quit, which ends a built player and does
							// nothing in the editor.
							if ( kDt.enGameExitState == Konst._K.enGameExitState.eGameExitStateNo ) {
								tfTitleGameExitWindow.localScale = Vector3.zero;
								selectTitleMode = enSelectingTitleMode.est_TitleMenu;
							} else {
								Application.Quit();
							}
						}
					}
					break;
				}
			}
		} else if ( tempInputB_f ) {
			// Cancel is checked only when the confirm branch above did not run, so it never
			// reaches option or online mode. It leaves player select, or the key-config mode
			// chooser, and goes back to the main menu.
			if ( selectTitleMode == enSelectingTitleMode.est_TitleMode ) {
				selectTitleMode = enSelectingTitleMode.est_TitleMenu;
				tfTitleRedText.localScale = scaleZero;
				tfTitleRedTextStory.localScale = scaleZero;
				tfTitleRedTextSurvival.localScale = scaleZero;
			} else if ( selectTitleMode == enSelectingTitleMode.est_TitleKeyConfig &&
				kDt.GetKeyConfigModeState() == Konst._K.enKeyConfigModeState.eks_ModeSelectConfig ) {
				kDt.SetKeyConfigModeState( Konst._K.enKeyConfigModeState.eks_ModeSelectTitle );
				selectTitleMode =enSelectingTitleMode.est_TitleMenu;
				bltObj.tfKeyConfigModeSelect.localScale = scaleZero;
			}
		} else if ( inputC_f || inputC2P_f) {
			if ( selectTitleMode == enSelectingTitleMode.est_TitleMode ) {
				// The C button raises the level of one player by one. If both players press C
				// together, inputC2P_f selects player 2.
				bool tempC2P = inputC2P_f;
				Konst._K.enEnemyTypeNo tempType = kDt.GetPlayerTypeFromUseChrNo( tempC2P );

				Konst._K.enEnmLv tempLv = (Konst._K.enEnmLv)((int)kDt.GetPlayerLv( tempC2P ) + 1);
				// A level not playable in Story for that character wraps to Lv00. Example: from
				// Lv00, Lv01 is used if playable, and otherwise the level stays Lv00.
				if ( !( plyCharDt.IsPlayableCharDt( tempType,
					Konst._K.enPlayerableCharMode.epm_Story,
					tempLv ) ) ) {
					tempLv = Konst._K.enEnmLv.eel_Lv00;
				}
				kDt.SetPlayerLv( tempLv, tempC2P );
			}
		}

		// Player 1's raw A is saved for the fresh-press check on the next call; the early return
		// for an open overlay skips this.
		inputAPast= input_f;
	}
}
