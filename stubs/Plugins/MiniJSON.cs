// Stand-in for the MiniJSON plug-in: Json.Deserialize reads JSON text (through System.Text.Json)
// into Dictionary<string, object>, List<object>, long, double, string, bool and null.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON {
	public static class Json {
		// null when the text is not JSON
		public static object Deserialize (string json) {
			try {
				using (JsonDocument d = JsonDocument.Parse(json)) return Read(d.RootElement);
			} catch (JsonException) {
				return null;
			}
		}

		static object Read (JsonElement e) {
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				Dictionary<string, object> o = new Dictionary<string, object>();
				foreach (JsonProperty p in e.EnumerateObject()) o[p.Name] = Read(p.Value);
				return o;
			case JsonValueKind.Array:
				List<object> l = new List<object>();
				foreach (JsonElement i in e.EnumerateArray()) l.Add(Read(i));
				return l;
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number:
				long n;
				return e.TryGetInt64(out n) ? n : (object)e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
			}
		}
	}
}
