/*
 * Runs the per-frame sprite animation of one enemy in a fighting stage and links each animation
 * cell to the hit and sound systems. SetAnimeDt advances the frame counter and cell index in
 * animePr. It swaps in the sprite for the current movement or damage state and registers the
 * cell's attack and damage rectangles with refObj. When a motion runs past its last cell,
 * SetAnimeEndNextState chooses the next state. The per-enemy-type timing tables (animePr, animeLp)
 * come from an AnimeDt_Enemy component picked by enemy type, while the sprite arrays and animMax
 * come from this class. CheckHitDamageFromAttack and SetForceDmMotion tie the enemy's damage state
 * to the two players' attack rectangles and to whoever is grasping it, and OnGUI draws debug boxes
 * for the rectangles.
 */
using UnityEngine;

public partial class Base01Enemy : MonoBehaviour
{
    /* 構造体 */
    private void InitSerialRevDt()
    {
        // Resets all three history slots to target ID -1, direction -1 and priority etp_3rd. After
        // a reset, at least three SetSerialRevDt calls are needed before the A-B-A check can match
        // again, assuming real target IDs are never -1.
        for (int i=0; i<3; i++){
            revDirDt[i] = new SerialReverseDt();
            revDirDt[i].tgID = -1;
            revDirDt[i].dir = -1;
            revDirDt[i].tgPrior = Konst._K.enTargetPriority.etp_3rd;
        }
    }
    //PARA:tgID      ：傾向解析でのターゲットID
    //PARA:refObj.personRefDt[personNo].dir：傾向解析後の振り向き変数
    private void SetSerialRevDt(int tgID, ref float dir)
    {
        // While a hold countdown is running, the caller's direction is replaced by the direction
        // stored in slot 0. The countdown drops only on calls where refObj.updateTime_f is set, so
        // it counts updated ticks, not calls.
        if (setSameTgTime_dc > 0) {
            //かつ 時間の切り替わりがあった場合にダウンカウント
            if (refObj.updateTime_f) {
                setSameTgTime_dc--;
            }
            // dir is a ref parameter, so this overwrites the caller's freshly analysed direction
            // with the held one on every call during the hold.
            dir = revDirDt[0].dir;
            if (setSameTgTime_dc == 0) { 
                // Clearing the history when the hold ends means the next alternation has to be
                // rebuilt from three new samples. For example, after the reset the slots go
                // (-1,-1,A), then (-1,A,B), then (A,B,C), and only that third state can trigger.
                InitSerialRevDt(); 
            }
        } else {
            //値をシェルスワップにする
            revDirDt[2].tgID        = revDirDt[1].tgID;
            revDirDt[2].tgPrior     = revDirDt[1].tgPrior;
            revDirDt[2].dir         = revDirDt[1].dir;
            revDirDt[1].tgID        = revDirDt[0].tgID;
            revDirDt[1].tgPrior     = revDirDt[0].tgPrior;
            revDirDt[1].dir         = revDirDt[0].dir;
            // Before this point, slot 1 was shifted into slot 2 and slot 0 into slot 1, so the
            // oldest sample is dropped. Slot 0's target ID comes from the person record, but its
            // priority is indexed by the tgID parameter.
            revDirDt[0].tgID        = refObj.personRefDt[personNo].tgID;
            revDirDt[0].tgPrior     = refObj.personRefDt[personNo].tgPrior[tgID];
            revDirDt[0].dir         = dir;

            // Detects an A-B-A alternation: the newest sample must equal the one from two calls
            // ago and differ from the middle one in all three fields. For example, targets 2,5,2
            // with priorities and directions also alternating start a hold of setSameTgTime ticks
            // on the newest direction. If only the direction alternates while the priority stays
            // the same, nothing is held.
            if ((revDirDt[0].tgID == revDirDt[2].tgID && revDirDt[0].tgID != revDirDt[1].tgID) &&
                (revDirDt[0].tgPrior == revDirDt[2].tgPrior && revDirDt[0].tgPrior != revDirDt[1].tgPrior) &&
                (revDirDt[0].dir == revDirDt[2].dir && revDirDt[0].dir != revDirDt[1].dir)
            ) {
                //カウントがなければセットする
                setSameTgTime_dc = setSameTgTime;
            }
        }
    }

    private void FixedUpdate()
    {
    }
    /* 関数 */
    //説明：アクター情報
    private void OnGUI(){
        //シーン中に書かれていない表示周りの処理を書く
        if (refObj.IsDebug(debug_f)) {
            // Debug overlay, drawn only when refObj.IsDebug(debug_f) is true. The first attack
            // rectangle is drawn in magenta. The first damage rectangle is tinted by this person's
            // tgPrior[0], or white when stamina display is on.
            GUI.color = Color.magenta;
            SetRectDispData(rectAt1.x, rectAt1.y, rectAt1.width, rectAt1.height);
            // Colours the damage box by target priority slot 0: red for etp_1st, yellow for
            // etp_2nd, and blue otherwise.
            GUI.color = SetColorDtFromTgRank(refObj.personRefDt[personNo].tgPrior[0]);

            if (kDt.staminaDisp_f) {
                GUI.color = Color.white;
            }
            // Passing staminaDisp_f makes the box show this person's stamina number instead of a
            // blank space.
            SetRectDispData(rectDm1.x, rectDm1.y, rectDm1.width, rectDm1.height, kDt.staminaDisp_f);
        }
    }
    private bool IsArealMotion()
    {
        // Returns true only when the enemy is above its floor height, not on a ladder, and not in
        // any damage state. For example, posNow.y 3 over floorHeight 0 while walking gives true,
        // and the same position during ead_dam1_f gives false.
        bool bolRet = false;
        if (floorHeight < posNow.y
            && stateEnmActMv != Konst._K.enActMv.eam_ladder
            && stateEnmActDm == Konst._K.enActDm.ead_normal
            ){
            //アレアル動作フラグオン
            bolRet = true;
        }
        return bolRet;
    }

