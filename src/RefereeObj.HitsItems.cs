/*
 * Keeps the hit and item bookkeeping for RefereeObj. Each character pushes its state and four
 * local rectangles (two attack, two damage) into personRefDt, and the hit methods turn them into
 * world rectangles by scaling by 5, mirroring by facing and adding position. They then test the
 * damage rectangles against opponents' attack rectangles, against the 16-slot gimmick table
 * gmJudgeDt (free slots marked by posY 0, active count in gmAttackingNo) and against thrown items,
 * recording the attacker through SetAttackerDt. Items live in the 99-slot itemRefDt table keyed by
 * use_f, with helpers for possession, throwing, bomb timers, enemy pickup reservation and box
 * contents. The enemy pickup scans use itemTotalAreaNo as their loop budget, so GetItemTotalAreaNo
 * must refresh it first.
 */
using UnityEngine;
using static Konst._K;

//キャラ　オブジェクト　参照用オブジェクト
public partial class RefereeObj : MonoBehaviour {

	/// <summary>
	/// Decides whether the character at grgPosX can be grasped by the player at plPosX in the
	/// requested grasp direction. The egd_grpBh direction skips the type gate; the other directions
	/// also need IsGraspableEnemy to accept enemyTypeNo.
	/// </summary>
	private bool IsRectGroggingAndPlayer(float plPosX, float grgPosX, float grDir, float plDir, enGraspDir grspDir, enEnemyTypeNo enemyTypeNo) {
		bool	ret_f = false;
		// Only egd_grpBh bypasses the type check, so a non-graspable type returns false for front
		// and back grasps before any position test.
		if(grspDir != enGraspDir.egd_grpBh && !IsGraspableEnemy(enemyTypeNo)) return ret_f;

		// plDir is replaced by GetSign_F's result. The tests below compare it with 0 and with
		// grDir as given, so grDir matches only when it holds exactly the same value.
		plDir = Funk._F.GetSign_F( plDir );
                       
		// Side test: the other character must be level with or ahead of the player in the facing
		// direction. Example: plPosX 100 facing +, grgPosX 120 passes and grgPosX 80 fails. If
		// plDir is 0, one half always holds, but the front and back cases then still fail because
		// they require plDir != 0.
		if((plDir >= 0 && grgPosX >= plPosX) || (plDir <= 0 && grgPosX <= plPosX)){
			switch(grspDir){
			// A front grasp needs the two to face different ways, e.g. player +1 and target -1.
			case enGraspDir.egd_grpFt:
				if(plDir != 0 && grDir != plDir){
					ret_f = true;
				}
				break;
			// A back grasp needs the same facing, so the player stands behind the target.
			case enGraspDir.egd_grpBk:
				if(plDir != 0 && grDir == plDir){
					ret_f = true;
				}
				break;
			// egd_grpBh accepts on the side test alone.
			case enGraspDir.egd_grpBh:
				ret_f = true;
                break;
			}
		}

		return ret_f;
	}

	//グラップルできる人かどうか判定
	public bool IsGraspableEnemy( enEnemyTypeNo enemyTypeNo ){
		bool	ret_f = false;
		// Only the listed types, including eet_non and eet_ply, are graspable; any other value
		// falls to default and returns false.
		switch(enemyTypeNo){
		case	enEnemyTypeNo.eet_non:
		case	enEnemyTypeNo.eet_Wil:
		case	enEnemyTypeNo.eet_Row:
		case	enEnemyTypeNo.eet_Lin:
		case	enEnemyTypeNo.eet_LinM:
		case	enEnemyTypeNo.eet_Jef:
		case	enEnemyTypeNo.eet_Mas:
		case	enEnemyTypeNo.eet_Cod:
		case	enEnemyTypeNo.eet_Yam:
		case	enEnemyTypeNo.eet_Soe:
		case	enEnemyTypeNo.eet_Ayu:
		case	enEnemyTypeNo.eet_ply:
			ret_f = true;
			break;
			default:
			break;
		}

		return ret_f;
	}

	/// <summary>
	/// Copies the current charState and charDamage into the Pst fields. Calling it before SetRectDt
	/// overwrites them keeps the previous values there.
	/// </summary>
	public void SetUpdateState(int personNo){
        personRefDt[personNo].charStatePst = personRefDt[personNo].charState;
        personRefDt[personNo].charDamagePst = personRefDt[personNo].charDamage;
	}

	/// <summary>
	/// Stores the character's state and its four local rectangles. They are kept unscaled; the hit
	/// methods multiply them by 5 and add the character's position when testing.
	/// </summary>
	public void SetRectDt(int personNo,  
	                      enActMv charState,
	                      enActDm charDamage,
	                      float rcA1X,
	                      float rcA1Y,
	                      float rcA1W,
	                      float rcA1H,

	                      float rcA2X,
	                      float rcA2Y,
	                      float rcA2W,
	                      float rcA2H,

	                      float rcD1X,
	                      float rcD1Y,
	                      float rcD1W,
	                      float rcD1H,

	                      float rcD2X,
	                      float rcD2Y,
	                      float rcD2W,
	                      float rcD2H){

        personRefDt[personNo].charState = charState;
        personRefDt[personNo].charDamage = charDamage;

		// The slot index is the int value of enRectType. The hit methods read attack rectangles
		// from slots 0-1 and damage rectangles from slots 2-3, so these enum values must keep that
		// order.
		SetRect4Dt(personNo, enRectType.ert_rectAt1, rcA1X, rcA1Y, rcA1W, rcA1H);
		SetRect4Dt(personNo, enRectType.ert_rectAt2, rcA2X, rcA2Y, rcA2W, rcA2H);

		SetRect4Dt(personNo, enRectType.ert_rectDm1, rcD1X, rcD1Y, rcD1W, rcD1H);
		SetRect4Dt(personNo, enRectType.ert_rectDm2, rcD2X, rcD2Y, rcD2W, rcD2H);
	}

	/// <summary>
	/// Array elements can be edited in place, so each field write updates the stored Rect inside
	/// rectSet directly.
	/// </summary>
	void SetRect4Dt(int personNo, enRectType rectType, float rcX, float rcY, float rcW, float rcH){
		int		rectNo = (int)rectType;
        personRefDt[personNo].rectSet[rectNo].x = rcX;
        personRefDt[personNo].rectSet[rectNo].y = rcY;
        personRefDt[personNo].rectSet[rectNo].width = rcW;
        personRefDt[personNo].rectSet[rectNo].height = rcH;
	}

