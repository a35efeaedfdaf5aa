// Stand-in for the Unity engine (UnityEngine): assets (sprites, textures, audio, text), Resources and asset bundles. Images and sounds are blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Stands in for Unity's assets, Resources and asset bundles: text is read from files under the
	/// game folder, and other assets come back as blank objects that carry only a name and a size.
	/// </summary>
	public enum FilterMode { Point = 0, Bilinear = 1 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum TextureFormat { RGBA32 = 4 }

	public class Texture : Object
	{
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
		internal int width, height;
	}

	public class Texture2D : Texture
	{
		internal Texture2D() { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		public void Apply() { }

		// Reads the size from a PNG or JPEG header; the pixels are not kept.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
				return true;
			}
			for (int i = 2; i + 8 < data.Length && data[0] == 0xFF && data[1] == 0xD8;)
			{
				if (data[i] != 0xFF) return false;
				int marker = data[i + 1], len = (data[i + 2] << 8) | data[i + 3];
				if (marker >= 0xC0 && marker <= 0xC2) { height = (data[i + 5] << 8) | data[i + 6]; width = (data[i + 7] << 8) | data[i + 8]; return true; }
				i += 2 + len;
			}
			return false;
		}
	}

	public class Sprite : Object
	{
		internal Rect rectField;
		internal float pixelsPerUnit = 100f;
		internal Vector2 pivot;

		public Rect rect => rectField;
		public Bounds bounds
		{
			get
			{
				Vector3 size = new Vector3(rectField.width / pixelsPerUnit, rectField.height / pixelsPerUnit, 0);
				Vector3 center = new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0);
				return new Bounds(center, size);
			}
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
			=> new Sprite { rectField = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Always 0 here, unlike Unity, where it is the clip's duration in seconds.
		/// </summary>
		public float length => 0f;
	}

	public class TextAsset : Object
	{
		internal byte[] bytes = new byte[0];
		public string text => Encoding.UTF8.GetString(bytes);
	}

	public class AssetBundle : Object
	{
		internal Object main;
		public Object mainAsset => main;

		// A blank asset of the asked type under the asked name; a GameObject is a placeholder prefab.
		public Object Load(string name, Type type) => Assets.Blank(type, name);
		public Object Load(string name) => Assets.Blank(typeof(Object), name);
		// A blank bundle holds 64 blank assets of the asked type (a sprite sheet's frames), none of other kinds.
		public Object[] LoadAll(Type type)
		{
			if (type == typeof(GameObject) || Assets.Blank(type, "") == null) return new Object[0];
			var all = new Object[64];
			for (int i = 0; i < all.Length; i++) all[i] = Assets.Blank(type, (main != null ? main.name : "") + "_" + i);
			return all;
		}
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public static class Resources
	{
		// A text asset is read from Resources/<path>.txt shipped with the game.
		public static Object Load(string path)
		{
			TextAsset t = Assets.ReadText(path);
			return t;
		}

		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(TextAsset) || typeof(T) == typeof(Object)) return Assets.ReadText(path) as T;
			// A blank asset comes back even when nothing exists at the path, unlike Unity, which
			// gives null for a missing asset.
			return (T)Assets.Blank(typeof(T), Path.GetFileName(path));
		}

		/// <summary>
		/// Always empty here, unlike Unity, which returns every asset of type T under the path.
		/// </summary>
		public static T[] LoadAll<T>(string path) where T : Object => new T[0];

		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { done = true };
	}

	static class Assets
	{
		internal static TextAsset ReadText(string path)
		{
			string file = Path.Combine(EngineHost.GameDir, "Resources", path + ".txt");
			if (!File.Exists(file)) return null;
			return new TextAsset { bytes = File.ReadAllBytes(file), name = Path.GetFileName(path) };
		}

		internal static Object Blank(Type type, string name)
		{
			Object o;
			if (type == typeof(GameObject))
			{
				GameObject g = new GameObject(name);
				g.placeholder = true;
				g.asset = true;
				World.roots.Remove(g);
				o = g;
			}
			else if (type == typeof(Sprite)) o = new Sprite { rectField = new Rect(0, 0, 100, 100), pivot = new Vector2(0.5f, 0.5f) };
			else if (type == typeof(Texture2D) || type == typeof(Texture)) o = new Texture2D(1, 1, TextureFormat.RGBA32, false);
			else if (type == typeof(AudioClip)) o = new AudioClip();
			else if (type == typeof(TextAsset)) o = new TextAsset();
			else if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && !typeof(Component).IsAssignableFrom(type) && type != typeof(Object)) o = (Object)Activator.CreateInstance(type, true);
			else return null;
			o.name = name;
			return o;
		}
	}
}
