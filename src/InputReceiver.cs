/*
 * Collects each frame's button and stick input for one or two players and serves it to game code.
 * Locally it reads the pads directly. Online it queues the local player's frames and sends them
 * through NetworkManager, stores the partner's frames as they arrive, and pairs both by frame
 * number. The usual per-frame order is: SetPlayerInput to queue and send, CheckFrameInput to find
 * a matching pair, the Get* queries, then ChangeNextFrame to drop the used entry and advance
 * frameCount. SetNetwork must run before any networked query, because it allocates the buffers
 * those queries index.
 */
using System.Collections.Generic;
using UnityEngine;

public class InputReceiver : SingletonMonoBehaviour<InputReceiver> {
    /** オンラインプレイかどうか */
    public bool isNetworking = false;
    /** オンラインプレイがホストかどうか */
    public bool isHost = false;
    /** 他プレイヤーが回線切断を確認したかどうか */
    public bool discon2P = false;

    /// <summary>
    /// Found by name in Start or SetPlayerScript; it supplies the configured button mapping and the
    /// scene-screen check used when reading local buttons.
    /// </summary>
    StageMng stgMng;

    /// <summary>
    /// Pending local input for the next frame. SetPlayerInput ORs presses into it until it is
    /// queued or ResetPlayerInput clears it.
    /// </summary>
    private NetworkManager.InputData data;

    /** 相手プレイヤーの入力情報のリスト */
    public NetworkManager.InputData[] inputPlayerData;
    /// <summary>
    /// Ten-slot receive buffer used when this peer is the host, so it holds the guest's frames.
    /// </summary>
    public NetworkManager.InputData[] inputPlayerData2;

    /** 自身の入力情報のリスト */
    private List<NetworkManager.InputData> myInputData;

    /** 一つ前のフレームの入力情報 */
    private NetworkManager.InputData beforeMyInputData;
    /** 相手プレイヤーの一つ前のフレームの入力情報 */
    private NetworkManager.InputData beforePtInputData;
    /** フレーム数 */
    public byte frameCount = 0;

    /// <summary>
    /// InputKey component found on the "Char" object. It is read in local mode and for sampling the
    /// local player online.
    /// </summary>
    private InputKey inputK;

    /** フレーム情報が一致しているかどうか */
    public bool partnerFrameInput = false;

    /** 相手プレイヤーの情報を参照するのに必要なデータの添え字 */
    private byte dataIndex = 0;
    /** 自身の情報を参照するのに必要なデータの添え字 */
    private byte mydataIndex = 0;

    /// <summary>
    /// Found lazily on "RefereeObject". Its updateTime_f gates when SetPlayerInput may queue a
    /// frame.
    /// </summary>
    RefereeObj refe;

    #region ButtonInput
    /// <summary>
    /// Last button states produced by GetInputData, or by SetButtonInput on its behalf. They stay
    /// in these fields between calls.
    /// </summary>
    private bool inputA = false;
    private bool inputB = false;
    private bool inputC = false;
    private bool inputHB = false;
    private bool inputSV = false;
    private bool inputEL = false;
    #endregion
    /** オンラインでポーズ中かどうか */
    public bool onlinePause = false;

    private void Start() {
        // GameObject.Find is called again for the assignment, so the lookup runs twice when the
        // component exists.
        if(inputK == null && GameObject.Find("Char").GetComponent<InputKey>() != null ) {
            inputK = GameObject.Find("Char").GetComponent<InputKey>();
        }
        if (stgMng == null) {
            stgMng = GameObject.Find("Stage").GetComponent<StageMng>();
        }
    }

