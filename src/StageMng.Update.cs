/*
 * Runs the stage manager's scene lifecycle and its per-frame control. Start reads the loaded
 * scene's sequence number and uses it to pick the game mode, the mission-start counters, the
 * background music and, for duels, the map. It then records the scene-screen state and the saved
 * clear counts. Each frame, Update lazily resolves the input and data-load components, and on the
 * title scene it rebuilds the playable-character flags from saved progress. It then routes input
 * to the duel result, the survival result or the local or online pause handlers, counts down the
 * fade and post-match timers, and requests scene changes. The pause and result handlers share
 * pauseDt, onlinePauseDt and the previous stick values inputAxisYPast and inputAxisY2PPast, which
 * turn a held stick into a single menu step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// ステージ管理クラス.
/// </summary>
public partial class StageMng : MonoBehaviour
{
    /// <summary>
    /// Unity calls this once before the first Update. Everything it sets up is keyed off the
    /// sequence number of the loaded scene, and that number is stored in sceneScNo at the end so
    /// later frames can use it.
    /// </summary>
    private void Start()
    {
        // The sequence number is derived from the scene name through GetStageSeqNo. The two
        // if-chains below both branch on it, and they do so independently of each other.
        Konst._K.enStageSeq stgSeqNo = GetStageSeqNo(Application.loadedLevelName);

        // On the title the game mode is forced back to 1P and the achievement state is refreshed.
        if (stgSeqNo == Konst._K.enStageSeq.ess_Title)
        {
            this.kDt.SetGameMode(Konst._K.enGameMode.egm_1P);
            this.SetAchievement();
        }
        else if (stgSeqNo == Konst._K.enStageSeq.ess_Duel || stgSeqNo == Konst._K.enStageSeq.ess_DuelSelect ||
            stgSeqNo == Konst._K.enStageSeq.ess_OnDuelSelect || stgSeqNo == Konst._K.enStageSeq.ess_OnLineSelect)
        {
            // Every duel and duel-select sequence listed here switches to the 2PHit mode.
            // ess_OnDuel is not in this list, so this chain leaves its game mode unchanged.
            this.kDt.SetGameMode(Konst._K.enGameMode.egm_2PHit);
        }

        // This second chain picks the mission-start counters and the background music for each
        // sequence family. It is checked separately from the game-mode chain above.
        if (stgSeqNo == Konst._K.enStageSeq.ess_Survival)
        {
            // At floor division 0 the mission-start counters are set for the 1P-style flag pair.
            // The call is made twice, once with false and once with true as its last argument.
            if (kDt.svNumDt.floorDivNo == 0)
            {
                kDt.SetConcealItemNumMissionStart(true, false, false);
                kDt.SetConcealItemNumMissionStart(true, false, true);
            }
            else if(kDt.svNumDt.floorDivNo == 4)
            {
                SurvivalDt soSurvivalDt = Resources.Load<SurvivalDt>("SurvivalDt");
                svExtraStage = soSurvivalDt.svExtraStage[kDt.svNumDt.stageDivNo];
                // BGMNo is overwritten only when the extra-stage value is above ess_0. Otherwise
                // the music number kept in svNumDt stays as it was.
                if (svExtraStage > Konst._K.enSurvivalStageType.ess_0)
                {
                    kDt.svNumDt.BGMNo = svExtraStage;
                }
            }
            // Survival music comes from svNumDt.BGMNo, so it reflects any override made at floor
            // division 4.
            SndBGM.SetPlayBGM(stgSeqNo, 0, kDt.bgmRetro_f, kDt.svNumDt.BGMNo);
            this.SetSurvivalProgress();
        }
        else if (stgSeqNo == Konst._K.enStageSeq.ess_Duel)
        {
            // Local duel: the counters are set for the duel-style flag pair. bgmPlayNo starts at 2
            // but is always replaced below.
            kDt.SetConcealItemNumMissionStart(false, true, false);
            kDt.SetConcealItemNumMissionStart(false, true, true);
            bool duel2PLose = false;
            int bgmPlayNo = 2;

            int mapTypeName = 0;
            // duel2PLose picks which side's character is used when looking up the duel music and
            // the map below.
            if (kDt.IsDuel2PLose())
            {
                duel2PLose = true;
            }
            // When networking, the music follows !isHost. The host therefore passes false and the
            // guest passes true to GetPlayerTypeFromUseChrNoDuel.
            if (SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking == true)
            {
                // Column 0 of useDuelBGMSt holds the music number and column 1 the map type. Each
                // row is selected by the enemy type returned for the chosen side.
                bgmPlayNo = soEPlayBaseDt.useDuelBGMSt[(int)kDt.GetPlayerTypeFromUseChrNoDuel(!SingletonMonoBehaviour<InputReceiver>.Instance.isHost), 0];
            }
            else
            {
                bgmPlayNo = soEPlayBaseDt.useDuelBGMSt[(int)kDt.GetPlayerTypeFromUseChrNoDuel(duel2PLose), 0];
            }
            
            // The map always follows duel2PLose, even when networking, so the map row can differ
            // from the music row.
            mapTypeName = soEPlayBaseDt.useDuelBGMSt[(int)kDt.GetPlayerTypeFromUseChrNoDuel(duel2PLose), 1];
            // ess_0 is passed as the survival stage type because duel music does not use it.
            SndBGM.SetPlayBGM(stgSeqNo, bgmPlayNo, kDt.bgmRetro_f, Konst._K.enSurvivalStageType.ess_0);
            this.SetDuelStage(mapTypeName);
        }
        else if (stgSeqNo == Konst._K.enStageSeq.ess_OnDuel)
        {
            // Online duel: the counters are set the same way as for a local duel.
            kDt.SetConcealItemNumMissionStart(false, true, false);
            kDt.SetConcealItemNumMissionStart(false, true, true);
            bool duel2PLose = false;
            int bgmPlayNo = 2;
            int mapTypeName = 0;
            // Music follows !isHost, as in the networked local-duel path, while the map below is
            // always looked up with false.
            bgmPlayNo = soEPlayBaseDt.useDuelBGMSt[(int)kDt.GetPlayerTypeFromUseChrNoDuel(!SingletonMonoBehaviour<InputReceiver>.Instance.isHost), 0];
            mapTypeName = soEPlayBaseDt.useDuelBGMSt[(int)kDt.GetPlayerTypeFromUseChrNoDuel(false), 1];
            SndBGM.SetPlayBGM(stgSeqNo, bgmPlayNo, kDt.bgmRetro_f, Konst._K.enSurvivalStageType.ess_0);
            this.SetDuelStage(mapTypeName);
        }
        else
        {
            // Every other sequence, including the title, uses the 1P-style counter pair and music
            // number 0.
            kDt.SetConcealItemNumMissionStart(true, false, false);
            kDt.SetConcealItemNumMissionStart(true, false, true);
            SndBGM.SetPlayBGM(stgSeqNo, 0, kDt.bgmRetro_f, Konst._K.enSurvivalStageType.ess_0);
        }

        // Scene-screen state is reset to the first page of the current sequence before
        // SetSceneScreenObjects builds the screen objects.
        this.rndGimmickNo = 1;
        this.sceneScNo = stgSeqNo;
        this.sceneScPageNo = 0;
        this.SetSceneScreenObjects();
        // Both saved clear counts fall back to -1 when the key is absent.
        svDuelDt = SecuredPlayerPrefs.GetInt("saveDtKeyStgClear", -1);
        svSavaDt = SecuredPlayerPrefs.GetInt("saveDtKeySvlClear", -1);
        // gateOpenNo starts at -1 and stgStart_f is raised last, after every other field in Start
        // has been set.
        gateOpenNo = -1;
        stgStart_f = true;
    }

    #region Update
    /// <summary>
    /// ステージ更新.
    /// </summary>
    public void Update()
    {
        // This is checked every frame, so SetStgEnemyDtB is retried for as long as enmStDt stays
        // null.
        if (enmStDt == null)
        {
            SetStgEnemyDtB();   //全ての敵のStartの後の最初のフレームで出現データを確定
        }
        // localDuelCancel is raised when exit is chosen from the pause menu. Until the title scene
        // is active, the fade request is repeated every frame and the rest of Update is skipped.
        // The flag is cleared once the title is reached.
        if (localDuelCancel == true)
        {
            if (SceneManager.GetActiveScene().name.Equals("Scene00-Title"))
            {
                localDuelCancel = false;
            }
            else
            {
                this.SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
                return;
            }
        }
        //==========================================
        // キーボード、コントローラ管理情報構造体
        //==========================================
        if (inputK == null && GameObject.Find("Char").GetComponent<InputKey>() != null)
        {
            // The InputKey on the Char object is cached once it is found, so later frames skip the
            // lookup.
            inputK = GameObject.Find("Char").GetComponent<InputKey>();
        }

        //==========================================
        // ファイル情報の取得.
        //==========================================
        if (GameObject.Find("SoundObjects") != null)
        {
            // plyCharDt doubles as a one-time guard. The component lookups and the title setup
            // below run only on the first frame that SoundObjects exists and plyCharDt is still
            // unset.
            if (plyCharDt == null)
            {
                plyCharDt = GameObject.Find("SoundObjects").GetComponent<SingletonDataLoad>();
                plyCharSp = GameObject.Find("SoundObjects").GetComponent<SingletonSpriteLoad>();
                
                // Title only: the game menu, the characters in use and the keeping data are reset
                // to their defaults, and the playable flags are then rebuilt from the saves.
                if (Application.loadedLevelName == "Scene00-Title")
                {
                    goTitleFromStoryGameOver_f = false;
                    this.kDt.SetGameMenu(Konst._K.enGameMenu.egm_Story);
                    this.kDt.useChrNo1P = keepingDt.enEnemyTypeSeq1P.eet_Ex01;
                    this.kDt.useChrNo2P = keepingDt.enEnemyTypeSeq2P.eet_Ex02;
                    this.kDt.InitKeepingDt();

                    // The playable data is reinitialised with false before the saved progress sets
                    // flags, so the flags below come only from the save counts and the fixed
                    // unlocks.
                    plyCharDt.InitSetPlayableCharDtAll(false);

                    // stgClearD is -1 when nothing is saved, and in that case the loop below does
                    // not run.
                    int stgClearD = SecuredPlayerPrefs.GetInt("saveDtKeyStgClear", -1);
                    bool asch_f = false;
                    if (stgClearD <= 0)
                    {
                        if (SteamManager.Initialized
                            && Steamworks.SteamUserStats.GetAchievement("ACHIEVEMENT_CL_LEE", out asch_f))
                        {
                        }
                    }

                    if (stgClearD > 0)
                    {
                        // Each cleared stage index gets the true variant of SetPlayableCharFlags.
                        // For stgClearD = 3 this calls it with 0, 1 and 2.
                        for (int i = 0; i < stgClearD; i++)
                        {
                            SetPlayableCharFlags(i, true);
                        }
                    }

                    // gameAllClear_f is true when eet_Ash is playable in battle at Lv00. In that
                    // case the MenuSurvival sprite is scaled to zero, which hides it.
                    this.gameAllClear_f = plyCharDt.IsPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ash,
                        Konst._K.enPlayerableCharMode.epm_Battle, Konst._K.enEnmLv.eel_Lv00);
                    if (this.gameAllClear_f == true)
                    {
                        
                        Vector3 scaleSat = new Vector3(0, 0, 0);
                        GameObject.Find("Stage/MenuText/MenuSurvival").GetComponent<SpriteRenderer>().
                            transform.localScale = scaleSat;
                    }

                    // Unlike the read in Start, this read defaults to 0. The value is kept as
                    // initProgress, which GetSurvivalResultInput compares against to count newly
                    // released characters.
                    int svClear = SecuredPlayerPrefs.GetInt("saveDtKeySvlClear", 0);
                    kDt.svNumDt.initProgress = svClear;

                    if (svClear > 0)
                    {
                        // Each survival clear index gets the false variant. For svClear = 4 this
                        // calls it with 0 through 3.
                        for (int i = 0; i < svClear; i++)
                        {
                            SetPlayableCharFlags(i, false);
                        }

                        // Six or more survival clears make eet_Cas and eet_Sha playable in battle.
                        if (svClear >= 6)
                        {
                            plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Cas,
                                Konst._K.enPlayerableCharMode.epm_Battle, Konst._K.enEnmLv.eel_Lv00, true);
                            plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Sha,
                                Konst._K.enPlayerableCharMode.epm_Battle, Konst._K.enEnmLv.eel_Lv00, true);
                        }

                        // Each row of playableCharSecretReleaseInSurvival is a pair: column 0 must
                        // be 1 to enable the row, and column 1 is the clear count needed. For
                        // example, row 0 = {1, 5} with svClear = 5 releases eet_Ex03 in both
                        // battle and story. Rows 0 to 4 map to eet_Ex03 through eet_Ex07.
                        if (soEPlayBaseDt.playableCharSecretReleaseInSurvival[0, 0] == 1 && 
                            svClear >= soEPlayBaseDt.playableCharSecretReleaseInSurvival[0, 1])
                        {
                            plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ex03,
                                    Konst._K.enPlayerableCharMode.epm_Battle, Konst._K.enEnmLv.eel_Lv00, true);
                            plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ex03,
                                Konst._K.enPlayerableCharMode.epm_Story, Konst._K.enEnmLv.eel_Lv00, true);
                        }
                        if (soEPlayBaseDt.playableCharSecretReleaseInSurvival[1, 0] == 1 &&
                            svClear >= soEPlayBaseDt.playableCharSecretReleaseInSurvival[1, 1])
                        {
                            plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ex04,
                                    Konst._K.enPlayerableCharMode.epm_Battle, Konst._K.enEnmLv.eel_Lv00, true);

                            plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ex04,
                                Konst._K.enPlayerableCharMode.epm_Story, Konst._K.enEnmLv.eel_Lv00, true);
                        }
                        if (soEPlayBaseDt.playableCharSecretReleaseInSurvival[2, 0] == 1 &&
                            svClear >= soEPlayBaseDt.playableCharSecretReleaseInSurvival[2, 1])
                        {
                            plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ex05,
                                    Konst._K.enPlayerableCharMode.epm_Battle, Konst._K.enEnmLv.eel_Lv00, true);
                            plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ex05,
                                Konst._K.enPlayerableCharMode.epm_Story, Konst._K.enEnmLv.eel_Lv00, true);
                        }
                        if (soEPlayBaseDt.playableCharSecretReleaseInSurvival[3, 0] == 1 &&
                            svClear >= soEPlayBaseDt.playableCharSecretReleaseInSurvival[3, 1])
                        {
                            plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ex06,
                                    Konst._K.enPlayerableCharMode.epm_Battle, Konst._K.enEnmLv.eel_Lv00, true);
                            plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ex06,
                                Konst._K.enPlayerableCharMode.epm_Story, Konst._K.enEnmLv.eel_Lv00, true);
                        }
                        if (soEPlayBaseDt.playableCharSecretReleaseInSurvival[4, 0] == 1 &&
                            svClear >= soEPlayBaseDt.playableCharSecretReleaseInSurvival[4, 1])
                        {
                            plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ex07,
                                    Konst._K.enPlayerableCharMode.epm_Battle, Konst._K.enEnmLv.eel_Lv00, true);
                            plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ex07,
                                Konst._K.enPlayerableCharMode.epm_Story, Konst._K.enEnmLv.eel_Lv00, true);
                        }
                    }
                    // eet_Ex01 and eet_Ex02 are made playable in both modes whatever the save
                    // counts are.
                    plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ex01,
                            Konst._K.enPlayerableCharMode.epm_Story, Konst._K.enEnmLv.eel_Lv00, true);
                    plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ex02,
                            Konst._K.enPlayerableCharMode.epm_Story, Konst._K.enEnmLv.eel_Lv00, true);
                    plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ex01,
                            Konst._K.enPlayerableCharMode.epm_Battle, Konst._K.enEnmLv.eel_Lv00, true);
                    plyCharDt.SetPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ex02,
                            Konst._K.enPlayerableCharMode.epm_Battle, Konst._K.enEnmLv.eel_Lv00, true);
                    // enemyPlayable_f is recomputed only after every flag above is set, so it sees
                    // the final state.
                    plyCharDt.enemyPlayable_f = plyCharDt.IsEnemyPlayable(true);

                    SetTitleModeFont();
                }
            }
        }

        // The scene screen is also driven by two area thresholds: ess_02_1 past area 3, and
        // ess_08_4 past area 6.
        if (IsSceneScreen(false) || ((sceneScNo == Konst._K.enStageSeq.ess_02_1 && stgAreaNo > 3) ||
            (sceneScNo == Konst._K.enStageSeq.ess_08_4 && stgAreaNo > 6)))
        {
            SetSceneScreen();
        }
        // Input is routed only while no scene screen is showing. The result screens take priority
        // over pause handling.
        if (IsSceneScreen(true) == false)
        {
            //対戦モードのリザルト画面中の入力情報の取得
            if (refObj.duelResultState == Konst._K.enDuelResultState.eds_Result)
            {
                GetDuelResultInput();
            }
            //サバイバルのリザルト画面中の入力情報の取得
            else if (refObj.survivalResultState == Konst._K.enSurvivalResultState.ess_ResultB)
            {
                GetSurvivalResultInput();
            }
            //通常プレイ中
            else if ((GetDenyInput(0) == false || (GetDenyInput(1) == false && pauseDt.pausing_f == false))
                && !SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking)
            {
                // Local play is reached when 1P input is allowed, or when 2P input is allowed and
                // no pause is open, and only when not networking. The pause button is eib_D, with
                // keyboard key eik_S for each side.
                bool conStart1P = inputK.GetConfedButtonDown((int)GetInputConfigedButton(
                    Konst._K.enInputButton.eib_D, false), false, Konst._K.enInputButton.eib_D,
                    inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_S, false));
                bool conStart2P = inputK.GetConfedButtonDown((int)GetInputConfigedButton(
                    Konst._K.enInputButton.eib_D, true), true, Konst._K.enInputButton.eib_D,
                    inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_S, true));
                // If 1P may act and pressed, the 2P press is dropped, so 1P owns the pause when
                // both press in the same frame.
                if (GetDenyInput(0) == false && conStart1P == true)
                {
                    conStart2P = false;
                }

                bool fd = false;
                // fd is true only while fadeTime_dc is negative, so the pause cannot open during a
                // fade.
                if (this.bltObj.fadeTime_dc < 0){

                    fd = true;
                }
                // There are three ways to open the pause. 1P presses, 2P presses, or 1P presses
                // while 2P is disconnected and 2P input is allowed. In each case the pressing side
                // must not be in its continue wait.
                if (((refObj.playerRefDt[0].continueWaitTime_f == false
                    && conStart1P == true && GetDenyInput(0) == false && fd) ||
                    (refObj.playerRefDt[1].continueWaitTime_f == false
                    && conStart2P == true && GetDenyInput(1) == false && fd)) ||
                    (refObj.playerRefDt[1].continueWaitTime_f == false
                    && conStart1P == true && GetDenyInput(1) == false && fd && 
                    SingletonMonoBehaviour<InputReceiver>.Instance.discon2P))
                {
                    // pause2P_f is set only for a real 2P press with 2P connected, so a
                    // disconnected 2P's menu is driven by pad 1. Continue is preselected.
                    pauseDt.pausing_f = true;
                    pauseDt.pause2P_f = false;
                    if (conStart2P == true && !SingletonMonoBehaviour<InputReceiver>.Instance.discon2P)
                    {
                        pauseDt.pause2P_f = true;
                    }
                    pauseDt.mode = enPauseMode.epm_continue;
                    // inputStartPushing_f makes GetPausingInput ignore the D press that opened the
                    // pause, so it does not close on the same press.
                    pauseDt.inputStartPushing_f = true;
                    SndBGM.SetAndPlayEtcSE("SE43");
                    pauseDt.goTitle_f = false;
                }
            }
            else if((!GetOnlineMyDenyInput() && !onlinePauseDt.pausing_f) 
                && SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking)
            {
                // Online play only reads the local side's button. It opens the online pause only
                // when this side is not denied input and no online pause is open already.
                bool conStart1P = inputK.GetConfedButtonDown((int)GetInputConfigedButton(
                    Konst._K.enInputButton.eib_D, false), false, Konst._K.enInputButton.eib_D,
                    inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_S, false));
                bool fd = false;
                if (this.bltObj.fadeTime_dc < 0){

                    fd = true;
                }
                // The host checks player slot 0 and the guest checks slot 1 for the continue wait.
                int playerNumber;
                if (SingletonMonoBehaviour<InputReceiver>.Instance.isHost)
                {
                    playerNumber = 0;
                }
                else
                {
                    playerNumber = 1;
                }

                if (refObj.playerRefDt[playerNumber].continueWaitTime_f == false
                        && conStart1P == true && GetOnlineMyDenyInput() == false && fd)
                {
                    onlinePauseDt.pausing_f = true;
                    onlinePauseDt.mode = enOnlinePauseMode.eopm_continue;
                    onlinePauseDt.inputStartPushing_f = true;
                    // The InputReceiver's onlinePause flag is raised together with onlinePauseDt.
                    SingletonMonoBehaviour<InputReceiver>.Instance.onlinePause = true;
                    SndBGM.SetAndPlayEtcSE("SE43");
                    onlinePauseDt.goTitle_f = false;
                }
            }
            //ポーズボタン押下
            if (pauseDt.pausing_f == true)
            {
                //ポーズ中の入力情報の取得
                this.GetPausingInput(pauseDt.pause2P_f);
            }
            // The online pause is checked separately from the local pause, so both handlers run on
            // a frame where both flags are set.
            if (onlinePauseDt.pausing_f == true)
            {
                this.GetOnlinePausingInput();
            }

            // goTitleFromStoryGameOver_f is cleared in the title setup. While it stays raised,
            // input is denied and the fade to the title is requested again every frame.
            if (goTitleFromStoryGameOver_f == true)
            {
                SetDenyInput(true);
                this.SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
            }
        }
        //フェードアアウト中
        if (fadeOutWaitTime_dc > 0 && refObj.updateTime_f == true)
        {
            // The fade-out wait counts down only on frames where refObj.updateTime_f is true.
            fadeOutWaitTime_dc--;
        }

        //試合終了後の待ち時間
        if(SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking == false){
            // This runs offline only. For example, allDeadWait_dc = 3 becomes 2, then 1. At 1 the
            // area is advanced, the mission clear is checked unless a scene screen opened, and the
            // counter drops to 0. Zero or below does nothing.
            if (allDeadWait_dc > 1)
            {
                if (refObj.updateTime_f == true)
                {
                    allDeadWait_dc--;
                }
            }
            else if (allDeadWait_dc == 1)
            {
                if (refObj.updateTime_f == true)
                {
                    bool opscrFlg = false;
                    // SetAddStgAreaNo reports through opscrFlg whether a scene screen opened.
                    // IsMissionClear is skipped in that case.
                    SetAddStgAreaNo(ref opscrFlg);
                    if (opscrFlg == false)
                    {
                        IsMissionClear();
                    }
                    allDeadWait_dc--;
                }
            }
        }
        // stgUpdate_f is raised at the end of every frame except those that return early on the
        // localDuelCancel path.
        stgUpdate_f = true;
        // Once onlineVersusFade_f is set, the title fade is requested every frame unless an online
        // pause is open. The fader order is raised to 1100 first.
        if (onlineVersusFade_f && !onlinePauseDt.pausing_f)
        {
            bltObj.SetFaderSortingOrder(1100);
            this.SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
        }
    }
    #endregion
    /// <summary>
    /// AreaUpdate repeats the post-match countdown from Update, but without the networking check.
    /// </summary>
    public void AreaUpdate()
    {
        if (sceneScNo == Konst._K.enStageSeq.ess_08_4)
        {
            // On ess_08_4, a true result from SetSceneScreenHeriM8 lifts the input block unless
            // the mission is already cleared. At area 8 it also advances the area.
            bool oprScr_f = SetSceneScreenHeriM8();
            if (oprScr_f == true)
            {
                //シーン画面表示中だったらキー入力ブロックを解除(OP用のロック)
                if (refObj.cmnDt.missionClear_f == false)
                {
                    SetDenyInput(false);
                }
                if (stgAreaNo == 8)
                {
                    //エリアを増やす
                    SetAddStgAreaNo();
                }
            }
        }

        // This follows the same countdown as Update. Once the counter reaches 1, the area is
        // advanced and the mission clear may be checked, then it falls to 0 and stops.
        if (allDeadWait_dc > 1)
        {
            if (refObj.updateTime_f == true)
            {
                allDeadWait_dc--;
            }
        }
        else if (allDeadWait_dc == 1)
        {
            if (refObj.updateTime_f == true)
            {
                bool opscrFlg = false;
                SetAddStgAreaNo(ref opscrFlg);
                if (opscrFlg == false)
                {
                    IsMissionClear();
                }
                allDeadWait_dc--;
            }
        }
    }

    #region メソッド
    /// <summary>
    /// 選択されたキャラオブジェクト以外を非表示.
    /// </summary>
    public void SetClearUnuseEnemyObject(Konst._K.enStageSeq stgNo, bool player2P_f)
    {
        // ePlayBaseDt is reloaded into soEPlayBaseDt on every call, replacing the stored
        // reference.
        soEPlayBaseDt = Resources.Load<ePlayBaseDt>("ePlayBaseDt");
        // The non-duel character types are the default, and the duel variants replace them on
        // ess_Duel only.
        Konst._K.enEnemyTypeNo[] sltCharNo = new Konst._K.enEnemyTypeNo[2] {
            kDt.GetPlayerTypeFromUseChrNo(false), kDt.GetPlayerTypeFromUseChrNo(true) };
        if (stgNo == Konst._K.enStageSeq.ess_Duel)
        {
            sltCharNo = new Konst._K.enEnemyTypeNo[2] {
            kDt.GetPlayerTypeFromUseChrNoDuel(false), kDt.GetPlayerTypeFromUseChrNoDuel(true) };
        }
        // The two hierarchy paths are indexed by side: 0 for 1P and 1 for 2P.
        string[] playerName = new string[2] { 
            "Char/PlayerObject/PlayerSprite/EnemyDebugPrefabs/", 
            "Char/PlayerObject/PlayerSprite2/EnemyDebugPrefabs/" };

        int pljNo = 0;
        if (player2P_f == true)
        {
            pljNo = 1;
        }

        Konst._K.enEnemyTypeNo enmName = Konst._K.enEnemyTypeNo.eet_non;

        // Only types in the eet_Wil–eet_Kod or eet_Ex01–eet_Ex08 ranges are kept. Any other type
        // leaves enmName at eet_non.
        if ((sltCharNo[pljNo] >= Konst._K.enEnemyTypeNo.eet_Wil &&
            sltCharNo[pljNo] <= Konst._K.enEnemyTypeNo.eet_Kod) ||
            (sltCharNo[pljNo] >= Konst._K.enEnemyTypeNo.eet_Ex01 &&
            sltCharNo[pljNo] <= Konst._K.enEnemyTypeNo.eet_Ex08))
        {
            enmName = sltCharNo[pljNo];
        }
        // Only the entry at index enmName - 1 is activated, together with the named child object.
        // If the type's numeric value is 5, entry 4 of enemyObjName and of enemyObjChildName is
        // used.
        for(int i = 0; i < 30; i++)
        {
            if (i == (int)(enmName - 1))
            {
                GameObject enmObj = GameObject.Find(playerName[pljNo] + soEPlayBaseDt.enemyObjName[i]);
                enmObj.SetActive(true);

                if (enmObj.transform.Find(soEPlayBaseDt.enemyObjChildName[i]).gameObject != null)
                {
                    enmObj.transform.Find(soEPlayBaseDt.enemyObjChildName[i]).gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 対戦モード時のリザルトに表示する入力メソッド.
    /// </summary>
    private void GetDuelResultInput()
    {
        //ゲームパッド入力の取得（1P）.
        Vector2 axesInput = this.inputK.GetAxes(GamepadInput.GamePad.Index.One,false);

        //ゲームパッド入力の取得（2P）.
        Vector2 axesInput2P = this.inputK.GetAxes(GamepadInput.GamePad.Index.Two,false);

        //D ボタン押下状態の取得.
        bool buttonD = this.inputK.GetConfedButtonDown((int)this.GetInputConfigedButton(
            Konst._K.enInputButton.eib_D,false), false, Konst._K.enInputButton.eib_D,
            this.inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_S, false));

        //B ボタン押下状態の取得.
        bool buttonB = this.inputK.GetConfedButtonDown((int)this.GetInputConfigedButton(
            Konst._K.enInputButton.eib_B,false), false, Konst._K.enInputButton.eib_B,
            this.inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_B, false));

        //A ボタン押下状態の取得.
        bool buttonA = this.inputK.GetConfedButtonDown((int)this.GetInputConfigedButton(
            Konst._K.enInputButton.eib_A,false), false, Konst._K.enInputButton.eib_A,
            this.inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_A, false));

        //押されたボタンによって処理を分岐
        if (buttonD == true || buttonB == true || buttonA == true || transitFromDuelResult_f == true)
        {
            // A local duel goes to character select or the title. Any other menu runs the online
            // re-search path.
            if (kDt.GetGameMenu() == Konst._K.enGameMenu.egm_Duel)
            {
                switch (this.duelResultMenu)
                {
                    case enDuelResultMode.erm_continue:
                        //シーン遷移.
                        this.SetFadeOutAndStageChange(0, -1, 0, "Duel00CharSelect", false,false);
                        break;
                    case enDuelResultMode.erm_exitGame:
                        //シーン遷移.
                        this.SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
                        break;
                }
            }
            else
            {
                switch (this.duelResultMenu)
                {
                    // Online continue closes the session and stands by for a new match. It shows
                    // the search dialog with a wait animation and starts a 30-unit session timer.
                    // The menu then moves to erm_onNextDuleWait, which no case below handles.
                    case enDuelResultMode.erm_continue:

                        SingletonMonoBehaviour<NetworkManager>.Instance.CloseSession(false, false);
                        SingletonMonoBehaviour<NetworkManager>.Instance.SetStandBy();

                        bltObj.OnlineDt.tfOnlineSearch.localScale = scaleNormal;
                        bltObj.OnlineDt.tfOnlineSearch.localPosition = new Vector3(
                            190, 70, 0);
                        bltObj.OnlineDt.tfOnlineSearchDialogText.localPosition = Vector3.zero;
                        bltObj.OnlineDt.srOnlineSearchDialogText.sprite = kDt.lgOnSpDt.stOnTextRival;
                        bltObj.OnlineDt.srOnlineSearchDialogText.sortingOrder = 403;
                        bltObj.OnlineDt.srOnlineDialogBack.sortingOrder = 401;
                        GameObject.Find("WaitAnimation").GetComponent<NetworkWaitAnimation>().SetSortingOrder(402);
                        // Only the wait animation's x position differs for French text.
                        if (kDt.IsFrench())
                        {
                            GameObject.Find("WaitAnimation").GetComponent<Transform>().localPosition = new Vector3(
                            90.0f, 1.4f, 0.0f);
                        }
                        else
                        {
                            GameObject.Find("WaitAnimation").GetComponent<Transform>().localPosition = new Vector3(
                            94, 1.4f, 0.0f);
                        }
                        GameObject.Find("WaitAnimation").GetComponent<NetworkWaitAnimation>().StartAnimation();
                        bltObj.OnlineDt.srOnlineDialogChar.sprite = kDt.lgOnSpDt.spNone;
                        bltObj.OnlineDt.srOnlineDialogChar2.sprite = kDt.lgOnSpDt.spNone;
                        bltObj.OnlineDt.tfCursor.localScale = scaleZero;
                        // The previous online state is kept in beforeState before switching to the
                        // search state.
                        kDt.beforeState = kDt.onlineState;
                        kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Search;

                        SingletonMonoBehaviour<NetworkManager>.Instance.ClearSessionTimer();
                        SingletonMonoBehaviour<NetworkManager>.Instance.SetSessionTimer(30);
                        this.bltObj.SetFaderSortingOrder(400);
                        this.duelResultMenu = enDuelResultMode.erm_onNextDuleWait;
                        break;
                    case enDuelResultMode.erm_exitGame:
                        this.SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
                        break;
                }
            }
            // Once confirmed, transitFromDuelResult_f keeps this branch running on later frames
            // without a press, so the chosen action is requested again each frame.
            transitFromDuelResult_f = true;
        }
        else if((axesInput.y != 0 && this.inputAxisYPast == 0) ||
            (axesInput2P.y != 0 && this.inputAxisY2PPast == 0))
        {
            // A fresh stick press toggles between continue and exit. A fresh press means the y
            // axis is non-zero now and was zero on the previous frame, on either pad.
            if (this.duelResultMenu == enDuelResultMode.erm_continue)
            {
                this.duelResultMenu = enDuelResultMode.erm_exitGame;
            }
            else if (this.duelResultMenu == enDuelResultMode.erm_exitGame)
            {
                this.duelResultMenu = enDuelResultMode.erm_continue;
            }
            transitFromDuelResult_f = false;
        }

        // The current stick values are stored here so the next frame can detect a fresh press.
        this.inputAxisYPast = axesInput.y;
        this.inputAxisY2PPast = axesInput2P.y;

        // While waiting for a match, both checks run in the same frame. If a match is found and
        // the timer has also expired, the not-found state set second takes effect.
        if(duelResultMenu == enDuelResultMode.erm_onNextDuleWait)
        {
            if(SingletonMonoBehaviour<NetworkManager>.Instance.GetFindMatchPlayer() == true){

                bltObj.OnlineDt.srOnlineSearchDialogText.sprite = kDt.lgOnSpDt.stOnTextFindRival;
                GameObject.Find("WaitAnimation").GetComponent<NetworkWaitAnimation>().EndAnimation();
                this.kDt.InitKeepingDt();
                this.kDt.SetGameMode(Konst._K.enGameMode.egm_2PHit);
                kDt.onlineState = Konst._K.enOnlineState.eOnlineState_Duel;
                SingletonMonoBehaviour<NetworkManager>.Instance.SetGameMode(kDt.onlineState);
                bltObj.SetFaderSortingOrder(500);
                bltObj.SetFaderColor(0.0f);

                this.duelResultMenu = enDuelResultMode.erm_onFindNextDuel;
            }

            if (SingletonMonoBehaviour<NetworkManager>.Instance.GetSessionTimer())
            {

                bltObj.OnlineDt.srOnlineSearchDialogText.sprite = kDt.lgOnSpDt.stOnTextCantRival;
                bltObj.OnlineDt.srOnlineDialogChar.sprite = kDt.lgOnSpDt.spNone;
                bltObj.OnlineDt.srOnlineDialogChar2.sprite = kDt.lgOnSpDt.spNone;

                this.duelResultMenu = enDuelResultMode.erm_onNotFindDuelMember;
            }
        }

        // Each end state requests its scene change on every frame it persists: the title when no
        // rival is found, and VersusLobby when one is.
        if (duelResultMenu == enDuelResultMode.erm_onNotFindDuelMember)
        {
            //黒フェードを表示
            bltObj.SetFaderSortingOrder(500); 
            this.SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
        }
        if(duelResultMenu == enDuelResultMode.erm_onFindNextDuel)
        {
            this.SetFadeOutAndStageChange(0, -1, 0, "VersusLobby", false, false);
        }
    }

    /// <summary>
    /// サバイバルモード時のリザルトに表示する入力メソッド.
    /// </summary>
    private void GetSurvivalResultInput()
    {
        // This method acts only in the ess_ResultB state. The switch to ess_ResultA below stops
        // further handling on later frames.
        if (this.refObj.survivalResultState != Konst._K.enSurvivalResultState.ess_ResultB)
        {
            return ;
        }

        //D ボタン押下状態の取得.
        bool buttonD = this.inputK.GetConfedButtonDown((int)this.GetInputConfigedButton(
            Konst._K.enInputButton.eib_D, false), false, Konst._K.enInputButton.eib_D,
            this.inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_S, false));

        //B ボタン押下状態の取得.
        bool buttonB = this.inputK.GetConfedButtonDown((int)this.GetInputConfigedButton(
            Konst._K.enInputButton.eib_B, false), false, Konst._K.enInputButton.eib_B,
            this.inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_B, false));

        //A ボタン押下状態の取得.
        bool buttonA = this.inputK.GetConfedButtonDown((int)this.GetInputConfigedButton(
            Konst._K.enInputButton.eib_A,false), false, Konst._K.enInputButton.eib_A,
            this.inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_A, false));

        //押されたボタンによって処理を分岐
        if (buttonD == true || buttonB == true || buttonA == true || transitFromSurvivalResult_f == true)
        {
            // The stage count is capped at the value of ess_8 before it is compared with the
            // progress stored at the title.
            int svStgNo = kDt.svNumDt.stageNo;
            int iProgress = kDt.svNumDt.initProgress;
            if (svStgNo > (int)Konst._K.enSurvivalStageType.ess_8)
            {
                svStgNo = (int)Konst._K.enSurvivalStageType.ess_8;
            }
            // addStCharNum counts the stages cleared past the saved progress. For example, stageNo
            // 5 with initProgress 3 gives 2, so the release display is shown before leaving.
            int addStCharNum = svStgNo - kDt.svNumDt.initProgress;
            if (addStCharNum > 0)
            {
                // The first confirm shows the character-release display and sets svTimeCount_dc to
                // 150. A later confirm fades to the title at fader order 1000.
                if (playerbleCharFromSurvivalResult_f == false)
                {
                    this.refObj.survivalResultState = Konst._K.enSurvivalResultState.ess_ResultA;
                    this.playerbleCharFromSurvivalResult_f = true;
                    //画面遷移入力有効
                    this.transitFromSurvivalResult_f = false;
                    this.bltObj.SetFaderSortingOrder(399);
                    this.bltObj.SetSortingOrderForPushAnyKey(400);
                    this.bltObj.SetPlayableCharReleaseDispInSurvival(false);
                    this.bltObj.svTimeCount_dc = 150;
                }
                else
                {
                    //フェードアウト
                    this.bltObj.SetPlayableCharReleaseDispInSurvival(true);
                    this.bltObj.SetFaderSortingOrder(1000);
                    this.SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
                    this.transitFromSurvivalResult_f = true;
                }
            }
            else
            {
                //シーン遷移.
                this.SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
                // With nothing newly released, the title fade is requested again on later frames
                // through the raised transit flag.
                transitFromSurvivalResult_f = true;
            }
        }
    }

    /// <summary>
    /// ポーズ中の入力情報の取得.
    /// </summary>
    /// <param name="pause2P_f">2Pのポーズか.</param>
    private void GetPausingInput(bool pause2P_f)
    {
        // A 2P pause reads pad Two and compares against the 2P previous stick value.
        GamepadInput.GamePad.Index pIndex = GamepadInput.GamePad.Index.One;
        float pastY = this.inputAxisYPast;
        if (pause2P_f == true)
        {
            pIndex = GamepadInput.GamePad.Index.Two;
            pastY = this.inputAxisY2PPast;
        }

        //ゲームパッド入力の取得(1P or 2P).
        Vector2 axesInput = this.inputK.GetAxes(pIndex,false);

        //D ボタン押下状態の取得.
        bool buttonD = this.inputK.GetConfedButtonDown((int)this.GetInputConfigedButton(
            Konst._K.enInputButton.eib_D, pause2P_f), pause2P_f, Konst._K.enInputButton.eib_D,
            this.inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_S, false));

        //B ボタン押下状態の取得.
        bool buttonB = this.inputK.GetConfedButtonDown((int)this.GetInputConfigedButton(
            Konst._K.enInputButton.eib_B, pause2P_f), pause2P_f, Konst._K.enInputButton.eib_B,
            this.inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_B, pause2P_f));

        //A ボタン押下状態の取得.
        bool buttonA = this.inputK.GetConfedButtonDown((int)this.GetInputConfigedButton(
            Konst._K.enInputButton.eib_A, pause2P_f), pause2P_f, Konst._K.enInputButton.eib_A,
            this.inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_A, pause2P_f));

        //ポーズボタンをまだ離してなかったら入力を受け付けない.
        if (buttonD == true && this.pauseDt.inputStartPushing_f == true)
        {
            return;
        }
        // The guard is cleared on the first frame D is not pressed, after which D closes the
        // pause.
        this.pauseDt.inputStartPushing_f = false;

        if (axesInput.y != 0 && pastY == 0)
        {
            //入力を受け付けない状態でなければ
            if (GetDenyInput(((int)(pIndex))-1) == false || (SingletonMonoBehaviour<InputReceiver>.Instance.discon2P &&
                GetDenyInput(1) == false))
            {
                // While the online pause is in the disconnected mode, the selection stays fixed.
                if (this.onlinePauseDt.mode != enOnlinePauseMode.eopm_disconnected)
                {
                    if (this.pauseDt.mode == enPauseMode.epm_continue)
                    {
                        this.pauseDt.mode = enPauseMode.epm_exitGame;
                    }
                    else
                    {
                        this.pauseDt.mode = enPauseMode.epm_continue;
                    }
                }
            }
        }

        // Both previous stick values are set from this pad, so the other side's edge detection
        // also sees this value.
        this.inputAxisYPast = axesInput.y;
        this.inputAxisY2PPast = axesInput.y;
        // D always closes the pause. B or A closes it only when continue is selected and the
        // online pause is not disconnected. pausedInput_f marks that the pause was closed by
        // input.
        if (buttonD == true || ((buttonB == true && this.pauseDt.mode
            == enPauseMode.epm_continue && this.onlinePauseDt.mode != enOnlinePauseMode.eopm_disconnected)
            || (buttonA == true && this.pauseDt.mode
            == enPauseMode.epm_continue && this.onlinePauseDt.mode != enOnlinePauseMode.eopm_disconnected)))
        {
            //Aボタン押下
            this.pauseDt.pausing_f = false;
            this.pauseDt.pausedInput_f = true;
        }
        //ポーズ解除中
        if (this.pauseDt.goTitle_f == true)
        {
            this.SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);
        }
        //タイトルへ戻る指定していたら
        else if (buttonA == true && this.pauseDt.mode == enPauseMode.epm_exitGame)
        {
            // Exit raises goTitle_f and localDuelCancel, which makes Update keep requesting the
            // title until it loads. It also denies input before starting the fade.
            this.pauseDt.goTitle_f = true;

            this.localDuelCancel = true;
            //入力を受け付けなくする.
            this.SetDenyInput(true);
            //フェードアウト
            this.SetFadeOutAndStageChange(0, -1, 0, "Scene00-Title", false, false);

        }
    }
    #endregion
}
