// Stand-in for Prime31's Facebook plug-in (Facebook, FacebookCombo, FacebookManager, FacebookAndroid),
// not rebuilt: the signed-in account is a JSON file (setting PK_FACEBOOK, default
// persistentDataPath/facebook.json) {"id","name","username","friends":[{"id","name"}],"likes":[page ids]}.
// Logging in opens a session when the file is there; answers come from it, synchronously.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

namespace Prime31 {
	public class P31Error {
		public string message;
		public override string ToString () { return message; }
	}

	public static class Utils {
		public static void logObject (object obj) {
			if (obj is IDictionary d) foreach (DictionaryEntry e in d) Debug.Log(e.Key + ": " + e.Value);
			else Debug.Log(obj);
		}
	}
}

namespace P31RestKit {
	// what a graph request answers: ToString() gives {"Data": the JSON text of the result}
	public class GraphResult {
		public string Data { get; }
		static JsonSerializerOptions opt = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		public override string ToString () { return JsonSerializer.Serialize(this, opt); }
		public GraphResult (object data) { Data = JsonSerializer.Serialize(data, opt); }
	}
}

public enum FacebookSessionDefaultAudience { Everyone }

public class FacebookMeResult {
	public string id, name, username;
}

public class FacebookFriend {
	public string id, name;
}

public class FacebookFriendsResult {
	public List<FacebookFriend> data = new List<FacebookFriend>();
}

public static class FacebookManager {
	public static event Action sessionOpenedEvent, reauthorizationSucceededEvent;
	public static event Action<Prime31.P31Error> loginFailedEvent, reauthorizationFailedEvent, dialogFailedEvent, graphRequestFailedEvent, shareDialogFailedEvent;
	public static event Action<string> dialogCompletedWithUrlEvent;
	public static event Action<object> graphRequestCompletedEvent;
	public static event Action<bool> facebookComposerCompletedEvent;

	internal static void Login () {
		FacebookCombo.open = Facebook.Read() != null;
		if (FacebookCombo.open) { if (sessionOpenedEvent != null) sessionOpenedEvent(); }
		else if (loginFailedEvent != null) loginFailedEvent(Facebook.NotIn());
	}

	internal static void Reauthorize () {
		if (Facebook.Account() != null) { if (reauthorizationSucceededEvent != null) reauthorizationSucceededEvent(); }
		else if (reauthorizationFailedEvent != null) reauthorizationFailedEvent(Facebook.NotIn());
	}
}

public static class FacebookCombo {
	internal static bool open;

	public static void init () {}
	/// <summary>
	/// Both login calls ignore the requested permissions and only check for the account file, where
	/// the real plug-in asks Facebook to grant those permissions.
	/// </summary>
	public static void login () { FacebookManager.Login(); }
	public static void loginWithReadPermissions (string[] permissions) { FacebookManager.Login(); }
	public static void reauthorizeWithReadPermissions (string[] permissions) { FacebookManager.Reauthorize(); }
	public static void reauthorizeWithPublishPermissions (string[] permissions, FacebookSessionDefaultAudience audience) { FacebookManager.Reauthorize(); }
	/// <summary>
	/// Only closes the session flag in this stub, and the account file stays in place, so the next
	/// login opens a session again.
	/// </summary>
	public static void logout () { open = false; }

	/// <summary>
	/// Gives "pk-token-" followed by the account id, where the real plug-in gives the open
	/// session's Facebook access token.
	/// </summary>
	public static string getAccessToken () {
		Dictionary<string, object> a = Facebook.Account();
		return a == null ? null : "pk-token-" + a["id"];
	}
}

public static class FacebookAndroid {
	/// <summary>
	/// Only logs the dialog type and parameters, where the real plug-in shows the Facebook dialog
	/// to the user.
	/// </summary>
	public static void showDialog (string dialogType, Dictionary<string, string> parameters) {
		Debug.Log("FacebookAndroid.showDialog " + dialogType + " " + string.Join(", ", parameters));
	}
}

public class Facebook {
	public static readonly Facebook instance = new Facebook();
	public bool useSessionBabysitter;

	internal static Dictionary<string, object> Read () {
		string p = Environment.GetEnvironmentVariable("PK_FACEBOOK");
		if (string.IsNullOrEmpty(p)) p = Path.Combine(Application.persistentDataPath, "facebook.json");
		return File.Exists(p) ? MiniJSON.Json.Deserialize(File.ReadAllText(p)) as Dictionary<string, object> : null;
	}

	// the account while the session is open and its file is there, else null
	internal static Dictionary<string, object> Account () { return FacebookCombo.open ? Read() : null; }

	internal static Prime31.P31Error NotIn () { return new Prime31.P31Error { message = "not signed in to Facebook" }; }

	static string S (Dictionary<string, object> d, string key) { object v; return d.TryGetValue(key, out v) && v != null ? v.ToString() : null; }

	static List<object> L (Dictionary<string, object> d, string key) { object v; d.TryGetValue(key, out v); return v as List<object> ?? new List<object>(); }

	public void getMe (Action<string, FacebookMeResult> completion) {
		Dictionary<string, object> a = Account();
		if (a == null) completion(NotIn().message, null);
		else completion(null, new FacebookMeResult { id = S(a, "id"), name = S(a, "name"), username = S(a, "username") });
	}

	public void getFriends (Action<string, FacebookFriendsResult> completion) {
		Dictionary<string, object> a = Account();
		if (a == null) { completion(NotIn().message, null); return; }
		FacebookFriendsResult r = new FacebookFriendsResult();
		foreach (object f in L(a, "friends")) {
			Dictionary<string, object> d = (Dictionary<string, object>)f;
			r.data.Add(new FacebookFriend { id = S(d, "id"), name = S(d, "name") });
		}
		completion(null, r);
	}

	/// <summary>
	/// Only paths starting with "/me/likes" are answered, from the file's likes list, where the
	/// real plug-in sends any path to the Facebook Graph API.
	/// </summary>
	public void graphRequest (string path, Action<string, object> completion) {
		Dictionary<string, object> a = Account();
		if (a == null) completion(NotIn().message, null);
		else if (path.StartsWith("/me/likes")) completion(null, new P31RestKit.GraphResult(L(a, "likes")));
		else completion("graph path not available: " + path, null);
	}

	/// <summary>
	/// Writes the image to the first unused numbered PNG under persistentDataPath and passes that
	/// path to the completion, where the real plug-in uploads the photo to Facebook.
	/// </summary>
	public void postImage (byte[] image, string message, Action<string, object> completion) {
		if (Account() == null) { completion(NotIn().message, null); return; }
		int n = 1;
		while (File.Exists(Post(n))) n++;
		File.WriteAllBytes(Post(n), image);
		Debug.Log("Facebook.postImage saved " + Post(n));
		completion(null, Post(n));
	}

	static string Post (int n) { return Path.Combine(Application.persistentDataPath, "facebook_post_" + n + ".png"); }
}