	/// <summary>
	/// Runs only in egm_2PHit mode. Builds personNo's two damage rectangles in world units and
	/// tests them against the other player's live attack rectangles through IsHitFromEnemyAttacks.
	/// </summary>
	public bool IsHitPlayerFromPlayer(int personNo){		//プレーヤ対プレーヤの直接攻撃
		bool		hit_enm_f = false;
		if(kDt.GetGameMode() != enGameMode.egm_2PHit){
			return hit_enm_f;
		}
		
		// chkCnt and rectKindNo 2 together select rectSet slots 2 and 3, the damage rectangles.
		int		chkCnt = 2;
		Rect	[]rect;
		rect = new Rect[chkCnt];
		for(int i=0;i<chkCnt;i++){
			int		rectKindNo = 2;		//rectSetのどこから読み取っていくか　↑　If文で　chkCntの値を変えたときだけ修正
			
			rect[i] = new Rect();
			// Mirroring example: local x 2, width 4, posX 100. Facing right gives x 110 and width
			// 20, covering 110-130. Facing left gives 100 - (2+4)*5 = 70, covering 70-90, the
			// mirror image about posX.
			float	revDirValue = personRefDt[personNo].rectSet[rectKindNo + i].x * 5f;
            if (personRefDt[personNo].dirX < 0) {
                revDirValue = -1 * (personRefDt[personNo].rectSet[rectKindNo + i].x + personRefDt[personNo].rectSet[rectKindNo + i].width) * 5f;
			}
            rect[i].x = personRefDt[personNo].posX + revDirValue;
            // Y adds both posY and posZ, so depth is folded into the vertical coordinate; attack
            // rectangles are built the same way.
            rect[i].y = personRefDt[personNo].rectSet[rectKindNo + i].y * 5f + personRefDt[personNo].posY + personRefDt[personNo].posZ;
            // On a ladder the damage rectangles are lifted by 70 world units.
            // IsHitPlayerFromEnemyAll and the gimmick check do not apply this offset.
            if(personRefDt[personNo].charState == enActMv.eam_ladder) {
                rect[i].y += 70;
            }
			
            rect[i].width = personRefDt[personNo].rectSet[rectKindNo + i].width * 5f;
            rect[i].height = personRefDt[personNo].rectSet[rectKindNo + i].height * 5f;
		}
        float posZ = personRefDt[personNo].posZ;

        // The opponent is found as 1 - personNo, so this path relies on the two players occupying
        // person slots 0 and 1 (0 pairs with 1, 1 with 0).
        int pNo = 1 - personNo;

        // The opponent must be in ead_normal damage state, and IsDamagingSameAtk(pNo, personNo)
        // must return false, before any rectangles are compared.
        if (personRefDt[pNo].charDamage == enActDm.ead_normal) {
            if (!IsDamagingSameAtk(pNo, personNo)) {
                if (IsHitFromEnemyAttacks(personNo, pNo, rect, posZ)) {
                    hit_enm_f = true;
                }
            }
        }

		return hit_enm_f;
	}

	/// <summary>
	/// Takes the attacker's rectangles from rectSet slots 0-1, scaled and mirrored like the damage
	/// ones, instead of from the attacker's live object.
	/// </summary>
	bool IsHitPlayerFromPlayerAttacks(int personDmNo, int personAtNo, Rect[] rectDm, float dmPosZ){
		bool		ret_f = false;
		bool	[,]result =	new bool[2,2];

		float		atPosZ = personRefDt[personAtNo].posZ;

		for(int i=0;i<2;i++){
			//攻撃範囲側
			int		rectKindNo = 0;		//rectSetのどこから読み取っていくか　↑　If文で　chkCntの値を変えたときだけ修正
			float	revDirValue = personRefDt[personAtNo].rectSet[rectKindNo + i].x * 5f;
            if (personRefDt[personAtNo].dirX < 0) {
                revDirValue = -1 * (personRefDt[personAtNo].rectSet[rectKindNo + i].x + personRefDt[personAtNo].rectSet[rectKindNo + i].width) * 5f;
			}
            float atPosX = personRefDt[personAtNo].posX + revDirValue;
            float atPosY = personRefDt[personAtNo].rectSet[rectKindNo + i].y * 5f + personRefDt[personAtNo].posY + personRefDt[personAtNo].posZ;
            float atWidth = personRefDt[personAtNo].rectSet[rectKindNo + i].width * 5f;
            float atHight = personRefDt[personAtNo].rectSet[rectKindNo + i].height * 5f;
			
			// A zero attack width disables that attack rectangle; a damage rectangle with zero
			// width or height is never tested.
			if(atWidth == 0){
				result[i,0] = false;
				result[i,1] = false;
			} else {
				result[i,0] = rectDm[0].width != 0 && rectDm[0].height != 0 && CheckRects(atPosX, atPosY, atPosZ, atWidth, atHight, rectDm[0].x, rectDm[0].y, dmPosZ, rectDm[0].width, rectDm[0].height, false);
				result[i,1] = rectDm[1].width != 0 && rectDm[1].height != 0 && CheckRects(atPosX, atPosY, atPosZ, atWidth, atHight, rectDm[1].x, rectDm[1].y, dmPosZ, rectDm[1].width, rectDm[1].height, false);
			}
			
			// Both attack rectangles are checked even after the first one hits, so SetAttackerDt
			// may run twice with the same attacker and write the same data.
			if(result[i,0] == true || result[i,1] == true){
				SetAttackerDt(personDmNo, personAtNo, false);
                
                personRefDt[personAtNo].hitAction_f = true;
				ret_f = true;
			}
		}
		
		return	ret_f;
	}

	/// <summary>
	/// Tests personNo's damage rectangles against active opponents: ept_Enm persons, plus, in
	/// egm_2PHit, the other of 1P and 2P.
	/// </summary>
	public bool IsHitPlayerFromEnemyAll(int personNo){			//プレーヤレクトとエネミーレクトレクトの判定
		bool		hit_enm_f = false;

		int		chkCnt = 2;
		Rect	[]rect;
		rect = new Rect[chkCnt];
		for(int i=0;i<chkCnt;i++){
			int		rectKindNo = 2;		//rectSetのどこから読み取っていくか　↑　If文で　chkCntの値を変えたときだけ修正
			
			rect[i] = new Rect();
			float	revDirValue = personRefDt[personNo].rectSet[rectKindNo + i].x * 5f;
            if (personRefDt[personNo].dirX < 0) {
                revDirValue = -1 * (personRefDt[personNo].rectSet[rectKindNo + i].x + personRefDt[personNo].rectSet[rectKindNo + i].width) * 5f;
			}
            rect[i].x = personRefDt[personNo].posX + revDirValue;
            // No ladder offset is added here, unlike IsHitPlayerFromPlayer.
            rect[i].y = personRefDt[personNo].rectSet[rectKindNo + i].y * 5f + personRefDt[personNo].posY + personRefDt[personNo].posZ;
			
            rect[i].width = personRefDt[personNo].rectSet[rectKindNo + i].width * 5f;
            rect[i].height = personRefDt[personNo].rectSet[rectKindNo + i].height * 5f;
		}
        float posZ = personRefDt[personNo].posZ;

		// judgeCnt budgets the scan. It drops once for each in-use slot visited, including
		// personNo's own, and the loop stops after personTotalNowNo in-use slots. If
		// personTotalNowNo is 0, the first in-use slot is still handled before the break.
		int		judgeCnt = personTotalNowNo;

        // Only the first 50 person slots are scanned.
        for (int i=0;i<50;i++){
            if (personRefDt[i].use_f == true)
            {
                bool	enemy_f = false;
                if (personRefDt[i].personTypeNo == enPersonTypeNo.ept_Enm) {
                    enemy_f = true;
                }
                if (kDt.GetGameMode() == enGameMode.egm_2PHit) {
                    if (
                        ( personRefDt[i].personTypeNo == enPersonTypeNo.ept_1P && personRefDt[personNo].personTypeNo == enPersonTypeNo.ept_2P )
                        || ( personRefDt[i].personTypeNo == enPersonTypeNo.ept_2P && personRefDt[personNo].personTypeNo == enPersonTypeNo.ept_1P )
                    ){
                        enemy_f = true;
                    }
                }
                if (personNo != i && ( enemy_f == true ) )
                {
                    if (personRefDt[i].charDamage == enActDm.ead_normal) {
                        // After the first hit, later slots skip the test, so only the first
                        // hitting attacker in slot order is recorded through SetAttackerDt;
                        // judgeCnt still counts down.
                        if (hit_enm_f == false)
                        {
                            if (IsDamagingSameAtk(i, personNo) == false)//同じオブジェクトに２回以上当たらない設定
                            {
                                if (IsHitFromEnemyAttacks(personNo, i, rect, posZ))
                                {
                                    hit_enm_f = true;
                                }
                            }
                        }
                    }
                }
                // The count-down sits outside the opponent checks, so friends and personNo itself
                // also use up the budget.
                judgeCnt--;
                if(judgeCnt <= 0) {
                    break;
                }
            }
		}
		return	hit_enm_f;
	}