    //説明：色切り替え
    private Color SetColorDtFromTgRank(Konst._K.enTargetPriority _tp)
    {
        Color retColor = Color.black;
        switch (_tp)
        {
            case Konst._K.enTargetPriority.etp_1st:
                retColor = Color.red;
                break;
            case Konst._K.enTargetPriority.etp_2nd:
                retColor = Color.yellow;
                break;
            case Konst._K.enTargetPriority.etp_3rd:
            // etp_3rd and any value outside the two listed priorities both draw blue.
            default:
                retColor = Color.blue;
                break;
        }

        return retColor;
    }

    //説明：rect系表示
    private void SetRectDispData(float posX, float posY, float width, float height, bool stamina_f = false)
    {
        // The ratios scale sizes from a 1920x1080 reference. The float cast avoids integer
        // division. For example, on a 960x540 screen, w and h are 0.5, so a 100x40 rectangle is
        // drawn 50x20, whereas an integer 960/1920 would have given 0.
        float w = Screen.width / (float)1920;
        float h = Screen.height / (float)1080;

        //座標変換 SceneからScreenへ初期化
        Vector3 sPos = Camera.main.WorldToScreenPoint(new Vector3(posX, posY, 0));

        //座標を左下0,0から左上0,0に変換
        float initPosY = Screen.height - sPos.y - height * h;

        //0以下なら表示しないため
        if (0 < width)
        {
            // Zero or negative widths draw nothing, so empty rectangle slots stay invisible. A
            // single space is shown when stamina is not requested.
            string AttackOrStamina = " ";
            if (stamina_f)
            {
                AttackOrStamina = refObj.personRefDt[personNo].stamina.ToString();
            }
            // Screen y from WorldToScreenPoint counts up from the bottom, but GUI rectangles count
            // down from the top, hence initPosY computed above. For example, height 1080,
            // projected y 300, box height 40 and h 1 give a top edge of 740, so the box's lower
            // edge sits on the projected point. Only the size is scaled; the position is not.
            GUI.TextField(new Rect(sPos.x, initPosY, width * w, height * h), AttackOrStamina);
        }
    }

    private bool IsGraspedNoMoveState(Konst._K.enActDm checkDm)
    {
        // True for exactly eight grasp-related damage states. ead_grpDmE, ead_grpDmF, ead_grpFlyA
        // and ead_grpFlyB are not among them and return false. CheckHitDamageFromAttack uses this
        // result to ignore the grasping player's attacks.
        bool ret = false;

        //ダメージモーションの時
        if (checkDm == Konst._K.enActDm.ead_grasp ||                        //つかみ攻撃の掴む瞬間リソース
            checkDm == Konst._K.enActDm.ead_grpDmA ||                       //(構え中)Aをガードしたとき
            checkDm == Konst._K.enActDm.ead_grpDmB ||                       //(構え中)Bをガードしたとき
            checkDm == Konst._K.enActDm.ead_grpDmC ||                       //(構え中)Cをガードしたとき
            checkDm == Konst._K.enActDm.ead_grpDmD ||                       //(構え中)Dをガードしたとき
            checkDm == Konst._K.enActDm.ead_grpUKick ||                     //残存していたUKickリソース
            checkDm == Konst._K.enActDm.ead_grpThrow ||                     //(構え中)投げられたとき
            checkDm == Konst._K.enActDm.ead_graspPr                         //(構え中)プレーヤーにつかまれた時のリソース
            ){
                ret = true;
        }
        return ret;
    }






    //説明：転送ルーチン
    private void SetNewAnimeMvDmDt(
        Konst._K.enEnemyTypeNo _enemyTypeNo,
        Konst._K.enActMv enActMv, Konst._K.enActDm enActDm,
        ref int[,] animePr, ref int animeLp
    ){
        // Any damage state other than ead_normal loads the damage table; otherwise the movement
        // table is loaded. Only animePr and animeLp are filled here: no sprite, animMax or ins
        // state is touched.
        if (enActDm == Konst._K.enActDm.ead_normal) {
            SetNewAnmMvDtForEnemy(_enemyTypeNo, enActMv, ref animePr, ref animeLp);
        } else {
            SetNewAnmDmDtForEnemy(_enemyTypeNo, enActDm, ref animePr, ref animeLp);
        }
    }

    //説明：NewActMvDt
    private void NewAnimeMvDt(
        Konst._K.enActMv enActMv,
        ref int[,] animePr, ref int animeLp, ref int animMax
    ){
        // Loads the movement table, and SetNewAnmMvDt records it as insActMv. Then the sprite
        // array length is written into the animMax argument, and refObj clears this person's
        // hit-action flags. The sprite lookup uses the current animIndex, so that index must fit
        // the new motion's sprite array or an IndexOutOfRangeException is thrown.
        SetNewAnmMvDt(enemyTypeNo, enActMv, ref animePr, ref animeLp);
        Sprite sprite = SetSpriteEnemysMv(enActMv, animIndex, ref animMax);
        refObj.SetClearHitActionFlags(personNo);
    }

    //説明：アイドルアニメーションがセットされる
    private void SetNewAnmMvDt(
         Konst._K.enEnemyTypeNo _enemyTypeNo,
         Konst._K.enActMv enActMv, 
         ref int[,] animePr, ref int animeLp
    ){
         // Here animMax is the class field, not a parameter. It is zeroed and then filled with the
         // length of the sprite array for enActMv.
         animMax = 0;
        //時間差の転送
        Sprite sprite = SetSpriteEnemysMv(enActMv, animIndex, ref animMax);
        SetNewAnmMvDtForEnemy(_enemyTypeNo, enActMv, ref animePr, ref animeLp);
        // Records which movement's table is now in animePr.
        insActMv = enActMv;
    }

