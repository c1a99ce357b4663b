// Stand-in for the rest of the Unity player that the scripts call: PlayerPrefs, WWW, Application,
// Screen, SystemInfo, Debug, Input, Camera, Physics2D and its colliders, Animator, ParticleSystem,
// TrailRenderer and AudioSource. What would be seen or heard is printed, one plain line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine {

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Debug {
		public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.Error(message == null ? "Null" : message.ToString()); }
	}

	public static class Application {
		/// <summary>The setting PERSISTENT_DATA_PATH, or a folder in the system's temp directory.</summary>
		public static string persistentDataPath {
			get {
				string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "unity-standin-data");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static NetworkReachability internetReachability { get { return Host.Reachability; } }

		public static void LoadLevel(string name) { Host.Print("scene: " + name); }
		public static void OpenURL(string url) { Host.Print("open url: " + url); }

		public static void Quit() {
			foreach (GameObject g in Host.AllSceneObjects(false).ToList())
				foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
					if (Messages.FindMethod(b.GetType(), "OnApplicationQuit", 0, null) is var m && m != null) Host.Guard(() => Messages.Call(b, m, false, null));
			Host.QuitRequested = true;
			Host.Print("quit");
		}

		/// <summary>Writes a blank PNG where the player would save the screenshot.</summary>
		public static void CaptureScreenshot(string filename) {
			string path = Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(path, Png.Blank(320, 480));
			Host.Print("screenshot: " + path);
		}
	}

	public static class Screen {
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	public static class SystemInfo {
		public static string deviceModel { get { return "Stand-in Phone"; } }
	}

	/// <summary>The pointer, as the host sets it.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		internal static bool pressed;
		public static bool GetMouseButton(int button) { return button == 0 && pressed; }
	}

	public class Camera : Behaviour {
		/// <summary>Screen and world share one scale here: the point keeps its coordinates.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Collider2D : Behaviour {
		internal virtual bool Contains(Vector2 p) { return false; }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;
		internal override bool Contains(Vector2 p) {
			Vector2 c = transform.position;
			return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
		}
	}

	public static class Physics2D {
		/// <summary>The topmost enabled collider of an active object that holds the point.</summary>
		public static Collider2D OverlapPoint(Vector2 point) {
			Collider2D hit = null;
			foreach (GameObject g in Host.AllSceneObjects(false))
				foreach (Collider2D c in g.GetComponents<Collider2D>())
					if (c.enabled && c.Contains(point)) hit = c;
			return hit;
		}
	}

	/// <summary>Records its triggers. A trigger that the prefab maps in "events" sends that message at once,
	/// standing in for the animation event of its clip.</summary>
	public class Animator : Behaviour {
		public Dictionary<string, string> events = new Dictionary<string, string>();
		[NonSerialized] public List<string> triggers = new List<string>();
		public string lastTrigger { get { return triggers.Count > 0 ? triggers[triggers.Count - 1] : null; } }
		public void SetTrigger(string name) {
			triggers.Add(name);
			if (events != null && events.TryGetValue(name, out string method)) gameObject.SendMessage(method);
		}
	}

	/// <summary>Alive for its duration after it plays; plays on awake.</summary>
	public class ParticleSystem : Component {
		public float duration = 1f;
		public bool playOnAwake = true;
		[NonSerialized] double playedAt = double.NegativeInfinity;
		internal override void OnEngineAwake() { if (playOnAwake) Play(); }
		public void Play() { playedAt = Host.Now; }
		public bool IsAlive() { return Host.Now < playedAt + duration; }
	}

	public class TrailRenderer : Component {
		public float time = 1f;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public void Play() { Host.Print("bgm: " + (clip != null ? clip.name : "none") + (loop ? " (loop)" : "")); }
		public void PlayOneShot(AudioClip c, float volumeScale) { Host.Print("sound: " + (c != null ? c.name : "none")); }
	}

	/// <summary>Values kept in a file under persistentDataPath.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, JsonElement> values;
		static string loadedFrom;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		internal static void Reload() { values = null; }

		static Dictionary<string, JsonElement> Values {
			get {
				if (values == null || loadedFrom != FilePath) {
					loadedFrom = FilePath;
					values = File.Exists(loadedFrom)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedFrom))
						: new Dictionary<string, JsonElement>();
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
		static void Set(string key, object value) { Values[key] = JsonSerializer.SerializeToElement(value); Save(); }
	}

	/// <summary>Fetches at once: file:// from disk; http(s) from the folder named by the setting
	/// WWW_SERVER_ROOT, by the URL's path, or over the network where that setting is absent.</summary>
	public class WWW : IDisposable {
		public string url;
		public byte[] bytes;
		public string error;
		public bool isDone = true;
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

		public WWW(string url) {
			this.url = url;
			try {
				if (url.StartsWith("file://")) bytes = File.ReadAllBytes("/" + url.Substring(7).TrimStart('/'));
				else {
					string root = Environment.GetEnvironmentVariable("WWW_SERVER_ROOT");
					if (!string.IsNullOrEmpty(root)) {
						string file = Path.Combine(root, Uri.UnescapeDataString(new Uri(url).AbsolutePath).TrimStart('/'));
						if (File.Exists(file)) bytes = File.ReadAllBytes(file); else error = "404 Not Found";
					} else {
						HttpResponseMessage r = http.GetAsync(url).GetAwaiter().GetResult();
						if (r.IsSuccessStatusCode) bytes = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
						else error = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public void Dispose() { bytes = null; }

		public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }

		/// <summary>A texture of the PNG's size, read from its header.</summary>
		public Texture2D textureNonReadable {
			get {
				int w = 0, h = 0;
				if (bytes != null && bytes.Length >= 24) { w = Png.BigEndian(bytes, 16); h = Png.BigEndian(bytes, 20); }
				return new Texture2D(w, h) { name = Path.GetFileNameWithoutExtension(url) };
			}
		}
	}

	internal static class Png {
		internal static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }

		/// <summary>A white PNG of the given size.</summary>
		internal static byte[] Blank(int w, int h) {
			var raw = new MemoryStream();
			for (int y = 0; y < h; y++) { raw.WriteByte(0); for (int x = 0; x < w * 3; x++) raw.WriteByte(255); }
			var z = new MemoryStream();
			using (var d = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Optimal, true)) raw.WriteTo(d);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", new byte[] { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w, (byte)(h >> 24), (byte)(h >> 16), (byte)(h >> 8), (byte)h, 8, 2, 0, 0, 0 });
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data) {
			byte[] t = Encoding.ASCII.GetBytes(type);
			Write(s, (uint)data.Length); s.Write(t); s.Write(data);
			Write(s, Crc(t.Concat(data)));
		}
		static uint Crc(IEnumerable<byte> bytes) {
			uint c = 0xFFFFFFFF;
			foreach (byte b in bytes) { c ^= b; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
			return ~c;
		}
		static void Write(Stream s, uint v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }); }
	}
}

namespace UnityEngine {
	/// <summary>Unity's JSON serializer: public fields of the object and of its [Serializable] members.</summary>
	public static class JsonUtility {
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, IgnoreReadOnlyProperties = true };
		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}
}