	/// <summary>
	/// Attack rectangles come from the attacker's live object (enmObj for ept_Enm, plyObj
	/// otherwise) and are used as given, with no scaling or mirroring. The damage rectangles arrive
	/// already in world units.
	/// </summary>
	bool IsHitFromEnemyAttacks(int personDmNo, int personAtNo, Rect[] rectDm, float dmPosZ){
		bool		ret_f = false;
		bool	[,]result =	new bool[2,2];

		float		atPosZ = personRefDt[personAtNo].posZ;
        
        
       Rect[]	rect;
		rect = new Rect[2];
        
        if(personRefDt[personAtNo].personTypeNo == enPersonTypeNo.ept_Enm){
            rect[0] = personRefDt[personAtNo].enmObj.rectAt1;
            rect[1] = personRefDt[personAtNo].enmObj.rectAt2;
        } else {
            rect[0] = personRefDt[personAtNo].plyObj.rectAt1;
            rect[1] = personRefDt[personAtNo].plyObj.rectAt2;
        }
        
		for(int i=0;i<2;i++){
			//攻撃範囲側
            float atPosX = rect[i].x;
            float atPosY = rect[i].y;
            float atWidth = rect[i].width;
            float atHight = rect[i].height;

			if(atWidth == 0){
				result[i,0] = false;
				result[i,1] = false;
			} else {
                // A damage rectangle with zero width or height produces no hit for that pair.
                if (rectDm[0].width == 0 || rectDm[0].height == 0) {
					result[i,0] = false;
				} else {
					result[i,0] = CheckRects(atPosX, atPosY, atPosZ, atWidth, atHight, rectDm[0].x, rectDm[0].y, dmPosZ, rectDm[0].width, rectDm[0].height, false);
				}
                if (rectDm[1].width == 0 || rectDm[1].height == 0) {
					result[i,1] = false;
				} else {
					result[i,1] = CheckRects(atPosX, atPosY, atPosZ, atWidth, atHight, rectDm[1].x, rectDm[1].y, dmPosZ, rectDm[1].width, rectDm[1].height, false);
				}
			}
			
			// On a hit, the damaged person records this attacker and the attacker's hitAction_f is
			// raised; nothing here clears hitAction_f.
			if(result[i,0] == true || result[i,1] == true){
				SetAttackerDt(personDmNo, personAtNo, false);
				personRefDt[personAtNo].hitAction_f = true;
				ret_f = true;
			}
		}
		
		return	ret_f;
	}

    /// <summary>
    /// Copies the attacker's type, state, level, position and facing into the a_ fields of the
    /// damaged person. With clear_f true those get neutral defaults, but a_charNo still receives
    /// personAtNo and once_Damaged_f is still set true.
    /// </summary>
    public void SetAttackerDt(int personDmNo, int personAtNo, bool clear_f) {
        enEnemyTypeNo a_charTypeNo = enEnemyTypeNo.eet_non;
        enActMv a_charState = enActMv.eam_normal;
        enEnmLv enemyLv = enEnmLv.eel_Lv00;
        float posX = 0;
        float dirX = 0;

        if (clear_f == false) {
            a_charTypeNo = personRefDt[personAtNo].charTypeNo;
            a_charState = personRefDt[personAtNo].charState;
            enemyLv = personRefDt[personAtNo].enemyLv;
            posX = personRefDt[personAtNo].posX;
            dirX = personRefDt[personAtNo].dirX;
        }
        personRefDt[personDmNo].a_charTypeNo = a_charTypeNo;
        personRefDt[personDmNo].a_charState = a_charState;
        personRefDt[personDmNo].a_enemyLv = enemyLv;
        personRefDt[personDmNo].a_posX = posX;
        personRefDt[personDmNo].a_charNo = personAtNo;
        personRefDt[personDmNo].a_dirX = dirX;
        personRefDt[personDmNo].once_Damaged_f = true;
    }

	//ギミック対プレイヤ
	public bool	IsHitPlayerToGimmickAll(int personNo, ref enGmkType gmType){
		bool		hit_gmk_f = false;


		// A person who is not in ead_normal damage state cannot be hit by gimmicks.
		if (personRefDt[personNo].charDamage != enActDm.ead_normal){
			return hit_gmk_f;
		}

		int		chkCnt = 2;
		Rect	[]rect;
		rect = new Rect[chkCnt];
		for(int i=0;i<chkCnt;i++){
			int		rectKindNo = 2;		//rectSetのどこから読み取っていくか　↑　If文で　chkCntの値を変えたときだけ修正
			
			rect[i] = new Rect();
			float	revDirValue = personRefDt[personNo].rectSet[rectKindNo + i].x * 5f;
            if (personRefDt[personNo].dirX < 0) {
                revDirValue = -1 * (personRefDt[personNo].rectSet[rectKindNo + i].x + personRefDt[personNo].rectSet[rectKindNo + i].width) * 5f;
			}
            rect[i].x = personRefDt[personNo].posX + revDirValue;
            rect[i].y = personRefDt[personNo].rectSet[rectKindNo + i].y * 5f + personRefDt[personNo].posY + personRefDt[personNo].posZ;
			
            rect[i].width = personRefDt[personNo].rectSet[rectKindNo + i].width * 5f;
            rect[i].height = personRefDt[personNo].rectSet[rectKindNo + i].height * 5f;
		}
        float posZ = personRefDt[personNo].posZ;
		
		// The loop stops once gmAttackingNo active slots have been visited.
		int		judgeCnt = gmAttackingNo;

		for(int i=0;i<16;i++){
			// A slot counts as active when posY is non-zero, the same marker SetGimmickAtkDt uses
			// to find free slots.
			if(gmJudgeDt[i].posY != 0){
				Rect[] gmRect = rect;
				if(gmJudgeDt[i].gmType == enGmkType.ecw_saw){
                    // For saws a new array is built. Rect is a struct, so the copies can be edited
                    // without changing rect for the gimmicks that follow. Both copies get y = posY
                    // + posZ, dropping the rectangles' own vertical offsets.
                    gmRect = new Rect[]{ rect[0], rect[1] };
                    gmRect[0].y = personRefDt[personNo].posY + personRefDt[personNo].posZ;
                    gmRect[1].y = personRefDt[personNo].posY + personRefDt[personNo].posZ;
				}
				// Only the first gimmick that hits sets gmType; when nothing hits, gmType keeps
				// the caller's value.
				if(hit_gmk_f == false){					
					if(IsHitFromGimmickAttacks(personNo, i, gmRect, posZ)){
						hit_gmk_f = true;
						gmType = gmJudgeDt[i].gmType;
					}
				}
				judgeCnt--;
				if(judgeCnt <= 0) break;
			}
		}
		
		return	hit_gmk_f;
	}
	
