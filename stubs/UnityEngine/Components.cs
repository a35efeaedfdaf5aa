// Stand-in for the Unity engine (UnityEngine): renderers, text, animator, audio, camera, colliders and physics queries. Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public override Bounds bounds
		{
			get
			{
				if (sprite == null) return base.bounds;
				Bounds local = sprite.bounds;
				Bounds b = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
				Vector3 e = local.size * 0.5f;
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
				return b;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public int fontSize { get; set; }
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Canvas : Behaviour { }

	public class ParticleSystem : Component
	{
		// Nothing is emitted, so a system is never alive.
		public bool IsAlive() => false;
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime { get; internal set; }
	}

	// Result types of Animator.GetCurrentAnimationClipState.
	public struct AnimationInfo
	{
		public AnimationClip clip { get; internal set; }
	}

	public class AnimationClip : Object { }

	// There are no clips (they are art, not in the repo). Their end events come from the table
	// animation-events.txt shipped with the game: "Type parameter value Method". A set that changes a
	// parameter to a listed value starts that clip; a frame later (a blank clip's length, while the
	// animator runs) the Method is sent to the listed Type's behaviours on the animator's object or,
	// where a placeholder put a field's animator on a child, to the behaviour holding that field.
	// A row with parameter "-" is the default state's clip: it starts when the animator is added
	// beside that Type and its event comes the value's seconds later.
	public class Animator : Behaviour
	{
		Dictionary<string, int> ints = new Dictionary<string, int>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public float speed { get; set; } = 1f;
		public void SetInteger(string name, int value) { if (GetInteger(name) != value) StartClip(name, value.ToString()); ints[name] = value; }
		public int GetInteger(string name) => ints.TryGetValue(name, out int v) ? v : 0;
		public void SetBool(string name, bool value) { if ((bools.TryGetValue(name, out bool v) && v) != value) StartClip(name, value ? "true" : "false"); bools[name] = value; }
		public void Play(string stateName) { }
		public void ForceStateNormalizedTime(float normalizedTime) { }
		// There are no clips: every state has played to its end at once.
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = 1f };
		public AnimationInfo[] GetCurrentAnimationClipState(int layerIndex) => new AnimationInfo[0];

		internal override void ResetEngineState()
		{
			base.ResetEngineState();
			ints = new Dictionary<string, int>(ints);
			bools = new Dictionary<string, bool>(bools);
		}

		static List<string[]> table;
		static readonly List<(Animator animator, string parameter, string value, int due)> playing = new List<(Animator, string, string, int)>();

		static List<string[]> Table
		{
			get
			{
				if (table != null) return table;
				table = new List<string[]>();
				string file = System.IO.Path.Combine(EngineHost.GameDir, "animation-events.txt");
				if (System.IO.File.Exists(file))
					foreach (string line in System.IO.File.ReadAllLines(file))
					{
						string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
						if (parts.Length == 4 && !parts[0].StartsWith("#")) table.Add(parts);
					}
				return table;
			}
		}

		void StartClip(string parameter, string value)
		{
			playing.RemoveAll(p => p.animator == this && p.parameter == parameter);
			if (Table.Any(l => l[1] == parameter && l[2] == value)) playing.Add((this, parameter, value, World.frameCount + 1));
		}

		// The clip an animator plays from its default state (rows with parameter "-" and the seconds to the event as value)
		// starts when the animator is added beside a behaviour of the row's type (a scene root holding both).
		internal void PlayDefault()
		{
			foreach (string[] l in Table)
				if (l[1] == "-" && gameObject.components.Exists(c => !c.destroyed && IsA(c.GetType(), l[0])))
					playing.Add((this, "-", l[2], World.frameCount + (int)(float.Parse(l[2], System.Globalization.CultureInfo.InvariantCulture) * 30)));
		}

		internal static void ResetEvents() { table = null; playing.Clear(); }

		internal static void FireEvents()
		{
			foreach (var p in playing.ToArray())
			{
				Animator a = p.animator;
				if (a.destroyed || a.gameObject == null || a.gameObject.destroyed) { playing.Remove(p); continue; }
				if (p.due > World.frameCount || !a.enabled || a.speed == 0 || !a.gameObject.activeInHierarchy) continue;
				playing.Remove(p);
				foreach (MonoBehaviour mb in a.Receivers())
					foreach (string[] l in Table)
						if (l[1] == p.parameter && l[2] == p.value && !mb.destroyed && IsA(mb.GetType(), l[0])) World.Send(mb, l[3]);
			}
		}

		static bool IsA(Type t, string name)
		{
			for (; t != null; t = t.BaseType) if (t.Name == name) return true;
			return false;
		}

		List<MonoBehaviour> Receivers()
		{
			List<MonoBehaviour> list = gameObject.components.OfType<MonoBehaviour>().ToList();
			for (Transform t = transform.parentT; t != null; t = t.parentT)
				foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>())
					if (Cloner.SerializedFields(mb.GetType()).Any(f => f.GetValue(mb) == (object)this)) list.Add(mb);
			return list;
		}
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public AudioClip clip { get; set; }
		public bool isPlaying => playing && clip != null;
		public void Play() => playing = clip != null;
		public void Stop() => playing = false;
		public void Pause() => playing = false;
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class Camera : Behaviour
	{
		float? _aspect;
		public float orthographicSize { get; set; } = 5f;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public int cullingMask { get; set; } = -1;
		public float depth { get; set; }
		public bool isOrthoGraphic => true;
		public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		public int pixelWidth => (int)pixelRect.width;
		public int pixelHeight => (int)pixelRect.height;
		public float aspect { get => _aspect ?? (pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight); set => _aspect = value; }

		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject r in World.roots.ToArray())
					foreach (Component c in World.ComponentsInTree(r, false))
						if (c is Camera cam && cam.enabled)
						{
							if (cam.gameObject.tagName == "MainCamera") return cam;
							if (first == null) first = cam;
						}
				if (first != null) return first;
				// With no camera on, the scene on show has its own main camera, as each Unity scene does (ui_servicecompletion's).
				GameObject main = World.SceneObject("Main Camera");
				if (main == null) return null;
				main.tagName = "MainCamera";
				return main.GetComponent<Camera>() ?? main.AddComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Rect pr = pixelRect;
			float vx = (p.x - pr.x) / pr.width, vy = (p.y - pr.y) / pr.height;
			Vector3 local = new Vector3((vx * 2f - 1f) * orthographicSize * aspect, (vy * 2f - 1f) * orthographicSize, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Rect pr = pixelRect;
			Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			return new Vector3(pr.x + (local.x / (orthographicSize * aspect) + 1f) / 2f * pr.width,
				pr.y + (local.y / orthographicSize + 1f) / 2f * pr.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward);
	}

	public class Collider2D : Behaviour
	{
		public bool OverlapPoint(Vector2 point) => enabled && gameObject.activeInHierarchy && Hit(point);
		internal virtual bool Hit(Vector2 point) => false;
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1, 1);
		public Vector2 center { get; set; }

		internal override bool Hit(Vector2 point)
		{
			Vector3 p = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
			return Math.Abs(p.x - center.x) <= Math.Abs(size.x) / 2f && Math.Abs(p.y - center.y) <= Math.Abs(size.y) / 2f;
		}

		public override Bounds bounds
		{
			get
			{
				Bounds b = new Bounds(transform.TransformPoint(center), Vector3.zero);
				for (int i = 0; i < 4; i++)
					b.Encapsulate(transform.TransformPoint(new Vector3(center.x + ((i & 1) == 0 ? -size.x : size.x) / 2f, center.y + ((i & 2) == 0 ? -size.y : size.y) / 2f, 0)));
				return b;
			}
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }

		internal override bool Hit(Vector2 point)
		{
			Vector3 c = transform.position;
			return ((Vector2)c - point).sqrMagnitude <= WorldRadius * WorldRadius;
		}

		public override Bounds bounds => new Bounds(transform.position, new Vector3(WorldRadius * 2, WorldRadius * 2, 0));
	}

	public static class Physics2D
	{
		// The enabled 2D collider of an active object under the point, nearest to the camera (lowest z) first; of equal ones
		// the later in the tree, drawn over the earlier (a keypad over the large key behind it).
		public static Collider2D OverlapPoint(Vector2 point)
		{
			Collider2D best = null;
			foreach (GameObject r in World.roots.ToArray())
				foreach (Component c in World.ComponentsInTree(r, false))
					if (c is Collider2D col && col.OverlapPoint(point)
						&& (best == null || col.transform.position.z <= best.transform.position.z))
						best = col;
			return best;
		}
	}

	public static class Physics
	{
		// There are no 3D colliders in the stand-in.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = default; return false; }
	}
}
