/*
 * Drives one enemy for a single frame. It reads AI input, moves the enemy and resolves its jump
 * and floor height, then faces it toward its target player and builds its display position and
 * draw order. Next it tests its body and attack boxes against attacks, thrown items and gimmicks,
 * and picks a damage reaction. It also handles flight and landing, being held and released by a
 * grasper, and death by falling off the stage. Shared per-person state lives in
 * refObj.personRefDt: the update starts by pushing last frame's states there and ends by
 * publishing the new position and states. It finishes by storing this frame's states as the "past"
 * values the next call reads.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Base01Enemy : MonoBehaviour {

	/// <summary>
	/// Runs once per frame. The guard returns below skip the whole update while networking after
	/// the first call, while paused or duel input is denied, in character debug mode, once the
	/// survival result reaches game over, or while the stage is in a debug stop.
	/// </summary>
	void Update () {
    // Under networking the body runs only on the first call: that call sets onlineInit_f, and
    // every later call returns here.
    if(InputReceiver.Instance.isNetworking){
      if(onlineInit_f)
        return;
      onlineInit_f = true;
    }
    if(stgMng.pauseDt.pausing_f || refObj.IsDenyInputInDuel())
      return;
    if(enmCharDebug_f)
      return;
    if(refObj.survivalResultState >= Konst._K.enSurvivalResultState.ess_GameOver)
      return;
    if(stgMng.IsDebugStopping())
      return;

    // SetFinishFlagOff here pairs with SetFinishFlagOn at the end, so the shared record shows when
    // this person's update is in progress.
    refObj.SetFinishFlagOff(personNo);
    UpdatePrePosData();
    // Last frame's move and damage states are published before anything changes this frame, so
    // other persons read a consistent previous state.
    refObj.personRefDt[personNo].charState  = stateEnmActMvPast;
    refObj.personRefDt[personNo].charDamage = stateEnmActDmPast;
    refObj.SetUpdateState(personNo);

    // Working height for this frame: the current y plus whatever SetUpdateJumpVy returns for the
    // current vertical speed. Later steps compare it with floorHeight to decide grounded or
    // airborne.
    float animeOfHeightWithLandingFix = posNow.y + refObj.SetUpdateJumpVy(jumpVy);

    SetInitToNorm( ref animeOfHeightWithLandingFix );

    // A player starting a new technique clears that player's same-technique flag, so each new move
    // may hit this enemy once. The hit test further down requires both flags to be false.
    for(int plyNo = 0; plyNo < 2; plyNo++) {
      if(plObj[plyNo].newTec_f)
        sameTecHit_f[plyNo] = false;
    }
    int inputDir_x = 0, inputDir_z = 0;
    // The AI supplies a direction only when the current move and damage states allow input and the
    // debug stop is off; otherwise both directions stay 0.
    if(aiDt.IsPossibleInput( stateEnmActMv, stateEnmActDm, refObj.personRefDt[personNo].a_charTypeNo ) 
       && !refObj.debugStopEnemy_f ) {
      aiDt.SetInputDirCPU( personNo, ref inputDir_x, ref inputDir_z, graspApproach_f );
    }

    float inputDir_xF = inputDir_x, inputDir_zF = inputDir_z;
    bool throwReady_f = false;
    int button_a = 0;

    // While grasping, the button defaults to 1 before the AI gets a chance to replace it.
    if(stateEnmActMv == Konst._K.enActMv.eam_grasp)
      button_a = 1;

    if(aiDt.IsPossibleInput( stateEnmActMv, stateEnmActDm, refObj.personRefDt[personNo].charTypeNo ) 
       && !refObj.debugStopEnemy_f ) {
      aiDt.SetInputBtnCPU( personNo, ref button_a, stateEnmActMv, stateEnmActDm );
    }

    // A button value of 10 while grasping a front enemy switches on the approach mode, and it is
    // switched off again whenever no player is groggy.
    if(refObj.IsGraspingFrontEnemy( refObj.personRefDt[personNo].charTypeNo ) && button_a == 10 )
      graspApproach_f = true;

    if(!refObj.IsGroggyPlayers())
      graspApproach_f = false;

    // Floor data is read before and after SetAttackStateEnm, which can change stateEnmActMv
    // through its ref argument, so the ladder test is checked again with the updated state.
    if(stateEnmActMv != Konst._K.enActMv.eam_ladder)
      GetFloorDt();

    float scale_x = transform.localScale.x;

    if(stateEnmActMv != Konst._K.enActMv.eam_itmDefV
       && stateEnmActMv != Konst._K.enActMv.eam_itmDefH
       && stateEnmActMv != Konst._K.enActMv.eam_itmDefL ) {
      itemThrowWait_f = false;
    }

    // Attack state selection takes this frame's input, animation tables and position, and may
    // rewrite the move state, frame counter, animation index and item-throw wait flag.
    refObj.SetAttackStateEnm(ref stateEnmActMv, stateEnmActDm,
                          ref animeFr_c,
                          ref itemThrowWait_f,
                          graspApproach_f, false, false,
                          enemyTypeNo, 
                          ref animIndex, personNo, animePr, button_a, inputDir_xF, inputDir_zF,
                          posNow.x, posReal.y, posNow.z, 
                          scale_x);

    if(stateEnmActMv != Konst._K.enActMv.eam_ladder)
      GetFloorDt();

    // Beam floors get extra height handling only while the vertical speed is non-zero.
    if(jumpVy != 0f && mapChip.beam_f)
      SetBeamFloorSpDt(ref animeOfHeightWithLandingFix);

    posAddMove.x = GetWalkXData( inputDir_xF, inputDir_zF );

    bool grasped_f = false;
    bool enmKeep_f = false;

    // Resolves jumping and landing: returns the new y and updates vertical speed, horizontal jump
    // offset, facing and both states through refs.
    posNow.y = refObj.GetJumpDataEnm(enemyTypeNo, false, stateEnmActMvPast, floorHeight, throwReady_f, 0f, personNo, animeFr_c, animIndex, ref stateEnmActMv, ref stateEnmActDm, ref animeOfHeightWithLandingFix, ref jumpVy, ref posAddJump.x, ref posAddJumpBuffer.x, ref playerDir, enmAppearInit, posNow.x, posReal.y, ref posNow.z, ref grasped_f, ref enmKeep_f);

    posAddMove.z = GetWalkZData(inputDir_xF, inputDir_zF);

    // Diagonal walking on a normal floor scales both axes by the same factor, so an input of x 4
    // and z 4 moves about 2.83 on each axis.
    if(stateEnmActMv == Konst._K.enActMv.eam_walk
       && inputDir_xF != 0 && inputDir_zF != 0
       && !mapChip.beam_f ) {
      posAddMove.x = posAddMove.x * 0.7072136f;
      posAddMove.z = posAddMove.z * 0.7072136f;
    }

    // In the init state all walk and jump offsets are zeroed, so an appearing enemy does not
    // drift.
    if((int)stateEnmActMv == (int)Konst._K.enActMv.eam_init) {
      posAddMove.x = 0f;
      posAddMove.z = 0f;
      posAddJump.z = 0f;
      posAddJump.x = 0f;
      posAddJump.y = 0f;
    }

    //移動値を取得------
    SetMoveDt(inputDir_zF, animeOfHeightWithLandingFix);


    //移動値と座標はあわせる
    SetPosDataNowToReal();
    // The coordinates are passed through ChangeDotScale only after SetPosDataNowToReal, so that
    // call works with the values from before the conversion.
    posNow.x = ChangeDotScale(posNow.x);
    posNow.y = ChangeDotScale(posNow.y);
    posNow.z = ChangeDotScale(posNow.z);
    SetPosDataNowToCam();

    // The working scale is copied from the transform and then edited for facing and visibility. It
    // is written back to the transform only near the end.
    scale = gameObject.transform.localScale;
    if(refObj.IsGraspableEnemy(refObj.personRefDt[personNo].charTypeNo))
      SetForceDmMotion();

    // The x of the target player's object decides facing. If the target is to the right while
    // scale.x is negative, or to the left while it is positive, the sprite is flipped, but only in
    // standing, walking or carrying states with normal damage.
    float targetHeightDir = 1f;
    int playerPersonNo = refObj.personRefDt[personNo].tgID;
    targetHeightDir = refObj.personRefDt[playerPersonNo].plyObj.glbPos.x;
    if((targetHeightDir > posNow.x && scale.x < 0f)
       || (targetHeightDir < posNow.x && scale.x > 0f)) { 
      if(stateEnmActMv == Konst._K.enActMv.eam_normal		|| stateEnmActMv == Konst._K.enActMv.eam_walk
          || stateEnmActMv == Konst._K.enActMv.eam_carryNormal	|| stateEnmActMv == Konst._K.enActMv.eam_carryWalk) {
        if((int)stateEnmActDm == (int)Konst._K.enActDm.ead_normal)
          scale.x *= -1f;
      }
    }
    // A negative initial jump x always forces a leftward, negative scale, overriding the
    // target-facing flip above.
    if(initJumpX < 0f && scale.x > 0f)
      scale.x *= -1f;


    // dirFloat is +1 or -1 from the sign of scale.x and serves as the facing multiplier for every
    // offset below.
    float dirFloat = 1f;
    if(scale.x < 0f)
      dirFloat = -1f;
    playerDir = dirFloat;

    if((int)stateEnmActDm == (int)Konst._K.enActDm.ead_normal)
      SetNewAnimeMvDt(stateEnmActMv);

    SetAnimeDt(inputDir_zF);

    // A held enemy is pinned to its grasper's transform, offset by the grasper's leftToCenter
    // times 5 against the facing. With no grasper recorded, the grasp record is cleared and the
    // shared states are restored if their damage state is normal.
    if(IsGraspedNoMoveState( stateEnmActDm )) {
      int myPredatoNo = refObj.personRefDt[personNo].predatorNo;
      if(myPredatoNo >= 0){
        posNow.x = plObj[myPredatoNo].transform.position.x - (plObj[myPredatoNo].leftToCenter * 5f) * dirFloat;
        posNow.y = plObj[myPredatoNo].transform.position.y;
        posNow.z = plObj[myPredatoNo].transform.position.z;
      }else{
        refObj.SetClearGraspedStateDt(personNo);
        if((int)refObj.personRefDt[personNo].charDamage == (int)Konst._K.enActDm.ead_normal){
          stateEnmActDm = refObj.personRefDt[personNo].charDamage;
          stateEnmActMv = refObj.personRefDt[personNo].charState;
        }
      }
    }

    // In the init state leftToCenter is fixed at 32 before it is used for the display offset.
    if((int)stateEnmActMv == (int)Konst._K.enActMv.eam_init)
      leftToCenter = 32f;

    // Display x shifts by leftToCenter times 5 along the facing. With leftToCenter 32 and dirFloat
    // -1, posDisp.x is posNow.x plus 160.
    posDisp.x = posNow.x - ( leftToCenter * 5f ) * dirFloat;

    DebugStop();

    float localAdjustY = 0f;
    // Column 2 of the animation table is a vertical adjustment for the current frame. When it is
    // non-zero it overrides the -1 bob given to even walk frames.
    float chcokHeightAdj = animePr[animIndex, 2];

    if(stateEnmActMv == Konst._K.enActMv.eam_walk && animIndex % 2 == 0) {
      localAdjustY = -1f;
    }

    if(chcokHeightAdj != 0f)
      localAdjustY = chcokHeightAdj;

    // Depth is folded into screen height: display y is y plus z plus the adjustment times 5.
    posDisp.y = posNow.y + posNow.z + localAdjustY * 5f;

    float sortingOrderFix = 0f;
    if(IsGraspedNoMoveState( stateEnmActDm )) {
      sortingOrderFix = 1f;
    }
    // Farther z gives a lower sorting order. For a converted z of 120 the order is 9880, and a
    // held enemy gets 9875, which puts it one step behind.
    GetComponent<SpriteRenderer>().sortingOrder = 10000 - (int)(ChangeDotScale(posReal.z) + sortingOrderFix * 5f);

    posDisp.z = 0f;

    SetRectPlayerMv(dirFloat, posNow.y + posNow.z);

    //ダメージを受けた時に技を読み込む
    int attackerPersonNo = -1;
    // plyRef starts as the object named PlayerSprite and is replaced by the real attacker or
    // grasper once one is known. Its current move is the default technique that hit.
    Base00Player plyRef = GameObject.Find("PlayerSprite").GetComponent<Base00Player>();

    stateEnmDmTec = plyRef.stateActMv;

    // The animation tables are refreshed before the hit boxes are read from them. The init state
    // keeps its current tables.
    if(stateEnmActMv != Konst._K.enActMv.eam_init)
      SetNewAnimeMvDmDt( enemyTypeNo, stateEnmActMv, stateEnmActDm, ref animePr, ref animeLp );

    // Columns 11 to 14 of the current frame give the body box and columns 15 to 18 the attack box.
    // Offsets and sizes are scaled by 5, and the offsets are added to the current position.
    float hitX  = (animePr[animIndex, 11] * 5f) + posNow.x,
          hitY  = (animePr[animIndex, 12] * 5f) + posNow.y,
          hitW  = (animePr[animIndex, 13] * 5f),
          hitH  = (animePr[animIndex, 14] * 5f);

    float hitAtkX = (animePr[animIndex, 15] * 5f) + posNow.x,
          hitAtkY = (animePr[animIndex, 16] * 5f) + posNow.y,
          hitAtkW = (animePr[animIndex, 17] * 5f),
          hitAtkH = (animePr[animIndex, 18] * 5f);

    bool trueGmkhit_f = false;
    int throwItemHitNo = -1;
    bool thrObjHit_f = false;

    // Thrown items are tested only on update-time frames. A hit fills the item index, the attacker
    // number and the gimmick hit flag.
    if(refObj.updateTime_f) {
      thrObjHit_f = refObj.IsHitThrowingItems(personNo, posNow.x, posNow.y, posNow.z, hitX, hitY, hitW, hitH, hitAtkX, hitAtkY, hitAtkW, hitAtkH,
                  ref trueGmkhit_f, ref throwItemHitNo, ref attackerPersonNo);
    }

    bool gimAtk_f = false;
    Konst._K.enGmkType gimType = Konst._K.enGmkType.ecw_Max;
    // Gimmick contact is checked every frame and reports the gimmick type through gimType.
    if(refObj.IsHitPlayerToGimmickAll(personNo, ref gimType)) {
      gimAtk_f = true;
    }

    // A hit is taken only on update-time frames, only when neither player's current technique has
    // already hit, and only from a direct attack, a thrown item or a gimmick.
    if(refObj.updateTime_f && !sameTecHit_f[0] && !sameTecHit_f[1]//どちらか一方では前の技を受けていない時
      && (
        CheckHitDamageFromAttack(ref attackerPersonNo) 
        || thrObjHit_f
        || gimAtk_f
        )) { //ぶつかったとき	 

      // A gimmick hit on a groggy enemy removes its groggy marker through groggyNo.
      if(stateEnmActDm == Konst._K.enActDm.ead_groggy
         && gimAtk_f) {
        refObj.DestroyGroggyNo(ref groggyNo);
      }

      // A held item is dropped with no owner, given throw data for this character and item, and
      // placed at the enemy's position raised by headHitLimitDir times 5. The index is then set to
      // -1 so it is not dropped again.
      if(refObj.personRefDt[personNo].possessingItemSNo >= 0 ) {
        refObj.SetItemState( refObj.personRefDt[personNo].possessingItemSNo , Konst._K.enItemState.eis_Drop);

        //どっちが殴ったか分からないので持ち主を-1
        refObj.SetPossessorStateDt( refObj.personRefDt[personNo].possessingItemSNo, 
                                   -1, Konst._K.enActMv.eam_normal, 0 );

        int headHitLimitDir = 0, _city = 0;
        float dummyL = 0f, dummyM = 0f, dummyR = 0f;
        Konst._K.enItemName itemName = refObj.itemRefDt[refObj.personRefDt[personNo].possessingItemSNo].itemTypeNo;

        refObj.SetThrowItemDt(false, refObj.personRefDt[personNo].charTypeNo, itemName, 
                              ref headHitLimitDir, ref _city, ref dummyL, ref dummyM, ref dummyR);

        refObj.SetReleasedItemPos( refObj.personRefDt[personNo].possessingItemSNo, 
                                  posNow.x, posNow.y + (headHitLimitDir * 5f), posNow.z, dirFloat );

        refObj.personRefDt[personNo].possessingItemSNo = -1;
      }

      // Only player numbers 0 and 1 are tracked for the same-technique rule.
      if(attackerPersonNo >= 0 && attackerPersonNo <= 1)
        sameTecHit_f[attackerPersonNo] = true;

      // A known attacker replaces plyRef, so its technique and hit stop are the ones used below,
      // and it is recorded as this enemy's attacker.
      if(attackerPersonNo >= 0) {
        plyRef = plObj[attackerPersonNo];
        stateEnmDmTec = plyRef.stateActMv;
        refObj.personRefDt[personNo].a_charNo = personNo;
        refObj.SetAttackerDt( personNo, attackerPersonNo, false );
      }

      //HitStop
      if(plyRef.hitStop_dc <= 0 && !plyRef.hitStopped_f) {
        plyRef.hitStop_dc = 1;
        plyRef.hitStopped_f = true;
      }

      //前後の飛ぶ技はダメージでも続ける
      bool sprFallBack_f = false;
      if(stateEnmActDm == Konst._K.enActDm.ead_fly1_f || stateEnmActDm == Konst._K.enActDm.ead_fly1_b
         || stateEnmActDm == Konst._K.enActDm.ead_grpFlyA || stateEnmActDm == Konst._K.enActDm.ead_grpFlyB)
        sprFallBack_f = true;

      // The knockback direction is the sign of the attacker's x scale, so the enemy is pushed the
      // way the attacker faces.
      playerDir = plyRef.transform.localScale.x;
      playerDir  = playerDir / Mathf.Abs(playerDir);

      // If the enemy is in the air, or jumping or jump-kicking with normal damage, punches, kicks
      // and finishers are turned into a headbutt. That sends them to the default fly-away
      // reactions instead of grounded staggers.
      bool footSpr_f = false;
      if((int)stateEnmActDm == (int)Konst._K.enActDm.ead_normal) {
        switch(stateEnmActMv) {
        case Konst._K.enActMv.eam_jump:
        case Konst._K.enActMv.eam_jkick:
          footSpr_f = true;
          break;
        }
      }
      if(animeOfHeightWithLandingFix > floorHeight || footSpr_f) {
        switch(stateEnmDmTec) {		
        case Konst._K.enActMv.eam_punchA:	case Konst._K.enActMv.eam_punchB:
        case Konst._K.enActMv.eam_kick:	case Konst._K.enActMv.eam_finSp1:
        case Konst._K.enActMv.eam_finSp2:
          stateEnmDmTec = Konst._K.enActMv.eam_headbutt;
          stateEnmActMv = Konst._K.enActMv.eam_jump;
          break;
        }
      }

      bool checkConditions_f = true;
      if(enmCharDebug_f)
        checkConditions_f = refObj.IsNonFlyDamage(personNo, refObj.personRefDt[personNo].a_charState, refObj.personRefDt[personNo].a_charTypeNo, throwItemHitNo);

      // The move state from before the hit is saved for the reaction-type test, and the move is
      // forced to jump. Branches that leave the enemy grounded set it back to normal.
      Konst._K.enActMv preHitMv = stateEnmActMv;
      stateEnmActMv = Konst._K.enActMv.eam_jump;

      //アイテム
      if(thrObjHit_f) {
        sndObj.SetSEItem(refObj.itemRefDt[throwItemHitNo].itemTypeNo, Konst._K.enItemSESet.eis_hit);
        float dirAdj = Mathf.Sign(refObj.itemRefDt[throwItemHitNo].posX - posNow.x);

        if(refObj.itemRefDt[throwItemHitNo].itemTypeNo == Konst._K.enItemName.ein_C_Smoke) {
          if(animeOfHeightWithLandingFix <= floorHeight && jumpVy <= 0f) {//地面だったら
            SetNewAnimeDmDt(Konst._K.enActDm.ead_groggy);
            stateEnmActMv = Konst._K.enActMv.eam_normal;
          }else{
            stateEnmActMv = Konst._K.enActMv.eam_jump; //ジャンプがないと、着地時に変になる
            SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
            GetflyData( animeOfHeightWithLandingFix, dirAdj, throwItemHitNo, true );
          }

        }else{

          stateEnmActMv = Konst._K.enActMv.eam_jump; //ジャンプがないと、着地時に変になる
          SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
          GetflyData( animeOfHeightWithLandingFix, dirAdj, throwItemHitNo, true );
        }

      }else{

        // A player-type attacker uses this table. Punch A on the ground gives a light stagger,
        // punch B or a kick on the ground gives groggy, and finishers send the enemy flying
        // backward. Any other case flies forward.
        if(plyRef.charDebugType == Konst._K.enEnemyTypeNo.eet_ply) {
          switch(stateEnmDmTec) {
          case Konst._K.enActMv.eam_punchA:
            // A groggy enemy hit again flies instead of staggering, unless checkConditions_f
            // holds.
            if(stateEnmActDm == Konst._K.enActDm.ead_groggy && !checkConditions_f) {
              SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
              GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
              stateEnmActMv = Konst._K.enActMv.eam_jump;
            }else if(!sprFallBack_f) {

              if(animeOfHeightWithLandingFix <= floorHeight && jumpVy <= 0f) { //地面だったら
                SetNewAnimeDmDt(Konst._K.enActDm.ead_dam1_f);
                stateEnmActMv = Konst._K.enActMv.eam_normal;
              }else{

                SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
                GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
                stateEnmActMv = Konst._K.enActMv.eam_jump;
              }
            }
            break;
          case Konst._K.enActMv.eam_punchB:	case Konst._K.enActMv.eam_kick:
            if(stateEnmActDm == Konst._K.enActDm.ead_groggy && !checkConditions_f) {
              SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
              GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
              stateEnmActMv = Konst._K.enActMv.eam_jump;
            }else if(!sprFallBack_f) {


              if(animeOfHeightWithLandingFix <= floorHeight && jumpVy <= 0f) { //地面だったら

                SetNewAnimeDmDt(Konst._K.enActDm.ead_groggy);
                stateEnmActMv = Konst._K.enActMv.eam_normal;
              }else{

                SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
                GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
                stateEnmActMv = Konst._K.enActMv.eam_jump;
              }
            }
            break;
          case Konst._K.enActMv.eam_finSp1:	case Konst._K.enActMv.eam_finSp2:

            SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_b);
            GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
            stateEnmActMv = Konst._K.enActMv.eam_jump;
            break;
          case Konst._K.enActMv.eam_sobut:
            // A body-blow from the listed attacker types uses the grasp-fly state and sets the
            // damage state directly, so the fly data below treats it as a throw.
            if(plyRef.charDebugType == Konst._K.enEnemyTypeNo.eet_ply ||
               plyRef.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex01 ||
               plyRef.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex02 ||
               plyRef.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex03 ||
               plyRef.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex04 ||
               plyRef.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex06
               ) {
              stateEnmActDm = Konst._K.enActDm.ead_grpFlyA;
              SetNewAnimeDmDt(Konst._K.enActDm.ead_grpFlyA);
            }else{
              SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
            }
            GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
            stateEnmActMv = Konst._K.enActMv.eam_jump;
            break;
          default:
            SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
            GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
            stateEnmActMv = Konst._K.enActMv.eam_jump;
            break;
          }

        }else{ //敵同士のふっとび

          // Attacks between enemies follow the same pattern with two changes: a second body-blow
          // on an enemy already in grasp-fly falls back to a normal forward fly, and item-defence
          // moves always knock the enemy flying.
          switch(stateEnmDmTec) {
          case Konst._K.enActMv.eam_punchA:
            if(stateEnmActDm == Konst._K.enActDm.ead_groggy && !checkConditions_f) {
              SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
              GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
              stateEnmActMv = Konst._K.enActMv.eam_jump;
            }else if(!sprFallBack_f) { 
              if(animeOfHeightWithLandingFix <= floorHeight && jumpVy <= 0f) { //地面だったら
                SetNewAnimeDmDt(Konst._K.enActDm.ead_dam1_f);
                stateEnmActMv = Konst._K.enActMv.eam_normal;
              }else{

                SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
                GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
                stateEnmActMv = Konst._K.enActMv.eam_jump;
              }
            }
            break;
          case Konst._K.enActMv.eam_punchB:	case Konst._K.enActMv.eam_kick:
            if(stateEnmActDm == Konst._K.enActDm.ead_groggy && !checkConditions_f) {
              SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
              GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
              stateEnmActMv = Konst._K.enActMv.eam_jump;
            }else if(!sprFallBack_f) {

              if(animeOfHeightWithLandingFix <= floorHeight && jumpVy <= 0f) { //地面だったら
                SetNewAnimeDmDt(Konst._K.enActDm.ead_groggy);
                stateEnmActMv = Konst._K.enActMv.eam_normal;
              }else{

                SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
                GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
                stateEnmActMv = Konst._K.enActMv.eam_jump;
              }
            }
            break;
          case Konst._K.enActMv.eam_finSp1:	case Konst._K.enActMv.eam_finSp2:

            SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_b);
            GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
            stateEnmActMv = Konst._K.enActMv.eam_jump;
            break;
          case Konst._K.enActMv.eam_sobut:
            if(plyRef.charDebugType == Konst._K.enEnemyTypeNo.eet_ply ||
               plyRef.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex01 ||
               plyRef.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex02 ||
               plyRef.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex03 ||
               plyRef.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex04 ||
               plyRef.charDebugType == Konst._K.enEnemyTypeNo.eet_Ex06
               ) {
              if(stateEnmActDm != Konst._K.enActDm.ead_grpFlyA) {
                stateEnmActDm = Konst._K.enActDm.ead_grpFlyA;
                SetNewAnimeDmDt(Konst._K.enActDm.ead_grpFlyA);
              }else{
                SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);

              }
            }else{
              SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
            }
            GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
            stateEnmActMv = Konst._K.enActMv.eam_jump;
            break;
          case Konst._K.enActMv.eam_itmDefV:
          case Konst._K.enActMv.eam_itmDefH:
          case Konst._K.enActMv.eam_itmDefL:
            SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
            GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
            stateEnmActMv = Konst._K.enActMv.eam_jump;
            break;
          default:
            // For any other technique, a recorded attacker of player type takes its fly data from
            // GetFlyDtFromPlayerAtk, which writes the jump offsets and speed directly.
            bool thFlg = false;
            if(refObj.personRefDt[personNo].a_charTypeNo == Konst._K.enEnemyTypeNo.eet_ply) {
              Konst._K.enActDm es = Konst._K.enActDm.ead_fly1_f;
              bool spA = false;
              if(stateEnmDmTec == Konst._K.enActMv.eam_sobut)	spA = true;
              if(spA)	es = Konst._K.enActDm.ead_grpFlyA;
              SetNewAnimeDmDt( es );

              refObj.GetFlyDtFromPlayerAtk( ref animeOfHeightWithLandingFix, personNo, stateEnmDmTec, ref posAddJump.x, ref posAddJumpBuffer.x, ref posAddJump.y, ref posAddMove.y, ref jumpVy, refObj.personRefDt[personNo].a_dirX);
            }else{

              // Otherwise the enemy's reaction type decides. Kubifuri gives a light stagger and
              // Kagami gives groggy, but only when the enemy was not already flying and was not
              // jumping before the hit.
              Konst._K.enEnmAtkDmType dupHitFunc = refObj.SetPersonDamageReactionFromEnemy(personNo, refObj.personRefDt[personNo].a_charState, refObj.personRefDt[personNo].a_charTypeNo, throwItemHitNo );
              if(!sprFallBack_f && preHitMv != Konst._K.enActMv.eam_jump) {
                switch(dupHitFunc) {
                case Konst._K.enEnmAtkDmType.eef_Kubifuri:	thFlg = true;
                  SetNewAnimeDmDt(Konst._K.enActDm.ead_dam1_f);
                  break;
                case Konst._K.enEnmAtkDmType.eef_Kagami: thFlg = true;
                  SetNewAnimeDmDt(Konst._K.enActDm.ead_groggy);
                  break;
                }
              } 
              // With no reaction applied, the listed character in the bakuma state sends this
              // enemy into grasp-fly with fly data that ignores the item index. Every other case
              // gives a normal forward fly.
              if(!thFlg) {
                if(refObj.personRefDt[personNo].a_charTypeNo == Konst._K.enEnemyTypeNo.eet_Jef &&
                    refObj.personRefDt[personNo].a_charState == Konst._K.enActMv.eam_bakuma &&
                    stateEnmActDm != Konst._K.enActDm.ead_grpFlyA) {
                  stateEnmActDm = Konst._K.enActDm.ead_grpFlyA;
                  SetNewAnimeDmDt(Konst._K.enActDm.ead_grpFlyA);
                  GetflyData( animeOfHeightWithLandingFix, 0f, -1, false );
                }else{
                  SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
                  GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
                }
                stateEnmActMv = Konst._K.enActMv.eam_jump;
              }
            }
            break;
          }
        }
      }

      //グロッギー
      if(stateEnmActDm == Konst._K.enActDm.ead_groggy && stateEnmActMv != Konst._K.enActMv.eam_normal) {
        SetNewAnimeDmDt(Konst._K.enActDm.ead_fly1_f);
        GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
        stateEnmActMv = Konst._K.enActMv.eam_jump;
      }

      refObj.SetEnemyDamageFromGimmick(personNo, gimAtk_f, gimType);

      // Stamina loss, points and the attacker's hit flag apply only to non-gimmick hits. A gimmick
      // hit plays its own sound effect instead.
      if(!gimAtk_f) {
        refObj.SetPersonStaminaFromDm(personNo, stateEnmDmTec, throwItemHitNo);
        refObj.SetPersonPointsFromAtk(attackerPersonNo, stateEnmDmTec, throwItemHitNo, personNo);
        refObj.SetAtkHitFlag(attackerPersonNo, personNo);        
      }else{
        sndObj.SetAndPlayEtcSE("SE57");
      }


    }else if(stateEnmActDm == Konst._K.enActDm.ead_fly1_f 
             || stateEnmActDm == Konst._K.enActDm.ead_fly1_b
             || stateEnmActDm == Konst._K.enActDm.ead_grpFlyA 
             || stateEnmActDm == Konst._K.enActDm.ead_grpFlyB) { //吹っ飛ばされ中

      // FlyFallDown may replace the damage state, so the exact fly variant is remembered here and
      // written back after the fall step.
      bool sprKyuA_f = false;
      if(stateEnmActDm == Konst._K.enActDm.ead_fly1_b)	sprKyuA_f = true;
      bool sprThrow_f = false;
      if(stateEnmActDm == Konst._K.enActDm.ead_grpFlyA)	sprThrow_f = true;
      bool sprThrowB_f = false;
      if(stateEnmActDm == Konst._K.enActDm.ead_grpFlyB)	sprThrowB_f = true;

      FlyFallDown();
      //落下中の処理
      if(sprKyuA_f)	stateEnmActDm = Konst._K.enActDm.ead_fly1_b;
      if(sprThrow_f)	stateEnmActDm = Konst._K.enActDm.ead_grpFlyA;
      if(sprThrowB_f)   stateEnmActDm = Konst._K.enActDm.ead_grpFlyB;


      SetMoveDt(inputDir_zF, animeOfHeightWithLandingFix);

      // Landing happens only on update-time frames. It snaps the height to the floor and stops
      // vertical speed, then gives a plain down, or the backward down after a backward fly.
      if(animeOfHeightWithLandingFix <= floorHeight && refObj.updateTime_f) { //落ちた時のポジ調整
        animeOfHeightWithLandingFix = floorHeight;
        jumpVy = 0f;

        stateEnmActDm = Konst._K.enActDm.ead_down;

        if(sprKyuA_f)	stateEnmActDm = Konst._K.enActDm.ead_downB;
        //ダウンして、スタミナが0になったら死亡
        if(refObj.personRefDt[personNo].stamina <= 0) {
          stateEnmActDm = Konst._K.enActDm.ead_death;
          stgMng.SetDeadFlag(personNo);
        }

        posAddJump.x = 0f;
        SetNewAnimeDmDt(stateEnmActDm);
      }

    }else if(IsGraspedNoMoveState( stateEnmActDm )) {

      //掴まれ中
      int myPredatoNo = refObj.personRefDt[personNo].predatorNo;
      refObj.personRefDt[myPredatoNo].graspingOppNo = personNo;   //掴んでいる側に掴み相手を知らせる
      plyRef = plObj[myPredatoNo];
      stateEnmDmTec = plyRef.stateActMv;

      //相手の状態からめり込みを判断して、位置を取得する
      Konst._K.enActMv predatoState = refObj.personRefDt[myPredatoNo].charState;
      Konst._K.enEnemyTypeNo predatoType   = refObj.personRefDt[myPredatoNo].charTypeNo;
      int predatoAnimeIndex = refObj.personRefDt[myPredatoNo].animeIndex;

      //掴んでいる状態が通常状態じゃなくなったら、掴まれた状態が変更になる
      bool gra_f = false;
      float relGraPnt_z = 0f;
      float relGraPnt_y = 0f;
      bool sppGra_f = false;

      // Every relGraPnt value starts at 0. Cases that fetch no grasp position therefore leave this
      // enemy at the grasper's position, shifted only by the grasper's leftToCenter.
      switch(predatoState) {
      case Konst._K.enActMv.eam_grpAtkA: // A A↓
        // One grasper type lifts the enemy on animation index 1. Frame 0 takes stamina from its
        // throw data and plays its grasp sound. Frames 0 to 2 add a grasp attack and points, and
        // later frames hold the enemy in grpDmC.
        if(predatoType == Konst._K.enEnemyTypeNo.eet_Bru) {
          soThrowedDt.GetGraspedPos(enemyTypeNo, Konst._K.enGraspedRelease.egr_atC, ref relGraPnt_z, ref relGraPnt_y);

          if(predatoAnimeIndex == 1) { //持ち上げる
            if(plyRef.animeFr_c <= 2) { //最初の数は吹き飛ばさない				
              int cit = 0;
              if(plyRef.animeFr_c == 0) {
                int dummyCh = 0;

                refObj.GetBrunoffThrowDt(
                  Konst._K.enEnmLv.eel_Lv00, ref dummyCh, ref cit, ref dummyCh, ref dummyCh
                  );

                refObj.personRefDt[personNo].stamina -= cit;

                sndObj.SetSEEnemyAtk(Konst._K.enEnemyTypeNo.eet_Bru, Konst._K.enActMv.eam_grasp, 0, false);

              }
              gra_f = true;
              stateEnmActDm = Konst._K.enActDm.ead_grpDmD;
              refObj.personRefDt[myPredatoNo].graspingAtkTimes++;
              refObj.SetPersonPointsFromAtk(myPredatoNo, predatoState, -1, personNo);

              soThrowedDt.GetGraspedPos(enemyTypeNo, Konst._K.enGraspedRelease.egr_atD, ref relGraPnt_z, ref relGraPnt_y);

              SetNewAnimeDmDt(stateEnmActDm);
              SetAnimeDt(0f);
            }else{
              stateEnmActDm = Konst._K.enActDm.ead_grpDmC;
              SetNewAnimeDmDt(stateEnmActDm);
              SetAnimeDt(0f);
            }
          }
          posNow.x = plyRef.glbPos.x + (relGraPnt_z - plyRef.leftToCenter) * 5f * dirFloat;
          relGraPnt_y *= 5f;

        }else if(predatoAnimeIndex == 1 && stateEnmActDm != Konst._K.enActDm.ead_grpDmA) {
          gra_f = true;
          stateEnmActDm = Konst._K.enActDm.ead_grpDmA;
          refObj.personRefDt[myPredatoNo].graspingAtkTimes += 1;
          refObj.SetPersonStaminaFromDm(personNo, predatoState, -1);
          refObj.SetPersonPointsFromAtk(myPredatoNo, predatoState, -1, personNo);
        }

        break;
      case Konst._K.enActMv.eam_grpAtkB:		// B B↓
        if(predatoType == Konst._K.enEnemyTypeNo.eet_Bru) {

          soThrowedDt.GetGraspedPos(enemyTypeNo, Konst._K.enGraspedRelease.egr_atC, ref relGraPnt_z, ref relGraPnt_y);

          if(stateEnmActDm != Konst._K.enActDm.ead_grpDmC) { //上を向いておく
            gra_f = true;
            stateEnmActDm = Konst._K.enActDm.ead_grpDmD;
            refObj.personRefDt[myPredatoNo].graspingAtkTimes++;
            refObj.SetPersonStaminaFromDm(personNo, predatoState, -1);
            refObj.SetPersonPointsFromAtk(myPredatoNo, predatoState, -1, personNo);
            SetNewAnimeDmDt(stateEnmActDm);
            SetAnimeDt(0f);

            soThrowedDt.GetGraspedPos(enemyTypeNo, Konst._K.enGraspedRelease.egr_atD, ref relGraPnt_z, ref relGraPnt_y);
          }

          posNow.x = plyRef.glbPos.x + (relGraPnt_z - plyRef.leftToCenter) * 5f * dirFloat;

          relGraPnt_y *= 5f;
        }else if(stateEnmActDm != Konst._K.enActDm.ead_grpDmB) {
          gra_f = true;
          stateEnmActDm = Konst._K.enActDm.ead_grpDmB;
          refObj.personRefDt[myPredatoNo].graspingAtkTimes +=1;
          refObj.SetPersonStaminaFromDm(personNo, predatoState, -1	);
          refObj.SetPersonPointsFromAtk(myPredatoNo, predatoState, -1, personNo);
        }
        break;
      // An up-kick first sets the enemy up on index 0. On a later index it releases the enemy into
      // grasp-fly at the up-kick offset, marks it as thrown and returns the grasper to normal.
      // Only the second path forces the jump move state.
      case Konst._K.enActMv.eam_grpUKick:	// U↑
        if(predatoType == Konst._K.enEnemyTypeNo.eet_Bru) {
          if(predatoAnimeIndex == 0 && stateEnmActDm != Konst._K.enActDm.ead_grpUKick) {
            gra_f = true;
            stateEnmActDm = Konst._K.enActDm.ead_grpDmC;

            soThrowedDt.GetGraspedPos(enemyTypeNo, Konst._K.enGraspedRelease.egr_atC, ref relGraPnt_z, ref relGraPnt_y);
            posNow.x = plyRef.glbPos.x + (relGraPnt_z - plyRef.leftToCenter) * 5f * dirFloat;

          }else if(predatoAnimeIndex > 0) {
            if(stateEnmActDm != Konst._K.enActDm.ead_grpFlyA) {
              gra_f = true;

              posReal.z = plyRef.glbPos.z;

              refObj.SetPersonStaminaFromDm(personNo, predatoState, -1);
              refObj.SetPersonPointsFromAtk(myPredatoNo, predatoState, -1, personNo);

              soThrowedDt.GetGraspedPos(enemyTypeNo, Konst._K.enGraspedRelease.egr_upk, ref relGraPnt_z, ref relGraPnt_y);

              relGraPnt_z *= 5f * dirFloat;
              posNow.x = plyRef.glbPos.x + relGraPnt_z - (plyRef.leftToCenter) * 5f * dirFloat;

              stateEnmActDm = Konst._K.enActDm.ead_grpFlyA;
              refObj.personRefDt[personNo].a_charState = Konst._K.enActMv.eam_grpThrow;
              refObj.SetGrasperAtkDt(myPredatoNo, Konst._K.enActMv.eam_normal, 0);
              GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
            }
          }
        }else{
          if(predatoAnimeIndex == 0 && stateEnmActDm != Konst._K.enActDm.ead_grpUKick) {
            gra_f = true;
            stateEnmActDm = Konst._K.enActDm.ead_grpUKick;
          }else if(predatoAnimeIndex > 0) {
            if(stateEnmActDm != Konst._K.enActDm.ead_grpFlyA) {
              gra_f = true;

              posReal.z = plyRef.glbPos.z;

              refObj.SetPersonStaminaFromDm(personNo, predatoState, -1);
              refObj.SetPersonPointsFromAtk(myPredatoNo, predatoState, -1, personNo);
              SetGraspedReleasePos( Konst._K.enGraspedRelease.egr_upk, ref relGraPnt_z, ref relGraPnt_y);
              relGraPnt_z *= 5f * dirFloat;
              posNow.x =  plyRef.glbPos.x + relGraPnt_z - (plyRef.leftToCenter) * 5f * dirFloat;

              stateEnmActDm = Konst._K.enActDm.ead_grpFlyA;
              refObj.personRefDt[personNo].a_charState = Konst._K.enActMv.eam_grpThrow;
              refObj.SetGrasperAtkDt(myPredatoNo, Konst._K.enActMv.eam_normal, 0);
              GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
              stateEnmActMv = Konst._K.enActMv.eam_jump;
            }
          }
        }
        break;
      // A throw holds the enemy through grasper index 1. After that it releases it once into the
      // thrown-fly state at the throw offset, with z matched to the grasper.
      case Konst._K.enActMv.eam_grpThrow: // THROW			
        if(predatoAnimeIndex <= 1 && stateEnmActDm != Konst._K.enActDm.ead_grpThrow) {
          gra_f = true;
          stateEnmActDm = Konst._K.enActDm.ead_grpThrow;
        }else if(predatoAnimeIndex > 1 && stateEnmActDm != Konst._K.enActDm.ead_grpFlyB) {
          gra_f = true;
          refObj.SetPersonStaminaFromDm(personNo, predatoState, -1);
          refObj.SetPersonPointsFromAtk(myPredatoNo, predatoState, -1, personNo);

          posReal.z = plyRef.glbPos.z;
          posNow.z  = plyRef.glbPos.z;

          SetGraspedReleasePos( Konst._K.enGraspedRelease.egr_thr, ref relGraPnt_z, ref relGraPnt_y);
          relGraPnt_z *= 5f * dirFloat;
          relGraPnt_y *= 5f;
          posNow.x =  plyRef.glbPos.x + relGraPnt_z - ( plyRef.leftToCenter ) * 5f * dirFloat;
          posNow.y = plyRef.glbPos.y + relGraPnt_y;

          stateEnmActDm = Konst._K.enActDm.ead_grpFlyB;
          refObj.SetGrasperAtkDt(myPredatoNo, Konst._K.enActMv.eam_normal, 0);
          refObj.personRefDt[personNo].a_charState = Konst._K.enActMv.eam_grpThrow;
          GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
        }
        break;
      case Konst._K.enActMv.eam_grasp: // GRASP
      case Konst._K.enActMv.eam_normal: // NORMAL
      case Konst._K.enActMv.eam_jump: //JUMP
        // In a plain hold, the rules are checked in this order. A grasper that has taken damage
        // drops the enemy onto the floor in front. An expired hold timer lets the enemy break
        // free. Three or more grasp attacks on an update frame throw it forward or backward.
        // Otherwise it simply stays held.
        gra_f = true;

        posReal.z = plyRef.glbPos.z;
        if(predatoType == Konst._K.enEnemyTypeNo.eet_Bru) {
          stateEnmActDm = Konst._K.enActDm.ead_grpDmC;

          soThrowedDt.GetGraspedPos(enemyTypeNo, Konst._K.enGraspedRelease.egr_atC, ref relGraPnt_z, ref relGraPnt_y);

          SetNewAnimeDmDt(stateEnmActDm);
          SetAnimeDt(0f);
          posNow.x = plyRef.glbPos.x + (relGraPnt_z - plyRef.leftToCenter) * 5f * dirFloat;
        }else if((int)refObj.personRefDt[myPredatoNo].charDamage != (int)Konst._K.enActDm.ead_normal) {
          gra_f = false;
          refObj.personRefDt[myPredatoNo].graspingAtkTimes = 0;
          SetGraspedReleasePos(Konst._K.enGraspedRelease.egr_cnlF, ref relGraPnt_z, ref relGraPnt_y);
          relGraPnt_z *= 5f * dirFloat;

          posReal.z = plyRef.glbPos.z;
          posNow.z  = plyRef.glbPos.z;
          posNow.y  = floorHeight;

          stateEnmActDm = Konst._K.enActDm.ead_normal;
          stateEnmActMv = Konst._K.enActMv.eam_normal;
          // The past move is set to crouch, and sppGra_f keeps posReal from being pinned back to
          // the grasper at the end of this branch.
          stateEnmActMvPast = Konst._K.enActMv.eam_crouch;

          refObj.SetGrasperAtkDt(personNo, Konst._K.enActMv.eam_normal, 0);
          SetNewAnimeMvDt(stateEnmActMv);
          SetAnimeDt(inputDir_zF);

          posReal.y = posNow.y;
          posAddJump.x = 0f;

          posAddMove.x = 0f;
          //侵入防止が急に働いてたので防ぐ
          sppGra_f = true;

        }else if(graspedFr_dc <= 0 && stateEnmActDm == Konst._K.enActDm.ead_grasp) {
          gra_f = false;
          refObj.personRefDt[myPredatoNo].graspingAtkTimes = 0;
          SetGraspedReleasePos(Konst._K.enGraspedRelease.egr_cnlF, ref relGraPnt_z, ref relGraPnt_y);
          relGraPnt_z *= 5f * dirFloat;
          posNow.x = plyRef.glbPos.x + relGraPnt_z - (plyRef.leftToCenter) * 5f * dirFloat;

          stateEnmActDm = Konst._K.enActDm.ead_normal;
          stateEnmActMv = Konst._K.enActMv.eam_grpCnlFt;
          refObj.SetGrasperAtkDt(myPredatoNo, Konst._K.enActMv.eam_normal, 0);
          SetNewAnimeMvDt(stateEnmActMv);
          SetAnimeDt(inputDir_zF);
        }else if(refObj.personRefDt[myPredatoNo].graspingAtkTimes >= 3 && refObj.updateTime_f) {

          refObj.personRefDt[myPredatoNo].graspingAtkTimes = 0;

          if(stateEnmActDm == Konst._K.enActDm.ead_grpDmA) {
            stateEnmActDm = Konst._K.enActDm.ead_fly1_b;
            SetGraspedReleasePos(Konst._K.enGraspedRelease.egr_atA, ref relGraPnt_z, ref relGraPnt_y);
            relGraPnt_z *= 5f * dirFloat;
            posNow.x = plyRef.glbPos.x + relGraPnt_z - (plyRef.leftToCenter) * 5f * dirFloat;
            playerDir *= -1f;
            refObj.SetGrasperAtkDt(myPredatoNo, Konst._K.enActMv.eam_normal, 0);
            refObj.personRefDt[personNo].a_charState = Konst._K.enActMv.eam_grpThrow;
            GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
            stateEnmActMv = Konst._K.enActMv.eam_jump;

          }else if(stateEnmActDm == Konst._K.enActDm.ead_grpDmB) {
            stateEnmActDm = Konst._K.enActDm.ead_fly1_f;
            SetGraspedReleasePos(Konst._K.enGraspedRelease.egr_atB, ref relGraPnt_z, ref relGraPnt_y);
            relGraPnt_z *= 5f * dirFloat;
            posNow.x = plyRef.glbPos.x + relGraPnt_z - (plyRef.leftToCenter) * 5f * dirFloat;
            playerDir *= -1f;
            refObj.SetGrasperAtkDt(myPredatoNo, Konst._K.enActMv.eam_normal, 0);
            refObj.personRefDt[personNo].a_charState = Konst._K.enActMv.eam_grpThrow;
            GetflyData( animeOfHeightWithLandingFix, 0f, throwItemHitNo, false );
            stateEnmActMv = Konst._K.enActMv.eam_jump;
          }else{
            stateEnmActDm = Konst._K.enActDm.ead_grasp;
          }
        }else{
          stateEnmActDm = Konst._K.enActDm.ead_grasp;
        }
        break;
      case Konst._K.enActMv.eam_graspPr: // PRESS
        posReal.z = plyRef.glbPos.z;
        // relGraPnt_z is still 0 here, so a press holds the enemy at the grasper's x minus its
        // leftToCenter times 5 along the facing.
        posNow.x  = plyRef.glbPos.x + relGraPnt_z - (plyRef.leftToCenter) * 5f * dirFloat;
        gra_f = true;
        stateEnmActDm = Konst._K.enActDm.ead_graspPr;
        if(predatoType == Konst._K.enEnemyTypeNo.eet_Bru) {
          stateEnmActDm = Konst._K.enActDm.ead_grpDmC;

          soThrowedDt.GetGraspedPos(enemyTypeNo, Konst._K.enGraspedRelease.egr_atC, ref relGraPnt_z, ref relGraPnt_y);

          posNow.x = plyRef.glbPos.x + (relGraPnt_z - plyRef.leftToCenter) * 5f * dirFloat;
        }
        break;
      // Any other grasper state releases an enemy that is still in a hold or grasp-damage state,
      // so it recovers on its feet.
      default:
        if(stateEnmActDm == Konst._K.enActDm.ead_grasp || stateEnmActDm == Konst._K.enActDm.ead_grpDmA
           || stateEnmActDm == Konst._K.enActDm.ead_grpDmB || stateEnmActDm == Konst._K.enActDm.ead_grpDmC
           || stateEnmActDm == Konst._K.enActDm.ead_grpDmD) {
          gra_f = false;
          refObj.personRefDt[myPredatoNo].graspingAtkTimes = 0;
          SetGraspedReleasePos(Konst._K.enGraspedRelease.egr_cnlF, ref relGraPnt_z, ref relGraPnt_y);
          relGraPnt_z *= 5f * dirFloat;
          posNow.x = plyRef.glbPos.x + relGraPnt_z - (plyRef.leftToCenter) * 5f * dirFloat;

          stateEnmActDm = Konst._K.enActDm.ead_normal;
          stateEnmActMv = Konst._K.enActMv.eam_grpCnlFt;
          refObj.SetGrasperAtkDt(myPredatoNo, Konst._K.enActMv.eam_normal, 0);
          SetNewAnimeMvDt(stateEnmActMv);
          SetAnimeDt(inputDir_zF);
        }
        break;
      }

      // A changed damage state reloads and restarts its animation.
      if(gra_f) {
        SetNewAnimeDmDt(stateEnmActDm);
        SetAnimeDt(inputDir_zF);
      }

      //位置修正		
      posDisp.x = posNow.x - (leftToCenter * 5f) * dirFloat;

      localAdjustY = 0f;
      chcokHeightAdj = animePr[animIndex, 2];
      // During grpDmD the height adjustment comes from the grasp position instead of the table.
      // relGraPnt_y was already multiplied by 5, so it is divided back here.
      if(chcokHeightAdj != 0f) {
        if(stateEnmActDm == Konst._K.enActDm.ead_grpDmD)
          localAdjustY = relGraPnt_y / 5f;
        else
          localAdjustY = chcokHeightAdj;
      }

      //持ち上げた時と持ち上げられた時に影の位置を修正
      GetFloorDt();
      posDisp.y = posNow.y + posNow.z + localAdjustY * 5f;

      // Unless the enemy was dropped in front above, posReal follows the grasper's x and y. The
      // press case of that grasper type uses its own grasp position.
      if(!sppGra_f) {
        if(predatoType == Konst._K.enEnemyTypeNo.eet_Bru && predatoState == Konst._K.enActMv.eam_graspPr) {
          posReal.x = plyRef.glbPos.x + (relGraPnt_z - plyRef.leftToCenter) * 5f * dirFloat;
        }else{
          posReal.x = plyRef.glbPos.x + relGraPnt_z - ( plyRef.leftToCenter ) * 5f * dirFloat;
        }
        posReal.y = plyRef.glbPos.y + relGraPnt_y;
      }


    }else if((int)stateEnmActDm != (int)Konst._K.enActDm.ead_normal) {
      posAddJump.x = 0f;
      SetNewAnimeDmDt(stateEnmActDm);
    }

    // Runs only on the frame the enemy stops being held. It finds the map chip under the grasper's
    // z, or under its own z with no grasper. Rows are counted from the far side, so with 10 rows a
    // z index of 3 reads row 6.
    if(IsGraspedNoMoveState(stateEnmActDmPast) && !IsGraspedNoMoveState( stateEnmActDm )) {

      int hitPersonNo = -1;
      hitPersonNo = refObj.personRefDt[personNo].predatorNo;
      int xx = Mathf.FloorToInt(ChangeDotScale(posNow.x) / 40f);
      int zz = Mathf.FloorToInt(ChangeDotScale(hitPersonNo >= 0 ? refObj.personRefDt[hitPersonNo].posZ : posNow.z) / 40f);
      int zzz = (stgMng.mapChipMax_Z - 1) - zz;

      //掴んでた人の足元
      float heightBuffer = (stgMng.GetMapChipHeight(xx, zzz) * 8f + stgMng.lowestFloor) * 5f;
      //掴んでた人の位置が落下点の位置より高ければ戻る
      bool overPxP = false;
      if(hitPersonNo >= 0) {
        if(posNow.y > heightBuffer && (int)refObj.personRefDt[hitPersonNo].charDamage != (int)Konst._K.enActDm.ead_normal) {
          overPxP = true;
        }
      }
      // Below that floor, or above it while the grasper is damaged, the enemy snaps to a person.
      // With no grasper this is 1P. In a multi-player mode it is 2P when 1P is dead, or the player
      // closer in x when both are alive, with ties going to 1P.
      if(posNow.y < heightBuffer || overPxP) {

        if(hitPersonNo < 0) {
          hitPersonNo = (int)Konst._K.enPlayerNo.epn_1P;

          if(kDt.GetGameMode() != Konst._K.enGameMode.egm_1P) {
            if(kDt.dead1P_f)
              hitPersonNo = (int)Konst._K.enPlayerNo.epn_2P;

            if(!kDt.dead1P_f && !kDt.dead2P_f) {
              float per1Xdis = Mathf.Abs( refObj.personRefDt[(int)Konst._K.enPlayerNo.epn_1P].posX - posNow.x );
              float per2Xdis = Mathf.Abs( refObj.personRefDt[(int)Konst._K.enPlayerNo.epn_2P].posX - posNow.x );
              if(per1Xdis > per2Xdis)
                hitPersonNo = (int)Konst._K.enPlayerNo.epn_2P;
            }
          }
        }


        posNow.x = refObj.personRefDt[hitPersonNo].posX;
        posNow.z = refObj.personRefDt[hitPersonNo].posZ;

        // After breaking free, or when above a damaged grasper, the display position and height
        // are also copied from that person.
        if(stateEnmActMv == Konst._K.enActMv.eam_grpCnlFt || overPxP) {
          posDisp.x = posNow.x - ( leftToCenter * 5f ) * dirFloat;

          if(overPxP) {
            posDisp.x = posNow.x - ( leftToCenter * 5f ) * dirFloat;
            posDisp.x = posNow.x - ( leftToCenter * 2.5f ) * dirFloat;	
            pastGraspedX = posDisp.x;

          }
          posNow.y  = refObj.personRefDt[hitPersonNo].posY;
          posDisp.y = refObj.personRefDt[hitPersonNo].plyObj.posDisp.y;

        }

        // The animation data is rebuilt from scratch with animMax reset to 0. leftToCenter is then
        // reset from column 1 of frame 0.
        SetPosDataNowToReal();
        if((int)stateEnmActDm == (int)Konst._K.enActDm.ead_normal) {
          animMax = 0;
          NewAnimeMvDt(stateEnmActMv, ref animePr, ref animeLp, ref animMax);
        }else{
          animMax = 0;
          NewAnimeDmDt(stateEnmActDm, ref animePr, ref animeLp, ref animMax);
        }
        leftToCenter = animePr[0, 1];//アニメ左中 初期化
      }



    }

    //落下死取得
    bool oldDeadFloor_f = false;
    // A fall can kill only an enemy flagged as once damaged or once at the same height.
    if(refObj.personRefDt[personNo].once_Damaged_f || refObj.personRefDt[personNo].once_SameHeight_f) {
      oldDeadFloor_f = true;
    }

    bool enfallVanish_f = false;

    int keepRefPerNo1 = refObj.playerRefDt[(int)Konst._K.enPlayerNo.epn_1P].id;
    int keepRefPerNo2 = refObj.playerRefDt[(int)Konst._K.enPlayerNo.epn_2P].id;
    float strongHeight;
    int mpChX_max = stgMng.mapChipMax_X - 1, mpChZ_max = stgMng.mapChipMax_Z - 1;

    // Fall height is measured against the living player: 1P, or 2P when 1P is dead in a
    // multi-player mode.
    int plyAliveNo = keepRefPerNo1;
    if(kDt.GetGameMode() != Konst._K.enGameMode.egm_1P 
       && kDt.dead1P_f && !kDt.dead2P_f)
      plyAliveNo = keepRefPerNo2;

    float strongPosX = refObj.personRefDt[plyAliveNo].posX, 
          strongPosZ = refObj.personRefDt[plyAliveNo].posZ;

    int boardChipXPly = Mathf.FloorToInt( ChangeDotScale(strongPosX) / 40f );
    int boardChipZPly = Mathf.FloorToInt( ChangeDotScale(strongPosZ) / 40f ) ;
    // A player off the map grid gives a reference height 600 below lowestFloor times 5. Otherwise
    // the chip height under the player is used, with rows counted from the far side.
    if(boardChipXPly < 0 || boardChipZPly < 0 || boardChipXPly > mpChX_max || boardChipZPly > mpChZ_max) {
      strongHeight = (stgMng.lowestFloor) * 5f - 600f;
    }else{
      strongHeight = (stgMng.GetMapChipHeight( boardChipXPly, mpChZ_max - boardChipZPly ) * 8f + stgMng.lowestFloor) * 5f;
    }

    // The enemy vanishes when it is more than 540 below the camera's y on screen and its floor
    // lies more than 5 chips, 200 units, below the living player's floor.
    int fallChipNum = 5;
    if(goCam.transform.position.y - 540f > posDisp.y 
       && (floorHeight < strongHeight - fallChipNum * 40f )) {
      enfallVanish_f = true;
    }

    // Fall death is skipped while the shared record shows the init state. It sets the death state,
    // tells the stage and zeroes the scale so the sprite disappears.
    if((int)refObj.personRefDt[personNo].charState != (int)Konst._K.enActMv.eam_init
       && oldDeadFloor_f && enfallVanish_f) {
      stateEnmActDm = Konst._K.enActDm.ead_death;
      stgMng.SetDeadFlag(personNo);

      scale = new Vector3(0f, 0f, 0f);

    }



    // The facing published here is read from the transform, which still holds last frame's scale,
    // since the new scale is applied further down.
    if(!enmCharDebug_f)
      refObj.SetUpdatePersonPosStateDt(personNo, posNow.x, posNow.y, posNow.z, Funk._F.GetSign_F(transform.localScale.x), stateEnmActMv, stateEnmActDm, animIndex, (int)leftToCenter);

    SetPosDataFromDisp();

    // An enemy in the init state is shown only if its appearance has started. A splash also hides
    // it, and every other state is shown at full height.
    if((int)stateEnmActMv == (int)Konst._K.enActMv.eam_init && enmAppearInit) {
      scale.y = 1f;
    }else if((int)stateEnmActMv == (int)Konst._K.enActMv.eam_init) {
      scale.y = 0f;
    }else if(refObj.personRefDt[personNo].splash_f) {
      scale.y = 0f;
    }else{
      scale.y = 1f;
    }

    //マップチップXZを登録
    chipX = Mathf.FloorToInt( ChangeDotScale(posNow.x) / 40f );
    chipZ = Mathf.FloorToInt( ChangeDotScale(posNow.z) / 40f );

    // SetSerialRevDt may still change the facing scale before it is written back.
    SetSerialRevDt(playerPersonNo, ref scale.x);

    //スケールの反映は最後
    transform.localScale = scale;
    //変数に取得はスケールの反映後に
    stateEnmActMvPast = stateEnmActMv;

    stateEnmActDmPast = stateEnmActDm;

    //掴み受付状態をリセット
    refObj.SetClearGraspStateDt(personNo);
    refObj.SetClearGraspedStateDt(personNo);

    refObj.SetFinishFlagOn(personNo);

    // The frame counter is saved so that the next update can compare it with the previous frame's
    // value.
    animeFrPr = animeFr_c;
  }
}
