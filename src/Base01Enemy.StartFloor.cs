/*
 * Sets up one enemy and decides when it starts to act. Awake gathers scene objects and resources
 * by name, takes its settings from an EnemyStatus on a parent, and picks a colour palette. Start
 * registers the enemy with the referee as a person and works out its stamina and attack ranges.
 * SetInitToNorm runs while the enemy is still in eam_init: it culls enemies not used in this mode,
 * counts down the wait time, places the enemy, and moves it to normal, carry or jump. The last two
 * methods pass the tile position to the stage manager to get floor data.
 */
using UnityEngine;

public partial class Base01Enemy : MonoBehaviour
{
    void Awake()
    {
        stateEnmActMv = Konst._K.enActMv.eam_init;
        stateEnmActMvPast = Konst._K.enActMv.eam_init;
        stateEnmActDmPast = Konst._K.enActDm.ead_normal;

        actDam_f = false;

        InitPosData();


        // These lookups go by object name, so each named object must exist in the scene or the
        // chained GetComponent calls throw before Awake finishes.
        refObj = GameObject.Find("RefereeObject").GetComponent<RefereeObj>();
        aiDt = GameObject.Find("AIMain").GetComponent<AIMain>();
        stgMng = GameObject.Find("Stage").GetComponent<StageMng>();
        goCam = GameObject.Find("Main Camera");

        sndObj = GameObject.Find("SoundObjects").GetComponent<SoundPlayer>();

        kDt = Resources.Load<keepingDt>("keepingDt");
        soThrowedDt = Resources.Load<ThrowPosDt>("ThrowPosDt");

        plGO = new GameObject[2];

        plGO[0] = GameObject.Find("PlayerSprite");
        plGO[1] = GameObject.Find("PlayerSprite2");

        plObj = new Base00Player[2];

        plObj[0] = plGO[0].GetComponent<Base00Player>();
        plObj[1] = plGO[1].GetComponent<Base00Player>();

        sameTecHit_f = new bool[2];
        sameTecHit_f[0] = false;
        sameTecHit_f[1] = false;

        //init params from Iinit
        stgNo = stgMng.GetStageSeqNo(Application.loadedLevelName);
        if (stgNo == Konst._K.enStageSeq.ess_Survival)
        {
            GameObject goSvInit = GameObject.Find("Char/EnemyPrefabs");
            svInitDt = goSvInit.GetComponent<InitSurvivalDt>();
        }

        // SetEnemyStatus fills the fields by ref; without an EnemyStatus on a parent they keep
        // their serialized values.
        if (GetComponentInParent<EnemyStatus>() != null)
        {
            GetComponentInParent<EnemyStatus>().SetEnemyStatus(
                ref enmLv,
                ref enmCharDebug_f, ref enmCharDebugFor2P_f,
                ref enm2POnly_f, ref enmLocalOnly_f,
                ref enmGrpNo, ref enmGrpInNo, ref enmNextChrNo, ref enmWaitTime,
                ref enmFarPos, ref enmAppearInit, ref enmTogetherChrNo,
                ref enmBringItem, ref enmInItem, ref enmBossPrior_f, ref enmBossAtkPow,
                ref enmPersonDtIndex
            );
        }
        // This runs after SetEnemyStatus so that survival stages always use the appear-init
        // placement, whatever the status gave.
        if (stgNo == Konst._K.enStageSeq.ess_Survival)
        {
            enmAppearInit = true;
        }
        //init params from Iinit

        if (enmCharDebug_f)
        {
            Konst._K.enEnemyTypeNo plyTypeNo = kDt.GetPlayerTypeFromUseChrNo(false);
            enmLv = kDt.GetPlayerLv(false);
            bool enmUsePalette_f = false;

            if (enmCharDebugFor2P_f)
            {
                enmLv = kDt.GetPlayerLv(true);
                plyTypeNo = kDt.GetPlayerTypeFromUseChrNo(true);
                if (plyTypeNo == enemyTypeNo)
                {
                    enmUsePalette_f = true;
                }
            }
            else
            {
                if (plyTypeNo == enemyTypeNo)
                {
                    enmUsePalette_f = true;
                }
            }
            if (enmUsePalette_f && GetComponent<SpriteColorFX.SpriteColorRampMask>() != null)
            {
                SetColorPalDt();
            }
        }
        else
        {
            if (GetComponent<SpriteColorFX.SpriteColorRampMask>() != null)
            {
                SetColorPalDt();
            }
        }


        InitAnimeDtEnm();

        SetInitSameTecHitFlags();

        InitSerialRevDt();

    }

