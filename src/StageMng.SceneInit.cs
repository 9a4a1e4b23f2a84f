/*
 * Handles scene start-up and stage-area progression for StageMng. Unity calls Awake once for this
 * component; it sets frame options, finds shared objects and assets by name, and caches them in
 * fields the rest of StageMng reads. SetSceneScreenObjects caches optional scene objects, then
 * picks the title, duel-select or online-versus initialiser according to which marker objects
 * exist. SetForceAddAreaNo looks at the scene name, the current area number and the gimmick number
 * of a map cell to decide whether to advance the area through SetAddStgAreaNo. IsForceAddAreaNo
 * reports per-scene area ranges by scene name. Most lookups depend on exact hierarchy paths, so
 * renaming a scene object breaks them at runtime, not at compile time.
 */
using UnityEngine;
using System;

public partial class StageMng : MonoBehaviour
{
    //◆4_2_規定枚数以上の更新時の継続条件変更
    //舞台背景入れ替え非稼働処理
    public void SetForceAddAreaNo(int arrX, int arrZ, bool areaChangeOK_f)
    {
        // Each matching case only sets add_f, so SetAddStgAreaNo runs at most once per call,
        // however many conditions hold.
        bool add_f = false;
        // mapChipMaxZ is the last row index. Most scenes read row mapChipMaxZ - arrZ, so with
        // mapChipMax_Z of 10, an arrZ of 2 reads row 7 and an arrZ of 0 reads row 9. Stage06-2,
        // Stage07-2 and Stage11-4 index with arrZ directly instead.
        int mapChipMaxZ = mapChipMax_Z - 1;     //上から下に置換
        // A scene with no case here falls through with add_f false, so the call changes nothing.
        switch (Application.loadedLevelName)
        {
            case "Stage01-2":
                // Each branch pairs one area number with the gimmick number the cell must hold,
                // e.g. area 5 needs gimmick 6 and area 1 needs gimmick 7. Because &&
                // short-circuits, the cell is read only when the area number matches.
                if (GetStgAreaNo() == 5 && stageMapDt[mapChipMaxZ - arrZ, arrX].gimmickNo == 6)
                {
                    add_f = true;
                }
                else if (GetStgAreaNo() == 3 && stageMapDt[mapChipMaxZ - arrZ, arrX].gimmickNo == 4)
                {
                    add_f = true;
                }
                else if (GetStgAreaNo() == 2 && stageMapDt[mapChipMaxZ - arrZ, arrX].gimmickNo == 3)
                {
                    add_f = true;
                }
                else if (GetStgAreaNo() == 1 && stageMapDt[mapChipMaxZ - arrZ, arrX].gimmickNo == 7)
                {
                    add_f = true;
                }
                break;
            case "Stage02-1":
                if (GetStgAreaNo() == 5 && stageMapDt[mapChipMaxZ - arrZ, arrX].gimmickNo == 2)
                {
                    add_f = true;
                }
                break;
            case "Stage05-3":   //背景固定
                // Stage05-3, Stage09-3 and Stage11-5 ignore both the cell and areaChangeOK_f: any
                // call made while the area number is below 1 advances it.
                if (GetStgAreaNo() < 1)
                {
                    add_f = true;
                }
                break;
            case "Stage09-3":
                if (GetStgAreaNo() < 1)
                {
                    add_f = true;
                }
                break;
            case "Stage06-1":
                // Stage06-1 and Stage10-2 advance only when the caller passes areaChangeOK_f as
                // true, the area is 1 and the flipped cell holds gimmick 2.
                if (areaChangeOK_f && GetStgAreaNo() == 1 && stageMapDt[mapChipMaxZ - arrZ, arrX].gimmickNo == 2)
                {
                    add_f = true;
                }
                break;
            case "Stage06-2":
                if (areaChangeOK_f && GetStgAreaNo() == 2 && stageMapDt[arrZ, arrX].gimmickNo == 11)    //Duel
                {
                    // The extra test checks the players against gimmick floor 11. If it fails,
                    // add_f stays false, and the Snatch branch below is not tried either, because
                    // the outer condition already matched.
                    if (IsAllPlayerOnGimmickFloor(11, false, true))
                    {
                        add_f = true;
                    }
                }
                else if (GetStgAreaNo() == 3 && stageMapDt[arrZ, arrX].gimmickNo == 13)     //Snatch
                {
                    // This branch is reached whenever the Duel condition is false. Unlike the Duel
                    // branch, area 3 advances here without areaChangeOK_f.
                    add_f = true;
                }
                break;
            case "Stage07-2":
                // All four Stage07-2 branches require areaChangeOK_f and read the unflipped row.
                // Named constants serve as gimmick numbers here, so changing those constants also
                // changes which cells trigger an advance.
                if (areaChangeOK_f && GetStgAreaNo() == 4 && stageMapDt[arrZ, arrX].gimmickNo == MOVE_TIME_DUEL_SELECT)  //Duel
                {
                    add_f = true;
                }
                else if (areaChangeOK_f && GetStgAreaNo() == 3 && stageMapDt[arrZ, arrX].gimmickNo == FO_WAIT_TIME_SURVIVAL)   //Barrel
                {
                    add_f = true;
                }
                else if (areaChangeOK_f && GetStgAreaNo() == 2 && stageMapDt[arrZ, arrX].gimmickNo == 11)   //PCScene
                {
                    add_f = true;
                }
                else if (areaChangeOK_f && GetStgAreaNo() == 1 && stageMapDt[arrZ, arrX].gimmickNo == FAR_POS_NO) //Battle
                {
                    add_f = true;
                }
                break;
            case "Stage08-4":
                // In Stage08-4, area 0 advances on any call, whatever the cell holds. Every later
                // area needs its own gimmick number at the flipped cell.
                if (GetStgAreaNo() == 0)
                {
                    add_f = true;
                }
                else if (GetStgAreaNo() == 1 && stageMapDt[mapChipMaxZ - arrZ, arrX].gimmickNo == 7)
                {
                    add_f = true;
                }
                else if (GetStgAreaNo() == 2 && stageMapDt[mapChipMaxZ - arrZ, arrX].gimmickNo == 8)
                {
                    add_f = true;
                }
                else if (GetStgAreaNo() == 3 && stageMapDt[mapChipMaxZ - arrZ, arrX].gimmickNo == 9)
                {
                    add_f = true;
                }
                else if (GetStgAreaNo() == 4 && stageMapDt[mapChipMaxZ - arrZ, arrX].gimmickNo == 10)
                {
                    add_f = true;
                }
                else if (GetStgAreaNo() == 7 && stageMapDt[mapChipMaxZ - arrZ, arrX].gimmickNo == 17)  //◆2_2_5_1
                {
                    add_f = true;
                }
                else if (GetStgAreaNo() == 6 && stageMapDt[mapChipMaxZ - arrZ, arrX].gimmickNo == 6)
                {
                    add_f = true;
                }
                break;
            case "Stage10-2":
                if (areaChangeOK_f && GetStgAreaNo() == 1 && stageMapDt[mapChipMaxZ - arrZ, arrX].gimmickNo == 2)
                {
                    add_f = true;
                }
                break;
            case "Stage11-5":   //背景固定
                if (GetStgAreaNo() < 1)
                {
                    add_f = true;
                }
                break;
            case "Stage11-4":
                // Both Stage11-4 pairs (area 2 with gimmick 7, area 3 with gimmick 10) sit behind
                // areaChangeOK_f and read the unflipped row.
                if (areaChangeOK_f)
                {
                    if ((GetStgAreaNo() == 2 && stageMapDt[arrZ, arrX].gimmickNo == 7) || (GetStgAreaNo() == 3 && stageMapDt[arrZ, arrX].gimmickNo == 10))
                    {
                        add_f = true;
                    }
                }
                break;
        }
        if (add_f)
        {
            SetAddStgAreaNo();
        }
    }
    //舞台背景入れ替え非稼働処理
    private bool IsForceAddAreaNo()
    {
        // Only the scene name and area number are checked; the map is not read. Scenes not listed,
        // such as Stage05-3 or Stage11-4, always return false. For Stage08-4, areas 1, 2, 6, 7 and
        // 8 give true, and areas 3 to 5 give false.
        bool force_f = false;
        switch (Application.loadedLevelName)
        {
            case "Stage01-2":
                if (GetStgAreaNo() == 2 || GetStgAreaNo() == 3 || GetStgAreaNo() == 5)
                {
                    force_f = true;
                }
                break;
            case "Stage02-1":
                if (GetStgAreaNo() == 5 || GetStgAreaNo() == 6)
                {
                    force_f = true;
                }
                break;
            case "Stage06-1":
                if (GetStgAreaNo() == 1)
                {
                    force_f = true;
                }
                break;
            case "Stage06-2":
                if (GetStgAreaNo() == 2)
                {
                    force_f = true;
                }
                break;
            case "Stage07-2":
                // Stage07-2 returns true for every area from 1 to 4 inclusive, the same areas that
                // have branches in SetForceAddAreaNo.
                if (GetStgAreaNo() >= 1 && GetStgAreaNo() <= 4)
                {
                    force_f = true;
                }
                break;
            case "Stage08-4":
                if ((GetStgAreaNo() >= 1 && GetStgAreaNo() <= 2) || (GetStgAreaNo() >= 6 && GetStgAreaNo() <= 8))
                {
                    force_f = true;  // ◆2_2_5_1追加
                }
                break;
            case "Stage10-2":
                if (GetStgAreaNo() == 1)
                {
                    force_f = true;
                }
                break;
        }
        return force_f;
    }

