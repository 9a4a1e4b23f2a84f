/*
 * Runs Steam lobby matchmaking and a two-player peer-to-peer session for a Unity game as a state
 * machine driven from Update. A search filtered by game rule joins a lobby that has room, or
 * creates one if none does. The two peers then trade text handshakes, a shared random seed,
 * playable flags and character types, leave the lobby, and wait until both report that their scene
 * fade has finished. During play each side sends a 48-byte packet holding its last ten frames of
 * input and decodes the peer's packet into its own history. It then steps the stage, gimmick,
 * player, enemy and item managers frame by frame as the input receiver allows. P2P channel 0
 * carries strings and area numbers, 1 input and character types, 2 seeds and type confirmations, 3
 * playable flags and debug commands, and 4 disconnect notices, while timeouts, lost sessions and
 * lasting stage mismatches end the session through CloseSession.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;
using System.Resources;
using System;
using System.Text;
using Steamworks;
using System.Runtime.InteropServices;
using Konst;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// One instance persists across scenes. lobbyHost is true after this side created the lobby and
/// false after it joined one. It picks the branch in most handshake and session methods, and on
/// both machines data holds the host's (1P) inputs and data2 the client's (2P).
/// </summary>
public class NetworkManager : SingletonMonoBehaviour<NetworkManager> {


	public string debugStage;
	//プレイヤー
	private Base00Player player1;
	private Base00Player player2;
	//ネットワーク接続状態
	private enum EConnectionState {
		/// <summary>
		/// MAX_NUM doubles as the idle value: the state field starts there, CloseSession returns to
		/// it, and Update does nothing in it while Steam is not initialized. SetStandBy moves to
		/// STANDBY, from which Update starts a search. FIND, CREATE and LOBBY advance on Steam
		/// callbacks and handshake strings, CONNECTCLEAR runs the seed and character exchange, WAIT
		/// spans a scene load, and GAME_SESSION runs the per-frame input loop.
		/// </summary>
		STANDBY,	//待機
		SEARCH,		//ルーム検索		
		FIND,		//ロビー入室		
		JOIN,		//ロビー着信
		CREATE,		//ロビー作成	
		LOBBY,		//ロビー接続中	
		P2P_INIT,	//P2P準備中	
		CONNECTCLEAR,   //ゲーム開始前情報	
		GAME_SESSION,   //ゲーム中
		WAIT,		//遷移中
		CHARACTOR_SERECT, //キャラ選択中
		FAILED,		//エラー
		MAX_NUM
	}

	//時間同期用入力情報
	public struct InputData {
		/// <summary>
		/// One frame of a player's input as kept in the ten-slot histories. mv and mz survive the
		/// wire only as their sign (-1, 0 or 1), and frameCount is a byte, so it wraps from 255 to
		/// 0.
		/// </summary>
		public float mv;
		public float mz;
		public bool inputA;
		public bool inputB;
		public bool inputC;
		public bool inputHB;
		public bool inputSV;
		public bool inputEL;
		public bool inputPause;
		public byte frameCount;
	};
	/// <summary>
	/// Positions filled by SetPlayerData and ConvertPlayerData. ConvertPlayerData reads each float
	/// at its field's marshalled offset plus 2 in the incoming buffer.
	/// </summary>
	public struct PlayerData {
		//一旦保留
		public float player1Pos_X;
		public float player1Pos_Y;
		public float player1Pos_Z;
		public float player2Pos_X;
		public float player2Pos_Y;
		public float player2Pos_Z;
	};
	//同期対象のアクションボタンと移動ボタンの送受信
	public struct SendData {
		//１プレイヤー
		public bool inputLeft;
		public bool inputRight;
		public bool inputUp;
		public bool inputDown;
		public bool inputA;
		public bool inputB;
		public bool inputC;
		public bool inputHB;
		//２プレイヤー
		public bool inputLeft2;
		public bool inputRight2;
		public bool inputUp2;
		public bool inputDown2;
		public bool inputA2;
		public bool inputB2;
		public bool inputC2;
		public bool inputHB2;
	};

	/// <summary>
	/// Starts at MAX_NUM so Update stays idle until SetStandBy is called.
	/// </summary>
	private EConnectionState state = EConnectionState.MAX_NUM;

	//最大人数
	public int m_nMaxPlayers = 2;
	//steam上のロビーID
	private CSteamID lobbySteamID;
	//対戦相手のID
	private CSteamID receiverSteamID;

	//ロビ－検索のリザルト取得

	private CallResult<LobbyMatchList_t> matchListResult;
	/// <summary>
	/// Steam call results and callbacks, created together in SetCallBack each time Update leaves
	/// STANDBY. A CallResult only fires for the handle last passed to its Set.
	/// </summary>
	private CallResult<LobbyEnter_t> lobbyEnterResult;
	private CallResult<LobbyCreated_t> lobbyCreateResult;
	private Callback<LobbyChatUpdate_t> m_CallbackLobbyJoin;
	private Callback<P2PSessionRequest_t> p2PSessionRequestResult;

	//ロビー状態
	private bool lobbyHost = false;
	//ロード完了状態
	private bool isHostCompleteFade = false;
	/// <summary>
	/// One flag per side. The local one is set in SceneLoadComplete and the peer's when a
	/// FadeComplete string arrives. waitLoadComplete starts play only when both are true, and
	/// SceneLoadWait clears them.
	/// </summary>
	private bool isClientCompleteFade = false;
	/// <summary>
	/// The own flag is copied from SingletonDataLoad in SetStandBy, and the partner's arrives on
	/// channel 3 during CONNECTCLEAR. Their four combinations decide how SetCharType resolves the
	/// Ex01 and Ex02 types in the story rules.
	/// </summary>
	private bool myEnemyPlayable_f = false;
	private bool partnerEnemyPlayable_f = false;
	/// <summary>
	/// Set by CloseSession: false when the session ends on the title scene, true on any other
	/// scene.
	/// </summary>
	public bool disconnectMatch = false;
	private string beforeSceneName;
	//SteamServerの初期化
	protected Callback<SteamServersConnected_t> m_CallbackSteamServersConnected;
	private RefereeObj referee;
	private float sendPDinterval = 0;
	private int networkSeed;
	public LogWriter logWriter;
	bool steamInit = false;
	private bool myCharaConfirm = false;
	private bool partnerCharaConfirm = false;
	private string gameRule;
	private int seed = 0;
	private bool once = false;
	/// <summary>
	/// Seconds since the last accepted input packet; ConvertRecvData resets it. Once it exceeds
	/// disConnectLimit, UpdateGameSession or waitLoadComplete closes the session in sync mode.
	/// </summary>
	private float disConnectTime = 0;
	private bool isCharDecide = false;
	/// <summary>
	/// Limit in seconds shared by the silence timer disConnectTime and the area-mismatch timer
	/// differenceTime.
	/// </summary>
	[SerializeField]
	private float disConnectLimit = 0;
	private NetworkSessionTimer networkTimer;

	//行動入力　同期とそれの配列
	InputData[] data;
	/// <summary>
	/// Ten-slot input histories with index 0 newest. ClearSendData allocates them together with
	/// sendData when play starts, and every method that indexes them relies on that having
	/// happened.
	/// </summary>
	InputData[] data2;
	PlayerData pdata;
	/// <summary>
	/// Packet buffer of 48 bytes. Bytes 0 to 19 hold ten pairs of packed input and frame count,
	/// newest first, bytes 20 to 23 hold timeStamp, and bytes 24 to 47 mirror the first 24 for
	/// CheckRecvData.
	/// </summary>
	byte[] sendData;
	/// <summary>
	/// Frames since the last input send that Steam accepted. Once it passes 20, UpdateGameSession
	/// and waitLoadComplete resend through SendRevival. As a byte it wraps to 0 after 255.
	/// </summary>
	byte nextSendInterval = 0;
	/// <summary>
	/// Per-packet counter written into bytes 20 to 23. Each fresh packet adds one, and
	/// waitLoadComplete sets it back to 0 when it is above 10.
	/// </summary>
	public int timeStamp = 0;

	/// <summary>
	/// Last known local area number and the peer's, compared by CheckAreaNo.
	/// </summary>
	private int myStageNo = 0;
	private int parsonStageNo = 0;
 
	private float checkTime = 0;
	/// <summary>
	/// Seconds between area-number sends in UpdateGameSession.
	/// </summary>
	[SerializeField]
	private float checkInterval = 0;
	/// <summary>
	/// Set while the last received area number disagreed. differenceTime then accumulates until a
	/// match resets it or it exceeds disConnectLimit.
	/// </summary>
	private bool differenceStageNo = false;
	private float differenceTime = 0;
	private bool update_f = false;
	private RefereeObj blt;
	private NetworkPlayerManager playerMng;
	private NetworkEnemyManager enemyMng;
	private NetworkItemManager itemMng;
	private NetworkGimmickManager gimmickMng;
	private bool inputTest = false;
	/// <summary>
	/// Timestamp of the last accepted peer packet, checked and advanced by CheckOlderData.
	/// </summary>
	private int recvtimeStamp = 0;
	private const uint TIMESTAMPDISTANCE = 10;
	P2PSessionState_t connectstate;
	/// <summary>
	/// StageMng found in waitLoadComplete when play starts. UpdateGameSession calls its AreaUpdate
	/// once for each simulated frame.
	/// </summary>
	StageMng mng;
	/// <summary>
	/// Items queued by AddItem. Each simulated frame hands them to itemMng and clears the queue
	/// before any manager updates, so an item joins at a frame boundary.
	/// </summary>
	private List<Base02Item> list;
	void OnEnable() {
		if (SteamManager.Initialized) {
		}
	}

	void OnDisable() {

		// steamInit becomes true only after Update has registered callbacks and started a search,
		// so a manager that never went online sends no disconnect notice.
		if (!steamInit) { return; }
		CloseSession();
		Debug.Log("Shutdown.");
	}

	void Awake() {
		// A second instance, created when a scene is reloaded, destroys its whole GameObject,
		// leaving the first one and its sibling components in charge.
		if (this != Instance) {
			Destroy(this.gameObject);
			return;
		}

		DontDestroyOnLoad(this.gameObject);
		// The four P2P managers are fetched later, on the first entry into WAIT.
		networkTimer = gameObject.GetComponent<NetworkSessionTimer>();
		logWriter = gameObject.GetComponent<LogWriter>();
	}

	/// <summary>
	/// Sends the string as UTF-16 code units, two bytes per char in memory order, unreliably on
	/// channel 0, so "Ready" becomes 10 bytes. The return value says whether Steam accepted the
	/// packet, not whether it arrived. Like every send here it targets receiverSteamID, which each
	/// ReadP2PPacket call overwrites with the sender of the packet just read.
	/// </summary>
	bool SendP2PString(string  str) {
		var charStr = str.ToCharArray();
		//文字列をバイト列に変換して送る
		byte[] temp = new byte[str.Length*2];

		//不要なバッファをチェックするよりもメモ茶らの方が大幅に高速
		System.Buffer.BlockCopy(charStr, 0, temp, 0, temp.Length);

		if (SteamNetworking.SendP2PPacket(receiverSteamID, temp, (uint)temp.Length, EP2PSend.k_EP2PSendUnreliable, 0)) {
			return true;
		}
		return false;
	}
	//バッファにある文字データーをログにだすのと同時に戻す
	bool CheckP2PString(byte[] packet, uint bytesRead, string str) {
		
		// Decodes bytesRead/2 chars, so 24 bytes give 12 chars, logs the text, and returns true
		// only on an exact, case-sensitive match with str. Callers test one packet against several
		// strings in turn, and each call decodes it again.
		var tempRead = new char[bytesRead/2];
		//不要なバッファをチェックするよりもメモ茶らの方が大幅に高速
		System.Buffer.BlockCopy(packet, 0, tempRead, 0, packet.Length);
		string receiveStr = new string(tempRead, 0, tempRead.Length);
		Debug.Log("Received a message: " + receiveStr);

		//送られた文字がストリングと同じだったらtrue
		if (receiveStr == str) {
			return true;
		}
		return false;
	}
	//プレイヤータイプDをプレイヤーに送る前に相手の判定用固定キャラ取得
	public bool SendPlayable(bool confirm = false) {
		// GetBytes on a bool returns a single byte and replaces the four-byte array, so the flag
		// goes out on channel 3 as a one-byte packet.
		byte[] temp = new byte[4];
		temp = System.BitConverter.GetBytes(myEnemyPlayable_f);

		if (SteamNetworking.SendP2PPacket(receiverSteamID, temp, (uint)temp.Length, EP2PSend.k_EP2PSendUnreliable, 3)) {
			return true;
		}
		return false;
	}
	//プレイヤータイプDをプレイヤーに送る前に相手の判定用固定キャラ取得
	bool  SetPlayable(byte[] packet, uint msgSize) {
		// Only the first byte is read, and any nonzero value counts as true. Always returns true.
		partnerEnemyPlayable_f = BitConverter.ToBoolean(packet, 0);

		Debug.Log("PTE_F"+ partnerEnemyPlayable_f);
		return true;
	}
	//プレイヤーはこの関数が出来てからゲームシーンへ（１Pは出来次第で飛ぶ）
	public bool NetworkSceneCut() {
		// True only when both sides' playable flags are set.
		if(myEnemyPlayable_f&& partnerEnemyPlayable_f) {
			return true;
		}
		return false;
	}

	//プレイヤータイプDをプレイヤーに送る
	//キャラの種類を送る
	public bool SendPlayerType(bool confirm = false) {
		// A normal send goes out on channel 1, where the peer's SetCharType reads it. With confirm
		// it goes on channel 2, where CheckCharType reads it. Outside DUEL both cases take
		// GetPlayerTypeFromUseChrNo(!lobbyHost); in DUEL the confirmation passes lobbyHost instead
		// of its negation.
		Konst._K.enEnemyTypeNo enemyType;
		keepingDt kp = Resources.Load("keepingDt") as keepingDt;
		if (gameRule == "DUEL") {
			if (confirm) {
				Debug.Log("confirm");
				enemyType = kp.GetPlayerTypeFromUseChrNoDuel(lobbyHost);
			} else {
				enemyType = kp.GetPlayerTypeFromUseChrNoDuel(!lobbyHost);
			}
		} else {
			enemyType = kp.GetPlayerTypeFromUseChrNo(!lobbyHost);
		}
		//整数型を参照してバイトの配列に変換する。
		//そのバイトの配列をセンドする。
		byte[] temp = new byte[4];
		//送られた整数型の値をもとに変換する
		temp = System.BitConverter.GetBytes((int)enemyType);

		if (confirm) {
			if (SteamNetworking.SendP2PPacket(receiverSteamID, temp, (uint)temp.Length, EP2PSend.k_EP2PSendUnreliable, 2)) {
				return true;
			}
		}
		else {
			if (SteamNetworking.SendP2PPacket(receiverSteamID, temp, (uint)temp.Length, EP2PSend.k_EP2PSendUnreliable, 1)) {
				return true;
			}
		}
		return false;
	}

	//キャラ種別からプレイヤーのキャラクターを変身させる
	bool SetCharType(byte[] packet, uint msgSize) {
		//送られた整数型の値をもとに変換する
		int charType = System.BitConverter.ToInt32(packet, 0);

		//キャラ生成にこのenum渡して変身
		//そのキャラの種類を確定して
		Konst._K.enEnemyTypeNo enemyType = (Konst._K.enEnemyTypeNo)charType;
		// Stores the peer's type into keepingDt and always returns true. The host writes the
		// received value to 2P, except in the story rules S_A and S_N_A, where the playable flags
		// decide. If neither side is playable, the pair becomes 1P Ex01 and 2P Ex02 whatever value
		// arrived.
		if (lobbyHost) {

      keepingDt kp = Resources.Load("keepingDt") as keepingDt;
			if (gameRule == "DUEL") {
				Debug.Log(enemyType);
				kp.SetPlayerTypeDuel(enemyType,true);
			} else {
        if (gameRule == "S_A" || gameRule == "S_N_A") {
					//自分のキャラクターが固定じゃ無くて相手が固定の場合、player1でExtraに来た場合の考慮
					if (!myEnemyPlayable_f && partnerEnemyPlayable_f) {
						// Example: the host is not playable, the partner is, and Ex01 arrives. 1P
						// becomes Ex02 and 2P Ex01, so the two players do not both get Ex01.
						if (enemyType == Konst._K.enEnemyTypeNo.eet_Ex01) {
							kp.SetPlayerType1P(Konst._K.enEnemyTypeNo.eet_Ex02);
							kp.SetPlayerType2P(enemyType);
						} else {
							kp.SetPlayerType2P(enemyType);

						}
					//逆パターン
					} else if(myEnemyPlayable_f && !partnerEnemyPlayable_f) {
						// Here only the host is playable. If its own stored type is Ex01 and the
						// peer also sent Ex01, 2P is moved to Ex02.
						if (kp.GetPlayerTypeFromUseChrNo(false) == Konst._K.enEnemyTypeNo.eet_Ex01) {
							if (enemyType == Konst._K.enEnemyTypeNo.eet_Ex01) {
								kp.SetPlayerType2P(Konst._K.enEnemyTypeNo.eet_Ex02);
							} else {
								kp.SetPlayerType2P(enemyType);
							}
						} else {
							kp.SetPlayerType2P(enemyType);
						}
					} else if (!myEnemyPlayable_f && !partnerEnemyPlayable_f) {
						kp.SetPlayerType2P(Konst._K.enEnemyTypeNo.eet_Ex02);
						kp.SetPlayerType1P(Konst._K.enEnemyTypeNo.eet_Ex01);

					}else {
						kp.SetPlayerType2P(enemyType);
					}
					return true;
				} else {
					kp.SetPlayerType2P(enemyType);
				}
			}
		} else {

      keepingDt kp = Resources.Load("keepingDt") as keepingDt;
			if (gameRule == "DUEL") {
				Debug.Log(enemyType);
				kp.SetPlayerTypeDuel(enemyType, false);
			} else if (gameRule == "S_A" || gameRule == "S_N_A") {
				//キャラ確定後に相手がエクストラの場合
				Konst._K.enEnemyTypeNo noeEnemyType = kp.GetPlayerTypeFromNotDuel(false);

				// On the client, the host's type goes to 1P and the local type from
				// GetPlayerTypeFromNotDuel(false) goes to 2P, with the same Ex swaps. A playable
				// client whose local type is Ex01 pushes 1P to Ex02. If only the host is playable
				// and it sent Ex01 or Ex02, 2P gets the other one.
				if (myEnemyPlayable_f && !partnerEnemyPlayable_f) {
					if (noeEnemyType == Konst._K.enEnemyTypeNo.eet_Ex01) {
						kp.SetPlayerType1P(Konst._K.enEnemyTypeNo.eet_Ex02);
						kp.SetPlayerType2P(noeEnemyType);
					} else {
						kp.SetPlayerType1P(enemyType);
						kp.SetPlayerType2P(noeEnemyType);
					}
				} else if (!myEnemyPlayable_f && partnerEnemyPlayable_f) {
					if (enemyType == Konst._K.enEnemyTypeNo.eet_Ex02) {
						kp.SetPlayerType1P(enemyType);
						kp.SetPlayerType2P(Konst._K.enEnemyTypeNo.eet_Ex01);
					} else if (enemyType == Konst._K.enEnemyTypeNo.eet_Ex01) {
						kp.SetPlayerType1P(enemyType);
						kp.SetPlayerType2P(Konst._K.enEnemyTypeNo.eet_Ex02);
					} else {
						kp.SetPlayerType1P(enemyType);
						kp.SetPlayerType2P(noeEnemyType);
					}
				} else if (!myEnemyPlayable_f && !partnerEnemyPlayable_f) {
					kp.SetPlayerType2P(Konst._K.enEnemyTypeNo.eet_Ex02);
					kp.SetPlayerType1P(Konst._K.enEnemyTypeNo.eet_Ex01);

				} else {
					kp.SetPlayerType1P(enemyType);
					kp.SetPlayerType2P(noeEnemyType);
				}
			} else {
				// Rules other than DUEL and the story pair: received type to 1P, local type to 2P.
				Konst._K.enEnemyTypeNo noeEnemyType = kp.GetPlayerTypeFromNotDuel(false);
				kp.SetPlayerType2P(noeEnemyType);
				kp.SetPlayerType1P(enemyType);
			}
		}
		return true;
	}
	//自身の変身予定情報とホストのPlayerType情報を比較して合っているかどうか確認
	bool CheckCharType(byte[] packet, uint msgSize) {
		//送られた整数型の値をもとに変換する
		int charType = System.BitConverter.ToInt32(packet, 0);

		//キャラ生成にこのenum渡して変身
		//そのキャラの種類を確定して
		Konst._K.enEnemyTypeNo enemyType = (Konst._K.enEnemyTypeNo)charType;
		// Returns true when the peer's confirmation equals the stored type, fetched with false on
		// the host and true on the client. confirmCharactor answers "OK" or "NO" from this result.
		if (lobbyHost) {
      keepingDt kp = Resources.Load("keepingDt") as keepingDt;

			if (gameRule == "DUEL") {
				if (enemyType == kp.GetPlayerTypeFromUseChrNoDuel(false)) {
					return true;
				}
			} else {
				if (enemyType == kp.GetPlayerTypeFromUseChrNo(false)) {
					return true;
				}
			}
		} else {
      keepingDt kp = Resources.Load("keepingDt") as keepingDt;

			if (gameRule == "DUEL") {
				if (enemyType == kp.GetPlayerTypeFromUseChrNoDuel(true)) {
					return true;
				}
			} else {
				if (enemyType == kp.GetPlayerTypeFromUseChrNo(true)) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Looks up the Stage object on every call and sends its stgAreaNo as four bytes on channel 0,
	/// the only reliable send in this class. The peer's UpdateGameSession reads any four-byte
	/// channel-0 packet as an area number.
	/// </summary>
	bool SendAreaNo() {
		StageMng mng = GameObject.Find("Stage").GetComponent<StageMng>();
		byte[] temp = new byte[4];
		//送られた整数型の値をもとに変換する
		temp = System.BitConverter.GetBytes(mng.stgAreaNo);

		//エリア番号を送信
		if (SteamNetworking.SendP2PPacket(receiverSteamID, temp, (uint)temp.Length, EP2PSend.k_EP2PSendReliable, 0)) {
			return true;
		}

		return false;
	}
	bool CheckAreaNo(byte[] packet, uint msgSize) {
		//送られた整数型の値をもとに変換する
		parsonStageNo = System.BitConverter.ToInt32(packet, 0);

		// Compares with the cached local number first and looks up StageMng again only on a
		// mismatch, so the scene search runs only when the cached value disagrees.
		if (myStageNo == parsonStageNo) {
			return true;
		} else {
			myStageNo = GameObject.Find("Stage").GetComponent<StageMng>().stgAreaNo;
			if (myStageNo == parsonStageNo) {
				return true;
			}
		}
		return false;
	}

	//キャラクター選択
	//終わり次第すぐシーンが変わる
	public bool NetworkCharaSelect() {
		// Meant to be polled. The first call only switches to CHARACTOR_SERECT and returns false.
		// Each later call runs one round of confirmCharactor and returns true once that has moved
		// the state to GAME_SESSION.
		if (state != EConnectionState.CHARACTOR_SERECT) {
			state = EConnectionState.CHARACTOR_SERECT;
			return false;
		}
		confirmCharactor();
		if (state == EConnectionState.GAME_SESSION) {
			return true;
		}

		return false;
	}
	//キャラクター選択中？
	public bool IsNetworkCharaSelect() {
		if (state != EConnectionState.CHARACTOR_SERECT) {
			return false;
		}
		return true;
	}

	//シードを送信
	bool SendSeed(int seed) {
		byte[] temp = new byte[4];

    keepingDt kp = Resources.Load("keepingDt") as keepingDt;
		// Packs missionSelect above the low byte: seed 17 with missionSelect 3 sends 17 + (3 << 8)
		// = 785. The seed has to stay below 256 or it spills into the mission bits; the host picks
		// 1 to 39.
		int serchSeed = seed + (kp.missionSelect << 8);
		temp = System.BitConverter.GetBytes(serchSeed);
		if (SteamNetworking.SendP2PPacket(receiverSteamID, temp, (uint)temp.Length, EP2PSend.k_EP2PSendUnreliable, 2)) {
			return true;
		}

		return false;
	}
	int SetSeed(byte[] packet, uint msgSize) {
		//送られた整数型の値をもとに変換する
		networkSeed = BitConverter.ToInt32(packet, 0);
    keepingDt kp = Resources.Load("keepingDt") as keepingDt;
		int seed = networkSeed;
		// Splits the packed value: 785 gives mission 3 from bits 8 to 15 and seed 17 from the low
		// byte, and bits above 15 are ignored. The local missionSelect is only ever lowered here,
		// so after the seed goes out and comes back, both sides hold the smaller of the two.
		int serch = (seed & (255 << 8)) >> 8;
		if (serch < kp.missionSelect) {
			kp.missionSelect = serch;
		}
		networkSeed = (seed & 255);

		// Reseeds Unity's global random generator with the shared seed.
		UnityEngine.Random.InitState(networkSeed);
		Debug.Log(networkSeed);
		return networkSeed;
	}
	//ロビーに接続した相手から送ってもらったシードを返す
	public int GetSeed() {
		// Each call adds one to networkSeed and returns it, so both peers stay on the same
		// sequence only while they call it equally often. In the normal exchange each side calls
		// it once in CONNECTCLEAR and once in waitLoadComplete. After CloseSession it returns
		// Random.value cast to int, which is 0 unless the value is exactly 1.
		if (state != EConnectionState.MAX_NUM) {
			Debug.Log(networkSeed);
			networkSeed++;
			return networkSeed;
		} else {
			//ネットワークが切れたら自力で出す
			Debug.Log(networkSeed);
			return (int)UnityEngine.Random.value;
		}
	}

	public bool SetSessionTimer(float limit) {
		return networkTimer.SetTimer(limit);
	}
	public bool GetSessionTimer() {
		return networkTimer.CheckTimer();
	}
	public void ClearSessionTimer()
	{
		networkTimer.ClearTimer();
	}

	//ロビーを検索時のフィルター
	void SetSearchLobbyFilter() {
		//モードが一緒か
		SteamMatchmaking.AddRequestLobbyListStringFilter("Mode", gameRule, ELobbyComparison.k_ELobbyComparisonEqual);

	}
	//コールバック関数を一括で入れておく場所
	void SetCallBack() {
		// Called from Update on each exit from STANDBY, so every new search registers these
		// handlers again.
		matchListResult = CallResult<LobbyMatchList_t>.Create(OnLobbyMatchListCallback);
		lobbyEnterResult = CallResult<LobbyEnter_t>.Create(OnConnectionLobbyCallback);
		lobbyCreateResult = CallResult<LobbyCreated_t>.Create(OnCreateLobbyCallback);
		m_CallbackLobbyJoin = Callback<LobbyChatUpdate_t>.Create(JoinLobby);
		p2PSessionRequestResult = Callback<P2PSessionRequest_t>.Create(StartP2PSession);
	}
	//ネットワークに関する状態の遷移やコールバック関数の呼び出しなどを行う
	void ChangeState(EConnectionState newState) {
		// Runs the entry action for newState, then records it; states without an action just
		// switch. UpdateLobby and SetUpGameSession assign CONNECTCLEAR directly, and it has no
		// entry action here.
		switch (newState) {
			// The Mode filter applies to the next RequestLobbyList call, so it is added first, and
			// matches arrive in OnLobbyMatchListCallback. networkSeed is zeroed so that
			// GetFindMatchPlayer reports false until a new seed arrives.
			case EConnectionState.SEARCH:
				//ロビー検索のフィルター
				SetSearchLobbyFilter();
				//ロビー検索を開始
				matchListResult.Set(SteamMatchmaking.RequestLobbyList(), null);
		  networkSeed = 0;
				break;

			case EConnectionState.FIND:
				//見つけたロビーに入る
				lobbyEnterResult.Set(SteamMatchmaking.JoinLobby(lobbySteamID), null);
				break;

			// The lobby is capped at m_nMaxPlayers members. The result arrives in
			// OnCreateLobbyCallback, which makes this side the host.
			case EConnectionState.CREATE:
				//ロビーを作成
				lobbyCreateResult.Set(SteamMatchmaking.CreateLobby(ELobbyType.k_ELobbyTypeInvisible, m_nMaxPlayers), null);
		  networkSeed = 0;
				break;

			case EConnectionState.LOBBY:
				break;

			case EConnectionState.CONNECTCLEAR:
				
				break;

			case EConnectionState.GAME_SESSION://開始前にPlyerを呼び出したらPlayerManagerから実行される
				break;

			// Entering WAIT prepares the next scene. The input receiver is set to this role and
			// RandomSeedManager is seeded with the current networkSeed. The four P2P managers are
			// fetched once from this GameObject and told to drop their scene objects, and the
			// area-check timers restart.
			case EConnectionState.WAIT:
				nextSendInterval = 0;
				GameObject stageObj = GameObject.Find("Stage");
				StageMng stageMng = stageObj.GetComponent<StageMng>();
				stageMng.testFade = true;
				SingletonMonoBehaviour<InputReceiver>.Instance.SetNetwork(lobbyHost);
				SingletonMonoBehaviour<RandomSeedManager>.Instance.InitSeed(networkSeed);
				if (playerMng == null) {
					playerMng = gameObject.GetComponent<NetworkPlayerManager>();
				}
				if (enemyMng == null) {
					enemyMng = gameObject.GetComponent<NetworkEnemyManager>();
				}
				if (itemMng == null) {
					itemMng = gameObject.GetComponent<NetworkItemManager>();
				}
				if (gimmickMng == null) {
					gimmickMng = gameObject.GetComponent<NetworkGimmickManager>();
				}
				playerMng.ChangeSceneDestroy();
				enemyMng.ChangeSceneDestroy();
				itemMng.ChangeSceneDestroy();
				gimmickMng.ChangeSceneDestroy();
				checkTime = 0;
				differenceTime = 0;
				break;
		}

		state = newState;
	}
	/// <summary>
	/// メニューに戻る時に呼び出すことでネットワークを繋いでない状態にするのと
	/// Updateを止めることが出来る　ただしScene遷移を行わないと対戦できるようにならない
	/// </summary>
	public void SetStandBy() {
		// Drains stale channel-0 strings and resets the counters, so the next Update with Steam
		// ready registers callbacks and searches again. The own playable flag is reloaded and the
		// partner's cleared.
		ClearP2P_Packet();
		timeStamp = 0;
		recvtimeStamp = 0;
		ChangeState(EConnectionState.STANDBY);
		state = EConnectionState.STANDBY;
		disConnectTime = 0;

		differenceTime = 0;

		partnerEnemyPlayable_f = false;
		myEnemyPlayable_f = SingletonMonoBehaviour<SingletonDataLoad>.Instance.enemyPlayable_f;
		disconnectMatch = false;
	}
	/// <summary>
	/// 切断したことを伝えて
	/// 数秒後に対戦を終了させるためにテキスト表示の土台部分
	/// </summary>
	public void sendDisConnectMsg(bool syncDis = false) {
		// Sends "DisConnect", or "DisConnectSync" when syncDis is set, in UTF-16 on channel 4
		// without checking the result. The peer's Update acts only on the sync form, by closing
		// its own session in sync mode.
		string sendBuf = "DisConnect";
		if (syncDis) {
			sendBuf += "Sync";
		}
		var charStr = sendBuf.ToCharArray();
		//文字列をバイト列に変換して送る
		byte[] temp = new byte[sendBuf.Length * 2];

		//不要なバッファをチェックするよりもメモ茶らの方が大幅に高速
		System.Buffer.BlockCopy(charStr, 0, temp, 0, temp.Length);
		SteamNetworking.SendP2PPacket(receiverSteamID, temp, (uint)temp.Length, EP2PSend.k_EP2PSendUnreliable, 4);
	}

	public void sendDebugMsg() {
	}
	/// <summary>
	/// 退出時に相手にネットワークを切ったことを伝えてもらうフラグ
	/// 切った時の必要な変数を初期化
	/// </summary>

	public void CloseSession(bool disConnecter = false,bool syncDis = false) {
		// The state goes to MAX_NUM first, which stops the Update state machine and switches
		// GetSeed to its offline result. The sync path only closes the input receiver and the P2P
		// session, keeping lobby membership and the character-confirmation flags. The full path
		// also leaves the lobby, ends RandomSeedManager and clears those flags.
		state = EConnectionState.MAX_NUM;
		sendDisConnectMsg(syncDis);
		if (Application.loadedLevelName == "Scene00-Title") {
			disconnectMatch = false;
		} else {
			disconnectMatch = true;
		}
		if (syncDis) {
			SingletonMonoBehaviour<InputReceiver>.Instance.CloseNetwork(disConnecter,true);
			SteamNetworking.CloseP2PSessionWithUser(receiverSteamID);
		} else {
			SteamMatchmaking.LeaveLobby(lobbySteamID);
			SteamNetworking.CloseP2PSessionWithUser(receiverSteamID);
			SingletonMonoBehaviour<RandomSeedManager>.Instance.End();
			SingletonMonoBehaviour<InputReceiver>.Instance.CloseNetwork(disConnecter,false);
			myCharaConfirm = false;
			partnerCharaConfirm = false;
			isCharDecide = false;
		}
	}
	/// <summary>
	/// シーン遷移の外部から読まれてる処理
	/// 遷移後の情報を格納。また開始時に歩行でフェードアウトを行っていない場合はスキップ
	/// </summary>
	public void SceneLoadWait() {
		//源の状態がゲーム中 or どちらでもない or 待機中
		if (state != EConnectionState.STANDBY && state != EConnectionState.MAX_NUM && state != EConnectionState.WAIT) {
			// Called before a scene change. Any active state enters WAIT, whose entry action in
			// ChangeState prepares the managers for the new scene.
			Debug.Log("WAIT");
			ChangeState(EConnectionState.WAIT);
		}
		beforeSceneName = Application.loadedLevelName;
		// Both fade flags are cleared, so play resumes only after each side reports the new
		// scene's fade again.
		isHostCompleteFade = false;
		isClientCompleteFade = false;
		update_f = false;
	}
	/// <summary>
	/// シーン遷移の外部から読まれてる処理
	/// //フェードアウトが終わったあと行われる処理
	/// </summary>
	public void SceneLoadComplete() {
		// Ignored outside WAIT. Marks this side's flag and tells the peer with "FadeComplete" on
		// channel 0. If that unreliable string is lost, SendRevival repeats it while waiting.
		if (state == EConnectionState.WAIT) {
			if (lobbyHost) {
				isHostCompleteFade = true;
				SendP2PString("FadeComplete");
			} else {
				isClientCompleteFade = true;
				SendP2PString("FadeComplete");
			}
		}
	}

	void Update() {
		// Steam未接続状態なら実行しない
		if (!SteamManager.Initialized && state == EConnectionState.MAX_NUM) { return; }
		//STEAM接続中状態ならば実行
		//接続ならコールバック関数を定義してステートをSEARCHに切り替える
		if (SteamManager.Initialized && state == EConnectionState.STANDBY) {
			// Runs once per STANDBY entry: the callbacks are registered and the search starts, and
			// leaving STANDBY keeps this branch from repeating.
			SetCallBack();
			ChangeState(EConnectionState.SEARCH);
			steamInit = true;

		}

		//状態ごとの実行
		switch (state) {
			// Per-state polling. SEARCH, FIND and CREATE have nothing to poll, because their Steam
			// call results move the state on.
			case EConnectionState.SEARCH:
				SearchLobby(); //ロビー検索中処理
				break;
			case EConnectionState.FIND:
				ConnectionLobby();
				break;
			case EConnectionState.CREATE:

				break;
			case EConnectionState.LOBBY:
				UpdateLobby(); //ロビー情報受け渡し処理
				break;
			case EConnectionState.CONNECTCLEAR:
				SetUpGameSession();  //ゲーム開始準備処理
				break;
			case EConnectionState.GAME_SESSION:
				UpdateGameSession(); //ゲーム中無限ループ中
				break;

			case EConnectionState.WAIT:
				waitLoadComplete();
				break;
		}

		uint msgSize;
		// Channels 3 and 4 are polled in every state while a P2P session with receiverSteamID
		// exists without error, and each loop handles at most one packet per frame. The state
		// handler above runs first, so during CONNECTCLEAR SetUpGameSession has already drained
		// the channel-3 playable flags before this loop sees debug strings.
		if (SteamNetworking.GetP2PSessionState(receiverSteamID, out connectstate)) {
			if (connectstate.m_eP2PSessionError == 0) {

				while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 3)) {
					//バッファの大きさでの buffのサイズを設定
					byte[] packet = new byte[msgSize];
					//ここで受け取り
					uint bytesRead = 0;
					//ちゃんと受け取り
					if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 3)) {
						//受け取ってきたものを文字化
						var tempRead = new char[bytesRead / 2];
						//不要なバッファをチェックするよりもメモ茶らの方が大幅に高速
						System.Buffer.BlockCopy(packet, 0, tempRead, 0, packet.Length);
						string receiveStr = new string(tempRead, 0, tempRead.Length);

						playerMng.RunDbgCommand(receiveStr);
						break;
					}
				}
				while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 4)) {
					//バッファの大きさでの buffのサイズを設定
					byte[] packet = new byte[msgSize];
					//ここで受け取り
					uint bytesRead = 0;
					//ちゃんと受け取り
					if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 4)) {
						//受け取ったのが切断の文字列だったら
						if (CheckP2PString(packet, bytesRead, "DisConnectSync")) {
							CloseSession(false,true);
						}
						break;
					}
				}
			}
		}

		if (lobbyHost) {
			sendDebugMsg();
		}
		// On the title scene the online pause is cleared every frame.
		if (Application.loadedLevelName == "Scene00-Title") {
			SingletonMonoBehaviour<InputReceiver>.Instance.onlinePause = false;
		}
	}

	private void SearchLobby() {
		//检索大厅
	}

	/// <summary>
	/// Maps the online mode to the rule string used as the lobby Mode filter and lobby data, and
	/// tested by the handshake and character branches. A value with no case leaves gameRule
	/// unchanged.
	/// </summary>
	public void SetGameMode(Konst._K.enOnlineState mode) {
		switch (mode) {
			case Konst._K.enOnlineState.eOnlineState_Story_No_Atack:
				gameRule = "S_N_A";
				break;
			case Konst._K.enOnlineState.eOnlineState_Story_Atack:
				gameRule = "S_A";
				break;
			case Konst._K.enOnlineState.eOnlineState_Tower_No_Atack:
				gameRule = "T_N_A";
				break;
			case Konst._K.enOnlineState.eOnlineState_Tower_Atack:
				gameRule = "T_A";
				break;
			case Konst._K.enOnlineState.eOnlineState_Duel:
				gameRule = "DUEL";
				break;
			default:
				break;
		}

	}
	/// <summary>
	/// True once in WAIT with a nonzero networkSeed. SEARCH and CREATE zero it, and the seed
	/// exchange sets it from the host's pick of 1 to 39 plus the GetSeed increments.
	/// </summary>
	public bool GetFindMatchPlayer() {
		if (state == EConnectionState.WAIT && networkSeed != 0) {
			return true;
		}

		return false;
	}

	#region ■--用途--

	//ロビー検索
	void OnLobbyMatchListCallback(LobbyMatchList_t pLobbyMatchList, bool bIOFailure) {
		// On an IO failure this only logs and makes no new request.
		if (bIOFailure) {
			ESteamAPICallFailure steamCallFailure = SteamUtils.GetAPICallFailureReason(matchListResult.Handle);
			Debug.LogError("OnLobbyMatchList encountered an IOFailure due to: " + steamCallFailure);
			return;
		}

		//空きのあるロビーが見つかったら入る
		for (int i = 0; i < pLobbyMatchList.m_nLobbiesMatching; i++) {

			// Takes the first listed lobby whose member count differs from its limit and joins it
			// through FIND. lobbySteamID is overwritten on every pass; if no lobby qualifies, the
			// CREATE path later replaces it with the new lobby's ID.
			lobbySteamID = SteamMatchmaking.GetLobbyByIndex(i);

			if (SteamMatchmaking.GetNumLobbyMembers(lobbySteamID) != SteamMatchmaking.GetLobbyMemberLimit(lobbySteamID)) {
				Debug.Log("FindLobby");
				//ロビーに入る
				ChangeState(EConnectionState.FIND);
				return;
			}
		}
		//見つからなかったらロビー生成
		Debug.Log("NotFoundLobby");
		ChangeState(EConnectionState.CREATE);
	}
	void ConnectionLobby() {

	}

	//ロビーに接続を試みる
	void OnConnectionLobbyCallback(LobbyEnter_t pLobbyEnter, bool bIOFailure) {
		// Any response other than success restarts the search. On success this side is the client,
		// and the lobby owner becomes the target of all sends.
		if (pLobbyEnter.m_EChatRoomEnterResponse != (uint)EChatRoomEnterResponse.k_EChatRoomEnterResponseSuccess) {
			Debug.Log("Failed to enter lobby");
			ChangeState(EConnectionState.SEARCH);
			return;
		}
		//Hostではない
		lobbyHost = false;
		Debug.Log("CONNECTLOBBY");
		Debug.Log("Client");
		Debug.Log(SteamFriends.GetPersonaName());
		Debug.Log(SteamFriends.GetFriendPersonaName(SteamMatchmaking.GetLobbyOwner(lobbySteamID)));
		receiverSteamID = SteamMatchmaking.GetLobbyOwner(lobbySteamID);
		ChangeState(EConnectionState.LOBBY);
	}

	//ロビーを生成
	void OnCreateLobbyCallback(LobbyCreated_t pLobbyCreate, bool bIOFailure) {
		// On an IO failure the method logs and returns with the state left at CREATE.
		if (bIOFailure) {
			ESteamAPICallFailure steamCallFailure = SteamUtils.GetAPICallFailureReason(matchListResult.Handle);
			Debug.LogError("OnLobbyMatchList encountered an IOFailure due to: " + steamCallFailure);
			return;
		}
		// The Mode key written here is what SetSearchLobbyFilter matches, so only searches with
		// the same gameRule find this lobby. A failed write is only logged.
		lobbySteamID = new CSteamID(pLobbyCreate.m_ulSteamIDLobby);
		//ロビーの名前とロビーモードを設定
		if (SteamMatchmaking.SetLobbyData(lobbySteamID, "Name", SteamFriends.GetPersonaName())) {
			Debug.Log("Success Set LobbyData");
		} else {
			Debug.Log("Failed Set LobbyData");
		}
		if (SteamMatchmaking.SetLobbyData(lobbySteamID, "Mode", gameRule)) {
			Debug.Log("Success Set LobbyData");
		} else {
			Debug.Log("Failed Set LobbyData");
		}

		// The creator becomes host. receiverSteamID is set later, when JoinLobby or
		// StartP2PSession sees the second member.
		lobbyHost = true;
		ChangeState(EConnectionState.LOBBY);
		Debug.Log("Host");
	}

	//自身がホストならクライアントからの返答待ち
	//クライアントならホストからの返答を返す
	void UpdateLobby() {
		// Handshake with channel-0 strings, started by the "Ready" that JoinLobby sends. The
		// client echoes "Ready". The host answers a "Ready" with "Connect" and moves to
		// CONNECTCLEAR, and the client answers "Connect" with "Connect" and moves too. Each state
		// change happens only after Steam accepted the reply for sending.
		if (lobbyHost) {
			uint msgSize;
			while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 0)) {
				//バッファの大きさでの buffのサイズを設定
				byte[] packet = new byte[msgSize];
				//ここで受け取り
				uint bytesRead = 0;
				//ちゃんと受け取り
				if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 0)) {
					//受け取ったのが準備完了の文字列だったら
					if (CheckP2PString(packet, bytesRead, "Ready")) {
						//クライアントから返信と接続開始パケットを相手に送る
						if (SendP2PString("Connect")) {
							//ステートを切り替えて次のステートに移行
							state = EConnectionState.CONNECTCLEAR;
						}
						break;
					}
				}
			}
		} else {
			uint msgSize;

			while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 0)) {
				//バッファの大きさでの buffのサイズを設定
				byte[] packet = new byte[msgSize];
				//ここで受け取り
				uint bytesRead = 0;
				//ちゃんと受け取り
				if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 0)) {
					//バッファからログ確認のための文字列を取得
					var tempRead = new char[bytesRead / 2];
					//不要なバッファをチェックするよりもメモ茶らの方が大幅に高速
					System.Buffer.BlockCopy(packet, 0, tempRead, 0, tempRead.Length);
					string receiveStr = new string(tempRead, 0, tempRead.Length);


					if (CheckP2PString(packet, bytesRead, "Ready")) {
						SendP2PString("Ready");
					} else if (CheckP2PString(packet, bytesRead, "Connect")) {
						if (SendP2PString("Connect")) {
							state = EConnectionState.CONNECTCLEAR;
						}
					}
				}
				}
		}
	}
	/// <summary>
	/// Fires on lobby member changes. When the change is an entry, the host takes the member at
	/// index 1 as its peer. Every call on either side then sends "Ready" to the current peer to
	/// start the UpdateLobby handshake.
	/// </summary>
	void JoinLobby(LobbyChatUpdate_t callback) {
		if (lobbyHost) {
			Debug.Log(SteamFriends.GetPersonaName());
			Debug.Log(SteamFriends.GetFriendPersonaName(SteamMatchmaking.GetLobbyMemberByIndex(lobbySteamID, 1)));
			if (callback.m_rgfChatMemberStateChange == (uint)EChatMemberStateChange.k_EChatMemberStateChangeEntered) {
				receiverSteamID = SteamMatchmaking.GetLobbyMemberByIndex(lobbySteamID, 1);
			}

		}

		SendP2PString("Ready");
		Debug.Log("[" + 506 + " - LobbyChatUpdate] - " + callback.m_ulSteamIDLobby + " -- " + callback.m_ulSteamIDUserChanged + " -- " + callback.m_ulSteamIDMakingChange + " -- " + callback.m_rgfChatMemberStateChange);
	}

	/// <summary>
	/// Accepts a session request only from the expected member: the host accepts the member at
	/// index 1, the client the lobby owner. Other requests are ignored, and the peer is recorded
	/// only once Steam accepts.
	/// </summary>
	void StartP2PSession(P2PSessionRequest_t callbackP2PRequest) {
		if (lobbyHost) {
			if (SteamMatchmaking.GetLobbyMemberByIndex(lobbySteamID, 1) == callbackP2PRequest.m_steamIDRemote) {
				if (SteamNetworking.AcceptP2PSessionWithUser(callbackP2PRequest.m_steamIDRemote)) {
					receiverSteamID = callbackP2PRequest.m_steamIDRemote;
				}
			}
		} else {
			if (SteamMatchmaking.GetLobbyOwner(lobbySteamID) == callbackP2PRequest.m_steamIDRemote) {
				if (SteamNetworking.AcceptP2PSessionWithUser(callbackP2PRequest.m_steamIDRemote)) {
					receiverSteamID = callbackP2PRequest.m_steamIDRemote;
					Debug.Log("HOSTSENDDATA");
				}
			}
		}
	}

	// 通信準備
	void SetUpGameSession() {
		// Host side of setup. The client's "Connect" prompts a seed of 1 to 39 on channel 2. The
		// echoed seed is applied, then answered with the playable flag in story rules or the
		// character type otherwise, and a playable flag on channel 3 is answered with the type. A
		// four-byte type on channel 1 is stored, after which the host sends "Leave", leaves the
		// lobby and enters WAIT.
		if (lobbyHost) {
			uint msgSize;
			while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 0)) {
				//バッファの大きさでの buffのサイズを設定
				byte[] packet = new byte[msgSize];
				//ここで受け取り
				uint bytesRead = 0;
				//ちゃんと受け取り
				if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 0)) {
					//受け取ったのが接続の文字列だったら
					if (CheckP2PString(packet, bytesRead, "Connect")) {
            keepingDt kp = Resources.Load("keepingDt") as keepingDt;

						int sendSeedd = UnityEngine.Random.Range(1, 40);
						if (SendSeed(sendSeedd)) {

						}
					}
				}
			}
			while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 1)) {
				//バッファの大きさでの buffのサイズを設定
				byte[] packet = new byte[msgSize];
				//ここで受け取り
				uint bytesRead = 0;
				//ちゃんと受け取り
				if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 1)) {
					// A packet of any other size ends this frame's processing and leaves later
					// packets queued for the next call.
					if (msgSize != 4) {
						return;
					}
					if (SetCharType(packet, msgSize)) {
						//礼儀正しく去っていく
						if (SendP2PString("Leave")) {
							SteamMatchmaking.LeaveLobby(lobbySteamID);
							if (gameRule == "S_A" || gameRule == "S_N_A") {
								ChangeState(EConnectionState.WAIT);
							} else {
								ChangeState(EConnectionState.WAIT);
							}
						}
					}
				}
			}
			while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 2)) {
				//バッファの大きさでの buffのサイズを設定
				byte[] packet = new byte[Math.Max(msgSize, 4u)];
				//ここで受け取り
				uint bytesRead = 0;
				//ちゃんと受け取り
        keepingDt kp = Resources.Load("keepingDt") as keepingDt;
				if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 2)) {
					//送られたシードを保存して
					SetSeed(packet, msgSize);

					// GetSeed adds one to the seed just set before it seeds RandomSeedManager. The
					// client does the same, so both start from the same value.
					SingletonMonoBehaviour<RandomSeedManager>.Instance.InitSeed(GetSeed());
					if (gameRule == "S_A" || gameRule == "S_N_A") {
						SendPlayable();

					} else {
						SendPlayerType();
					}
				}
			}
			while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 3)) {
				//バッファの大きさでの buffのサイズを設定
				byte[] packet = new byte[Math.Max(msgSize, 4u)];
				//ここで受け取り
				uint bytesRead = 0;
				//ちゃんと受け取り
				if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 3)) {
					SetPlayable(packet, msgSize);

					SendPlayerType();
				}
			}
		} else {
			// Client side. It echoes the host's seed with its own mission value, answers the
			// playable flag with its own, applies the first character type and replies with its
			// own, and on "Leave" leaves the lobby and enters WAIT.
			uint msgSize;

			while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 0)) {
				//バッファの大きさでの buffのサイズを設定
				byte[] packet = new byte[msgSize];
				//ここで受け取り
				uint bytesRead = 0;
				//ちゃんと受け取り
				if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 0)) {
					if (CheckP2PString(packet, bytesRead, "Leave")) {
						SteamMatchmaking.LeaveLobby(lobbySteamID);
						if (gameRule == "S_A" || gameRule == "S_N_A") {
							ChangeState(EConnectionState.WAIT);
						} else {
							ChangeState(EConnectionState.WAIT);
						}
					}
				}
			}
			while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 1)) {
				//バッファの大きさでの buffのサイズを設定
				byte[] packet = new byte[msgSize];
				//ここで受け取り
				uint bytesRead = 0;
				//ちゃんと受け取り
				if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 1)) {
					if (msgSize != 4) {
						return;
					}
					// Only the first type packet of a match is applied; later ones are read and
					// dropped. isCharDecide is cleared only by a full CloseSession.
					if (isCharDecide==false) {
						if (SetCharType(packet, msgSize)) {
							SendPlayerType();
						}
						isCharDecide = true;
					}
				}
			}

			while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 2)) {
				//バッファの大きさでの buffのサイズを設定
				byte[] packet = new byte[Math.Max(msgSize, 4u)];
				//ここで受け取り
				uint bytesRead = 0;
				//ちゃんと受け取り
				if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 2)) {
					//送られたシードを保存して
					int parsonSeed = SetSeed(packet, msgSize);

					SingletonMonoBehaviour<RandomSeedManager>.Instance.InitSeed(GetSeed());
					// parsonSeed is the low byte. SendSeed adds back this side's missionSelect,
					// already lowered to the host's value if that was smaller, so the host also
					// ends with the minimum.
					SendSeed(parsonSeed);
				}
			}
			while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 3)) {
				//バッファの大きさでの buffのサイズを設定
				byte[] packet = new byte[Math.Max(msgSize, 4u)];
				//ここで受け取り
				uint bytesRead = 0;
				//ちゃんと受け取り
				if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 3)) {
					SetPlayable(packet, msgSize);

					SendPlayable();
				}
			}
		}
	}

	/// <summary>
	/// Builds the packet from the local history: ten packed input and frame-count pairs, then the
	/// incremented timeStamp in bytes 20 to 23, then the mirror. It sends unreliably on channel 1.
	/// </summary>
	public void CreateInputData() {
		if (lobbyHost) {
			for (int i = 0; i < data.Length; i++) {
				sendData[i * 2] = CreateSendData(i);
				sendData[i * 2 + 1] = data[i].frameCount;
			}
			if (data[1].frameCount == SingletonMonoBehaviour<InputReceiver>.Instance.GetFrameCount()) {

			} else {

			}
			sendData[1] = data[0].frameCount;
			timeStamp++;
			byte[] temp = System.BitConverter.GetBytes(timeStamp);
			sendData[20] = temp[0];
			sendData[21] = temp[1];
			sendData[22] = temp[2];
			sendData[23] = temp[3];
			CreateConfirmInputData();
			if (SteamNetworking.SendP2PPacket(receiverSteamID, sendData, (uint)sendData.Length, EP2PSend.k_EP2PSendUnreliable, 1)) {
				// Only a send that Steam accepts resets the counter that triggers SendRevival.
				nextSendInterval = 0;
			}

		} else {
			for (int i = 0; i < data2.Length; i++) {
				sendData[i * 2] = CreateSendData(i);
				sendData[i * 2 + 1] = data2[i].frameCount;
			}
			if (data2[1].frameCount == SingletonMonoBehaviour<InputReceiver>.Instance.GetFrameCount()) {

			} else {

			}
			sendData[1] = data2[0].frameCount;
			timeStamp++;
			byte[] temp = System.BitConverter.GetBytes(timeStamp);
			sendData[20] = temp[0];
			sendData[21] = temp[1];
			sendData[22] = temp[2];
			sendData[23] = temp[3];
			CreateConfirmInputData();
			if (SteamNetworking.SendP2PPacket(receiverSteamID, sendData, (uint)sendData.Length, EP2PSend.k_EP2PSendUnreliable, 1)) {
				nextSendInterval = 0;
			}
		}
	}
	/// <summary>
	/// Builds the same packet, but the first slots, up to ten, come from myInputs through the
	/// InputData overload of CreateSendData. Slots from myInputs.Length on are filled from the
	/// local history at the same index, so an empty array gives the same packet as the
	/// parameterless version.
	/// </summary>
	public void CreateInputData(InputData[] myInputs) {
		int i = 0;
		for (i = 0; i < myInputs.Length; i++) {
			if (i >= 10) {
				break;
			}
			sendData[i * 2] = CreateSendData(myInputs[i]);
			sendData[i * 2 + 1] = myInputs[i].frameCount;
		}
		if (lobbyHost) {
			for (int j = myInputs.Length; j < data.Length; j++) {
				sendData[j * 2] = CreateSendData(j);
				sendData[j * 2 + 1] = data[j].frameCount;
			}
			if (data[1].frameCount == SingletonMonoBehaviour<InputReceiver>.Instance.GetFrameCount()) {

			} else {

			}
			sendData[1] = myInputs.Length > 0 ? myInputs[0].frameCount : data[0].frameCount;
			timeStamp++;
			byte[] temp = System.BitConverter.GetBytes(timeStamp);
			sendData[20] = temp[0];
			sendData[21] = temp[1];
			sendData[22] = temp[2];
			sendData[23] = temp[3];
			CreateConfirmInputData();
			if (SteamNetworking.SendP2PPacket(receiverSteamID, sendData, (uint)sendData.Length, EP2PSend.k_EP2PSendUnreliable, 1)) {
				nextSendInterval = 0;
			}

		} else {
			for (int k = myInputs.Length; k < data2.Length; k++) {
				sendData[k * 2] = CreateSendData(k);
				sendData[k * 2 + 1] = data2[k].frameCount;
			}
			if (data2[1].frameCount == SingletonMonoBehaviour<InputReceiver>.Instance.GetFrameCount()) {

			} else {

			}
			sendData[1] = myInputs.Length > 0 ? myInputs[0].frameCount : data2[0].frameCount;
			timeStamp++;
			byte[] temp = System.BitConverter.GetBytes(timeStamp);
			sendData[20] = temp[0];
			sendData[21] = temp[1];
			sendData[22] = temp[2];
			sendData[23] = temp[3];
			CreateConfirmInputData();
			if (SteamNetworking.SendP2PPacket(receiverSteamID, sendData, (uint)sendData.Length, EP2PSend.k_EP2PSendUnreliable, 1)) {
				nextSendInterval = 0;
			}
		}
	}
	/// <summary>
	/// Mirrors bytes 0 to 23 into 24 to 47 so the receiver can compare the halves. It does nothing
	/// unless sendData is exactly 48 bytes.
	/// </summary>
	void CreateConfirmInputData() {
		for (int i = 0; sendData != null && sendData.Length == 48 && i < 24; i++) {
			sendData[i + 24] = sendData[i];
		}
	}

	/// <summary>
	/// Resend path, taken after more than 20 frames without an accepted input send. In an online
	/// duel it also sends "OK" on channel 0. It returns early until ClearSendData has allocated the
	/// histories.
	/// </summary>
	private void SendRevival() {
		keepingDt kp = Resources.Load("keepingDt") as keepingDt;
		if (kp.GetGameMenu() == Konst._K.enGameMenu.egm_OnlineDuel) {
			SendP2PString("OK");
		}
		if (lobbyHost) {
			if (data == null) {
				return;
			}
			// While a scene loads, the packet advances by one empty frame. The slots shift one
			// place older, slot 0 gets input 0 and the previous newest frame count plus one (41
			// becomes 42, 255 wraps to 0), and timeStamp advances. Outside WAIT the packet is
			// rebuilt from history with an unchanged timeStamp, which CheckOlderData still accepts
			// because equal stamps pass.
			if (state == EConnectionState.WAIT) {
				for (int i = data.Length - 1; i >= 1; i--) {
					sendData[i * 2] = sendData[(i - 1) * 2];
					sendData[i * 2 + 1] = sendData[(i - 1) * 2 + 1];
				}
				sendData[0] = 0;
				sendData[1] = (byte)(sendData[3] + 1);
				timeStamp++;
			} else {
				for (int i = 0; i < data.Length; i++) {
					sendData[i * 2] = CreateSendData(i);
					sendData[i * 2 + 1] = data[i].frameCount;
				}
			}
			byte[] temp = System.BitConverter.GetBytes(timeStamp);
			sendData[20] = temp[0];
			sendData[21] = temp[1];
			sendData[22] = temp[2];
			sendData[23] = temp[3];
			CreateConfirmInputData();
			if (SteamNetworking.SendP2PPacket(receiverSteamID, sendData, (uint)sendData.Length, EP2PSend.k_EP2PSendUnreliable, 1)) {
				nextSendInterval = 0;
			}
		} else {
			if (data2 == null) {
				return;
			}
			if (state == EConnectionState.WAIT) {
				for (int i = data2.Length - 1; i >= 1; i--) {
					sendData[i * 2] = sendData[(i - 1) * 2];
					sendData[i * 2 + 1] = sendData[(i - 1) * 2 + 1];
				}
				sendData[0] = 0;
				sendData[1] = (byte)(sendData[3] + 1);
				timeStamp++;
			} else {
				for (int i = 0; i < data2.Length; i++) {
					sendData[i * 2] = CreateSendData(i);
					sendData[i * 2 + 1] = data2[i].frameCount;
				}
			}
			byte[] temp = System.BitConverter.GetBytes(timeStamp);
			sendData[20] = temp[0];
			sendData[21] = temp[1];
			sendData[22] = temp[2];
			sendData[23] = temp[3];
			CreateConfirmInputData();
			if (SteamNetworking.SendP2PPacket(receiverSteamID, sendData, (uint)sendData.Length, EP2PSend.k_EP2PSendUnreliable, 1)) {
				nextSendInterval = 0;
			}
		}
		// In WAIT the fade notice is repeated as well, covering a lost "FadeComplete".
		if (state == EConnectionState.WAIT) {
			SendP2PString("FadeComplete");
		}

	}
	/// <summary>
	/// Reads and discards everything queued on channel 0; each read also updates receiverSteamID.
	/// </summary>
	private void ClearP2P_Packet() {
		uint msgSize;
		while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 0)) {
			//バッファの大きさでの buffのサイズを設定
			byte[] packet = new byte[msgSize];
			//ここで受け取り
			uint bytesRead = 0;
			//ちゃんと受け取り
			if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 0)) {
				Debug.Log("DELETE_MSG_LOOP");
			}
		}
	}
	/// <summary>
	/// Takes the timestamp from bytes 20 to 23. With recvtimeStamp 100, stamps 100 to 104 pass, 95
	/// to 99 and 105 or more are dropped, and 94 or less passes as a restarted counter, as after
	/// waitLoadComplete resets it. An accepted stamp becomes the new reference.
	/// </summary>
	bool CheckOlderData(byte[] recvdata) {
		byte[] byteArray = { recvdata[20], recvdata[21], recvdata[22], recvdata[23] };
		int temp = System.BitConverter.ToInt32(byteArray, 0);

		if ((recvtimeStamp <= temp && temp < recvtimeStamp + 5) || temp < recvtimeStamp - 5) {
			recvtimeStamp = temp;
			return true;
		}
		return false;
	}
	void UpdateGameSession() {
		// Read once, so every frame simulated in this call passes the same value to enemyMng.
		byte currentframe = SingletonMonoBehaviour<InputReceiver>.Instance.frameCount;
		// A session with no remote address or with a timeout error is closed fully, including
		// leaving the lobby.
		if (SteamNetworking.GetP2PSessionState(receiverSteamID, out connectstate)) {
			if (connectstate.m_nRemoteIP == 0 && connectstate.m_nRemotePort == 0) {
				CloseSession();
			}
			if (connectstate.m_eP2PSessionError == (byte)EP2PSessionError.k_EP2PSessionErrorTimeout) {
				CloseSession();
			}
		}
		if (blt == null) {
			blt = GameObject.Find("RefereeObject").GetComponent<RefereeObj>();
		}
		if (list == null)
		{
			list = new List<Base02Item>();
		}

		// Host and client branches differ only in the array the peer's input lands in. The host
		// decodes into data2 and the client into data, and that array goes to InputReceiver.
		if (lobbyHost) {
			nextSendInterval++;
			if (!inputTest) {
				inputTest = true;
			}
			SingletonMonoBehaviour<InputReceiver>.Instance.SetPlayerInput(false);
			uint msgSize;
			// At most one input packet is handled per frame. It has to be 48 bytes, pass
			// CheckOlderData and have matching halves, and a packet failing any check is consumed
			// with no effect.
			while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 1)) {
				//バッファの大きさでの buffのサイズを設定
				byte[] packet = new byte[msgSize];
				//ここで受け取り
				uint bytesRead = 0;
				//ちゃんと受け取り
				if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 1)) {
					if (bytesRead != 48) {
						break;
					}
					if (CheckOlderData(packet)) {
						if (!CheckRecvData(packet)) {
							Debug.Log("CheckOut");
							break;
						}
						ConvertRecvData(packet);
						SingletonMonoBehaviour<InputReceiver>.Instance.CreateInputData(data2);

					}
					break;
				}
			}
			// Frames are simulated only while the referee's updateTime_f is set, one frame for
			// each time InputReceiver reports input for it. Queued items are added first, then
			// area, gimmicks, players, enemies and items update in this fixed order. The loop
			// stops without advancing when playerMng reports no players.
			if (blt.updateTime_f)
			{
				while (SingletonMonoBehaviour<InputReceiver>.Instance.CheckFrameInput())
				{
					if (list.Count > 0)
					{
						foreach(var l in list)
						{
							itemMng.AddItem(l);
						}
					}
					list.Clear();
					mng.AreaUpdate();
					//_1:P1入力開始 →敵AI　項目名部分上位クラス
					gimmickMng.ManualUpdate();
					playerMng.ManualUpdate();

					//_2:E１AI入力開始　→敵と死にAI

					enemyMng.ManualUpdate(currentframe);
					//_3:全キャラが行動し終わり、座標を算出
					itemMng.ManualUpdate();
					if (playerMng.ExistPlayers()) {
						SingletonMonoBehaviour<InputReceiver>.Instance.ChangeNextFrame();
					} else {
						break;

					}
				}
				// When FrameJump returns true, the same frame loop runs a second time after
				// SetPlayerInput(true).
				if (SingletonMonoBehaviour<InputReceiver>.Instance.FrameJump()) {
					SingletonMonoBehaviour<InputReceiver>.Instance.SetPlayerInput(true);

					while (SingletonMonoBehaviour<InputReceiver>.Instance.CheckFrameInput()) {
						if (list.Count > 0)
						{
							foreach (var l in list)
							{
								itemMng.AddItem(l);
							}
						}
						list.Clear();
						mng.AreaUpdate();
						//_1:P1入力開始 →敵AI　項目名部分上位クラス
						gimmickMng.ManualUpdate();
						playerMng.ManualUpdate();

						//_2:E１AI入力開始　→敵と死にAI

						enemyMng.ManualUpdate(currentframe);
						//_3:全キャラが行動し終わり、座標を算出
						itemMng.ManualUpdate();
						if (playerMng.ExistPlayers()) {
							SingletonMonoBehaviour<InputReceiver>.Instance.ChangeNextFrame();
						} else {
							break;

						}
					}

				}
			}

			// More than 20 frames without an accepted send triggers a resend.
			if (nextSendInterval > 20) {
				SendRevival();
			}
		} else {
			nextSendInterval++;
			if (!inputTest) {
				inputTest = true;
			}

			SingletonMonoBehaviour<InputReceiver>.Instance.SetPlayerInput(false);
			uint msgSize;
			while (SteamNetworking.IsP2PPacketAvailable(out msgSize, 1)) {
				//バッファの大きさでの buffのサイズを設定
				byte[] packet = new byte[msgSize];
				//ここで受け取り
				uint bytesRead = 0;
				//ちゃんと受け取り
				if (SteamNetworking.ReadP2PPacket(packet, msgSize, out bytesRead, out receiverSteamID, 1)) {
					if (bytesRead != 48) {
						break;
					}
					if (CheckOlderData(packet)) {
						if (!CheckRecvData(packet)) {
							break;
						}
						ConvertRecvData(packet);
						// The client hands the host's decoded inputs, held in data, to
						// InputReceiver.
						SingletonMonoBehaviour<InputReceiver>.Instance.CreateInputData(data);
					}

					break;
				}
			}
			if (blt.updateTime_f) {
				while (SingletonMonoBehaviour<InputReceiver>.Instance.CheckFrameInput()) {
					if (list.Count > 0)
					{
						foreach (var l in list)
						{
							itemMng.AddItem(l);
						}
					}
					list.Clear();
					mng.AreaUpdate();
					//_1:P1入力開始 →敵AI　項目名部分上位クラス
					gimmickMng.ManualUpdate();
					playerMng.ManualUpdate();

					//_2:E１AI入力開始　→敵と死にAI

					enemyMng.ManualUpdate(currentframe);
					//_3:全キャラが行動し終わり、座標を算出
					itemMng.ManualUpdate();
					if (playerMng.ExistPlayers()) {
						SingletonMonoBehaviour<InputReceiver>.Instance.ChangeNextFrame();
					} else {
						break;

					}
				}
				if (SingletonMonoBehaviour<InputReceiver>.Instance.FrameJump()) {
					SingletonMonoBehaviour<InputReceiver>.Instance.SetPlayerInput(true);

					while (SingletonMonoBehaviour<InputReceiver>.Instance.CheckFrameInput()) {
						if (list.Count > 0)
						{
							foreach (var l in list)
							{
								itemMng.AddItem(l);
							}
						}
						list.Clear();
						mng.AreaUpdate();
						//_1:P1入力開始 →敵AI　項目名部分上位クラス
						gimmickMng.ManualUpdate();
						playerMng.ManualUpdate();

						//_2:E１AI入力開始　→敵と死にAI

						enemyMng.ManualUpdate(currentframe);
						//_3:全キャラが行動し終わり、座標を算出
						itemMng.ManualUpdate();
						if (playerMng.ExistPlayers()) {
							SingletonMonoBehaviour<InputReceiver>.Instance.ChangeNextFrame();
						} else {
							break;

						}
					}

				}
			}
			if (nextSendInterval > 20) {
				SendRevival();
			}
		}
		// Flushes the log buffer once per session frame.
		logWriter.WriteBufferLog();
		// disConnectTime grows every frame and only an accepted input packet resets it, so a peer
		// silent for longer than disConnectLimit seconds ends the session in sync mode.
		if (disConnectTime > disConnectLimit) {
			CloseSession(false,true);
		} else {
			disConnectTime += Time.deltaTime;
		}
		checkTime += Time.deltaTime;
		// Every checkInterval seconds the local area number is sent reliably for the peer to
		// compare.
		if (checkTime > checkInterval) {
			
			SendAreaNo();
			checkTime = 0;
		}

		uint tempMsgDiff;
		// Channel-0 packets of exactly four bytes are read as the peer's area number. A packet of
		// any other size is consumed and stops the loop for this frame.
		while (SteamNetworking.IsP2PPacketAvailable(out tempMsgDiff, 0)) {
			//バッファの大きさでの buffのサイズを設定
			byte[] packet = new byte[tempMsgDiff];
			//ここで受け取り
			uint bytesRead = 0;
			//ちゃんと受け取り
			if (SteamNetworking.ReadP2PPacket(packet, tempMsgDiff, out bytesRead, out receiverSteamID, 0)) {

				if (bytesRead != 4) {
					break;
				}

				if (CheckAreaNo(packet, bytesRead)) {
					differenceStageNo = false;
					differenceTime = 0;
				}
				else {
					differenceStageNo = true;
				}


			}
		}
		// A mismatch lasting more than disConnectLimit seconds closes the session in sync mode;
		// any match in between resets the timer.
		if (differenceStageNo) {
			differenceTime += Time.deltaTime;
		}
		if (differenceTime > disConnectLimit) {
			CloseSession(false,true);
		}
	}
	//各キャラクターにてプレイヤーの移動情報を入れる
	public void SetInputAxis(float v, float z) {
		// Shifts the local axis history one slot older, dropping slot 9, and writes the newest
		// values to slot 0. Axes and buttons shift separately, so a slot's axes and buttons belong
		// together only if both setters are called equally often.
		if (lobbyHost) {
			for (int i = data.Length - 1; i > 0; i--) {
				data[i].mv = data[i - 1].mv;
				data[i].mz = data[i - 1].mz;
			}
			data[0].mv = v;
			data[0].mz = z;
		} else {
			for (int i = data2.Length - 1; i > 0; i--) {
				data2[i].mv = data2[i - 1].mv;
				data2[i].mz = data2[i - 1].mz;
			}
			data2[0].mv = v;
			data2[0].mz = z;

		}
	}
	//各キャラクターごとにボタンの情報を入れる
	public void SetInputButton(bool a, bool b, bool c, bool hb, bool sv, bool el, bool p, byte frame) {
		// Same shift for buttons and the frame count. The combined flags inputSV, inputEL and
		// inputHB are stored as given.
		if (lobbyHost) {
			for (int i = data.Length - 1; i > 0; i--) {
				data[i].inputA = data[i - 1].inputA;
				data[i].inputB = data[i - 1].inputB;
				data[i].inputC = data[i - 1].inputC;
				data[i].inputHB = data[i - 1].inputHB;
				data[i].inputSV = data[i - 1].inputSV;
				data[i].inputEL = data[i - 1].inputEL;
				data[i].inputPause = data[i - 1].inputPause;
				data[i].frameCount = data[i - 1].frameCount;
			}
			data[0].inputA = a;
			data[0].inputB = b;
			data[0].inputC = c;
			data[0].inputHB = hb;
			data[0].inputSV = sv;
			data[0].inputEL = el;
			data[0].inputPause = p;
			data[0].frameCount = frame;
		} else {
			for (int i = data2.Length - 1; i > 0; i--) {
				data2[i].inputA = data2[i - 1].inputA;
				data2[i].inputB = data2[i - 1].inputB;
				data2[i].inputC = data2[i - 1].inputC;
				data2[i].inputHB = data2[i - 1].inputHB;
				data2[i].inputSV = data2[i - 1].inputSV;
				data2[i].inputEL = data2[i - 1].inputEL;
				data2[i].inputPause = data2[i - 1].inputPause;
				data2[i].frameCount = data2[i - 1].frameCount;
			}
			data2[0].inputA = a;
			data2[0].inputB = b;
			data2[0].inputC = c;
			data2[0].inputHB = hb;
			data2[0].inputSV = sv;
			data2[0].inputEL = el;
			data2[0].inputPause = p;
			data2[0].frameCount = frame;
		}
	}

	/// <summary>
	/// Packs one slot of the local history into eight flags: 0 left, 1 right, 2 up, 3 down, 4 A, 5
	/// B, 6 C, 7 pause. The receiver reads flag j with mask 0x80 &gt;&gt; j, so BitsToBytes has to
	/// place flag 0 in the top bit.
	/// </summary>
	byte CreateSendData(int i) {
		bool[] bitStr = new bool[1 * 8];
		if (lobbyHost) {
			if (data[i].mv < 0) {
				bitStr[0] = true;
			}

			if (data[i].mv > 0) {
				bitStr[1] = true;
			}

			if (data[i].mz > 0) {
				bitStr[2] = true;
			} else if (data[i].mz < 0) {
				bitStr[3] = true;
			}
			bitStr[4] = data[i].inputA;
			bitStr[5] = data[i].inputB;
			bitStr[6] = data[i].inputC;
			bitStr[7] = data[i].inputPause;
			// Combined moves are sent as their button chords: EL as A+C, SV as B+C, HB as A+B+C.
			// The receiver rebuilds them from the chords, so A and C pressed separately also
			// arrive as EL, and HB arrives with EL and SV set too.
			if (data[i].inputEL) {
				bitStr[4] = true;
				bitStr[6] = true;
			}
			if (data[i].inputSV) {
				bitStr[5] = true;
				bitStr[6] = true;
			}
			if (data[i].inputHB) {
				bitStr[4] = true;
				bitStr[5] = true;
				bitStr[6] = true;
			}
		} else {
			if (data2[i].mv < 0) {
				bitStr[0] = true;
			}

			if (data2[i].mv > 0) {
				bitStr[1] = true;
			}

			if (data2[i].mz > 0) {
				bitStr[2] = true;
			} else if (data2[i].mz < 0) {
				bitStr[3] = true;
			}
			bitStr[4] = data2[i].inputA;
			bitStr[5] = data2[i].inputB;
			bitStr[6] = data2[i].inputC;
			bitStr[7] = data2[i].inputPause;
			if (data2[i].inputEL) {
				bitStr[4] = true;
				bitStr[6] = true;
			}
			if (data2[i].inputSV) {
				bitStr[5] = true;
				bitStr[6] = true;
			}
			if (data2[i].inputHB) {
				bitStr[4] = true;
				bitStr[5] = true;
				bitStr[6] = true;
			}

		}

		byte convert = bitStr.BitsToBytes().First();
		return convert;
	}

	/// <summary>
	/// Same packing for an explicit entry, except that flag 7 carries inputHB instead of
	/// inputPause, and the receiver stores flag 7 as inputPause. The parameter hides the data field
	/// inside this method.
	/// </summary>
	byte CreateSendData(InputData data) {
		//byte型に変えた
		bool[] bitStr = new bool[1 * 8];
		if (data.mv < 0) {
			bitStr[0] = true;
		}

		if (data.mv > 0) {
			bitStr[1] = true;
		}

		if (data.mz > 0) {
			bitStr[2] = true;
		} else if (data.mz < 0) {
			bitStr[3] = true;
		}
		bitStr[4] = data.inputA;
		bitStr[5] = data.inputB;
		bitStr[6] = data.inputC;
		bitStr[7] = data.inputHB;
		if (data.inputEL) {
			bitStr[4] = true;
			bitStr[6] = true;
		}
		if (data.inputSV) {
			bitStr[5] = true;
			bitStr[6] = true;
		}
		if (data.inputHB) {
			bitStr[4] = true;
			bitStr[5] = true;
			bitStr[6] = true;
		}



		byte convert = bitStr.BitsToBytes().First();

		return convert;
	}

//キャラクターの位置情報を入れる
	public void SetPlayerData(Base00Player.pos pos, bool is2P_f) {
		// Stores a position into pdata, in the 1P fields unless is2P_f is set.
		if (is2P_f == false) {
			pdata.player1Pos_X = pos.x;
			pdata.player1Pos_Y = pos.y;

			pdata.player1Pos_Z = pos.z;
		} else {
			pdata.player2Pos_X = pos.x;
			pdata.player2Pos_Y = pos.y;

			pdata.player2Pos_Z = pos.z;
		}
	}

  //受信データの前半と確認用の後半が一致しているかをチェック
	bool CheckRecvData(byte[] buff) {
		// For a 48-byte packet this compares bytes 0 to 19 with 24 to 43, the input pairs only.
		// The timestamp bytes and their copy are not compared.
		for (int i = 0; i < ((buff.Length / 2) - 4); i++) {
			if (buff[i] != buff[i + (buff.Length / 2)]) {
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Decodes all ten slots into the peer's history. Example: byte 0x8A tests true for masks 0x80,
	/// 0x08 and 0x02, which are flags 0, 4 and 6. That gives mv -1 with A and C, and so inputEL.
	/// </summary>
	void ConvertRecvData(byte[] buff) {
		bool[] tempBit = new bool[1 * 8];
		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 8; j++) {
				if ((buff[i * 2] & (byte)(0x80 >> j)) != 0) {
					tempBit[j] = true;
				} else {
					tempBit[j] = false;
				}
			}

			SetPlayerData(lobbyHost, i, tempBit, buff[i * 2 + 1]);


		}
		// Any packet that gets this far counts as a sign of life and resets the disconnect timer.
		disConnectTime = 0;
	}
//相手プレイヤーの入力情報を格納
	void SetPlayerData(bool isHost, int i, bool[] inputButton, byte frameCount) {
		// Writes into the peer's array, data2 on the host and data on the client, chosen by the
		// lobbyHost field. Left wins over right and up over down when both flags are set, giving
		// mv and mz of -1, 0 or 1.
		if (lobbyHost) {
			if (inputButton[0] == true) {
				data2[i].mv = -1;
			} else if (inputButton[1] == true) {
				data2[i].mv = 1;
			} else {
				data2[i].mv = 0;
			}

			if (inputButton[2] == true) {
				data2[i].mz = 1;
			} else if (inputButton[3] == true) {
				data2[i].mz = -1;
			} else {
				data2[i].mz = 0;
			}
			data2[i].inputA = inputButton[4];
			data2[i].inputB = inputButton[5];
			data2[i].inputC = inputButton[6];
			data2[i].inputPause = inputButton[7];
			//AとCが押されているか？（エレメント）
			if (data2[i].inputA && data2[i].inputC) {
				data2[i].inputEL = true;
			} else {
				data2[i].inputEL = false;
			}
			//BとCが押されているか？（シューバルツ）
			if (data2[i].inputB && data2[i].inputC) {
				data2[i].inputSV = true;
			} else {
				data2[i].inputSV = false;
			}
			//A＋B＋Cが押されているかどうか？（エクストラ）
			if (data2[i].inputA && data2[i].inputB && data2[i].inputC) {
				data2[i].inputHB = true;
			} else {
				data2[i].inputHB = false;
			}
			data2[i].frameCount = frameCount;
		} else {
			if (inputButton[0] == true) {
				data[i].mv = -1;
			} else if (inputButton[1] == true) {
				data[i].mv = 1;
			} else {
				data[i].mv = 0;
			}

			if (inputButton[2] == true) {
				data[i].mz = 1;
			} else if (inputButton[3] == true) {
				data[i].mz = -1;
			} else {
				data[i].mz = 0;
			}
			data[i].inputA = inputButton[4];
			data[i].inputB = inputButton[5];
			data[i].inputC = inputButton[6];
			data[i].inputPause = inputButton[7];
			if (data[i].inputA && data[i].inputC) {
				data[i].inputEL = true;
			} else {
				data[i].inputEL = false;
			}
			if (data[i].inputB && data[i].inputC) {
				data[i].inputSV = true;
			} else {
				data[i].inputSV = false;
			}
			if (data[i].inputA && data[i].inputB && data[i].inputC) {
				data[i].inputHB = true;
			} else {
				data[i].inputHB = false;
			}
			data[i].frameCount = frameCount;
		}
	}

	/// <summary>
	/// Each float is read at its field's marshalled offset plus 2, so the buffer holds a two-byte
	/// prefix before the six floats and needs at least 26 bytes.
	/// </summary>
	void ConvertPlayerData(byte[] buff) {
		pdata.player1Pos_X = System.BitConverter.ToSingle(buff, Marshal.OffsetOf(typeof(PlayerData), "player1Pos_X").ToInt32() + 2);
		pdata.player1Pos_Y = System.BitConverter.ToSingle(buff, Marshal.OffsetOf(typeof(PlayerData), "player1Pos_Y").ToInt32() + 2);
		pdata.player1Pos_Z = System.BitConverter.ToSingle(buff, Marshal.OffsetOf(typeof(PlayerData), "player1Pos_Z").ToInt32() + 2);
		pdata.player2Pos_X = System.BitConverter.ToSingle(buff, Marshal.OffsetOf(typeof(PlayerData), "player2Pos_X").ToInt32() + 2);
		pdata.player2Pos_Y = System.BitConverter.ToSingle(buff, Marshal.OffsetOf(typeof(PlayerData), "player2Pos_Y").ToInt32() + 2);
		pdata.player2Pos_Z = System.BitConverter.ToSingle(buff, Marshal.OffsetOf(typeof(PlayerData), "player2Pos_Z").ToInt32() + 2);
		Base00Player.pos tempImpPos = new Base00Player.pos();
		tempImpPos.x = pdata.player1Pos_X;
		tempImpPos.y = pdata.player1Pos_Y;
		tempImpPos.z = pdata.player1Pos_Z;
	}

	/// <summary>
	/// Log methods forward to the LogWriter taken in Awake.
	/// </summary>
	public void LogWrite(string log) {
		logWriter.WriteLog(log);
	}
	public void InputLogWrite(string log) {
		logWriter.WriteInputLog(log);
	}
	public void StackLog(string log)
	{
		logWriter.CreateLog(log);
	}

	/// <summary>
	/// 読み込みが完了されたらスタート
	/// </summary>
	void waitLoadComplete() {
		// Reads fade notices on channel 0. A "FadeComplete" from the peer sets the peer's flag,
		// and a packet under 2 bytes stops the loop for this frame.
		uint tempMsgSize;
		while (SteamNetworking.IsP2PPacketAvailable(out tempMsgSize, 0)) {
			//バッファの大きさでの buffのサイズを設定
			byte[] packet = new byte[tempMsgSize];
			//ここで受け取り
			uint bytesRead = 0;
			//ちゃんと受け取り
			if (SteamNetworking.ReadP2PPacket(packet, tempMsgSize, out bytesRead, out receiverSteamID, 0)) {
				if (bytesRead < 2) {
					break;
				}
				//ロード完了のメッセージか
				if (CheckP2PString(packet, bytesRead, "FadeComplete")) {
					if (lobbyHost) {
						isClientCompleteFade = true;
					} else {
						isHostCompleteFade = true;
					}
				}

			}
		}
		//ロードが終了していたらゲーム開始
		if (isHostCompleteFade && isClientCompleteFade) {
			//タイムスタンプがオーバーしたら初期化
			if (timeStamp > 10) {
				// Counters above 10 restart at 0 so each scene begins near zero. CheckOlderData
				// accepts the new stamps either as within 5 above its reference or as more than 5
				// below it.
				timeStamp = 0;
			}
			if (recvtimeStamp > 10) {
				recvtimeStamp = 0;
			}
			// Stale channel-0 strings are dropped and fresh zeroed arrays are allocated before
			// play, so the first packet carries no input from the previous scene.
			ClearP2P_Packet();
			ClearSendData();

			// Both peers call GetSeed here once, so Unity's generator gets the same seed on each
			// side.
			UnityEngine.Random.InitState(GetSeed());
			//入力初期設定
			SingletonMonoBehaviour<InputReceiver>.Instance.SetNetwork(lobbyHost);
			// GAME_SESSION is set directly, and the managers then rebuild their object lists for
			// the new scene.
			state = EConnectionState.GAME_SESSION;

			mng = GameObject.Find("Stage").GetComponent<StageMng>();
			playerMng.SearchPlayerList();
			enemyMng.SearchEnemyList();
			gimmickMng.SearchGimmickList();
			//新しくシーンを読み込んだ瞬間サーチしました

			//時間をリセットして通信が切れないようにする処理
			disConnectTime = 0;
			logWriter.CreateLog(Application.loadedLevelName);
		} else {
			if (blt == null) {
				blt = GameObject.Find("RefereeObject").GetComponent<RefereeObj>();
			}
			// Once this side's fade is done it waits on the peer: the disconnect timer runs, and
			// more than 20 frames without an accepted send trigger SendRevival, which in WAIT also
			// repeats "FadeComplete".
			if (lobbyHost) {
				if (isHostCompleteFade) {
					//タイムアウトしたら切断
					disConnectTime += Time.deltaTime;
					nextSendInterval++;
					if (nextSendInterval > 20) {
						Debug.Log("PARSON_LOST_PACKET?");
						SendRevival();
					}
				}
			} else {
				if (isClientCompleteFade) {
					//タイムアウトしたら切断
					disConnectTime += Time.deltaTime;
					nextSendInterval++;
					if (nextSendInterval > 20) {
						Debug.Log("PARSON_LOST_PACKET?");
						SendRevival();
					}
				}
			}
		}
		//ネットワークが切れたか？
		if (SteamNetworking.GetP2PSessionState(receiverSteamID, out connectstate)) {
			// These checks run only while Steam reports a session with receiverSteamID. A missing
			// remote address or a timeout error closes the session fully, and a wait longer than
			// disConnectLimit closes it in sync mode.
			if (connectstate.m_nRemoteIP == 0 && connectstate.m_nRemotePort == 0) {
				CloseSession();
			}
			if (connectstate.m_eP2PSessionError == (byte)EP2PSessionError.k_EP2PSessionErrorTimeout) {
				CloseSession();
			}

			//タイムアウトしたら切断
			if (disConnectTime > disConnectLimit) {
				CloseSession(false,true);
			}

		}
	}
	/// <summary>
	/// One polling round of the character confirmation. Channel 0 carries the peer's "OK" or "NO",
	/// channel 1 its character type, and channel 2 its confirmation type.
	/// </summary>
	void confirmCharactor() {
		uint tempMsgSize;
		while (SteamNetworking.IsP2PPacketAvailable(out tempMsgSize, 0)) {
			//バッファの大きさでの buffのサイズを設定
			byte[] packet = new byte[tempMsgSize];
			//ここで受け取り
			uint bytesRead = 0;
			//ちゃんと受け取り
			if (SteamNetworking.ReadP2PPacket(packet, tempMsgSize, out bytesRead, out receiverSteamID, 0)) {
				// A peer's "OK" starts GAME_SESSION at once without waiting for myCharaConfirm.
				// "NO" triggers a resend of this side's type.
				if (CheckP2PString(packet, tempMsgSize, "OK")) {
					partnerCharaConfirm = true;
					state = EConnectionState.GAME_SESSION;
				} else if (CheckP2PString(packet, tempMsgSize, "NO")) {
					SendPlayerType();
				}
			}
		}
		while (SteamNetworking.IsP2PPacketAvailable(out tempMsgSize, 1)) {
			//バッファの大きさでの buffのサイズを設定
			byte[] packet = new byte[tempMsgSize];
			//ここで受け取り
			uint bytesRead = 0;
			//ちゃんと受け取り
			if (SteamNetworking.ReadP2PPacket(packet, tempMsgSize, out bytesRead, out receiverSteamID, 1)) {
				if (tempMsgSize != 4) {
					return;
				}
				// After storing the peer's type, this side answers with SendPlayerType(true) on
				// channel 2, which the peer checks with CheckCharType.
				if (SetCharType(packet, tempMsgSize)) {
					//確認して
					SendPlayerType(true);

				}
			}
		}
		while (SteamNetworking.IsP2PPacketAvailable(out tempMsgSize, 2)) {
			//バッファの大きさでの buffのサイズを設定
			byte[] packet = new byte[tempMsgSize];
			//ここで受け取り
			uint bytesRead = 0;
			//ちゃんと受け取り
			if (SteamNetworking.ReadP2PPacket(packet, tempMsgSize, out bytesRead, out receiverSteamID, 2)) {
				if (tempMsgSize != 4) {
					return;
				}
				// A matching confirmation sets this side's flag and answers "OK"; a mismatch
				// answers "NO".
				if (CheckCharType(packet, tempMsgSize)) {
					myCharaConfirm = true;
					//送ってきたら返事
					SendP2PString("OK");
				} else {
					SendP2PString("NO");
				}

			}
		}
		if (myCharaConfirm && partnerCharaConfirm) {
			state = EConnectionState.GAME_SESSION;
		}
		// nextSendInterval is not reset here, so once it passes 20 the type is resent every round
		// until the byte wraps or an input send resets it.
		nextSendInterval++;
		if (nextSendInterval > 20) {
			SendPlayerType();
		}
	}
	/// <summary>
	/// Allocates fresh zeroed arrays: two ten-slot histories and the 48-byte packet buffer. Any
	/// reference held elsewhere to the old arrays keeps their old contents.
	/// </summary>
	void ClearSendData() {
		if (data != null) {
			data.Initialize();
		}
		data = new InputData[10];
		if (data2 != null) {
			data2.Initialize();
		}
		data2 = new InputData[10];
		if (sendData != null) {
			sendData.Initialize();
		}
		sendData = new byte[48];
	}

	public void ChangedScene() {
		if (state == EConnectionState.WAIT) {
			if (blt.updateTime_f) {
			}
		}
	}

	/// <summary>
	/// Forwards straight to gimmickMng, which is fetched on the first WAIT entry.
	/// </summary>
	public void AddGimmick(GameObject gimmick) {
		gimmickMng.AddGimmick(gimmick);
	}

	/// <summary>
	/// Items wait in the list until the next simulated frame in UpdateGameSession, which passes
	/// them to itemMng before any manager updates.
	/// </summary>
	public void AddItem(Base02Item item) {
		if (list == null)
		{
			list = new List<Base02Item>();
		}

		list.Add(item);
	}
	#endregion

}