	/// <summary>
	/// atPosZ is read from the damaged person, not from the gimmick; the gimmick's posZ is instead
	/// added into atPosY.
	/// </summary>
	bool IsHitFromGimmickAttacks(int personDmNo, int gimmickNo, Rect[] rectDm, float dmPosZ){
		bool	hit_f = false;
		float		atPosZ = personRefDt[personDmNo].posZ;

		float		atPosX = gmJudgeDt[gimmickNo].posX;
		float		posX = atPosX;
		float		atPosY = gmJudgeDt[gimmickNo].posY + gmJudgeDt[gimmickNo].posZ;
		float		atWidth = gmJudgeDt[gimmickNo].width;
		float		atHight = gmJudgeDt[gimmickNo].height;
		if(gmJudgeDt[gimmickNo].gmType == enGmkType.ecw_saw){
			// A saw is tested on the vertical axis only. CheckRect gets the gimmick's y and height
			// and damage rectangle 0's y and height, so no X value takes part.
			hit_f = CheckRect(atPosY, atHight, rectDm[0].y, rectDm[0].height );
		} else if(gmJudgeDt[gimmickNo].gmType == enGmkType.ecw_rck){
			// Rocks pass 0 for both Z values instead of the two positions, and only damage
			// rectangle 0 is checked.
			hit_f = CheckRects(posX, atPosY, 0, atWidth, atHight, rectDm[0].x, rectDm[0].y, 0, rectDm[0].width, rectDm[0].height, false);
		} else {
			// Other gimmicks try damage rectangle 0, and try rectangle 1 only if the first misses.
			hit_f = CheckRects(posX, atPosY, atPosZ, atWidth, atHight, rectDm[0].x, rectDm[0].y, dmPosZ, rectDm[0].width, rectDm[0].height, false);
			if(hit_f == false){
				hit_f = CheckRects(posX, atPosY, atPosZ, atWidth, atHight, rectDm[1].x, rectDm[1].y, dmPosZ, rectDm[1].width, rectDm[1].height, false);
			}
		}
		
		return	hit_f;
	}

	//ギミック判定用テーブルを初期化する
	void InitGimmickJudgeDt(){
		// Allocates the 16 slots the gimmick scan walks and resets the active count to match.
		gmJudgeDt = new gimmickJudgeDt[16];

        for(int i=0;i<16;i++){
			SetClearGimmickJudgeDt(i);
		}
        gmAttackingNo = 0;
	}
	
	//ギミック判定用テーブルを動かさない値で初期化する
	void SetClearGimmickJudgeDt(int gimmickAliveID){
		// Each slot gets a fresh instance, and posY 0 marks it as free. gmType is reset to
		// ecw_blkL.
		gmJudgeDt[gimmickAliveID] = new gimmickJudgeDt();
		gmJudgeDt[gimmickAliveID].posX = 0;
		gmJudgeDt[gimmickAliveID].posY = 0;
		gmJudgeDt[gimmickAliveID].posZ = 0;
		gmJudgeDt[gimmickAliveID].width = 0;
		gmJudgeDt[gimmickAliveID].height = 0;
		gmJudgeDt[gimmickAliveID].gmType = enGmkType.ecw_blkL;
	}

	//ギミック判定用テーブルのあたり判定を消す(HP0、範囲外アウト、条件外アウト)
	public void SetDestroyGimmickAtkDt (ref int gimmickAliveID) {
		// gimmickAliveID becomes -1 so the caller's handle no longer points at the slot; passing
		// -1 again would index outside the table. gmAttackingNo drops by one on every call.
		SetClearGimmickJudgeDt(gimmickAliveID);
		gimmickAliveID = -1;
		gmAttackingNo--;
	}
	
	//ギミック判定用テーブルに設定
	public void SetGimmickAtkDt (ref int gimmickAliveID, enGmkType gmType, int gmPosX, int gmPosY, int gmPosZ, int gmWidth, int gmHeight) {
		// Takes the first slot whose posY is 0. If all 16 are in use, gimmickAliveID and
		// gmAttackingNo stay unchanged. A gimmick stored with gmPosY 0 leaves its slot looking
		// free, so the scan skips it and a later call can overwrite it.
		for(int i=0;i<16;i++){
			if (
				gmJudgeDt[i].posY == 0
				){
				gmJudgeDt[i].gmType = gmType;
				gmJudgeDt[i].posX = gmPosX;
				gmJudgeDt[i].posY = gmPosY;
				gmJudgeDt[i].posZ = gmPosZ;
				gmJudgeDt[i].width = gmWidth;
				gmJudgeDt[i].height = gmHeight;
                gimmickAliveID = i;
                // The count rises only when a slot was found, keeping it in step with the scan's
                // budget.
                gmAttackingNo++;
                break;
            }
		}
	}

	/// <summary>
	/// possessorNo -1 means no possessor. In that case only the item side is updated, and no
	/// person's possessingItemSNo is touched.
	/// </summary>
	public void SetPossessorStateDt(int possessedNo, int possessorNo, enActMv possessorState, int possessorKomaNo) {
        itemRefDt[possessedNo].possessorNo = possessorNo;
        itemRefDt[possessedNo].possessorState = possessorState;
        itemRefDt[possessedNo].possessorKomaNo = possessorKomaNo;
        if (possessorNo > -1) {
            personRefDt[possessorNo].possessingItemSNo = possessedNo;
        }
    }

    public void SetLiftDtLItems ( int possessingItemSNo, bool change_f ){
        // Negative item numbers are ignored.
        if (possessingItemSNo >= 0) {
            itemRefDt[possessingItemSNo].liftedLItem_f = change_f;
        }
    }
    
    /// <summary>
    /// There is no range check, so the index must be a valid item slot.
    /// </summary>
    public bool IsLiftDtLItems ( int possessingItemSNo ){
        return itemRefDt[possessingItemSNo].liftedLItem_f;
    }

    public int GetPossessorNo(int possessedNo) {
        return itemRefDt[possessedNo].possessorNo;
    }

    public enActMv GetPossessorState(int possessedNo) {
        return itemRefDt[possessedNo].possessorState;
    }

	public int GetPossessorAtkKomaNo(int possessedNo) {
        return itemRefDt[possessedNo].possessorKomaNo;
    }


	/// <summary>
	/// Changing the state clears itemStateInit_f; SetItemStateInit sets it back to true.
	/// </summary>
	public void SetItemState (int _itemSNo, enItemState _eis) {
        itemRefDt[_itemSNo].itemState = _eis;
		itemRefDt[_itemSNo].itemStateInit_f = false;
	}

	public void SetItemStateInit (int _itemSNo) {
        itemRefDt[_itemSNo].itemStateInit_f = true;
	}

