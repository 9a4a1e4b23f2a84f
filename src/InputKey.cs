/*
 * Turns gamepad axes, gamepad buttons and keyboard keys into per-player directions and button
 * presses for player 1 and player 2, using the saved key configuration held in the keepingDt
 * asset. Each query (GetAxes, GetConfedButton, GetConfedButtonDown) re-reads the connected
 * joystick names and runs SetInputIDDefAndConf to choose the 1P and 2P pad indices and reconcile
 * the saved configuration with the pads now present, which can swap indices, replace saved pad
 * data or delete it. It then reads either built-in default inputs or the configured ones, and lets
 * the keyboard fill in. A pad slot is encoded in two ways: as the _1.._4 suffix of an axis name,
 * mapped through GetChangeInputDirID and axesName, and as a joystick KeyCode in blocks of 20
 * starting at 350. Start must have run before any query, since kDt and axesName are only set
 * there.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputKey : MonoBehaviour
{
	/// <summary>
	/// Saved key configuration loaded in Start; nearly every method reads it, and GetAxes and
	/// SetInputIDDefAndConf also write into it.
	/// </summary>
	keepingDt kDt;
	StageMng stgMng;
	/// <summary>
	/// Lookup from a 1-based axis ID (as returned by GetChangeInputDirID) minus one to its axis
	/// name; each run of 4 entries is one axis of one stick family for pads 1 to 4.
	/// </summary>
	string[] axesName;	//自動生成

	private static Dictionary<string, int> co;

	public bool[] axesAnalog_f;

	/// <summary>
	/// Loads the config asset and the stage manager, then builds the axis table that
	/// SetChangeInputDirID indexes into.
	/// </summary>
	void Start()
	{
		kDt = Resources.Load<keepingDt> ("keepingDt");
		stgMng = GameObject.Find ("Stage").GetComponent<StageMng> ();

		// The order must match GetChangeInputDirID exactly: "L_XAxis_1" is index 0 and ID 1, and
		// "XInput4_YAxis_4" is index 55 and ID 56, so (ID - 1) % 4 is the pad slot and (ID - 1) /
		// 4 is the group.
		axesName = new string[] { "L_XAxis_1", "L_XAxis_2", "L_XAxis_3", "L_XAxis_4",
								  "L_YAxis_1", "L_YAxis_2", "L_YAxis_3", "L_YAxis_4",
								  "R_XAxis_1", "R_XAxis_2", "R_XAxis_3", "R_XAxis_4",
								  "R_YAxis_1", "R_YAxis_2", "R_YAxis_3", "R_YAxis_4",
								  "DPad_XAxis_1", "DPad_XAxis_2", "DPad_XAxis_3", "DPad_XAxis_4",
								  "DPad_YAxis_1", "DPad_YAxis_2", "DPad_YAxis_3", "DPad_YAxis_4",
								  "XInput1_XAxis_1", "XInput1_XAxis_2", "XInput1_XAxis_3", "XInput1_XAxis_4",
								  "XInput1_YAxis_1", "XInput1_YAxis_2", "XInput1_YAxis_3", "XInput1_YAxis_4",
								  "XInput2_XAxis_1", "XInput2_XAxis_2", "XInput2_XAxis_3", "XInput2_XAxis_4",
								  "XInput2_YAxis_1", "XInput2_YAxis_2", "XInput2_YAxis_3", "XInput2_YAxis_4",
								  "XInput3_XAxis_1", "XInput3_XAxis_2", "XInput3_XAxis_3", "XInput3_XAxis_4",
								  "XInput3_YAxis_1", "XInput3_YAxis_2", "XInput3_YAxis_3", "XInput3_YAxis_4",
								  "XInput4_XAxis_1", "XInput4_XAxis_2", "XInput4_XAxis_3", "XInput4_XAxis_4",
								  "XInput4_YAxis_1", "XInput4_YAxis_2", "XInput4_YAxis_3", "XInput4_YAxis_4"
						 		};
	}

	/// <summary>
	/// True when the named axis is pushed past the 0.2 dead zone in the same direction as dir; an
	/// empty or null name gives false before Input.GetAxis is called.
	/// </summary>
	bool IsInputConfedAxis(string keyName, float dir)
	{
		bool retBool = false;
		if(keyName==string.Empty){ return retBool; }
		if(keyName==null)		 { return retBool; }
		float inputAxis = Input.GetAxis (keyName);
		// Example: a reading of -0.5 with dir -1 passes (|-0.5| > 0.2 and both signs are -1); a
		// reading of 0.1 fails whatever dir is.
		if(Mathf.Abs(inputAxis) > 0.2f)
		{
			float val1 = Mathf.Sign (inputAxis);
			// Mathf.Sign returns 1 for 0, so a dir of 0 matches only positive deflection.
			float val2 = Mathf.Sign (dir);
			if(val1 == val2){ retBool = true; }
		}

		return retBool;
	}

	/// <summary>
	/// Works out the pad indices for both players and, for the player in inputterID, checks that
	/// the pad slot stored in that player's saved up-direction axis name still holds the saved pad
	/// name. When it does not, it tries to swap IDs, move the saved config to another slot, or
	/// delete and rebuild it. Results come back through the ref parameters; callers start padID1P
	/// and padID2P at -1 and availablePadNum at 0.
	/// </summary>
	public void SetInputIDDefAndConf(GamepadInput.GamePad.Index inputterID, int padNum, ref int availablePadNum, ref int[] availablePadID, ref int padID1P, ref int padID2P)
	{
		// The snapshot array has at least 4 slots because it is indexed by pad slot 0..3. Example:
		// with 2 pads it has length 4 and slots 2 and 3 hold empty strings.
		int forLimit = padNum;
		if(padNum<4){ forLimit = 4; }

		string[] nowPadLog = new string[forLimit];

		// With no joysticks the slots stay null, so the name comparisons below compare the saved
		// name against null.
		if(0<padNum)
		{
			for(int i=0; i<4; i++)
			{	
				if(Input.GetJoystickNames().Length>i)
				{
					nowPadLog[i] = Input.GetJoystickNames()[i];
				}
				else{ nowPadLog[i] = string.Empty; }
			}
		}

		//接続中のpadを数えて1p2pのidを決める
		for(int i=0; i<padNum; i++)
		{
			// An empty name marks a disconnected slot; the first non-empty slot becomes 1P and the
			// second 2P, so with names ["", "A", "B"] padID1P is 1 and padID2P is 2.
			if(Input.GetJoystickNames()[i] != string.Empty)
			{
				if(availablePadNum == 0){ padID1P = i; }
				else if(availablePadNum == 1){ padID2P = i; }
				availablePadNum++;
				// Stores the 1-based connection order, e.g. the slots above get 1 and 2.
				availablePadID[i] = availablePadNum;
			}
		}

		// Marks the side named by the selecting mode while the 1P config state lies in the button
		// range; a marked side is not moved by SetReplaceConfedPadDt below.
		bool[] usedConfedPad = new bool[2];

		if((Konst._K.enKeyConfig.ekc_ButtonZero <= kDt.keyConfigSt1P && kDt.keyConfigSt1P <= Konst._K.enKeyConfig.ekc_ButtonEL))
		{
			if(kDt.GetSelectKeyConfigMode()==Konst._K.enSelectingKeyConfigMode.esk_Pad1P){ usedConfedPad[0] = true; }
			if(kDt.GetSelectKeyConfigMode()==Konst._K.enSelectingKeyConfigMode.esk_Pad2P){ usedConfedPad[1] = true; }
		}
		int changedKeyNameNum = 0;

		if(inputterID == GamepadInput.GamePad.Index.One)
		{
			// Pad slot from the saved up axis name, e.g. "L_YAxis_3" gives (7 - 1) % 4 = 2. The
			// condition that follows checks the ID first, so an unknown name (ID 0) never reaches
			// the nowPadLog index.
			changedKeyNameNum = (GetChangeInputDirID(kDt.keyButtonU1P.keyName) - 1) % 4;
			//まずpad接続されているか調べる
			if(0<=(GetChangeInputDirID(kDt.keyButtonU1P.keyName)-1) && kDt.keyPadName1P!=nowPadLog[changedKeyNameNum])
			{
				//もし1p側がキーコンフィグされている かつ 2P側がキーコンフィグされていないなら
				if(!kDt.padNotConfiged1P_f && kDt.padNotConfiged2P_f)
				{
					// Only 1P has a saved config: if 2P's saved up axis points at the slot picked
					// for 1P, 1P takes the 2P slot instead.
					int check1PID = (GetChangeInputDirID(kDt.keyButtonU2P.keyName)-1)%4;
					//1p側と2p側のIDが被っていたら切り替える
					if(check1PID == padID1P){ padID1P = padID2P; }
				}
				//もし両方設定されているければ　他のpadNameと比較し配列を入れ替える
				else if(!kDt.padNotConfiged1P_f && !kDt.padNotConfiged2P_f)
				{
					// Both sides configured: look for the slot where 1P's saved pad name now sits.
					int changeValNum = GetEqualSavedPadNameAndID();
					if(0<=changeValNum)
					{
						// The saved pad data is moved to the found slot unless 1P is the side
						// selected for configuring.
						if(!usedConfedPad[0])
						{
							kDt.SetReplaceConfedPadDt(changeValNum, false);
						}
					}
					else
					{
						// No connected slot carries the saved name, so the stored config is wiped
						// and kDt rebuilds its pad layout.
						SetDeleteKeyConfig();	//confを削除して初期化
						kDt.SetPadDt();			//キーコンフィグの配置を行う
					}
				}
			}
			//pad名が一致していれば config用にIDは設定しなおす
			else if(!kDt.padNotConfiged1P_f){ padID1P = changedKeyNameNum; }
		}

		if(inputterID == GamepadInput.GamePad.Index.Two)
		{
			// Same check for 2P, driven by 2P's saved up axis name and saved pad name.
			changedKeyNameNum = (GetChangeInputDirID(kDt.keyButtonU2P.keyName) - 1) % 4;
			//まずpad接続されているか調べる
			if(0<=(GetChangeInputDirID(kDt.keyButtonU2P.keyName)-1) && kDt.keyPadName2P!=nowPadLog[changedKeyNameNum])
			{
				//1p側がキーコンフィグされてなく かつ 　2p側がされて　かつ　2ppadIDが決まっている
				if(kDt.padNotConfiged1P_f && !kDt.padNotConfiged2P_f && padID2P > -1)
				{
					// Only 2P has a saved config and 2P has a pad: if 1P's saved up axis points at
					// 2P's slot, 2P takes 1P's slot.
					int check2PID = (GetChangeInputDirID(kDt.keyButtonU1P.keyName)-1)%4;
					//1p側と2p側のIDが被っていたら切り替える
					if(check2PID == padID2P){ padID2P = padID1P; }
				}
				//それ以外は　他のpadNameと比較し配列を入れ替える
				else
				{
					// Every other case searches for 2P's saved pad name; unlike the 1P path, a
					// failed search leaves the saved config in place.
					int changeValNum = GetEqualSavedPadNameAndID (true);
					if(0<=changeValNum && !usedConfedPad[1])
					{
						kDt.SetReplaceConfedPadDt (changeValNum, true);
					}
				}
			}
			//pad名が一致していれば config用にIDは設定しなおす
			else if(!kDt.padNotConfiged2P_f){ padID2P = changedKeyNameNum; }
		}
	}

	//一致していたら該当するIDの番号を返す 接続中padに該当しない場合は-1になる
	int GetEqualSavedPadNameAndID(bool set2P_f=false)
	{
		// Returns the slot to use for the requested player's saved config, or -1 when no joystick
		// is connected or no slot fits.
		int equalID = -1;
		string[] confedPadLog = new string[]{kDt.keyPadName1P, kDt.keyPadName2P};
		// Saved pad slots for 1P and 2P, taken from their saved up axis names; an unknown name
		// gives (0 - 1) % 4 = -1.
		int[] usedPadNum = new int[]{
							(GetChangeInputDirID(kDt.keyButtonU1P.keyName)-1)%4,
							(GetChangeInputDirID(kDt.keyButtonU2P.keyName)-1)%4
		 		};

		bool[] equalCheck_f = new bool[2];

		string[] nowPadLog = new string[4];
		// Without any joystick names equalID stays -1.
		if(0<Input.GetJoystickNames().Length)
		{
			nowPadLog = Input.GetJoystickNames();

			for(int i = 0; i < 2; i++)
			{
				int myPadID = usedPadNum[i];
				// A slot counts as correct only when it is in range and the current name there
				// equals that player's saved name.
				if(0<=myPadID && myPadID<nowPadLog.Length)
				{
					if(nowPadLog[myPadID] == confedPadLog[i]){ equalCheck_f[i] = true; }
				}
			}

			int myInputterPlayerNum = 0;
			int oppInputterPlayerNum = 1;
			//1pが先なので1pは0位置
			if(set2P_f){ myInputterPlayerNum = 1; oppInputterPlayerNum = 0;}

			// Passes the requested player's data first and the other player's second, so the same
			// helper serves both sides.
			equalID = GetCorrectPadID(usedPadNum[myInputterPlayerNum], nowPadLog, confedPadLog[myInputterPlayerNum], confedPadLog[oppInputterPlayerNum], equalCheck_f[myInputterPlayerNum], equalCheck_f[oppInputterPlayerNum]);
		}

		return equalID;
	}
	
	/// <summary>
	/// Keeps myPadID when that slot still holds the saved name; otherwise returns the first slot
	/// whose name equals myCheckPadName, or -1.
	/// </summary>
	int GetCorrectPadID(int myPadID, string[] padName, string myCheckPadName, string oppCheckPadName, bool myCorrectPad_f, bool oppCorrectPad_f)
	{
		int returnInt = -1;

		//自分のが正しいならidをそのまま返す
		if(myCorrectPad_f){ returnInt = myPadID; }
		else//idがダメならpad名からIDを引き出す
		{
			for(int i=0; i<padName.Length; i++)
			{
				// When the opponent's slot is correct and both saved names are equal, every slot
				// with that name is skipped, so the result is -1. Example: both saved "X",
				// opponent matched, names ["X","X"] give -1.
				if(padName[i]==myCheckPadName)	//確認対象と同じかどうか
				{
					//2pの組み合わせも調べる
					if(oppCorrectPad_f)
					{
						//双方が合致していたら相手側のpadなので飛ばす
						if(padName[i]==oppCheckPadName){ continue; }
					}
					//1pの方のみ合致しているならそのIDを返す
					returnInt = i;
					// Stops at the first qualifying slot, so the lowest index wins.
					break;
				}
			}
		}
		return returnInt;
	}

	/// <summary>
	/// Returns the direction for one player: each pad component is reduced to -1, 0 or 1, and
	/// keyboard input can replace it. With game_f the diagonal keys are also read.
	/// </summary>
	public Vector2 GetAxes(GamepadInput.GamePad.Index inputterID, bool game_f=false)
	{
		//接続されているパッド名の取得
		int padNum = Input.GetJoystickNames().Length;
		// Starts at zero for every slot and is filled with the connection order by
		// SetInputIDDefAndConf.
		int[] padID = new int[padNum];

		for(int i=0; i<padNum; i++){
			padID[i] = 0;
		}

		//今の接続パッド数
		int availablePadNum = 0;
		//1pのid
		int id1p = -1;
		//2pのid
		int id2p = -1;

		// Recomputed on every call, so reconnecting a pad takes effect on the next query.
		SetInputIDDefAndConf (inputterID, padNum, ref availablePadNum, ref padID, ref id1p, ref id2p);

		//キーコンフィグ未設定か　そうなら未設定の方のiDを使用する
		bool padNotConfiged_f = false;
		if(inputterID == GamepadInput.GamePad.Index.Two)
		{
			padNotConfiged_f = kDt.padNotConfiged2P_f;
		}
		else
		{
			padNotConfiged_f = kDt.padNotConfiged1P_f;

			// For 1P, if the chosen slot differs from the pad slot encoded in the saved A button,
			// the 1P direction axis names in kDt are moved to the first connected slot that is not
			// 2P's. The A button itself is not changed here, so the check runs again on later
			// calls.
			int padNum1P = Input.GetJoystickNames().Length;
			if(0<padNum1P && 0<=id1p && id1p<padNum1P && 
		    id1p!=GetPadIDFromConfigedButton(kDt.keyButtonA1P)-1)//最初に代入したidで確認し初期化を回避
			{
				//idがおかしいので変更する
				for(int i=0; i<padNum1P; i++)
				{
					//パッドが接続されているかチェック
					if(Input.GetJoystickNames()[i] != string.Empty && i!=id2p)
					{
						// Each SetChangeInputDirID keeps the axis family and replaces only the pad
						// slot of the saved name.
						id1p = i;	//IDが違ったら何とか接続しているパッドを検索する
						//1pのconfedの方向キーにIDが変わっていることを記憶させる
						SetChangeInputDirID(ref kDt.keyButtonU1P.keyName, id1p);
						SetChangeInputDirID(ref kDt.keyButtonD1P.keyName, id1p);
						SetChangeInputDirID(ref kDt.keyButtonR1P.keyName, id1p);
						SetChangeInputDirID(ref kDt.keyButtonL1P.keyName, id1p);
						break;
					}
				}
			}
		}

		// Stays (0, 0) for 2P until a 2P pad index has been found.
		Vector2 retVec;
		retVec = new Vector2();

		//もしconfigが無ければデフォルト
		if(inputterID==GamepadInput.GamePad.Index.Two)
		{
			//initが終わりidが決定している存在時のみ
			if(0<=id2p)
			{
				// Unconfigured players read the left stick of their slot, with the XInput1 axes as
				// a second source.
				if(padNotConfiged_f)
				{SetInputNormalAndPS4Pad (id2p, ref retVec);}
				else
				{
					// The checks run in order, so down overrides up and right overrides left when
					// both report true.
					if(IsInputConfedAxis(kDt.keyButtonU2P.keyName, kDt.keyButtonU2P.keySign))
				    {retVec.y = 1;}
					if(IsInputConfedAxis(kDt.keyButtonD2P.keyName, kDt.keyButtonD2P.keySign))
				    {retVec.y = -1;}
					if(IsInputConfedAxis(kDt.keyButtonL2P.keyName, kDt.keyButtonL2P.keySign))
				    {retVec.x = -1;}
					if(IsInputConfedAxis(kDt.keyButtonR2P.keyName, kDt.keyButtonR2P.keySign))
				    {retVec.x = 1;}
				}
			}
		}
		else
		{
			if(padNotConfiged_f)
			{SetInputNormalAndPS4Pad (id1p, ref retVec);}
			else
			{
				// 1P configured directions; same override order as 2P.
				if(IsInputConfedAxis(kDt.keyButtonU1P.keyName, kDt.keyButtonU1P.keySign))
				{retVec.y = 1;}
				if(IsInputConfedAxis(kDt.keyButtonD1P.keyName, kDt.keyButtonD1P.keySign))
				{retVec.y = -1;}
				if(IsInputConfedAxis(kDt.keyButtonL1P.keyName, kDt.keyButtonL1P.keySign))
				{retVec.x = -1;}
				if(IsInputConfedAxis(kDt.keyButtonR1P.keyName, kDt.keyButtonR1P.keySign))
				{retVec.x = 1;}
			}
		}

		// Snaps analog stick values to whole units, e.g. (0.4, -0.7) becomes (1, -1).
		if(0<retVec.y){retVec.y = 1;}
		if(retVec.y<0){retVec.y = -1;}
		if(retVec.x<0){retVec.x = -1;}
		if(0<retVec.x){retVec.x = 1;}

		float retF;
		retF = Mathf.Abs (retVec.x) + Mathf.Abs (retVec.y);

		//-------------
		//キーボード入力
		//-------------
		//1pか2pの入力を調べる
		bool kbInput2p_f = false;
		// The keyboard bindings are per player; 2P reads the second entry of kDt.inputKB.
		if(inputterID==GamepadInput.GamePad.Index.Two){kbInput2p_f = true;}


		// GetKeyboardKeyCode gives KeyCode.None for unbound keys.
		bool input_L = Input.GetKey(GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_L, kbInput2p_f));
		bool input_R = Input.GetKey(GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_R, kbInput2p_f));
		bool input_D = Input.GetKey(GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_D, kbInput2p_f));
		bool input_U = Input.GetKey(GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_U, kbInput2p_f));
		bool input_UR = Input.GetKey(GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_UR, kbInput2p_f));
		bool input_DR = Input.GetKey(GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_DR, kbInput2p_f));
		bool input_UL = Input.GetKey(GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_UL, kbInput2p_f));
		bool input_DL = Input.GetKey(GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_DL, kbInput2p_f));

		float kbInputX = 0;
		float kbInputY = 0;
		// Opposite keys cancel: holding L and R leaves x at 0.
		if(input_L){kbInputX--;}
		if(input_R){kbInputX++;}
		if(input_D){kbInputY--;}
		if(input_U){kbInputY++;}
		
		// Diagonal keys add on top of the straight ones, so components can exceed 1; example: U
		// and UR held give (1, 2).
		if(game_f)
		{
			if(input_UR){kbInputX++;kbInputY++;}
			if(input_DR){kbInputX++;kbInputY--;}
			if(input_UL){kbInputX--;kbInputY++;}
			if(input_DL){kbInputX--;kbInputY--;}
		}

		// Any non-zero keyboard vector replaces the pad vector; otherwise the pad vector is used.
		float kbF = Mathf.Abs(kbInputX) + Mathf.Abs(kbInputY);

		Vector2 outVec;
		if(kbF != 0){outVec = new Vector2(kbInputX, kbInputY);}
		else		{outVec = retVec;}

		// A vertical pad input takes precedence over the keyboard; example: pad (0, 1) with
		// keyboard left (-1, 0) returns (0, 1).
		if(retVec.y!=0){outVec = retVec;}//おまじない

		return outVec;
	}

	/// <summary>
	/// Reads the left stick of pad slot padID (axis suffix padID + 1) into inputDir, then fills any
	/// component still 0 from the XInput1 axis with the same suffix.
	/// </summary>
	void SetInputNormalAndPS4Pad (int padID, ref Vector2 inputDir)
	{
		// Slot 0 reads "L_XAxis_1", slot 3 reads "L_XAxis_4".
		string padNum = (padID + 1).ToString ();

		inputDir.x = Input.GetAxis ("L_XAxis_" + padNum);
		// The left stick Y is negated so that up is positive; the XInput1 fallback Y below is read
		// without negation.
		inputDir.y = Input.GetAxis ("L_YAxis_" + padNum) * -1;

		//PS4コントローラつなぐとWireless Controllerで1番目に引っかかるので
		if(padID<Input.GetJoystickNames().Length && 0<=padID)
		{
			// The fallback runs only when padID indexes a connected joystick name; both branches
			// read the same axes.
			if(Input.GetJoystickNames()[padID] == "Wireless Controller")
			{
					if(inputDir.x == 0){inputDir.x = Input.GetAxis ("XInput1_XAxis_" + padNum);}
					if(inputDir.y == 0){inputDir.y = Input.GetAxis ("XInput1_YAxis_" + padNum);}
			}
			else
			{
					if(inputDir.x == 0){inputDir.x = Input.GetAxis ("XInput1_XAxis_" + padNum);}
					if(inputDir.y == 0){inputDir.y = Input.GetAxis ("XInput1_YAxis_" + padNum);}
			}
		}
	}

	/// <summary>
	/// Logs the name of every axis in the 56-name set whose value is positive; negative deflections
	/// are not logged.
	/// </summary>
	void SetDispInputLog ()
	{
		for (int i = 0; i < 7 * 8; i++)
		{
			string controllerName = string.Empty;
			string axisName = string.Empty;

			// Integer division picks the family: i = 29 gives 3, "XInput1".
			switch (Mathf.FloorToInt (i / 8))
			{
				case 0:
				controllerName = "L";
				break;
				case 1:
				controllerName = "R";
				break;
				case 2:
				controllerName = "DPad";
				break;
				case 3:
				controllerName = "XInput1";
				break;
				case 4:
				controllerName = "XInput2";
				break;
				case 5:
				controllerName = "XInput3";
				break;
				case 6:
				controllerName = "XInput4";
				break;
			}
			// The remainder picks X for pads 1..4 then Y for pads 1..4: 29 % 8 = 5 gives
			// "_YAxis_2", so i = 29 checks "XInput1_YAxis_2".
			switch (i % 8)
			{
				case 0:
				axisName = "_XAxis_1";
				break;
				case 1:
				axisName = "_XAxis_2";
				break;
				case 2:
				axisName = "_XAxis_3";
				break;
				case 3:
				axisName = "_XAxis_4";
				break;
				case 4:
				axisName = "_YAxis_1";
				break;
				case 5:
				axisName = "_YAxis_2";
				break;
				case 6:
				axisName = "_YAxis_3";
				break;
				case 7:
				axisName = "_YAxis_4";
				break;
			}

			string str = controllerName + axisName;
			float axisVal = Input.GetAxis(str);
			if(0<axisVal)
			{
				Debug.Log (str);
			}
		}
	}

	/// <summary>
	/// For a pad whose name is the PS3 controller string, buttons 4 to 7 of that joystick set up,
	/// right, down and left on the press frame; other pads leave inputX and inputY unchanged.
	/// </summary>
	void SetInputPS3Dir (int padID, ref float inputX, ref float inputY)
	{
		if(0 <= padID && Input.GetJoystickNames()[padID]=="PLAYSTATION(R)3 Controller")
		{
			// Only slots 0 to 3 are handled, one per joystick number 1 to 4.
			switch (padID)
			{
				case 0:
				if(GetKeys(KeyCode.Joystick1Button4, true)){inputY = 1;}
				if(GetKeys(KeyCode.Joystick1Button5, true)){inputX = 1;}
				if(GetKeys(KeyCode.Joystick1Button6, true)){inputY = -1;}
				if(GetKeys(KeyCode.Joystick1Button7, true)){inputX = -1;}
				break;

				case 1:
				if(GetKeys(KeyCode.Joystick2Button4, true)){inputY = 1;}
				if(GetKeys(KeyCode.Joystick2Button5, true)){inputX = 1;}
				if(GetKeys(KeyCode.Joystick2Button6, true)){inputY = -1;}
				if(GetKeys(KeyCode.Joystick2Button7, true)){inputX = -1;}
				break;

				case 2:
				if(GetKeys(KeyCode.Joystick3Button4, true)){inputY = 1;}
				if(GetKeys(KeyCode.Joystick3Button5, true)){inputX = 1;}
				if(GetKeys(KeyCode.Joystick3Button6, true)){inputY = -1;}
				if(GetKeys(KeyCode.Joystick3Button7, true)){inputX = -1;}
				break;

				case 3:
				if(GetKeys(KeyCode.Joystick4Button4, true)){inputY = 1;}
				if(GetKeys(KeyCode.Joystick4Button5, true)){inputX = 1;}
				if(GetKeys(KeyCode.Joystick4Button6, true)){inputY = -1;}
				if(GetKeys(KeyCode.Joystick4Button7, true)){inputX = -1;}
				break;
			}
		}
	}

	/// <summary>
	/// True on the iPhone player and the macOS editor and player.
	/// </summary>
	bool IsMacOS ()
	{
		bool retBool = false;
		switch (Application.platform)
		{
			case RuntimePlatform.IPhonePlayer:
			case RuntimePlatform.OSXEditor:
			case RuntimePlatform.OSXPlayer:
				retBool = true;
			break;
		}
		return retBool;
	}

	/// <summary>
	/// Looks up the stored key number for one keyboard binding of 1P or 2P and casts it to KeyCode.
	/// </summary>
	public KeyCode GetKeyboardKeyCode (Konst._K.enInputKBButton inputButton, bool set2P_f = false)
	{
		KeyCode retVal = KeyCode.None;
		int keyCodeInt = -1;
		int setPlayerIDInt = 0;
		// Index 0 of kDt.inputKB is 1P and index 1 is 2P.
		if(set2P_f){setPlayerIDInt = 1;}

		// With no keyboard data the lookup is skipped and the result is KeyCode.None.
		if(kDt.inputKB!=null)
		{
		switch (inputButton)
		{
			case Konst._K.enInputKBButton.eik_A:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardA;
				break;
			case Konst._K.enInputKBButton.eik_B:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardB;
				break;
			case Konst._K.enInputKBButton.eik_C:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardC;
				break;
			case Konst._K.enInputKBButton.eik_S:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardS;
				break;
			case Konst._K.enInputKBButton.eik_U:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardU;
				break;
			case Konst._K.enInputKBButton.eik_D:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardD;
				break;
			case Konst._K.enInputKBButton.eik_L:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardL;
				break;
			case Konst._K.enInputKBButton.eik_R:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardR;
				break;
			case Konst._K.enInputKBButton.eik_UL:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardUL;
				break;
			case Konst._K.enInputKBButton.eik_DL:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardDL;
				break;
			case Konst._K.enInputKBButton.eik_DR:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardDR;
				break;
			case Konst._K.enInputKBButton.eik_UR:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardUR;
				break;
			case Konst._K.enInputKBButton.eik_HB:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardHB;
				break;
			case Konst._K.enInputKBButton.eik_SB:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardSB;
				break;
			case Konst._K.enInputKBButton.eik_EL:
				keyCodeInt = kDt.inputKB[setPlayerIDInt].keyboardEL;
				break;
		}
		}

		// Stored values of 0 or below, and buttons with no case, give KeyCode.None.
		if(0<keyCodeInt) {
			retVal = (KeyCode)keyCodeInt;
		}
		return retVal;
	}

	/// <summary>
	/// True on the frame a button is pressed. button is a configured joystick KeyCode as an int;
	/// inputKind chooses the default buttons when the player has no config; keyBoard is tried when
	/// the pad gives no press.
	/// </summary>
	public bool GetConfedButtonDown(int button, bool set2P_f, Konst._K.enInputButton inputKind, KeyCode keyBoard=KeyCode.None)
	{
		//return value
		bool retBool = false;

		bool isConfedPad_f = false;	//存在してるかどうか

		//接続されているパッド名の取得
		int padNum = Input.GetJoystickNames().Length;
		int[] padID = new int[padNum];

		for(int i=0; i<padNum; i++){
			padID[i] = 0;
		}

		//今の接続パッド数
		int availablePadNum = 0;
		//1pのid
		int id1p = -1;
		//2pのid
		int id2p = -1;

		GamepadInput.GamePad.Index inputPlayerNum = GamepadInput.GamePad.Index.One;
		if(set2P_f){inputPlayerNum = GamepadInput.GamePad.Index.Two;}

		SetInputIDDefAndConf (inputPlayerNum, padNum, ref availablePadNum, ref padID, ref id1p, ref id2p);

		//キーコンフィグ未設定か　そうなら未設定の方のiDを使用する
		bool padNotConfiged_f = false;
		if(set2P_f)
		{
			padNotConfiged_f = kDt.padNotConfiged2P_f;
		}
		else
		{
			//ここから接続中padに限られた検知になるので置換操作
			if(0<Input.GetJoystickNames().Length)
			{
				isConfedPad_f = true;
				//1つ目に引っかかったIDが配置されていなければ置換する
				if(id1p!=GetPadIDFromConfigedButton(button)-1)
				{
					// For 1P, the configured button is moved into the block of the slot picked for
					// 1P, e.g. 372 with id1p 0 becomes 352. Only this local copy changes, since
					// button is passed by value.
					SetPadIDFromConfigedButton(ref button, id1p);
				}
			}
			padNotConfiged_f = kDt.padNotConfiged1P_f;
		}

		// The configured button as a KeyCode; used only when the player has a saved config.
		KeyCode useKeyCode = (KeyCode)button;//default
		// Left as KeyCode.None for any inputKind or pad slot without a case below.
		KeyCode[] usePadButtonCode = new KeyCode[2];

		int usePadID = id1p;
		if(set2P_f){usePadID = id2p;}

		if(padNotConfiged_f)//キーコンフィグがない場合
		{
			//ボタン情報で使用パッドを列挙
			switch (inputKind)
			{
				// Defaults per kind: A uses joystick buttons 0 or 16, B uses 1 or 17, C uses 3 or
				// 19, and D uses 9 or 7, each on the player's joystick number (slot + 1).
				case Konst._K.enInputButton.eib_A:
				switch (usePadID)
				{
					case 0:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick1Button0, KeyCode.Joystick1Button16};
					break;

					case 1:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick2Button0, KeyCode.Joystick2Button16};
					break;

					case 2:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick3Button0, KeyCode.Joystick3Button16};
					break;

					case 3:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick4Button0, KeyCode.Joystick4Button16};
					break;
				}
				break;

			 	case Konst._K.enInputButton.eib_B:
				switch (usePadID)
				{
					case 0:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick1Button1, KeyCode.Joystick1Button17};
					break;

					case 1:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick2Button1, KeyCode.Joystick2Button17};
					break;

					case 2:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick3Button1, KeyCode.Joystick3Button17};
					break;

					case 3:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick4Button1, KeyCode.Joystick4Button17};
					break;
				}
				break;
			
			 	case Konst._K.enInputButton.eib_C:
				switch (usePadID)
				{
					case 0:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick1Button3, KeyCode.Joystick1Button19};
					break;

					case 1:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick2Button3, KeyCode.Joystick2Button19};
					break;

					case 2:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick3Button3, KeyCode.Joystick3Button19};
					break;

					case 3:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick4Button3, KeyCode.Joystick4Button19};
					break;
				}
				break;

				case Konst._K.enInputButton.eib_D:
				switch (usePadID)
				{
					case 0:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick1Button9, KeyCode.Joystick1Button7};
					break;

					case 1:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick2Button9, KeyCode.Joystick2Button7};
					break;

					case 2:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick3Button9, KeyCode.Joystick3Button7};
					break;

					case 3:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick4Button9, KeyCode.Joystick4Button7};
					break;
				}
				break;
			}

			// Either of the two default buttons counts.
			retBool = GetKeys(usePadButtonCode[0], true) || GetKeys(usePadButtonCode[1], true);
		}
		//キーコンフィグがある場合
		else
		{
			//キーコンフィグ読み込み
			if(usePadID < 0){useKeyCode = KeyCode.None;}//使用可能なパッド無い場合

			// With no usable pad the code is set to KeyCode.None just above.
			retBool = GetKeys(useKeyCode, true);	//通常
		}

		// The keyboard key is only consulted when the pad reported no press.
		if(!retBool && keyBoard != KeyCode.None)
		{
			useKeyCode = keyBoard;
			retBool = GetKeys(useKeyCode, true);
		}

		return retBool;
	}

	//使用パッド情報から、キーコンフィグ処理を行う
	public bool GetConfedButton(int button, bool set2P_f, Konst._K.enInputButton inputKind, KeyCode keyBoard=KeyCode.None)
	{
		//return value
		bool retBool = false;

		bool isConfedPad_f = false;	//存在してるかどうか

		//接続されているパッド名の取得
		int padNum = Input.GetJoystickNames().Length;
		// Same steps as GetConfedButtonDown, but it reports whether the button is held and uses
		// the configured code without the negative pad check.
		int[] padID = new int[padNum];

		for(int i=0; i<padNum; i++){
			padID[i] = 0;
		}

		//今の接続パッド数
		int availablePadNum = 0;
		//1pのid
		int id1p = -1;
		//2pのid
		int id2p = -1;

		GamepadInput.GamePad.Index inputPlayerNum = GamepadInput.GamePad.Index.One;
		if(set2P_f){inputPlayerNum = GamepadInput.GamePad.Index.Two;}
		
		SetInputIDDefAndConf (inputPlayerNum, padNum, ref availablePadNum, ref padID, ref id1p, ref id2p);

		//キーコンフィグ未設定か　そうなら未設定の方のiDを使用する
		bool padNotConfiged_f = false;
		if(set2P_f)
		{
			padNotConfiged_f = kDt.padNotConfiged2P_f;
		}
		else
		{
			//ここから接続中padに限られた検知になるので置換操作
			if(0<Input.GetJoystickNames().Length)
			{
				isConfedPad_f = true;
				//1つ目に引っかかったIDが配置されていなければ置換する
				if(id1p!=GetPadIDFromConfigedButton(button)-1)
				{
					SetPadIDFromConfigedButton(ref button, id1p);
				}
			}
			padNotConfiged_f = kDt.padNotConfiged1P_f;
		}

		KeyCode useKeyCode = (KeyCode)button;//default
		KeyCode[] usePadButtonCode = new KeyCode[2];

		int usePadID = id1p;
		if(set2P_f){usePadID = id2p;}

		if(padNotConfiged_f)//キーコンフィグがない場合
		{
			//ボタン情報で使用パッドを列挙
			switch (inputKind)
			{
				case Konst._K.enInputButton.eib_A:
				switch (usePadID)
				{
					case 0:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick1Button0, KeyCode.Joystick1Button16};
					break;

					case 1:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick2Button0, KeyCode.Joystick2Button16};
					break;

					case 2:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick3Button0, KeyCode.Joystick3Button16};
					break;

					case 3:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick4Button0, KeyCode.Joystick4Button16};
					break;
				}
				break;
				
			 	case Konst._K.enInputButton.eib_B:
				switch (usePadID)
				{
					case 0:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick1Button1, KeyCode.Joystick1Button17};
					break;

					case 1:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick2Button1, KeyCode.Joystick2Button17};
					break;

					case 2:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick3Button1, KeyCode.Joystick3Button17};
					break;

					case 3:
					usePadButtonCode = new KeyCode[]{KeyCode.Joystick4Button1, KeyCode.Joystick4Button17};
					break;
				}
				break;
			
			 	case Konst._K.enInputButton.eib_C:
					switch (usePadID)
					{
	  					case 0:
						usePadButtonCode = new KeyCode[]{KeyCode.Joystick1Button3, KeyCode.Joystick1Button19};
						break;
						
	  					case 1:
						usePadButtonCode = new KeyCode[]{KeyCode.Joystick2Button3, KeyCode.Joystick2Button19};
						break;
						
	  					case 2:
						usePadButtonCode = new KeyCode[]{KeyCode.Joystick3Button3, KeyCode.Joystick3Button19};
						break;
						
	  					case 3:
						usePadButtonCode = new KeyCode[]{KeyCode.Joystick4Button3, KeyCode.Joystick4Button19};
						break;
					}
				break;

				case Konst._K.enInputButton.eib_D:
					switch (usePadID)
					{
					case 0:
						usePadButtonCode = new KeyCode[]{KeyCode.Joystick1Button9, KeyCode.Joystick1Button7};
						break;
						
					case 1:
						usePadButtonCode = new KeyCode[]{KeyCode.Joystick2Button9, KeyCode.Joystick2Button7};
						break;
						
					case 2:
						usePadButtonCode = new KeyCode[]{KeyCode.Joystick3Button9, KeyCode.Joystick3Button7};
						break;
						
					case 3:
						usePadButtonCode = new KeyCode[]{KeyCode.Joystick4Button9, KeyCode.Joystick4Button7};
						break;
					}
				break;
			}

			// Held state, so the result stays true for every frame the button is down.
			retBool = GetKeys(usePadButtonCode[0], false) || GetKeys(usePadButtonCode[1], false);
		}
		//キーコンフィグがある場合
		else
		{
			//キーコンフィグ読み込み
			retBool = GetKeys(useKeyCode, false);	//通常
		}

		if(!retBool && keyBoard != KeyCode.None)
		{
			useKeyCode = keyBoard;
			retBool = GetKeys(useKeyCode, false);
		}

		return retBool;
	}

	/// <summary>
	/// Switches between the press-frame read and the held read of the Input class.
	/// </summary>
	bool GetKeys(KeyCode code, bool down_f=false)
	{
		bool exReturn = false;
		if(down_f){exReturn = Input.GetKeyDown (code);}
		else	 {exReturn = Input.GetKey (code);}

		return exReturn;
	}

	/// <summary>
	/// Rewrites a saved axis name to the same axis family on another pad slot.
	/// </summary>
	void SetChangeInputDirID (ref string inputName, int setID)
	{
		int changedKeyNum = GetChangeInputDirID (inputName) - 1;
		// Integer division happens before FloorToInt. Example: "L_YAxis_3" gives ID 7, index 6,
		// group 1.
		int onPadNum = Mathf.FloorToInt (changedKeyNum / 4);
		int setNum = onPadNum * 4 + setID;

		// Continuing the example with setID 0: 1 * 4 + 0 = 4, so the name becomes "L_YAxis_1". A
		// result outside 0..55 becomes index 0, "L_XAxis_1".
		if(setNum<0 || 56 <= setNum){setNum = 0;}//範囲外なら先頭にする
		inputName = axesName[setNum];
	}

	/// <summary>
	/// Returns the 1-based position of an axis name in the axesName order (1 to 56), or 0 for any
	/// other string, including null.
	/// </summary>
	public int GetChangeInputDirID (string str)
	{
		int returnVal = 0;

		switch (str)
		{
			case "L_XAxis_1":
			returnVal = 1;
			break;
			case "L_XAxis_2":
			returnVal = 2;
			break;
			case "L_XAxis_3":
			returnVal = 3;
			break;
			case "L_XAxis_4":
			returnVal = 4;
			break;
			case "L_YAxis_1":
			returnVal = 5;
			break;
			case "L_YAxis_2":
			returnVal = 6;
			break;
			case "L_YAxis_3":
			returnVal = 7;
			break;
			case "L_YAxis_4":
			returnVal = 8;
			break;
			
			
			
			case "R_XAxis_1":
			returnVal = 9;
			break;
			case "R_XAxis_2":
			returnVal = 10;
			break;
			case "R_XAxis_3":
			returnVal = 11;
			break;
			case "R_XAxis_4":
			returnVal = 12;
			break;
			case "R_YAxis_1":
			returnVal = 13;
			break;
			case "R_YAxis_2":
			returnVal = 14;
			break;
			case "R_YAxis_3":
			returnVal = 15;
			break;
			case "R_YAxis_4":
			returnVal = 16;
			break;
			
			
			
			case "DPad_XAxis_1":
			returnVal = 17;
			break;
			case "DPad_XAxis_2":
			returnVal = 18;
			break;
			case "DPad_XAxis_3":
			returnVal = 19;
			break;
			case "DPad_XAxis_4":
			returnVal = 20;
			break;
			case "DPad_YAxis_1":
			returnVal = 21;
			break;
			case "DPad_YAxis_2":
			returnVal = 22;
			break;
			case "DPad_YAxis_3":
			returnVal = 23;
			break;
			case "DPad_YAxis_4":
			returnVal = 24;
			break;
			
			
			
			case "XInput1_XAxis_1":
			returnVal = 25;
			break;
			case "XInput1_XAxis_2":
			returnVal = 26;
			break;
			case "XInput1_XAxis_3":
			returnVal = 27;
			break;
			case "XInput1_XAxis_4":
			returnVal = 28;
			break;
			case "XInput1_YAxis_1":
			returnVal = 29;
			break;
			case "XInput1_YAxis_2":
			returnVal = 30;
			break;
			case "XInput1_YAxis_3":
			returnVal = 31;
			break;
			case "XInput1_YAxis_4":
			returnVal = 32;
			break;
			case "XInput2_XAxis_1":
			returnVal = 33;
			break;
			case "XInput2_XAxis_2":
			returnVal = 34;
			break;
			case "XInput2_XAxis_3":
			returnVal = 35;
			break;
			case "XInput2_XAxis_4":
			returnVal = 36;
			break;
			case "XInput2_YAxis_1":
			returnVal = 37;
			break;
			case "XInput2_YAxis_2":
			returnVal = 38;
			break;
			case "XInput2_YAxis_3":
			returnVal = 39;
			break;
			case "XInput2_YAxis_4":
			returnVal = 40;
			break;
			case "XInput3_XAxis_1":
			returnVal = 41;
			break;
			case "XInput3_XAxis_2":
			returnVal = 42;
			break;
			case "XInput3_XAxis_3":
			returnVal = 43;
			break;
			case "XInput3_XAxis_4":
			returnVal = 44;
			break;
			case "XInput3_YAxis_1":
			returnVal = 45;
			break;
			case "XInput3_YAxis_2":
			returnVal = 46;
			break;
			case "XInput3_YAxis_3":
			returnVal = 47;
			break;
			case "XInput3_YAxis_4":
			returnVal = 48;
			break;

			case "XInput4_XAxis_1":
			returnVal = 49;
			break;
			case "XInput4_XAxis_2":
			returnVal = 50;
			break;
			case "XInput4_XAxis_3":
			returnVal = 51;
			break;
			case "XInput4_XAxis_4":
			returnVal = 52;
			break;
			case "XInput4_YAxis_1":
			returnVal = 53;
			break;
			case "XInput4_YAxis_2":
			returnVal = 54;
			break;
			case "XInput4_YAxis_3":
			returnVal = 55;
			break;
			case "XInput4_YAxis_4":
			returnVal = 56;
			break;
		}


		return returnVal;
	}

	/// <summary>
	/// Returns the 1-based joystick number of a joystick button KeyCode value, using Unity's layout
	/// of 20 codes per joystick starting at 350 (Joystick1Button0).
	/// </summary>
	public int GetPadIDFromConfigedButton (int inputID)
	{
		int returnInt = 0;
		//350を基に計算
		int baseID = inputID - 350;
		//pad :コントローラー依存のボタン数
		int padIDNum = 20;
		// Example: 372 gives (372 - 350) / 20 = 1, so 2. Values below 350 truncate toward zero, so
		// 340 also gives 1.
		int padID = baseID / padIDNum;
		returnInt = padID + 1;
		return returnInt;
	}

	/// <summary>
	/// Moves a joystick button code to the block of slot setPadID while keeping its button number.
	/// </summary>
	public static void SetPadIDFromConfigedButton (ref int inputID, int setPadID)
	{
		//350を基準にIDを編集
		int editID = inputID - 350;
		//設定数
		int pad_button_num = 20;
		int basePadID = editID / pad_button_num;
		// Example: 372 gives block 1 and button 2; with setPadID 0 the result is 0 * 20 + 2 + 350
		// = 352.
		int baseButtonID = editID - (basePadID) *  pad_button_num;
		inputID = setPadID * pad_button_num + baseButtonID + 350;
	}

	/// <summary>
	/// Copies one player's pad layout into kDt.inputPad[palyerID]: seven buttons in the order A, B,
	/// C, S, HB, SV, EL, and four directions and signs in the order U, D, R, L.
	/// </summary>
	void SetPadDt(int palyerID, int[] inputBtnDt, string[] inputDirDt, float[] inputSignDt)
	{
		kDt.inputPad[palyerID].btnA = inputBtnDt[0];
		kDt.inputPad[palyerID].btnB = inputBtnDt[1];
		kDt.inputPad[palyerID].btnC = inputBtnDt[2];
		kDt.inputPad[palyerID].btnS = inputBtnDt[3];
		kDt.inputPad[palyerID].btnHB = inputBtnDt[4];
		kDt.inputPad[palyerID].btnSV = inputBtnDt[5];
		kDt.inputPad[palyerID].btnEL = inputBtnDt[6];

		kDt.inputPad[palyerID].dirU.keyName = inputDirDt[0];
		kDt.inputPad[palyerID].dirD.keyName = inputDirDt[1];
		kDt.inputPad[palyerID].dirR.keyName = inputDirDt[2];
		kDt.inputPad[palyerID].dirL.keyName = inputDirDt[3];
		kDt.inputPad[palyerID].dirU.keySign = inputSignDt[0];
		kDt.inputPad[palyerID].dirD.keySign = inputSignDt[1];
		kDt.inputPad[palyerID].dirR.keySign = inputSignDt[2];
		kDt.inputPad[palyerID].dirL.keySign = inputSignDt[3];
	}

	//接続したままスタートした場合と最終接続のpad名と同じ場合
	void SetUse1PadDt(bool[] config_f, int id, string padName)//id=pad配列の中で有効なidを選択
	{
	}

	void SetUse2PadDt()
	{
		//あんまないっしょ
	}



	/// <summary>
	/// Counts the connected joysticks (non-empty names) and hands over to the one-pad or multi-pad
	/// setup; with no names at all nothing happens.
	/// </summary>
	public void SetPadID ()
	{
		int padNum = Input.GetJoystickNames().Length;
		if(0<padNum)
		{
		string[] nowPadName = Input.GetJoystickNames();
		bool[] existPad_f = new bool[padNum];

		int existPadCount = 0;	//存在しているパッド数
		string existPadName = string.Empty;	//存在しているパッドの名前
		int existPadID = -1;	//存在しているパッドのid

		bool[] confedPad_f = new bool[2];
		if(!kDt.padNotConfiged1P_f){ confedPad_f[0] = true; }
		if(!kDt.padNotConfiged2P_f){ confedPad_f[1] = true; }

		//有効なパッドを数えたり、
		for (int i = 0; i < padNum; i++)
		{
			// existPadID and existPadName are overwritten on each hit, so they hold the last
			// connected slot; only the one-pad case reads them.
			if(nowPadName[i]!=string.Empty)
			{
				//存在しているコントローラー
				existPad_f[i] = true;

				//存在しているパッドIDの格納
				existPadID = i;	//1パッドの時のみ使うため上書き

				//存在しているパッド名格納(コンフィグ用)
				existPadName = nowPadName[i];	//1パッドの時のみ使うため上書き

				//存在しているパッドの数カウント
				existPadCount++;
			}
			else
			{ 
				existPad_f[i] = false;
			}
		}

		// Zero connected pads does nothing, one uses the single-pad setup, and two or more use
		// SetUse2PadDt.
		switch (existPadCount)
		{
			case 0:
			break;

			case 1:
			SetUse1PadDt (confedPad_f, existPadID, existPadName);
			break;

			//2個前提なので1つ以上
			default:
			SetUse2PadDt ();
			break;
		}
		}
	}

	/// <summary>
	/// Removes the saved 1P pad, 2P pad, 1P keyboard and 2P keyboard settings from
	/// SecuredPlayerPrefs. Each group is handled only when its marker key holds 0 or more.
	/// </summary>
	public void SetDeleteKeyConfig()
	{
		// The default -1 means the key is absent, so a player who never saved a pad config is
		// skipped.
		int checkExistPadKey = SecuredPlayerPrefs.GetInt("keyButtonA1P", -1);
		if(0<=checkExistPadKey)
		{
		//パッドのデータを
			SecuredPlayerPrefs.DeleteKey("keyButtonA1P");
			SecuredPlayerPrefs.DeleteKey("keyButtonB1P");
			SecuredPlayerPrefs.DeleteKey("keyButtonC1P");
			SecuredPlayerPrefs.DeleteKey("keyButtonHB1P");
			SecuredPlayerPrefs.DeleteKey("keyButtonSV1P");
			SecuredPlayerPrefs.DeleteKey("keyButtonEL1P");

			SecuredPlayerPrefs.DeleteKey("keyButtonU1P");
			SecuredPlayerPrefs.DeleteKey("keyButtonD1P");
			SecuredPlayerPrefs.DeleteKey("keyButtonL1P");
			SecuredPlayerPrefs.DeleteKey("keyButtonR1P");

			SecuredPlayerPrefs.DeleteKey("keyButtonU1P");
			SecuredPlayerPrefs.DeleteKey("keyButtonD1P");
			SecuredPlayerPrefs.DeleteKey("keyButtonL1P");
			SecuredPlayerPrefs.DeleteKey("keyButtonR1P");

			//padのキーコンフィグ設定していることを示すnameも入れて
			SecuredPlayerPrefs.DeleteKey("keyPadName1P");
			// Each group is saved right after its own deletions.
			SecuredPlayerPrefs.Save();

		}
		checkExistPadKey = SecuredPlayerPrefs.GetInt("keyButtonA2P", -1);
		if(0<=checkExistPadKey)
		{
		//パッドのデータを
			SecuredPlayerPrefs.DeleteKey("keyButtonA2P");
			SecuredPlayerPrefs.DeleteKey("keyButtonB2P");
			SecuredPlayerPrefs.DeleteKey("keyButtonC2P");
			SecuredPlayerPrefs.DeleteKey("keyButtonHB2P");
			SecuredPlayerPrefs.DeleteKey("keyButtonSV2P");
			SecuredPlayerPrefs.DeleteKey("keyButtonEL2P");

			SecuredPlayerPrefs.DeleteKey("keyButtonU2P");
			SecuredPlayerPrefs.DeleteKey("keyButtonD2P");
			SecuredPlayerPrefs.DeleteKey("keyButtonL2P");
			SecuredPlayerPrefs.DeleteKey("keyButtonR2P");

			SecuredPlayerPrefs.DeleteKey("keyButtonU2P");
			SecuredPlayerPrefs.DeleteKey("keyButtonD2P");
			SecuredPlayerPrefs.DeleteKey("keyButtonL2P");
			SecuredPlayerPrefs.DeleteKey("keyButtonR2P");

			//padのキーコンフィグ設定していることを示すnameも入れて
			SecuredPlayerPrefs.DeleteKey("keyPadName2P");
			SecuredPlayerPrefs.Save();
		}

		// The keyboard groups are marked by their up key.
		checkExistPadKey = SecuredPlayerPrefs.GetInt("KBInputU1P", -1);
		if(0<=checkExistPadKey)
		{
			SecuredPlayerPrefs.DeleteKey("KBInputU1P");
			SecuredPlayerPrefs.DeleteKey("KBInputD1P");
			SecuredPlayerPrefs.DeleteKey("KBInputL1P");
			SecuredPlayerPrefs.DeleteKey("KBInputR1P");

			SecuredPlayerPrefs.DeleteKey("KBInputUL1P");
			SecuredPlayerPrefs.DeleteKey("KBInputDL1P");
			SecuredPlayerPrefs.DeleteKey("KBInputDR1P");
			SecuredPlayerPrefs.DeleteKey("KBInputUR1P");

			SecuredPlayerPrefs.DeleteKey("KBInputS1P");
			SecuredPlayerPrefs.DeleteKey("KBInputA1P");
			SecuredPlayerPrefs.DeleteKey("KBInputB1P");
			SecuredPlayerPrefs.DeleteKey("KBInputC1P");

			SecuredPlayerPrefs.DeleteKey("KBInputHB1P");
			SecuredPlayerPrefs.DeleteKey("KBInputSB1P");
			SecuredPlayerPrefs.DeleteKey("KBInputEL1P");

			SecuredPlayerPrefs.Save();

			// After deleting, the in-memory keyboard bindings are reset to defaults; false selects
			// 1P and true selects 2P, as in GetKeyboardKeyCode.
			kDt.SetKBInputDefault(false);
		}

		checkExistPadKey = SecuredPlayerPrefs.GetInt("KBInputU2P", -1);
		if(0<=checkExistPadKey)
		{
			SecuredPlayerPrefs.DeleteKey("KBInputU2P");
			SecuredPlayerPrefs.DeleteKey("KBInputD2P");
			SecuredPlayerPrefs.DeleteKey("KBInputL2P");
			SecuredPlayerPrefs.DeleteKey("KBInputR2P");

			SecuredPlayerPrefs.DeleteKey("KBInputUL2P");
			SecuredPlayerPrefs.DeleteKey("KBInputDL2P");
			SecuredPlayerPrefs.DeleteKey("KBInputDR2P");
			SecuredPlayerPrefs.DeleteKey("KBInputUR2P");

			SecuredPlayerPrefs.DeleteKey("KBInputS2P");
			SecuredPlayerPrefs.DeleteKey("KBInputA2P");
			SecuredPlayerPrefs.DeleteKey("KBInputB2P");
			SecuredPlayerPrefs.DeleteKey("KBInputC2P");

			SecuredPlayerPrefs.DeleteKey("KBInputHB2P");
			SecuredPlayerPrefs.DeleteKey("KBInputSB2P");
			SecuredPlayerPrefs.DeleteKey("KBInputEL2P");

			SecuredPlayerPrefs.Save();

			kDt.SetKBInputDefault(true);
		}

	}
}
