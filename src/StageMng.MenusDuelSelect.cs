using UnityEngine;

#if	UNITY_IOS
#endif

#pragma warning disable 0219
#pragma warning disable 0414

public partial class StageMng : MonoBehaviour
{
	private void SetOptionCursorPos( float inputY, float inputYPast, ref Konst._K.enOptionState mode, ref float posY )
	{
		if( inputY != 0f && inputYPast == 0f )
		{
			switch (mode) {
				case Konst._K.enOptionState.eos_HowToPlay:
					if( inputY < 0f )
					{
						mode = Konst._K.enOptionState.eos_Bgm;
					}
					else if( inputY > 0f )
					{
						mode = Konst._K.enOptionState.eos_Exit;
					}
					break;
				case Konst._K.enOptionState.eos_Bgm:
					if( inputY < 0f )
					{
						mode = Konst._K.enOptionState.eos_ClearData;
					}
					else if( inputY > 0f )
					{
						mode = Konst._K.enOptionState.eos_HowToPlay;
					}
					break;
				case Konst._K.enOptionState.eos_ClearData:
					if( kDt.clearDtState == Konst._K.enDataClearState.edc_ClearDataPre )
					{
						if( inputY < 0f )
						{
							mode = Konst._K.enOptionState.eos_Exit;
						}
						else if( inputY > 0f )
						{
							mode = Konst._K.enOptionState.eos_Bgm;
						}
					}
					break;
				default:
					if( inputY < 0f )
					{
						mode = Konst._K.enOptionState.eos_HowToPlay;
					}
					else if( inputY > 0f )
					{
						mode = Konst._K.enOptionState.eos_ClearData;
					}
					break;
			}
		}
		
		switch (mode) {
			case Konst._K.enOptionState.eos_HowToPlay:
				posY = 60f;
				break;
			case Konst._K.enOptionState.eos_Bgm:
				posY = 48f;
				break;
			case Konst._K.enOptionState.eos_ClearData:
				posY = 36f;
				break;
			default:
				posY = 16f;
				break;
		}
		
	}
	
	private void SetOnlineCursorPos( float inputY, float inputYPast, ref Konst._K.enOnlineState mode, ref float posX, ref float posY )
	{
		if( inputY != 0f && inputYPast == 0f )
		{
			switch (mode) {
					case Konst._K.enOnlineState.eOnlineState_Story:
					if( inputY < 0f )
					{
						mode = Konst._K.enOnlineState.eOnlineState_Duel;
					}
					else if( inputY > 0f )
					{
						mode = Konst._K.enOnlineState.eos_Exit;
					}
					break;
			case Konst._K.enOnlineState.eOnlineState_Tower:
					if( inputY < 0f )
					{
						mode = Konst._K.enOnlineState.eos_Exit;
					}
					else if( inputY > 0f )
					{
						mode = Konst._K.enOnlineState.eOnlineState_Duel;
					}
					break;
			case Konst._K.enOnlineState.eOnlineState_Duel:
					if( inputY < 0f )
					{
						if( gameAllClear_f || OnlineTower )
						{
							mode = Konst._K.enOnlineState.eOnlineState_Tower;
						}
						else
						{
							mode = Konst._K.enOnlineState.eos_Exit;
						}
					}
					else if( inputY > 0f )
					{
						mode = Konst._K.enOnlineState.eOnlineState_Story;
					}
					break;
				case Konst._K.enOnlineState.eos_Exit:
					if( inputY < 0f )
					{
						mode = Konst._K.enOnlineState.eOnlineState_Story;
					}
					else if( inputY > 0f )
					{
						if( gameAllClear_f || OnlineTower )
						{
							mode = Konst._K.enOnlineState.eOnlineState_Tower;
						}
						else
						{
							mode = Konst._K.enOnlineState.eOnlineState_Duel;
						}

					}
					break;
					
			}
		}

		if(kDt.IsFrench())
		{
			posX = 255f;
		}
		else
		{
			posX = 263f;
		}
		switch (mode) {
			case Konst._K.enOnlineState.eOnlineState_Story:
				posY = 64f;
				break;
			case Konst._K.enOnlineState.eOnlineState_Tower:
				posY = 44f;
				break;
			case Konst._K.enOnlineState.eOnlineState_Duel:
				posY = 54f;
				break;
			default:
				posY = 32f;
				break;
		}
		
	}
	
