/*
 * Debug drawing, an airborne test, the choice of item-holding motion, and the routing of animation
 * setup to per-enemy-type components, all as one partial of Base00Player. When refObj reports
 * debug mode, OnGUI draws the attack and damage rectangles through SetRectDispData, which maps
 * world positions to screen pixels. The Anime methods pass animePr and animeLp by ref into the
 * AnimeDt_Enemy component on this object or a child that matches the enemy type. Around that call
 * they use refObj.SetSpriteEnemys or SetSpriteDmEnemys to register sprites and set animMax.
 * SetInitAnimesSpriteNo fills the shared frame-number arrays once; the GetAnimeMax overloads
 * forward to a three-argument form.
 */
using UnityEngine;

public partial class Base00Player : MonoBehaviour
{
	/// <summary>
	/// Hands back the log field unchanged, without copying or formatting it.
	/// </summary>
	public string GetPlayerStateLog()
	{
		return log;
	}
/// <summary>
/// Empty physics-step callback, so no fixed-rate work happens in this part of the class.
/// </summary>
void FixedUpdate(){}

/// <summary>
/// Draws only when refObj exists and refObj.IsDebug(debug_f) is true. GUI.color stays in effect for
/// every later GUI call, so each box's colour must be set just before its SetRectDispData call.
/// Moving a colour line would tint the next box instead.
/// </summary>
void OnGUI()
{
		//------------------------------------------------------
	if(refObj != null && refObj.IsDebug(debug_f))
	{
		//	現在のシーン名の表示
		GUI.TextField(new Rect(10, 392, 100, 20), string.Format( "{0}",stgMng.GetSceneName() ) );
		//	攻撃判定枠表示
		GUI.color = Color.red;
		// The first attack box is drawn in red and the second in magenta, so the two boxes can be
		// told apart when they overlap.
		SetRectDispData(rectAt1.x,rectAt1.y,rectAt1.width,rectAt1.height);	//枠表示（攻撃判定）１
		
		GUI.color = Color.magenta;
		SetRectDispData(rectAt2.x,rectAt2.y,rectAt2.width,rectAt2.height);	//枠表示（攻撃判定）２
		
		//	被ダメージ判定（大枠）表示
		GUI.color = Color.cyan;
		// With stamina display on, the large damage box turns white. The flag passed on the next
		// line also makes the box show the stamina number as its text.
		if(kDt.staminaDisp_f) GUI.color = Color.white;
		// The large damage box is the only one drawn with the stamina flag; every other box uses
		// the default false.
		SetRectDispData(rectDm1.x,rectDm1.y,rectDm1.width,rectDm1.height, kDt.staminaDisp_f);//枠表示（食らい判定）１
		
		//	被ダメージ判定（小枠）表示
		GUI.color = Color.blue;
		SetRectDispData(rectDm2.x,rectDm2.y,rectDm2.width,rectDm2.height);	//枠表示（食らい判定）２
	}
}

/// <summary>
/// Takes the box's anchor in world units but its width and height in pixels of a 1920x1080 layout,
/// scaled to the real screen. The world point becomes the box's bottom-left corner. Screen
/// coordinates grow upward and GUI coordinates grow downward, so the Y value is flipped and then
/// raised by the scaled height.
/// </summary>
void SetRectDispData(float posX,float posY,float width,float height, bool stamina_f=false)
{
	// For a 1280x720 window, dispRateX and dispRateY are both 1280/1920 = 720/1080 ≈ 0.667, so a
	// 90-pixel layout height is drawn 60 pixels tall.
	float dispRateX = Screen.width /1920f;	//描画表示比率であわせる（縦横比率）
	float dispRateY = Screen.height/1080f;	//描画表示比率であわせる（縦横比率）
	// Needs a camera tagged as main. The z value of 0 assumes the boxes lie on the world's z = 0
	// plane.
	Vector3 screenPos = Camera.main.WorldToScreenPoint (new Vector3(posX,posY,0));
	// Worked example: Screen.height 720, screenPos.y 200 and height 90 give 720 − 200 − 60 = 460.
	// That puts the box's top edge 460 pixels from the top, so its bottom edge sits on the
	// projected point.
	float sPosY = Screen.height - screenPos.y - height*dispRateY;
	
	// A zero or negative width draws nothing at all. Height is not checked.
	if(width>0)
	{
		// A single space is the default text, so ordinary boxes show as empty frames.
		string text_ = " ";
		if(stamina_f)
		{
			// Stamina is read from refObj.personRefDt at personNo, so personNo must be a valid
			// index whenever the stamina flag is passed.
			text_ = ""+ refObj.personRefDt[personNo].stamina;
		}
		//枠表示
		GUI.TextField(new Rect(screenPos.x, sPosY, width*dispRateX, height*dispRateY),text_);
	}
}