    // Use this for initialization
    void Start()
    {
        jumpVy = 0;
        animIndex = 0;
        UpdatePrePosData();

        // posReal.y is the transform height scaled by 5.
        posReal.y = this.transform.position.y * 5;
        GetCrouchTime();
        SetAnimeDt(0);


        int stamina = refObj.GetNewPersonStamina(enemyTypeNo, enmLv);
        speed = refObj.GetNewPersonSpeed(enemyTypeNo, enmLv);



        // The two caps apply in order. For example, a stamina of 100 on a survival stage becomes
        // 60 and is capped to 40; if the enemy also starts inside an item, that becomes 20. A
        // stamina of 150 outside survival with an item becomes 75 and is capped to 50.
        if (stgNo == Konst._K.enStageSeq.ess_Survival)
        {
            stamina = (int)(stamina * 0.6f);
            if (stamina > 40)
            {
                stamina = 40;
            }
        }

        if (enmInItem > 0)
        {
            stamina = (int)(stamina * 0.5f);
            if (stamina > 50)
            {
                stamina = 50;
            }
        }



        // In debug mode no new person is registered, so personNo keeps whatever value it already
        // holds when the record lines below use it.
        if (!enmCharDebug_f)
        {
            personNo = refObj.GetNewPersonNo(
                posNow.x, posNow.y, posNow.z,
                new int(), new int(), new int(), new int(),
                Funk._F.GetSign_F(this.transform.localScale.x),
                Konst._K.enPersonTypeNo.ept_Enm,
                enemyTypeNo,
                Konst._K.enActMv.eam_normal, Konst._K.enActDm.ead_normal,
                -1, stamina, enmLv, enmPersonDtIndex
            );
            stgMng.SetStgEnemyDtA(
                personNo, enm2POnly_f, enmLocalOnly_f,
                enmGrpNo, enmGrpInNo, enmNextChrNo, enmTogetherChrNo
            );

            refObj.personRefDt[personNo].enmObj = this;

            refObj.personRefDt[personNo].bringItemNo = enmBringItem;
            refObj.personRefDt[personNo].ai_BossPrior_f = enmBossPrior_f;
            refObj.SetBossAtkPow(personNo, enmBossAtkPow);
        }
        refObj.personRefDt[personNo].inItemNo = enmInItem;
        refObj.personRefDt[personNo].apr_AreaNo = enmGrpNo;
        refObj.personRefDt[personNo].apr_AreaInNo = enmGrpInNo;



        // Enemies that start inside an item are not counted here; SetInitToNorm adds them to the
        // area total when they come out.
        if (!enmCharDebug_f && enmInItem <= 0)
        {
            if (refObj.GetGameMode() == Konst._K.enGameMode.egm_1P && enm2POnly_f)
            {
                //do not add total area enemy num if 1p in vs mode
            }
            else
            {
                refObj.SetAddPersonTotalAreaNo(enmGrpNo, false);
            }
        }

        // The ranges are stored on the referee's ×5 scale. For example, rangeAddIsp.x = 2 gives (2
        // + 28) × 5 = 150.
        refObj.personRefDt[personNo].rangeAtkNear = (int)((this.rangeAddIsp.x + 28) * 5);
        refObj.personRefDt[personNo].rangeAtkMid = (int)((this.rangeAddIsp.y + 64) * 5);
    }