    private void Awake() {
        // A second instance destroys itself, so the first one stays the only receiver.
        // DontDestroyOnLoad keeps that one, with its buffers, across scene loads.
        if (this != SingletonMonoBehaviour<InputReceiver>.Instance) {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    private void Update() {
    }

    private void OnDisable() {
        // Disabling the component also ends an online match and tells the referee, so deactivating
        // this object has game-side effects.
        CloseNetwork();
    }

    /// <summary>
    /// frameCountを返す
    /// </summary>
    /// <returns></returns>
    public byte GetFrameCount() {
        byte tmp = frameCount;
        return tmp;
    }

    private void SetPlayerScript() {
        if (inputK == null && GameObject.Find("Char").GetComponent<InputKey>() != null) {
            inputK = GameObject.Find("Char").GetComponent<InputKey>();
        }
        if (stgMng == null) {
            stgMng = GameObject.Find("Stage").GetComponent<StageMng>();
        }
    }

    /// <summary>
    /// 受信した相手プレイヤーの入力情報を格納する
    /// </summary>
    public void CreateInputData(NetworkManager.InputData[] inputData) {
        // The copy length is the destination's length (10 after SetNetwork), so the incoming array
        // must have at least that many entries or indexing throws.
        if(isHost) {
            for(byte inData = 0; inData < inputPlayerData2.Length; inData++) {
                inputPlayerData2[inData] = inputData[inData];
            }
        } else {
            for (int inData = 0; inData < inputPlayerData.Length; inData++) {
                inputPlayerData[inData] = inputData[inData];
            }
        }
    }

    /// <summary>
    /// Builds a text dump of both players' entries at the current match indices plus frameCount,
    /// and hands it to NetworkManager.InputLogWrite. The host's own data is labelled Player1; on
    /// the guest the host's received data is.
    /// </summary>
    public void textSave() {
        string adata;
        if (isHost) {
            adata = "Player1 INPUT_MV = " + myInputData[mydataIndex].mv +
                    "\nPlayer1 INPUT_MZ = " + myInputData[mydataIndex].mz +
                    "\nPlayer1 INPUT_A = " + myInputData[mydataIndex].inputA +
                    "\nPlayer1 INPUT_B = " + myInputData[mydataIndex].inputB +
                    "Player1 INPUT_C = " + myInputData[mydataIndex].inputC +
                    "Player1 INPUT_EL = " + myInputData[mydataIndex].inputEL +
                    "Player1 INPUT_HB = " + myInputData[mydataIndex].inputHB +
                    "Player1 INPUT_SV = " + myInputData[mydataIndex].inputSV +

                    "Player2 INPUT_MV = " + inputPlayerData2[dataIndex].mv +
                    "\nPlayer2 INPUT_MZ = " + inputPlayerData2[dataIndex].mz +
                    "\nPlayer2 INPUT_A = " + inputPlayerData2[dataIndex].inputA +
                    "\nPlayer2 INPUT_B = " + inputPlayerData2[dataIndex].inputB +
                    "Player2 INPUT_C = " + inputPlayerData2[dataIndex].inputC +
                    "Player2 INPUT_EL = " + inputPlayerData2[dataIndex].inputEL +
                    "Player2 INPUT_HB = " + inputPlayerData2[dataIndex].inputHB +
                    "Player2 INPUT_SV = " + inputPlayerData2[dataIndex].inputSV +
                    frameCount;
        }
        else {
            adata = "Player1 INPUT_MV = " + inputPlayerData[dataIndex].mv +
                    "\nPlayer1 INPUT_MZ = " + inputPlayerData[dataIndex].mz +
                    "\nPlayer1 INPUT_A = " + inputPlayerData[dataIndex].inputA +
                    "\nPlayer1 INPUT_B = " + inputPlayerData[dataIndex].inputB +
                    "Player1 INPUT_C = " + inputPlayerData[dataIndex].inputC +
                    "Player1 INPUT_EL = " + inputPlayerData[dataIndex].inputEL +
                    "Player1 INPUT_HB = " + inputPlayerData[dataIndex].inputHB +
                    "Player1 INPUT_SV = " + inputPlayerData[dataIndex].inputSV +

                    "Player2 INPUT_MV = " + myInputData[mydataIndex].mv +
                    "\nPlayer2 INPUT_MZ = " + myInputData[mydataIndex].mz +
                    "\nPlayer2 INPUT_A = " + myInputData[mydataIndex].inputA +
                    "\nPlayer2 INPUT_B = " + myInputData[mydataIndex].inputB +
                    "Player2 INPUT_C = " + myInputData[mydataIndex].inputC +
                    "Player2 INPUT_EL = " + myInputData[mydataIndex].inputEL +
                    "Player2 INPUT_HB = " + myInputData[mydataIndex].inputHB +
                    "Player2 INPUT_SV = " + myInputData[mydataIndex].inputSV +
                    frameCount;
        }
        SingletonMonoBehaviour<NetworkManager>.Instance.InputLogWrite(adata);
    }

    

    /// <summary>
    /// 次のフレーム分の入力情報を作成する
    /// </summary>
    private void CreateNextFrameData() {
        if (isHost) {
            inputPlayerData[0] = data;
        }
        else {
            inputPlayerData2[0] = data;
        }
    }

    /// <summary>
    /// ネット対戦用の初期化
    /// </summary>
    /// <param name="host"></param>
    public void SetNetwork(bool host) {
        // Only the buffer for this role is allocated; the other receive array keeps whatever it
        // held before.
        isNetworking = true;
        isHost = host;
        if (isHost) {//自分がホストだった場合は、参加者から送られてくる情報を受信
            if (inputPlayerData2 != null) {
                inputPlayerData2.Initialize();
            }
            // New array elements are default-valued, so every slot starts with frameCount 0 until
            // real data arrives.
            inputPlayerData2 = new NetworkManager.InputData[10];
            for (int i = 0; i < inputPlayerData2.Length; i++) {
                data.frameCount = 0;
            }
            if (myInputData != null) {
                myInputData.Clear();
            }
            // The queue is seeded with one default entry of frame 0. Frame 0 can therefore pass
            // CheckFrameInput's local search before SetPlayerInput has queued anything.
            myInputData = new List<NetworkManager.InputData>();
            myInputData.Add(new NetworkManager.InputData());
        }
        else {//参加者だった場合は、ホストから送られてくる情報を受信
            if (inputPlayerData != null) {
                inputPlayerData.Initialize();
            }
            inputPlayerData = new NetworkManager.InputData[10];
            for (int i = 0; i < inputPlayerData.Length; i++) {
                data.frameCount = 0;
            }
            if (myInputData != null) {
                myInputData.Clear();
            }
            myInputData = new List<NetworkManager.InputData>();
            myInputData.Add(new NetworkManager.InputData());
        }
        frameCount = 0;
        dataIndex = 0;
        mydataIndex = 0;
        discon2P = false;
        onlinePause = false;
        // Cleared snapshots mean the edge filter treats no button as held on the first frame.
        beforeMyInputData = new NetworkManager.InputData();
        beforePtInputData = new NetworkManager.InputData();
    }
    /// <summary>
    /// ネット対戦終了の後処理
    /// </summary>
    public void CloseNetwork(bool disConnecter = false, bool syncDis = false) {
        // Does nothing when no match is running, so OnDisable and explicit calls can both reach
        // here safely in sequence.
        if (isNetworking) {
            //自身が強制終了をしていたら相手を切断
            //自身が切断確認をしていたら確認済みかのどうかのフラグ処理
            if (refe != null) {
                refe.KillParsonPlayer(isHost, disConnecter, syncDis);
            }
            else {
                // Throws if "RefereeObject" is not in the scene or lacks RefereeObj.
                refe = GameObject.Find("RefereeObject").GetComponent<RefereeObj>();
                refe.KillParsonPlayer(isHost, disConnecter, syncDis);
            }
            isNetworking = false;
            if(!isHost) {
                // Only the guest sets discon2P. Afterwards, local-mode reads for player 2 fall
                // back to pad One.
                discon2P = true;
            }
            frameCount = 0;
        }
    }

    /// <summary>
    /// 入力情報を同期させるために、フレームカウントを飛ばす処理
    /// </summary>
    /// <returns></returns>
    public bool FrameJump() {
        // The window is frames 0–2 of every 40-frame cycle: 0, 1, 2, 40, 41, 42 and so on. The ">=
        // 0" part always holds for a byte.
        if ((frameCount % 40) >= 0 && (frameCount % 40) <= 2) {
            if (isHost) {
                // The byte operands are promoted to int, so a partner behind us gives a negative
                // difference rather than wrapping. Example: local 41, partner slot 0 at 45 gives 4
                // > 2, so it returns true. Partner at 42 gives 1, so it returns false.
                if (inputPlayerData2[0].frameCount - frameCount > 2) {
                    return true;
                }
            }
            else {
                if (inputPlayerData[0].frameCount - frameCount > 2) {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 相手プレイヤーのボタン入力の取得
    /// </summary>
    private void SetButtonInput(out bool inputA, out bool inputB, out bool inputC, out bool inputHB, out bool inputSV, out bool inputEL) {
        // Edge filter: a button counts only if it was not already true in the partner snapshot
        // taken by SetBeforeInput. A held button therefore registers once, not on every frame.
        if (isHost) {
            if (beforePtInputData.inputA) {
                inputA = false;
            }
            else {
                inputA = inputPlayerData2[dataIndex].inputA;
            }
            if (beforePtInputData.inputB) {
                inputB = false;
            }
            else {
                inputB = inputPlayerData2[dataIndex].inputB;
            }
            if (beforePtInputData.inputC) {
                inputC = false;
            }
            else {
                inputC = inputPlayerData2[dataIndex].inputC;
            }
            if (beforePtInputData.inputHB) {
                inputHB = false;
            }
            else {
                inputHB = inputPlayerData2[dataIndex].inputHB;
            }
            if (beforePtInputData.inputSV) {
                inputSV = false;
            }
            else {
                inputSV = inputPlayerData2[dataIndex].inputSV;
            }
            if (beforePtInputData.inputEL) {
                inputEL = false;
            }
            else {
                inputEL = inputPlayerData2[dataIndex].inputEL;
            }
        }
        else {
            if (beforePtInputData.inputA) {
                inputA = false;
            }
            else {
                inputA = inputPlayerData[dataIndex].inputA;
            }
            if (beforePtInputData.inputB) {
                inputB = false;
            }
            else {
                inputB = inputPlayerData[dataIndex].inputB;
            }
            if (beforePtInputData.inputC) {
                inputC = false;
            }
            else {
                inputC = inputPlayerData[dataIndex].inputC;
            }
            if (beforePtInputData.inputHB) {
                inputHB = false;
            }
            else {
                inputHB = inputPlayerData[dataIndex].inputHB;
            }
            if (beforePtInputData.inputSV) {
                inputSV = false;
            }
            else {
                inputSV = inputPlayerData[dataIndex].inputSV;
            }
            if (beforePtInputData.inputEL) {
                inputEL = false;
            }
            else {
                inputEL = inputPlayerData[dataIndex].inputEL;
            }
        }
    }

    /// <summary>
    /// ストーリーモードでのボタン入力の取得
    /// </summary>
    public void SetStoryButtonInput(out bool inputA, out bool inputB, out bool inputC,
                                    out bool inputA_2P, out bool inputB_2P, out bool inputC_2P) {
        // The host fills the 1P outputs from its own entry without edge filtering, and fills 2P
        // from the partner with the filter. The guest does the reverse.
        if (isHost) {
            inputA = myInputData[mydataIndex].inputA;
            inputB = myInputData[mydataIndex].inputB;
            inputC = myInputData[mydataIndex].inputC;
            if (beforePtInputData.inputA) {
                inputA_2P = false;
            }
            else {
                inputA_2P = inputPlayerData2[dataIndex].inputA;
            }
            if (beforePtInputData.inputB) {
                inputB_2P = false;
            }
            else {
                inputB_2P = inputPlayerData2[dataIndex].inputB;
            }
            if (beforePtInputData.inputC) {
                inputC_2P = false;
            }
            else {
                inputC_2P = inputPlayerData2[dataIndex].inputC;
            }
           
        }
        else {
            if (beforePtInputData.inputA) {
                inputA = false;
            }
            else {
                inputA = inputPlayerData[dataIndex].inputA;
            }
            if (beforePtInputData.inputB) {
                inputB = false;
            }
            else {
                inputB = inputPlayerData[dataIndex].inputB;
            }
            if (beforePtInputData.inputC) {
                inputC = false;
            }
            else {
                inputC = inputPlayerData[dataIndex].inputC;
            }
            if (beforePtInputData.inputHB) {
                inputHB = false;
            }
            inputA_2P = myInputData[mydataIndex].inputA;
            inputB_2P = myInputData[mydataIndex].inputB;
            inputC_2P = myInputData[mydataIndex].inputC;
        }
        // This also advances the frame, so call it once per frame and only after CheckFrameInput
        // has succeeded. A second call in the same frame skips an entry.
        ChangeNextFrame();
    }

    /// <summary>
    /// 一番古い自身の入力情報のフレーム数
    /// </summary>
    /// <returns></returns>
    public byte myInputOlder() {
        // Throws if the queue is empty, which can happen after ChangeNextFrame has removed every
        // entry.
        return myInputData[0].frameCount;
    }
    /// <summary>
    /// フレーム毎の入力情報が同期されているかのチェック
    /// true = され済み
    /// false = まだ
    /// </summary>
    /// <returns></returns>
    public bool CheckFrameInput() {
        // The result is also cached in partnerFrameInput, which ChangeNextFrame clears.
        if (myInputData.Count <= 0) return partnerFrameInput = false;
        if (isHost) {
            byte cntByte = 0;
            // cntByte counts non-matching entries, so it equals Count only when no entry has the
            // current frame. Example: queued frames [5,6,7] at frameCount 6 set mydataIndex to 1
            // and finish with cntByte 2, not 3, so the search goes on.
            foreach (var item in myInputData) {
                if (item.frameCount == frameCount) {
                    mydataIndex = cntByte;
                } else {
                    cntByte++;
                }
            }
            if (cntByte == myInputData.Count) return partnerFrameInput = false;

            // The bound is fixed at 10, which assumes the SetNetwork buffer size. The first slot
            // holding the current frame becomes dataIndex.
            for (int i = 0; i < 10; i++) {
                if (inputPlayerData2[i].frameCount == frameCount) {
                    dataIndex = (byte)i;
                    return partnerFrameInput = true;
                }
            }
        }
        else {
            byte cntByte = 0;
            foreach (var item in myInputData) {
                if (item.frameCount == frameCount) {
                    mydataIndex = cntByte;
                } else {
                    cntByte++;
                }
            }
            if (cntByte == myInputData.Count) return partnerFrameInput = false;

            for (int i = 0; i < 10; i++) {
                if (inputPlayerData[i].frameCount == frameCount) {
                    dataIndex = (byte)i;
                    return partnerFrameInput = true;
                }
            }
        }        
        // Reached when our frame is queued but the partner's has not arrived in any slot yet.
        return partnerFrameInput = false;

    }

    /// <summary>
    /// 入力情報(方向キー入力)
    /// </summary>
    /// <param name="_joyMv">axisX</param>
    /// <param name="_joyMz">axisY</param>
    public void GetInputAxes(ref float _joyMv,ref float _joyMz ,bool is2P_f) {
        //オンライン戦
        if(isNetworking) {
            //ホストとして動作している場合
            if (isHost) {
                //対戦相手のデータを受信する場合
                if (is2P_f) {
                    // On the host, player 1 is itself and player 2 is the guest. The guest branch
                    // below swaps them.
                    _joyMv = inputPlayerData2[dataIndex].mv;
                    _joyMz = inputPlayerData2[dataIndex].mz;
                }else {//自身のデータを受信する
                    _joyMv = myInputData[mydataIndex].mv;
                    _joyMz = myInputData[mydataIndex].mz;
                }
            }else {//ホスト以外として動作している場合
                //対戦相手がホストのデータを受信する場合
                if (is2P_f) {
                    _joyMv = myInputData[mydataIndex].mv;
                    _joyMz = myInputData[mydataIndex].mz;
                }else {//自身の情報からデータを受信する
                    _joyMv = inputPlayerData[dataIndex].mv;
                    _joyMz = inputPlayerData[dataIndex].mz;
                }
            }
        }
        //ローカルモードの場合
        else {
            GamepadInput.GamePad.Index enGpIndex;
            if(is2P_f == false) {
                enGpIndex = GamepadInput.GamePad.Index.One;
            }else {
                enGpIndex = GamepadInput.GamePad.Index.Two;
                // After a disconnect, player 2 is read from pad One.
                if(discon2P) {
                    enGpIndex = GamepadInput.GamePad.Index.One;
                }
            }
            Vector2 thumbInput = inputK.GetAxes(enGpIndex, true);
            _joyMv = thumbInput.x;
            _joyMz = thumbInput.y;
        }
    }

    /// <summary>
    /// まずデータの作成を行う。
    /// その後、相手にデータを送信し、
    /// 自身のデータを保存しておく。
    /// word:プレイヤー情報作成
    /// </summary>
    public void SetPlayerInput(bool forceUpdate = false) {
        GamepadInput.GamePad.Index enGpIndex;
        enGpIndex = GamepadInput.GamePad.Index.One;
        float axisX, axisY;
        // Only pad One is sampled, because online each peer controls just its own player.
        Vector2 thumbInput = inputK.GetAxes(enGpIndex, true);
        axisX = thumbInput.x;
        axisY = thumbInput.y;
        //一方向のみの入力での重複を防ぐ
        if ((axisX == 1 && data.mv == 0) || (axisX == -1 && data.mv == 0)) {
            data.mv = axisX;
        }
        if ((axisY == 1 && data.mz == 0) || (axisY == -1 && data.mz == 0)) {
            data.mz = axisY;
        }

        //(1)AボタンのInput
        if (stgMng.IsSceneScreen(false)) {
            if (inputK.GetConfedButtonDown((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_A, false), false, Konst._K.enInputButton.eib_A
                , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_A, false))) {
                data.inputA = true;
            }
            if (inputK.GetConfedButtonDown((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_B, false), false, Konst._K.enInputButton.eib_B
                , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_B, false))) {
                data.inputB = true;
            }
        }else {
            //(1)AボタンのInput
            if (inputK.GetConfedButton((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_A, false), false, Konst._K.enInputButton.eib_A
                , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_A, false))) {
                data.inputA = true;
            }
            if (inputK.GetConfedButton((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_B, false), false, Konst._K.enInputButton.eib_B
                , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_B, false))) {
                data.inputB = true;
            }
        }

        //(3)Cボタンが押されたかどうかInput
        if (inputK.GetConfedButtonDown((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_C, false), false, Konst._K.enInputButton.eib_C
            , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_C, false))) {
            data.inputC = true;
        }

        //(4)HBボタンが押されたかどうかInput
        if (inputK.GetConfedButtonDown((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_HB, false), false, Konst._K.enInputButton.eib_HB
            , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_HB, false))) {
            data.inputHB = true;
        }

        //(5)SVボタンが押されたかどうかInput
        if (inputK.GetConfedButtonDown((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_SV, false), false, Konst._K.enInputButton.eib_SV
            , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_SB, false))) {
            data.inputSV = true;
        }

