// Stand-in for the Unity engine (UnityEngine): Object with Unity's null rules, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get => _name; set => _name = value ?? ""; }

		// As in Unity, a component made with new (on no object) is null.
		internal static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed && !(o is Component c && c.gameObjectField == null);

		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b)
		{
			bool an = !Alive(a), bn = !Alive(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : (o == null && destroyed);
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) { if (Alive(obj)) World.QueueDestroy(obj); }
		public static void DestroyObject(Object obj) => Destroy(obj);

		public static Object Instantiate(Object original)
		{
			if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return Cloner.Clone(go, null, null);
			if (original is Component c)
			{
				GameObject g = Cloner.Clone(c.gameObject, null, null, out Dictionary<object, object> map);
				return (Object)map[c];
			}
			Object copy = (Object)original.MemberwiseClone();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return Cloner.Clone(go, position, rotation);
			if (original is Component c)
			{
				Cloner.Clone(c.gameObject, position, rotation, out Dictionary<object, object> map);
				return (Object)map[c];
			}
			return Instantiate(original);
		}

		internal object ShallowCopy() => MemberwiseClone();
	}

	// Copies a GameObject tree: engine components as they are, game components by their serialized
	// fields (public or [SerializeField]), with references into the tree pointed at the copy.
	static class Cloner
	{
		internal static GameObject Clone(GameObject src, Vector3? pos, Quaternion? rot) => Clone(src, pos, rot, out _);

		internal static GameObject Clone(GameObject src, Vector3? pos, Quaternion? rot, out Dictionary<object, object> map)
		{
			map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(src, null, map);
			root.name = src.name + "(Clone)";
			root.instanceRoot = true;
			Transform t = root.transform;
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			if (pos.HasValue) t.position = pos.Value;
			else if (src.placeholder) Placeholders.Place(t);
			if (rot.HasValue) t.rotation = rot.Value;
			foreach (var pair in map)
				if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
			World.Activate(root);
			return root;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(src.name);
			g.placeholder = src.placeholder;
			g.layer = src.layer;
			g.tagName = src.tagName;
			g.activeSelfField = src.activeSelf;
			map[src] = g;
			map[src.transform] = g.transform;
			if (parent != null) g.transform.SetParentRaw(parent);
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy;
				if (c.GetType().Assembly == typeof(Object).Assembly)
				{
					copy = (Component)c.ShallowCopy();
					copy.ResetEngineState();
				}
				else
				{
					copy = (Component)Activator.CreateInstance(c.GetType(), true);
					foreach (FieldInfo f in SerializedFields(c.GetType()))
						if (TryCopy(f.GetValue(c), out object v)) f.SetValue(copy, v);
				}
				copy.gameObject = g;
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children.ToArray())
				if (!child.gameObject.destroyed) CopyTree(child.gameObject, g.transform, map);
			return g;
		}

		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		// A field value as Unity's serialization copies it; values it does not serialize are not copied.
		static bool TryCopy(object v, out object copy)
		{
			copy = v;
			if (v == null || v is Object || v is string || v.GetType().IsValueType) return true;
			// Arrays and lists are copied one level deep, and a [Serializable] class is copied
			// member by member. So a nested class object, or a class element of a list or array,
			// stays shared with the source. Unity's serialization copies those by value, giving
			// the clone its own.
			if (v is Array a) { copy = a.Clone(); return true; }
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) { copy = Activator.CreateInstance(t, v); return true; }
			if (t.IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate) && !(v is IEnumerable)) { copy = memberwiseClone.Invoke(v, null); return true; }
			return false;
		}

		internal static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.Name == "gameObject") continue;
					object v = f.GetValue(c);
					if (v == null) continue;
					if (v is Object && map.TryGetValue(v, out object nv)) { f.SetValue(c, nv); continue; }
					if (v is Object[] arr)
					{
						bool hit = false;
						foreach (Object o in arr) if (o != null && map.ContainsKey(o)) hit = true;
						if (!hit) continue;
						Array copy = (Array)arr.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (arr[i] is object o && map.TryGetValue(o, out object m)) copy.SetValue(m, i);
						f.SetValue(c, copy);
					}
					else if (v is IList list && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
					{
						// In place: a clone's lists are its own already, and code that holds the list (Add on it while a
						// component gives way) keeps seeing the one its object reads.
						for (int i = 0; i < list.Count; i++)
							if (list[i] != null && map.TryGetValue(list[i], out object m)) list[i] = m;
					}
				}
		}

		static readonly Dictionary<Type, List<FieldInfo>> serialized = new Dictionary<Type, List<FieldInfo>>();

		internal static List<FieldInfo> SerializedFields(Type type)
		{
			lock (serialized)
			{
				if (serialized.TryGetValue(type, out var list)) return list;
				list = new List<FieldInfo>();
				for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
						if (f.IsPublic || f.IsDefined(typeof(SerializeFieldAttribute), true)) list.Add(f);
					}
				serialized[type] = list;
				return list;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeFieldAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponentAttribute : Attribute
	{
		internal readonly Type type;
		public RequireComponentAttribute(Type requiredComponent) { type = requiredComponent; }
	}
}
