/*
 * Runs several scripted scenes frame by frame: a walk that ends in a fall through the floor, and
 * two helicopter take-offs. Each scene method returns true once its end condition holds. They
 * share per-scene animeFr/animeIndex counters, which SetSceneScreenAnimeIndex advances by checking
 * sceneScNo, and a shared sceneTime tick counter. The same class also offsets two-player start
 * positions by scene name, clamps ladder X positions, and pushes a position out of raised map
 * chips. It unlocks playable characters from saved clear progress and records pad and keyboard key
 * configuration into kDt and SecuredPlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class StageMng : MonoBehaviour {
    /// <summary>
    /// Runs one frame of the villa scene and returns true once the fall has gone on long enough.
    /// Index 0 waits, 1-4 loop the walk, 5-10 step through the thumb poses, 11-12 wait, and 13
    /// onward falls. The timed steps only advance when sceneScNo is ess_11_3, because
    /// SetSceneScreenAnimeIndex only touches scVillaDt in that branch.
    /// </summary>
    private bool SetSceneScreenVilla() {

        //ここで、終了フラグを出力する
        bool endScScreenVilla_f = false;

        // animeFr counts update ticks spent in the current index; SetSceneScreenAnimeIndex
        // compares it against the hold length passed in and resets it to 0 on advancing.
        if (refObj.updateTime_f) {
            scVillaDt.animeFr++;
        }
        // Each case passes the hold length for its pose and the index to go to next; indices 13
        // and above have no case, so from there only the movement code below drives the scene.
        switch (scVillaDt.animeIndex) {
            case 0:
                SetSceneScreenAnimeIndex(scVillaDt.frWaitWalk, scVillaDt.animeIndex + 1);
                break;
            case 1:  case 2: case 3:
                SetSceneScreenAnimeIndex(scVillaDt.frWalkAnime, scVillaDt.animeIndex + 1);
                break;
            case 4:
                // Index 4 wraps back to 1, so the walk cycle 1-2-3-4 repeats; the only way out of
                // it is the terminalPosX check further down, which jumps straight to 5.
                SetSceneScreenAnimeIndex(scVillaDt.frWalkAnime, 1);
                break;
            case 5: // 指を立てている姿勢
                SetSceneScreenAnimeIndex(scVillaDt.frWaitThumbDown, scVillaDt.animeIndex + 1);
                break;
            case 6: // 指を倒していく姿勢１
                SetSceneScreenAnimeIndex(scVillaDt.frThumbDown1, scVillaDt.animeIndex + 1);
                break;
            case 7: // 指を倒していく姿勢２
                SetSceneScreenAnimeIndex(scVillaDt.frThumbDown2, scVillaDt.animeIndex + 1);
                break;
            case 8: // 指を倒していく姿勢３
                SetSceneScreenAnimeIndex(scVillaDt.frThumbDown3, scVillaDt.animeIndex + 1);
                break;
            case 9: // 指を倒していく姿勢4
                SetSceneScreenAnimeIndex(scVillaDt.frThumbDown4, scVillaDt.animeIndex + 1);
                break;
            case 10: // 指を倒した姿勢
                SetSceneScreenAnimeIndex(scVillaDt.frThumbDown5, scVillaDt.animeIndex + 1);
                break;
            case 11: // 下が開くまで待つ
                SetSceneScreenAnimeIndex(scVillaDt.frWaitHoleOpen, scVillaDt.animeIndex + 1);
                break;
            case 12: // 落ちるまで待つ
                SetSceneScreenAnimeIndex(scVillaDt.frWaitFall, scVillaDt.animeIndex + 1);
                break;
        }

        // Base indices into scSc.GetSceneScreen: 97 for the player renderer and 79 for
        // srVillaScCas; each pose adds a small offset to one of them.
        int spNoP = 97;
        int spNoC = 79;
        switch (scVillaDt.animeIndex) {
            case 0:
                SetSceneScreenSprites(spNoP, spNoC);
                break;
            case 1: case 2: case 3:
                // Walk frames: index 1 gives 97, 2 gives 98, 3 gives 99, and case 4 below gives 98
                // again, so the loop shows 97, 98, 99, 98.
                SetSceneScreenSprites(spNoP + scVillaDt.animeIndex - 1, spNoC);
                break;
            case 4:
                SetSceneScreenSprites(spNoP + 1, spNoC);
                break;
            case 5:
                SetSceneScreenSprites(spNoP, spNoC);
                break;
            case 6:
                SetSceneScreenSprites(spNoP, spNoC + 1);
                break;
            case 7:
                SetSceneScreenSprites(spNoP, spNoC + 2);
                break;
            case 8:
                SetSceneScreenSprites(spNoP, spNoC + 3);
                break;
            case 9:
                SetSceneScreenSprites(spNoP, spNoC + 4);
                break;
            // Indices 10-12 hold the last thumb sprite (79 + 5 = 84); index 13 switches the player
            // to 100 for the fall, and higher indices keep whatever was set last.
            case 10: case 11: case 12:
                SetSceneScreenSprites(spNoP, spNoC + 5);
                break;
            case 13:
                SetSceneScreenSprites(spNoP + 3, spNoC + 5);
                break;
        }

        // sceneTime is the scene-wide tick counter that the fall's end test below compares
        // against.
        if (refObj.updateTime_f) {
            sceneTime++;
        }

        Vector3 playerPos = srVillaScPlayer.transform.position;

        // While walking, the player moves right by walkSpeed * updateTimeDelta * 5, snapped by
        // ChangeDotScale. Both the speed and terminalPosX are multiplied by 5, so they use the
        // same units. On reaching the stop point x is clamped and the scene jumps to index 5 with
        // animeFr reset, so the next pose starts its hold from zero.
        if (scVillaDt.animeIndex >= 1 && scVillaDt.animeIndex <= 4) {
            float d = scVillaDt.walkSpeed * refObj.updateTimeDelta * 5f;
            playerPos.x = refObj.ChangeDotScale(playerPos.x + d);
            if (playerPos.x >= scVillaDt.terminalPosX * 5f) {
                playerPos.x = scVillaDt.terminalPosX * 5f;
                scVillaDt.animeIndex = 5;
                scVillaDt.animeFr = 0;
            }
        } else if (scVillaDt.animeIndex >= 13) {
            // Each frame of the fall lowers y by fallSpeed * updateTimeDelta * 5, snapped by
            // ChangeDotScale.
            float d2 = scVillaDt.fallSpeed * refObj.updateTimeDelta * 5f;
            playerPos.y = refObj.ChangeDotScale(playerPos.y - d2);

            // timeCountStartToFall holds the ticks counted before index 13, so this ends the scene
            // about frFadeOut ticks into the fall; e.g. with 300 ticks before falling and
            // frFadeOut 60, the flag is set once sceneTime passes 360.
            if (sceneTime > (scVillaDt.frFadeOut + scVillaDt.timeCountStartToFall)) {
                endScScreenVilla_f = true;
            }

        } else if (scVillaDt.animeIndex == FO_WAIT_TIME_SURVIVAL) {
            srVillaScHole.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        // The position is written back on every call, even on frames where no branch changed it.
        srVillaScPlayer.transform.position = playerPos;


        return endScScreenVilla_f;
    }

    /// <summary>
    /// Fetches both renderers' sprites by index from scSc on every call; the villa scene calls it
    /// each frame.
    /// </summary>
    private void SetSceneScreenSprites(int spriteNoPlayer, int spriteNoCas) {
        srVillaScPlayer.sprite = scSc.GetSceneScreen(spriteNoPlayer);
        srVillaScCas.sprite = scSc.GetSceneScreen(spriteNoCas);
    }

    /// <summary>
    /// Advances whichever scene data matches sceneScNo to nextAnimeIndex once its animeFr exceeds
    /// maxAnimeFr. Because the test is strictly greater and animeFr restarts at 0, a hold of 10
    /// shows the pose for 11 ticks. For any other sceneScNo nothing happens. The target data is
    /// chosen by sceneScNo, not by the caller, so a caller must be running under the matching scene
    /// number.
    /// </summary>
    private void SetSceneScreenAnimeIndex(int maxAnimeFr, int nextAnimeIndex) {
        if (sceneScNo == Konst._K.enStageSeq.ess_04to05) {
            // Ticks spent before index 13 are added to timeCountStartToBackWalk, but only on
            // update ticks.
            if (scSnatchDt.animeIndex < 13) {
                if (refObj.updateTime_f) {
                    scSnatchDt.timeCountStartToBackWalk++;
                }
            }
            if (scSnatchDt.animeFr > maxAnimeFr) {
                scSnatchDt.animeIndex = nextAnimeIndex;
                scSnatchDt.animeFr = 0;

                // Sound effects play when an index is entered: 10 plays SE54, and 1 and 6 play
                // SE53. Entering 13 or 15 bumps walkSETimes_c and plays SE53 only while the count
                // is below 8, so at most seven of those steps make a sound.
                switch (scSnatchDt.animeIndex) {
                case 10:
                    SndBGM.SetAndPlayEtcSE("SE54");
                    break;
                case 1: case 6:
                    SndBGM.SetAndPlayEtcSE("SE53");
                    break;
                case 13: case 15:
                    scSnatchDt.walkSETimes_c++;
                    if (scSnatchDt.walkSETimes_c < 8) {
                        SndBGM.SetAndPlayEtcSE("SE53");
                    }
                    break;
                }
            }
        } else if (sceneScNo == Konst._K.enStageSeq.ess_11_3) {
            // Counts the ticks spent before the fall starts; SetSceneScreenVilla adds this to
            // frFadeOut to decide when the villa scene ends.
            if (scVillaDt.animeIndex < 13) {
                if (refObj.updateTime_f) {
                    scVillaDt.timeCountStartToFall++;
                }
            }
            if (scVillaDt.animeFr > maxAnimeFr) {
                scVillaDt.animeIndex = nextAnimeIndex;
                scVillaDt.animeFr = 0;
            }
        } else if (sceneScNo == Konst._K.enStageSeq.ess_02_1) {
            // Both helicopter scenes only advance and reset the frame counter, with no extra
            // counting or sound.
            if (scHeriM2Dt.animeFr > maxAnimeFr) {
                scHeriM2Dt.animeIndex = nextAnimeIndex;
                scHeriM2Dt.animeFr = 0;
            }
        } else if (sceneScNo == Konst._K.enStageSeq.ess_08_4) {
            if (scHeriM8Dt.animeFr > maxAnimeFr) {
                scHeriM8Dt.animeIndex = nextAnimeIndex;
                scHeriM8Dt.animeFr = 0;
            }
        }
    }

    /// <summary>
    /// Runs one frame of the first helicopter scene and returns true once the helicopter has
    /// climbed for frWaitGameClear ticks. Index 0 waits for stgAreaNo 6 or 7, then 1-3 step through
    /// standing, boarding and the pre-flight wait. At 4 the helicopter rises instead of hovering.
    /// </summary>
    private bool SetSceneScreenHeriM2() {

        //ここで、終了フラグを出力する
        bool endScScreenHeriM2_f = false;

        if (refObj.updateTime_f) {
            scHeriM2Dt.animeFr++;
        }
        int spNoHeri = 72; // ヘリ初期位置

        switch (scHeriM2Dt.animeIndex) {
            case 0:

                // At area 6 input is denied and SetAddStgAreaNo runs; the index itself only moves
                // on an update tick. Area 7 also starts the sequence, without those two calls.
                if (stgAreaNo == 6) {
                    SetDenyInput(true);
                    SetAddStgAreaNo();
                    if (refObj.updateTime_f) {
                        scHeriM2Dt.animeIndex++;
                    }
                } else if (stgAreaNo == 7) {
                    if (refObj.updateTime_f) {
                        scHeriM2Dt.animeIndex++;
                    }
                }
                break;

            case 1:
                SetSceneScreenAnimeIndex(scHeriM2Dt.frStand, scHeriM2Dt.animeIndex + 1);
                break;

            case 2:
                SetSceneScreenAnimeIndex(scHeriM2Dt.frEmbarkation, scHeriM2Dt.animeIndex + 1);
                // Index 2 shows sprite 73, the helicopter base 72 plus one.
                srHeriJake.sprite = scSc.GetSceneScreen(spNoHeri + 1);
                break;
            case 3:
                SetSceneScreenAnimeIndex(scHeriM2Dt.frWaitFlight, scHeriM2Dt.animeIndex + 1);
                srHeriJake.sprite = scSc.GetSceneScreen(spNoHeri + 1);
                // Scale 0 hides srHeriJake while its sprite stays assigned.
                srHeriJake.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
                // If the call above just moved to index 4, sceneTime restarts at 0 here, so the
                // frWaitGameClear wait is measured from take-off rather than from the scene start.
                if (scHeriM2Dt.animeIndex == 4) {
                    sceneTime = 0;
                }
                break;

        }
        if (refObj.updateTime_f) {
            sceneTime++;
        }

        // ヘリ,座標を求める.
        Vector3 heriPos = goHeriM2.transform.position;

        // The helicopter only moves on update ticks, so paused frames leave it where it is.
        if (refObj.updateTime_f){

            if (scHeriM2Dt.animeIndex <= 3) {

                // hovering
                int shiftTime = scHeriM2Dt.frHover * scHeriM2Dt.hoverShiftTimes * 4;
                // Hovering runs on a cycle of frHover * hoverShiftTimes * 4 ticks. frHover and
                // hoverShiftTimes must both be nonzero, or these modulo operations throw
                // DivideByZeroException.
                int shiftCount = sceneTime % shiftTime;
                int shiftChk = shiftCount % scHeriM2Dt.frHover;
                float shiftValue = 0.0f;

                // A step happens only on ticks that are a multiple of frHover. Multiples up to 3 *
                // frHover go up 5, and later ones go down 5. E.g. frHover 10 and hoverShiftTimes 2
                // give an 80-tick cycle: ticks 0, 10, 20, 30 add 5, ticks 40, 50, 60, 70 subtract
                // 5, and every other tick adds 0.
                if (shiftChk == 0) {
                    shiftValue = 5.0f;
                    if (shiftCount < scHeriM2Dt.frHover) {
                        shiftValue = -5.0f;
                    }
                    if (shiftCount > scHeriM2Dt.frHover * 3) {
                        shiftValue = -5.0f;
                    }
                    if (shiftCount == 0) {
                        shiftValue = 5.0f;
                    }
                }

                heriPos.y += shiftValue;

            } else {

                // After take-off the helicopter climbs by upSpeed * updateTimeDelta * 5 per update
                // tick.
                heriPos.y += scHeriM2Dt.upSpeed * refObj.updateTimeDelta * 5.0f;

            }
        }
        goHeriM2.transform.position = heriPos;

        // The end flag can only be set at index 4, which is reached after the sceneTime reset, so
        // sceneTime here counts climbing ticks.
        if (scHeriM2Dt.animeIndex == 4) {
            if (sceneTime >= scHeriM2Dt.frWaitGameClear) {
                endScScreenHeriM2_f = true;
            }
        }
        return endScScreenHeriM2_f;
    }


    /// <summary>
    /// Runs one frame of the second helicopter scene and returns true once the helicopter has
    /// climbed for frWaitGameClear ticks. Index 0 waits for stgAreaNo 8, 1 holds, and 2 moves
    /// srOutHeriCas toward the jump target. At 3 the figure shows on board, at 4 both figures hide,
    /// and at 5 the helicopter rises.
    /// </summary>
    private bool SetSceneScreenHeriM8() {

        //ここで、終了フラグを出力する
        bool endScScreenHeriM8_f = false;

        if (refObj.updateTime_f) {
            scHeriM8Dt.animeFr++;
        }

        // Sprite indices: 74 is the figure outside, 75 the jumping pose and 76 the on-board
        // sprite.
        int spNoHeri = 74; // ヘリ初期位置

        switch (scHeriM8Dt.animeIndex) {
        case 0:
            // Input is denied on every frame at area 8, but the index only moves on an update
            // tick.
            if (stgAreaNo == 8) {
                SetDenyInput(true);
                if (refObj.updateTime_f) {
                    scHeriM8Dt.animeIndex++;
                }
            }
            // Shows sprite 74 outside the helicopter and keeps the on-board renderer hidden.
            SetSceneScreenCaseySprites(true, spNoHeri, false, spNoHeri + 2);

            break;

        case 1:
            SetSceneScreenAnimeIndex(scHeriM8Dt.frWaitJumpToHeri, scHeriM8Dt.animeIndex + 1);
            SetSceneScreenCaseySprites(true, spNoHeri, false, spNoHeri + 2);
            break;

        case 2:
            SetSceneScreenCaseySprites(true, spNoHeri + 1, false, spNoHeri + 2);

            // The jump advances x and y independently by their own speeds times updateTimeDelta *
            // 5, each snapped by ChangeDotScale.
            float d = scHeriM8Dt.spdJumpToHeriX * refObj.updateTimeDelta * 5.0f;
            float d2 = scHeriM8Dt.spdJumpToHeriY * refObj.updateTimeDelta * 5.0f;
            Vector3 caseyPos = srOutHeriCas.transform.position;
            caseyPos.x = refObj.ChangeDotScale(caseyPos.x + d);
            caseyPos.y = refObj.ChangeDotScale(caseyPos.y + d2);

            bool jumpChk = false;
            // The jump ends as soon as either axis reaches its target (times 5), which is then
            // clamped; the other axis stays where it got to. E.g. if x hits posJumpToHeriX * 5
            // first, y keeps its current value.
            if (caseyPos.x >= scHeriM8Dt.posJumpToHeriX * 5.0f) {
                caseyPos.x = scHeriM8Dt.posJumpToHeriX * 5.0f;
                jumpChk = true;
            }
            if (caseyPos.y >= scHeriM8Dt.posJumpToHeriY * 5.0f) {
                caseyPos.y = scHeriM8Dt.posJumpToHeriY * 5.0f;
                jumpChk = true;
            }
            srOutHeriCas.transform.position = caseyPos;

            // On landing, the outside figure is hidden and the on-board one shown right away. The
            // index only moves on an update tick, so until one comes the jump code runs again at
            // the clamped position.
            if (jumpChk) {
                if (refObj.updateTime_f) {
                    scHeriM8Dt.animeIndex += 1;
                }
                SetSceneScreenCaseySprites(false, spNoHeri + 2, true, spNoHeri + 2);
            }

            break;
        case 3:
            SetSceneScreenCaseySprites(false, spNoHeri + 2, true, spNoHeri + 2);
            SetSceneScreenAnimeIndex(scHeriM8Dt.frWaitInToHeri, scHeriM8Dt.animeIndex + 1);
            break;
        case 4:
            SetSceneScreenCaseySprites(false, spNoHeri + 2, false, spNoHeri + 2);
            SetSceneScreenAnimeIndex(scHeriM8Dt.frWaitFlight, scHeriM8Dt.animeIndex + 1);
            // On entering index 5, sceneTime restarts so the end check below counts climbing ticks
            // only.
            if (scHeriM8Dt.animeIndex == 5) {
                sceneTime = 0;
            }
            break;
        }

        if (refObj.updateTime_f) {
            sceneTime++;
        }
        // ヘリ,座標を求める.
        Vector3 heriPos = goHeriM8.transform.position;

        if (refObj.updateTime_f) {

            // Hovering lasts through index 4 here, one step longer than in the first helicopter
            // scene, because the index numbering is shifted by the jump steps. The same nonzero
            // rule for frHover and hoverShiftTimes applies.
            if (scHeriM8Dt.animeIndex <= 4) {

                // hovering
                int shiftTime = scHeriM8Dt.frHover * scHeriM8Dt.hoverShiftTimes * 4;
                int shiftCount = sceneTime % shiftTime;
                int shiftChk = shiftCount % scHeriM8Dt.frHover;
                float shiftValue = 0.0f;

                if (shiftChk == 0) {
                    shiftValue = 5.0f;
                    if (shiftCount < scHeriM8Dt.frHover) {
                        shiftValue = -5.0f;
                    }
                    if (shiftCount > scHeriM8Dt.frHover * 3) {
                        shiftValue = -5.0f;
                    }
                    if (shiftCount == 0) {
                        shiftValue = 5.0f;
                    }
                }

                heriPos.y += shiftValue;

            } else {

                heriPos.y += scHeriM8Dt.upSpeed * refObj.updateTimeDelta * 5.0f;

            }
        }
        goHeriM8.transform.position = heriPos;

        // The end flag can only be set at index 5, after the sceneTime reset.
        if (scHeriM8Dt.animeIndex == 5) {
            if (sceneTime >= scHeriM8Dt.frWaitGameClear) {
                endScScreenHeriM8_f = true;
            }
        }

        return endScScreenHeriM8_f;
    }

    /// <summary>
    /// Assigns both sprites on every call and shows or hides each renderer by scaling it to 1 or 0.
    /// The GameObjects stay active, so they keep their positions while hidden.
    /// </summary>
    void SetSceneScreenCaseySprites(bool spriteOutCas_f, int spriteNoOutCas, bool spriteOnCas_f, int spriteNoOnCas) {

        srOutHeriCas.sprite = scSc.GetSceneScreen(spriteNoOutCas);
        if (spriteOutCas_f) {
            srOutHeriCas.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        } else {
            srOutHeriCas.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        }

        srOnHeriCas.sprite = scSc.GetSceneScreen(spriteNoOnCas);
        if (spriteOnCas_f) {
            srOnHeriCas.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        } else {
            srOnHeriCas.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        }
    }

    /// <summary>
    /// Shifts a player's start position for two-player games by a per-scene offset chosen by
    /// loadedLevelName and playerNo. In 1P mode it returns at once and leaves all three ref values
    /// untouched. Players or scenes with no matching case get an offset of 0.
    /// </summary>
    public void SetPosPlayerStageInit(int playerNo, ref int initPosX, ref int initPosZ, ref bool rev_f ) {

        if (kDt.GetGameMode() == Konst._K.enGameMode.egm_1P) {
            return;
        }


        //-------------------------ステージごとの定数
        int addValueX = 0;
        // Offsets in the same units as initPosX and initPosZ; most cases pass multiples of 32, and
        // the first group passes the 48 values.
        int addValueZ = 0;

        int posValue = 32;
        int negaValue = -32;
        int posValueZ = 48;
        int negaValueZ = -48;

        // Application.loadedLevelName is the name of the scene Unity currently has loaded.
        switch (Application.loadedLevelName) {
            case "Stage01-2":
            case "Stage05-3":
            case "Stage08-3":
            case "Stage10-9":
            case "Stage06-2":
                if (playerNo == 0) {
                    // Both players in this group are moved along X only, using the 48 constants:
                    // player 0 by -48 and player 1 by +48. Only player 1 has rev_f set.
                    SetAddXZValue(ref addValueX, ref addValueZ, negaValueZ, 0);
                }
                if (playerNo == 1) {
                    SetAddXZValue(ref addValueX, ref addValueZ, posValueZ, 0, ref rev_f);
                }
                break;
            case "Stage10-2":
            case "Stage11-4":
            case "Stage08-4":
                if (playerNo == 0) {
                    SetAddXZValue(ref addValueX, ref addValueZ, posValueZ, 0);
                }
                if (playerNo == 1) {
                    SetAddXZValue(ref addValueX, ref addValueZ, negaValueZ, 0);
                }
                break;
            case "Stage05-1":
            case "Stage06-3":
            case "Stage10-3":
            case "Stage10-4":
            case "Stage10-5":
            case "Stage10-6":
            case "Stage10-7":
            case "Stage10-8":

            if (playerNo == 0) {
                    // Player 0 moves +64 on X, and player 1 moves -64 and has rev_f set.
                    SetAddXZValue(ref addValueX, ref addValueZ, posValue*2, 0);
                }
                if (playerNo == 1) {
                    SetAddXZValue(ref addValueX, ref addValueZ, negaValue*2, 0, ref rev_f);
                }
                break;
            case "Stage00-0Survival": // サバイバル
                if (playerNo == 1) {
                    SetAddXZValue(ref addValueX, ref addValueZ, posValue * 2, 0);
                }
                if (playerNo == 0) {
                    SetAddXZValue(ref addValueX, ref addValueZ, negaValue * 2, 0, ref rev_f);
                }
                break;
            case "Stage05-2":
            case "Stage08-1":
            case "Stage09-1":
            case "Stage09-3":
            case "Stage11-2":
                if (playerNo == 0) {
                    // Diagonal split: player 0 moves (-32, -32) and player 1 moves (+32, +32);
                    // rev_f is left alone.
                    SetAddXZValue(ref addValueX, ref addValueZ, negaValue, negaValue);
                }
                if (playerNo == 1) {
                    SetAddXZValue(ref addValueX, ref addValueZ, posValue, posValue);
                }
                break;
            case "Stage06-1":
            case "Stage03-2":
                // シーソー
                if (playerNo == 1) {
                    // Only player 1 moves, by (-64, +64), and has rev_f set.
                    SetAddXZValue(ref addValueX, ref addValueZ, negaValue * 2, posValue * 2, ref rev_f);
                }
                break;
            case "Stage11-5":
                if (playerNo == 1) {
                    SetAddXZValue(ref addValueX, ref addValueZ, posValueZ * 2, 0, ref rev_f);
                }
                break;
            case "Stage07-2":
            case "Stage09-2":
                if (playerNo == 1) {
                    SetAddXZValue(ref addValueX, ref addValueZ, negaValue * 2, negaValue * 2);
                }
                break;
            case "Duel01Battle":
                if (playerNo == 0) {
                    // Player 0 moves -256 on X (-32 * 4 * 2); player 1 moves by 32 times
                    // MOVE_TIME_DUEL_SELECT and has rev_f set.
                    SetAddXZValue(ref addValueX, ref addValueZ, negaValue * 4 *2, 0);
                }
                if (playerNo == 1) {
                    SetAddXZValue(ref addValueX, ref addValueZ, posValue * MOVE_TIME_DUEL_SELECT, 0, ref rev_f);
                }
                break;
            default:
                if (playerNo == 1) {

                    // In any unlisted scene, player 1 moves (+64, +64) and player 0 stays put.
                    SetAddXZValue(ref addValueX, ref addValueZ, posValue * 2 ,posValue * 2);
                }
                break;
        }

        // The offset is added to the caller's value, so a second call for the same player adds it
        // again.
        initPosX += addValueX;
        initPosZ += addValueZ;
    }

    /// <summary>
    /// Goes through a local flag so the shared overload can set its rev flag without touching the
    /// caller's rev_f.
    /// </summary>
    void SetAddXZValue(ref int addX, ref int addZ, int addValueX, int addValueZ) {
        bool setDefault_f = false;
        SetAddXZValue(ref addX, ref addZ, addValueX, addValueZ, ref setDefault_f);
    }

    /// <summary>
    /// Replaces addX and addZ rather than adding to them, and always sets rev to true.
    /// </summary>
    void SetAddXZValue(ref int addX, ref int addZ, int addValueX, int addValueZ, ref bool rev) {
        addX = addValueX;
        addZ = addValueZ;
        rev = true;
    }

    /// <summary>
    /// Looks up an enemy's brain type in the enemyTypeDt table, which is loaded from Resources on
    /// first use. The table's first index is enemyType - 1, so enemy type values start at 1 there;
    /// a value of 0 would index -1 and throw IndexOutOfRangeException.
    /// </summary>
    public Konst._K.enEnmBrainType GetBrainTypeFromEnemyLv(Konst._K.enEnemyTypeNo enemyType, Konst._K.enEnmLv enemyLv) {

        if (soEnemyTypeDt == null) {
            soEnemyTypeDt = (enemyTypeDt)Resources.Load("enemyTypeDt");
        }

        return (Konst._K.enEnmBrainType)soEnemyTypeDt.enmTypeDt[(int)enemyType - 1, (int)enemyLv, (int)Konst._K.enEnmTypeDt.eetd_brain];
    }
    
    /// <summary>
    /// Maps a stage's first scene to a number one below its stage number: Stage02-1 gives 1 and
    /// Stage12-1 gives 11. Any other scene keeps 0, and the number stays in a local variable.
    /// </summary>
    void SetPlayableCharFlagForDuel() {
        int duelCharNo = 0;

        switch (Application.loadedLevelName) {
        case "Stage02-1":
            duelCharNo = 1;
            break;
        case "Stage03-1":
            duelCharNo = 2;
            break;
        case "Stage04-1":
            duelCharNo = 3;
            break;
        case "Stage05-1":
            duelCharNo = 4;
            break;
        case "Stage06-1":
            duelCharNo = 5;
            break;
        case "Stage07-1":
            duelCharNo = 6;
            break;
        case "Stage08-1":
            duelCharNo = 7;
            break;
        case "Stage09-1":
            duelCharNo = 8;
            break;
        case "Stage10-1":
            duelCharNo = 9;
            break;
        case "Stage11-1":
            duelCharNo = 10;
            break;
        case "Stage12-1":
            duelCharNo = 11;
            break;
        }
    }

    /// <summary>
    /// Reloads kDt from Resources and caps the stage number at 8. If the saved saveDtKeySvlClear
    /// value is below it, the cap is written back, prefs are saved, and the characters for
    /// saveDtKeyStgClear - 1 are unlocked in duel mode. Because a missing key reads as -1, any
    /// stage number of 0 or more triggers this on the first run. E.g. stageNo 10 with a saved 5
    /// writes 8.
    /// </summary>
    void SetPlayableCharFlagForStory() {
    //対戦でのプレイアブルキャラフラグのセット

        kDt = (keepingDt)Resources.Load("keepingDt");

        int stgNo = kDt.svNumDt.stageNo;

        if (stgNo > 8) { // 0-7で全員開放
            stgNo = 8;
        }

        if (SecuredPlayerPrefs.GetInt("saveDtKeySvlClear", -1) < stgNo) { //これまでのクリア状況について、前の番号を記録している場合
            SecuredPlayerPrefs.SetInt("saveDtKeySvlClear", stgNo); //掲示板（クリアステージ更新）に書き込む

            SetSaveDt();

            SetPlayableCharFlags(SecuredPlayerPrefs.GetInt("saveDtKeyStgClear", -1) - 1, true); //stgClear is greater by 1.
        }
    }

    /// <summary>
    /// Unlocks characters through SingletonDataLoad at level 0. Duel mode reads two entries from
    /// the story table and unlocks them for battle. Otherwise releaseNo is capped at 7, testBGM_f
    /// is set only at 7, and four entries from the survival table are unlocked for story. A
    /// negative releaseNo, such as -2 when saveDtKeyStgClear is missing, does nothing.
    /// </summary>
    public void SetPlayableCharFlags(int releaseNo, bool duel_f = false) {

        if (releaseNo < 0) {
            return;
        }

        soEPlayBaseDt = (ePlayBaseDt)Resources.Load("ePlayBaseDt");

        // A GameObject named SoundObjects carrying SingletonDataLoad must be in the scene;
        // GameObject.Find returns null otherwise, and GetComponent on null throws.
        plyCharDt = GameObject.Find("SoundObjects").GetComponent<SingletonDataLoad>();


        // 選択開放
        Konst._K.enPlayerableCharMode plyableMode = Konst._K.enPlayerableCharMode.epm_Story;
        Konst._K.enEnemyTypeNo[] releaseCharNo;

        int loopTime;

        if (duel_f) {
            loopTime = 3;
            // The third slot is eet_non so both modes can share the loop below; an eet_non entry
            // is skipped there.
            releaseCharNo = new Konst._K.enEnemyTypeNo[] {
                soEPlayBaseDt.playableCharReleaseDtInStory[releaseNo, 0],
                soEPlayBaseDt.playableCharReleaseDtInStory[releaseNo, 1],
                Konst._K.enEnemyTypeNo.eet_non
            }; // ※キャラ1名は入力のために、3名で判定する

            plyableMode = Konst._K.enPlayerableCharMode.epm_Battle;
        } else {
            loopTime = 4;
            if (releaseNo >= 8) {
                releaseNo = 7;
            }
            if (releaseNo == 7) {
                testBGM_f = true;
            }else {
                testBGM_f = false;
            }
            releaseCharNo = new Konst._K.enEnemyTypeNo[] {
                soEPlayBaseDt.playableCharReleaseDtInSurvival[releaseNo, 0],
                soEPlayBaseDt.playableCharReleaseDtInSurvival[releaseNo, 1],
                soEPlayBaseDt.playableCharReleaseDtInSurvival[releaseNo, 2],
                soEPlayBaseDt.playableCharReleaseDtInSurvival[releaseNo, 3]
            };
        }

        // Each non-empty slot is unlocked at level Lv00 in the mode chosen above; slots holding
        // eet_non are skipped in either table.
        for (int i = 0; i < loopTime; i++) {
            if (releaseCharNo[i] != Konst._K.enEnemyTypeNo.eet_non) {
                plyCharDt.SetPlayableCharDt(releaseCharNo[i], plyableMode ,Konst._K.enEnmLv.eel_Lv00, true);
            }
        }


    }

    /// <summary>
    /// Writes pending SecuredPlayerPrefs changes to storage.
    /// </summary>
    private void SetSaveDt() {
        SecuredPlayerPrefs.Save();
    }

    /// <summary>
    /// Only forwards to bltObj, which does the display work.
    /// </summary>
    public void SetPlayableCharReleaseDispInStory() { // Call from BlackBelt
        bltObj.SetPlayableCharReleaseDispInStory();
    }

    /// <summary>
    /// Returns the KeyCode stored in kDt for a logical button and player. A stored value of -1
    /// means unset and gives KeyCode 0, as does any button not handled by the switch. Note that
    /// eib_D reads the S fields.
    /// </summary>
    public KeyCode GetInputConfigedButton(Konst._K.enInputButton inputButton, bool set2P_f = false) {
        KeyCode getKeyCode = (KeyCode)350;
        int getKeyCodeInt = -1;

        getKeyCode = (KeyCode)0;//停止

        switch (inputButton) {
            case Konst._K.enInputButton.eib_A:
            if (set2P_f) {
                getKeyCodeInt = kDt.keyButtonA2P;
            } else {
                getKeyCodeInt = kDt.keyButtonA1P;
            }
            
            break;
        case Konst._K.enInputButton.eib_B:
            if (set2P_f) {
                getKeyCodeInt = kDt.keyButtonB2P;
            } else {
                getKeyCodeInt = kDt.keyButtonB1P;
            }
            break;
        case Konst._K.enInputButton.eib_C:
            if (set2P_f) {
                getKeyCodeInt = kDt.keyButtonC2P;
            } else {
                getKeyCodeInt = kDt.keyButtonC1P;
            }
            break;
        case Konst._K.enInputButton.eib_D:
            if (set2P_f) {
                getKeyCodeInt = kDt.keyButtonS2P;
            } else {
                getKeyCodeInt = kDt.keyButtonS1P;
            }
            break;
case Konst._K.enInputButton.eib_HB:
            if (set2P_f) {
                getKeyCodeInt = kDt.keyButtonHB2P;
            } else {
                getKeyCodeInt = kDt.keyButtonHB1P;
            }
            break;
case Konst._K.enInputButton.eib_EL:
            if (set2P_f) {
                getKeyCodeInt = kDt.keyButtonEL2P;
            } else {
                getKeyCodeInt = kDt.keyButtonEL1P;
            }
            break;
        case Konst._K.enInputButton.eib_SV:
            if (set2P_f) {
                getKeyCodeInt = kDt.keyButtonSV2P;
            } else {
                getKeyCodeInt = kDt.keyButtonSV1P;
            }
            break;
        }


        // Only non-negative stored values are cast, so the default -1 of an unconfigured button
        // never becomes a KeyCode.
        if (getKeyCodeInt > -1) { //値が入っている場合
            getKeyCode = (KeyCode)getKeyCodeInt;
        }

        // In 1P mode, player 2's buttons read as KeyCode 0 unless the current menu is key config,
        // duel or option, which keeps a second pad from acting in single-player play.
        if (IsAllow2PControl() == false && kDt.GetGameMode() == Konst._K.enGameMode.egm_1P && set2P_f) {
            getKeyCode = (KeyCode)0;//停止
        }

        return getKeyCode;
    }

    /// <summary>
    /// True only for the key config, duel and option menus; every other menu blocks player 2 input
    /// in 1P mode.
    /// </summary>
    private bool IsAllow2PControl() {
        bool result = false;

        switch (kDt.GetGameMenu()) {
           case Konst._K.enGameMenu.egm_KeyConfig:
           case Konst._K.enGameMenu.egm_Duel:
           case Konst._K.enGameMenu.egm_Option:
           result = true;
           break;
        }

        return result;
    }

    /// <summary>
    /// True only while both debug flags are set at once.
    /// </summary>
    public bool IsDebugStopping() {
        bool ret = false;
        if (debugAnimeStop_f && debugAnimeStopping_f) {
            ret = true;
        }
        return ret;
    }    

    /// <summary>
    /// Returns the X a ladder snaps to, keyed by scene name and the ladderNo stored in the map
    /// chip. Note stageMapDt is indexed [z, x]. Unlisted scenes or ladders return 0.
    /// </summary>
    public int GetLadderX(int arrX, int arrZ, int posX) {

        int retValue = 0;
        int ladderNo = stageMapDt[arrZ, arrX].ladderNo;

        switch (Application.loadedLevelName) {
        case "Stage02-1":
            switch (ladderNo) {
                case 3:
                retValue = SetLadderXFromStage(posX, 2960); //ステージ情報
                break;
            case 2:
                retValue = SetLadderXFromStage(posX, 7600); //ステージ情報
                break;
            }
            break;
        case "Stage05-2":
            switch (ladderNo) {
            case 2:
                // This ladder has a range, so posX is clamped between 740 and 815 instead of being
                // replaced by a fixed X.
                retValue = SetLadderXFromStage(posX, 740, 815); //ステージ情報
                break;
            case 3:
                retValue = SetLadderXFromStage(posX, 3460, 3540); //ステージ情報
                break;
            }
            break;
        case "Stage06-1":
            switch (ladderNo) {
            case 2:
                retValue = SetLadderXFromStage(posX, 3915); //ステージ情報
                break;
            case 3:
                retValue = SetLadderXFromStage(posX, 995); //ステージ情報
                break;
            case 4:
                retValue = SetLadderXFromStage(posX, 3075); //ステージ情報
            break;
            }
            break;
        case "Stage06-2":
            switch (ladderNo) {
            case 2:
                retValue = SetLadderXFromStage(posX, 315); //ステージ情報
                break;
            case 3:
                retValue = SetLadderXFromStage(posX, 315); //ステージ情報
                break;
            case 4:
                retValue = SetLadderXFromStage(posX, 2000); //ステージ情報
                break;
            case 5:
                retValue = SetLadderXFromStage(posX, 2000); //ステージ情報
                break;
            }
            break;
        case "Stage07-2":
            switch (ladderNo) {
            case 2:
                retValue = SetLadderXFromStage(posX, 280); //ステージ情報
                break;
            case 3:
                retValue = SetLadderXFromStage(posX, 5760); //ステージ情報
                break;
            case 4:
                retValue = SetLadderXFromStage(posX, 1840); //ステージ情報
                break;
            }
            break;
        case "Stage10-2":
            switch (ladderNo) {
            case 2:
                retValue = SetLadderXFromStage(posX, 3840); //ステージ情報
                break;
            case 3:
                retValue = SetLadderXFromStage(posX, 520); //ステージ情報
                break;
            case 4:
                retValue = SetLadderXFromStage(posX, 1760); //ステージ情報
                break;
            }
            break;
        case "Stage11-5":
            switch (ladderNo) {
            case 2:
                retValue = SetLadderXFromStage(posX, 1160); //ステージ情報
                break;
            }
            break;
        }

        return retValue;
    }

    /// <summary>
    /// With limR left at 0, returns limL whatever posX is; otherwise clamps posX into limL..limR.
    /// E.g. with 740 and 815: posX 700 gives 740, 800 gives 800, and 900 gives 815. A right limit
    /// of exactly 0 cannot be expressed this way.
    /// </summary>
    private int SetLadderXFromStage(int posX, int limL, int limR = 0) {
        int retValue = limL;

        if (limR != 0) {
            if (posX < limL) {
                retValue = limL;
            }else if (posX > limR) {
                retValue = limR;
            }else {
                retValue = posX;
            }
        }

        return retValue;
    }

    /// <summary>
    /// Moves posX out of map chips whose floor is higher than posY. The Z chip index is flipped
    /// (mapChipMax_Z - 1 - chip), so row 0 of the map is the far edge. Floor heights of the current
    /// chip and its two neighbours are read first; a position at x chip 0 or the last chip also
    /// reads a neighbour beyond the map.
    /// </summary>
    public void SetPosXOutOfWall(Konst._K.enActMv actMv, ref float posX, float posY, float posZ, float dir, float pastPosX) {

        int arrX = refObj.ChangeDotToMapChip(posX);
        int arrZ = mapChipMax_Z - 1 - refObj.ChangeDotToMapChip(posZ);

        int floorHeight  = GetFloorHeight(arrX    , arrZ);
        int floorHeightR = GetFloorHeight(arrX + 1, arrZ);
        int floorHeightL = GetFloorHeight(arrX - 1, arrZ);

        // On an edge chip, a higher floor on the side being faced blocks movement. Facing right, x
        // reverts to pastPosX, with 0 treated as having no previous position. Facing left, x is
        // set to (arrX + 1) * 40.
        if(GetMapChipProp(arrX, arrZ, Konst._K.enMapChipProp.emp_edge)) {
            if (dir > 0) {
                if(floorHeightR > posY && pastPosX != 0) {

                    posX = pastPosX;
                }
            } else {
                if(floorHeightL > posY) {

                    posX = (arrX + 1) * 40f;
                }
            }
        } else if (posY < floorHeight && actMv != Konst._K.enActMv.eam_ladder) {
            if (dir > 0) { //プレイヤーは右を向いている
                // The scan checks chips arrX down to 1. For i = 0 the current chip always fails,
                // since posY is below its floor. E.g. at arrX 10, if chip 8 is the first lower
                // one, posX becomes 8 * 40 - 40 = 280. If no chip qualifies, posX is unchanged.
                for (int  i = 0; i < arrX; i++) {
                    if (GetFloorHeight(arrX - i, arrZ) < posY) {
                        posX = (arrX - i) * 40f - 40f;
                        break;
                    }
                }
            } else { //プレイヤーは左を向いている
                // Facing left, chips from arrX up to mapChipMax_X - 1 are scanned, and the first
                // lower one sets posX to its index times 40.
                for (int i = 0; i < mapChipMax_X - arrX; i++) {
                    if (GetFloorHeight(arrX + i, arrZ) < posY) {
                        posX = (arrX + i) * 40f;
                        break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Converts a chip's height steps to the position scale: (height * 8 + lowestFloor) * 5,
    /// truncated to int. E.g. height 2 with lowestFloor 0 gives 80.
    /// </summary>
    public int GetFloorHeight(int arrX, int arrZ) {

        return (int)(((GetMapChipHeight(arrX, arrZ) * 8f) + lowestFloor) * 5f);
    }

    /// <summary>
    /// Returns true only for the KeyCode integer values listed here. SetKeyboardConfig scans 0 to
    /// 319 through this filter, so pressing any other key does not fill a keyboard config entry.
    /// </summary>
    bool IsExistKB(int CheckNo) {
        bool ret_f = false;

        switch (CheckNo) {
        case 32:case 33:case 34:case 35:case 36:case 38:case 39:case 40:case 41:
        case 42:case 43:case 44:case 45:case 46:case 47:
        case 48:case 49:case 50:case 51:
        case 52:case 53:case 54:case 55:
        case 56:case 57:case 58:case 59:
        case 60:case 61:case 62:case 63:case 64:
        case 91:case 92:case 93:case 94:case 95:
        case 96:case 97:case 98:case 99:case 100:
        case 101:case 102:case 103:case 104:case 105:case 106:
        case 107:case 108:case 109:case 110:case 111:
        case 112:case 113:case 114:case 115:
        case 116:case 117:case 118:case 119:case 120:
        case 121:case 122:
        case 127:

        case 256:case 257:case 258:case 259:case 260:case 261:case 262:case 263:case 264:case 265:
        case 266:case 267:case 268:case 269:case 270:case 271:case 272:case 273:case 274:case 275:
        case 276:case 277:case 278:case 279:case 280:case 281:case 282:case 283:case 284:case 285:
        case 286:case 287:case 288:case 289:case 290:case 291:case 292:case 293:
        case 294:case 295:case 296:

        case 300:case 301:case 302:case 303:case 304:case 305:case 306:case 307:
        case 308:case 309:case 310:case 311:case 312:case 313:case 315:case 316:case 317:case 318:case 319:
        case 8:
        case 9:
        case 12:
        case 13:
        case 0:
        case 19:
        case 27:
            ret_f = true;
            break;
        }

        return ret_f;
    }

    //タイトルのモード選択（PLAYER SELECT）の赤文字を使用言語に合わせる
    void SetTitleModeFont() {
        // Language mode elm_lm1 takes both sprites from the Japanese font indices, and every other
        // language takes them from the English ones.
        if (kDt.usingLang == Konst._K.enLanguageMode.elm_lm1) {
            srTitleRedTextStory.sprite = plyCharSp.GetLgFontSmall((int)Konst._K.enLgJapFontSmall._298_PLAYER_SELECT);
            srTitleRedTextSurvival.sprite = plyCharSp.GetLgFontSmall((int)Konst._K.enLgJapFontSmall._299_PLAYER_SELECT);
        } else {
            srTitleRedTextStory.sprite = plyCharSp.GetLgFontSmall((int)Konst._K.enLgEngFontSmall._292_PLAYER_SELECT);
            srTitleRedTextSurvival.sprite = plyCharSp.GetLgFontSmall((int)Konst._K.enLgEngFontSmall._293_PLAYER_SELECT);
        }
    }

    //ミッションセレクト：スタートボタンでクリア済みの次のミッションまで順に選ぶ（デバッグ時は全部）
    void SetMissionNo(bool input_f) {
        // Steps kDt.missionSelect by one and wraps past missionMax back to 1. missionMax is the
        // saved clear count plus one, capped at 12, or 12 when debugMissionSelect_f is set. E.g. a
        // saved clear of 3 cycles 1 to 4; a missing key reads 0, so the selection stays at 1.
        if (!input_f) {
            return;
        }
        int missionMax = SecuredPlayerPrefs.GetInt("saveDtKeyStgClear", 0) + 1;
        if (missionMax > 12 || bltObj.debugMissionSelect_f) {
            missionMax = 12;
        }
        kDt.missionSelect++;
        if (kDt.missionSelect > missionMax) {
            kDt.missionSelect = 1;
        }
    }

    //キーコンフィグ（パッド）のOK・コンフィグのカーソル
    void SetKeyConfigCursorPos(float inputY, float inputYPast, ref Konst._K.enKeyConfig keyConfig, ref float posY) {
        // Toggles between OK and Config only on the frame the vertical input first becomes
        // nonzero, in either direction, so holding the stick does not flip it every frame.
        if (inputY != 0 && inputYPast == 0) {
            if (keyConfig == Konst._K.enKeyConfig.ekc_OK) {
                keyConfig = Konst._K.enKeyConfig.ekc_Config;
            } else if (keyConfig == Konst._K.enKeyConfig.ekc_Config) {
                keyConfig = Konst._K.enKeyConfig.ekc_OK;
            }
        }
        // posY is the enum's value cast to float: the _580 value for OK and the _535 value for
        // every other state.
        posY = (float)Konst._K.enPosYKeyboardConfig._535;
        if (keyConfig == Konst._K.enKeyConfig.ekc_OK) {
            posY = (float)Konst._K.enPosYKeyboardConfig._580;
        }
    }

    //ボタン待ち中か
    bool IsKeyConfig(Konst._K.enKeyConfig keyConfig) {
        // True for the states strictly between Config and Max, that is, while a pad entry is
        // waiting for input.
        return keyConfig > Konst._K.enKeyConfig.ekc_Config && keyConfig < Konst._K.enKeyConfig.ekc_Max;
    }
    /// <summary>
    /// Same test for keyboard config: true strictly between ekb_Config and ekb_Max.
    /// </summary>
    bool IsKeyboardConfig(Konst._K.enKeyboardConfig keyConfig) {
        return keyConfig > Konst._K.enKeyboardConfig.ekb_Config && keyConfig < Konst._K.enKeyboardConfig.ekb_Max;
    }

    /// <summary>
    /// Becomes true only after a frame with no axis deflected past 0.5, so the direction must be
    /// released before the next entry is accepted; one long hold cannot fill several directions.
    /// </summary>
    bool keyConfigAxisFree_f;   //方向を離した（次の方向を受け付ける）
    /// <summary>
    /// Axis name prefixes; SetKeyConfig appends a pad number from 1 to 4, and each of these names
    /// must be defined in Unity's Input Manager, or Input.GetAxis throws.
    /// </summary>
    readonly string[] CONFIG_AXIS = new string[] { "L_XAxis_", "L_YAxis_", "DPad_XAxis_", "DPad_YAxis_" };    //スティックと十字キー

    //パッドのキーコンフィグ：押された方向（軸と向き）・ボタンを今の項目に入れて次へ、最後まで来たらOKへ
    void SetKeyConfig(ref Konst._K.enKeyConfig keyConfig, bool set2P_f) {
        // ButtonZero is skipped in one call without reading any input.
        if (keyConfig == Konst._K.enKeyConfig.ekc_ButtonZero) {
            keyConfig++;
            return;
        }
        // States up to ButtonR hold directions, which are read from axes. Later states hold
        // buttons, which are read from joystick KeyCodes.
        if (keyConfig <= Konst._K.enKeyConfig.ekc_ButtonR) {
            string axis = null;
            float sign = 0;
            // Checks all 16 prefix and pad pairs: i / 4 picks the prefix and i % 4 + 1 the pad, so
            // i = 6 reads L_YAxis_3. The first axis deflected past 0.5 wins, and its sign records
            // the direction.
            for (int i = 0; i < 16 && axis == null; i++) {  //パッド1～4
                float value = Input.GetAxis(CONFIG_AXIS[i / 4] + (i % 4 + 1));
                if (Mathf.Abs(value) > 0.5f) {
                    axis = CONFIG_AXIS[i / 4] + (i % 4 + 1);
                    sign = Mathf.Sign(value);
                }
            }
            // Nothing is recorded while no axis is held, which arms the free flag, or while the
            // previous direction is still held, which keeps the flag false.
            if (axis == null || !keyConfigAxisFree_f) {
                keyConfigAxisFree_f = (axis == null);
                return;
            }
            keyConfigAxisFree_f = false;
            // Up, down and left have their own cases; the default case stores right, which is the
            // only direction state left at this point.
            switch (keyConfig) {
            case Konst._K.enKeyConfig.ekc_ButtonU:
                if (set2P_f) { kDt.keyButtonU2P.keyName = axis; kDt.keyButtonU2P.keySign = sign; }
                else { kDt.keyButtonU1P.keyName = axis; kDt.keyButtonU1P.keySign = sign; }
                break;
            case Konst._K.enKeyConfig.ekc_ButtonD:
                if (set2P_f) { kDt.keyButtonD2P.keyName = axis; kDt.keyButtonD2P.keySign = sign; }
                else { kDt.keyButtonD1P.keyName = axis; kDt.keyButtonD1P.keySign = sign; }
                break;
            case Konst._K.enKeyConfig.ekc_ButtonL:
                if (set2P_f) { kDt.keyButtonL2P.keyName = axis; kDt.keyButtonL2P.keySign = sign; }
                else { kDt.keyButtonL1P.keyName = axis; kDt.keyButtonL1P.keySign = sign; }
                break;
            default:
                if (set2P_f) { kDt.keyButtonR2P.keyName = axis; kDt.keyButtonR2P.keySign = sign; }
                else { kDt.keyButtonR1P.keyName = axis; kDt.keyButtonR1P.keySign = sign; }
                break;
            }
            // Substring(10) drops the ten characters of ekc_Button, so ekc_ButtonU saves under
            // keyButtonU1P or keyButtonU2P. The value is inputK.GetChangeInputDirID for the axis
            // times the sign, so a negative deflection stores the negated id.
            SecuredPlayerPrefs.SetInt("keyButton" + keyConfig.ToString().Substring(10) + (set2P_f ? "2P" : "1P"), inputK.GetChangeInputDirID(axis) * (int)sign);    //軸の番号×向き
        } else {
            int code = -1;
            // The first joystick KeyCode in 350 to 429 pressed on this exact frame is taken; if
            // none is pressed the state does not advance.
            for (int i = 350; i < 430 && code < 0; i++) {   //Joystick1Button0～Joystick4Button19
                if (Input.GetKeyDown((KeyCode)i)) {
                    code = i;
                }
            }
            if (code < 0) {
                return;
            }
            switch (keyConfig) {
            case Konst._K.enKeyConfig.ekc_ButtonS:  SetConfigButton(ref kDt.keyButtonS1P, ref kDt.keyButtonS2P, set2P_f, code);   break;
            case Konst._K.enKeyConfig.ekc_ButtonA:  SetConfigButton(ref kDt.keyButtonA1P, ref kDt.keyButtonA2P, set2P_f, code);   break;
            case Konst._K.enKeyConfig.ekc_ButtonB:  SetConfigButton(ref kDt.keyButtonB1P, ref kDt.keyButtonB2P, set2P_f, code);   break;
            case Konst._K.enKeyConfig.ekc_ButtonC:  SetConfigButton(ref kDt.keyButtonC1P, ref kDt.keyButtonC2P, set2P_f, code);   break;
            case Konst._K.enKeyConfig.ekc_ButtonHB: SetConfigButton(ref kDt.keyButtonHB1P, ref kDt.keyButtonHB2P, set2P_f, code); break;
            case Konst._K.enKeyConfig.ekc_ButtonSV: SetConfigButton(ref kDt.keyButtonSV1P, ref kDt.keyButtonSV2P, set2P_f, code); break;
            default:                                SetConfigButton(ref kDt.keyButtonEL1P, ref kDt.keyButtonEL2P, set2P_f, code); break;
            }
            // Uses the same key scheme as directions, e.g. ekc_ButtonA saves under keyButtonA1P;
            // the raw KeyCode integer is stored.
            SecuredPlayerPrefs.SetInt("keyButton" + keyConfig.ToString().Substring(10) + (set2P_f ? "2P" : "1P"), code);
        }
        // Advances to the next entry. Reaching Max returns to OK, marks the pad as configured, and
        // stores its name.
        keyConfig++;
        if (keyConfig == Konst._K.enKeyConfig.ekc_Max) {
            keyConfig = Konst._K.enKeyConfig.ekc_OK;
            // The pad is identified from the up direction's axis id: (id - 1) % 4 indexes
            // Input.GetJoystickNames, e.g. id 6 gives index 1. That array must have that many
            // entries, or the lookup throws.
            string padName = Input.GetJoystickNames()[(inputK.GetChangeInputDirID(set2P_f ? kDt.keyButtonU2P.keyName : kDt.keyButtonU1P.keyName) - 1) % 4];    //設定したパッドの名前
            if (set2P_f) {
                kDt.padNotConfiged2P_f = false;
                kDt.keyPadName2P = padName;
            } else {
                kDt.padNotConfiged1P_f = false;
                kDt.keyPadName1P = padName;
            }
            SecuredPlayerPrefs.SetString("keyPadName" + (set2P_f ? "2P" : "1P"), padName);
            // Prefs are only written to storage once the full pass is done; entries set earlier
            // stay pending until this Save.
            SecuredPlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Writes only the chosen player's slot; passing both fields by ref lets one call serve every
    /// button field in kDt.
    /// </summary>
    void SetConfigButton(ref int button1P, ref int button2P, bool set2P_f, int code) {
        if (set2P_f) {
            button2P = code;
        } else {
            button1P = code;
        }
    }

    //キーボードのキーコンフィグ：押されたキーを今の項目に入れて次へ、最後まで来たらOKへ
    void SetKeyboardConfig(ref Konst._K.enKeyboardConfig keyConfig, bool set2P_f) {
        // ButtonZero skips straight to the increment. In any other state, the first key in 0 to
        // 319 that passes IsExistKB and was pressed this frame is stored; with no such key the
        // state does not advance.
        if (keyConfig != Konst._K.enKeyboardConfig.ekb_ButtonZero) {
            int code = -1;
            for (int i = 0; i < 320 && code < 0; i++) {
                if (IsExistKB(i) && Input.GetKeyDown((KeyCode)i)) {
                    code = i;
                }
            }
            if (code < 0) {
                return;
            }
            int p = set2P_f ? 1 : 0;
            // Converts the config state to a button by its distance from ekb_ButtonU. This depends
            // on both enums listing the buttons in the same order; inserting an entry in only one
            // of them shifts every mapping.
            Konst._K.enInputKBButton kb = (Konst._K.enInputKBButton)(keyConfig - Konst._K.enKeyboardConfig.ekb_ButtonU);   //並びは同じ
            switch (kb) {
            case Konst._K.enInputKBButton.eik_U:  kDt.inputKB[p].keyboardU = code;  break;
            case Konst._K.enInputKBButton.eik_D:  kDt.inputKB[p].keyboardD = code;  break;
            case Konst._K.enInputKBButton.eik_L:  kDt.inputKB[p].keyboardL = code;  break;
            case Konst._K.enInputKBButton.eik_R:  kDt.inputKB[p].keyboardR = code;  break;
            case Konst._K.enInputKBButton.eik_UL: kDt.inputKB[p].keyboardUL = code; break;
            case Konst._K.enInputKBButton.eik_DL: kDt.inputKB[p].keyboardDL = code; break;
            case Konst._K.enInputKBButton.eik_DR: kDt.inputKB[p].keyboardDR = code; break;
            case Konst._K.enInputKBButton.eik_UR: kDt.inputKB[p].keyboardUR = code; break;
            case Konst._K.enInputKBButton.eik_S:  kDt.inputKB[p].keyboardS = code;  break;
            case Konst._K.enInputKBButton.eik_A:  kDt.inputKB[p].keyboardA = code;  break;
            case Konst._K.enInputKBButton.eik_B:  kDt.inputKB[p].keyboardB = code;  break;
            case Konst._K.enInputKBButton.eik_C:  kDt.inputKB[p].keyboardC = code;  break;
            case Konst._K.enInputKBButton.eik_HB: kDt.inputKB[p].keyboardHB = code; break;
            case Konst._K.enInputKBButton.eik_SB: kDt.inputKB[p].keyboardSB = code; break;
            default:                              kDt.inputKB[p].keyboardEL = code; break;
            }
            // Substring(4) drops the four characters of eik_, so eik_UL for player 2 saves under
            // KBInputUL2P.
            SecuredPlayerPrefs.SetInt("KBInput" + kb.ToString().Substring(4) + (p + 1) + "P", code);
        }
        keyConfig++;
        // After the last entry the state returns to OK and the pending prefs are written to
        // storage.
        if (keyConfig == Konst._K.enKeyboardConfig.ekb_Max) {
            keyConfig = Konst._K.enKeyboardConfig.ekb_OK;
            SecuredPlayerPrefs.Save();
        }
    }

    //キーコンフィグを消して初期状態に戻す
    void SetDeleteKeyConfig() {
        // Only forwards to inputK, which does the deletion.
        inputK.SetDeleteKeyConfig();
    }
}