    //説明：敵モーション転送
    private void SetNewAnmMvDtForEnemy(
         Konst._K.enEnemyTypeNo _enemyTypeNo,
         Konst._K.enActMv enActMv,
         ref int[,] animePr, ref int animeLp
    ){
        // Each enemy type pulls its timing table from its own component on the same GameObject.
        // GetComponent is called on each use, and a missing component gives a null reference. The
        // order does not follow the component numbers: eet_Abo uses the 05 component, and eet_Lin
        // and eet_LinM use 03 and 04. Types without a case leave animePr and animeLp unchanged.
        switch (_enemyTypeNo)
        {
            case Konst._K.enEnemyTypeNo.eet_Wil:
                GetComponent<AnimeDt_Enemy01Wil>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Row:
                GetComponent<AnimeDt_Enemy02Row>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Abo:
                GetComponent<AnimeDt_Enemy05Abo>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Lin:
                GetComponent<AnimeDt_Enemy03Ldn>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_LinM:
                GetComponent<AnimeDt_Enemy04Ldm>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Jef:
                GetComponent<AnimeDt_Enemy06Jff>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Bru:
                GetComponent<AnimeDt_Enemy07Brn>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Chi:
                GetComponent<AnimeDt_Enemy08Chn>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Mas:
                GetComponent<AnimeDt_Enemy09Msn>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Cod:
                GetComponent<AnimeDt_Enemy10Cdy>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Jak:
                GetComponent<AnimeDt_Enemy11Jak>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Cas:
                GetComponent<AnimeDt_Enemy12Csy>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Sha:
                GetComponent<AnimeDt_Enemy13Snn>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ash:
                GetComponent<AnimeDt_Enemy14Asd>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Yam:
                GetComponent<AnimeDt_Enemy15Ymz>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Soe:
                GetComponent<AnimeDt_Enemy16Sen>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ayu:
                GetComponent<AnimeDt_Enemy17Aym>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Kod:
                GetComponent<AnimeDt_Enemy18Kdn>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex01:
                GetComponent<AnimeDt_Enemy19Ex01>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex02:
                GetComponent<AnimeDt_Enemy20Ex02>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex03:
                GetComponent<AnimeDt_Enemy21Ex03>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex04:
                GetComponent<AnimeDt_Enemy22Ex04>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex05:
                GetComponent<AnimeDt_Enemy23Ex05>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex06:
                GetComponent<AnimeDt_Enemy24Ex06>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex07:
                GetComponent<AnimeDt_Enemy25Ex07>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex08:
                GetComponent<AnimeDt_Enemy26Ex08>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex09:
                GetComponent<AnimeDt_Enemy27Ex09>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex10:
                GetComponent<AnimeDt_Enemy28Ex10>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex11:
                GetComponent<AnimeDt_Enemy29Ex11>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex12:
                GetComponent<AnimeDt_Enemy30Ex12>().NewAnimeMvDt(enActMv, ref animePr, ref animeLp);
                break;
            default:break;
        }
    }

    /// <summary>
    /// //説明：アイドル時のトルソーを変更する
    /// </summary>
    public Sprite SetSpriteEnemysMv(
        Konst._K.enActMv stateActMv,
        int animIndex,
        ref int aniMax
    ){
        // The animIndex parameter shadows the field of the same name. The returned sprite is the
        // element at that index, and aniMax receives the array length so callers know where the
        // motion wraps.
        Sprite sprite;
        switch (stateActMv)
        {
            case Konst._K.enActMv.eam_normal:
                sprite = idle[animIndex];
                aniMax = idle.Length;
                break;
            case Konst._K.enActMv.eam_walk:
                sprite = run[animIndex];
                aniMax = run.Length;
                break;
            case Konst._K.enActMv.eam_jump:
                sprite = jump[animIndex];
                aniMax = jump.Length;
                break;
            case Konst._K.enActMv.eam_crouch:
                sprite = crouch[animIndex];
                aniMax = crouch.Length;
                break;
            case Konst._K.enActMv.eam_punchA:
                sprite = punchA[animIndex];
                aniMax = punchA.Length;
                break;
            case Konst._K.enActMv.eam_punchB:
                sprite = punchB[animIndex];
                aniMax = punchB.Length;
                break;
            case Konst._K.enActMv.eam_kick:
                sprite = kick[animIndex];
                aniMax = kick.Length;
                break;
            case Konst._K.enActMv.eam_ladder:
                sprite = ladder[animIndex];
                aniMax = ladder.Length;
                break;
            case Konst._K.enActMv.eam_jkick:
                sprite = jkick[animIndex];
                aniMax = jkick.Length;
                break;
            case Konst._K.enActMv.eam_headbutt:
                sprite = headbutt[animIndex];
                aniMax = headbutt.Length;
                break;
            case Konst._K.enActMv.eam_elbow:
                sprite = elbow[animIndex];
                aniMax = elbow.Length;
                break;
            case Konst._K.enActMv.eam_sobut:
                sprite = sobut[animIndex];
                aniMax = sobut.Length;
                break;
            case Konst._K.enActMv.eam_grpAtkA:
                sprite = grpAtkA[animIndex];
                aniMax = grpAtkA.Length;
                break;
            case Konst._K.enActMv.eam_grpThrow:
                sprite = grpThrow[animIndex];
                aniMax = grpThrow.Length;
                break;
            case Konst._K.enActMv.eam_grpAtkB:
                sprite = grpAtkB[animIndex];
                aniMax = grpAtkB.Length;
                break;
            case Konst._K.enActMv.eam_grpUKick:
                sprite = grpUKick[animIndex];
                aniMax = grpUKick.Length;
                break;
            case Konst._K.enActMv.eam_grasp:
                sprite = grasp[animIndex];
                aniMax = grasp.Length;
                break;
            case Konst._K.enActMv.eam_itmDefV:
                sprite = itmDefV[animIndex];
                aniMax = itmDefV.Length;
                break;
            case Konst._K.enActMv.eam_itmDefH:
                sprite = itmDefH[animIndex];
                aniMax = itmDefH.Length;
                break;
            case Konst._K.enActMv.eam_itmDefL:
                sprite = itmDefL[animIndex];
                aniMax = itmDefL.Length;
                break;
            case Konst._K.enActMv.eam_carryNormal:
                sprite = carryNormal[animIndex];
                aniMax = carryNormal.Length;
                break;
            case Konst._K.enActMv.eam_carryWalk:
                sprite = carryWalk[animIndex];
                aniMax = carryWalk.Length;
                break;
            case Konst._K.enActMv.eam_tensatu:
                sprite = tensatu[animIndex];
                aniMax = tensatu.Length;
                break;
            case Konst._K.enActMv.eam_ryubi:
                sprite = ryubi[animIndex];
                aniMax = ryubi.Length;
                break;
            case Konst._K.enActMv.eam_bakuma:
                sprite = bakuma[animIndex];
                aniMax = bakuma.Length;
                break;
            case Konst._K.enActMv.eam_finA:
                sprite = finA[animIndex];
                aniMax = finA.Length;
                break;
            case Konst._K.enActMv.eam_finB:
                sprite = finB[animIndex];
                aniMax = finB.Length;
                break;                     
            // Movements with no case of their own, such as eam_spinhead, eam_graspPr, eam_finSp1
            // and eam_finSp2, show the idle sprites and use idle's length as their cell count.
            default:
                sprite = idle[animIndex];
                aniMax = idle.Length;
                break;
        }
        return sprite;
    }

