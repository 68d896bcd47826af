// Stand-in for the Unity 4 engine: WWW (real HTTP GET and form POST) and WWWForm.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	/// <summary>
	/// Unity also has ReachableViaCarrierDataNetwork, which this stub lacks.
	/// </summary>
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public class WWWForm {
		internal List<KeyValuePair<string, string>> f = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) => f.Add(new KeyValuePair<string, string>(name, value));
	}

	public class WWW {
		static HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(10) };
		Task t; string body = "", err;
		public string url { get; }
		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form) { this.url = url; t = Go(form); }
		/// <summary>
		/// Spaces become %20 here, where Unity's EscapeURL writes a plus sign.
		/// </summary>
		public static string EscapeURL(string s) => Uri.EscapeDataString(s);
		async Task Go(WWWForm form) {
			try {
				var r = form == null ? await http.GetAsync(url) : await http.PostAsync(url, new FormUrlEncodedContent(form.f));
				body = await r.Content.ReadAsStringAsync();
				if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
			} catch (Exception e) { err = e.Message; }
		}
		public bool isDone => t.IsCompleted;
		internal bool Wait() { t.Wait(); return true; }
		public string text { get { Wait(); return body; } }
		public string error { get { Wait(); return err; } }
	}
}
