// Stand-in for Steamworks.NET (the C# wrapper of the Steam client): the types and calls the game makes.
// Stats and achievements are kept here in memory. Lobbies and P2P packets work between game processes on
// this machine: the folder $STEAM_LOOPBACK_DIR (default: steam-loopback in the temp folder) holds a file
// per running client ("<id>.client": its UDP port on 127.0.0.1) and a file per lobby ("<id>.lobby"), and
// packets go as UDP datagrams over loopback only. Call results and callbacks are delivered by RunCallbacks,
// which the engine's player loop calls once a frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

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

		public static Callback<T> Create(DispatchDelegate func)
		{
			Callback<T> cb = new Callback<T> { func = func };
			SteamClient.Listen(cb);
			return cb;
		}
	}

	// The client's state: this player's id, its stats, its loopback port, and the results and callbacks
	// waiting for the next run of callbacks.
	public static class SteamClient
	{
		const ulong kIdBase = 76561197960265728UL;
		// an id is made from the process id, so a client file tells whether its process still runs
		internal static readonly CSteamID Me = new CSteamID(kIdBase + (ulong)Environment.ProcessId);
		internal static readonly string Dir = Environment.GetEnvironmentVariable("STEAM_LOOPBACK_DIR") ?? Path.Combine(Path.GetTempPath(), "steam-loopback");
		internal static readonly Dictionary<string, int> stats = new Dictionary<string, int>();
		internal static readonly HashSet<string> achievements = new HashSet<string>();
		internal static Socket udp;
		static readonly List<Action> due = new List<Action>();
		static readonly Dictionary<ulong, object> results = new Dictionary<ulong, object>();
		static readonly List<WeakReference> listeners = new List<WeakReference>();
		static ulong nextCall = 1;

		static string ClientFile(ulong id) { return Path.Combine(Dir, id + ".client"); }

		// Opens this client's port on 127.0.0.1 and puts its file in the folder (at the first lobby or packet
		// call); at exit it leaves its lobbies and takes the file away.
		internal static Socket Start()
		{
			if (udp != null) return udp;
			Directory.CreateDirectory(Dir);
			udp = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			udp.Bind(new IPEndPoint(IPAddress.Loopback, 0));
			string f = ClientFile(Me.m_SteamID);
			File.WriteAllText(f + ".tmp", ((IPEndPoint)udp.LocalEndPoint).Port.ToString());
			File.Move(f + ".tmp", f, true);
			AppDomain.CurrentDomain.ProcessExit += (s, e) =>
			{
				foreach (ulong l in new List<ulong>(SteamMatchmaking.joined.Keys)) SteamMatchmaking.LeaveLobby(new CSteamID(l));
				File.Delete(f);
			};
			return udp;
		}

		/// <summary>The loopback port of a running client; 0 when its file is gone or its process has ended.</summary>
		internal static int PortOf(ulong id)
		{
			try
			{
				Process.GetProcessById((int)(id - kIdBase)).Dispose();
				return int.Parse(File.ReadAllText(ClientFile(id)));
			}
			catch (Exception) { return 0; }
		}

		internal static SteamAPICall_t Call(object result)
		{
			SteamAPICall_t h = new SteamAPICall_t(nextCall++);
			results[h.m_SteamAPICall] = result;
			return h;
		}

		internal static void Await<T>(SteamAPICall_t h, CallResult<T> cr)
		{
			object r;
			if (results.TryGetValue(h.m_SteamAPICall, out r)) { results.Remove(h.m_SteamAPICall); due.Add(delegate { cr.Deliver(r); }); }
		}

		// as in Steamworks.NET, a callback that the game no longer holds stops being called
		internal static void Listen(object cb) { listeners.Add(new WeakReference(cb)); }

		internal static void Post<T>(T param)
		{
			listeners.RemoveAll(w => !w.IsAlive);
			foreach (WeakReference w in listeners)
			{
				Callback<T> cb = w.Target as Callback<T>;
				if (cb != null) due.Add(delegate { cb.func(param); });
			}
		}

		/// <summary>Takes in the packets and lobby changes, then delivers the call results and callbacks that are
		/// due (once a frame).</summary>
		public static void RunCallbacks()
		{
			if (udp != null)
			{
				SteamNetworking.Drain();
				SteamMatchmaking.Poll();
			}
			ulong[] asking = new ulong[SteamNetworking.asked.Count];
			SteamNetworking.asked.CopyTo(asking);
			Action[] now = due.ToArray();
			due.Clear();
			foreach (Action d in now) d();
			// a session request left unanswered drops the packets held from that peer (its next packet asks again)
			foreach (ulong id in asking)
			{
				if (SteamNetworking.asked.Remove(id)) SteamNetworking.Drop(id);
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
		// A lobby as its file keeps it: "owner limit", the members, then a "key<TAB>value" line per datum.
		class Lobby { public ulong owner; public int limit; public List<ulong> members = new List<ulong>(); public Dictionary<string, string> data = new Dictionary<string, string>(); }

		// the lobbies this client is in, with the members seen at the last run of callbacks
		internal static readonly Dictionary<ulong, List<ulong>> joined = new Dictionary<ulong, List<ulong>>();
		static readonly List<CSteamID> found = new List<CSteamID>();
		static readonly Dictionary<string, string> filters = new Dictionary<string, string>();
		static ulong nextLobby;

		/// <summary>Reads a lobby's file under an exclusive lock and, when edit says it changed the lobby, writes it
		/// back. Members whose process has ended are left out (the first member left owns a lobby whose owner
		/// went), and a lobby without members is removed. Null when there is no such lobby.</summary>
		static Lobby Open(ulong id, Func<Lobby, bool> edit = null, FileMode mode = FileMode.Open)
		{
			string path = Path.Combine(SteamClient.Dir, id + ".lobby");
			FileStream fs = null;
			SteamClient.Start();
			while (fs == null)
			{
				try { fs = new FileStream(path, mode, FileAccess.ReadWrite, FileShare.None); }
				catch (FileNotFoundException) { return null; }
				catch (IOException) { Thread.Sleep(1); }
			}
			using (fs)
			{
				byte[] b = new byte[fs.Length];
				fs.ReadExactly(b);
				if (b.Length == 0 && mode == FileMode.Open) return null;
				Lobby l = new Lobby();
				string[] lines = Encoding.UTF8.GetString(b).Split('\n');
				if (b.Length > 0)
				{
					string[] head = lines[0].Split(' ');
					l.owner = ulong.Parse(head[0]);
					l.limit = int.Parse(head[1]);
					foreach (string m in lines[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
					{
						ulong member = ulong.Parse(m);
						if (SteamClient.PortOf(member) != 0) l.members.Add(member);
					}
					for (int i = 2; i < lines.Length - 1; i++)
					{
						string[] kv = lines[i].Split('\t');
						l.data[kv[0]] = kv[1];
					}
				}
				bool changed = edit != null && edit(l);
				if (l.members.Count > 0 && !l.members.Contains(l.owner)) l.owner = l.members[0];
				if (l.members.Count == 0)
				{
					fs.SetLength(0);
					File.Delete(path);
					return null;
				}
				if (changed)
				{
					StringBuilder t = new StringBuilder(l.owner + " " + l.limit + "\n" + string.Join(" ", l.members) + "\n");
					foreach (KeyValuePair<string, string> kv in l.data) t.Append(kv.Key + "\t" + kv.Value + "\n");
					fs.SetLength(0);
					fs.Write(Encoding.UTF8.GetBytes(t.ToString()));
				}
				return l;
			}
		}

		// Posts the members who came into or left this client's lobbies since the last run of callbacks.
		internal static void Poll()
		{
			foreach (ulong id in new List<ulong>(joined.Keys))
			{
				Lobby l = Open(id);
				if (l == null) continue;
				foreach (ulong m in l.members)
				{
					if (!joined[id].Contains(m)) Changed(id, m, EChatMemberStateChange.k_EChatMemberStateChangeEntered);
				}
				foreach (ulong m in joined[id])
				{
					if (!l.members.Contains(m)) Changed(id, m, EChatMemberStateChange.k_EChatMemberStateChangeLeft);
				}
				joined[id] = l.members;
			}
		}

		static void Changed(ulong lobby, ulong member, EChatMemberStateChange change)
		{
			SteamClient.Post(new LobbyChatUpdate_t { m_ulSteamIDLobby = lobby, m_ulSteamIDUserChanged = member, m_ulSteamIDMakingChange = member, m_rgfChatMemberStateChange = (uint)change });
		}

		public static void AddRequestLobbyListStringFilter(string pchKeyToMatch, string pchValueToMatch, ELobbyComparison eComparisonType) { filters[pchKeyToMatch] = pchValueToMatch; }

		public static SteamAPICall_t RequestLobbyList()
		{
			found.Clear();
			SteamClient.Start();
			foreach (string f in Directory.GetFiles(SteamClient.Dir, "*.lobby"))
			{
				ulong id = ulong.Parse(Path.GetFileNameWithoutExtension(f));
				Lobby l = Open(id);
				bool ok = l != null;
				foreach (KeyValuePair<string, string> kv in filters)
				{
					string v;
					ok = ok && l.data.TryGetValue(kv.Key, out v) && v == kv.Value;
				}
				if (ok && !l.members.Contains(SteamClient.Me.m_SteamID)) found.Add(new CSteamID(id));
			}
			filters.Clear();
			return SteamClient.Call(new LobbyMatchList_t { m_nLobbiesMatching = (uint)found.Count });
		}

		public static CSteamID GetLobbyByIndex(int iLobby) { return iLobby < found.Count ? found[iLobby] : new CSteamID(0); }

		public static SteamAPICall_t CreateLobby(ELobbyType eLobbyType, int cMaxMembers)
		{
			ulong id = 109775240917860000UL + ((ulong)Environment.ProcessId << 20) + nextLobby++;
			Lobby l = Open(id, n =>
			{
				n.owner = SteamClient.Me.m_SteamID;
				n.limit = cMaxMembers;
				n.members.Add(n.owner);
				return true;
			}, FileMode.Create);
			joined[id] = l.members;
			return SteamClient.Call(new LobbyCreated_t { m_eResult = 1, m_ulSteamIDLobby = id });
		}

		public static SteamAPICall_t JoinLobby(CSteamID steamIDLobby)
		{
			ulong me = SteamClient.Me.m_SteamID;
			Lobby l = Open(steamIDLobby.m_SteamID, n =>
			{
				if (n.members.Count >= n.limit || n.members.Contains(me)) return false;
				n.members.Add(me);
				return true;
			});
			EChatRoomEnterResponse response = EChatRoomEnterResponse.k_EChatRoomEnterResponseDoesntExist;
			bool inside = l != null && l.members.Contains(me);
			if (l != null) response = inside ? EChatRoomEnterResponse.k_EChatRoomEnterResponseSuccess : EChatRoomEnterResponse.k_EChatRoomEnterResponseFull;
			if (inside) joined[steamIDLobby.m_SteamID] = l.members;
			return SteamClient.Call(new LobbyEnter_t { m_ulSteamIDLobby = steamIDLobby.m_SteamID, m_EChatRoomEnterResponse = (uint)response });
		}

		public static void LeaveLobby(CSteamID steamIDLobby)
		{
			if (!joined.Remove(steamIDLobby.m_SteamID)) return;
			Open(steamIDLobby.m_SteamID, l => l.members.Remove(SteamClient.Me.m_SteamID));
		}

		public static bool SetLobbyData(CSteamID steamIDLobby, string pchKey, string pchValue)
		{
			bool ok = false;
			Open(steamIDLobby.m_SteamID, l =>
			{
				ok = l.owner == SteamClient.Me.m_SteamID;
				if (ok) l.data[pchKey] = pchValue;
				return ok;
			});
			return ok;
		}

		public static int GetNumLobbyMembers(CSteamID steamIDLobby) { Lobby l = Open(steamIDLobby.m_SteamID); return l != null ? l.members.Count : 0; }

		public static int GetLobbyMemberLimit(CSteamID steamIDLobby) { Lobby l = Open(steamIDLobby.m_SteamID); return l != null ? l.limit : 0; }

		public static CSteamID GetLobbyMemberByIndex(CSteamID steamIDLobby, int iMember)
		{
			Lobby l = Open(steamIDLobby.m_SteamID);
			return new CSteamID(l != null && iMember < l.members.Count ? l.members[iMember] : 0);
		}

		public static CSteamID GetLobbyOwner(CSteamID steamIDLobby) { Lobby l = Open(steamIDLobby.m_SteamID); return new CSteamID(l != null ? l.owner : 0); }
	}

	public static class SteamNetworking
	{
		// a datagram is: channel, the sender's id (8 bytes), the payload; this channel closes the session
		const byte kClose = 255;
		static readonly Dictionary<int, List<KeyValuePair<CSteamID, byte[]>>> inbox = new Dictionary<int, List<KeyValuePair<CSteamID, byte[]>>>();
		// the peers with a session (sent to or accepted), and whether the peer has closed it
		static readonly Dictionary<ulong, bool> sessions = new Dictionary<ulong, bool>();
		// the peers whose packets wait for a session request to be accepted
		internal static readonly HashSet<ulong> asked = new HashSet<ulong>();

		static List<KeyValuePair<CSteamID, byte[]>> Box(int channel)
		{
			List<KeyValuePair<CSteamID, byte[]>> q;
			if (!inbox.TryGetValue(channel, out q)) inbox[channel] = q = new List<KeyValuePair<CSteamID, byte[]>>();
			return q;
		}

		static bool Datagram(CSteamID to, byte channel, byte[] data, uint size)
		{
			int port = SteamClient.PortOf(to.m_SteamID);
			if (port == 0) return false;
			byte[] d = new byte[9 + size];
			d[0] = channel;
			BitConverter.GetBytes(SteamClient.Me.m_SteamID).CopyTo(d, 1);
			Array.Copy(data, 0, d, 9, size);
			SteamClient.Start().SendTo(d, new IPEndPoint(IPAddress.Loopback, port));
			return true;
		}

		static readonly byte[] rx = new byte[65536];

		// Queues the datagrams that have come in; a packet from a peer without a session asks for one.
		internal static void Drain()
		{
			byte[] d = rx;
			while (SteamClient.udp != null && SteamClient.udp.Available > 0)
			{
				int n = SteamClient.udp.Receive(d);
				ulong from = BitConverter.ToUInt64(d, 1);
				if (d[0] == kClose)
				{
					if (sessions.ContainsKey(from)) sessions[from] = true;
					continue;
				}
				if (!sessions.ContainsKey(from) && asked.Add(from)) SteamClient.Post(new P2PSessionRequest_t { m_steamIDRemote = new CSteamID(from) });
				Box(d[0]).Add(new KeyValuePair<CSteamID, byte[]>(new CSteamID(from), d.AsSpan(9, n - 9).ToArray()));
			}
		}

		internal static void Drop(ulong id)
		{
			foreach (List<KeyValuePair<CSteamID, byte[]>> q in inbox.Values) q.RemoveAll(p => p.Key.m_SteamID == id);
		}

		// the first packet of the channel from a peer with a session
		static int Next(int channel)
		{
			Drain();
			return Box(channel).FindIndex(p => sessions.ContainsKey(p.Key.m_SteamID));
		}

		public static bool SendP2PPacket(CSteamID steamIDRemote, byte[] pubData, uint cubData, EP2PSend eP2PSendType, int nChannel = 0)
		{
			AcceptP2PSessionWithUser(steamIDRemote);
			return Datagram(steamIDRemote, (byte)nChannel, pubData, cubData);
		}

		public static bool IsP2PPacketAvailable(out uint pcubMsgSize, int nChannel = 0)
		{
			int i = Next(nChannel);
			pcubMsgSize = i >= 0 ? (uint)Box(nChannel)[i].Value.Length : 0;
			return i >= 0;
		}

		public static bool ReadP2PPacket(byte[] pubDest, uint cubDest, out uint pcubMsgSize, out CSteamID psteamIDRemote, int nChannel = 0)
		{
			int i = Next(nChannel);
			pcubMsgSize = 0;
			psteamIDRemote = new CSteamID(0);
			if (i < 0) return false;
			KeyValuePair<CSteamID, byte[]> p = Box(nChannel)[i];
			Box(nChannel).RemoveAt(i);
			pcubMsgSize = (uint)Math.Min(p.Value.Length, (int)cubDest);
			Array.Copy(p.Value, pubDest, pcubMsgSize);
			psteamIDRemote = p.Key;
			return true;
		}

		public static bool AcceptP2PSessionWithUser(CSteamID steamIDRemote)
		{
			if (!sessions.ContainsKey(steamIDRemote.m_SteamID)) sessions[steamIDRemote.m_SteamID] = false;
			asked.Remove(steamIDRemote.m_SteamID);
			return true;
		}

		// the peer is told, so that its session state shows the session gone
		public static bool CloseP2PSessionWithUser(CSteamID steamIDRemote)
		{
			asked.Remove(steamIDRemote.m_SteamID);
			Drop(steamIDRemote.m_SteamID);
			if (!sessions.Remove(steamIDRemote.m_SteamID)) return false;
			Datagram(steamIDRemote, kClose, new byte[0], 0);
			return true;
		}

		// closed by the peer: no address (0/0); the peer's process gone: the timeout error
		public static bool GetP2PSessionState(CSteamID steamIDRemote, out P2PSessionState_t pConnectionState)
		{
			bool closed;
			pConnectionState = new P2PSessionState_t();
			if (!sessions.TryGetValue(steamIDRemote.m_SteamID, out closed)) return false;
			if (closed) return true;
			int port = SteamClient.PortOf(steamIDRemote.m_SteamID);
			pConnectionState.m_bConnectionActive = (byte)(port != 0 ? 1 : 0);
			pConnectionState.m_eP2PSessionError = (byte)(port != 0 ? EP2PSessionError.k_EP2PSessionErrorNone : EP2PSessionError.k_EP2PSessionErrorTimeout);
			pConnectionState.m_nRemoteIP = 0x7F000001;
			pConnectionState.m_nRemotePort = (ushort)port;
			return true;
		}
	}
}