    //説明；DmDt
    private void NewAnimeDmDt(
        Konst._K.enActDm enActDm,
        ref int[,] animePr, ref int animeLp, ref int animMax
    ){
        // The damage-side counterpart of NewAnimeMvDt. It loads the table and records insActDm,
        // takes the sprite count into animMax, and then clears the hit-action flags. The current
        // animIndex must fit the damage sprite array.
        SetNewAnmDmDt(enemyTypeNo, enActDm, ref animePr, ref animeLp);
        Sprite sprite = SetSpriteEnemysDm(enActDm, animIndex, ref animMax);
        refObj.SetClearHitActionFlags(personNo);
    }

    //説明：ダメージアニメーションがセットされる
    private void SetNewAnmDmDt(
        Konst._K.enEnemyTypeNo _enemyTypeNo,
        Konst._K.enActDm enActDm,
        ref int[,] animePr, ref int animeLp
    ){
        // Zeroes the animMax field before the damage sprite lookup refills it.
        animMax = 0;
        //時間差の転送
        Sprite sprite = SetSpriteEnemysDm(enActDm, animIndex, ref animMax);
        SetNewAnmDmDtForEnemy(_enemyTypeNo, enActDm, ref animePr, ref animeLp);
        // insActDm is what SetAnimeDt compares stateEnmActDm against to notice a damage state
        // whose table was never loaded.
        insActDm = enActDm;
    }

    //説明：敵モーション転送
    private void SetNewAnmDmDtForEnemy(
        Konst._K.enEnemyTypeNo _enemyTypeNo,
        Konst._K.enActDm enActDm,
         ref int[,] animePr, ref int animeLp
    ){
        // Uses the same enemy-type-to-component mapping as the movement dispatch, but calls each
        // component's damage-table method. Unlisted types leave the tables as they were.
        switch (_enemyTypeNo)
        { //ここで転送のみしている↓
            case Konst._K.enEnemyTypeNo.eet_Wil:
                GetComponent<AnimeDt_Enemy01Wil>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Row:
                GetComponent<AnimeDt_Enemy02Row>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Abo:
                GetComponent<AnimeDt_Enemy05Abo>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Lin:
                GetComponent<AnimeDt_Enemy03Ldn>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_LinM:
                GetComponent<AnimeDt_Enemy04Ldm>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Jef:
                GetComponent<AnimeDt_Enemy06Jff>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Bru:
                GetComponent<AnimeDt_Enemy07Brn>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Chi:
                GetComponent<AnimeDt_Enemy08Chn>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Mas:
                GetComponent<AnimeDt_Enemy09Msn>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Cod:
                GetComponent<AnimeDt_Enemy10Cdy>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Jak:
                GetComponent<AnimeDt_Enemy11Jak>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Cas:
                GetComponent<AnimeDt_Enemy12Csy>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Sha:
                GetComponent<AnimeDt_Enemy13Snn>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ash:
                GetComponent<AnimeDt_Enemy14Asd>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Yam:
                GetComponent<AnimeDt_Enemy15Ymz>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Soe:
                GetComponent<AnimeDt_Enemy16Sen>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ayu:
                GetComponent<AnimeDt_Enemy17Aym>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Kod:
                GetComponent<AnimeDt_Enemy18Kdn>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex01:
                GetComponent<AnimeDt_Enemy19Ex01>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex02:
                GetComponent<AnimeDt_Enemy20Ex02>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex03:
                GetComponent<AnimeDt_Enemy21Ex03>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex04:
                GetComponent<AnimeDt_Enemy22Ex04>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex05:
                GetComponent<AnimeDt_Enemy23Ex05>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex06:
                GetComponent<AnimeDt_Enemy24Ex06>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex07:
                GetComponent<AnimeDt_Enemy25Ex07>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex08:
                GetComponent<AnimeDt_Enemy26Ex08>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex09:
                GetComponent<AnimeDt_Enemy27Ex09>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex10:
                GetComponent<AnimeDt_Enemy28Ex10>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex11:
                GetComponent<AnimeDt_Enemy29Ex11>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex12:
                GetComponent<AnimeDt_Enemy30Ex12>().NewAnimeDmDt(enActDm, ref animePr, ref animeLp);
                break;
            default: break;
        }
    }


