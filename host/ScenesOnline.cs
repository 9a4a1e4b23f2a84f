// Online play: the online scenes, the frames kept to real time while the game is online (two games on one
// machine step at the same pace, as Unity does at Application.targetFrameRate 30), and the printout's online
// part: the connection's state, host or client, the seed, and the lock-step frames played in this scene.
using System.Diagnostics;
using System.Text;
using System.Threading;
using UnityEngine;

public static partial class Scenes
{
	static readonly Stopwatch clock = new Stopwatch();
	static long dueTicks;
	static byte lastFrame;
	static NetworkManager net;		// made at Register, kept from scene to scene

	/// <summary>Real frames a second while online (30 unless the start is given one: then from the first frame).</summary>
	public static int OnlineFps = 30;
	public static bool PaceAlways;

	/// <summary>Lock-step frames played since this scene's session began.</summary>
	public static int Steps { get; private set; }

	// The network singleton as the first scene holds it (kept from scene to scene), with its Inspector values:
	// the seconds without the partner's input (or with another area) before the session ends, and the
	// seconds between two area checks.
	static void RegisterOnline()
	{
		net = Obj("NetworkManager", typeof(NetworkSessionTimer), typeof(LogWriter), typeof(NetworkPlayerManager), typeof(NetworkEnemyManager),
			typeof(NetworkItemManager), typeof(NetworkGimmickManager), typeof(NetworkManager)).GetComponent<NetworkManager>();
		Set(net, "disConnectLimit", 10f);
		Set(net, "checkInterval", 1f);
		Engine.RegisterScene("VersusLobby", delegate { Build(VersusLobby, false); });
		foreach (string name in new[] { "OnLineSelect", "CoopLobby", "MatchingDuelSearch" })
		{
			Engine.RegisterScene(name, delegate { Build(delegate { }, false); });
		}
	}

	// The online duel's character select: the duel's select, and the panels that hide the partner's side
	// until both have chosen.
	static void VersusLobby()
	{
		DuelSelect();
		Obj("Hidden");
		Obj("Hidden2P");
	}

	public static string NetState()
	{
		// Throughout this file, "MAX_NUM" is read as not online, and it is also what a missing
		// manager gives.
		return net == null ? "MAX_NUM" : Field(net, "state").ToString();
	}

	/// <summary>After each frame: counts the lock-step frames, and waits for the frame's time while online.
	/// True when this frame began the scene's session or passed a 30th lock-step frame.</summary>
	public static bool AfterStep()
	{
		string state = NetState();
		bool printed = false;
		if (state == "GAME_SESSION")
		{
			byte now = InputReceiver.Instance.frameCount;
			int before = Steps;
			// frameCount is a byte, so the difference wraps. lastFrame 250 and now 4 count 10
			// frames. This holds only while fewer than 256 pass between two host frames.
			Steps += (byte)(now - lastFrame);
			lastFrame = now;
			// && binds before ||. A change in Steps / 30 means a multiple of 30 was passed: 29 to
			// 31 prints.
			printed = before == 0 && Steps > 0 || Steps / 30 != before / 30;	// and the scene's first lock-step frame
		}
		else
		{
			// Outside a session the count restarts, so each session counts its lock-step frames
			// from 0.
			Steps = 0;
			lastFrame = 0;
		}
		// Without pacing, the clock is reset so that pacing later starts afresh. OnlineFps <= 0
		// also keeps the division below from seeing zero.
		if (state == "MAX_NUM" && !PaceAlways || OnlineFps <= 0)
		{
			clock.Reset();
			return printed;
		}
		if (!clock.IsRunning)
		{
			clock.Start();
			dueTicks = 0;
		}
		// Due times add up from the clock's start instead of sleeping a fixed time, so a slow
		// frame is made up by the next ones. At 30, the third frame is due at 100 ms.
		dueTicks += Stopwatch.Frequency / OnlineFps;
		// Ticks are turned into milliseconds. A frame running late gives a negative wait and no
		// sleep.
		long wait = (dueTicks - clock.ElapsedTicks) * 1000 / Stopwatch.Frequency;
		if (wait > 0) Thread.Sleep((int)wait);
		return printed;
	}

	// The connection (and the title's online menu), the online duel's select (each side sees the partner's
	// choice only once both have decided) and the online pause, which only the side that opened it sees.
	public static string OnlineState(StageMng stgMng, keepingDt kDt)
	{
		string state = NetState();
		bool menu = Application.loadedLevelName == "Scene00-Title" && kDt.GetGameMenu() == Konst._K.enGameMenu.egm_Online;
		// Offline, nothing is printed unless the match ended, the partner dropped, or the title's
		// online menu is shown.
		if (net == null || stgMng == null || state == "MAX_NUM" && !net.disconnectMatch && !InputReceiver.Instance.discon2P && !menu) return "";
		StringBuilder sb = new StringBuilder();
		// The online select passes false, so the two sides' levels are left out.
		if (Application.loadedLevelName == "VersusLobby") sb.Append(DuelSelectState(stgMng, kDt, false));
		if (stgMng.onlinePauseDt.pausing_f) sb.Append(" | online pause ").Append(stgMng.onlinePauseDt.mode);
		sb.Append(" | online ").Append(state).Append(' ').Append(kDt.onlineState).Append((bool)Field(net, "lobbyHost") ? " host" : " client")
			.Append(" seed ").Append(Field(net, "networkSeed"));
		if (state == "GAME_SESSION") sb.Append(" step ").Append(Steps);
		if (state == "MAX_NUM" && net.disconnectMatch) sb.Append(" ended");
		if (InputReceiver.Instance.discon2P) sb.Append(" partner gone");
		return sb.ToString();
	}
}
