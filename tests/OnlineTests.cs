using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Online play as two players have it: the game keeps one player's state in statics (the singletons, the
// engine's world, the Steam client), so each test starts two games (host processes) with their own saves and
// network logs, one loopback folder between them, the keys of host/keys/online-*.keys, and reads their printouts.
// The two games meet in real time: the other test classes, which xunit runs beside each other, would take the
// machine's cores from them (a game that falls behind its frames catches up in a burst, and its keys and the
// frame-counted time-outs shift against the other's), so this class runs alone, after them.
[CollectionDefinition("Online", DisableParallelization = true)]
public class OnlineCollection { }

[Collection("Online")]
public class OnlineTests : IDisposable
{
	const int Fps = 60;	// the pace the keys are made for (README)
	/// <summary>
	/// One temporary folder per test holds both sides' saves and logs plus the loopback folder, and
	/// all of it is deleted in Dispose.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "online-" + Guid.NewGuid());
	readonly List<Process> started = new List<Process>();

	public void Dispose()
	{
		foreach (Process p in started)
		{
			// Kill(true) also ends the game's child processes. Processes that already exited are
			// only disposed.
			if (!p.HasExited) p.Kill(true);
			p.Dispose();
		}
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
	}

	// A game started with a keys file of host/keys; its printout lines are gathered as they come.
	Process Game(string side, string keys, int frames, List<string> lines, int fps = Fps)
	{
		string root = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(root, "host", "keys"))) root = Path.GetDirectoryName(root);
		ProcessStartInfo si = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
		// The game runs as this assembly's Program under dotnet.
		foreach (string a in new[] { typeof(Program).Assembly.Location, "--keys", Path.Combine(root, "host", "keys", keys), "--frames", frames.ToString(), "--fps", fps.ToString() })
		{
			si.ArgumentList.Add(a);
		}
		// Each side has its own saves and logs. The shared loopback folder is the only path
		// between the two games.
		si.Environment["PLAYERPREFS_DIR"] = Path.Combine(dir, side);
		si.Environment["NETWORK_LOG_DIR"] = Path.Combine(dir, side);
		si.Environment["STEAM_LOOPBACK_DIR"] = Path.Combine(dir, "loopback");
		Directory.CreateDirectory(Path.Combine(dir, side));
		Process p = new Process { StartInfo = si };
		// Output arrives on pool threads while the test may read the list, so both sides lock it.
		p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
		// Standard error is read and dropped so a full pipe cannot stall the game.
		p.ErrorDataReceived += (s, e) => { };
		p.Start();
		started.Add(p);
		p.BeginOutputReadLine();
		p.BeginErrorReadLine();
		return p;
	}

	static void Finish(Process p)
	{
		// After a timed wait succeeds, the wait with no limit makes sure the last output lines
		// have been delivered.
		Assert.True(p.WaitForExit(120000), "the game did not finish its frames in time");
		p.WaitForExit();
	}

	// The printout at each 30th lock-step frame of a scene, as both sides must print it: without the start's frame
	// number, host or client, and what only one side shows (its online pause, the choice it keeps hidden).
	static Dictionary<string, string> Steps(List<string> lines)
	{
		Dictionary<string, string> steps = new Dictionary<string, string>();
		foreach (string l in lines)
		{
			// The key is scene plus step, so a later line for the same step replaces the earlier
			// one.
			Match m = Regex.Match(l, @"scene (\S+) .* step (\d+)");
			if (!m.Success || int.Parse(m.Groups[2].Value) % 30 != 0) continue;
			// Frame number, role and one-sided parts are cut out before the two sides are
			// compared.
			steps[m.Groups[1].Value + " " + m.Groups[2].Value] = Regex.Replace(l, @"^frame \d+ | (host|client) | \| (online pause|select) [^|]*", " ");
		}
		return steps;
	}

	// The lines of a scene's lock-step frames that both sides printed: each the same on both.
	static List<string> SameSteps(List<string> a, List<string> b, string scene)
	{
		Dictionary<string, string> sa = Steps(a), sb = Steps(b);
		// Only steps printed by both sides are compared; a step printed by only one side is
		// ignored.
		List<string> both = sa.Keys.Where(k => k.StartsWith(scene + " ") && sb.ContainsKey(k)).ToList();
		foreach (string k in both) Assert.Equal(sa[k], sb[k]);
		return both.Select(k => sa[k]).ToList();
	}

	static string Seed(List<string> lines)
	{
		// First throws if no handshake line carries a seed.
		return lines.Select(l => Regex.Match(l, @"scene Scene01-Start .* online GAME_SESSION \S+ \S+ seed (\d+)")).First(m => m.Success).Groups[1].Value;
	}

	static int Distinct(IEnumerable<string> lines, string who)
	{
		// This counts the different states shown in the parentheses after the player's name.
		return lines.Select(l => Regex.Match(l, who + @" \([^)]*\)").Value).Distinct().Count();
	}

	[Fact]
	public void CoopFindsTheLobbyPlaysInLockStepAndLeavesFromThePause()
	{
		List<string> a = new List<string>(), b = new List<string>();
		// Both games start before either is awaited, because each one waits for the other.
		Process pa = Game("a", "online-coop-host.keys", 1120, a), pb = Game("b", "online-coop-join.keys", 1120, b);
		Finish(pa);
		Finish(pb);

		// the first to search made the lobby, the other joined it; the handshake gave both the seed and the scenes
		Assert.Contains(a, l => l.Contains("| online LOBBY eOnlineState_Search host"));
		Assert.Contains(b, l => l.Contains(" client seed"));
		Assert.NotEqual("0", Seed(a));
		Assert.Equal(Seed(a), Seed(b));
		SameSteps(a, b, "Scene01-Start");
		// lock-step: each side's keys move its own player on both screens, the same frame for frame
		List<string> stage = SameSteps(a, b, "Stage01-1");
		// Eight sampled steps means at least 240 lock-step frames.
		Assert.True(stage.Count >= 8);
		Assert.True(Distinct(stage, "ept_1P") > 2 && Distinct(stage, "ept_2P") > 2);
		// 1P pauses, continues and walks on; then leaves from the online pause for the title; 2P plays on alone, 1P's player gone
		int paused = a.FindIndex(l => l.Contains("| online pause eopm_continue")), exit = a.FindIndex(l => l.Contains("| online pause eopm_exitGame"));
		Assert.True(paused > 0 && exit > paused);
		Assert.Contains(a.Skip(paused).Take(exit - paused), l => Regex.IsMatch(l, @"ept_1P \([^)]*\) eam_walk"));
		Assert.Contains("scene Scene00-Title", a.Last());
		Assert.Contains("scene Stage01-1", b.Last());
		Assert.Contains("ended partner gone", b.Last());
		Assert.Contains("lives 0/3", b.Last());
		// the network log of LogWriter: the same draws of the seed on both sides; the inputs of each frame
		string[] logA = Directory.GetFiles(Path.Combine(dir, "a"), "NetworkLog_*.txt"), logB = Directory.GetFiles(Path.Combine(dir, "b"), "NetworkLog_*.txt");
		// (up to the frame where the side that played longer goes on alone)
		string[] logs = new[] { File.ReadAllText(logA.Single()), File.ReadAllText(logB.Single()) }.OrderBy(l => l.Length).ToArray();
		Assert.Contains("Stage01-1", logs[0]);
		Assert.StartsWith(logs[0], logs[1]);
		foreach (string side in new[] { "a", "b" })
		{
			Assert.Contains("Player2 INPUT_MV", File.ReadAllText(Directory.GetFiles(Path.Combine(dir, side), "InputLog_*.txt").Single()));
		}
	}

	[Fact]
	public void DuelSelectsFightsInLockStepAndFindsARematch()
	{
		List<string> a = new List<string>(), b = new List<string>();
		Process pa = Game("a", "online-duel-host.keys", 2040, a), pb = Game("b", "online-duel-join.keys", 2040, b);
		Finish(pa);
		Finish(pb);

		Assert.Contains(a, l => l.Contains("scene VersusLobby | ") && l.Contains("select edm_Next 1P eet_Ex02 decided 2P eet_Ex02 decided"));
		List<string> fight = SameSteps(a, b, "Duel01Battle");
		Assert.True(fight.Count >= 15);
		Assert.Contains(fight, l => l.Contains("duel edr_Win1P eds_WinLose"));
		// the result's rematch: 1P searches again and makes a lobby, 2P finds it, both choose again
		Assert.Contains(a, l => l.Contains("eds_Result erm_onNextDuleWait") && l.Contains("online LOBBY"));
		foreach (List<string> side in new[] { a, b })
		{
			int result = side.FindIndex(l => l.Contains("eds_Result"));
			Assert.True(result > 0);
			Assert.Contains(side.Skip(result), l => l.Contains("scene VersusLobby") && l.Contains("online GAME_SESSION eOnlineState_Duel"));
		}
	}

	[Fact]
	public void PartnerGoneEndsTheSessionAndTheSearchTimesOut()
	{
		List<string> a = new List<string>(), b = new List<string>();
		Process pa = Game("a", "online-coop-host.keys", 1000, a), pb = Game("b", "online-coop-join.keys", 1000, b);
		Stopwatch sw = Stopwatch.StartNew();
		Func<bool> playing = () => { lock (a) return a.Any(l => l.Contains("scene Stage01-1") && l.Contains("GAME_SESSION")); };
		while (!playing() && !pa.HasExited && sw.Elapsed.TotalSeconds < 60) System.Threading.Thread.Sleep(50);
		Assert.True(playing());
		// The joining side is killed in the middle of the stage.
		pb.Kill(true);
		Finish(pa);
		// the vanished partner is a session error: 1P's game ends the session, 2P's player goes, 1P plays on
		int end = a.FindIndex(l => l.Contains("online MAX_NUM eOnlineState_Search host") && l.Contains(" ended"));
		Assert.True(end > 0);
		// The second count being 0 shows that 2P's player has gone.
		Assert.Contains("lives 3/0", a[end]);
		Assert.True(Distinct(a.Skip(end).Where(l => l.Contains("scene Stage01-1")), "ept_1P") > 1);

		// alone, the search makes a lobby that nobody joins: after 30 seconds of the game it fails and ends
		List<string> c = new List<string>();
		Process pc = Game("c", "online-coop-host.keys", 1100, c, 600);
		Finish(pc);
		Assert.Contains(c, l => l.Contains("| online LOBBY eOnlineState_Search host"));
		Assert.Contains("| online MAX_NUM eOnlineState_Search_Faild", c.Last());
	}
}