	//@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@
	//@@@@	飛んだり跳ねたりしてるモーションかどうか判断する
	//@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@
	private bool IsArealMotion()
	{
		// Returns true in two cases. The first is any move in the case list below, whatever the
		// height. The second is standing above floorHeight while not on the ladder and in the
		// normal damage state.
		bool aerial_f = false;

		// These seven moves count as airborne even on the ground, for instance at the frame they
		// start.
		switch(stateActMv)
		{
			case Konst._K.enActMv.eam_ryubi:
			case Konst._K.enActMv.eam_bakuma:
			case Konst._K.enActMv.eam_jkick:
			case Konst._K.enActMv.eam_sobut:
			case Konst._K.enActMv.eam_spinhead:
			case Konst._K.enActMv.eam_finSp1:
			case Konst._K.enActMv.eam_jump:
				aerial_f = true;
				break;
		}
		// Height alone is not enough. Climbing a ladder, or being above the floor in any damage
		// state other than ead_normal, does not count as airborne unless the move is one of the
		// listed seven.
		if(floorHeight<posNow.y
			&& stateActMv!=Konst._K.enActMv.eam_ladder
			&& stateActDm == Konst._K.enActDm.ead_normal)
		{
			aerial_f = true;
		}
		return aerial_f;
	}
	
	//@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@
	//@@@@	アイテム種別毎にアイテム持ち上げモーション設定
	//@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@
	private Konst._K.enActMv SetItemAtFromItemTypeNo(Konst._K.enItemName itemTypeNo)
	{
		// Anything below ein_M_Bat in the item enum keeps this default hold motion.
		Konst._K.enActMv retMv = Konst._K.enActMv.eam_itmDefV;		// 初期値（投擲武器用）
		// The item is compared by its integer enum value, so the result depends on the enum order,
		// with ein_M_Bat < ein_L_Box < ein_X_Box.
		int wk1 = (int)itemTypeNo;
		// The thresholds are tested from highest to lowest. If the order were reversed, the
		// ein_M_Bat test would catch every higher item and always choose eam_itmDefH.
		if(wk1>=(int)Konst._K.enItemName.ein_X_Box)
		{	//日本刀
			retMv = Konst._K.enActMv.eam_itmDefL;		
		}
		else if(wk1>=(int)Konst._K.enItemName.ein_L_Box){	// エクスカリバー
			// The ein_L_Box range gets the same eam_itmDefL motion as the ein_X_Box range above
			// it; only the ein_M_Bat range differs.
			retMv = Konst._K.enActMv.eam_itmDefL;		
		}
		else if(wk1>=(int)Konst._K.enItemName.ein_M_Bat){	// なぎなた
			retMv = Konst._K.enActMv.eam_itmDefH;		
		}
		return retMv;
	}

