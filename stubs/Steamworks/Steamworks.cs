// Stand-in for Steamworks.NET (the C# wrapper of the Steam client): the types and calls the game makes.
// Stats and achievements are kept here. Lobbies and P2P packets live in this process only (no other player
// is found); call results and callbacks are delivered by RunCallbacks, which the engine's player loop calls
// once a frame.
using System;
using System.Collections.Generic;

namespace Steamworks
{
	public struct CSteamID
	{
		public ulong m_SteamID;

		public CSteamID(ulong ulSteamID) { m_SteamID = ulSteamID; }

		public static bool operator ==(CSteamID x, CSteamID y) { return x.m_SteamID == y.m_SteamID; }
		public static bool operator !=(CSteamID x, CSteamID y) { return !(x == y); }
		public override bool Equals(object o) { return o is CSteamID && this == (CSteamID)o; }
		public override int GetHashCode() { return m_SteamID.GetHashCode(); }
		public override string ToString() { return m_SteamID.ToString(); }
	}

	public struct SteamAPICall_t
	{
		public ulong m_SteamAPICall;

		public SteamAPICall_t(ulong value) { m_SteamAPICall = value; }
	}

	public enum EP2PSend { k_EP2PSendUnreliable, k_EP2PSendUnreliableNoDelay, k_EP2PSendReliable, k_EP2PSendReliableWithBuffering }
	public enum EP2PSessionError { k_EP2PSessionErrorNone, k_EP2PSessionErrorNotRunningApp, k_EP2PSessionErrorNoRightsToApp, k_EP2PSessionErrorDestinationNotLoggedIn, k_EP2PSessionErrorTimeout }
	public enum ELobbyComparison { k_ELobbyComparisonEqualToOrLessThan = -2, k_ELobbyComparisonLessThan, k_ELobbyComparisonEqual, k_ELobbyComparisonGreaterThan, k_ELobbyComparisonEqualToOrGreaterThan, k_ELobbyComparisonNotEqual }
	public enum ELobbyType { k_ELobbyTypePrivate, k_ELobbyTypeFriendsOnly, k_ELobbyTypePublic, k_ELobbyTypeInvisible }
	public enum ESteamAPICallFailure { k_ESteamAPICallFailureNone = -1, k_ESteamAPICallFailureSteamGone, k_ESteamAPICallFailureNetworkFailure, k_ESteamAPICallFailureInvalidHandle, k_ESteamAPICallFailureMismatchedCallback }
	public enum EChatRoomEnterResponse { k_EChatRoomEnterResponseSuccess = 1, k_EChatRoomEnterResponseDoesntExist, k_EChatRoomEnterResponseNotAllowed, k_EChatRoomEnterResponseFull, k_EChatRoomEnterResponseError }
	public enum EChatMemberStateChange { k_EChatMemberStateChangeEntered = 1, k_EChatMemberStateChangeLeft = 2, k_EChatMemberStateChangeDisconnected = 4 }

	public struct P2PSessionRequest_t { public CSteamID m_steamIDRemote; }
	public struct LobbyChatUpdate_t { public ulong m_ulSteamIDLobby, m_ulSteamIDUserChanged, m_ulSteamIDMakingChange; public uint m_rgfChatMemberStateChange; }
	public struct P2PSessionState_t { public byte m_bConnectionActive, m_bConnecting, m_eP2PSessionError, m_bUsingRelay; public uint m_nRemoteIP; public ushort m_nRemotePort; }
	public struct LobbyMatchList_t { public uint m_nLobbiesMatching; }
	public struct LobbyEnter_t { public ulong m_ulSteamIDLobby; public uint m_rgfChatPermissions; public bool m_bLocked; public uint m_EChatRoomEnterResponse; }
	public struct LobbyCreated_t { public int m_eResult; public ulong m_ulSteamIDLobby; }
	public struct SteamServersConnected_t { }
	public struct GameOverlayActivated_t { public byte m_bActive; }