    //途中足場生成処理
    private void SetMapNewFloorForFall()
    {
        // stageMapDt[8, 10] is a fixed cell. If its height already equals MOVE_TIME_DUEL_SELECT,
        // the same value the loop below writes, the method returns before touching any cell.
        if (stageMapDt[8, 10].height == MOVE_TIME_DUEL_SELECT)
            return;     //最終地点の場合は途中足場の生成をしない
        const int FALL_FLOOR_DC = 6;
        // Walks the six stageMatGmDt entries at indices 10 to 15, so stageMatGmDt must hold at
        // least 16 entries.
        for (int i = 0; i < FALL_FLOOR_DC; i++)
        {
            int x = stageMatGmDt[i + 10].posArrX;   // +10 = Scene10-2:足場, 8:天井, 9:天井
            int z = stageMatGmDt[i + 10].posArrZ;   // +10 = Scene10-2:足場, 8:天井, 9:天井
            // Each entry gives a start cell (posArrX, posArrZ) and a width widArr. The inner loop
            // fills that many cells rightward in row z, so posArrX 3 with widArr 4 covers columns
            // 3 to 6. posArrZ is used as the row without the mapChipMaxZ flip.
            for (int j = 0, len = stageMatGmDt[i + 10].widArr; j < len; j++)    // +10 = Scene10-2:足場, 8:天井,9:天井
            {
                // Each covered cell becomes a beam floor at that height, with its ladder flag
                // cleared so the cell no longer counts as a ladder.
                stageMapDt[z, x + j].height = MOVE_TIME_DUEL_SELECT;
                stageMapDt[z, x + j].beam_f = true;     //足場要素
                stageMapDt[z, x + j].ladder_f = false;
            }
        }
    }