	//---------------------------------------------------
	//敵異種ごとのAnimeDtEnemyを　初期化しているものを呼び出す
	//---------------------------------------------------
	private void InitAnimeDtEnm(Konst._K.enEnemyTypeNo _enemyTypeNo)
	{
		// Each case finds its component with GetComponentInChildren, which searches this object
		// and its children. If that component is absent, the call returns null and calling
		// InitAnimeDtEnemy on it throws. Enemy types with no case are left alone without error.
		switch(_enemyTypeNo)
		{
			case Konst._K.enEnemyTypeNo.eet_Wil:
				GetComponentInChildren<AnimeDt_Enemy01Wil>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Row:
				GetComponentInChildren<AnimeDt_Enemy02Row>().InitAnimeDtEnemy();
				break;
			// The mapping follows the case labels rather than the number in the class name:
			// eet_Abo uses the 05 class here, ahead of the 03 and 04 classes.
			case Konst._K.enEnemyTypeNo.eet_Abo:
				GetComponentInChildren<AnimeDt_Enemy05Abo>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Lin:
				GetComponentInChildren<AnimeDt_Enemy03Ldn>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_LinM:
				GetComponentInChildren<AnimeDt_Enemy04Ldm>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Jef:
				GetComponentInChildren<AnimeDt_Enemy06Jff>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Bru:
				GetComponentInChildren<AnimeDt_Enemy07Brn>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Chi:
				GetComponentInChildren<AnimeDt_Enemy08Chn>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Mas:
				GetComponentInChildren<AnimeDt_Enemy09Msn>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Cod:
				GetComponentInChildren<AnimeDt_Enemy10Cdy>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Jak:
				GetComponentInChildren<AnimeDt_Enemy11Jak>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Cas:
				GetComponentInChildren<AnimeDt_Enemy12Csy>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Sha:
				GetComponentInChildren<AnimeDt_Enemy13Snn>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Ash:
				GetComponentInChildren<AnimeDt_Enemy14Asd>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Yam:
				GetComponentInChildren<AnimeDt_Enemy15Ymz>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Soe:
				GetComponentInChildren<AnimeDt_Enemy16Sen>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Ayu:
				GetComponentInChildren<AnimeDt_Enemy17Aym>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Kod:
				GetComponentInChildren<AnimeDt_Enemy18Kdn>().InitAnimeDtEnemy();
				break;

			// The eet_Ex01 to eet_Ex12 types use the components numbered 19 to 30, one to one in
			// order.
			case Konst._K.enEnemyTypeNo.eet_Ex01:
				GetComponentInChildren<AnimeDt_Enemy19Ex01>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex02:
				GetComponentInChildren<AnimeDt_Enemy20Ex02>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex03:
				GetComponentInChildren<AnimeDt_Enemy21Ex03>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex04:
				GetComponentInChildren<AnimeDt_Enemy22Ex04>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex05:
				GetComponentInChildren<AnimeDt_Enemy23Ex05>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex06:
				GetComponentInChildren<AnimeDt_Enemy24Ex06>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex07:
				GetComponentInChildren<AnimeDt_Enemy25Ex07>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex08:
				GetComponentInChildren<AnimeDt_Enemy26Ex08>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex09:
				GetComponentInChildren<AnimeDt_Enemy27Ex09>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex10:
				GetComponentInChildren<AnimeDt_Enemy28Ex10>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex11:
				GetComponentInChildren<AnimeDt_Enemy29Ex11>().InitAnimeDtEnemy();
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex12:
				GetComponentInChildren<AnimeDt_Enemy30Ex12>().InitAnimeDtEnemy();
				break;
		}//end ch
	}//end InitAnimeDtEnm()
	//---------------------------------------------------
	//敵異種ごとのアニメキャラの一連のデータを作る
	//---------------------------------------------------
	private void NewAnimeMvDt(Konst._K.enActMv enActMv,ref int[,] animePr,ref int animeLp, ref int animMax)
	{
			// Frame data is built from charDebugType, not from the enemy type given to
			// InitAnimeDtEnm. animePr and animeLp come back filled through ref.
			SetNewAnmMvDt(charDebugType, enActMv, ref animePr, ref animeLp);	//敵異種ごとのアニメキャラの一連のデータを作る
		// This applies only to eet_Ash when it is the second player's object and the same-colour
		// option is on. In the normal damage state, eam_sobut and eam_tensatu are then swapped to
		// eam_itmDefV.
		if(charDebugType==Konst._K.enEnemyTypeNo.eet_Ash && kDt.same2PColor_f==true && thisObj2P_f == true)
		{
			if(stateActDm == Konst._K.enActDm.ead_normal)
			{	//攻撃時
				if(enActMv==Konst._K.enActMv.eam_sobut || enActMv==Konst._K.enActMv.eam_tensatu)
				{
					// The frame table was already built with the original move on the line above.
					// The swap changes only the move used for the sprite lookup that follows.
					enActMv = Konst._K.enActMv.eam_itmDefV;
				}
			}
		}
		// The sprite lookup writes the frame count into animMax through ref. The returned Sprite
		// is kept only in a local variable.
		Sprite work = refObj.SetSpriteEnemys( charDebugType	,enActMv, animIndex, ref animMax );			//Sprite画像を登録する
	}

