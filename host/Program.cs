// The start: dotnet run --project host -- [--scene NAME] [--keys FILE] [--frames N]
// Loads "Scene00-Title" (or NAME), runs N frames (default 900) at 30 a second or until the game quits,
// with the keys of FILE (lines "FRAME KEY...": the keys held from that frame on), and prints the game's
// state every 30th frame.
// --fps N keeps the frames to N a second from the first, as Unity does (online play between two starts).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "Scene00-Title", keysFile = null;
		int frames = 900;
		// Arguments are read in pairs: a last flag with no value is ignored, and an unknown flag
		// ends the run with exit code 2.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--scene") scene = args[i + 1];
			else if (args[i] == "--keys") keysFile = args[i + 1];
			else if (args[i] == "--frames") frames = int.Parse(args[i + 1]);
			else if (args[i] == "--fps") { Scenes.OnlineFps = int.Parse(args[i + 1]); Scenes.PaceAlways = true; }
			else { Console.Error.WriteLine("usage: host [--scene NAME] [--keys FILE] [--frames N] [--fps N]"); return 2; }
		}
		Start start = new Start(scene, keysFile == null ? new string[0] : File.ReadAllLines(keysFile));
		while (start.Frame < frames && !Engine.QuitRequested)
		{
			start.Step();
			// This must follow Step: it counts the lock-step frames of the frame just played and
			// then sleeps out that frame's time.
			bool online30 = Scenes.AfterStep();
			// Frame is already incremented here, so the first regular line is frame 30, after 30
			// steps.
			if (start.Frame % 30 == 0 || online30) Console.WriteLine(Printout.State(start.Frame));	// online also at the first and each 30th lock-step frame
		}
		if (Engine.QuitRequested) Console.WriteLine("frame " + start.Frame + ": the game quit");
		return 0;
	}
}

// A run of the game: the scenes registered, the first loaded, the keys of each frame held.
public class Start
{
	readonly SortedDictionary<int, KeyCode[]> keys = new SortedDictionary<int, KeyCode[]>();

	public int Frame { get; private set; }

	public Start(string scene, IEnumerable<string> keyLines)
	{
		foreach (string line in keyLines)
		{
			// A line with a frame and no keys holds an empty array, releasing every key from that
			// frame. A repeated frame keeps the later line, and an unknown key name makes
			// Enum.Parse throw.
			string[] parts = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);	// '#' starts a comment
			if (parts.Length == 0) continue;
			List<KeyCode> held = new List<KeyCode>();
			for (int i = 1; i < parts.Length; i++) held.Add((KeyCode)Enum.Parse(typeof(KeyCode), parts[i]));
			keys[int.Parse(parts[0])] = held.ToArray();
		}
		// The engine is reset before the scenes are registered, and both happen before the first
		// load.
		Engine.Reset();
		Scenes.Register();
		Engine.LoadScene(scene);
	}

	public void Step()
	{
		KeyCode[] held;
		// Only frames named in the file change the keys, so the keys last set stay held on the
		// frames between.
		if (keys.TryGetValue(Frame, out held)) Engine.SetKeys(held);
		Engine.Step();
		Frame++;
	}

	public void Run(int frames)
	{
		for (int i = 0; i < frames && !Engine.QuitRequested; i++) Step();
	}
}