    //説明：ダメージ時のトルソーを変更する
    public Sprite SetSpriteEnemysDm(
        Konst._K.enActDm stateActDm, int animIndex, ref int aniMax
    ){
        // ead_grasp shares the grasp array used by the eam_grasp movement. ead_normal and the
        // other unlisted damage states fall back to idle.
        Sprite sprite;
        switch (stateActDm)
        {

            case Konst._K.enActDm.ead_dam1_f:
                sprite = hitBackA[animIndex];
                aniMax = hitBackA.Length;
                break;
            case Konst._K.enActDm.ead_dam2_f:
                sprite = hitBackB[animIndex];
                aniMax = hitBackB.Length;
                break;
            case Konst._K.enActDm.ead_groggy:
                sprite = groggy[animIndex];
                aniMax = groggy.Length;
                break;
            case Konst._K.enActDm.ead_fly1_f:
                sprite = flyF[animIndex];
                aniMax = flyF.Length;
                break;
            case Konst._K.enActDm.ead_fly1_b:
                sprite = flyB[animIndex];
                aniMax = flyB.Length;
                break;
            case Konst._K.enActDm.ead_down:
                sprite = down[animIndex];
                aniMax = down.Length;
                break;
            case Konst._K.enActDm.ead_awake:
                sprite = awake[animIndex];
                aniMax = awake.Length;
                break;
            case Konst._K.enActDm.ead_death:
                sprite = dead[animIndex];
                aniMax = dead.Length;
                break;
            case Konst._K.enActDm.ead_off:
                sprite = off[animIndex];
                aniMax = off.Length;
                break;
            case Konst._K.enActDm.ead_downB:
                sprite = downB[animIndex];
                aniMax = downB.Length;
                break;
            case Konst._K.enActDm.ead_grasp:
                sprite = grasp[animIndex];
                aniMax = grasp.Length;
                break;
            case Konst._K.enActDm.ead_grpDmA:
                sprite = grpedDmA[animIndex];
                aniMax = grpedDmA.Length;
                break;
            case Konst._K.enActDm.ead_grpDmB:
                sprite = grpedDmB[animIndex];
                aniMax = grpedDmB.Length;
                break;
            case Konst._K.enActDm.ead_grpUKick:
                sprite = grpedUKick[animIndex];
                aniMax = grpedUKick.Length;
                break;
            case Konst._K.enActDm.ead_grpThrow:
                sprite = grpedThrow[animIndex];
                aniMax = grpedThrow.Length;
                break;
            case Konst._K.enActDm.ead_grpFlyA:
                sprite = grpedFlyA[animIndex];
                aniMax = grpedFlyA.Length;
                break;
            case Konst._K.enActDm.ead_grpFlyB:
                sprite = grpedFlyB[animIndex];
                aniMax = grpedFlyB.Length;
                break;
            case Konst._K.enActDm.ead_graspPr:
                sprite = graspedPr[animIndex];
                aniMax = graspedPr.Length;
                break;
            case Konst._K.enActDm.ead_grpDmC:
                sprite = grpedDmC[animIndex];
                aniMax = grpedDmC.Length;
                break;
            case Konst._K.enActDm.ead_grpDmD:
                sprite = grpedDmD[animIndex];
                aniMax = grpedDmD.Length;
                break;
            case Konst._K.enActDm.ead_grpDmE:
                sprite = grpedDmE[animIndex];
                aniMax = grpedDmE.Length;
                break;
            case Konst._K.enActDm.ead_grpDmF:
                sprite = grpedDmF[animIndex];
                aniMax = grpedDmF.Length;
                break;
            default:
                sprite = idle[animIndex];
                aniMax = idle.Length;
                break;
        }
        return sprite;
    }

