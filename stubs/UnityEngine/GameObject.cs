// Stand-in for the Unity engine: GameObject, Component, Transform, Behaviour/MonoBehaviour,
// ScriptableObject and the renderer and asset classes the game's scripts use. Objects live in the
// running scene of Engine; message methods (Awake, OnEnable, Start, Update, OnDisable) are called by it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		internal bool inScene;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { go = this });
			inScene = Engine.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Engine.Awaken(this);
			else if (was && !activeInHierarchy) Engine.Disabled(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.Added((MonoBehaviour)c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T) found.Add((T)(object)c);
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(this, found, includeInactive, true);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found, bool includeInactive, bool self)
		{
			if (!self && !includeInactive && !go.activeSelf) return;
			found.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children) Collect(child.gameObject, found, includeInactive, false);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Objects())
			{
				if (go.activeInHierarchy && go.transform.Matches(name)) return go;
			}
			return null;
		}

		// A copy of this object, its components (fields copied) and its children, under parent, placed before
		// its scripts wake (as Unity's Instantiate does).
		internal GameObject CloneInto(Transform parent, Vector3 localPosition)
		{
			// Components are copied with MemberwiseClone, a shallow copy. A script field that
			// points at another object in this hierarchy still points at the original. Unity's
			// Instantiate instead redirects such references to the new copies.
			GameObject copy = new GameObject(name);
			copy.active = active;
			if (parent != null) copy.transform.SetParent(parent, false);
			copy.transform.localPosition = localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform || c.destroyed) continue;
				Component nc = (Component)c.MemberwiseCopy();
				nc.go = copy;
				nc.destroyed = false;
				copy.components.Add(nc);
				if (nc is MonoBehaviour) { ((MonoBehaviour)nc).ResetLife(); Engine.Added((MonoBehaviour)nc); }
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.CloneInto(copy.transform, child.localPosition);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }

		public Transform transform { get { return go.transform; } }

		public override string name { get { return go.name; } set { go.name = value; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }

		public T GetComponent<T>() { return go.GetComponent<T>(); }

		public T[] GetComponents<T>() { return go.GetComponents<T>(); }

		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		internal object MemberwiseCopy() { return MemberwiseClone(); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentT;
		Vector3 local;
		Vector3 scale = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set { SetParent(value, true); }
		}

		/// <summary>
		/// Only the world position is kept when worldPositionStays is true. Unity also adjusts
		/// rotation and scale to keep them in world space.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 world = position;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) position = world;
		}

		public Transform root { get { return parentT == null ? this : parentT.root; } }

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 localScale { get { return scale; } set { scale = value; } }

		public Vector3 lossyScale
		{
			get
			{
				if (parentT == null) return scale;
				Vector3 p = parentT.lossyScale;
				return new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
			}
		}

		/// <summary>
		/// Uses only the parents' position and scale and ignores rotation, which Unity includes.
		/// </summary>
		public Vector3 position
		{
			get
			{
				if (parentT == null) return local;
				Vector3 p = parentT.position;
				Vector3 s = parentT.lossyScale;
				return new Vector3(p.x + s.x * local.x, p.y + s.y * local.y, p.z + s.z * local.z);
			}
			set
			{
				if (parentT == null) { local = value; return; }
				Vector3 p = parentT.position;
				Vector3 s = parentT.lossyScale;
				local = new Vector3(Div(value.x - p.x, s.x), Div(value.y - p.y, s.y), Div(value.z - p.z, s.z));
			}
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		// A child by name, or by a path of names below this transform; inactive children are found too.
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
				{
					if (!c.destroyed && c.name == part) { next = c; break; }
				}
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		// True when this object's name, and its parents' names, end with the path ("/A/B" starts at a root).
		internal bool Matches(string path)
		{
			bool rooted = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			Transform t = this;
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if (t == null || t.name != parts[i]) return false;
				t = t.parentT;
			}
			return !rooted || t == null;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null) Engine.EnabledChanged(mb);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledCalled;
		internal int order;

		internal void ResetLife() { awoken = started = enabledCalled = false; }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			so.name = type.Name;
			Engine.Message(so, "Awake");
			Engine.Message(so, "OnEnable");
			return so;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
		public Sprite() { }

		public Sprite(string name) { this.name = name; }

		/// <summary>
		/// Returns a blank sprite and ignores the texture, rect and pivot, unlike Unity, which
		/// builds the sprite from them.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public static readonly Texture2D whiteTexture = new Texture2D();
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Looks up an active object named "Main Camera". Unity instead uses the first enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.Find("Main Camera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// Offsets by the camera position and half the screen size only. Unity also applies the
		/// camera's projection and size.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(p.x - c.x + Screen.width / 2, p.y - c.y + Screen.height / 2, p.z);
		}
	}

	public class GUITexture : Behaviour
	{
		public Color color { get; set; }
	}

	public class Collision2D { }
}