    //初期化したシーン名を出力
    public string GetSceneName()
    {
        return Application.loadedLevelName;
    }

    //メソッド：乱数によるギミック設定
    public void GetRndGimmickNo()
    {
        rndGimmickNo = UnityEngine.Random.Range(0, 14) + 11;
        // rndGimmickNo ends up as the RandomSeedManager value for bounds 0 and 14, called with
        // this object's name, plus 11. A result of 0 gives gimmick 11.
        rndGimmickNo = SingletonMonoBehaviour<RandomSeedManager>.Instance.getIntValue(0, 14, transform.name) + 11;
    }

    //ヒエラルキー配下のオブジェクトをGEtする
    private Transform GetObjTransform(string stg)
    {
        // GameObject.Find accepts a slash-separated hierarchy path and returns null when no active
        // object matches. A missing or inactive object therefore makes GetComponent throw a
        // NullReferenceException. The initialisers below build these paths from string pieces.
        return GameObject.Find(stg).GetComponent<Transform>();
    }
    private SpriteRenderer GetObjSprRend(string stg)
    {
        return GameObject.Find(stg).GetComponent<SpriteRenderer>();
    }

    //初期設定
    private void Awake()
    {
        //ここはシーン上に配置したオブジェクトの初期化処理なので、DestroyOnLoadを指定したプレハブでまとめて行うItemNpc等のAwakeでは行えない様にすることに注意
        if (IsSceneScreen(false))   //シーンスクリーン有りの場合
        {
            // Scenes with a scene screen get a fixed 30 fps target and vSync on each vertical
            // blank. Stage scenes leave both settings untouched.
            Application.targetFrameRate = 30;//フレームレートに依存
            QualitySettings.vSyncCount = 1;
        }
        else
        {//ステージ(通常とデュエル)
            // Survival is excluded by exact scene name. Every other scene without a scene screen
            // sets the playable-character flags through SetPlayableCharFlagForDuel.
            if (Application.loadedLevelName != "Stage00-0Survival")
                SetPlayableCharFlagForDuel();       //ステージ(通常とデュエル)で全キャラ閲覧可用フラグの初期設定を実施
        }

        //グローバル：WARNING「Inspectorで表現可能なフィールドは全てここで参照すること」
        bltObj = GameObject.Find("BlackBelt").GetComponent<BlackBelt>();    //残像付きブラック
        // BlackBelt and RefereeObject are looked up without null checks, so any scene that runs
        // this Awake must contain both.
        bltObj.InitFadeStart();             //残像付きブラック
        refObj = GameObject.Find("RefereeObject").GetComponent<RefereeObj>();
        refObj.SetGOStgMng();
        // These two calls run before the Resources loads below, so any kDt, soEnemyTypeDt or
        // soEPlayBaseDt they use is not yet assigned by this method.
        InitStgEnemyDtA();      //Enemyの初期化
        SetInitFarPosDt();  //Stage01-2のマスターフレーム遠景の初期化(基本4ステージではStage01-2だけ)

        SndBGM = GameObject.Find("SoundObjects").GetComponent<SoundPlayer>();       //css_AllSoundManager

        // Resources.Load returns null when no asset of that name and type exists under a Resources
        // folder. kDt is dereferenced a few lines later for the language and the loop count, so it
        // must load here first.
        kDt = Resources.Load<keepingDt>("keepingDt");
        soEnemyTypeDt = Resources.Load<enemyTypeDt>("enemyTypeDt");
        soEPlayBaseDt = Resources.Load<ePlayBaseDt>("ePlayBaseDt");
        SndBGM = GameObject.Find("SoundObjects").GetComponent<SoundPlayer>();   //css_AllSoundManager
        goCam = GameObject.Find("Main Camera");     //カメラフィードバック
        // Optional objects are null-checked, so scenes without a scene screen or large font leave
        // scSc and lgFontSp as they were. Each Find runs twice: once for the check and once for
        // the fetch.
        if (GameObject.Find("SceneScreecObject") != null)                                   //シーンスクリーンのオブジェクト
        {
            scSc = GameObject.Find("SceneScreecObject").GetComponent<SceneScreen>();        //css_SceneScreen
        }
        if (GameObject.Find("LargeFontDt") != null)                                         //大フォント初期化処理
        {
            lgFontSp = GameObject.Find("LargeFontDt").GetComponent<LargeFontSprite>();
            // The large-font set is initialised from the stage sequence number of the current
            // scene name and the language stored in kDt.
            lgFontSp.SetInitLargeFontSp(GetStageSeqNo(Application.loadedLevelName), kDt.usingLang);    //初期化seqNo
        }
        if (GetSceneName() == "Stage11-4")
        {
            // Only in Stage11-4 is the stage loop count passed to StageDt11_4 on the m11_4 object,
            // which uses it to set its road sprite.
            GameObject.Find("m11_4").GetComponent<StageDt11_4>().SetRoadSprite(kDt.GetStageLoopTimes());
        }
        debugAnimeStop_f = false;
        debugAnimeStopping_f = false;

        // logoPhase_dc and prologuePhase_dc are seeded only in their own scenes. Other scenes keep
        // whatever the fields already hold.
        if (Application.loadedLevelName == "Scene00-Logo")
        {
            logoPhase_dc = 150;
        }
        if (Application.loadedLevelName == "Scene00-Title")
        {
            // Entering the title closes any network session and clears the 2P disconnect flag, so
            // this state does not carry over from an earlier online match.
            SingletonMonoBehaviour<NetworkManager>.Instance.CloseSession(false, false);  // 初期化
            SingletonMonoBehaviour<InputReceiver>.Instance.discon2P = false;

            prologuePhase_dc = 450;
        }
        if (Application.loadedLevelName == "VersusLobby")
        {
            // In the versus lobby, the host hides the object named Hidden and the other side hides
            // Hidden2P. Both are hidden by scaling to scaleZero, not by deactivating.
            if (SingletonMonoBehaviour<InputReceiver>.Instance.isHost)
            {
                GameObject.Find("Hidden").GetComponent<Transform>().localScale = scaleZero;
            }
            else
            {
                GameObject.Find("Hidden2P").GetComponent<Transform>().localScale = scaleZero;
            }
        }
        // This flag is set last, so it becomes true only after every unchecked lookup above has
        // succeeded. An exception earlier in Awake leaves it false.
        stgAwake_f = true;
    }

