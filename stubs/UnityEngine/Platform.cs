// Stand-in for the Unity engine (UnityEngine): application, screen, time, input, keyboard, preferences, log, and the host API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Not a Unity type: the start and the tests drive the stand-in engine through it.</summary>
	public static class EngineHost
	{
		internal static string DataDir = Path.Combine(Path.GetTempPath(), "pot-engine-data");
		public static string GameDir { get; set; } = AppContext.BaseDirectory;

		public static void Init(string dataDir)
		{
			DataDir = Path.GetFullPath(dataDir);
			// The device's clock runs in Japan's time zone, the one the game's clock is written for (ui_root.GetNowTime).
			Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
			TimeZoneInfo.ClearCachedData();
			Directory.CreateDirectory(Application.persistentDataPath);
			Directory.CreateDirectory(Application.temporaryCachePath);
			Reset();
			PlayerPrefs.Load();
		}

		public static void Reset() => World.Reset();
		public static void LoadScene(string name) => World.LoadNow(name ?? World.SceneName(0), false);
		public static void Frame() => World.Frame();
		public static void RunFrames(int n) { for (int i = 0; i < n; i++) World.Frame(); }
		public static void RunSeconds(float s) => RunFrames((int)Math.Ceiling(s / Time.Step - 1e-4));
		public static bool QuitRequested => World.quitRequested;
		public static string ActiveScene => World.ShownScene();
		public static IEnumerable<GameObject> Roots => World.roots.ToArray();
		public static event Action<string> SceneLoaded { add => World.SceneLoaded += value; remove => World.SceneLoaded -= value; }
		public static void SetPointer(Vector2 screenPos, bool down) => Input.SetPointer(screenPos, down);
		public static void SetKeyboardText(string text) => TouchScreenKeyboard.SetText(text);
		public static void SetKey(KeyCode key, bool down) => Input.SetKey(key, down);
		/// <summary>The app goes to the background (true) or comes back (false), as the device's home button does.</summary>
		public static void Pause(bool paused) => World.BroadcastAll("OnApplicationPause", paused);
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
	public enum KeyCode { Escape = 27 }

	public static class SleepTimeout
	{
		public static int NeverSleep => -1;
	}

	public static class Application
	{
		// The stand-in plays the Android device the game ships for.
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static string persistentDataPath => Path.Combine(EngineHost.DataDir, "persistent");
		public static string temporaryCachePath => Path.Combine(EngineHost.DataDir, "cache");
		public static string streamingAssetsPath => Path.Combine(EngineHost.GameDir, "StreamingAssets");
		public static string dataPath => EngineHost.GameDir.TrimEnd('/', '\\');

		/// <summary>
		/// Only logs the address, unlike Unity, which opens it in the device's browser.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("[engine] OpenURL " + url);
		public static void LoadLevel(string name) => World.RequestLoad(name, false, null);
		public static void LoadLevel(int index) => World.RequestLoad(World.SceneName(index), false, null);
		public static void LoadLevelAdditive(string name) => World.RequestLoad(name, true, null);
		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			World.RequestLoad(name, true, op);
			return op;
		}
		public static void Quit()
		{
			if (World.quitRequested) return;
			World.quitRequested = true;
			World.BroadcastAll("OnApplicationQuit");
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 640 by 1136, unlike Unity, which reports the device's real
		/// resolution.
		/// </summary>
		public static int width => 640;
		public static int height => 1136;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
		public static int sleepTimeout { get; set; }
	}

	public static class SystemInfo
	{
		public static string operatingSystem => "Android OS (stand-in)";
		public static string deviceModel => "stand-in";
		public static string graphicsDeviceName => "none";
		public static int graphicsMemorySize => 0;
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
		public static string deviceUniqueIdentifier
		{
			get
			{
				// A device id kept in the data folder, made once.
				string file = Path.Combine(EngineHost.DataDir, "device-id");
				if (File.Exists(file)) return File.ReadAllText(file).Trim();
				Directory.CreateDirectory(EngineHost.DataDir);
				string id = Guid.NewGuid().ToString("N");
				File.WriteAllText(file, id);
				return id;
			}
		}
	}

	public static class Time
	{
		internal const float Step = 1f / 30f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get; set; } = 1f;

		internal static void Advance()
		{
			// Each frame advances by a fixed 1/30 second scaled by timeScale, unlike Unity, where
			// deltaTime is the measured length of the last frame.
			deltaTime = Step * timeScale;
			time += deltaTime;
			realtimeSinceStartup += Step;
		}

		internal static void ResetClock() { deltaTime = 0; time = 0; realtimeSinceStartup = 0; timeScale = 1f; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		/// <summary>
		/// Does nothing here, unlike Unity, where it pauses the editor.
		/// </summary>
		public static void Break() { }
		internal static void LogException(Exception ex) => Console.WriteLine("Exception: " + ex);
	}

	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
	}

	public static class Input
	{
		static Vector2 pointer;
		static bool pointerDown;

		/// <summary>
		/// Starts false here and Input.Reset sets it back to false, unlike Unity, where mouse
		/// simulation with touches is on by default; GetMouseButton stays false until the game
		/// turns it on.
		/// </summary>
		public static bool simulateMouseWithTouches { get; set; }
		public static int touchCount => pointerDown ? 1 : 0;
		public static Touch[] touches => pointerDown ? new[] { new Touch { fingerId = 0, position = pointer } } : new Touch[0];
		public static Vector3 mousePosition => pointer;
		public static bool GetMouseButton(int button) => button == 0 && pointerDown && simulateMouseWithTouches;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// Always false in this stub, unlike Unity, which gives true in the frame the named key
		/// goes down.
		/// </summary>
		public static bool GetKeyDown(string name) => false;

		internal static void SetPointer(Vector2 pos, bool down) { pointer = pos; pointerDown = down; }
		internal static void SetKey(KeyCode key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }
		internal static void Reset() { pointer = Vector2.zero; pointerDown = false; simulateMouseWithTouches = false; keys.Clear(); }
	}

	public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumberPad = 4 }

	public class TouchScreenKeyboard
	{
		static TouchScreenKeyboard current;
		string _text;
		internal TouchScreenKeyboard(string text) { _text = text ?? ""; }

		public string text { get => _text; set => _text = value ?? ""; }
		public bool done { get; private set; }

		public static TouchScreenKeyboard Open(string text) => Open(text, TouchScreenKeyboardType.Default, true, false);
		/// <summary>
		/// The keyboard type, autocorrection and multiline arguments are ignored here.
		/// </summary>
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline)
		{
			current = new TouchScreenKeyboard(text);
			return current;
		}

		// The start's typed line goes into the open keyboard and closes it.
		internal static void SetText(string text)
		{
			if (current == null) return;
			current._text = text ?? "";
			current.done = true;
			current = null;
		}

		internal static void Reset() { current = null; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
		static string FilePath => Path.Combine(EngineHost.DataDir, "PlayerPrefs.json");

		internal static void Load()
		{
			values = new Dictionary<string, JsonElement>();
			if (File.Exists(FilePath))
				values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) ?? values;
		}

		/// <summary>
		/// Every set or delete writes the whole file at once, unlike Unity, which keeps changes in
		/// memory until Save or quit.
		/// </summary>
		public static void SetInt(string key, int value) { values[key] = JsonSerializer.SerializeToElement(value); Save(); }
		public static void SetString(string key, string value) { values[key] = JsonSerializer.SerializeToElement(value ?? ""); Save(); }
		public static int GetInt(string key, int defaultValue)
			=> values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetInt32() : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue)
			=> values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		public static void DeleteKey(string key) { values.Remove(key); Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }
		public static void Save()
		{
			Directory.CreateDirectory(EngineHost.DataDir);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
		}
	}
}