	private void SetOnlineModeMenu( float inputX, float inputXPast, float inputY, float inputYPast )
	{
		if( inputX != 0f && inputXPast == 0f )
		{
			switch (kDt.onlineState) {
				case Konst._K.enOnlineState.eOnlineState_Story_No_Atack:
					kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Story_Atack;
					break;
				case Konst._K.enOnlineState.eOnlineState_Story_Atack:
					kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Story_No_Atack;
					break;
				case Konst._K.enOnlineState.eOnlineState_Tower_No_Atack:
					kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Tower_Atack;
					break;
				case Konst._K.enOnlineState.eOnlineState_Tower_Atack:
					kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Tower_No_Atack;
					break;
				case Konst._K.enOnlineState.eOnlineState_Story_CharSelect:
				case Konst._K.enOnlineState.eOnlineState_TowerCharSelect:
					if( plyCharDt.enemyPlayable_f )
					{
						if( inputX != 0f && inputXPast == 0f )
						{
							for( int i = 0; i < 32; i++ )
							{
								kDt.SetPlayerChangeDt( plyCharDt.enemyPlayable_f, inputX, false );
								Konst._K.enEnemyTypeNo enemyType = kDt.GetPlayerTypeFromUseChrNo( false );
								if( plyCharDt.IsPlayableCharDt( enemyType, Konst._K.enPlayerableCharMode.epm_Story, Konst._K.enEnmLv.eel_Lv00 ) )
								{
									kDt.SetPlayerLv( Konst._K.enEnmLv.eel_Lv00, false );
									break;
								}
							}
						}
					}
					else
					{
						if( inputX != 0f && inputXPast == 0f )
						{
							kDt.SetPlayerChangeDt( plyCharDt.enemyPlayable_f, inputX, false );
						}
					}
					Konst._K.enEnemyTypeNo enemyType2P = kDt.GetPlayerTypeFromUseChrNo( false );
					Konst._K.enEnemyTypeNo enemyType2P2 = kDt.GetPlayerTypeFromUseChrNo( true );
					Konst._K.enEnmBrainType enBtType2P = GetBrainTypeFromEnemyLv( enemyType2P, kDt.GetPlayerLv( false ) );
					Konst._K.enEnmBrainType enBtType2P2 = GetBrainTypeFromEnemyLv( enemyType2P2, kDt.GetPlayerLv( true ) );
					
					bool sameColor = false;
					if( enemyType2P == enemyType2P2 && enBtType2P == enBtType2P2 )
					{
						sameColor = true;
						kDt.same2PColor_f = true;
					}
					else
					{
						kDt.same2PColor_f = false;
					}
					bool play4Color = false;
					if( kDt.GetGameMode() == Konst._K.enGameMode.egm_2PHit)
					{
						play4Color = true;
					}
					bltObj.OnlineDt.srOnlineTowerChar.sprite =
						plyCharSp.GetSpriteSelCharStand( enemyType2P, enBtType2P2, play4Color, false );
					break;
				case Konst._K.enOnlineState.eOnlineState_DialogExit:
					break;
			}
		}
		
		
		if( inputY != 0f && inputYPast == 0f )
		{
			switch (kDt.onlineState) {
				case Konst._K.enOnlineState.eOnlineState_Story_No_Atack:
				case Konst._K.enOnlineState.eOnlineState_Story_Atack:
				case Konst._K.enOnlineState.eOnlineState_Tower_No_Atack:
				case Konst._K.enOnlineState.eOnlineState_Tower_Atack:
				case Konst._K.enOnlineState.eOnlineState_TowerCharSelect:
					break;
				case Konst._K.enOnlineState.eOnlineState_Duel:
					break;
				case Konst._K.enOnlineState.eOnlineState_DialogExit:
					break;
			}
		}		
		
		switch (kDt.onlineState) {
		case Konst._K.enOnlineState.eOnlineState_Story_No_Atack:
			bltObj.OnlineDt.tfOnlineModeFrame.localPosition = new Vector3( 182.5f, 95f );
			bltObj.OnlineDt.tfOnlineModeCursor.localPosition = new Vector3( 160f, 117f );
			break;
		case Konst._K.enOnlineState.eOnlineState_Story_Atack:
			bltObj.OnlineDt.tfOnlineModeFrame.localPosition = new Vector3( 282.5f, 95f );
			bltObj.OnlineDt.tfOnlineModeCursor.localPosition = new Vector3( 160f, 117f );
			break;
		case Konst._K.enOnlineState.eOnlineState_Tower_No_Atack:
			bltObj.OnlineDt.tfOnlineModeFrame.localPosition = new Vector3( 182.5f, 95f );
			bltObj.OnlineDt.tfOnlineModeCursor.localPosition = new Vector3( 160f, 117f );
			break;
		case Konst._K.enOnlineState.eOnlineState_Tower_Atack:
			bltObj.OnlineDt.tfOnlineModeFrame.localPosition = new Vector3( 282.5f, 95f );
			bltObj.OnlineDt.tfOnlineModeCursor.localPosition = new Vector3( 160f, 117f );
			break;
		case Konst._K.enOnlineState.eOnlineState_TowerCharSelect:
			bltObj.OnlineDt.tfOnlineDialogStep2.localScale = scaleNormal;
			break;
		case Konst._K.enOnlineState.eOnlineState_Story_CharSelect:
			if( plyCharDt.enemyPlayable_f )
			{
				bltObj.OnlineDt.tfOnlineDialogStep2.localScale = scaleNormal;
			}
			break;
		case Konst._K.enOnlineState.eOnlineState_Duel:
			break;
		case Konst._K.enOnlineState.eOnlineState_Search:
			GameObject.Find( "WaitAnimation" ).GetComponent<NetworkWaitAnimation>().SetSortingOrder( 112 );
			
			if( SingletonMonoBehaviour<NetworkManager>.Instance.GetFindMatchPlayer())
			{
				bltObj.SetFaderSortingOrder( 100 );
				bltObj.OnlineDt.srOnlineSearchDialogText.sortingOrder = 96;
				bltObj.OnlineDt.srOnlineDialogBack.sortingOrder = 94;
				
				GameObject.Find( "WaitAnimation" ).GetComponent<NetworkWaitAnimation>().EndAnimation();
				
				Konst._K.enEnemyTypeNo enemyType2P = kDt.GetPlayerTypeFromUseChrNo( false );
				Konst._K.enEnemyTypeNo enemyType2P2 = kDt.GetPlayerTypeFromUseChrNo( true );
				Konst._K.enEnmBrainType enBtType2P = GetBrainTypeFromEnemyLv( enemyType2P, kDt.GetPlayerLv( false ) );
				Konst._K.enEnmBrainType enBtType2P2 = GetBrainTypeFromEnemyLv( enemyType2P2, kDt.GetPlayerLv( true ) );
				bool sameColor = false;
				if( enemyType2P == enemyType2P2 && enBtType2P == enBtType2P2 )
				{
					sameColor = true;
					kDt.same2PColor_f = true;
				}
				else
				{
					kDt.same2PColor_f = false;
				}
				bool play4Color = false;
				if( kDt.GetGameMode() == Konst._K.enGameMode.egm_2PHit)
				{
					play4Color = true;
				}

				if( kDt.beforeState == Konst._K.enOnlineState.eOnlineState_Story_Atack ||
				   kDt.beforeState == Konst._K.enOnlineState.eOnlineState_Story_No_Atack ||
				   kDt.beforeState == Konst._K.enOnlineState.eOnlineState_Story_CharSelect )
				{
					bltObj.OnlineDt.srOnlineSearchDialogText.sprite = kDt.lgOnSpDt.stOnTextFindFriend;
					if( kDt.IsFrench() )
					{
						bltObj.OnlineDt.tfOnlineDialogChar.localPosition = new Vector3( -125f, -13f );
						bltObj.OnlineDt.tfOnlineDialogChar2.localPosition = new Vector3( -110f, -13f );
					}
					else
					{
						bltObj.OnlineDt.tfOnlineDialogChar.localPosition = new Vector3( -115f, -13f );
						bltObj.OnlineDt.tfOnlineDialogChar2.localPosition = new Vector3( -100f, -13f );
					}
					bltObj.OnlineDt.srOnlineDialogChar.sprite =
						plyCharSp.GetSpriteSelCharStand( enemyType2P, enBtType2P, play4Color, false );
					bltObj.OnlineDt.srOnlineDialogChar2.sprite =
						plyCharSp.GetSpriteSelCharStand( enemyType2P2, enBtType2P2, play4Color, sameColor );
				}
				else if( kDt.beforeState == Konst._K.enOnlineState.eOnlineState_TowerCharSelect )
				{
					bltObj.OnlineDt.srOnlineSearchDialogText.sprite = kDt.lgOnSpDt.stOnTextFindFriend;
					
					if( kDt.IsFrench() )
					{
						bltObj.OnlineDt.tfOnlineDialogChar.localPosition = new Vector3( -125f, -13f );
						bltObj.OnlineDt.tfOnlineDialogChar2.localPosition = new Vector3( -110f, -13f );
					}
					else
					{
						bltObj.OnlineDt.tfOnlineDialogChar.localPosition = new Vector3( -115f, -13f );
						bltObj.OnlineDt.tfOnlineDialogChar2.localPosition = new Vector3( -100f, -13f );
					}
					bltObj.OnlineDt.srOnlineDialogChar.sprite =
						plyCharSp.GetSpriteSelCharStand( enemyType2P, enBtType2P, play4Color, false );
					bltObj.OnlineDt.srOnlineDialogChar2.sprite =
						plyCharSp.GetSpriteSelCharStand( enemyType2P2, enBtType2P2, play4Color, sameColor );
				}
				else
				{
					bltObj.OnlineDt.srOnlineSearchDialogText.sprite = kDt.lgOnSpDt.stOnTextFindRival;
					
					bltObj.OnlineDt.srOnlineDialogChar.sprite = kDt.lgOnSpDt.spNone;
					bltObj.OnlineDt.srOnlineDialogChar2.sprite = kDt.lgOnSpDt.spNone;
				}
				
				
				SingletonMonoBehaviour<NetworkManager>.Instance.ClearSessionTimer();
				
				string nextScene = string.Empty;
				
				switch (kDt.beforeState) {
					case Konst._K.enOnlineState.eOnlineState_Story_Atack:
					case Konst._K.enOnlineState.eOnlineState_Story_No_Atack:
					case Konst._K.enOnlineState.eOnlineState_Story_CharSelect:
						kDt.SetGameMenu( Konst._K.enGameMenu.egm_Online );

						kDt.SetCutSceneFlag();
						switch( kDt.missionSelect )
						{
							case 2: nextScene = "Scene02-01to02"; break;
							case 3: nextScene = "Scene03-02to03"; break;
							case 4: nextScene = "Scene04-03to04"; break;
							case 5: nextScene = "Scene05-04to05"; break;
							case 6: nextScene = "Scene06-05to06"; break;
							case 7: nextScene = "Scene07-06to07"; break;
							case 8: nextScene = "Scene08-07to08"; break;
							case 9: nextScene = "Scene09-08to09"; break;
							case 10: nextScene = "Scene10-09to10"; break;
							case 11: nextScene = "Scene11-10to11"; break;
							case 12: nextScene = "Scene12-11to12"; break;
							default: nextScene = "Scene01-Start"; break;
						}
						if( kDt.missionSelect > 1 )
						{
							kDt.startStChange_f = true;
						}
						break;
					case Konst._K.enOnlineState.eOnlineState_TowerCharSelect:
						kDt.SetGameMenu( Konst._K.enGameMenu.egm_OnlineSurvival );
						nextScene = "Stage00-0Survival";
						break;
					case Konst._K.enOnlineState.eOnlineState_Duel:
						kDt.SetGameMenu( Konst._K.enGameMenu.egm_OnlineDuel );
						kDt.SetRestNoInDuel();
						nextScene = "VersusLobby";
						break;
					default:
						nextScene = "Scene00-Title";
						break;
				}
				SetFadeOutAndStageChange( 0, -1, 0, nextScene, false, false );
				
			}
			else
			{
				bltObj.SetFaderSortingOrder( 110 );
				bltObj.SetFaderColor( 0.4f );
				bltObj.OnlineDt.srOnlineSearchDialogText.sortingOrder = 113;
				bltObj.OnlineDt.srOnlineDialogBack.sortingOrder = 111;
			}
			if( SingletonMonoBehaviour<NetworkManager>.Instance.GetSessionTimer())
			{
				kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Search_Faild;
				if( kDt.beforeState == Konst._K.enOnlineState.eOnlineState_Duel )
				{
					bltObj.OnlineDt.srOnlineSearchDialogText.sprite = kDt.lgOnSpDt.stOnTextCantRival;
				}
				else
				{
					bltObj.OnlineDt.srOnlineSearchDialogText.sprite = kDt.lgOnSpDt.stOnTextCantFriend;
				}
				
				GameObject.Find( "WaitAnimation" ).GetComponent<NetworkWaitAnimation>().EndAnimation();
				
				SingletonMonoBehaviour<NetworkManager>.Instance.CloseSession( false, false );
				
			}
			break;
		case Konst._K.enOnlineState.eOnlineState_Search_Faild:
			break;
		case Konst._K.enOnlineState.eOnlineState_CharConfirm:
			if( SingletonMonoBehaviour<NetworkManager>.Instance.NetworkCharaSelect())
			{
				string nextScene = string.Empty;
				
				switch (kDt.beforeState) {
					case Konst._K.enOnlineState.eOnlineState_Story_Atack:
					case Konst._K.enOnlineState.eOnlineState_Story_No_Atack:
					case Konst._K.enOnlineState.eOnlineState_Story_CharSelect:
						switch( kDt.missionSelect )
						{
							case 2: nextScene = "Scene02-01to02"; break;
							case 3: nextScene = "Scene03-02to03"; break;
							case 4: nextScene = "Scene04-03to04"; break;
							case 5: nextScene = "Scene05-04to05"; break;
							case 6: nextScene = "Scene06-05to06"; break;
							case 7: nextScene = "Scene07-06to07"; break;
							case 8: nextScene = "Scene08-07to08"; break;
							case 9: nextScene = "Scene09-08to09"; break;
							case 10: nextScene = "Scene10-09to10"; break;
							case 11: nextScene = "Scene11-10to11"; break;
							case 12: nextScene = "Scene12-11to12"; break;
							default: nextScene = "Scene01-Start"; break;
						}
						if( kDt.missionSelect > 1 )
						{
							kDt.startStChange_f = true;
						}
						break;
					case Konst._K.enOnlineState.eOnlineState_TowerCharSelect:
						nextScene = "Stage00-0Survival";
						break;
					case Konst._K.enOnlineState.eOnlineState_Duel:
						kDt.SetGameMenu( Konst._K.enGameMenu.egm_OnlineDuel );
						kDt.SetRestNoInDuel();
						nextScene = "Duel01Battle";
						break;
					default:
						nextScene = "Scene00-Title";
						break;
				}
				SetFadeOutAndStageChange( 0, -1, 0, nextScene, false, false );
			}
			break;
		case Konst._K.enOnlineState.eOnlineState_DialogExit:
			bltObj.OnlineDt.tfOnlineModeFrame.localScale = new Vector3( 0f, 0f, 0f );
			bltObj.OnlineDt.tfOnlineModeCursor.localPosition = new Vector3( 160f, 52f );
			break;
		}
	}
	