	private void SetNewAnmMvDt(Konst._K.enEnemyTypeNo _enemyTypeNo, Konst._K.enActMv enActMv, ref int[,] animePr, ref int animeLp)
	{
		// Resets the class field animMax to 0 before the sprite lookup refills it, so a failed
		// lookup leaves 0 and not a stale count.
		animMax = 0;
		// The sprite lookup runs before the per-type frame data is built and uses charDebugType,
		// while the switch below uses the _enemyTypeNo argument.
		Sprite work = refObj.SetSpriteEnemys( charDebugType, enActMv, animIndex, ref animMax );			//Sprite画像を登録する
		// The switch follows the same type-to-component mapping as InitAnimeDtEnm. A type with no
		// case leaves animePr and animeLp as the caller passed them.
		switch(_enemyTypeNo)
		{
			case Konst._K.enEnemyTypeNo.eet_Wil:
				GetComponentInChildren<AnimeDt_Enemy01Wil>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Row:
				GetComponentInChildren<AnimeDt_Enemy02Row>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Abo:
				GetComponentInChildren<AnimeDt_Enemy05Abo>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Lin:
				GetComponentInChildren<AnimeDt_Enemy03Ldn>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_LinM:
				GetComponentInChildren<AnimeDt_Enemy04Ldm>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Jef:
				GetComponentInChildren<AnimeDt_Enemy06Jff>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Bru:
				GetComponentInChildren<AnimeDt_Enemy07Brn>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Chi:
				GetComponentInChildren<AnimeDt_Enemy08Chn>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Mas:
				GetComponentInChildren<AnimeDt_Enemy09Msn>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Cod:
				GetComponentInChildren<AnimeDt_Enemy10Cdy>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Jak:
				GetComponentInChildren<AnimeDt_Enemy11Jak>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Cas:
				GetComponentInChildren<AnimeDt_Enemy12Csy>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Sha:
				GetComponentInChildren<AnimeDt_Enemy13Snn>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ash:
				GetComponentInChildren<AnimeDt_Enemy14Asd>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Yam:
				GetComponentInChildren<AnimeDt_Enemy15Ymz>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Soe:
				GetComponentInChildren<AnimeDt_Enemy16Sen>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ayu:
				GetComponentInChildren<AnimeDt_Enemy17Aym>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Kod:
				GetComponentInChildren<AnimeDt_Enemy18Kdn>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;

			case Konst._K.enEnemyTypeNo.eet_Ex01:
				GetComponentInChildren<AnimeDt_Enemy19Ex01>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex02:
				GetComponentInChildren<AnimeDt_Enemy20Ex02>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex03:
				GetComponentInChildren<AnimeDt_Enemy21Ex03>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex04:
				GetComponentInChildren<AnimeDt_Enemy22Ex04>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex05:
				GetComponentInChildren<AnimeDt_Enemy23Ex05>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex06:
				GetComponentInChildren<AnimeDt_Enemy24Ex06>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex07:
				GetComponentInChildren<AnimeDt_Enemy25Ex07>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex08:
				GetComponentInChildren<AnimeDt_Enemy26Ex08>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex09:
				GetComponentInChildren<AnimeDt_Enemy27Ex09>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex10:
				GetComponentInChildren<AnimeDt_Enemy28Ex10>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex11:
				GetComponentInChildren<AnimeDt_Enemy29Ex11>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex12:
				GetComponentInChildren<AnimeDt_Enemy30Ex12>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
				break;
			default:
				break;
		}
	}//end SetNewAnmMvDt()
	//---------------------------------------------------
	private void NewAnimeDmDt(Konst._K.enActDm enActDm,ref int[,] animePr,ref int animeLp, ref int animMax)
	{
		// The damage path builds frame data first and then registers sprites. No move is
		// substituted here as it is in NewAnimeMvDt.
		SetNewAnmDmDt(charDebugType, enActDm, ref animePr, ref animeLp);
		Sprite work = refObj.SetSpriteDmEnemys( charDebugType	,enActDm, animIndex, ref animMax );			//Sprite画像を登録する
	}
	
