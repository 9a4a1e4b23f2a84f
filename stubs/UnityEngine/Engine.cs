// Stand-in for the Unity engine's player loop and scene management. Not part of Unity's API: this is the
// part that the start (host/) and the tests drive. A start registers a builder per scene name and a maker
// per prefab path, loads a scene, sets the keys held and steps frames. Each frame: Start for scripts not yet
// started, then Update, in order of creation; then the Steam stand-in's callbacks, the destroys of
// the frame and a scene load asked for with Application.LoadLevel (the old scene's objects go, but those
// kept with DontDestroyOnLoad; the builder makes the new ones, then each new script's Awake runs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabMakers = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		static int building, creatingPrefab, nextOrder;
		static bool resetting;
		static string pendingScene;

		public static string ActiveScene { get; private set; }

		public static int FrameCount { get; private set; }

		public static bool QuitRequested { get; internal set; }

		/// <summary>Sprites in a sheet of Resources.LoadAll (blank; enough for the indices the game reads).</summary>
		public const int SheetSize = 2048;

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void RegisterPrefab(string path, Func<GameObject> make) { prefabMakers[path] = make; }

		/// <summary>Loads a scene at once (the start's first scene).</summary>
		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) throw new InvalidOperationException("No scene named " + name);
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.transform.root.gameObject.keepOnLoad) Remove(go);
			}
			behaviours.RemoveAll(b => b.destroyed);
			ActiveScene = name;
			building++;
			try { build(); } finally { building--; }
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && go.activeSelf) Awaken(go);
			}
		}

		/// <summary>Sets the keys held from this frame on.</summary>
		public static void SetKeys(IEnumerable<KeyCode> held) { Input.Hold(held); }

		/// <summary>Connects pads, by the names Input.GetJoystickNames gives; their axes rest at 0.</summary>
		public static void SetPads(params string[] names) { Input.Plug(names); }

		/// <summary>Holds an axis of the game's input settings (e.g. "L_YAxis_1") at a value from this frame on.</summary>
		public static void SetAxis(string axisName, float value) { Input.Tilt(axisName, value); }

		/// <summary>Runs one frame of the player loop.</summary>
		public static void Step()
		{
			foreach (MonoBehaviour b in Live())
			{
				if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Message(b, "Start");
				}
			}
			foreach (MonoBehaviour b in Live())
			{
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Message(b, "Update");
			}
			Steamworks.SteamClient.RunCallbacks();
			foreach (Object o in toDestroy.ToArray()) Remove(o);
			toDestroy.Clear();
			behaviours.RemoveAll(b => b.destroyed);
			FrameCount++;
			Input.NextFrame();
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		/// <summary>Forgets every object, scene, prefab and loaded asset (a fresh engine, for tests).</summary>
		public static void Reset()
		{
			resetting = true;
			try { foreach (GameObject go in objects.ToArray()) Remove(go); } finally { resetting = false; }
			objects.Clear();
			behaviours.Clear();
			toDestroy.Clear();
			scenes.Clear();
			prefabMakers.Clear();
			prefabs.Clear();
			Resources.Forget();
			Input.Hold(new KeyCode[0]);
			Input.NextFrame();
			Input.Plug(new string[0]);
			pendingScene = null;
			ActiveScene = null;
			FrameCount = 0;
			QuitRequested = false;
			Application.targetFrameRate = -1;
			Random.InitState(0);
		}

		internal static void RequestScene(string name) { pendingScene = name; }

		internal static IEnumerable<GameObject> Objects() { return objects.ToArray(); }

		static IEnumerable<MonoBehaviour> Live() { return behaviours.ToArray().Where(b => !b.destroyed); }

		internal static bool Register(GameObject go)
		{
			if (creatingPrefab > 0) return false;
			objects.Add(go);
			return true;
		}

		internal static void Added(MonoBehaviour b)
		{
			if (!b.gameObject.inScene) return;
			b.order = nextOrder++;
			behaviours.Add(b);
			if (building == 0 && b.gameObject.activeInHierarchy) Wake(b);
		}

		// Awake (then OnEnable) for every script of go and its active children that has not woken yet.
		internal static void Awaken(GameObject go)
		{
			if (building > 0 || !go.inScene) return;
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>()) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (b.destroyed) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Message(b, "Awake");
			}
			if (b.enabled && !b.enabledCalled && b.gameObject.activeInHierarchy)
			{
				b.enabledCalled = true;
				Message(b, "OnEnable");
			}
		}

		internal static void Disabled(GameObject go)
		{
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true))
			{
				Disable(b);
			}
		}

		static void Disable(MonoBehaviour b)
		{
			if (b.enabledCalled) { b.enabledCalled = false; Message(b, "OnDisable"); }
		}

		internal static void EnabledChanged(MonoBehaviour b)
		{
			if (b.enabled) { if (b.awoken) Wake(b); }
			else Disable(b);
		}

		internal static void Destroy(Object o)
		{
			if (o != null) toDestroy.Add(o);
		}

		static void Remove(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
				foreach (Component c in go.components.ToArray()) Gone(c);
				foreach (Component c in go.components) c.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (o is Component)
			{
				Gone((Component)o);
				((Component)o).gameObject.components.Remove((Component)o);
			}
			o.destroyed = true;
		}

		// OnDisable (if enabled) and OnDestroy of a script that goes.
		static void Gone(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || !b.awoken || resetting) return;
			Disable(b);
			Message(b, "OnDestroy");
		}

		internal static GameObject Prefab(string path)
		{
			GameObject prefab;
			if (prefabs.TryGetValue(path, out prefab)) return prefab;
			Func<GameObject> make;
			if (!prefabMakers.TryGetValue(path, out make)) return null;
			creatingPrefab++;
			try { prefab = make(); } finally { creatingPrefab--; }
			prefabs[path] = prefab;
			return prefab;
		}

		// Calls a message method (Awake, Start, Update, ...) declared on the object's class or a base class.
		internal static void Message(object target, string method)
		{
			Type type = target.GetType();
			Dictionary<string, MethodInfo> table;
			if (!messages.TryGetValue(type, out table)) messages[type] = table = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (!table.TryGetValue(method, out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
				{
					m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				table[method] = m;
			}
			if (m == null) return;
			try { m.Invoke(target, null); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}
}