    void GetCrouchTime()
    {
        crouchTime = animePr[0, 0];
    }

    /// <summary>
    /// Any 2D collision on this object reloads the current level.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        Application.LoadLevel(Application.loadedLevelName);
    }

    void SetInitToNorm(ref float height)
    {
        bool initToNorm_f = true;
        // Two kinds of enemy never activate here: 2P-only enemies in 1P mode, and local-only
        // enemies while networking or after the match has disconnected. Those in the current or
        // next area are handed to SetDead2PEnemyTo1PEnemy.
        if ((enm2POnly_f && refObj.GetGameMode() == Konst._K.enGameMode.egm_1P) || 
            (enmLocalOnly_f && 
             (SingletonMonoBehaviour <InputReceiver>.Instance.isNetworking 
                || SingletonMonoBehaviour <NetworkManager>.Instance.disconnectMatch ) )) {
            initToNorm_f = false;
            // Kill 2p enemies for 1p away from this enemy
            if (enmGrpNo <= stgMng.GetStgAreaNo() + 1) {
                stgMng.SetDead2PEnemyTo1PEnemy(personNo);
            }
        }
        // The enemy stays hidden while both its own field and the referee record still say it is
        // inside an item.
        if (enmInItem > 0 && refObj.personRefDt[personNo].inItemNo > 0)
        {
            initToNorm_f = false;
        }
            

        // Distance checks follow player 0 unless player 0 is dead and person 1 is a living player.
        int trgPlyerNo = 0;
        if (refObj.IsPlayerAlive(0) == false
            && refObj.personRefDt[1].charTypeNo == Konst._K.enEnemyTypeNo.eet_ply
            && refObj.IsPlayerAlive(1) == true)
        {
            trgPlyerNo = 1;
        }

        // Positions use 40 units per tile, so a player at x = 200 gives 5. The value is passed to
        // GetFarPosDt as the reference tile.
        int plposZ = (int)(refObj.personRefDt[trgPlyerNo].plyObj.transform.position.x / 40);
        stgMng.SetTogetherChar(personNo);

        if (stateEnmActMv == Konst._K.enActMv.eam_init &&
            initToNorm_f &&
            !stgMng.IsDeadWait(personNo))
        {
            int stageNowNo = stgMng.GetStgAreaNo();
            // Only enemies of the current area or the next one are brought out.
            if (enmGrpNo <= stageNowNo + 1)
            {
                bool setStartToFar_f = false;

                if (enmInItem > 0)
                {
                    setStartToFar_f = true;
                }
                if (enmAppearInit)
                {
                    int work_x = 0;
                    int work_z = 0;
                    // A negative enmInItem, set below once the enemy leaves an item, makes it take
                    // a far position. Otherwise work_z stays 0 when passed to SetMoveDt.
                    if (enmInItem < 0)
                    {
                        stgMng.GetFarPosDt(enmFarPos, ref work_x, ref work_z, plposZ, stgNo, personNo, "EAI+"+this.transform.parent.name);
                        posNow.x = (work_x) * 40.0f;
                        posNow.z = ((work_z)) * 40.0f;
                    }
                    SetMoveDt(work_z, height);
                }


                bool setItem_f = false;
                // An enemy may start once it is in area group 1, once the stage has moved to a new
                // area, or on the level "Stage12-2".
                if (enmGrpNo == 1 || stgMng.stgAreaTransited_f || (Application.loadedLevelName == "Stage12-2" ))
                {
                    setItem_f = true;
                }



                if (setItem_f)
                {
                    int work_x = 0;
                    int work_z = 0;

                    if (setItem_f && enmWaitTime <= 0)
                    {
                        stateEnmActMv = Konst._K.enActMv.eam_normal;
                        refObj.personRefDt[personNo].charState = Konst._K.enActMv.eam_normal;
                        if (enmBringItem > 0)
                        {
							// The enemy takes the carry state only if this item kind can be held.
							// In either case the item is tied to the enemy, marked possessed and
							// lifted.
							if(refObj.IsEnemyPossessableItemKind(refObj.itemRefDt[enmBringItem].itemTypeNo, false, false, false, false, true, true)){
	                            stateEnmActMv = Konst._K.enActMv.eam_carryNormal;
	                            refObj.personRefDt[personNo].charState = Konst._K.enActMv.eam_carryNormal;
							}
                            refObj.SetPossessorStateDt(enmBringItem,
                                personNo, refObj.personRefDt[personNo].charState,
                                0);
                            refObj.SetItemState(enmBringItem, Konst._K.enItemState.eis_Possessed);
                            refObj.SetLiftDtLItems(enmBringItem, true);
                        }
                        // Enemies placed by appear-init were positioned above, so this far
                        // placement applies only to the others.
                        if (enmFarPos != Konst._K.enFarPosType.efp_None && enmFarPos != Konst._K.enFarPosType.efp_Max&&!enmAppearInit)
                        {
                            stgMng.GetFarPosDt(enmFarPos, ref work_x, ref work_z, plposZ, stgNo, personNo, "RND+"+this.transform.parent.name);
                            posNow.x = (work_x) * 40.0f;
                            posNow.z = ((work_z)) * 40.0f;
                        }

                    }
                    else
                    {
                        // While waiting, an enemy released from an item is moved to a far position
                        // again on each call. The wait counts down only while the referee's
                        // update-time flag is set.
                        if (enmInItem < 0)
                        {
                            stgMng.GetFarPosDt(enmFarPos, ref work_x, ref work_z, plposZ, stgNo, personNo, "ITEM+"+this.transform.parent.name);
                            posNow.x = (work_x) * 40.0f;
                            posNow.z = ((work_z)) * 40.0f;
                        }
                        if (refObj.updateTime_f)
                        {
                            enmWaitTime--;
                        }
                    }
                }
                if (setStartToFar_f)
                {
                    // Leaving an item: the enemy starts at the position in its referee record and
                    // is now added to the area total. Setting enmInItem to -1 stops this branch
                    // from running again.
                    posNow.x = refObj.personRefDt[personNo].posX;
                    posNow.z = refObj.personRefDt[personNo].posZ;
                    refObj.SetAddPersonTotalAreaNo(enmGrpNo, false);
                    enmInItem = -1;

                    posNow.y = refObj.personRefDt[personNo].posY;
                    posReal.y = posNow.y;
                    height = posNow.y;

                    stateEnmActMv = Konst._K.enActMv.eam_jump;

                    jumpVy = 27.5f;
                    // The horizontal jump speed is centred on 16. For example, initJumpXNo 20
                    // gives 0.75 × 4 = 3.0, and 16 gives 0.
                    initJumpX = 0.75f * (refObj.personRefDt[personNo].initJumpXNo - 16);
                }
            }
        }
    }

    void SetBeamFloorSpDt(ref float _nowHeight)
    {
        // posNow.y, posNow.z and the passed height go by ref, so the stage manager can change them
        // for beam floors.
        stgMng.SetBeamFloorSpDt(ChangeDotScale(posNow.x), ChangeDotScale(posNow.z), floorHeight, ref posNow.y, ref posNow.z, ref _nowHeight);
    }

    //足元のマップチップから床の高さ、周りの高さ・壁・梁を取得
    void GetFloorDt()
    {
        // The tile position is converted with ChangeDotScale. The tile offsets are written to
        // inChipX and inChipZ as well.
        floorHeight = stgMng.GetFloorDt(ChangeDotScale(posNow.x), ChangeDotScale(posNow.z), mapChip, refObj.personRefDt[personNo], out inChipX, out inChipZ);
    }
}
