/*
 * Computes per-tick jump motion for enemies and answers per-enemy-type questions about movement,
 * forced state changes and throw data. SetPalabOrbit runs a jump in phases over repeated calls: a
 * launch call sets the vertical speed and horizontal step, airborne calls subtract gravity, and a
 * landing call snaps height to the floor and switches to crouch. Every speed it uses comes from
 * GetJpDt, which picks a table row by the person's enemy level. The helpers share personRefDt,
 * updateTimeDelta and updateTime_f with the rest of RefereeObj. IsMvRemain, SetForceMove and
 * SetThrowItemDt are switches on enemy type, and IsBeldelorBothAtkState reads the two player
 * slots.
 */
using Konst;
using UnityEngine;

public partial class RefereeObj : MonoBehaviour
{
    /// <summary>
    /// Set enemy jump trajectory parameters
    /// </summary>
    private void SetPalabOrbit(
        int personNo,
        _K.enEnemyTypeNo enemyType,
        _K.enEnmJumpType ejt,
        ref _K.enActMv stateActMv,
        _K.enActMv stateActMvPast,
        ref float jumpVy,
        ref float posAddJumpX,
        ref float height,
        float floorHeight,
        float playerDir,
        int startAnimeIndex,
        int nowAnimeIndex,
        int animeFr_c)
    {
        // Before the animation reaches startAnimeIndex the jump has not begun, so both velocity
        // outputs are zeroed and height and stateActMv are left as they are.
        if (nowAnimeIndex < startAnimeIndex)
        {
            posAddJumpX = 0f;
            jumpVy = 0f;
            return;
        }

        // A launch is detected when the action state differs from last frame's. For jumps that
        // begin partway through an animation it is also detected on frame 0 of the start index.
        // With startAnimeIndex 0 only the state change counts: past eam_normal and now eam_bakuma
        // gives true.
        bool jumpStart_f = stateActMvPast != stateActMv
            || (startAnimeIndex > 0 && nowAnimeIndex == startAnimeIndex && animeFr_c == 0);

        if (jumpStart_f)
        {
            // The launch vertical speed is not multiplied by updateTimeDelta, unlike the
            // horizontal step and the gravity step. Example for the horizontal step: JmpVx 2,
            // updateTimeDelta 0.02 and playerDir -1 give posAddJumpX = -1 * 2 * 0.02 * 5 = -0.2.
            jumpVy = this.GetJpDt(enemyType, personNo, ejt, _K.enEnmJumpConst.ejc_JmpVy) * 5f;
            posAddJumpX = playerDir * this.GetJpDt(enemyType, personNo, ejt, _K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
            // A dash jump triples the horizontal step, so -0.2 above becomes -0.6. The type- and
            // state-specific overrides below replace that value outright with another jump type's
            // JmpVx, so they are not tripled.
            if (this.personRefDt[personNo].dashJump_f)
            {
                posAddJumpX *= 3f;
                // For eet_Cod the launch uses the ejt_Jmp3 speed in eam_tensatu and ejt_Jmp2 in
                // eam_bakuma, whatever ejt was passed in.
                if (enemyType == _K.enEnemyTypeNo.eet_Cod)
                {
                    if (stateActMv == _K.enActMv.eam_tensatu)
                    {
                        posAddJumpX = playerDir * this.GetJpDt(enemyType, personNo, _K.enEnmJumpType.ejt_Jmp3, _K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
                    }
                    if (stateActMv == _K.enActMv.eam_bakuma)
                    {
                        posAddJumpX = playerDir * this.GetJpDt(enemyType, personNo, _K.enEnmJumpType.ejt_Jmp2, _K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
                    }
                }
                // In the launch branch eet_Mas is overridden only in eam_tensatu. In other states
                // it keeps the tripled step, unlike its airborne handling below.
                if (enemyType == _K.enEnemyTypeNo.eet_Mas && stateActMv == _K.enActMv.eam_tensatu)
                {
                    posAddJumpX = playerDir * this.GetJpDt(enemyType, personNo, _K.enEnmJumpType.ejt_Jmp2, _K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
                }
            }
        }
        else if (height <= floorHeight && this.personRefDt[personNo].pastHeight >= floorHeight && this.updateTime_f)
        {
            // Landed on the floor
            height = floorHeight;
            // Landing needs the height to have crossed the floor between last frame and this one,
            // in a frame where updateTime_f is set. On the launch frame this branch is skipped
            // even if height is already at the floor, so a jump starting at floor level does not
            // land on its first call.
            jumpVy = 0f;
            // The new state goes back to the caller through the ref parameter, so eam_crouch is
            // how the caller sees that the jump ended.
            stateActMv = _K.enActMv.eam_crouch;
        }
        else
        {
            // In the air, gravity is subtracted on every call: JmpGv 10 with updateTimeDelta 0.02
            // lowers jumpVy by 1 per call. The horizontal step is recomputed from JmpVx each call
            // rather than carried over from launch.
            jumpVy -= this.GetJpDt(enemyType, personNo, ejt, _K.enEnmJumpConst.ejc_JmpGv) * this.updateTimeDelta * 5f;
            posAddJumpX = playerDir * this.GetJpDt(enemyType, personNo, ejt, _K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
            if (this.personRefDt[personNo].dashJump_f)
            {
                posAddJumpX *= 3f;
                // The airborne overrides differ from the launch ones: eet_Wil in eam_bakuma
                // switches to ejt_Jmp2 here, which the launch branch does not do.
                if (enemyType == _K.enEnemyTypeNo.eet_Wil && stateActMv == _K.enActMv.eam_bakuma)
                {
                    posAddJumpX = playerDir * this.GetJpDt(enemyType, personNo, _K.enEnmJumpType.ejt_Jmp2, _K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
                }
                if (enemyType == _K.enEnemyTypeNo.eet_Mas)
                {
                    // For eet_Mas the airborne speed adds a second jump type's JmpVx to the
                    // current one: ejt_Jmp5 in eam_tensatu, ejt_Jmp4 in eam_bakuma. For example, 2
                    // + 1.5 = 3.5 gives 3.5 * 0.02 * 5 = 0.35 toward playerDir, with no tripling.
                    // In any other state the base JmpVx is used, also untripled.
                    float jumpVx = this.GetJpDt(enemyType, personNo, ejt, _K.enEnmJumpConst.ejc_JmpVx);
                    if (stateActMv == _K.enActMv.eam_tensatu)
                    {
                        jumpVx += this.GetJpDt(enemyType, personNo, _K.enEnmJumpType.ejt_Jmp5, _K.enEnmJumpConst.ejc_JmpVx);
                    }
                    if (stateActMv == _K.enActMv.eam_bakuma)
                    {
                        jumpVx += this.GetJpDt(enemyType, personNo, _K.enEnmJumpType.ejt_Jmp4, _K.enEnmJumpConst.ejc_JmpVx);
                    }
                    posAddJumpX = playerDir * jumpVx * this.updateTimeDelta * 5f;
                }
                // eet_Cod repeats its launch-time overrides while airborne, so its horizontal step
                // stays on the same jump type for the whole arc.
                if (enemyType == _K.enEnemyTypeNo.eet_Cod)
                {
                    if (stateActMv == _K.enActMv.eam_tensatu)
                    {
                        posAddJumpX = playerDir * this.GetJpDt(enemyType, personNo, _K.enEnmJumpType.ejt_Jmp3, _K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
                    }
                    if (stateActMv == _K.enActMv.eam_bakuma)
                    {
                        posAddJumpX = playerDir * this.GetJpDt(enemyType, personNo, _K.enEnmJumpType.ejt_Jmp2, _K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Check if enemy state has remaining movement (can queue move)
    /// </summary>
    public bool IsMvRemain(_K.enEnemyTypeNo enemyType, _K.enActMv stateActMv)
    {
        // The result starts false, so enemy types with no case, such as eet_Row, eet_Jef and
        // eet_Ex01, always answer false.
        bool rt_f = false;
        // Each case lists the action states that count as having movement left for that type.
        // Grouped cases, such as eet_Bru with eet_Ex04, share one set.
        switch (enemyType)
        {
            case _K.enEnemyTypeNo.eet_Lin:
                rt_f = stateActMv == _K.enActMv.eam_bakuma || stateActMv == _K.enActMv.eam_elbow;
                break;
            case _K.enEnemyTypeNo.eet_LinM:
                rt_f = stateActMv == _K.enActMv.eam_tensatu || stateActMv == _K.enActMv.eam_elbow;
                break;
            case _K.enEnemyTypeNo.eet_Abo:
                rt_f = stateActMv == _K.enActMv.eam_ryubi || stateActMv == _K.enActMv.eam_bakuma;
                break;
            case _K.enEnemyTypeNo.eet_Bru:
            case _K.enEnemyTypeNo.eet_Ex04:
                rt_f = stateActMv == _K.enActMv.eam_headbutt || stateActMv == _K.enActMv.eam_tensatu;
                break;
            case _K.enEnemyTypeNo.eet_Chi:
                rt_f = stateActMv == _K.enActMv.eam_headbutt || stateActMv == _K.enActMv.eam_elbow;
                break;
            case _K.enEnemyTypeNo.eet_Mas:
                rt_f = stateActMv == _K.enActMv.eam_sobut;
                break;
            case _K.enEnemyTypeNo.eet_Cod:
            case _K.enEnemyTypeNo.eet_Soe:
                rt_f = stateActMv == _K.enActMv.eam_sobut || stateActMv == _K.enActMv.eam_bakuma;
                break;
            case _K.enEnemyTypeNo.eet_Jak:
            case _K.enEnemyTypeNo.eet_Ayu:
                rt_f = stateActMv == _K.enActMv.eam_sobut || stateActMv == _K.enActMv.eam_elbow || stateActMv == _K.enActMv.eam_bakuma;
                break;
            case _K.enEnemyTypeNo.eet_Cas:
            case _K.enEnemyTypeNo.eet_Sha:
                rt_f = stateActMv == _K.enActMv.eam_headbutt || stateActMv == _K.enActMv.eam_bakuma || stateActMv == _K.enActMv.eam_tensatu;
                break;
            case _K.enEnemyTypeNo.eet_Yam:
                rt_f = stateActMv == _K.enActMv.eam_kick || stateActMv == _K.enActMv.eam_elbow || stateActMv == _K.enActMv.eam_sobut
                    || stateActMv == _K.enActMv.eam_tensatu || stateActMv == _K.enActMv.eam_bakuma;
                break;
            case _K.enEnemyTypeNo.eet_Kod:
                rt_f = stateActMv == _K.enActMv.eam_headbutt || stateActMv == _K.enActMv.eam_bakuma || stateActMv == _K.enActMv.eam_sobut;
                break;
            case _K.enEnemyTypeNo.eet_Ex05:
                rt_f = stateActMv == _K.enActMv.eam_finB;
                break;
            case _K.enEnemyTypeNo.eet_Ex06:
            case _K.enEnemyTypeNo.eet_Ex07:
                rt_f = stateActMv == _K.enActMv.eam_tensatu;
                break;
            case _K.enEnemyTypeNo.eet_Wil:
            case _K.enEnemyTypeNo.eet_Ash:
                rt_f = stateActMv == _K.enActMv.eam_bakuma;
                break;
        }
        return rt_f;
    }

    /// <summary>
    /// Set forced move direction based on enemy type and state
    /// </summary>
    private void SetForceMove(_K.enEnemyTypeNo enemyType, ref _K.enActMv stateActMv)
    {
        // Any type without a case leaves stateActMv untouched. The handlers take the state by ref,
        // so they can rewrite the caller's value in place.
        switch (enemyType)
        {
            case _K.enEnemyTypeNo.eet_Wil: this.SetForceMoveAtk01Wil(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Row: this.SetForceMoveAtk02Row(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Lin: this.SetForceMoveAtk03Ldn(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_LinM: this.SetForceMoveAtk04Ldm(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Abo: this.SetForceMoveAtk05Abo(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Jef: this.SetForceMoveAtk06Jff(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Bru: this.SetForceMoveAtk07Brn(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Chi: this.SetForceMoveAtk08Chn(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Mas: this.SetForceMoveAtk09Msn(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Cod: this.SetForceMoveAtk10Cdy(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Jak: this.SetForceMoveAtk11Jak(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Cas: this.SetForceMoveAtk12Csy(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Sha: this.SetForceMoveAtk13Snn(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Ash: this.SetForceMoveAtk14Asd(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Yam: this.SetForceMoveAtk15Ymz(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Soe: this.SetForceMoveAtk16Sen(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Ayu: this.SetForceMoveAtk17Aym(ref stateActMv); break;
            case _K.enEnemyTypeNo.eet_Kod: this.SetForceMoveAtk18Kdn(ref stateActMv); break;
        }
    }

    /// <summary>
    /// Set throw item data for debug enemies
    /// </summary>
    public void SetThrowItemDt(
        bool charDebug_f,
        _K.enEnemyTypeNo charDebugType,
        _K.enItemName _ein,
        ref int throwInitY_input,
        ref int boundTs_input,
        ref float spdX_input,
        ref float spdY_input,
        ref float grvY_input)
    {
        // The animation object is chosen only from charDebugType. It receives the five values by
        // ref, so anything it assigns reaches the caller's variables directly, here the throw data
        // for item _ein.
        switch (charDebugType)
        {
            case _K.enEnemyTypeNo.eet_Wil: this.anmE01Wil.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Row: this.anmE02Row.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Lin: this.anmE03Ldn.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_LinM: this.anmE04Ldm.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Abo: this.anmE05Abo.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Jef: this.anmE06Jff.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Bru: this.anmE07Brn.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Chi: this.anmE08Chn.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Mas: this.anmE09Msn.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Cod: this.anmE10Cdy.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Jak: this.anmE11Jak.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Cas: this.anmE12Csy.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Sha: this.anmE13Snn.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Ash: this.anmE14Asd.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Yam: this.anmE15Ymz.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Soe: this.anmE16Sen.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Ayu: this.anmE17Aym.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Kod: this.anmE18Kdn.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Ex01: this.anmE19Ex01.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Ex02: this.anmE20Ex02.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Ex03: this.anmE21Ex03.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Ex04: this.anmE22Ex04.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Ex05: this.anmE23Ex05.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Ex06: this.anmE24Ex06.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Ex07: this.anmE25Ex07.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Ex08: this.anmE26Ex08.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Ex09: this.anmE27Ex09.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Ex10: this.anmE28Ex10.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Ex11: this.anmE29Ex11.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            case _K.enEnemyTypeNo.eet_Ex12: this.anmE30Ex12.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input); break;
            default:
                // Player and unknown types use the player's animation data
                this.anmPl.SetThrowItemDt(_ein, ref throwInitY_input, ref boundTs_input, ref spdX_input, ref spdY_input, ref grvY_input);
                break;
        }
    }

    /// <summary>
    /// Get jump parameter for enemy type
    /// </summary>
    private float GetJpDt(_K.enEnemyTypeNo enemyType, int personNo, _K.enEnmJumpType jumpType, _K.enEnmJumpConst jumpConst)
    {
        float rt;
        // The table row comes from the person's enemy level. Note that enmTypeDt is indexed by
        // enemyType - 1 at that level and column 2, while enemyJumpConst below is indexed by
        // enemyType itself.
        _K.enEnmLv enemyLv = this.personRefDt[personNo].enemyLv;
        int nc = this.soEnmTypeDt.enmTypeDt[(int)enemyType - 1, (int)enemyLv, 2];
        // A negative row number falls back to row 0, so the lookup below never uses a negative row
        // index.
        if (nc < 0)
        {
            nc = 0;
        }
        // Example: eet_Cod at row 1 asking for ejt_Jmp2 and ejc_JmpVx reads
        // enemyJumpConst[(int)eet_Cod, 1, (int)ejt_Jmp2, (int)ejc_JmpVx].
        rt = this.soEnmAtkDt.enemyJumpConst[(int)enemyType, nc, (int)jumpType, (int)jumpConst];
        if (jumpConst == _K.enEnmJumpConst.ejc_JmpVx)
        {
            rt *= 1.0f;
        }
        return rt;
    }

    /// <summary>
    /// Check if both players are in attack state (for training mode both-attack)
    /// </summary>
    public bool IsBeldelorBothAtkState()
    {
        bool rt_f = false;

        // In 1P mode the answer is false without looking at either slot.
        if (this.kDt.GetGameMode() == _K.enGameMode.egm_1P)
        {
            return rt_f;
        }
        // Slot 0 sets the result true when its person has a nonzero charState and is not in
        // ead_death, and slot 1 can only clear it. A slot with a negative id is skipped. If slot 0
        // is empty the result stays false, and if slot 1 is empty the answer rests on slot 0
        // alone.
        for (int i = 0; i < 2; i++)
        {
            int id = this.playerRefDt[i].id;
            if (id < 0)
            {
                continue;
            }
            if ((int)this.personRefDt[id].charState == 0 ||
                this.personRefDt[id].charDamage == _K.enActDm.ead_death)
            {
                // The break stops at the first slot that fails, so a failing slot 0 returns false
                // without checking slot 1.
                rt_f = false;
                break;
            }
            else if (i == 0)
            {
                rt_f = true;
            }
        }
        return rt_f;
    }

    /// <summary>
    /// For eet_Wil an eam_sobut state is turned back into eam_normal, and every other state passes
    /// through unchanged.
    /// </summary>
    private void SetForceMoveAtk01Wil(ref _K.enActMv stateActMv)
    {
        if (stateActMv == _K.enActMv.eam_sobut)
        {
            stateActMv = _K.enActMv.eam_normal;
        }
    }
    /// <summary>
    /// These handlers leave stateActMv as it was, so for their enemy types SetForceMove changes
    /// nothing.
    /// </summary>
    private void SetForceMoveAtk02Row(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk03Ldn(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk04Ldm(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk05Abo(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk06Jff(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk07Brn(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk08Chn(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk09Msn(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk10Cdy(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk11Jak(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk12Csy(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk13Snn(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk14Asd(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk15Ymz(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk16Sen(ref _K.enActMv stateActMv) { }
    private void SetForceMoveAtk17Aym(ref _K.enActMv stateActMv) { }
}
