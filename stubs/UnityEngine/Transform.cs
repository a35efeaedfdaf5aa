// Stand-in for the Unity engine (UnityEngine): Transform, the parent/child tree with local and world maths.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 _localPosition = Vector3.zero;
		Quaternion _localRotation = Quaternion.identity;
		Vector3 _localScale = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
		public Quaternion localRotation { get => _localRotation; set => _localRotation = value; }
		public Vector3 localScale { get => _localScale; set => _localScale = value; }

		public Vector3 position
		{
			get => parentT == null ? _localPosition : parentT.TransformPoint(_localPosition);
			set => _localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentT == null ? _localRotation : parentT.rotation * _localRotation;
			set => _localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}

		/// <summary>
		/// World scale here is the component-wise product of the local scales up the tree, with
		/// rotation ignored. Unity's lossyScale also allows for rotated parents with non-uniform
		/// scale.
		/// </summary>
		public Vector3 lossyScale => parentT == null ? _localScale : Vector3.Scale(parentT.lossyScale, _localScale);
		public Vector3 forward => rotation * Vector3.forward;

		internal Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public Transform parent
		{
			get => parentT;
			set
			{
				if (value == parentT) return;
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				bool was = gameObject.activeInHierarchy;
				SetParentRaw(value);
				position = pos;
				rotation = rot;
				Vector3 ps = parentT == null ? Vector3.one : parentT.lossyScale;
				_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
				if (was != gameObject.activeInHierarchy) World.ActiveChanged(gameObject, !was);
			}
		}

		// Re-links the tree without keeping the world placement.
		internal void SetParentRaw(Transform p)
		{
			if (ReferenceEquals(p, null) || p.destroyed) p = null;
			if (parentT != null) parentT.children.Remove(this);
			else World.roots.Remove(gameObject);
			parentT = p;
			if (p != null) p.children.Add(this);
			else World.roots.Add(gameObject);
		}

		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Transform FindChild(string name)
		{
			if (name == null) return null;
			return FindPath(name.Split('/'), 0, true);
		}

		// Follows a path of child names; a placeholder makes a missing child on the spot.
		internal Transform FindPath(string[] parts, int start, bool make)
		{
			Transform t = this;
			for (int i = start; i < parts.Length && t != null; i++)
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (!c.gameObject.destroyed && c.gameObject.name == parts[i]) { next = c; break; }
				// Under a placeholder object, a missing child is created on the spot, so FindChild
				// finds it. Unity's lookup never creates objects and returns null for a missing
				// child.
				if (next == null && make && t.gameObject.placeholder) next = Placeholders.MakeChild(t.gameObject, parts[i]).transform;
				t = next;
			}
			return t;
		}

		public void Rotate(Vector3 eulerAngles) => _localRotation = _localRotation * Quaternion.Euler(eulerAngles);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}
}