	private void SetNewAnmDmDt(Konst._K.enEnemyTypeNo _enemyTypeNo, Konst._K.enActDm enActDm, ref int[,] animePr, ref int animeLp)
	{
		//------------------------------共通-----------------------------------
		animMax = 0;
		// The damage sprite lookup resets animMax and refills it before the per-type damage data
		// is built.
		Sprite work = refObj.SetSpriteDmEnemys( charDebugType, enActDm, animIndex, ref animMax );			//Sprite画像を登録する
		//------------------------------個別-----------------------------------
		switch(_enemyTypeNo)
		{
			case Konst._K.enEnemyTypeNo.eet_Wil:
				GetComponentInChildren<AnimeDt_Enemy01Wil>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Row:
				GetComponentInChildren<AnimeDt_Enemy02Row>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Abo:
				GetComponentInChildren<AnimeDt_Enemy05Abo>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Lin:
				GetComponentInChildren<AnimeDt_Enemy03Ldn>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_LinM:
				GetComponentInChildren<AnimeDt_Enemy04Ldm>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Jef:
				GetComponentInChildren<AnimeDt_Enemy06Jff>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Bru:
				GetComponentInChildren<AnimeDt_Enemy07Brn>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Chi:
				GetComponentInChildren<AnimeDt_Enemy08Chn>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Mas:
				GetComponentInChildren<AnimeDt_Enemy09Msn>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Cod:
				GetComponentInChildren<AnimeDt_Enemy10Cdy>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Jak:
				GetComponentInChildren<AnimeDt_Enemy11Jak>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Cas:
				GetComponentInChildren<AnimeDt_Enemy12Csy>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Sha:
				GetComponentInChildren<AnimeDt_Enemy13Snn>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ash:
				GetComponentInChildren<AnimeDt_Enemy14Asd>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Yam:
				GetComponentInChildren<AnimeDt_Enemy15Ymz>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Soe:
				GetComponentInChildren<AnimeDt_Enemy16Sen>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ayu:
				GetComponentInChildren<AnimeDt_Enemy17Aym>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Kod:
				GetComponentInChildren<AnimeDt_Enemy18Kdn>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;

			case Konst._K.enEnemyTypeNo.eet_Ex01:
				GetComponentInChildren<AnimeDt_Enemy19Ex01>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex02:
				GetComponentInChildren<AnimeDt_Enemy20Ex02>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex03:
				GetComponentInChildren<AnimeDt_Enemy21Ex03>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex04:
				GetComponentInChildren<AnimeDt_Enemy22Ex04>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex05:
				GetComponentInChildren<AnimeDt_Enemy23Ex05>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex06:
				GetComponentInChildren<AnimeDt_Enemy24Ex06>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex07:
				GetComponentInChildren<AnimeDt_Enemy25Ex07>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex08:
				GetComponentInChildren<AnimeDt_Enemy26Ex08>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex09:
				GetComponentInChildren<AnimeDt_Enemy27Ex09>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex10:
				GetComponentInChildren<AnimeDt_Enemy28Ex10>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex11:
				GetComponentInChildren<AnimeDt_Enemy29Ex11>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			case Konst._K.enEnemyTypeNo.eet_Ex12:
				GetComponentInChildren<AnimeDt_Enemy30Ex12>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
				break;
			default:
				break;
		}
		//------------------------------共通-----------------------------------
		if(enActDm == Konst._K.enActDm.ead_death)
		{
			// Setting animeLp to 0 means the death animation plays through once and does not
			// repeat.
			animeLp = 0;	//1回だけのループに変更
			// This runs after the per-type switch, so it overrides whatever each enemy type
			// stored. Integer division cuts rows 9 and 10 of column 0 to a tenth, for example 45
			// becomes 4 and 9 becomes 0. animePr must have at least 11 rows here, or indexing
			// throws.
			animePr[9,0] = animePr[9,0]/10;	//下半身が埋まるのを早くする
			animePr[10,0] = animePr[10,0]/10;
		}
	}//end SetNewAnmDmDt()
	//----------------------------------------------------------
	// 連続で使う配列データの初期値　の　アニメーション番号設定
	private void SetInitAnimesSpriteNo()
	{
		// Only run is tested. Every array below is built in this one branch, so after the first
		// call they are all non-null together, and later calls change nothing.
		if(run == null)//run等初期化処理は１回だけ実行
		{
			//---------------------------------------------------
			//連続で使う配列データの初期値　の　アニメーション番号の設定
			//---------------------------------------------------
			run = new int[]{ 1, 2, 1, 0 };				//走り
			jump = new int[]{ 3 };						//ジャンプ
			// A new int[1] holds a single 0, so the idle pose is frame 0.
			idle = new int[1];								//たち
			crouch = new int[]{ 4 };					//しゃがみ
			
			punchA = new int[]{ 7, 8, 7 };		//パンチ下段
			punchB = new int[]{ 5, 6, 5 };		//パンチ上段
			kick = new int[]{ 9, 10, 9 };				//キック上段
			
			// The eight entries are the four frames 47, 48, 45, 46 played twice.
			ryubi = new int[]{47, 48,45, 46,47 ,48,45, 46};//流麗脚
			bakuma = new int[]{ 51 };					//獏魔脚
			tensatu = new int[]{ 13, 14, 15 };			//斬空脚
			
			ladder = new int[]{ 62, 63 };					//はしごのぼり降り
			
			jkick = new int[] { 19 };					//足刀キック
		 	headbutt = new int[] { 11, 12, 11 };		//パンチ頭突き
			elbow = new int[] { 25 };					//スライドエルボー
			// The last entry is the constant FALL_DEAD_MAX used as a frame number, not a literal
			// index.
			sobut = new int[] { 27, 28, 29, FALL_DEAD_MAX };	//空中頭突き
			spinhead = new int[] { 32, 33, 34, 35 };	//空中スピンヘッド

			finA = new int[] { 13, 14, 15 };			//フィニッシュＡ
		    // The first frame is given by the constant TEQ_SPINHEAD_MT_FR; the rest are literal
		    // frames.
		    finB = new int[] { TEQ_SPINHEAD_MT_FR, 17, 18 };	//フィニッシュＢ
		
			finSp1 = new int[] { 81, 82 };
			finSp2 = new int[] { 83,84,85,86,87 };
			
			//---------------------------------------------------
			grasp = new int[] { 21 };					//掴み動作
			grpAtkA = new int[] { 54, 55 };				//掴み攻撃Ａ
			grpAtkB = new int[] { 52 };					//掴み攻撃Ｂ
			grpUKick = new int[] { 52, 53 };			//掴み状態での膝蹴りアッパー
			grpThrow = new int[] { 22, 23, 24 };		//掴み投げ攻撃
			//---------------------------------------------------
			grpPr = new int[] { 20 };					//掴み状態
			//---------------------------------------------------
			itmDefV = new int[] { 65,65, 66,66 };		//アイテム待機モーション
			itmDefH = new int[] { 67,68,69 };			//寝かせ状態保持時  硬すぎてぶれるので柔らかい表示を
			itmDefL = new int[] { 70,70, 73,73 };		//サブウエポン待機モーション

			carryNormal = new int[]{ 70 };
			carryWalk = new int[]{ 71, 72, 71, 70 };
			//---------------------------------------------------
			hitBackA = new int[]{ 74 };					//ヒット時後方移動　ヒットモーション
			hitBackB = new int[]{ 74 };					//ヒット時後方移動　ヒットモーション
			groggy = new int[]{ 75, 76 };					//グロッギー		  ヒットモーション
			flyF = new int[]{  76,77 };					//吹き飛び前方	  ヒットモーション
			flyB = new int[]{  76,89 };					//吹き飛び後方　	  ヒットモーション
			down = new int[]{ 78 };						//ダウン			  ヒットモーション
			awake = new int[]{ 4 };					//起き上がり		  ヒットモーション
			//---------------------------------------------------
			deadBlink = new int[] { 92 }; 	//死亡モーション
			// Frames 78 and 92 alternate five times, so the death sequence flips ten times between
			// the down frame and the frame used by deadBlink.
			dead = new int[] {  78,92,78,92,78,92,78,92,78,92};
			downB = new int[] {  93 };					//ダウン（死亡）
			//---------------------------------------------------
			grasped = new int[] { 76 };					//掴み状態
			grpedDmA = new int[] { 90 };					//掴み状態で攻撃A
			grpedDmB = new int[] { 91 };					//掴み状態で攻撃B
			// Getting kneed while held uses the same two frames as the start of flyF.
			grpedUKick = new int[] { 76,77 };			//つかみ状態で膝蹴りされる（２発連続）
			grpedThrow = new int[] { 76,77,77 };//掴みから投げられる
			grpedFlyA = new int[] { 76, 77, 77 };//掴みから投げられる
			grpedFlyB = new int[] { 76,89,77 };
			// This is frame 38, used only by enemies to keep a held enemy's feet lined up while it
			// is moved.
			grpedCnlFt = new int[] { 38 };			//敵だけ　足がまだ地面に着いていない影響で、掴まれて動いている敵の足の位置がずれないよう補正する
			graspedPr = new int[] { 76 };
			
			// grpedDmC to grpedDmF reuse frames 90 and 91 in the same alternation as grpedDmA and
			// grpedDmB.
			grpedDmC = new int[] { 90 };					//掴み状態で攻撃A
			grpedDmD = new int[] { 91 };					//掴み状態で攻撃B
			grpedDmE = new int[] { 90 };					//掴み状態で攻撃A
			grpedDmF = new int[] { 91 };					//掴み状態で攻撃B
		}
	}
	//############################################################################
	//##
	//##	この１ファイルだけを持ち込んで同じ作りを持っている他個所でアニメ枚数を知る事ができるように
	//##
	//############################################################################
	public int GetAnimeMax(Konst._K.enActMv enActMv)
	{
		int workMax = 0;
		// The move form fixes the damage state at ead_normal and passes false as the flag.
		workMax = GetAnimeMax(enActMv, Konst._K.enActDm.ead_normal, false);
		return workMax;
	}
	public int GetAnimeMax(Konst._K.enActDm enActDm)
	{
		int workMax = 0;
		// The damage form fixes the move at eam_normal and passes true. The flag is the only thing
		// that tells the three-argument overload which of the two enum arguments to use.
		workMax = GetAnimeMax(Konst._K.enActMv.eam_normal, enActDm,true);
		return workMax;
	}

}//end class
