// Unity stand-in: the engine loop that Unity would run. The host (example/ or tests/) registers
// the scene table, loads the first scene and steps frames; SceneManager.LoadScene goes through here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Every frame moves the clock on by exactly this 1/30 second, so Time.deltaTime is fixed
		/// here, unlike Unity, where it follows the real frame time.
		/// </summary>
		public const float fFrameTime = 1f / 30f;
		private static readonly Dictionary<string, Action> dicScenes = new Dictionary<string, Action>();
		private static readonly List<GameObject> listObjects = new List<GameObject>();
		private static readonly List<MonoBehaviour> listStarts = new List<MonoBehaviour>();
		private static readonly List<(MonoBehaviour mb, string strName, float fTime)> listInvokes = new List<(MonoBehaviour, string, float)>();
		private static readonly List<Coroutine> listCoroutines = new List<Coroutine>();
		private static string strPendingScene;
		private static int iFrame;
		// 0: running, 1: the scene's table is building it (Awake waits), 2: its objects are waking
		private static int iLoadPhase;

		public static string strSceneName { get; private set; }
		public static IEnumerable<GameObject> Objects { get { return listObjects.Where(go => !go.bDestroyed); } }

		public static void AddScene(string strName, Action build) { dicScenes[strName] = build; }

		/// <summary>Ends every object, kept ones too, and sets the clock back to 0.</summary>
		public static void Reset()
		{
			foreach (GameObject go in listObjects.ToList()) if (go.transform.parent == null) DestroyObject(go);
			listObjects.Clear(); listStarts.Clear(); listInvokes.Clear(); listCoroutines.Clear();
			strPendingScene = null; strSceneName = null; iFrame = 0;
			listExceptions.Clear();
			Time.time = 0f; Time.deltaTime = 0f;
			// The seed is fixed at 0, so Random gives the same sequence on each run, unlike Unity,
			// which seeds it from an arbitrary value at startup.
			Random.InitState(0);
		}

		/// <summary>Runs frames until that many seconds have passed.</summary>
		public static void Step(float fSeconds)
		{
			int iFrames = (int)Math.Round(fSeconds / fFrameTime);
			for (int i = 0; i < iFrames; i++) Frame();
		}

		public static void Frame()
		{
			iFrame++;
			Time.deltaTime = fFrameTime;
			Time.time = iFrame * fFrameTime;
			RunStarts();
			foreach (MonoBehaviour mb in Behaviours().ToList())
				if (mb.bStarted && mb.isActiveAndEnabled) CallMessage(mb, "Update", null, false);
			foreach (var inv in listInvokes.ToList())
			{
				if (inv.fTime > Time.time + 1e-4f || !listInvokes.Remove(inv) || inv.mb.bDestroyed) continue;
				CallMessage(inv.mb, inv.strName, null, false);
			}
			foreach (Coroutine co in listCoroutines.ToList())
				if (!co.bDone && !co.owner.bDestroyed && co.iWakeFrame <= iFrame && co.fWakeTime <= Time.time + 1e-4f && (co.waitFor == null || co.waitFor.bDone))
					Advance(co);
			listCoroutines.RemoveAll(co => co.bDone);
			Flush();
		}

		/// <summary>Runs what Unity would run before the next frame: pending Starts and a pending scene load.</summary>
		public static void Flush()
		{
			RunStarts();
			while (strPendingScene != null)
			{
				string strName = strPendingScene;
				strPendingScene = null;
				Load(strName);
			}
		}

		public static GameObject FindActive(string strName)
		{
			return Objects.FirstOrDefault(go => go.name == strName && go.activeInHierarchy);
		}

		internal static void RequestLoad(string strName)
		{
			if (!dicScenes.ContainsKey(strName)) { Debug.LogError("Scene '" + strName + "' is not in the scene table"); return; }
			strPendingScene = strName;
		}

		private static void Load(string strName)
		{
			foreach (GameObject go in listObjects.ToList())
				if (go.transform.parent == null && !go.bKeep) DestroyObject(go);
			listObjects.RemoveAll(go => go.bDestroyed);
			Console.WriteLine("[scene] " + strName);
			strSceneName = strName;
			iLoadPhase = 1;
			dicScenes[strName]();
			List<GameObject> listNew = listObjects.Where(go => !go.bKeep).ToList();
			foreach (GameObject go in listNew)
				foreach (Component c in go.listComponents.ToList()) FillFields(c);
			iLoadPhase = 2;
			foreach (GameObject go in listNew)
				if (go.activeInHierarchy)
					foreach (Component c in go.listComponents.ToList()) if (c is MonoBehaviour mb) Activate(mb);
			iLoadPhase = 0;
			RunStarts();
		}

		/// <summary>Every serialized reference field (public or [SerializeField]) of a GameObject or stand-in
		/// component type that the scene left null gets the scene object of the field's name, or a blank placeholder.</summary>
		private static void FillFields(Component c)
		{
			if (!(c is MonoBehaviour) || c.GetType().Assembly == typeof(Host).Assembly) return;
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!fi.IsPublic && fi.GetCustomAttribute<SerializeField>() == null) continue;
					// Unity's serializer gives a string field an empty string, never null
					if (fi.FieldType == typeof(string) && fi.GetValue(c) == null) { fi.SetValue(c, ""); continue; }
					bool bGo = fi.FieldType == typeof(GameObject);
					bool bStub = typeof(Component).IsAssignableFrom(fi.FieldType) && fi.FieldType.Assembly == typeof(Host).Assembly && !fi.FieldType.IsAbstract;
					if (!(bGo || bStub) || (fi.GetValue(c) as Object) != null) continue;
					GameObject go = Objects.FirstOrDefault(o => o.name == fi.Name) ?? GameObject.Blank(fi.Name, true);
					fi.SetValue(c, bGo ? (object)go : go.GetComponent(fi.FieldType) ?? go.AddComponent(fi.FieldType));
				}
		}

		internal static void Register(GameObject go)
		{
			go.bInScene = true;
			listObjects.Add(go);
		}

		private static IEnumerable<MonoBehaviour> Behaviours()
		{
			return listObjects.Where(go => !go.bDestroyed && go.activeInHierarchy).SelectMany(go => go.listComponents.OfType<MonoBehaviour>());
		}

		internal static void ComponentAdded(Component c)
		{
			if (!(c is MonoBehaviour mb) || iLoadPhase == 1 || !c.gameObject.activeInHierarchy) return;
			if (iLoadPhase == 2) FillFields(c);
			Activate(mb);
		}

		private static void Activate(MonoBehaviour mb)
		{
			if (mb.bDestroyed) return;
			if (!mb.bAwoken) { mb.bAwoken = true; CallMessage(mb, "Awake", null, false); }
			if (mb.bEnabled && !mb.bDestroyed && mb.gameObject.activeInHierarchy)
			{
				CallMessage(mb, "OnEnable", null, false);
				if (!mb.bStarted && !listStarts.Contains(mb)) listStarts.Add(mb);
			}
		}

		private static void RunStarts()
		{
			while (listStarts.Count > 0)
			{
				MonoBehaviour mb = listStarts[0];
				listStarts.RemoveAt(0);
				if (mb.bStarted || !mb.isActiveAndEnabled || mb.bDestroyed) continue;
				mb.bStarted = true;
				CallMessage(mb, "Start", null, false);
			}
		}

		internal static void ActiveChanged(GameObject go, bool bNowActive)
		{
			foreach (Component c in go.listComponents.ToList())
			{
				if (!(c is MonoBehaviour mb) || mb.bDestroyed) continue;
				if (bNowActive) { if (iLoadPhase != 1) Activate(mb); }
				else
				{
					if (mb.bAwoken && mb.bEnabled) CallMessage(mb, "OnDisable", null, false);
					StopCoroutines(mb, null);
				}
			}
			foreach (Transform tr in go.transform.listChildren.ToList())
				if (tr.gameObject.bActiveSelf) ActiveChanged(tr.gameObject, bNowActive);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!(b is MonoBehaviour mb) || !b.gameObject.activeInHierarchy || iLoadPhase == 1) return;
			if (b.bEnabled) Activate(mb);
			else if (mb.bAwoken) CallMessage(mb, "OnDisable", null, false);
		}

		internal static void DestroyObject(GameObject go)
		{
			if (go.bDestroyed) return;
			foreach (Transform tr in go.transform.listChildren.ToList()) DestroyObject(tr.gameObject);
			if (go.activeInHierarchy) ActiveChanged(go, false);
			foreach (Component c in go.listComponents.ToList()) DestroyComponent(c);
			go.transform.SetParent(null);
			go.bDestroyed = true;
		}

		internal static void DestroyComponent(Component c)
		{
			if (c.bDestroyed) return;
			if (c is MonoBehaviour mb)
			{
				if (mb.bAwoken && mb.bEnabled && mb.gameObject.activeInHierarchy && !mb.gameObject.bDestroyed) CallMessage(mb, "OnDisable", null, false);
				if (mb.bAwoken) CallMessage(mb, "OnDestroy", null, false);
				CancelInvoke(mb, null);
				StopCoroutines(mb, null);
			}
			c.bDestroyed = true;
		}

		internal static GameObject Clone(GameObject goSrc, Transform trParent)
		{
			GameObject go = new GameObject(trParent == null ? goSrc.name + "(Clone)" : goSrc.name);
			go.tag = goSrc.tag;
			go.bPlaceholder = goSrc.bPlaceholder;
			go.bActiveSelf = goSrc.bActiveSelf;
			go.transform.localPosition = goSrc.transform.localPosition;
			go.transform.localScale = goSrc.transform.localScale;
			go.transform.localEulerAngles = goSrc.transform.localEulerAngles;
			go.transform.SetParent(trParent);
			foreach (Component c in goSrc.listComponents)
			{
				if (c is Transform || c.bDestroyed) continue;
				// Components are copied field by field, so arrays, lists and references to objects
				// inside the copied hierarchy stay shared with the source. Unity's Instantiate
				// instead copies serialized arrays and points such references at the new copies.
				Component cNew = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				cNew.gameObject = go;
				if (cNew is MonoBehaviour mb) { mb.bAwoken = false; mb.bStarted = false; }
				go.listComponents.Add(cNew);
			}
			foreach (Transform tr in goSrc.transform.listChildren) Clone(tr.gameObject, go.transform);
			if (trParent == null && go.activeInHierarchy) ActiveChanged(go, true);
			return go;
		}

		/// <summary>Calls the method of that name on the component, found up the class chain, private ones too;
		/// with the value where the method takes one parameter.</summary>
		internal static bool CallMessage(Component c, string strName, object value, bool bWithValue)
		{
			MethodInfo mi = FindMethod(c.GetType(), strName, bWithValue && value != null ? 1 : 0) ?? FindMethod(c.GetType(), strName, bWithValue && value != null ? 0 : 1);
			if (mi == null) return false;
			object[] args = mi.GetParameters().Length == 0 ? null : new object[] { value };
			try { mi.Invoke(c, args); }
			catch (TargetInvocationException ex) { LogException(ex.InnerException); }
			return true;
		}

		/// <summary>As Unity does, a script's exception is logged and the frame goes on.</summary>
		public static readonly List<Exception> listExceptions = new List<Exception>();
		private static void LogException(Exception ex)
		{
			listExceptions.Add(ex);
			Debug.LogError(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
		}

		internal static MethodInfo FindMethod(Type type, string strName, int iParams)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == strName && m.GetParameters().Length == iParams);
				if (mi != null) return mi;
			}
			return null;
		}

		internal static void AddInvoke(MonoBehaviour mb, string strName, float fTime)
		{
			listInvokes.Add((mb, strName, Time.time + fTime));
		}
		internal static bool IsInvoking(MonoBehaviour mb, string strName)
		{
			return listInvokes.Any(inv => inv.mb == mb && (strName == null || inv.strName == strName));
		}
		internal static void CancelInvoke(MonoBehaviour mb, string strName)
		{
			listInvokes.RemoveAll(inv => ReferenceEquals(inv.mb, mb) && (strName == null || inv.strName == strName));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator e, string strName)
		{
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { e = e, owner = mb, strName = strName };
			listCoroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb, string strName)
		{
			foreach (Coroutine co in listCoroutines)
				if (ReferenceEquals(co.owner, mb) && (strName == null || co.strName == strName)) co.bDone = true;
		}

		private static void Advance(Coroutine co)
		{
			co.waitFor = null;
			bool bMore;
			try { bMore = co.e.MoveNext(); }
			catch (Exception ex) { co.bDone = true; LogException(ex); return; }
			if (!bMore || co.bDone) { co.bDone = true; return; }
			object cur = co.e.Current;
			// Any yielded value other than those handled below only waits one frame here, whereas
			// Unity's WaitForEndOfFrame, for one, resumes within the same frame.
			co.iWakeFrame = iFrame + 1;
			co.fWakeTime = 0f;
			if (cur is WaitForSeconds wfs) co.fWakeTime = Time.time + wfs.fSeconds;
			else if (cur is Coroutine sub) co.waitFor = sub;
			else if (cur is IEnumerator ie) co.waitFor = StartCoroutine(co.owner, ie, null);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads the named scene of the host's table before the next frame, as Unity does.</summary>
		public static void LoadScene(string sceneName) { Host.RequestLoad(sceneName); }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
}