    //説明：アニメのコマ送り、終わった時の次の状態、スプライト・矩形・効果音の設定
    private void SetAnimeDt(float joyMz)
    {
        //はしごは上り下りしている時だけコマ送り
        if (stateEnmActMv != Konst._K.enActMv.eam_ladder || joyMz != 0f) {
            // The frame counter moves only on updated ticks. On a ladder it also needs a non-zero
            // joyMz, so the climbing animation freezes while the enemy holds still.
            if (refObj.updateTime_f) {
                animeFr_c++;
            }
        }
        //読まずに変わったダメージ状態は最初のコマから
        if (stateEnmActDm != Konst._K.enActDm.ead_normal && stateEnmActDm != insActDm) {
            // A damage state set elsewhere without loading its table is caught here. The motion
            // restarts at cell 0, and NewAnimeDmDt loads the table and sets insActDm to match, so
            // this block runs once per new damage state. A return to ead_normal is not handled
            // here.
            animIndex = 0;
            animeFr_c = 0;
            NewAnimeDmDt(stateEnmActDm, ref animePr, ref animeLp, ref animMax);
        }

        //ブルーノの掴みパンチ回数と短縮フレーム
        int brunoffTimes = 0;
        // Bruno's grasp-punch values are fetched only while Bruno is in eam_grpAtkA. Otherwise all
        // three stay 0, so no frames are cut and brunoffTimes is 0.
        int brunoffDecFr = 0;
        int brunoffPow = 0;
        if (enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Bru && stateEnmActMv == Konst._K.enActMv.eam_grpAtkA) {
            refObj.GetBrunoffThrowDt(enmLv, ref brunoffTimes, ref brunoffPow, ref brunoffPow, ref brunoffDecFr);
        }
        //のけぞり延長、攻撃矩形が出た後のフレーム（Start時は登録前）
        RefereeObj.PersonRefDt myDt = null;
        int flap_c = 0;
        // A negative personNo means this enemy is not registered with refObj yet. myDt then stays
        // null, which skips attack flags, end-of-motion handling, rectangle registration and
        // sound.
        if (personNo >= 0) {
            myDt = refObj.personRefDt[personNo];
            // flap_c is extra hit-back frames from refObj, added to the current cell's length
            // below.
            flap_c = refObj.GetHitBackDamageTime(stateEnmActDm, animIndex, myDt.a_charNo, myDt.a_charState);
            // The counter is zeroed whenever the flag is off, and counts updated ticks while it is
            // on.
            if (!myDt.atkRectAfter_f) {
                myDt.atkRectAfter_c = 0;
            } else if (refObj.updateTime_f) {
                myDt.atkRectAfter_c++;
            }
        }

        // Column 0 of animePr is the cell's frame length. For example, length 6, Bruno cut 2 and
        // hit-back 0 give komaFr 4.
        int komaFr = animePr[animIndex, 0] - brunoffDecFr + flap_c;
        // A cell counts as attacking when column 5 or column 9 is positive, one from each
        // attack-rectangle group (3-6 and 7-10).
        bool atkRect_f = (animePr[animIndex, 5] > 0 || animePr[animIndex, 9] > 0);
        bool punch_f = (stateEnmActMv == Konst._K.enActMv.eam_punchA || stateEnmActMv == Konst._K.enActMv.eam_punchB);
        // Punches raise the flag halfway through the cell, using integer division. For example, a
        // 7-frame punch cell with no cut or extension sets it at counter 3, while a kick cell of
        // the same length waits until counter 7.
        if (myDt != null && atkRect_f && (animeFr_c >= komaFr || (punch_f && animeFr_c >= animePr[animIndex, 0] / 2 - brunoffDecFr + flap_c))) {
            myDt.atkRectAfter_f = true;   //パンチはコマの半分から
        }
        // The cell has used up its frames. The index moves only on an updated tick, but the grasp
        // report below runs even on a tick without an update.
        if (animeFr_c >= komaFr) {
            if (refObj.updateTime_f) {
                //リンのジャンプキックは2コマ目で止める
                bool linJKick_f = (stateEnmActMv == Konst._K.enActMv.eam_jkick
                    && (enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Lin || enemyTypeNo == Konst._K.enEnemyTypeNo.eet_LinM));
                // For Lin and LinM jump kicks, the index advances only from cell 0 or from cells
                // 2-4. At cell 1 the counter resets but the index stays, so the motion holds on
                // its second cell. It also holds at cell 5 or beyond.
                if (!linJKick_f || animIndex < 1 || (animIndex >= 2 && animIndex <= 4)) {
                    animIndex++;
                }
                animeFr_c = 0;
            }
            if (myDt != null && (stateEnmActMv == Konst._K.enActMv.eam_grpAtkA || stateEnmActMv == Konst._K.enActMv.eam_grpAtkB
                || stateEnmActMv == Konst._K.enActMv.eam_grpUKick || stateEnmActMv == Konst._K.enActMv.eam_grpThrow)) {
                // Grasp attacks and throws report the cell index to refObj at each cell boundary,
                // including boundaries where the index did not change.
                refObj.SetGrasperAtkDt(personNo, stateEnmActMv, animIndex);
            }
        }

        //アボのひじ・ソバット、Ex05の頭突きは4コマでくり返す
        if (((enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Abo && (stateEnmActMv == Konst._K.enActMv.eam_elbow || stateEnmActMv == Konst._K.enActMv.eam_sobut))
            || (enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Ex05 && stateEnmActMv == Konst._K.enActMv.eam_headbutt)) && animIndex <= 4) {
            // Abo's elbow and sobut and Ex05's headbutt cycle through cells 0-3. Reaching 4 snaps
            // straight back to 0 in the same call, so cell 4 is never drawn and the end-of-motion
            // handling is skipped. An index already above 4 falls through to the normal wrap.
            if (animIndex == 4) {
                animIndex = 0;
            }
        } else if (animIndex >= animMax) {
            // The index goes back to the loop point. For example, with animMax 5 and animeLp 2,
            // leaving cell 4 makes the index 5, which becomes 2. The next state is then decided
            // only for registered enemies.
            animIndex = animeLp;
            if (myDt != null) {
                SetAnimeEndNextState(brunoffTimes);
            }
        }

        //スプライト
        leftToCenter = animePr[animIndex, 1];
        Sprite sprite;
        // animMax is refreshed from whichever array is now in use, so a motion changed by
        // SetAnimeEndNextState gets its new cell count. Grasping also reports its index every
        // call, not only at cell boundaries.
        if (stateEnmActDm != Konst._K.enActDm.ead_normal) {
            sprite = SetSpriteEnemysDm(stateEnmActDm, animIndex, ref animMax);
        } else {
            sprite = SetSpriteEnemysMv(stateEnmActMv, animIndex, ref animMax);
            if (myDt != null && stateEnmActMv == Konst._K.enActMv.eam_grasp) {
                refObj.SetGrasperAtkDt(personNo, stateEnmActMv, animIndex);
            }
        }
        // GetComponent runs every call; the enemy's GameObject must have a SpriteRenderer.
        GetComponent<SpriteRenderer>().sprite = sprite;

        // Unregistered enemies stop after the sprite change: no rectangles or sound.
        if (myDt == null) {
            return;
        }
        //攻撃・食らい矩形（アニメパターン 3-6,7-10 攻撃、11-14,15-18 食らい）
        int a = animIndex;
        // Hands all sixteen rectangle columns of the current cell to refObj, together with the
        // current movement and damage states.
        refObj.SetRectDt(personNo, stateEnmActMv, stateEnmActDm,
            animePr[a, 3], animePr[a, 4], animePr[a, 5], animePr[a, 6],
            animePr[a, 7], animePr[a, 8], animePr[a, 9], animePr[a, 10],
            animePr[a, 11], animePr[a, 12], animePr[a, 13], animePr[a, 14],
            animePr[a, 15], animePr[a, 16], animePr[a, 17], animePr[a, 18]);

        //攻撃音・被弾音
        if (stateEnmActMv != Konst._K.enActMv.eam_normal && stateEnmActMv != Konst._K.enActMv.eam_jump && stateEnmActDm == Konst._K.enActDm.ead_normal
            && refObj.IsSETimingPlayerMv(enemyTypeNo, stateEnmActMv, animIndex, animeFr_c)) {
            // Attack sound plays for any movement except idle and jump, only outside damage
            // states, and only when refObj reports the timing. Otherwise the damage sound plays on
            // the first counted tick of cell 0. That includes the tick after a new damage state
            // reset the counters, and any wrap back to cell 0.
            sndObj.SetSEEnemyAtk(enemyTypeNo, stateEnmActMv, animIndex, false);
        } else if (animIndex == 0 && animeFr_c == 1 && stateEnmActDm != Konst._K.enActDm.ead_normal) {
            sndObj.SetSEPlayerDmg(stateEnmActDm, myDt.a_charTypeNo, myDt.a_charState);
        }
    }

