// Stand-in for the Unity 4 engine: PlayerPrefs (a JSON file under persistentDataPath), SystemInfo, SystemLanguage.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {
		static Dictionary<string, object> d;
		static string file;
		static bool dirty;
		static Dictionary<string, object> D {
			get {
				var p = Path.Combine(Application.persistentDataPath, "playerprefs.json");
				if (d != null && p == file) return d;
				file = p; d = new Dictionary<string, object>(); dirty = false;
				if (File.Exists(p))
					foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(p)))
						d[kv.Key] = kv.Value.ValueKind == JsonValueKind.String ? kv.Value.GetString() : kv.Value.GetInt32();
				return d;
			}
		}
		public static int GetInt(string key, int def = 0) => D.TryGetValue(key, out var v) && v is int i ? i : def;
		public static string GetString(string key, string def = "") => D.TryGetValue(key, out var v) && v is string s ? s : def;
		public static void SetInt(string key, int v) { D[key] = v; dirty = true; }
		public static void SetString(string key, string v) { D[key] = v ?? ""; dirty = true; }
		public static void Save() { var x = D; File.WriteAllText(file, JsonSerializer.Serialize(x)); dirty = false; }
		internal static void Flush() { if (dirty) Save(); }
		internal static void Forget() { d = null; dirty = false; }
	}

	public static class SystemInfo {
		public static string deviceUniqueIdentifier => Host.Env("PK_DEVICE_ID") ?? "pk-device-1";
		/// <summary>
		/// A fixed value here, whereas Unity reports the running device's operating system.
		/// </summary>
		public static string operatingSystem => "Android OS 4.4.2 / API-19";
	}

	/// <summary>
	/// Only English exists here; Unity's enum lists many languages.
	/// </summary>
	public enum SystemLanguage { English }
}