	public class CallResult<T>
	{
		public delegate void APIDispatchDelegate(T param, bool bIOFailure);

		APIDispatchDelegate func;

		public SteamAPICall_t Handle { get; private set; }

		public static CallResult<T> Create(APIDispatchDelegate func = null) { return new CallResult<T> { func = func }; }

		public void Set(SteamAPICall_t hAPICall, APIDispatchDelegate func = null)
		{
			if (func != null) this.func = func;
			Handle = hAPICall;
			SteamClient.Await(hAPICall, this);
		}

		internal void Deliver(object result) { if (func != null) func((T)result, false); }
	}

	public class Callback<T>
	{
		public delegate void DispatchDelegate(T param);

		internal DispatchDelegate func;

		internal void Invoke(object param) { func((T)param); }

		public static Callback<T> Create(DispatchDelegate func)
		{
			Callback<T> cb = new Callback<T> { func = func };
			SteamClient.Listen(cb);
			return cb;
		}
	}

	// The client's state: this player's id, its stats, lobbies and packets, and the results waiting for
	// the next run of callbacks.
	public static class SteamClient
	{
		internal static readonly CSteamID Me = new CSteamID(76561197960265728UL + (ulong)Environment.ProcessId);
		internal static readonly Dictionary<string, int> stats = new Dictionary<string, int>();
		internal static readonly HashSet<string> achievements = new HashSet<string>();
		static readonly List<KeyValuePair<object, object>> due = new List<KeyValuePair<object, object>>();
		static readonly Dictionary<ulong, object> results = new Dictionary<ulong, object>();
		static readonly List<object> listeners = new List<object>();
		static ulong nextCall = 1;

		internal static SteamAPICall_t Call(object result)
		{
			SteamAPICall_t h = new SteamAPICall_t(nextCall++);
			results[h.m_SteamAPICall] = result;
			return h;
		}

		internal static void Await<T>(SteamAPICall_t h, CallResult<T> cr)
		{
			object r;
			if (results.TryGetValue(h.m_SteamAPICall, out r)) { results.Remove(h.m_SteamAPICall); due.Add(new KeyValuePair<object, object>(cr, r)); }
		}

		internal static void Listen(object cb) { listeners.Add(cb); }

		internal static void Post<T>(T param)
		{
			foreach (object l in listeners.ToArray())
			{
				Callback<T> cb = l as Callback<T>;
				if (cb != null) due.Add(new KeyValuePair<object, object>(cb, param));
			}
		}

		/// <summary>Delivers the call results and callbacks that are due (once a frame).</summary>
		public static void RunCallbacks()
		{
			KeyValuePair<object, object>[] now = due.ToArray();
			due.Clear();
			foreach (KeyValuePair<object, object> d in now)
			{
				d.Key.GetType().GetMethod(d.Key.GetType().GetGenericTypeDefinition() == typeof(Callback<>) ? "Invoke" : "Deliver",
					System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(d.Key, new[] { d.Value });
			}
		}
	}

	public static class SteamFriends
	{
		public static string GetPersonaName() { return Environment.UserName; }
		public static string GetFriendPersonaName(CSteamID steamIDFriend) { return "Player " + steamIDFriend.m_SteamID % 10000; }
	}

	public static class SteamUtils
	{
		public static ESteamAPICallFailure GetAPICallFailureReason(SteamAPICall_t hSteamAPICall) { return ESteamAPICallFailure.k_ESteamAPICallFailureNone; }
	}

