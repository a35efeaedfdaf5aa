// Stand-in for the Unity engine (UnityEngine): GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool placeholder;
		internal bool instanceRoot;	// the top of an Instantiate copy: a prefab instance has its own content
		internal bool asset;	// a prefab loaded as an asset: outside the scene, never active
		internal string tagName = "Untagged";
		internal bool activeSelfField = true;
		readonly Transform _transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform.gameObject = this;
			components.Add(_transform);
			World.roots.Add(this);
		}

		public Transform transform => _transform;
		public GameObject gameObject => this;
		public int layer { get; set; }
		internal string tag { get => tagName; set => tagName = value; }

		public bool activeSelf => activeSelfField;
		public bool activeInHierarchy
		{
			get
			{
				Transform t = _transform;
				for (; t.parentT != null; t = t.parentT)
					if (!t.gameObject.activeSelfField) return false;
				return t.gameObject.activeSelfField && !t.gameObject.asset;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfField == value) return;
			bool was = activeInHierarchy;
			activeSelfField = value;
			if (was != activeInHierarchy) World.ActiveChanged(this, !was);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(string className) => AddComponent(World.FindType(className) ?? throw new ArgumentException("AddComponent: no class named " + className));

		internal Component AddComponent(Type type)
		{
			type = Placeholders.Concrete(type);
			if (type == null) return null;
			// As Unity does: the components a [RequireComponent] names are added first, unless already there.
			foreach (RequireComponentAttribute r in type.GetCustomAttributes(typeof(RequireComponentAttribute), true))
				if (r.type != null && !components.Exists(x => !x.destroyed && r.type.IsInstanceOfType(x))) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (placeholder && c is Collider2D && !components.Exists(x => x != c && x is Collider2D)) Placeholders.Place(transform);
			if (placeholder) Placeholders.Fill(c);
			if (c is Animator an) an.PlayDefault();
			if (c is MonoBehaviour mb && activeInHierarchy) World.Wake(mb);
			return c;
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			// Unity's GetComponent only looks, and returns null when nothing matches. On a
			// placeholder object this one goes on to add the missing component and marks it
			// madeOnSpot.
			if (!placeholder || destroyed || !typeof(Component).IsAssignableFrom(type)) return null;
			Component made = components.Find(x => x.madeOnSpot && !x.destroyed && type.IsSubclassOf(x.GetType()));
			Component added = AddComponent(type);
			if (added != null) added.madeOnSpot = true;
			if (made != null && added != null) Placeholders.GiveWay(made, added);
			// A hit box asked of content that holds no behaviour of the game (a dialog's frame the code resizes) is off: a
			// control's own hit area sits on the control, and a bare one in front of it would take its taps.
			if (added is Collider2D box && !components.Exists(x => x is MonoBehaviour && !x.destroyed)) box.enabled = false;
			return added;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		public T GetComponentInChildren<T>()
		{
			foreach (Component c in World.ComponentsInTree(this, false))
				if (c is T t) return t;
			// A placeholder makes the component on itself.
			return placeholder && activeInHierarchy ? (T)(object)GetComponent(typeof(T)) : default;
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in World.ComponentsInTree(this, false))
				if (c is T t) list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = _transform; t != null; t = t.parentT)
				foreach (Component c in t.gameObject.components)
					if (!c.destroyed && c is T found) return found;
			return default;
		}

		public Collider2D collider2D => (Collider2D)GetComponent(typeof(Collider2D));
		public ParticleSystem particleSystem => (ParticleSystem)GetComponent(typeof(ParticleSystem));

		public static GameObject Find(string name)
		{
			if (name == null) return null;
			string[] parts = name.TrimStart('/').Split('/');
			bool rooted = name.StartsWith("/");
			foreach (GameObject root in World.roots.ToArray())
			{
				if (root.destroyed || !root.activeSelfField) continue;
				if (parts.Length > 1 || rooted)
				{
					if (root.name != parts[0]) continue;
					Transform t = root.transform.FindPath(parts, 1, false);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				else
				{
					GameObject g = FindActive(root, name);
					if (g != null) return g;
				}
			}
			return parts.Length == 1 && !rooted ? World.SceneObject(name) : null;
		}

		static GameObject FindActive(GameObject g, string name)
		{
			if (g.destroyed || !g.activeSelfField) return null;
			if (g.name == name) return g;
			foreach (Transform c in g.transform.children.ToArray())
			{
				GameObject r = FindActive(c.gameObject, name);
				if (r != null) return r;
			}
			return null;
		}

		/// <summary>
		/// A tag that no object carries gives null here, even when the tag is not defined. Unity
		/// throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject root in World.roots.ToArray())
				foreach (Component c in World.ComponentsInTree(root, false))
					if (c is Transform && c.gameObject.tagName == tag) return c.gameObject;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject gameObjectField;
		internal bool madeOnSpot;	// made by GetComponent on a placeholder

		public GameObject gameObject { get => gameObjectField; internal set => gameObjectField = value; }
		public Transform transform => gameObjectField?.transform;
		public override string name { get => gameObjectField != null ? gameObjectField.name : base.name; set { if (gameObjectField != null) gameObjectField.name = value; else base.name = value; } }
		public string tag { get => gameObjectField.tagName; set => gameObjectField.tagName = value; }

		public T GetComponent<T>() => gameObjectField.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObjectField.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => gameObjectField.GetComponentsInChildren<T>();

		public Camera camera => (Camera)gameObjectField.GetComponent(typeof(Camera));
		public Collider2D collider2D => (Collider2D)gameObjectField.GetComponent(typeof(Collider2D));
		public GUIText guiText => (GUIText)gameObjectField.GetComponent(typeof(GUIText));
		public ParticleSystem particleSystem => (ParticleSystem)gameObjectField.GetComponent(typeof(ParticleSystem));
		public Renderer renderer => (Renderer)gameObjectField.GetComponent(typeof(Renderer));

		// After a copy of an engine component, the engine's own bookkeeping starts fresh.
		internal virtual void ResetEngineState() { destroyed = false; }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour mb && gameObject != null && gameObject.activeInHierarchy) World.EnabledChanged(mb, value);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableCalled;

		public Coroutine StartCoroutine(IEnumerator routine) => World.StartCoroutine(this, routine, null);

		public Coroutine StartCoroutine(string methodName)
		{
			var m = World.FindMessage(GetType(), methodName);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return World.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName) => World.StopCoroutines(this, methodName);
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.finished = true; }

		internal override void ResetEngineState() { base.ResetEngineState(); awoken = started = enableCalled = false; }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal float waitUntil;
		internal int lastStepFrame = -1;
		internal bool finished;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		internal bool loadRequested;
		bool _allow = true;
		internal AsyncOperation() { }
		public bool allowSceneActivation { get => _allow; set => _allow = value; }
		/// <summary>
		/// Progress takes only three values here: 0 before a load is asked for, 0.9 once it is, and
		/// 1 when done. Unity's progress rises gradually while the scene loads.
		/// </summary>
		public float progress => done ? 1f : (loadRequested ? 0.9f : 0f);
		internal bool isDone => done;
	}
}