    //シーンスクリーンにあるオブジェクトの初期化
    private void SetSceneScreenObjects()
    {
        // Every object in this first group is optional. It is cached only when found, and a
        // missing one leaves its field unchanged rather than setting it to null.
        if (GameObject.Find("Stage/SceneScreen") != null)               //シーンスクリーンのオブジェクト
        {
            srSceneSc = GameObject.Find("Stage/SceneScreen").GetComponent<SpriteRenderer>();
        }

        if (GameObject.Find("Stage/Mission") != null)               //mission
        {
            srSceneMission = GameObject.Find("Stage/Mission").GetComponent<SpriteRenderer>();
        }
        if (GameObject.Find("Stage/MissionNo") != null)             //Missionの次に表示する文字
        {
            srSceneMissionNo = GameObject.Find("Stage/MissionNo").GetComponent<SpriteRenderer>();
        }

        if (GameObject.Find("Stage/SceneScreenLgSmall") != null)            //小フォント開始時表示オブジェクトのTransform
        {
            tfSceneLanguageSmall = GameObject.Find("Stage/SceneScreenLgSmall").GetComponent<Transform>();
        }
        if (GameObject.Find("Stage/SceneScreenLgSmall/SceneScreenLgSmallFont") != null)     //小フォント開始時表示オブジェクトの小フォント
        {
            srSceneScLanguageSmall = GameObject.Find("Stage/SceneScreenLgSmall/SceneScreenLgSmallFont").GetComponent<SpriteRenderer>();
        }

        if (GameObject.Find("Stage/Cursor") != null)                                        //デュエル時2Pのカーソル
        {
            srTitleCursor = GameObject.Find("Stage/Cursor").GetComponent<SpriteRenderer>();
        }

        //タイトルシーン用のオブジェクト
        if (GameObject.Find("Stage/PlayersSelect") != null)
        {
            // The three scene markers are tested independently, not as else-if. InitSceneDuel and
            // InitSceneVersus write the same fields, so if both markers existed, the versus values
            // would overwrite the duel ones.
            InitSceneTitle();
        }
        //Duelキャラ選択シーン用のオブジェクト
        if (GameObject.Find("Stage/DuelPlayersSelect") != null)
        {
            InitSceneDuel();
        }
        // VS用のオブジェクト
        if (GameObject.Find("Stage/VersusSelect") != null)
        {
            InitSceneVersus();
        }

        //2_1_2_2 Stage11～Stage17に配置したヘリコプターのオブジェクト
        if (GameObject.Find("Stage/HeriObjectsM2") != null)
        {
            //◆2_2_1 ヘリ発見時処理追加
            goHeriM2 = GameObject.Find("Stage/HeriObjectsM2");
            // Only the parent object is checked. Once HeriObjectsM2 exists, its Hericopter and
            // Jake children must exist too, or GetComponent throws. The M8, snatch and prologue
            // blocks below follow the same rule.
            srHeriM2 = GameObject.Find("Stage/HeriObjectsM2/Hericopter").GetComponent<SpriteRenderer>();
            srHeriJake = GameObject.Find("Stage/HeriObjectsM2/Jake").GetComponent<SpriteRenderer>();
        }
        //2_1_2_3 StageD(M8)に配置したヘリコプターのオブジェクト
        if (GameObject.Find("Stage/HeriObjectsM8") != null)
        {
            goHeriM8 = GameObject.Find("Stage/HeriObjectsM8");
            srHeriM8 = GameObject.Find("Stage/HeriObjectsM8/Hericopter").GetComponent<SpriteRenderer>();
            srOnHeriCas = GameObject.Find("Stage/HeriObjectsM8/OnHeriCas").GetComponent<SpriteRenderer>();  //ヘリ上のカサンドラ
            // OutHeriCas sits directly under Stage, outside HeriObjectsM8, yet it is looked up
            // only when that parent exists.
            srOutHeriCas = GameObject.Find("Stage/OutHeriCas").GetComponent<SpriteRenderer>();  //ヘリ上のカサンドラ《GAMEOVER時表示》
        }
        //2_1_3_3 Stage20に配置したウイルとマリの略奪シーン時に使用するオブジェクト
        if (GameObject.Find("Stage/SnatchScene") != null)
        {
            snatchScene = GameObject.Find("Stage/SnatchScene");
            srSnatchScWil = GameObject.Find("Stage/SnatchScene/Wil_Mari").GetComponent<SpriteRenderer>();
            srSnatchScFish = GameObject.Find("Stage/SnatchScene/Fishes").GetComponent<SpriteRenderer>();
            // The snatch scene starts collapsed to zero scale, so it stays invisible until its
            // scale is set again.
            snatchScene.transform.localScale = new Vector3(0f, 0f, 0f);
        }
        //2_1_5_1 Scene00-Prologueに配置したオブジェクの掲載
        if (GameObject.Find("Stage/Char_Move_Player") != null)
        {
            // This block is keyed on Char_Move_Player, but Char_Act_Casey and Floor_Act_Hole are
            // required as well, because their lookups are unchecked.
            srVillaScCas = GameObject.Find("Stage/Char_Act_Casey").GetComponent<SpriteRenderer>();
            srVillaScPlayer = GameObject.Find("Stage/Char_Move_Player").GetComponent<SpriteRenderer>();
            srVillaScHole = GameObject.Find("Stage/FloorObjects/Floor_Act_Hole").GetComponent<SpriteRenderer>();
        }
    }
    private void InitSceneTitle()
    {
        // None of the lookups in this method is checked, so the title scene must contain every one
        // of these paths. kDt must already be loaded for the level resets at the end.
        goPlayersSelect = GameObject.Find("Stage/PlayersSelect");
        goMenuPlayers = GameObject.Find("Stage/PlayersSelect/MenuPlayers");   //MainMENUgameobject
        srMenuPlayerSelect = GameObject.Find("Stage/PlayersSelect/MenuPlayers/MenuPlayersSelect").GetComponent<SpriteRenderer>();

        tfTitleSoloPlayer = GameObject.Find("Stage/PlayersSelect/SoloPlayer").GetComponent<Transform>();            //TransformSoloプレイヤー
        srTitleSoloPlayer = GameObject.Find("Stage/PlayersSelect/SoloPlayer/Player1Char").GetComponent<SpriteRenderer>();       //SoloプレイヤーTransform

        tfTitleMultiPlayers = GameObject.Find("Stage/PlayersSelect/MultiPlayers").GetComponent<Transform>();              //TransformMULTIプレイヤー
        tfTitleMultiPlayer1 = GameObject.Find("Stage/PlayersSelect/MultiPlayers/Player1Char").GetComponent<Transform>();        //TransformMULTIプレイヤー

        // Records the world x position of Player1 in the multi-player group at the moment the
        // title initialises.
        titleMultiPlayer1PastX = tfTitleMultiPlayer1.transform.position.x;

        srTitleMultiPlayer1 = GameObject.Find("Stage/PlayersSelect/MultiPlayers/Player1Char").GetComponent<SpriteRenderer>();       //Player1
        srTitleMultiPlayer2 = GameObject.Find("Stage/PlayersSelect/MultiPlayers/Player2Char").GetComponent<SpriteRenderer>();       //Player2

        goTitleSprites = GameObject.Find("Stage/SpriteMenuPlayersSelect").GetComponent<SpriteSceneTitle>();   //SpriteClass

        srTitleMenuText = GameObject.Find("Stage/MenuText").GetComponent<SpriteRenderer>();
        tfTitleRedText = GameObject.Find("Stage/MenuText/MenuRedText").GetComponent<Transform>();      //Text用紅テキスト群のTransform
        tfTitleRedTextStory = GameObject.Find("Stage/MenuText/MenuRedText/RedStory").GetComponent<Transform>();    //Text用紅テキスト群のTransform
        tfTitleRedTextSurvival = GameObject.Find("Stage/MenuText/MenuRedText/RedSurvival").GetComponent<Transform>();       //Text用紅テキスト群のTransform
        srTitleRedTextStory = GameObject.Find("Stage/MenuText/MenuRedText/RedStory/MenuRedStory").GetComponent<SpriteRenderer>();      //Text用紅テキストStoryのSprite
        srTitleRedTextSurvival = GameObject.Find("Stage/MenuText/MenuRedText/RedSurvival/MenuRedSurvival").GetComponent<SpriteRenderer>();      //RT7_3_1 Text用紅テキストSurvivalのSprite

        tfTitleRedTextOnline = GameObject.Find("Stage/MenuText/MenuRedText/RedOnline").GetComponent<Transform>();      //Text用紅テキスト群のTransform

        //RT7_3_1 Title画面VersionUP対応。game開始時言語選択を実施
        tfTitleLanguageCursor = GameObject.Find("Stage/LanguageCursor").GetComponent<Transform>();     //LanguageCursor

        tfTitleGameExitWindow = GameObject.Find("Stage/GameExitWindow").GetComponent<Transform>();     //GameExitWindow
        tfTitleGameExitCursor = GameObject.Find("Stage/GameExitWindow/ExitCursor").GetComponent<Transform>();     //ExitCursor
        srTitleGameExit = GameObject.Find("Stage/MenuText/GameExit").GetComponent<SpriteRenderer>();   //ゲーム終了のテキスト
        srTitleGameExitConfirm = GameObject.Find("Stage/GameExitWindow/ExitConfirm").GetComponent<SpriteRenderer>();      //ゲーム終了のテキスト
        srTitleGameExitYes = GameObject.Find("Stage/GameExitWindow/ExitYes").GetComponent<SpriteRenderer>();      //ゲーム終了のテキストはい
        srTitleGameExitNo = GameObject.Find("Stage/GameExitWindow/ExitNo").GetComponent<SpriteRenderer>();      //ゲーム終了のテキストキャンセル

        // Both enemy-level slots, false for 1P and true for 2P, are reset to Lv00 each time the
        // title initialises.
        kDt.SetPlayerLv(Konst._K.enEnmLv.eel_Lv00, false);   //タイトルでは1P側敵初期レベルを初期化
        kDt.SetPlayerLv(Konst._K.enEnmLv.eel_Lv00, true);    //タイトルでは2P側敵初期レベルを初期化

    }
    private void InitSceneDuel()
    {
        // plyCharDt and plyCharSp are fetched from SoundObjects only while plyCharDt is still
        // null, so a repeat call keeps the first references. plyCharDt is used below without a
        // check, so it must be set by then.
        if (GameObject.Find("SoundObjects") != null && plyCharDt == null)
        {
            plyCharDt = GameObject.Find("SoundObjects").GetComponent<SingletonDataLoad>();       //外部登録
            plyCharSp = GameObject.Find("SoundObjects").GetComponent<SingletonSpriteLoad>();       //外部登録
        }
        goDuelPlayersSelectFont = GameObject.Find("Stage/DuelPlayersSelect").GetComponent<SpriteSceneDuel>();   //SpriteClass

        //オブジェクトをグローバルに初期化：WARNING「Inspectorで表現可能なフィールドは全てここで参照すること」
        goKeepingSprite = GameObject.Find("Stage/duelSelectBaseA/KeepingSprite");   //キャラ情報格納オブジェクト
        tfKeepingSprite = GameObject.Find("Stage/duelSelectBaseA/KeepingSprite").GetComponent<Transform>();  //デュエル時２キャラのBaseA上のベース群
        // stg01 and stg02 are the 1P and 2P base paths, and stg03 and stg04 hold a child path and
        // its grandchild path, reassigned for each group. Index 0 of every array is 1P and index 1
        // is 2P.
        string stg01 = "Stage/duelSelectBaseA/KeepingSprite/Player1/";
        string stg02 = "Stage/duelSelectBaseA/KeepingSprite/Player2/";
        string stg03 = "SelectingChar";
        string stg04 = stg03 + "/SelectCharBody";
        // Each initializer lists exactly konst_NO_OF_DUEL_MODE elements. C# rejects the array at
        // compile time if the count differs from the constant.
        tfSelectChar = new Transform[konst_NO_OF_DUEL_MODE] { GetObjTransform(stg01 + stg03), GetObjTransform(stg02 + stg03) };
        srSelectChar = new SpriteRenderer[konst_NO_OF_DUEL_MODE] { GetObjSprRend(stg01 + stg04), GetObjSprRend(stg02 + stg04) };
        stg03 = "CharName";
        stg04 = stg03 + "/SelectCharName";
        tfSelectName = new Transform[konst_NO_OF_DUEL_MODE] { GetObjTransform(stg01 + stg03), GetObjTransform(stg02 + stg03) };
        srSelectName = new SpriteRenderer[konst_NO_OF_DUEL_MODE] { GetObjSprRend(stg01 + stg04), GetObjSprRend(stg02 + stg04) };
        stg03 = "PlayerNo";
        stg04 = stg03 + "/PlayerNoFont";
        tfPlayerNo = new Transform[konst_NO_OF_DUEL_MODE] { GetObjTransform(stg01 + stg03), GetObjTransform(stg02 + stg03) };
        srPlayerNo = new SpriteRenderer[konst_NO_OF_DUEL_MODE] { GetObjSprRend(stg01 + stg04), GetObjSprRend(stg02 + stg04) };
        stg03 = "Decision";
        tfDecision = new Transform[konst_NO_OF_DUEL_MODE] { GetObjTransform(stg01 + stg03), GetObjTransform(stg02 + stg03) };
        stg03 = "Frame";
        stg04 = stg03 + "/Frame";
        tfFrame = new Transform[konst_NO_OF_DUEL_MODE] { GetObjTransform(stg01 + stg03), GetObjTransform(stg02 + stg03) };
        srFrame = new SpriteRenderer[konst_NO_OF_DUEL_MODE] { GetObjSprRend(stg01 + stg04), GetObjSprRend(stg02 + stg04) };
        // tfHiddenSprite and the PlayerNo arrays are assigned only in this method; InitSceneVersus
        // leaves them as they are.
        tfHiddenSprite = GetObjTransform("Stage/duelSelectBaseA/HiddenSprite");
        tfVanishSprite = GetObjTransform("Stage/duelSelectBaseA/VanishSprite");       //VsCsPlayerSelect使用
        // The prompt sprite comes from kDt.lgSpDt, so kDt must be loaded before this line runs.
        GameObject.Find("Stage/duelSelectBaseA/VanishSprite/PlayerSelectFont").           //VsCsPlayerSelect使用
            GetComponent<SpriteRenderer>().sprite = kDt.lgSpDt.vsCsPlayerSelect;
        stg01 = "Stage/Cursors/Cursor1PSc";
        stg02 = "Stage/Cursors/Cursor2PSc";
        stg03 = "/Cursor1PSp";
        stg04 = "/Cursor2PSp";
        tfCursor = new Transform[konst_NO_OF_DUEL_MODE] { GetObjTransform(stg01), GetObjTransform(stg02) };
        // Here stg03 and stg04 hold different cursor suffixes for 1P and 2P, not a child and
        // grandchild: 1P uses Cursor1PSp and 2P uses Cursor2PSp.
        srCursor = new SpriteRenderer[konst_NO_OF_DUEL_MODE] { GetObjSprRend(stg01 + stg03), GetObjSprRend(stg02 + stg04) };
        stg01 = "Stage/duelSelectBaseB/BaseFaces/Face";
        // Rows run U2, U1, D1, D2 and columns run L2, L1, Md, R1, R2, giving a 4 by 5 grid. For
        // this line to compile, the two SelectSceneChar constants must equal 4 and 5.
        tfPlayableFace = new Transform[SelectSceneChar.WIDTH_OF_PLAYABLE_FACE, SelectSceneChar.HEIGHT_OF_PLAYABLE_FACE] { { GetObjTransform(stg01 + "L2U2"), GetObjTransform(stg01 + "L1U2"), GetObjTransform(stg01 + "MdU2"), GetObjTransform(stg01 + "R1U2"), GetObjTransform(stg01 + "R2U2") }, { GetObjTransform(stg01 + "L2U1"), GetObjTransform(stg01 + "L1U1"), GetObjTransform(stg01 + "MdU1"), GetObjTransform(stg01 + "R1U1"), GetObjTransform(stg01 + "R2U1") }, { GetObjTransform(stg01 + "L2D1"), GetObjTransform(stg01 + "L1D1"), GetObjTransform(stg01 + "MdD1"), GetObjTransform(stg01 + "R1D1"), GetObjTransform(stg01 + "R2D1") }, { GetObjTransform(stg01 + "L2D2"), GetObjTransform(stg01 + "L1D2"), GetObjTransform(stg01 + "MdD2"), GetObjTransform(stg01 + "R1D2"), GetObjTransform(stg01 + "R2D2") } };
        tfBossShadow = GameObject.Find("Stage/duelSelectBaseB/BossShadow").GetComponent<Transform>();  //デュエル時2キャラの影オブジェクト
        // The boss shadow is shown only when Ash is playable in battle mode at level 0. Otherwise
        // its scale stays as the scene set it.
        if (plyCharDt.IsPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ash, Konst._K.enPlayerableCharMode.epm_Battle, Konst._K.enEnmLv.eel_Lv00))
        {
            tfBossShadow.localScale = scaleNormal;
        }
        // Holds one decided flag per player, all false by the bool default.
        duelSelectDecided_f = new bool[konst_NO_OF_DUEL_MODE];      //BaseAの№