	/// <summary>
	/// Writes both the current position and the released copy; SetIsolatingItemPos later hands back
	/// the released copy.
	/// </summary>
	public void SetReleasedItemPos (int _itemSNo, float _posX, float _posY, float _posZ, float _dir) {

		//乗っている状態から離れた時のポジションを覚えておく
        itemRefDt[_itemSNo].posX = _posX;
        itemRefDt[_itemSNo].posY = _posY;
        itemRefDt[_itemSNo].posZ = _posZ;
        itemRefDt[_itemSNo].releasedPosX = _posX;
        itemRefDt[_itemSNo].releasedPosY = _posY;
        itemRefDt[_itemSNo].releasedPosZ = _posZ;
        itemRefDt[_itemSNo].releasedDir = _dir;
	}

	public void SetIsolatingItemPos (int _itemSNo, ref float _posX, ref float _posY, ref float _posZ, ref float _dir, float floorHeight = 0) {
		//孤立している時は、離れた時のポジションを返す
        _posX = itemRefDt[_itemSNo].releasedPosX;
        _posY = itemRefDt[_itemSNo].releasedPosY;
        _posZ = itemRefDt[_itemSNo].releasedPosZ;
        _dir = itemRefDt[_itemSNo].releasedDir;
        enActMv	mvStNo = enActMv.eam_normal;

		// Only _posX is passed by ref, so SetPosXOutOfWall may adjust the horizontal position
		// while y, z and direction come back as stored. State eam_normal and height 0 are passed.
		stgMng.SetPosXOutOfWall(
			mvStNo,					//char state
			ref _posX,				//x
			_posY,					//y
			_posZ,					//z
			_dir,					//dir
			0);						//height
	}


	/// <summary>
	/// The index given is used to read personRefDt, so it must be a valid person slot.
	/// </summary>
	public void GetPossesserPos(int _itemSNo, ref float _posX, ref float _posY, ref float _posZ) {
		//置いたアイテム操作してるキャラの座標を取得
        _posX = personRefDt[_itemSNo].posX;
        _posY = personRefDt[_itemSNo].posY;
        _posZ = personRefDt[_itemSNo].posZ;
	}

	//孤立したアイテムのスプライトアニメーション指定
	public void GetIsoItemAnimeDt(enItemName _itemTypeNo, enItemIsolateState _itemIsoState , int _komaNo, ref int _spriteNo, ref int _frNo, ref int _revFl) {

		// The last index selects column 0 for the sprite number, 1 for the frame number and 2 for
		// the flip flag. The isolate state is shifted down by one, so a state value of 0 would
		// index -1.
		_spriteNo = itemIsolatingAnime[(int)_itemTypeNo, (int)_itemIsoState - 1, _komaNo, 0];
		_frNo	  = itemIsolatingAnime[(int)_itemTypeNo, (int)_itemIsoState - 1, _komaNo, 1];
		_revFl  = itemIsolatingAnime[(int)_itemTypeNo, (int)_itemIsoState - 1, _komaNo, 2];
	}

	/// <summary>
	/// Enemies report enmObj.posNow and other persons plyObj.glbPos, so the possessor's matching
	/// object must be set.
	/// </summary>
	public void SetItemPosFromPossessor(int possessorNo, ref float posItemX, ref float posItemY, ref float posItemZ) {
        if (personRefDt[possessorNo].personTypeNo == enPersonTypeNo.ept_Enm) {
            posItemX = personRefDt[possessorNo].enmObj.posNow.x;
            posItemY = personRefDt[possessorNo].enmObj.posNow.y;
            posItemZ = personRefDt[possessorNo].enmObj.posNow.z;
        } else {
            posItemX = personRefDt[possessorNo].plyObj.glbPos.x;
            posItemY = personRefDt[possessorNo].plyObj.glbPos.y;
            posItemZ = personRefDt[possessorNo].plyObj.glbPos.z;
        }
    }

    //アイテムを新しく作る
	public void GetNewItemNo(ref int itemNo, float posX, float posY, float posZ, float dirX, int rectX, int rectY, int rectW, int rectH, int rectAtX, int rectAtY, int rectAtW, int rectAtH, bool heavy_f, enItemName itemTypeNo, enItemState itemState, enItemAttackSide itemAtkSide, int areaNo, 
		enActMv possessorState, int possessorNo, int possessorKomaNo, ref Base02Item itemObj) {

        // An itemNo above 0 asks for that exact slot; 0 or a negative value asks for the first
        // free slot.
        if (itemNo > 0 ) {
            // If the requested slot is taken, its current object moves to the first free slot, is
            // marked with removedID_f and learns its new number through itemObj.itemNo. If no slot
            // is free, the occupant is overwritten below without being moved.
            if (itemRefDt[itemNo].use_f == true) {//他にオブジェクトを使っていないスロットを探す
                for (int i = 0 ; i < 99; i++) {
                    if (itemRefDt[i].use_f == false) {
                        
                        //実体を引き継ぐように設定
                        itemRefDt[i].use_f = true;
                        itemRefDt[i].removedID_f = true;
                        
                        itemRefDt[i].itemObj = itemRefDt[itemNo].itemObj;
                        // The moved object is told its new number before the requested slot is
                        // overwritten.
                        itemRefDt[itemNo].itemObj.itemNo = i;

                        break;
                    }
                }
            }

            // The requested slot is then filled with the new data and object.
            itemRefDt[itemNo].use_f = true;
            SetUpdateItemDt(itemNo, dirX, posX, posY, posZ, rectX, rectY, rectW, rectH, rectAtX, rectAtY, rectAtW, rectAtH, heavy_f, itemTypeNo, itemState, itemAtkSide, areaNo, possessorState, possessorNo, possessorKomaNo);

            itemRefDt[itemNo].itemObj = itemObj;
			// The count rises by one here. A relocation also fills one more slot, so the in-use
			// total grows by exactly one either way.
			itemTotalNowNo++;
		} else {
            // Search path: itemNo receives the first free slot. When all 99 are in use, itemNo and
            // itemTotalNowNo are left unchanged.
            for (int i = 0; i < 99; i++) {
                if (itemRefDt[i].use_f == false) {
                    itemNo = i;
                    itemRefDt[i].use_f = true;
                    SetUpdateItemDt(i, dirX, posX, posY, posZ, rectX, rectY, rectW, rectH, rectAtX, rectAtY, rectAtW, rectAtH, heavy_f, itemTypeNo, itemState, itemAtkSide, areaNo, possessorState, possessorNo, possessorKomaNo);
                    
                    itemRefDt[i].itemObj = itemObj;

                    itemTotalNowNo++;
                    break;
                }
			}
		}
	}

	/// <summary>
	/// Frees the slot, resets it through SetItemInitData and lowers the count with a floor of 0, so
	/// a repeated destroy cannot drive it below zero.
	/// </summary>
	public void SetDestroyItemNo (int itemSNo) {
        itemRefDt[itemSNo].use_f = false;
		SetItemInitData(itemSNo);
        itemTotalNowNo--;
		if(itemTotalNowNo < 0) {
			itemTotalNowNo = 0;
		}
	}

