// Stand-in for the Unity engine (UnityEngine): the world, its frame loop, messages, coroutines and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	static class World
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(string name, bool additive, AsyncOperation op)> pendingLoads = new List<(string, bool, AsyncOperation)>();
		internal static int frameCount;
		internal static string activeScene;
		static readonly List<(string name, GameObject root)> loaded = new List<(string, GameObject)>();
		internal static event Action<string> SceneLoaded;
		internal static bool quitRequested;

		internal static void Reset()
		{
			foreach (GameObject g in roots.ToArray()) DestroyNow(g);
			roots.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			pendingLoads.Clear();
			frameCount = 0;
			activeScene = null;
			loaded.Clear();
			quitRequested = false;
			scenes = null;
			Time.ResetClock();
			Input.Reset();
			TouchScreenKeyboard.Reset();
			Animator.ResetEvents();
			Placeholders.spots = 0;
		}

		// ---- messages ----
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo FindMessage(Type type, string name)
		{
			lock (messages)
			{
				if (messages.TryGetValue((type, name), out MethodInfo m)) return m;
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition)
						.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				messages[(type, name)] = m;
				return m;
			}
		}

		internal static object Send(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = FindMessage(mb.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] a = ps.Length == 0 ? null : new object[] { args.Length > 0 ? args[0] : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				object r = m.Invoke(mb, a);
				// A message written as a coroutine (Start, OnApplicationQuit) runs as one.
				if (r is IEnumerator e) StartCoroutine(mb, e, null);
				return r;
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
			catch (ArgumentException ex) { Debug.LogException(ex); }
			return null;
		}

		// Awake, then OnEnable, for a behaviour whose object is active.
		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
			if (mb.enabled && !mb.enableCalled && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.enableCalled = true; Send(mb, "OnEnable"); }
		}

		static void Disable(MonoBehaviour mb)
		{
			if (!mb.enableCalled) return;
			mb.enableCalled = false;
			Send(mb, "OnDisable");
		}

		internal static void EnabledChanged(MonoBehaviour mb, bool value)
		{
			if (value) Wake(mb); else Disable(mb);
		}

		// The object's active-in-hierarchy state flipped: wake or sleep its active subtree.
		internal static void ActiveChanged(GameObject g, bool nowActive)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour mb)) continue;
				if (nowActive) Wake(mb);
				else { Disable(mb); StopCoroutines(mb, null); }
			}
			foreach (Transform child in g.transform.children.ToArray())
				if (child.gameObject.activeSelfField) ActiveChanged(child.gameObject, nowActive);
		}

		// A new tree (clone or scene) comes to life.
		internal static void Activate(GameObject g)
		{
			if (g.activeInHierarchy) ActiveChanged(g, true);
		}

		internal static IEnumerable<Component> ComponentsInTree(GameObject g, bool includeInactive)
		{
			if (g.destroyed || (!includeInactive && !g.activeInHierarchy)) yield break;
			foreach (Component c in g.components.ToArray())
				if (!c.destroyed) yield return c;
			foreach (Transform t in g.transform.children.ToArray())
				foreach (Component c in ComponentsInTree(t.gameObject, includeInactive))
					yield return c;
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject r in roots.ToArray())
				foreach (Component c in ComponentsInTree(r, false))
					if (c is MonoBehaviour mb && mb.enabled) list.Add(mb);
			return list;
		}

		static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject != null && !mb.gameObject.destroyed && mb.gameObject.activeInHierarchy;

		// ---- frame loop ----
		internal static void Frame()
		{
			// A frame here sends Start, then Update, then steps coroutines and animator events,
			// then sends LateUpdate. Unlike Unity, it never sends FixedUpdate or OnGUI.
			frameCount++;
			Time.Advance();
			WWW.AwaitInFlight();
			ProcessLoads();
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (!mb.started && Live(mb)) { mb.started = true; Send(mb, "Start"); }
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (mb.started && Live(mb)) Send(mb, "Update");
			StepCoroutines();
			Animator.FireEvents();
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (mb.started && Live(mb)) Send(mb, "LateUpdate");
			ProcessDestroys();
		}

		internal static void BroadcastAll(string message, params object[] args)
		{
			foreach (MonoBehaviour mb in LiveBehaviours()) Send(mb, message, args);
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			Coroutine co = new Coroutine { owner = owner, methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)owner && (methodName == null || co.methodName == methodName)) co.finished = true;
		}

		static void Step(Coroutine co)
		{
			co.lastStepFrame = frameCount;
			co.waitFor = null;
			while (!co.finished)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); co.finished = true; break; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.finished = true;
					continue;
				}
				object cur = top.Current;
				if (cur is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waitFor = cur;
				if (cur is WaitForSeconds w) co.waitUntil = Time.time + w.seconds;
				break;
			}
			if (co.finished) coroutines.Remove(co);
		}

		static bool Ready(Coroutine co)
		{
			switch (co.waitFor)
			{
				case WaitForSeconds _: return Time.time + 1e-4f >= co.waitUntil;
				case Coroutine other: return other.finished;
				case WWW www: return www.isDone;
				case AsyncOperation op: return op.isDone;
				// Any other yielded value, WaitForEndOfFrame included, resumes on the next frame's
				// coroutine step here. In Unity, WaitForEndOfFrame resumes at the end of the same
				// frame.
				default: return co.lastStepFrame < frameCount;
			}
		}

		static void StepCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.finished) { coroutines.Remove(co); continue; }
				MonoBehaviour o = co.owner;
				if (o.destroyed || o.gameObject == null || o.gameObject.destroyed || !o.gameObject.activeInHierarchy) { co.finished = true; coroutines.Remove(co); continue; }
				if (co.lastStepFrame < frameCount && Ready(co)) Step(co);
			}
		}

		// ---- destroy ----
		internal static void QueueDestroy(Object o)
		{
			if (o is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
			if (!pendingDestroy.Contains(o)) pendingDestroy.Add(o);
		}

		static void ProcessDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in g.components.ToArray()) DestroyComponent(c);
				if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
				else roots.Remove(g);
				g.destroyed = true;
			}
			else if (o is Component c)
			{
				DestroyComponent(c);
				c.gameObject?.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb)
			{
				Disable(mb);
				StopCoroutines(mb, null);
				if (mb.awoken) Send(mb, "OnDestroy");
			}
			c.destroyed = true;
		}

		// ---- scenes ----
		static List<string[]> scenes;

		static List<string[]> Scenes
		{
			get
			{
				if (scenes != null) return scenes;
				scenes = new List<string[]>();
				// The scene list here comes from scenes.txt in the game folder, not from Unity's
				// build settings. The first word of each line is the scene name, and a line
				// starting with # is skipped.
				string file = Path.Combine(EngineHost.GameDir, "scenes.txt");
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
						if (parts.Length > 0 && !parts[0].StartsWith("#")) scenes.Add(parts);
					}
				return scenes;
			}
		}

		// The scene on show: the last loaded one still there and active besides scene 0 (the root scene the others are
		// loaded beside), else scene 0, else the last one loaded alone.
		internal static bool IsSceneRoot(GameObject g) => loaded.Exists(l => ReferenceEquals(l.root, g));

		internal static string ShownScene()
		{
			loaded.RemoveAll(l => l.root == null);
			for (int i = loaded.Count - 1; i >= 0; i--)
				if (loaded[i].name != SceneName(0) && loaded[i].root.activeSelf) return loaded[i].name;
			return loaded.Count > 0 ? loaded[loaded.Count - 1].name : activeScene;
		}

		internal static string SceneName(int index) => index >= 0 && index < Scenes.Count ? Scenes[index][0] : null;

		internal static void RequestLoad(string name, bool additive, AsyncOperation op)
		{
			pendingLoads.Add((name, additive, op));
		}

		static void ProcessLoads()
		{
			foreach (var load in pendingLoads.ToArray())
			{
				if (load.op != null)
				{
					load.op.loadRequested = true;
					if (!load.op.allowSceneActivation) continue;
				}
				pendingLoads.Remove(load);
				LoadNow(load.name, load.additive);
				if (load.op != null) load.op.done = true;
			}
		}

		internal static void LoadNow(string name, bool additive)
		{
			string[] line = Scenes.FirstOrDefault(s => s[0] == name);
			if (line == null) { Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings."); return; }
			if (!additive)
			{
				// Every root object is destroyed here, unlike Unity, which keeps objects marked
				// DontDestroyOnLoad across a single-mode load.
				foreach (GameObject g in roots.ToArray()) DestroyNow(g);
				activeScene = name;
			}
			// A loaded scene here has none of its authored content. It is one placeholder root
			// named after the scene, carrying the components named on its line, or one component
			// named like the scene.
			GameObject root = new GameObject(name);
			root.placeholder = true;
			loaded.Add((name, root));
			// The controller, then any further components the scene holds (its services), in line order.
			foreach (string component in line.Length > 1 ? line.Skip(1) : new[] { name })
			{
				Type type = FindType(component);
				if (type != null && typeof(Component).IsAssignableFrom(type)) root.AddComponent(type);
			}
			SceneLoaded?.Invoke(name);
		}

		// The scenes' own content is not in the repo: a name no active object holds and no scene is called stands for an
		// object of the scene on show (a "Background"); its placeholder root makes it, as Find on a placeholder does.
		// One made before and made inactive since is not found, as in Unity.
		internal static GameObject SceneObject(string name)
		{
			if (Scenes.Any(s => s[0] == name)) return null;
			string shown = ShownScene();
			GameObject root = loaded.LastOrDefault(l => l.name == shown).root;
			if (root == null || !root.placeholder || !root.activeInHierarchy) return null;
			GameObject g = root.transform.FindPath(new[] { name }, 0, true).gameObject;
			return g.activeInHierarchy ? g : null;
		}

		internal static Type FindType(string name)
		{
			List<Assembly> asms = AppDomain.CurrentDomain.GetAssemblies().ToList();
			try { asms.Add(Assembly.Load("pot")); } catch (Exception) { }
			foreach (Assembly a in asms)
			{
				Type t = a.GetType(name, false);
				if (t != null) return t;
			}
			return null;
		}
	}
}