        // The 1P sequence is reset before the loop; kDt.useChrNoDuel1P is then stepped once per
        // grid slot.
        kDt.SetInitPlayerTypeFromUseChrNoDuel();                //使用される1Pの最初の配列
        for (int i = 0; i < MOVE_TIME_DUEL_SELECT; i++)     //5*4回繰り返し処理
        {
            Konst._K.enEnemyTypeNo chType = kDt.GetPlayerTypeFromUseChrNoDuel(false);       //1Pの場合はfalse
            if (plyCharDt.IsPlayableCharDt(chType, Konst._K.enPlayerableCharMode.epm_Battle, Konst._K.enEnmLv.eel_Lv00))
            {
                // Slots fill row by row: i / 5 gives the row and i % 5 the column. So i = 7 lands
                // at row 1, column 2, and i = 19 is the last cell, row 3, column 4. A loop count
                // above 20 would index past the fourth row.
                int incUmbra = i / 5;
                int incWin = i % 5;
                tfPlayableFace[incUmbra, incWin].localScale = scaleNormal;        //使用可能キャラの場合Spriteを表示
            }
            // The counter is stepped for every slot, playable or not, so each grid position stays
            // tied to one step of the sequence.
            ++kDt.useChrNoDuel1P;      //次のEnemyにセット
        }
        // Replaces the value the loop left in the cursor with eet_Ex01 before SetRestNoInDuel
        // runs.
        kDt.useChrNoDuel1P = keepingDt.enEnemyTypeSeqDuel.eet_Ex01;        //使用される1Pの最後の配列
        kDt.SetRestNoInDuel();      //キャラ選択の小画面の残キャラNoの算出毎処理

