// Stand-in for the Unity engine (UnityEngine): placeholders for scene and prefab content, which is not in the repo.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Placeholders
	{
		const int MaxDepth = 4;

		// The type AddComponent makes for a type asked for by a field or GetComponent.
		internal static Type Concrete(Type t)
		{
			if (t == typeof(Collider2D)) return typeof(BoxCollider2D);
			if (t == typeof(Renderer)) return typeof(SpriteRenderer);
			if (t == typeof(Transform) || t.IsAbstract || t.IsInterface || !typeof(Component).IsAssignableFrom(t)) return null;
			return t;
		}

		static bool KindOf(Type t, HashSet<Type> kinds)
		{
			for (; t != null; t = t.BaseType) if (kinds.Contains(t)) return true;
			return false;
		}

		internal static GameObject MakeChild(GameObject parent, string name)
		{
			GameObject g = new GameObject(name);
			g.placeholder = true;
			g.transform.SetParentRaw(parent.transform);
			return g;
		}

		// Each null serialized field of a GameObject or Component type gets a child named after the field.
		internal static void Fill(Component c)
		{
			GameObject g = c.gameObject;
			int depth = 0;
			// Depth counts within the prefab instance the component sits in (an instance's content is its prefab's).
			for (Transform t = g.transform; !t.gameObject.instanceRoot && t.parentT != null && t.parentT.gameObject.placeholder; t = t.parentT) depth++;
			if (depth >= MaxDepth) return;
			HashSet<Type> path = new HashSet<Type>();
			Transform top = g.transform;
			for (Transform t = g.transform; t != null; t = t.parentT)
			{
				foreach (Component pc in t.gameObject.components) path.Add(pc.GetType());
				top = t;
			}
			// The kinds of the root's own components (their game base classes too, e.g. a scene controller's base):
			// a field of such a kind points at a root like it, not at content inside this one.
			HashSet<Type> rootKinds = new HashSet<Type>();
			// A prefab instance or asset on its own is no scene: its kinds say nothing of that.
			if (!top.gameObject.instanceRoot && !top.gameObject.asset)
			foreach (Component rc in top.gameObject.components)
				for (Type b = rc.GetType(); b != null && b.Assembly != typeof(Object).Assembly; b = b.BaseType) rootKinds.Add(b);
			foreach (FieldInfo f in Cloner.SerializedFields(c.GetType()))
			{
				Type ft = f.FieldType;
				bool isGo = ft == typeof(GameObject);
				if (!isGo && !typeof(Component).IsAssignableFrom(ft)) continue;
				if (f.GetValue(c) is Object existing && existing) continue;
				if (!isGo && ft != typeof(Transform) && (path.Contains(ft) || Concrete(ft) == null)) continue;
				if (!isGo && KindOf(ft, rootKinds)) continue;
				Transform child = g.transform.FindPath(new[] { f.Name }, 0, false);
				GameObject cg = child != null ? child.gameObject : MakeChild(g, f.Name);
				object value = isGo ? cg : ft == typeof(Transform) ? cg.transform : (object)cg.GetComponent(ft);
				f.SetValue(c, value);
			}
			// A GameObject the code keeps in an unserialized field and looks up itself stands in the prefab as a child
			// named like the field: the child is made, the field is left to the code.
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.FieldType == typeof(GameObject) && !f.IsDefined(typeof(SerializeFieldAttribute), true) && f.GetValue(c) == null
						&& g.transform.FindPath(new[] { f.Name }, 0, false) == null)
						MakeChild(g, f.Name);
		}
	}
}