	//すべてのパラメータ更新
	public void SetUpdateItemDt(int itemSNo, float dirX, float posX, float posY, float posZ, int rectX, int rectY, int rectW, int rectH, int rectAtX, int rectAtY, int rectAtW, int rectAtH, bool heavy_f, enItemName itemTypeNo, enItemState itemState, enItemAttackSide itemAtkSide, int areaNo, 
		enActMv possessorState, int possessorNo, int possessorKomaNo) {
        itemRefDt[itemSNo].posX = posX;
        itemRefDt[itemSNo].possDirX = dirX;
        itemRefDt[itemSNo].posY = posY;
        itemRefDt[itemSNo].posZ = posZ;
        itemRefDt[itemSNo].rectX = rectX;
        itemRefDt[itemSNo].rectY = rectY;
        itemRefDt[itemSNo].rectW = rectW;
        itemRefDt[itemSNo].rectH = rectH;
        itemRefDt[itemSNo].rectAtX = rectAtX;
        itemRefDt[itemSNo].rectAtY = rectAtY;
        itemRefDt[itemSNo].rectAtW = rectAtW;
        itemRefDt[itemSNo].rectAtH = rectAtH;
        itemRefDt[itemSNo].itemTypeNo = itemTypeNo;
        itemRefDt[itemSNo].itemState = itemState;
        itemRefDt[itemSNo].itemAtkSide = itemAtkSide;
        itemRefDt[itemSNo].areaNo = areaNo;
        itemRefDt[itemSNo].possessorState = possessorState;
        itemRefDt[itemSNo].possessorNo = possessorNo;
        itemRefDt[itemSNo].possessorKomaNo = possessorKomaNo;
        itemRefDt[itemSNo].heavy_f = heavy_f;

        // Size and ratio feed IsPossessableItem's pickup width, size * ratio * 5. The defaults
        // give 32 * 2 * 5 = 320.
        int iSize = 32;
        float	iCaughtWRatio = 2.0f;
        // The flags select the L_ (armor) and X_ (eatable) groups. Those items and smoke grenades
        // get size 64 with ratio 1, which gives the same 320 pickup width.
        if (IsEnemyPossessableItemKind (
        	itemTypeNo,
        	c_carry_f: false, 
        	c_weapon_f: false, 
        	c_grenade_f: false,
        	c_eatable_f: true,
        	c_door_f: false,
        	c_armor_f: true)
        	||
        	itemTypeNo == enItemName.ein_C_Smoke)
        {
        	//スモークグレネードも、引っかかると動けなくなるから。

            iSize = 64;
            iCaughtWRatio = 1.0f;
            if(itemRefDt[itemSNo].itemState == enItemState.eis_Explosion) {
                // An X_Box or X_Container in eis_Explosion grows to 128, a pickup width of 640.
                // The test uses the state just stored; SetUpdateItemPosDt changes state without
                // recomputing the size.
                if(itemRefDt[itemSNo].itemTypeNo == enItemName.ein_X_Box || itemRefDt[itemSNo].itemTypeNo == enItemName.ein_X_Container) { //爆発時の箱のときだけサイズ変更
                    iSize = 128;
                    
                }
            }
        }
        itemRefDt[itemSNo].itemSize = iSize;
        itemRefDt[itemSNo].itemCaughtWRatio = iCaughtWRatio;


	}
	
	//位置情報だけ更新する。　孤立状態のときに使用
	public void SetUpdateItemPosDt(int itemSNo, float possDirX, float posX, float posY, float posZ, enItemState itemState, enItemAttackSide itemAtkSide) {
        // Unlike SetUpdateItemDt, this leaves itemSize, itemCaughtWRatio and the rectangles as
        // they were.
        itemRefDt[itemSNo].possDirX = possDirX;
        itemRefDt[itemSNo].posX = posX;
        itemRefDt[itemSNo].posY = posY;
        itemRefDt[itemSNo].posZ = posZ;
        itemRefDt[itemSNo].itemState = itemState;
        itemRefDt[itemSNo].itemAtkSide = itemAtkSide;
	}

	//このフロアにあるアイテムの数を数えて返す
	public void GetItemTotalAreaNo() {
        // The result goes to itemTotalAreaNo instead of being returned.
        itemTotalAreaNo = 0;

        for (int i = 0; i < 99; i++) {
            if (itemRefDt[i].use_f == true) {
                ItemRefDt t = itemRefDt[i];

                // Item areaNo is compared with GetStgAreaNo() + 1, so item area numbers run one
                // higher than the stage's. Items inside a box (inBoxNo > 0), or in init, vanish,
                // death or isolated-vanish states, are not counted.
                if((stgMng.GetStgAreaNo() + 1) == t.areaNo &&
                   t.inBoxNo <= 0 &&
                   t.itemState != enItemState.eis_Init &&
                   t.itemState != enItemState.eis_Vanish &&
                   t.itemState != enItemState.eis_Death &&
                   t.itemIsoState != enItemIsolateState.eii_Vanish
                  ) {
					itemTotalAreaNo++;
                }
			}
		}
	}

	/// <summary>
	/// Releases every item reservation; the person side, ai_PickUpItemNo, is not reset here.
	/// </summary>
	public void SetInitItemAssignForEnemy(){
        for (int i = 0; i < 99; i++) {
            if (itemRefDt[i].use_f == true) {
                itemRefDt[i].reservedPossessorNo = -1;
            }
        }
	}

	/// <summary>
	/// Drops an enemy's pickup reservation when the reserved item has moved in X or Z from the
	/// recorded spot, left the current area or stopped staying, or when the enemy is in eam_init or
	/// being damaged.
	/// </summary>
	public void SetClearItemAssignForEnemy(int personNo){
        PersonRefDt p = personRefDt[personNo];
        int _itemNo = p.ai_PickUpItemNo;
        int   flAreaNo = stgMng.GetStgAreaNo() + 1;
        if(_itemNo >= 0) {
            ItemRefDt t = itemRefDt[_itemNo];
            if (
                (p.ai_PickUpItemPosX != t.posX) ||
                (p.ai_PickUpItemPosZ != t.posZ) ||
                (t.areaNo != flAreaNo) ||
                (t.itemState != enItemState.eis_Stay) ||
                (t.itemIsoState != enItemIsolateState.eii_Stay) || 
                (p.charState == enActMv.eam_init) ||
                (p.charDamage != enActDm.ead_normal)
                ) {
                // Both sides of the link are cleared together, so item and enemy never point at
                // each other one-sidedly after this.
                itemRefDt[_itemNo].reservedPossessorNo = -1;
                personRefDt[personNo].ai_PickUpItemNo = -1;
            }
        }
    }

