// Stand-in for the Unity engine (UnityEngine): WWW and WWWForm over real HTTP (HttpClient, off the frame loop) and file:// URLs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task task;
		byte[] _bytes = new byte[0];
		string _error;
		Dictionary<string, string> _headers = new Dictionary<string, string>();

		public WWW(string url) : this(url, (HttpContent)null) { }

		public WWW(string url, WWWForm form) : this(url, form == null ? null : new FormUrlEncodedContent(form.fields)) { }

		// Raw bytes are posted as they are, as Unity does.
		public WWW(string url, byte[] postData) : this(url, postData == null ? null : new ByteArrayContent(postData)) { }

		WWW(string url, HttpContent content)
		{
			this.url = url;
			task = Task.Run(() => Fetch(content));
			lock (inFlight) inFlight.Add(task);
		}

		static readonly List<Task> inFlight = new List<Task>();

		// Frames run faster than the clock; while requests are out, a frame waits for them up to
		// one frame of real time, so game-time timeouts measure real waiting.
		internal static void AwaitInFlight()
		{
			Task[] tasks;
			lock (inFlight) { inFlight.RemoveAll(t => t.IsCompleted); tasks = inFlight.ToArray(); }
			if (tasks.Length > 0) Task.WaitAll(tasks, TimeSpan.FromSeconds(Time.Step));
		}

		public string url { get; }
		public bool isDone => task.IsCompleted;
		public float progress => isDone ? 1f : 0f;
		public string error { get { task.Wait(); return _error; } }
		public byte[] bytes { get { task.Wait(); return _bytes; } }
		public string text { get { task.Wait(); return Encoding.UTF8.GetString(_bytes); } }
		public Dictionary<string, string> responseHeaders { get { task.Wait(); return _headers; } }

		// The downloaded file is the bundle's main asset, named after the file: an image (PNG/JPEG) or else a text asset.
		public AssetBundle assetBundle
		{
			get
			{
				task.Wait();
				if (_error != null) return null;
				string name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath);
				Texture2D image = new Texture2D(0, 0, TextureFormat.RGBA32, false);
				Object main = image.LoadImage(_bytes) ? image : new TextAsset { bytes = _bytes };
				main.name = name;
				return new AssetBundle { name = name, main = main };
			}
		}

		public static string EscapeURL(string s) => Uri.EscapeDataString(s ?? "").Replace("%20", "+");

		public void Dispose() { }

		async Task Fetch(HttpContent content)
		{
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					string path = Uri.UnescapeDataString(url.Substring("file://".Length));
					if (File.Exists(path)) _bytes = File.ReadAllBytes(path);
					else _error = "Couldn't open file " + path;
					return;
				}
				HttpResponseMessage resp = content == null
					? await client.GetAsync(url)
					: await client.PostAsync(url, content);
				var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				headers["STATUS"] = string.Format("HTTP/{0} {1} {2}", resp.Version, (int)resp.StatusCode, resp.ReasonPhrase);
				foreach (var h in resp.Headers.Concat(resp.Content.Headers))
					headers[h.Key.ToUpperInvariant()] = string.Join(h.Key.Equals("Set-Cookie", StringComparison.OrdinalIgnoreCase) ? "\n" : ", ", h.Value);
				_headers = headers;
				_bytes = await resp.Content.ReadAsByteArrayAsync();
				if (!resp.IsSuccessStatusCode) _error = string.Format("{0} {1}", (int)resp.StatusCode, resp.ReasonPhrase);
			}
			catch (Exception ex)
			{
				_error = ex.InnerException?.Message ?? ex.Message;
			}
		}
	}
}