	private void SetGameExitMenu( float inputX, float inputXPast, float inputY, float inputYPast )
	{
		if( inputY != 0f && inputYPast == 0f )
		{
			switch (kDt.enGameExitState) {
				case Konst._K.enGameExitState.eGameExitStateNo:
					kDt.enGameExitState = Konst._K.enGameExitState.eGameExitStateYes;
					tfTitleGameExitCursor.localPosition = new Vector3(-40f, 0f);
					break;
				case Konst._K.enGameExitState.eGameExitStateYes:
					kDt.enGameExitState = Konst._K.enGameExitState.eGameExitStateNo;
					tfTitleGameExitCursor.localPosition = new Vector3(-40f, -12.5f);
					break;
					
			}
		}
	}
	
	private void SetDuelCharSelectMode( bool pausing_f, bool input_f, bool inputB_f, bool inputC_f, 
	                                   bool inputA2P_f, bool inputB2P_f, bool inputC2P_f, Vector2 inputAxes, Vector2 inputAxes2P )
	{
		if( bltObj.fadeTime_dc <= 1 )
		{
			if( selectDuelMode == enDuelCharMode.edm_Init )
			{
				GameObject.Find( "Stage/Cursors" ).GetComponent<Transform>().localScale = scaleNormal;
				tfKeepingSprite.transform.localScale = scaleNormal;
				selectDuelMode = enDuelCharMode.edm_Select;
			}
		}
		
		for( int i = 0; i < 2; i++ )
		{
			Vector3 setScale = scaleZero;
			if( duelSelectDecided_f[i] )
			{
				setScale = scaleNormal;
			}
			if( selectDuelMode == enDuelCharMode.edm_Select )
			{
				tfDecision[i].localScale = setScale;
			}
			tfFrame[i].localScale = setScale;
		}
		
		Konst._K.enEnemyTypeNo[] enemyType = new Konst._K.enEnemyTypeNo[]{ kDt.GetPlayerTypeFromUseChrNoDuel( false ), kDt.GetPlayerTypeFromUseChrNoDuel( true ) };
		
		if( selectDuelMode == enDuelCharMode.edm_Select )
		{
			if( duelSelectDecided_f[0] == false )
			{
				if( inputAxes.x != 0f && inputAxisXPast == 0f )
				{
					GetPlayableCharInDuel( inputAxes.x, false, false );
				}
				if( inputAxes.y != 0f && inputAxisYPast == 0f )
				{
					GetPlayableCharInDuel( inputAxes.y, true, false );
				}
				if( input_f )
				{
					duelSelectDecided_f[0] = true;
				}
				
				if( inputC_f )
				{
					Konst._K.enEnmLv changeLv = (Konst._K.enEnmLv)( kDt.GetPlayerLv( false ) + 1 );
					if( plyCharDt.IsPlayableCharDt( enemyType[0] , Konst._K.enPlayerableCharMode.epm_Battle, changeLv ) == false )
					{
						changeLv = Konst._K.enEnmLv.eel_Lv00;
					}
					kDt.SetPlayerLv( changeLv , false );
				}
			}
			else
			{
				if( inputB_f )
				{
					duelSelectDecided_f[0] = false;
				}
			}
			
			if( duelSelectDecided_f[1] == false )
			{
				if( inputAxes2P.x != 0f && inputAxisX2PPast == 0f )
				{
					GetPlayableCharInDuel( inputAxes2P.x, false, true );
				}
				if( inputAxes2P.y != 0f && inputAxisY2PPast == 0f )
				{
					GetPlayableCharInDuel( inputAxes2P.y, true, true );
				}
				
				if( inputA2P_f )
				{
					duelSelectDecided_f[1] = true;
				}
				
				if( inputC2P_f )
				{
					Konst._K.enEnmLv changeLv = (Konst._K.enEnmLv)( kDt.GetPlayerLv( true ) + 1 );
					if( plyCharDt.IsPlayableCharDt( enemyType[1] , Konst._K.enPlayerableCharMode.epm_Battle, changeLv ) == false )
					{
						changeLv = Konst._K.enEnmLv.eel_Lv00;
					}
					kDt.SetPlayerLv( changeLv , true );
				}
			}
			else
			{
				if( inputB2P_f )
				{
					duelSelectDecided_f[1] = false;
				}
			}
			
			if( duelSelectDecided_f[0] && duelSelectDecided_f[1] )
			{
				selectDuelMode = enDuelCharMode.edm_Decide;
				for( int i = 0; i < 2; i++ )
				{
					tfDecision[i].localScale = scaleZero;
					Vector3 setPos = new Vector3();
					setPos = srSelectName[i].transform.localPosition;
					setPos.y = setPos.y - 16f;
					srSelectName[i].transform.localPosition = setPos;
				}
				GameObject.Find( "Stage/duelSelectBack" ).GetComponent<SpriteRenderer>().sortingOrder = 199;
				bltObj.SetFaderSortingOrder( 1000 );
			}
		}
		
		enemyType = new Konst._K.enEnemyTypeNo[]{ kDt.GetPlayerTypeFromUseChrNoDuel( false ), kDt.GetPlayerTypeFromUseChrNoDuel( true ) };
		keepingDt.enEnemyTypeSeqDuel[] enUseChr = new keepingDt.enEnemyTypeSeqDuel[]{ kDt.useChrNoDuel1P, kDt.useChrNoDuel2P };
		Konst._K.enEnmBrainType[] enBtType = new Konst._K.enEnmBrainType[]
		{
			GetBrainTypeFromEnemyLv( enemyType[0], kDt.GetPlayerLv( false ) ), 
			GetBrainTypeFromEnemyLv( enemyType[1], kDt.GetPlayerLv( true ) )
		};
		if( enemyType[0] == enemyType[1] && enBtType[0] == enBtType[1] )
		{
			kDt.same2PColor_f = true;
		}
		else
		{
			kDt.same2PColor_f = false;
		}
		for( int i = 0; i < 2; i++ )
		{
			int cursorMode = i;
			if( enemyType[0] == enemyType[1] )
			{
				cursorMode = 2;
			}
			if( enemyType[i] > (Konst._K.enEnemyTypeNo)MOVE_TIME_DUEL_SELECT )
			{
				cursorMode = 3;
			}
			srCursor[i].sprite = goDuelPlayersSelectFont.duelPlayerSelectCursor[cursorMode];
			Vector3 cursorPos = new Vector3();
			int useChr = (int)enUseChr[i];
			int posx = ( useChr - 1 ) % 5;
			int posy = Mathf.FloorToInt( (float)( ( useChr - 1 ) / 5 ) );
			if( posy > 3 )
			{
				posy = 0;
			}
			cursorPos.x = CURSOR_POSX[posx];
			cursorPos.y = CURSOR_POSY[posy];
			srCursor[i].transform.localPosition = cursorPos;
			
			//キャラ画像変更
			bool play4Color = false;
			if( i == 1 )
			{
				if( kDt.same2PColor_f )
				{
					play4Color = true;
				}
			}
			srSelectChar[i].sprite = plyCharSp.GetSpriteSelCharStand( enemyType[i] , enBtType[i] , duelSelectDecided_f[i], play4Color);
			
			srSelectName[i].sprite = plyCharSp.GetNameSprite( enemyType[i], Konst._K.enLanguageMode.elm_jpn );
			
			if( kDt.usingLang == Konst._K.enLanguageMode.elm_lm1 )
			{
				srSelectName[i].sprite = plyCharSp.GetNameSprite( enemyType[i], Konst._K.enLanguageMode.elm_lm1 );
			}
		}
		
		if( pausing_f == false )
		{
			inputAxisXPast = inputAxes.x;
			inputAxisYPast = inputAxes.y;
			inputAxisX2PPast = inputAxes2P.x;
			inputAxisY2PPast = inputAxes2P.y;
		}
		
		if( selectDuelMode == enDuelCharMode.edm_Decide )
		{
			moveDownSpeedDuelSelectObject = ( -64f - tfKeepingSprite.localPosition.y ) / (float)MOVE_TIME_DUEL_SELECT;
			moveUpSpeedDuelSelectObject = ( -128f - tfHiddenSprite.localPosition.y ) / (float)MOVE_TIME_DUEL_SELECT;
			selectDuelMode = enDuelCharMode.edm_Next;
		}
		else if( selectDuelMode == enDuelCharMode.edm_Next )
		{
			if( timeDuelSelect_dc > 1 )
			{
				if( refObj.updateTime_f )
				{
					timeDuelSelect_dc--;
				}
			}
			else if( timeDuelSelect_dc == 1 )
			{
				SetFadeOutAndStageChange( 0, -1, 0, "Duel01Battle", false, false );
			}
			else
			{
				if( tfKeepingSprite.localPosition.y <= -64f )
				{
					timeDuelSelect_dc = MOVE_AFTER_WAIT_TIME;
				}
				else
				{
					Vector3 dt = tfKeepingSprite.localPosition;
					dt.y += moveDownSpeedDuelSelectObject * refObj.IsUpdateTimingFloat();
					tfKeepingSprite.localPosition = dt;
					
					dt = tfHiddenSprite.localPosition;
					dt.y -= moveUpSpeedDuelSelectObject * refObj.IsUpdateTimingFloat();
					tfHiddenSprite.localPosition = dt;
				}
			}
		}
	}
}