    public void GetItemAssignForEnemy(int personNo) {
        PersonRefDt p = personRefDt[personNo];
        // itemCnt comes from GetItemTotalAreaNo, which applies the same filter. The scan stops
        // after that many eligible items, so a stale count can end it early.
        int	itemCnt = itemTotalAreaNo;
        int	flAreaNo = stgMng.GetStgAreaNo() + 1;

        for (int i = 0; i < 99; i++) {
            if (itemRefDt[i].use_f == true) {
                ItemRefDt t = itemRefDt[i];
                if (t.areaNo == flAreaNo) {//プレイヤーと同じエリア番号ならカウント対象
                    if(t.inBoxNo <= 0 &&
                       t.itemState != enItemState.eis_Init &&
                       t.itemState != enItemState.eis_Vanish &&
                       t.itemState != enItemState.eis_Death &&
                       t.itemIsoState != enItemIsolateState.eii_Vanish
                      ) {
                        // An item qualifies if this enemy type can hold it, nobody has reserved
                        // it, and it is on the same fl_Height.
                        if (IsEnemyPossessableItems(p.charTypeNo, t.itemTypeNo) && //取得可能なアイテムなら
                            t.reservedPossessorNo < 0 && //他に予約されていない
                            t.fl_Height == p.fl_Height
                            ) {//範囲エリアにあって、取得していないアイテムなら

                            int	itemGetProb = Random.Range(0, 2);
                            // The value tested is the one from RandomSeedManager, keyed by this
                            // object's name.
                            itemGetProb = SingletonMonoBehaviour<RandomSeedManager>.Instance.getIntValue(0,2,this.gameObject.transform.name);
                            // A value of 1 or more reserves the item and records its X and Z, so
                            // SetClearItemAssignForEnemy can detect movement. A lower value moves
                            // on to the next item, and at most one item is reserved per call.
                            if (itemGetProb >= 1) { //確率であっても範囲内にあるアイテムは座標指定の取りに行く判定をしたい。
                                itemRefDt[i].reservedPossessorNo = personNo;
                                personRefDt[personNo].ai_PickUpItemNo = i;
                                personRefDt[personNo].ai_PickUpItemPosX = itemRefDt[i].posX;
                                personRefDt[personNo].ai_PickUpItemPosZ = itemRefDt[i].posZ;
                                break;
                            }
                        }
                        itemCnt--;
                        if (itemCnt <= 0) {
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets ai_PickUpItemInput_f when a holdable, unowned item lies within 20 units on both X and
    /// Z. Reservations and eis_Stay are not checked here.
    /// </summary>
    public void SetPickUpItemOnPossessableStayItem(int personNo){
        PersonRefDt p = personRefDt[personNo];
        int	itemCnt = itemTotalAreaNo;
        int	flAreaNo = stgMng.GetStgAreaNo() + 1;
        // Only a possessingItemSNo above 0 blocks the scan.
        if (p.possessingItemSNo > 0){//すでにアイテムを持っているなら処理させない
            return;
        }

        for (int i = 0; i < 99; i++) {
            if (itemRefDt[i].use_f == true) {
                ItemRefDt t = itemRefDt[i];
                if (t.areaNo == flAreaNo) {//プレイヤーと同じエリア番号ならカウント対象
                    if(t.inBoxNo <= 0 &&
                       t.itemState != enItemState.eis_Init &&
                       t.itemState != enItemState.eis_Vanish &&
                       t.itemState != enItemState.eis_Death &&
                       t.itemIsoState != enItemIsolateState.eii_Vanish
                      ) {
                        if ( 
                            (Mathf.Abs(p.posZ - t.posZ) < 20) &&
                            (Mathf.Abs(p.posX - t.posX) < 20) &&
                            IsEnemyPossessableItems(p.charTypeNo, t.itemTypeNo) && //取得可能なアイテムなら
                            t.possessorNo < 0 && //誰も取得していない
                            t.fl_Height == p.fl_Height
                            ) {//範囲エリアにあって、取得していないアイテムなら

                            // The first match sets the flag and ends the scan.
                            personRefDt[personNo].ai_PickUpItemInput_f = true;
                            break;
                        }
                        itemCnt--;
                        if (itemCnt <= 0) {
                            break;
                        }
                    }
                }
            }
        }
    }

    //アイテムの参照データを初期化する
    public void SetItemInitData(int itemSNo) {
        // A fresh ItemRefDt replaces the slot. Possessor, reservation and thrower indexes are set
        // to -1, the none value that other methods test with < 0.
        itemRefDt[itemSNo] = new ItemRefDt();
        itemRefDt[itemSNo].possessorNo = -1;
        itemRefDt[itemSNo].reservedPossessorNo = -1;
        itemRefDt[itemSNo].throwerNo = -1;
    }

    //アイテムの種類 c_door_fは該当なし
    public bool IsEnemyPossessableItemKind(enItemName itemTypeNo, bool c_carry_f, bool c_weapon_f, bool c_grenade_f, bool c_eatable_f, bool c_door_f, bool c_armor_f) {
        switch (itemTypeNo) {
        case enItemName.ein_S_Knife:
        case enItemName.ein_S_Boomerang:
        case enItemName.ein_M_Chain:
        case enItemName.ein_M_Bat:
        case enItemName.ein_M_MetalStick:
            return c_weapon_f;
        case enItemName.ein_E_FireBottle:
        case enItemName.ein_E_Dynamite:
        case enItemName.ein_E_Grenade:
            return c_grenade_f;
        case enItemName.ein_H_MetalPillar:
            return c_carry_f;
        case enItemName.ein_L_Box:
        case enItemName.ein_L_Drum:
        case enItemName.ein_L_Rock:
            return c_armor_f;	//持ち上げて運ぶ大きいもの
        case enItemName.ein_X_Container:
        case enItemName.ein_X_Box:
        case enItemName.ein_X_Drum:
        case enItemName.ein_X_Rock:
        case enItemName.ein_X_Wood:
        case enItemName.ein_X_Tire:
            return c_eatable_f;	//置いてある大きいもの
        }
        return false;	//隠しアイテム
    }

    //その敵が拾えるアイテムか 掴みキャラは持ち上げるものだけ、他は手に持つもの
    public bool IsEnemyPossessableItems(enEnemyTypeNo enemyTypeNo, enItemName itemTypeNo) {
        // Types accepted by IsGraspingFrontEnemy get only the door and armor flags, which admits
        // only the L_ group. Others get carry, weapon and grenade. X_ items are never holdable
        // through this call because the eatable flag is false.
        bool big_f = IsGraspingFrontEnemy(enemyTypeNo);
        return IsEnemyPossessableItemKind(itemTypeNo, !big_f, !big_f, !big_f, false, big_f, big_f);
    }

    //範囲内にある拾えるアイテムのうち一番近いもの（無ければ-1）
    public int IsPossessableItem(int personNo, float posX, float areaX, float areaZ, float areaWidth, float areaDepth) {
        int itemNo = -1;
        float nearDist = 0;
        for (int i = 0; i < 99; i++) {
            ItemRefDt t = itemRefDt[i];
            if (t.use_f && t.possessorNo < 0 && t.inBoxNo <= 0 && t.fl_Height == personRefDt[personNo].fl_Height &&
                (t.itemState == enItemState.eis_Stay || t.itemState == enItemState.eis_StayCount)) {
                // The item's X span is caughtW wide and centred on its posX, e.g. 320 wide
                // starting at posX - 160. Its Z span is 20 wide around posZ. Both spans are tested
                // against the search area through CheckRect.
                float caughtW = t.itemSize * t.itemCaughtWRatio * 5f;
                float dist = Mathf.Abs(t.posX - posX);
                if (CheckRect(areaX, areaWidth, t.posX - caughtW / 2f, caughtW) && CheckRect(areaZ, areaDepth, t.posZ - 10f, 20f) &&
                    (itemNo < 0 || dist < nearDist)) {
                    itemNo = i;
                    nearDist = dist;
                }
            }
        }
        return itemNo;
    }

    //アイテムの種類ごとの投げデータ
    public void SetItemTypeExternalDt(enItemName itemTypeNo, int boundTs, int posInitY, float spdX, float spdY, float grvY, float decelX) {
        // Writes go through the local e, which relies on ItemTypeExtDt being a reference type;
        // throwDt_f marks the entry as filled.
        ItemTypeExtDt e = itemTypeExtDt[(int)itemTypeNo];
        e.throwDt_f = true;
        e.throwBoundTs = boundTs;
        e.throwPosInitY = posInitY;
        e.throwSpdX = spdX;
        e.throwSpdY = spdY;
        e.throwGrvY = grvY;
        e.throwDecelX = decelX;
    }

    public void GetItemTypeExternalDt(enItemName itemTypeNo, ref int boundTs, ref int posInitY, ref float spdX, ref float spdY, ref float grvY, ref float decelX) {
        ItemTypeExtDt e = itemTypeExtDt[(int)itemTypeNo];
        // An entry that was never filled leaves the ref arguments as the caller passed them, so
        // callers supply the defaults.
        if (e.throwDt_f) {
            boundTs = e.throwBoundTs;
            posInitY = e.throwPosInitY;
            spdX = e.throwSpdX;
            spdY = e.throwSpdY;
            grvY = e.throwGrvY;
            decelX = e.throwDecelX;
        }
    }

    //投げたアイテムの挙動と投げた人
    public void SetThrowingItemDt(int itemSNo, int boundTs, int posInitY, float spdX, float spdY, float grvY, float decelX, int throwerNo) {
        // Setting throwerNo to 0 or more makes the item eligible for IsHitThrowingItems; the -1
        // from SetItemInitData keeps it out. Writes go through t, as with ItemTypeExtDt.
        ItemRefDt t = itemRefDt[itemSNo];
        t.throwingBoundTs = boundTs;
        t.throwingPosInitY = posInitY;
        t.throwingSpdX = spdX;
        t.throwingSpdY = spdY;
        t.throwingGrvY = grvY;
        t.throwingDclX = decelX;
        t.throwerNo = throwerNo;
    }

    //着地で壊れるもの
    public bool IsBreakableItem(enItemName itemTypeNo) {
        return itemTypeNo == enItemName.ein_X_Container || itemTypeNo == enItemName.ein_X_Box || itemTypeNo == enItemName.ein_X_Rock;
    }

    //着地してから時間で爆発するもの
    public bool IsExplosiveItem(enItemName itemTypeNo) {
        return itemTypeNo == enItemName.ein_E_FireBottle || itemTypeNo == enItemName.ein_E_Dynamite || itemTypeNo == enItemName.ein_E_Grenade;
    }

    //爆発までの時間と点滅開始の時間
    public void SetItemBombTimeDt(int itemSNo, int expTimeAdd, int twkTimeAdd) {
        // Grenade properties are the fallback for any type other than fire bottle and dynamite.
        // Each time is the type's base plus the extra given, e.g. base 60 plus 30 gives 90.
        ItemBombProp pr = itemBombGrenadePr;
        if (itemRefDt[itemSNo].itemTypeNo == enItemName.ein_E_FireBottle) {
            pr = itemBombFireBottlePr;
        } else if (itemRefDt[itemSNo].itemTypeNo == enItemName.ein_E_Dynamite) {
            pr = itemBombDynamitePr;
        }
        itemRefDt[itemSNo].bombExplosionTime_dc = pr.bombExpTmAdd + expTimeAdd;
        itemRefDt[itemSNo].bombTwinkleTime = pr.bombTwkTmAdd + twkTimeAdd;
    }

    //投げられて飛んでいるもの、爆発しているものが食らい矩形(2つ)に当たったか 相手側の投げたものだけ当たる
    public bool IsHitThrowingItems(int personNo, float posX, float posY, float posZ,
                                   float dm1X, float dm1Y, float dm1W, float dm1H, float dm2X, float dm2Y, float dm2W, float dm2H,
                                   ref bool smoke_f, ref int itemNo, ref int throwerNo) {
        // Returns the first item in slot order whose attack rectangle hits either damage
        // rectangle, reporting its smoke flag, slot and thrower.
        bool enemy_f = personRefDt[personNo].personTypeNo == enPersonTypeNo.ept_Enm;
        for (int i = 0; i < 99; i++) {
            ItemRefDt t = itemRefDt[i];
            // Skips unused slots, items without a thrower, the target's own throws, items stopped
            // after a hit (eii_Etc1), and anything that is neither flying (eis_Move) nor exploding
            // (eis_Explosion).
            if (!t.use_f || t.throwerNo < 0 || t.throwerNo == personNo || t.itemIsoState == enItemIsolateState.eii_Etc1 ||	//当たって止まったものは消えるまで当たらない
                (t.itemState != enItemState.eis_Move && t.itemState != enItemState.eis_Explosion)) {
                continue;
            }
            // An item is hostile when exactly one of thrower and target is an enemy. In egm_2PHit
            // a player is also hit by the other player's throws; own throws were already excluded.
            bool foe_f = (personRefDt[t.throwerNo].personTypeNo == enPersonTypeNo.ept_Enm) != enemy_f;
            if (kDt.GetGameMode() == enGameMode.egm_2PHit && !enemy_f && personRefDt[t.throwerNo].personTypeNo != enPersonTypeNo.ept_Enm) {
                foe_f = true;
            }
            // The item's attack rectangle is scaled by 5 and mirrored with possDirX as for
            // characters; the damage rectangles passed in are used as given.
            float atX = t.posX + t.rectAtX * 5f;
            if (t.possDirX < 0) {
                atX = t.posX - (t.rectAtW + t.rectAtX) * 5f;
            }
            float atY = t.posY + t.rectAtY * 5f;
            float atW = t.rectAtW * 5f;
            float atH = t.rectAtH * 5f;
            bool smk_f = t.itemTypeNo == enItemName.ein_C_Smoke;
            if (foe_f && atW != 0 && atH != 0 &&
                ((dm1W != 0 && dm1H != 0 && CheckRects(atX, atY, t.posZ, atW, atH, dm1X, dm1Y, posZ, dm1W, dm1H, smk_f)) ||
                 (dm2W != 0 && dm2H != 0 && CheckRects(atX, atY, t.posZ, atW, atH, dm2X, dm2Y, posZ, dm2W, dm2H, smk_f)))) {
                // Only a flying item is flagged as having hit; an exploding item is not flagged.
                if (t.itemState == enItemState.eis_Move) {
                    t.throwHitting_f = true;
                }
                smoke_f = smk_f;
                itemNo = i;
                throwerNo = t.throwerNo;
                return true;
            }
        }
        return false;
    }

    //箱の中身　乱数(0-9)からグループ番号
    public int GetBoxGroupNo(enIncludeBoxNo boxTypeNo, int rndNo) {
        // rndNo picks a group for the box type; there is no range check on either index.
        return soEnmBoxDt.boxGroupNo[(int)boxTypeNo, rndNo];
    }

    //箱の中身　グループのslotNo(0-7)番目 敵(種類と強さ)かアイテム番号
    public void GetBoxDt(enIncludeBoxNo boxTypeNo, int groupNo, int slotNo, ref enEnemyTypeNo enemyTypeNo, ref enEnmLv enemyLv, ref int itemNo) {
        // Each slot holds three values selected by enIncludeBoxProp: enemy type, enemy level and
        // item number. All three are read on every call.
        enemyTypeNo = (enEnemyTypeNo)soEnmBoxDt.boxDt[(int)boxTypeNo, groupNo, slotNo, (int)enIncludeBoxProp.ibp_enmType];
        enemyLv = (enEnmLv)soEnmBoxDt.boxDt[(int)boxTypeNo, groupNo, slotNo, (int)enIncludeBoxProp.ibp_enmLv];
        itemNo = soEnmBoxDt.boxDt[(int)boxTypeNo, groupNo, slotNo, (int)enIncludeBoxProp.ibp_itemNo];
    }
}