	public static class SteamUserStats
	{
		public static bool SetStat(string pchName, int nData) { SteamClient.stats[pchName] = nData; return true; }
		public static bool GetStat(string pchName, out int pData) { return SteamClient.stats.TryGetValue(pchName, out pData) || true; }
		public static bool StoreStats() { return true; }
		public static bool GetAchievement(string pchName, out bool pbAchieved) { pbAchieved = SteamClient.achievements.Contains(pchName); return true; }
		public static bool SetAchievement(string pchName) { SteamClient.achievements.Add(pchName); return true; }
		public static bool ClearAchievement(string pchName) { SteamClient.achievements.Remove(pchName); return true; }
		public static bool ResetAllStats(bool bAchievementsToo)
		{
			SteamClient.stats.Clear();
			if (bAchievementsToo) SteamClient.achievements.Clear();
			return true;
		}
	}

	public static class SteamMatchmaking
	{
		class Lobby { public CSteamID id, owner; public int limit; public List<CSteamID> members = new List<CSteamID>(); public Dictionary<string, string> data = new Dictionary<string, string>(); }

		static readonly Dictionary<ulong, Lobby> lobbies = new Dictionary<ulong, Lobby>();
		static readonly List<CSteamID> found = new List<CSteamID>();
		static readonly Dictionary<string, string> filters = new Dictionary<string, string>();
		static ulong nextLobby = 109775240917860000UL;

		public static void AddRequestLobbyListStringFilter(string pchKeyToMatch, string pchValueToMatch, ELobbyComparison eComparisonType) { filters[pchKeyToMatch] = pchValueToMatch; }

		public static SteamAPICall_t RequestLobbyList()
		{
			found.Clear();
			foreach (Lobby l in lobbies.Values)
			{
				bool ok = true;
				foreach (KeyValuePair<string, string> f in filters)
				{
					string v;
					ok &= l.data.TryGetValue(f.Key, out v) && v == f.Value;
				}
				if (ok && !l.members.Contains(SteamClient.Me)) found.Add(l.id);
			}
			filters.Clear();
			return SteamClient.Call(new LobbyMatchList_t { m_nLobbiesMatching = (uint)found.Count });
		}

		public static CSteamID GetLobbyByIndex(int iLobby) { return iLobby < found.Count ? found[iLobby] : new CSteamID(0); }

		public static SteamAPICall_t CreateLobby(ELobbyType eLobbyType, int cMaxMembers)
		{
			Lobby l = new Lobby { id = new CSteamID(nextLobby++), owner = SteamClient.Me, limit = cMaxMembers };
			l.members.Add(SteamClient.Me);
			lobbies[l.id.m_SteamID] = l;
			return SteamClient.Call(new LobbyCreated_t { m_eResult = 1, m_ulSteamIDLobby = l.id.m_SteamID });
		}

		public static SteamAPICall_t JoinLobby(CSteamID steamIDLobby)
		{
			Lobby l;
			uint response = (uint)EChatRoomEnterResponse.k_EChatRoomEnterResponseDoesntExist;
			if (lobbies.TryGetValue(steamIDLobby.m_SteamID, out l))
			{
				if (l.members.Count >= l.limit) response = (uint)EChatRoomEnterResponse.k_EChatRoomEnterResponseFull;
				else { l.members.Add(SteamClient.Me); response = (uint)EChatRoomEnterResponse.k_EChatRoomEnterResponseSuccess; }
			}
			return SteamClient.Call(new LobbyEnter_t { m_ulSteamIDLobby = steamIDLobby.m_SteamID, m_EChatRoomEnterResponse = response });
		}

		public static void LeaveLobby(CSteamID steamIDLobby)
		{
			Lobby l;
			if (!lobbies.TryGetValue(steamIDLobby.m_SteamID, out l)) return;
			l.members.Remove(SteamClient.Me);
			if (l.members.Count == 0) lobbies.Remove(steamIDLobby.m_SteamID);
		}

		public static bool SetLobbyData(CSteamID steamIDLobby, string pchKey, string pchValue)
		{
			Lobby l;
			if (!lobbies.TryGetValue(steamIDLobby.m_SteamID, out l) || l.owner != SteamClient.Me) return false;
			l.data[pchKey] = pchValue;
			return true;
		}

