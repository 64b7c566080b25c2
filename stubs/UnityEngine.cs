// Unity stand-in: a plain replacement of the Unity engine's object model (GameObject, Transform,
// MonoBehaviour messages, Invoke, coroutines) so that the game's own code runs without Unity.
// Time passes only when the host (example/ or tests/) steps frames through UnityEngine.Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {}

	public class Object
	{
		public string name;
		internal bool bDestroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool bANull = ReferenceEquals(a, null) || a.bDestroyed;
			bool bBNull = ReferenceEquals(b, null) || b.bDestroyed;
			if (bANull || bBNull) return bANull && bBNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go) Host.DestroyObject(go);
			else if (obj is Component c) Host.DestroyComponent(c);
			else obj.bDestroyed = true;
		}
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.bKeep = true;
		}
		public static Object Instantiate(Object original)
		{
			if (original is GameObject go) return Host.Clone(go, null);
			if (original is Component c) return Host.Clone(c.gameObject, null).GetComponent(c.GetType());
			// Any other object comes back as itself here, not as a copy; Unity's Instantiate
			// clones it.
			return original;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> listComponents = new List<Component>();
		internal bool bActiveSelf = true;
		internal bool bKeep;
		internal bool bPlaceholder;
		internal bool bInScene;

		public GameObject() : this("New Game Object") {}
		public GameObject(string strName) : this(strName, true) {}
		internal GameObject(string strName, bool bScene)
		{
			name = strName;
			transform = new Transform();
			transform.gameObject = this;
			transform.name = strName;
			listComponents.Add(transform);
			if (bScene) Host.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return bActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return bInScene && !bDestroyed && bActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (bActiveSelf == value) return;
			bool bWas = activeInHierarchy;
			bActiveSelf = value;
			if (bWas != activeInHierarchy) Host.ActiveChanged(this, !bWas);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			c.name = name;
			listComponents.Add(c);
			Host.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in listComponents)
				if (!c.bDestroyed && type.IsInstanceOfType(c)) return c;
			// On a placeholder, a missing concrete component is added and returned, where Unity
			// gives null.
			if (bPlaceholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return AddComponent(type);
			return null;
		}
		public T[] GetComponents<T>() { return listComponents.Where(c => !c.bDestroyed).OfType<T>().ToArray(); }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			bool bReceived = false;
			foreach (Component c in listComponents.ToList())
				if (c is MonoBehaviour && !c.bDestroyed)
					bReceived |= Host.CallMessage(c, methodName, value, true);
			// A message with no receiver is reported with Debug.Log here, where Unity logs it as
			// an error.
			if (!bReceived) Debug.Log("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string name)
		{
			GameObject go = Host.FindActive(name);
			if (go != null || name.EndsWith("(Clone)")) return go;
			// A name that finds nothing, unless it ends in "(Clone)", yields a new blank
			// placeholder in the scene; Unity's GameObject.Find returns null.
			return Blank(name, true);
		}

		/// <summary>A blank placeholder for missing art: in the scene, or (a prefab) outside it.</summary>
		internal static GameObject Blank(string strName, bool bScene)
		{
			return new GameObject(strName, bScene) { bPlaceholder = true };
		}

		public static GameObject[] FindGameObjectsWithTag(string strTag)
		{
			return Host.Objects.Where(go => go.tag == strTag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool bEnabled = true;
		public bool enabled
		{
			get { return bEnabled; }
			set
			{
				if (bEnabled == value) return;
				bEnabled = value;
				Host.EnabledChanged(this);
			}
		}
		public bool isActiveAndEnabled { get { return bEnabled && gameObject.activeInHierarchy; } }
	}

	public class Coroutine
	{
		internal IEnumerator e;
		internal MonoBehaviour owner;
		internal string strName;
		internal int iWakeFrame;
		internal float fWakeTime;
		internal Coroutine waitFor;
		internal bool bDone;
	}

	public class YieldInstruction {}
	public class WaitForSeconds : YieldInstruction
	{
		internal float fSeconds;
		public WaitForSeconds(float seconds) { fSeconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool bAwoken;
		internal bool bStarted;

		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time); }
		public bool IsInvoking(string methodName) { return Host.IsInvoking(this, methodName); }
		public bool IsInvoking() { return Host.IsInvoking(this, null); }
		public void CancelInvoke() { Host.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo mi = Host.FindMethod(GetType(), methodName, value == null ? 0 : 1) ?? Host.FindMethod(GetType(), methodName, value == null ? 1 : 0);
			if (mi == null) { Debug.Log("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object[] args = mi.GetParameters().Length == 0 ? null : new object[] { value };
			return Host.StartCoroutine(this, (IEnumerator)mi.Invoke(this, args), methodName);
		}
	}

	public class Transform : Component
	{
		private Transform trParent;
		internal readonly List<Transform> listChildren = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return trParent; }
			set { SetParent(value); }
		}
		public void SetParent(Transform p) { SetParent(p, true); }
		/// <summary>
		/// worldPositionStays is ignored and localPosition is kept, so the world position moves
		/// with the new parent; Unity by default changes the local values to keep the world
		/// position.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			bool bWas = gameObject.activeInHierarchy;
			if (trParent != null) trParent.listChildren.Remove(this);
			trParent = p;
			if (p != null) p.listChildren.Add(this);
			if (bWas != gameObject.activeInHierarchy) Host.ActiveChanged(gameObject, !bWas);
		}
		public Transform root { get { return trParent == null ? this : trParent.root; } }

		public Vector3 position
		{
			// World position is the parent's position plus the local one, with no rotation or
			// scale applied, unlike Unity's Transform.
			get { return trParent == null ? localPosition : trParent.position + localPosition; }
			set { localPosition = trParent == null ? value : value - trParent.position; }
		}

		/// <summary>The direct child of that name (a path "a/b" goes down); a placeholder makes it on first ask.</summary>
		public Transform Find(string strName)
		{
			Transform tr = this;
			foreach (string strPart in strName.Split('/'))
			{
				Transform trNext = tr.listChildren.FirstOrDefault(c => c.gameObject.name == strPart && !c.gameObject.bDestroyed);
				if (trNext == null && tr.gameObject.bPlaceholder)
				{
					trNext = GameObject.Blank(strPart, tr.gameObject.bInScene).transform;
					trNext.SetParent(tr);
				}
				if (trNext == null) return null;
				tr = trNext;
			}
			return tr;
		}
		public Transform FindChild(string strName) { return Find(strName); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-9f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		/// <summary>
		/// t is not clamped here, so values outside 0..1 extrapolate; Unity's Vector3.Lerp clamps
		/// t.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public override bool Equals(object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public static class Mathf
	{
		public static float Clamp01(float f) { return f < 0f ? 0f : (f > 1f ? 1f : f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static int Max(int a, int b) { return a > b ? a : b; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run gives the same sequence until InitState is called; Unity
		/// starts from a different seed each run.
		/// </summary>
		internal static System.Random rnd = new System.Random(0);
		public static void InitState(int seed) { rnd = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : rnd.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rnd.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	public static class Application
	{
		/// <summary>
		/// Always LinuxPlayer, whatever runs the code; Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>A box collider: its enabled flag decides whether the widget takes taps.</summary>
	public class BoxCollider : Behaviour {}

	public class AudioClip : Object {}

	/// <summary>Plays nothing: prints what starts and stops. A blank clip has no length, so only a looping source goes on playing.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake;
		public bool isPlaying { get; private set; }
		public void Play()
		{
			isPlaying = loop;
			Console.WriteLine("[sound] play " + (clip == null ? "(none)" : clip.name));
		}
		public void Stop()
		{
			if (isPlaying) Console.WriteLine("[sound] stop " + (clip == null ? "(none)" : clip.name));
			isPlaying = false;
		}
	}

	/// <summary>Loads what lies under the shipped Resources folder: a file there is a TextAsset, anything else is missing art and gets a blank placeholder.</summary>
	public static class Resources
	{
		public static string strRoot = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
		private static readonly Dictionary<string, Object> dicLoaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (dicLoaded.TryGetValue(path, out Object o)) return o;
			string strDir = System.IO.Path.GetDirectoryName(System.IO.Path.Combine(strRoot, path));
			string strFile = System.IO.Directory.Exists(strDir)
				? System.IO.Directory.GetFiles(strDir).FirstOrDefault(f => System.IO.Path.GetFileNameWithoutExtension(f) == System.IO.Path.GetFileName(path))
				: null;
			// A path with no file gives a blank GameObject outside the scene, cached like a file;
			// Unity's Resources.Load returns null.
			if (strFile != null) o = new TextAsset { name = System.IO.Path.GetFileName(path), text = System.IO.File.ReadAllText(strFile) };
			else o = GameObject.Blank(System.IO.Path.GetFileName(path), false);
			dicLoaded[path] = o;
			return o;
		}
		public static T Load<T>(string path) where T : Object
		{
			Object o = Load(path);
			if (o is T t || typeof(T) == typeof(GameObject)) return o as T;
			if (!dicLoaded.TryGetValue(typeof(T).Name + ":" + path, out o))
			{
				// When the loaded object is not a T, a blank T is made and cached under the type
				// name and path; Unity returns null.
				o = (Object)Activator.CreateInstance(typeof(T), true);
				o.name = System.IO.Path.GetFileName(path);
				dicLoaded[typeof(T).Name + ":" + path] = o;
			}
			return (T)o;
		}
		/// <summary>
		/// Does nothing; Unity unloads assets that nothing references.
		/// </summary>
		public static void UnloadUnusedAssets() {}
	}

	/// <summary>Kept in a file outside the repo so progress lasts between runs (PLAYERPREFS_FILE names another).</summary>
	public static class PlayerPrefs
	{
		public static string strFilePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
			?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-standin", "playerprefs.txt");
		private static Dictionary<string, string> dicPrefs;

		private static Dictionary<string, string> Prefs
		{
			get
			{
				if (dicPrefs != null) return dicPrefs;
				dicPrefs = new Dictionary<string, string>();
				if (System.IO.File.Exists(strFilePath))
					foreach (string strLine in System.IO.File.ReadAllLines(strFilePath))
					{
						int i = strLine.IndexOf('\t');
						if (i > 0) dicPrefs[strLine.Substring(0, i)] = strLine.Substring(i + 1);
					}
				return dicPrefs;
			}
		}
		public static void Save()
		{
			System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strFilePath));
			System.IO.File.WriteAllLines(strFilePath, Prefs.Select(kv => kv.Key + "\t" + kv.Value));
		}
		/// <summary>
		/// Every change is written to the file at once; Unity keeps changes in memory until Save or
		/// quit.
		/// </summary>
		public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Prefs.TryGetValue(key, out string s) ? s : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return int.TryParse(GetString(key, null), out int i) ? i : defaultValue; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { Prefs.Remove(key); Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
		/// <summary>Stand-in only: forget what was read, so the file is read again (another file after strFilePath changes).</summary>
		public static void Reload() { dicPrefs = null; }
	}
}