    //説明：アニメが一巡した時の次の状態（ダメージからの復帰、攻撃の終わり、掴みの継続）
    private void SetAnimeEndNextState(int brunoffTimes)
    {
        //ブルーノの掴みパンチは回数でアッパーへ
        if (stateEnmActMv == Konst._K.enActMv.eam_grpAtkA && enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Bru) {
            // Each completed loop of Bruno's grasp punch counts once. For example, with
            // brunoffTimes 3, loops one and two repeat, and the third switches to the grpUKick
            // motion and returns before any other handling. Any other state, including that
            // uppercut, zeroes the count on its next call.
            brunoffGrpPunch_c++;
            if (brunoffGrpPunch_c >= brunoffTimes) {
                stateEnmActMv = Konst._K.enActMv.eam_grpUKick;
                SetNewAnimeMvDt(stateEnmActMv);
                return;
            }
        } else {
            brunoffGrpPunch_c = 0;
        }

        // In a damage state, only the listed states change. down and downB go to awake. Groggy,
        // awake and both hit-backs return to standing, and groggy also frees its groggy slot.
        // Death unregisters and destroys the object. Grasp and fly states are left as they are,
        // and the return skips the movement reload at the end.
        if (stateEnmActDm != Konst._K.enActDm.ead_normal) {
            switch (stateEnmActDm) {
                case Konst._K.enActDm.ead_down:
                case Konst._K.enActDm.ead_downB:
                    SetNewAnimeDmDt(Konst._K.enActDm.ead_awake);
                    break;
                case Konst._K.enActDm.ead_groggy:
                case Konst._K.enActDm.ead_awake:
                case Konst._K.enActDm.ead_dam1_f:
                case Konst._K.enActDm.ead_dam2_f:
                    if (stateEnmActDm == Konst._K.enActDm.ead_groggy) {
                        refObj.DestroyGroggyNo(ref groggyNo);
                    }
                    stateEnmActDm = Konst._K.enActDm.ead_normal;
                    stateEnmActMv = Konst._K.enActMv.eam_normal;
                    // The past movement is set to eam_crouch rather than eam_normal, so past and
                    // current states differ right after recovery.
                    stateEnmActMvPast = Konst._K.enActMv.eam_crouch;
                    SetNewAnimeMvDt(stateEnmActMv);
                    SetInitSameTecHitFlags();
                    break;
                case Konst._K.enActDm.ead_death:
                    //倒れきったら消える（死亡フラグは倒れた時にStageMngへ）
                    refObj.SetDestroyPersonNo(personNo);
                    // Unity carries out Destroy after the current update, so the rest of this
                    // frame still runs on this object.
                    Destroy(gameObject);
                    break;
            }
            return;
        }

        // A negative item number means no item is held, as the checks below assume.
        int itemNo = refObj.personRefDt[personNo].possessingItemSNo;
        switch (stateEnmActMv) {
            //攻撃が一巡したら立ちへ（続きのある技は除く）
            case Konst._K.enActMv.eam_punchA:
            case Konst._K.enActMv.eam_punchB:
            case Konst._K.enActMv.eam_kick:
            case Konst._K.enActMv.eam_tensatu:
            case Konst._K.enActMv.eam_headbutt:
            case Konst._K.enActMv.eam_elbow:
            case Konst._K.enActMv.eam_finA:
            case Konst._K.enActMv.eam_finB:
            case Konst._K.enActMv.eam_finSp1:
            case Konst._K.enActMv.eam_finSp2:
            case Konst._K.enActMv.eam_grpThrow:
            case Konst._K.enActMv.eam_itmDefV:
            case Konst._K.enActMv.eam_itmDefH:
                // When refObj reports the move should continue, the state is kept and the same
                // motion is reloaded at the end of the method.
                if (!refObj.IsMvRemain(enemyTypeNo, stateEnmActMv)) {
                    stateEnmActMv = Konst._K.enActMv.eam_normal;
                }
                break;
            case Konst._K.enActMv.eam_itmDefL:
                // Ends in the carrying stance if an item is still held, or in plain standing
                // otherwise.
                stateEnmActMv = Konst._K.enActMv.eam_carryNormal;
                if (itemNo < 0) {
                    stateEnmActMv = Konst._K.enActMv.eam_normal;
                }
                break;
            case Konst._K.enActMv.eam_crouch:
                // Crouching turns into carrying only when the held item's type number is 10 or
                // more. Otherwise the crouch motion reloads.
                if (itemNo >= 0 && (int)refObj.itemRefDt[itemNo].itemTypeNo >= 10) {
                    stateEnmActMv = Konst._K.enActMv.eam_carryNormal;
                }
                break;
            case Konst._K.enActMv.eam_ryubi:
            case Konst._K.enActMv.eam_bakuma:
            case Konst._K.enActMv.eam_sobut:
                //跳ばない敵の技はここで終わる、跳んだ敵は着地まで
                if (!refObj.IsMvRemain(enemyTypeNo, stateEnmActMv) && (animeLp == 0 || jumpVy == 0f)) {
                    stateEnmActMv = Konst._K.enActMv.eam_normal;
                }
                break;
            case Konst._K.enActMv.eam_spinhead:
                // Only the listed types leave spinhead after one loop. Mas, Ayu, Ex01, Ex02 and
                // Ex04-Ex12 keep it and reload it.
                switch (enemyTypeNo) {
                    case Konst._K.enEnemyTypeNo.eet_Wil:
                    case Konst._K.enEnemyTypeNo.eet_Row:
                    case Konst._K.enEnemyTypeNo.eet_Lin:
                    case Konst._K.enEnemyTypeNo.eet_LinM:
                    case Konst._K.enEnemyTypeNo.eet_Abo:
                    case Konst._K.enEnemyTypeNo.eet_Jef:
                    case Konst._K.enEnemyTypeNo.eet_Bru:
                    case Konst._K.enEnemyTypeNo.eet_Chi:
                    case Konst._K.enEnemyTypeNo.eet_Cod:
                    case Konst._K.enEnemyTypeNo.eet_Jak:
                    case Konst._K.enEnemyTypeNo.eet_Cas:
                    case Konst._K.enEnemyTypeNo.eet_Sha:
                    case Konst._K.enEnemyTypeNo.eet_Ash:
                    case Konst._K.enEnemyTypeNo.eet_Yam:
                    case Konst._K.enEnemyTypeNo.eet_Soe:
                    case Konst._K.enEnemyTypeNo.eet_Kod:
                    case Konst._K.enEnemyTypeNo.eet_Ex03:
                        stateEnmActMv = Konst._K.enActMv.eam_normal;
                        break;
                }
                break;
            case Konst._K.enActMv.eam_grpUKick:
                stateEnmActMv = Konst._K.enActMv.eam_normal;
                break;
            //掴み中：相手がまだ掴まれていれば掴みを続ける
            case Konst._K.enActMv.eam_grasp:
            case Konst._K.enActMv.eam_grpAtkA:
            case Konst._K.enActMv.eam_grpAtkB:
            case Konst._K.enActMv.eam_graspPr:
                // The grasp is dropped when there is no prey or the prey's predator is no longer
                // this enemy. The grasper data is then reset with cell 0.
                int preyNo = refObj.personRefDt[personNo].preyNo;
                if (preyNo < 0 || refObj.personRefDt[preyNo].predatorNo != personNo) {
                    stateEnmActMv = Konst._K.enActMv.eam_normal;
                    refObj.SetGrasperAtkDt(personNo, stateEnmActMv, 0);
                } else if (enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Bru) {
                    if (stateEnmActMv == Konst._K.enActMv.eam_grpAtkB) {
                        refObj.SetGrasperAtkDt(personNo, stateEnmActMv, 0);
                        stateEnmActMv = Konst._K.enActMv.eam_grpAtkA;
                    } else if (stateEnmActMv == Konst._K.enActMv.eam_graspPr) {
                        stateEnmActMv = Konst._K.enActMv.eam_grasp;
                        refObj.SetGrasperAtkDt(personNo, stateEnmActMv, 0);
                    }
                } else {
                    // Other enemies go back to grasping after each grasp move and let go once
                    // graspingAtkTimes reaches 3. For example, a count of 2 keeps grasp, and 3
                    // gives normal.
                    stateEnmActMv = Konst._K.enActMv.eam_grasp;
                    if (refObj.personRefDt[personNo].graspingAtkTimes >= 3) {
                        stateEnmActMv = Konst._K.enActMv.eam_normal;
                    }
                    refObj.SetGrasperAtkDt(personNo, stateEnmActMv, 0);
                }
                break;
        }
        // Every non-damage path ends here, reloading the table and sprite count for the resulting
        // movement even when it did not change.
        SetNewAnimeMvDt(stateEnmActMv);
    }