		public static int GetNumLobbyMembers(CSteamID steamIDLobby) { Lobby l; return lobbies.TryGetValue(steamIDLobby.m_SteamID, out l) ? l.members.Count : 0; }

		public static int GetLobbyMemberLimit(CSteamID steamIDLobby) { Lobby l; return lobbies.TryGetValue(steamIDLobby.m_SteamID, out l) ? l.limit : 0; }

		public static CSteamID GetLobbyMemberByIndex(CSteamID steamIDLobby, int iMember)
		{
			Lobby l;
			return lobbies.TryGetValue(steamIDLobby.m_SteamID, out l) && iMember < l.members.Count ? l.members[iMember] : new CSteamID(0);
		}

		public static CSteamID GetLobbyOwner(CSteamID steamIDLobby) { Lobby l; return lobbies.TryGetValue(steamIDLobby.m_SteamID, out l) ? l.owner : new CSteamID(0); }
	}

	public static class SteamNetworking
	{
		static readonly Dictionary<int, Queue<KeyValuePair<CSteamID, byte[]>>> inbox = new Dictionary<int, Queue<KeyValuePair<CSteamID, byte[]>>>();
		static readonly HashSet<ulong> sessions = new HashSet<ulong>();

		static Queue<KeyValuePair<CSteamID, byte[]>> Box(int channel)
		{
			Queue<KeyValuePair<CSteamID, byte[]>> q;
			if (!inbox.TryGetValue(channel, out q)) inbox[channel] = q = new Queue<KeyValuePair<CSteamID, byte[]>>();
			return q;
		}

		public static bool SendP2PPacket(CSteamID steamIDRemote, byte[] pubData, uint cubData, EP2PSend eP2PSendType, int nChannel = 0)
		{
			if (steamIDRemote != SteamClient.Me) return false;
			byte[] copy = new byte[cubData];
			Array.Copy(pubData, copy, cubData);
			Box(nChannel).Enqueue(new KeyValuePair<CSteamID, byte[]>(SteamClient.Me, copy));
			return true;
		}

		public static bool IsP2PPacketAvailable(out uint pcubMsgSize, int nChannel = 0)
		{
			Queue<KeyValuePair<CSteamID, byte[]>> q = Box(nChannel);
			pcubMsgSize = q.Count > 0 ? (uint)q.Peek().Value.Length : 0;
			return q.Count > 0;
		}

		public static bool ReadP2PPacket(byte[] pubDest, uint cubDest, out uint pcubMsgSize, out CSteamID psteamIDRemote, int nChannel = 0)
		{
			Queue<KeyValuePair<CSteamID, byte[]>> q = Box(nChannel);
			pcubMsgSize = 0;
			psteamIDRemote = new CSteamID(0);
			if (q.Count == 0) return false;
			KeyValuePair<CSteamID, byte[]> p = q.Dequeue();
			pcubMsgSize = (uint)Math.Min(p.Value.Length, (int)cubDest);
			Array.Copy(p.Value, pubDest, pcubMsgSize);
			psteamIDRemote = p.Key;
			return true;
		}

		public static bool AcceptP2PSessionWithUser(CSteamID steamIDRemote) { sessions.Add(steamIDRemote.m_SteamID); return true; }

		public static bool CloseP2PSessionWithUser(CSteamID steamIDRemote) { return sessions.Remove(steamIDRemote.m_SteamID); }

		public static bool GetP2PSessionState(CSteamID steamIDRemote, out P2PSessionState_t pConnectionState)
		{
			pConnectionState = new P2PSessionState_t();
			if (!sessions.Contains(steamIDRemote.m_SteamID)) return false;
			pConnectionState.m_bConnectionActive = 1;
			pConnectionState.m_nRemoteIP = 0x7F000001;
			pConnectionState.m_nRemotePort = 1;
			return true;
		}
	}
}
