using UnityEngine;

public partial class Base01Enemy : MonoBehaviour
{
    /* 構造体 */
    private void InitSerialRevDt()
    {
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
        if (setSameTgTime_dc > 0) {
            //かつ 時間の切り替わりがあった場合にダウンカウント
            if (refObj.updateTime_f) {
                setSameTgTime_dc--;
            }
            dir = revDirDt[0].dir;
            if (setSameTgTime_dc == 0) { 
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
            revDirDt[0].tgID        = refObj.personRefDt[personNo].tgID;
            revDirDt[0].tgPrior     = refObj.personRefDt[personNo].tgPrior[tgID];
            revDirDt[0].dir         = dir;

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
            GUI.color = Color.magenta;
            SetRectDispData(rectAt1.x, rectAt1.y, rectAt1.width, rectAt1.height);
            GUI.color = SetColorDtFromTgRank(refObj.personRefDt[personNo].tgPrior[0]);

            if (kDt.staminaDisp_f) {
                GUI.color = Color.white;
            }
            SetRectDispData(rectDm1.x, rectDm1.y, rectDm1.width, rectDm1.height, kDt.staminaDisp_f);
        }
    }
    private bool IsArealMotion()
    {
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
            default:
                retColor = Color.blue;
                break;
        }

        return retColor;
    }

    //説明：rect系表示
    private void SetRectDispData(float posX, float posY, float width, float height, bool stamina_f = false)
    {
        float w = Screen.width / (float)1920;
        float h = Screen.height / (float)1080;

        //座標変換 SceneからScreenへ初期化
        Vector3 sPos = Camera.main.WorldToScreenPoint(new Vector3(posX, posY, 0));

        //座標を左下0,0から左上0,0に変換
        float initPosY = Screen.height - sPos.y - height * h;

        //0以下なら表示しないため
        if (0 < width)
        {
            string AttackOrStamina = " ";
            if (stamina_f)
            {
                AttackOrStamina = refObj.personRefDt[personNo].stamina.ToString();
            }
            GUI.TextField(new Rect(sPos.x, initPosY, width * w, height * h), AttackOrStamina);
        }
    }

    private bool IsGraspedNoMoveState(Konst._K.enActDm checkDm)
    {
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
         animMax = 0;
        //時間差の転送
        Sprite sprite = SetSpriteEnemysMv(enActMv, animIndex, ref animMax);
        SetNewAnmMvDtForEnemy(_enemyTypeNo, enActMv, ref animePr, ref animeLp);
        insActMv = enActMv;
    }

    //説明：敵モーション転送
    private void SetNewAnmMvDtForEnemy(
         Konst._K.enEnemyTypeNo _enemyTypeNo,
         Konst._K.enActMv enActMv,
         ref int[,] animePr, ref int animeLp
    ){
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
    private Sprite SetSpriteEnemysMv(
        Konst._K.enActMv stateActMv,
        int animIndex,
        ref int aniMax
    ){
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
        animMax = 0;
        //時間差の転送
        Sprite sprite = SetSpriteEnemysDm(enActDm, animIndex, ref animMax);
        SetNewAnmDmDtForEnemy(_enemyTypeNo, enActDm, ref animePr, ref animeLp);
        insActDm = enActDm;
    }

    //説明：敵モーション転送
    private void SetNewAnmDmDtForEnemy(
        Konst._K.enEnemyTypeNo _enemyTypeNo,
        Konst._K.enActDm enActDm,
         ref int[,] animePr, ref int animeLp
    ){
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
    private Sprite SetSpriteEnemysDm(
        Konst._K.enActDm stateActDm, int animIndex, ref int aniMax
    ){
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
}
