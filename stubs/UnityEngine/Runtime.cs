// Stand-in for the Unity engine's static services: Application, Resources, Time, Input, Debug, Screen,
// QualitySettings, GUI, and UnityEngine.SceneManagement / UnityEngine.UI.Text. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, LinuxPlayer }

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;

		[Obsolete] public static string loadedLevelName { get { return Engine.ActiveScene; } }

		[Obsolete] public static void LoadLevel(string name) { Engine.RequestScene(name); }

		public static void Quit() { Engine.QuitRequested = true; }

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public static class Time
	{
		/// <summary>
		/// A fixed step from targetFrameRate, or 1/30 s when it is unset, rather than Unity's
		/// measured time of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); } }
		public static int frameCount { get { return Engine.FrameCount; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
	}

	// Keys held are set by the start for each frame; pads are those the start connects, their axes as it tilts them
	// (0 when it does not; pad buttons are the JoystickNButtonM keys).
	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> before = new HashSet<KeyCode>();
		static string[] pads = new string[0];
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static void Plug(string[] names) { pads = names; axes.Clear(); }

		internal static void Tilt(string axisName, float value) { axes[axisName] = value; }

		internal static void Hold(IEnumerable<KeyCode> keys) { held = new HashSet<KeyCode>(keys); }

		internal static void NextFrame() { before = new HashSet<KeyCode>(held); }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		/// <summary>
		/// Always false in this stub; Unity reports the named button from the input settings.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return false; }
		public static string[] GetJoystickNames() { return (string[])pads.Clone(); }
	}

	// Load gives one instance per path of the ScriptableObject class named like the path's last part, the
	// prefab the start registered under the path, or a blank sprite or texture of that name.
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		internal static void Forget() { loaded.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			// Any path gives a new blank sprite or texture here; Unity gives null when no such
			// asset exists.
			if (type == typeof(Sprite)) return new Sprite(name);
			if (typeof(Texture).IsAssignableFrom(type)) return new Texture2D { name = name };
			GameObject prefab = Engine.Prefab(path);
			if (prefab != null) return prefab;
			Object asset;
			if (loaded.TryGetValue(path, out asset)) return asset;
			Type soType = AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
				.FirstOrDefault(t => t.Name == name && typeof(ScriptableObject).IsAssignableFrom(t) && !t.IsAbstract);
			if (soType == null) return null;
			asset = ScriptableObject.CreateInstance(soType);
			loaded[path] = asset;
			return asset;
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static T[] LoadAll<T>(string path) where T : Object
		{
			// Always SheetSize blank sprites for Sprite and none for other types, whatever assets
			// the path holds.
			int n = typeof(T) == typeof(Sprite) ? Engine.SheetSize : 0;
			T[] all = new T[n];
			for (int i = 0; i < n; i++) all[i] = (T)(Object)new Sprite(path + "_" + i);
			return all;
		}
	}

	public class GUI
	{
		public static Color color { get; set; }
		public static string TextField(Rect position, string text) { return text; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; }
	}
}