        //(6)ELボタンが押されたかどうかInput
        if (inputK.GetConfedButtonDown((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_EL, false), false, Konst._K.enInputButton.eib_EL
            , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_EL, false))) {
            data.inputEL = true;
        }

        //(7)ポーズが押されたかのInput
        if (inputK.GetConfedButtonDown((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_D, false), false, Konst._K.enInputButton.eib_D
            , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_S, false))) {
            data.inputPause = true;
        }

        //(8)ボタンの入力の前処理
        if (data.inputEL) {
            data.inputA = true;
            data.inputC = true;
        }

        if (data.inputSV) {
            data.inputB = true;
            data.inputC = true;
        }

        if (data.inputHB) {
            data.inputA = true;
            data.inputB = true;
            data.inputC = true;
        }

        // Then the parts are folded back into combinations, so buttons and combinations agree.
        // Example: A and C pressed separately in the same window also set EL.
        if (data.inputA && data.inputC) {
            data.inputEL = true;
        }

        if (data.inputB && data.inputC) {
            data.inputSV = true;
        }

        if (data.inputA && data.inputB && data.inputC) {
            data.inputHB = true;
        }
        if (myInputData.Count > 0) {
            // The next frame number is one past the newest queued entry. It is a byte, so 255
            // wraps to 0, matching frameCount's wrap.
            data.frameCount = myInputData[myInputData.Count - 1].frameCount;
            data.frameCount++;
       } else {
            data.frameCount = frameCount;
        }
        if (refe == null) {
            refe = GameObject.Find("RefereeObject").GetComponent<RefereeObj>();
        }
        // While paused online, the pending input is cleared before it is queued, so neutral frames
        // are sent.
        if (onlinePause) {
            ResetPlayerInput();
        }
        //(9)入力情報の保存
        if (refe.updateTime_f || forceUpdate) {
            // At four queued entries nothing is stored. The pending input keeps accumulating and
            // is sent on a later call once ChangeNextFrame has freed a slot.
            if (myInputData.Count < 4) {
                NetworkManager.InputData inputData = data;
                myInputData.Add(inputData);
                SingletonMonoBehaviour<NetworkManager>.Instance.SetInputAxis(myInputData[myInputData.Count - 1].mv, myInputData[myInputData.Count - 1].mz);
                SingletonMonoBehaviour<NetworkManager>.Instance.SetInputButton(myInputData[myInputData.Count - 1].inputA, myInputData[myInputData.Count - 1].inputB, myInputData[myInputData.Count - 1].inputC,
                    myInputData[myInputData.Count - 1].inputHB, myInputData[myInputData.Count - 1].inputSV, myInputData[myInputData.Count - 1].inputEL, myInputData[myInputData.Count - 1].inputPause,
                    myInputData[myInputData.Count - 1].frameCount);
                // The axis, button and frame values must be passed before CreateInputData, which
                // builds the outgoing packet from them.
                SingletonMonoBehaviour<NetworkManager>.Instance.CreateInputData();
                // Clearing after queuing makes the next frame start with no buttons and no
                // direction.
                ResetPlayerInput();
            }
        }
    }

    private void SetBeforeInput() {
        // Snapshots the current frame's entries for the edge filters to compare against next
        // frame. It runs only from the player-2 query in GetInputPushingButton, so GetInputData
        // for both players must come first in a frame. Otherwise it compares against the current
        // frame and suppresses every press.
        beforeMyInputData = myInputData[mydataIndex];
        if (isHost) {
            beforePtInputData = inputPlayerData2[dataIndex];
        }
        else {
            beforePtInputData = inputPlayerData[dataIndex];
        }
    }


    private void ResetPlayerInput() {
        data.mv = data.mz = 0;
        data.inputA = data.inputB = data.inputC = data.inputEL = data.inputHB = data.inputSV = data.inputPause = false;
    }

    /// <summary>
    /// 入力情報(ボタン入力)
    /// </summary>
    /// <param name="inputJump"></param>
    /// <param name="inputBtn"></param>
    /// <param name="inputSpAtkReserved_f"></param>
    public void GetInputData(ref bool inputJump,ref int inputBtn, ref bool inputSpAtkReserved_f,bool is2P_f) {
        //オンライン戦
        if(isNetworking) {
            // Like the axes, the host's 2P is the partner and the guest's 1P is the partner. The
            // other side reads its own queue through the same edge filter.
            if(isHost) {
                if(is2P_f) {
                    SetButtonInput(out inputA, out inputB, out inputC, out inputHB, out inputSV, out inputEL);
                }
                else {
                    if (beforeMyInputData.inputA) {
                        inputA = false;
                    }
                    else {
                        inputA = myInputData[mydataIndex].inputA;
                    }
                    if (beforeMyInputData.inputB) {
                        inputB = false;
                    }
                    else {
                        inputB = myInputData[mydataIndex].inputB;
                    }
                    if (beforeMyInputData.inputC) {
                        inputC = false;
                    }
                    else {
                        inputC = myInputData[mydataIndex].inputC;
                    }
                    if (beforeMyInputData.inputHB) {
                        inputHB = false;
                    }else {
                        inputHB = myInputData[mydataIndex].inputHB;
                    }
                    if (beforeMyInputData.inputSV) {
                        inputSV = false;
                    }else {
                        inputSV = myInputData[mydataIndex].inputSV;
                    }
                    if (beforeMyInputData.inputEL) {
                        inputEL = false;
                    }else {
                        inputEL = myInputData[mydataIndex].inputEL;
                    }
                }
            }else {
                if (!is2P_f) {
                    SetButtonInput(out inputA, out inputB, out inputC, out inputHB, out inputSV, out inputEL);
                }
                else {
                    if (beforeMyInputData.inputA) {
                        inputA = false;
                    }
                    else {
                        inputA = myInputData[mydataIndex].inputA;
                    }
                    if (beforeMyInputData.inputB) {
                        inputB = false;
                    }
                    else {
                        inputB = myInputData[mydataIndex].inputB;
                    }
                    if (beforeMyInputData.inputC) {
                        inputC = false;
                    }
                    else {
                        inputC = myInputData[mydataIndex].inputC;
                    }
                    if (beforeMyInputData.inputHB) {
                        inputHB = false;
                    }
                    else {
                        inputHB = myInputData[mydataIndex].inputHB;
                    }
                    if (beforeMyInputData.inputSV) {
                        inputSV = false;
                    }
                    else {
                        inputSV = myInputData[mydataIndex].inputSV;
                    }
                    if (beforeMyInputData.inputEL) {
                        inputEL = false;
                    }
                    else {
                        inputEL = myInputData[mydataIndex].inputEL;
                    }
                }
            }
        }
        //ローカルモードの場合
        else {
            // After a disconnect, player 2 is read with player 1's configuration.
            if (discon2P && is2P_f) {
                is2P_f = false;
            }
            //(1)AボタンのInput
            inputA = inputK.GetConfedButtonDown((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_A, is2P_f), is2P_f, Konst._K.enInputButton.eib_A
                , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_A, is2P_f));
            //(2)BボタンのInput
            inputB = inputK.GetConfedButtonDown((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_B, is2P_f), is2P_f, Konst._K.enInputButton.eib_B
                , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_B, is2P_f));
            //(3)CボタンのInput
            inputC = inputK.GetConfedButtonDown((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_C, is2P_f), is2P_f, Konst._K.enInputButton.eib_C
                , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_C, is2P_f));
            //(4)HBボタンのInput
            inputHB = inputK.GetConfedButtonDown((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_HB, is2P_f), is2P_f, Konst._K.enInputButton.eib_HB
                , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_HB, is2P_f));
            //(5)SVボタンのInput
            inputSV = inputK.GetConfedButtonDown((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_SV, is2P_f), is2P_f, Konst._K.enInputButton.eib_SV
                , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_SB, is2P_f));
            //(6)ELボタンのInput
            inputEL = inputK.GetConfedButtonDown((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_EL, is2P_f), is2P_f, Konst._K.enInputButton.eib_EL
                , inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_EL, is2P_f));
        }
        // && binds tighter than ||, so this is (A && B && C) || HB. Checks run from most buttons
        // to fewest. Example: A+C gives 4, and A alone gives 1 and sets the reserved flag.
        // inputJump and inputSpAtkReserved_f are only ever set true here, so the caller must clear
        // them.
        if (inputA && inputB && inputC || inputHB) {
            inputBtn = 21;
        }
        else if (inputA && inputB) {
            inputJump = true;
            inputBtn = 3;
        }
        else if (inputA && inputC || inputEL) {
            inputBtn = 4;
        }else if (inputB && inputC || inputSV) {
            inputBtn = 5;
        }else if (inputA) {
            inputBtn = 1;
            inputSpAtkReserved_f = true;
        }else if (inputB) {
            inputBtn = 2;
            inputSpAtkReserved_f = true;
        }else if (inputC) {
            inputBtn = 3;
            inputJump = true;
        }else {
            inputBtn = 0;
        }
    }

    /// <summary>
    /// Reports held state rather than fresh presses, with no edge filter, for A and B only.
    /// </summary>
    public void GetInputPushingButton(ref bool _inputtingA_f,ref bool _inputtingB_f,bool is2P_f) {
        if(isNetworking == true) {
            if(isHost == true) {
                if(is2P_f == true) {
                    _inputtingA_f = inputPlayerData2[dataIndex].inputA;
                    _inputtingB_f = inputPlayerData2[dataIndex].inputB;
                    // Only the player-2 query takes the snapshot, once per frame after player 1's
                    // queries.
                    SetBeforeInput();
                }
                else {
                    _inputtingA_f = myInputData[mydataIndex].inputA;
                    _inputtingB_f = myInputData[mydataIndex].inputB;
                }
            }
            else {
                if (is2P_f == false) {
                    _inputtingA_f = inputPlayerData[dataIndex].inputA;
                    _inputtingB_f = inputPlayerData[dataIndex].inputB;
                }
                else {
                    _inputtingA_f = myInputData[mydataIndex].inputA;
                    _inputtingB_f = myInputData[mydataIndex].inputB;
                    SetBeforeInput();
                }
            }
        }else {
            if(discon2P == true) {
                if(is2P_f == true) {
                    is2P_f = false;
                }
            }
            //AのボタンINPUT
            _inputtingA_f = inputK.GetConfedButton((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_A, is2P_f), is2P_f, Konst._K.enInputButton.eib_A, inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_A, is2P_f));
            //BのボタンINPUT
            _inputtingB_f = inputK.GetConfedButton((int)stgMng.GetInputConfigedButton(Konst._K.enInputButton.eib_B, is2P_f), is2P_f, Konst._K.enInputButton.eib_B, inputK.GetKeyboardKeyCode(Konst._K.enInputKBButton.eik_B, is2P_f));
        }
    }

    /// <summary>
    /// ポーズボタンを押したかの判定
    /// </summary>
    /// <returns></returns>
    public bool GetInputPauseButton(bool is2P_f) {
        if(isNetworking) {
            if(isHost) {
                if (is2P_f) {
                    return inputPlayerData2[dataIndex].inputPause;
                }else {
                    return myInputData[mydataIndex].inputPause;
                }
            }else {
                if (is2P_f == false) {
                    return inputPlayerData[dataIndex].inputPause;
                }else {
                    return myInputData[mydataIndex].inputPause;
                }
            }
        }
        // Local play never reports a pause here.
        return false;
    }

    /// <summary>
    /// 入力情報を次のフレームに移す
    /// </summary>
    public void ChangeNextFrame() {
        // Logs before removing, because textSave reads the current entry.
        textSave();
        // Drops the front entry, assuming it belongs to the frame just consumed. This throws if
        // the queue is empty.
        myInputData.RemoveAt(0);
        partnerFrameInput = false;
        // frameCount is a byte and wraps from 255 to 0.
        frameCount++;
    }
}