        // prologuePhase_dc is set to 180 here only when this initialiser runs inside
        // Scene01-Prologue.
        if (Application.loadedLevelName == "Scene01-Prologue")
        {
            prologuePhase_dc = 180;
        }
    }
    private void InitSceneVersus()
    {
        // Follows the same flow as InitSceneDuel for one local player. Every array holds
        // konst_NO_OF_VERSUS_MODE elements built from the Player1 paths only, and no 2P cursor,
        // PlayerNo or HiddenSprite references are set.
        if (GameObject.Find("SoundObjects") != null && plyCharDt == null)
        {
            plyCharDt = GameObject.Find("SoundObjects").GetComponent<SingletonDataLoad>();       //外部登録
            plyCharSp = GameObject.Find("SoundObjects").GetComponent<SingletonSpriteLoad>();       //外部登録
        }
        // The font component comes from the VersusSelect marker here, not from DuelPlayersSelect.
        goDuelPlayersSelectFont = GameObject.Find("Stage/VersusSelect").GetComponent<SpriteSceneDuel>();   //SpriteClass

        //オブジェクトをグローバルに初期化：WARNING「Inspectorで表現可能なフィールドは全てここで参照すること」
        goKeepingSprite = GameObject.Find("Stage/duelSelectBaseA/KeepingSprite");   //キャラ情報格納オブジェクト
        tfKeepingSprite = GameObject.Find("Stage/duelSelectBaseA/KeepingSprite").GetComponent<Transform>();  //デュエル時２キャラのBaseA上のベース群
        string stg01 = "Stage/duelSelectBaseA/KeepingSprite/Player1/";
        string stg03 = "SelectingChar";
        string stg04 = stg03 + "/SelectCharBody";
        // Each single-element initializer must match konst_NO_OF_VERSUS_MODE, or the code will not
        // compile.
        tfSelectChar = new Transform[konst_NO_OF_VERSUS_MODE] { GetObjTransform(stg01 + stg03) };
        srSelectChar = new SpriteRenderer[konst_NO_OF_VERSUS_MODE] { GetObjSprRend(stg01 + stg04) };
        stg03 = "CharName";
        stg04 = stg03 + "/SelectCharName";
        tfSelectName = new Transform[konst_NO_OF_VERSUS_MODE] { GetObjTransform(stg01 + stg03) };
        srSelectName = new SpriteRenderer[konst_NO_OF_VERSUS_MODE] { GetObjSprRend(stg01 + stg04) };
        stg03 = "Decision";
        tfDecision = new Transform[konst_NO_OF_VERSUS_MODE] { GetObjTransform(stg01 + stg03) };
        stg03 = "Frame";
        stg04 = stg03 + "/Frame";
        tfFrame = new Transform[konst_NO_OF_VERSUS_MODE] { GetObjTransform(stg01 + stg03) };
        srFrame = new SpriteRenderer[konst_NO_OF_VERSUS_MODE] { GetObjSprRend(stg01 + stg04) };
        tfVanishSprite = GetObjTransform("Stage/duelSelectBaseA/VanishSprite");       //VsCsPlayerSelect使用
        GameObject.Find("Stage/duelSelectBaseA/VanishSprite/PlayerSelectFont").           //VsCsPlayerSelect使用
            GetComponent<SpriteRenderer>().sprite = kDt.lgSpDt.vsCsPlayerSelect;
        stg01 = "Stage/Cursors/Cursor1PSc";
        stg03 = "/Cursor1PSp";
        tfCursor = new Transform[konst_NO_OF_VERSUS_MODE] { GetObjTransform(stg01) };
        srCursor = new SpriteRenderer[konst_NO_OF_VERSUS_MODE] { GetObjSprRend(stg01 + stg03) };
        stg01 = "Stage/duelSelectBaseB/BaseFaces/Face";
        tfPlayableFace = new Transform[SelectSceneChar.WIDTH_OF_PLAYABLE_FACE, SelectSceneChar.HEIGHT_OF_PLAYABLE_FACE] { { GetObjTransform(stg01 + "L2U2"), GetObjTransform(stg01 + "L1U2"), GetObjTransform(stg01 + "MdU2"), GetObjTransform(stg01 + "R1U2"), GetObjTransform(stg01 + "R2U2") }, { GetObjTransform(stg01 + "L2U1"), GetObjTransform(stg01 + "L1U1"), GetObjTransform(stg01 + "MdU1"), GetObjTransform(stg01 + "R1U1"), GetObjTransform(stg01 + "R2U1") }, { GetObjTransform(stg01 + "L2D1"), GetObjTransform(stg01 + "L1D1"), GetObjTransform(stg01 + "MdD1"), GetObjTransform(stg01 + "R1D1"), GetObjTransform(stg01 + "R2D1") }, { GetObjTransform(stg01 + "L2D2"), GetObjTransform(stg01 + "L1D2"), GetObjTransform(stg01 + "MdD2"), GetObjTransform(stg01 + "R1D2"), GetObjTransform(stg01 + "R2D2") } };
        tfBossShadow = GameObject.Find("Stage/duelSelectBaseB/BossShadow").GetComponent<Transform>();  //デュエル時2キャラの影オブジェクト
        if (plyCharDt.IsPlayableCharDt(Konst._K.enEnemyTypeNo.eet_Ash, Konst._K.enPlayerableCharMode.epm_Battle, Konst._K.enEnmLv.eel_Lv00))
        {
            tfBossShadow.localScale = scaleNormal;
        }
        duelSelectDecided_f = new bool[konst_NO_OF_VERSUS_MODE];      //BaseAの№

        kDt.SetInitPlayerTypeFromUseChrNoDuel();                //使用される1Pの最初の配列
        // Face visibility is computed exactly as in InitSceneDuel from the 1P sequence, so the i /
        // 5 row, the i % 5 column and the 20-slot limit apply here too.
        for (int i = 0; i < MOVE_TIME_DUEL_SELECT; i++)     //5*4回繰り返し処理
        {
            Konst._K.enEnemyTypeNo chType = kDt.GetPlayerTypeFromUseChrNoDuel(false);       //1Pの場合はfalse
            if (plyCharDt.IsPlayableCharDt(chType, Konst._K.enPlayerableCharMode.epm_Battle, Konst._K.enEnmLv.eel_Lv00))
            {
                int incUmbra = i / 5;
                int incWin = i % 5;
                tfPlayableFace[incUmbra, incWin].localScale = scaleNormal;        //使用可能キャラの場合Spriteを表示
            }
            ++kDt.useChrNoDuel1P;      //次のEnemyにセット
        }
        // The cursor is overwritten with eet_Ex01 here as in the duel path, before the
        // remaining-character count is calculated.
        kDt.useChrNoDuel1P = keepingDt.enEnemyTypeSeqDuel.eet_Ex01;        //使用される1Pの最後の配列
        kDt.SetRestNoInDuel();      //キャラ選択の小画面の残キャラNoの算出毎処理

        if (Application.loadedLevelName == "Scene01-Prologue")
        {
            prologuePhase_dc = 180;
        }
    }

    /// <summary>
    /// Sets the length of every per-player array in InitSceneDuel. Each initializer lists two
    /// elements, so changing this value stops the code compiling until the initializers match.
    /// </summary>
    const int konst_NO_OF_DUEL_MODE = 2;       //デュエル選択の人数（1P・2P）
    /// <summary>
    /// Sets the length of every per-player array in InitSceneVersus, whose initializers each list
    /// exactly one element.
    /// </summary>
    const int konst_NO_OF_VERSUS_MODE = 1;     //オンライン対戦選択は自分だけ
}