    //説明：攻撃・食らい矩形をワールド座標で設定（左向きは左右反転）
    private void SetRectPlayerMv(float flip, float posNowYZ)
    {
        // Columns 3, 7, 11 and 15 start the two attack groups and the two damage groups. flip and
        // posNowYZ let refObj place each group in world space around posNow.x.
        rectAt1 = refObj.GetAnimeRect(animePr, animIndex, 3, posNow.x, posNowYZ, flip);
        rectAt2 = refObj.GetAnimeRect(animePr, animIndex, 7, posNow.x, posNowYZ, flip);
        rectDm1 = refObj.GetAnimeRect(animePr, animIndex, 11, posNow.x, posNowYZ, flip);
        rectDm2 = refObj.GetAnimeRect(animePr, animIndex, 15, posNow.x, posNowYZ, flip);
    }

    //説明：プレイヤーの攻撃矩形が食らい矩形に重なったか（X・Y、奥行きは±10）。当てたプレイヤーを返す
    private bool CheckHitDamageFromAttack(ref int attackerNo)
    {
        // Returns true if either of the two players' attack rectangles overlaps either of this
        // enemy's damage rectangles. attackerNo is written only on a hit. When both players hit in
        // the same call, player 1 is reported, because it is checked last. Depth is compared using
        // the player's glbPos.z against posNow.z.
        bool hit_f = false;
        if (stateEnmActDm == Konst._K.enActDm.ead_death) {
            return hit_f;   //倒れた後は当たらない（死亡は一度だけ）
        }
        Rect[] rectDm = { rectDm1, rectDm2 };
        for (int p = 0; p < 2; p++) {
            Base00Player pl = plObj[p];
            //やられ中の攻撃は当たらない、掴んでいる相手の攻撃は掴まれ側で処理
            if (pl.stateActDm != Konst._K.enActDm.ead_normal || (IsGraspedNoMoveState(stateEnmActDm) && refObj.personRefDt[personNo].predatorNo == p)) {
                continue;
            }
            Rect[] rectAt = { pl.rectAt1, pl.rectAt2 };
            for (int i = 0; i < 2; i++) {
                for (int j = 0; j < 2; j++) {
                    // A rectangle with zero attack width, or zero damage width or height, is an
                    // empty slot and never counts as a hit.
                    if (rectAt[i].width != 0 && rectDm[j].width != 0 && rectDm[j].height != 0
                        && refObj.CheckRects(rectAt[i].x, rectAt[i].y, pl.glbPos.z, rectAt[i].width, rectAt[i].height,
                            rectDm[j].x, rectDm[j].y, posNow.z, rectDm[j].width, rectDm[j].height)) {
                        hit_f = true;
                        attackerNo = p;
                    }
                }
            }
        }
        return hit_f;
    }

    //説明：掴んでいる側の状態に合わせてダメージモーションを戻す
    private void SetForceDmMotion()
    {
        // A negative predatorNo means nothing is grasping this enemy, so nothing changes.
        int predatorNo = refObj.personRefDt[personNo].predatorNo;
        if (predatorNo < 0) {
            return;
        }
        Konst._K.enActMv grpState = refObj.personRefDt[predatorNo].charState;
        //押し込まれていたのを掴みに戻す
        if (stateEnmActDm == Konst._K.enActDm.ead_graspPr && grpState == Konst._K.enActMv.eam_grasp) {
            // When the grasper returns to eam_grasp, the enemy leaves graspPr for ead_grasp.
            // Zeroing the grasper's attack count restarts the three-attack limit used in
            // SetAnimeEndNextState.
            SetNewAnimeDmDt(Konst._K.enActDm.ead_grasp);
            refObj.personRefDt[predatorNo].graspingAtkTimes = 0;
        }
        //グロッキー中に押し込まれた
        if (stateEnmActDm == Konst._K.enActDm.ead_groggy && grpState == Konst._K.enActMv.eam_graspPr
            && refObj.grgDt[groggyNo].use_f) {
            // Requires the enemy's groggy slot to be in use. The enemy switches to graspPr, its
            // groggy slot is freed, and the grasper's attack count restarts at 0.
            SetNewAnimeDmDt(Konst._K.enActDm.ead_graspPr);
            refObj.DestroyGroggyNo(ref groggyNo);
            refObj.personRefDt[predatorNo].graspingAtkTimes = 0;
        }
    }
}
