// The tests' shared set-up: a clean engine and save folder per test, and helpers to drive the start's scenes.
global using System;
global using System.Collections.Generic;
global using System.IO;
global using System.Linq;
global using UnityEngine;
global using Xunit;
global using Object = UnityEngine.Object;
global using Random = UnityEngine.Random;
global using Row = System.Collections.Generic.Dictionary<string, object>;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a fresh instance for each test, so the constructor and Dispose bracket every test.
/// Tests run one at a time because Host, PlayerPrefs and the environment variables are shared by
/// the whole process.
/// </summary>
public abstract class Fx : IDisposable {
	protected string Data;
	PkServer server;

	protected Fx () {
		PkStart.Register();
		Fresh();
	}

	// A first start: clean engine, new PK_DATA, no network settings, signed out, a first save made.
	protected void Fresh (bool save = true) {
		Host.Reset();
		Host.Echo = false;
		// Data is null only on the first call, from the constructor; a repeated Fresh within a
		// test drops the previous folder along with its saves.
		if (Data != null)
			Directory.Delete(Data, true);
		Data = Directory.CreateTempSubdirectory("pk-test").FullName;
		// A null value removes the variable, so settings from an earlier test do not carry over.
		foreach (string k in new[] { "PK_DEVICE_ID", "PK_NETWORK", "PK_FACEBOOK" })
			Env(k, null);
		// This is set after Host.Reset has made PlayerPrefs forget its cache, so the next access
		// reloads from this folder.
		Env("PK_DATA", Data);
		FacebookCombo.logout();
		PkData.service_path = "http://127.0.0.1:1/pk_project/";
		PkData.facebook_enable = PkData.nation = 0;
		PkData.ffr = null;
		PkData.score = PkData.goal = Enc(0);
		Random.seed = 7;
		if (save)
			PkData.GenerateSaveData();
	}

	public void Dispose () {
		// Reset runs first because it drops unsaved PlayerPrefs without writing them, so nothing
		// is flushed into the folder deleted below.
		Host.Reset();
		server?.Stop();
		Directory.Delete(Data, true);
	}

	protected static void Env (string k, string v) => Environment.SetEnvironmentVariable(k, v);

	protected string Serve () => PkData.service_path = (server ??= PkServer.Start(0)).Url;

	/// <summary>
	/// The default 0.2 s at a Step of 1/60 gives ceil(12 − 0.001) = 12 frames after the scene is
	/// built.
	/// </summary>
	protected static void Load (string scene, float seconds = 0.2f) {
		Host.Load(scene);
		Host.RunSeconds(seconds);
	}

	/// <summary>
	/// Objects keeps creation order, so Last picks the newest object with that name, such as a
	/// child copied by Instantiate rather than its original; it throws if there is none.
	/// </summary>
	protected static GameObject Obj (string name) => Host.Objects.Last(o => o.name == name);

	/// <summary>
	/// The implicit bool on Object skips null and destroyed components; First throws when no object
	/// has one.
	/// </summary>
	protected static T Get<T> () where T : Component => Host.Objects.Select(o => o.GetComponent<T>()).First(c => c);

	protected static void Tap (string name) => PkStart.Tap(name);

	protected static bool Logged (string s) => Host.Logs.Any(l => l.Contains(s));

	protected static int Int (string enc) => PelnetiaCrypto.DecryptAsInt(enc);

	protected static string Enc (int v) => PelnetiaCrypto.Encrypt(v);

	protected static bool Shown (PkLoading l) => l.spinner.isShown;

	// The glyphs a PkText shows, left to right (" " for a hidden one).
	protected static string Spell (PkText t) => string.Concat(t.charObj.Where(c => c.activeSelf).OrderBy(c => c.transform.localPosition.x)
		.Select(c => { PkChar p = c.GetComponent<PkChar>(); return p.alpha.Concat(p.num).FirstOrDefault(k => k.activeSelf)?.name ?? " "; }));

	protected static string Spell (string name) => Spell(Obj(name).GetComponent<PkText>());

	// The signed-in Facebook account: Ann (100) with friends 101.. and the game's page liked.
	protected void Account (int friends = 1) => File.WriteAllText(Path.Combine(Data, "facebook.json"),
		"{\"id\":\"100\",\"name\":\"Ann\",\"username\":\"ann\",\"friends\":[" +
		string.Join(",", Enumerable.Range(101, friends).Select(i => "{\"id\":\"" + i + "\",\"name\":\"F" + i + "\"}")) +
		"],\"likes\":[\"YOUR_FACEBOOK_PAGE_ID\"]}");

	/// <summary>
	/// Ids start at 101, like Account's friends, so Friends(2) gives 101 and 102.
	/// </summary>
	protected static FacebookFriendsResult Friends (int n) {
		FacebookFriendsResult r = new FacebookFriendsResult();
		r.data.AddRange(Enumerable.Range(0, n).Select(i => new FacebookFriend { id = "" + (101 + i) }));
		return r;
	}

	// A service call made through the game's ServiceConnector; its parsed answer (null if it failed).
	protected static Row Ask (Func<ServiceConnector, Action<Row>, object> call) {
		Row r = null;
		call(new ServiceConnector(new GameObject("svc").AddComponent<LogGuy>(), PkData.service_path), d => r = d);
		// Frames run until the callback fills r, giving up after 30 of them.
		for (int i = 0; i < 30 && r == null; i++)
			Host.Frame();
		return r;
	}

	protected static Row Sync (string dev, string name, int score, int team = 1) =>
		Ask((sc, ok) => sc.ServiceCall_Sync(ok, null, "os", dev, "", team, 9, name, 0, 0, score));

	/// <summary>
	/// done is checked once more after the loop, so the result reflects the last frame run; the
	/// default of 300 frames is five seconds at a Step of 1/60.
	/// </summary>
	protected static bool Until (Func<bool> done, int frames = 300) {
		for (int i = 0; i < frames && !done(); i++)
			Host.Frame();
		return done();
	}

	protected static T On<T> (string name, GameObject parent = null) where T : Component {
		GameObject g = new GameObject(name);
		// The parent is set before AddComponent, so Awake and OnEnable run with the object already
		// in the hierarchy, and they wait if the parent is inactive.
		if (parent)
			g.transform.parent = parent.transform;
		return g.AddComponent<T>();
	}

	protected static Vector3 Px (Vector3 world) => Camera.main.WorldToScreenPoint(world);

	// A press at one world point, dragged over five frames to another.
	protected static void Drag (Vector3 a, Vector3 b) {
		// One press frame, then five moves in 20% steps that end exactly on b, then the release
		// and three more frames: nine frames in all.
		Vector3 p = Px(a), q = Px(b);
		Host.MouseDown(p.x, p.y);
		Host.Frame();
		for (int i = 1; i <= 5; i++) {
			Vector3 m = p + (q - p) * (i / 5f);
			Host.MouseMove(m.x, m.y);
			Host.Frame();
		}
		Host.MouseUp(q.x, q.y);
		Host.Run(3);
	}

	protected static float R (float v) => MathF.Round(v, 2);

	protected static bool Near (Vector3 a, Vector3 b, float d = 0.01f) => (a - b).magnitude < d;

	/// <summary>
	/// Width and height come from the IHDR chunk, read big-endian after the 8-byte signature and
	/// the chunk's length and type; a 4×4 texture gives {4, 4}.
	/// </summary>
	protected static int[] Png (string path) {
		byte[] b = File.ReadAllBytes(path);
		return new[] { b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23] };
	}
}
