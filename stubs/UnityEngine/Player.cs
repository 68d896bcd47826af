// Stand-in for the Unity 4 engine: the player loop driven by the host (scenes, frames, events, coroutines), Time, Application, Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public static class Host {
		public static List<GameObject> Objects = new List<GameObject>();
		public static List<string> Logs = new List<string>(), GuiLabels = new List<string>();
		public static bool Echo = true;
		public static float Step = 1 / 60f;
		public static string Scene { get; private set; } = "";
		public static TouchScreenKeyboard Keyboard;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<MonoBehaviour> B = new List<MonoBehaviour>();
		static List<Coroutine> C = new List<Coroutine>();
		static bool building;
		internal static string pending;
		internal static AsyncOperation op;
		internal static int frame;
		internal static double time, real;

		public static void AddScene(string name, Action build) => scenes[name] = build;
		public static void Load(string name) {
			if (!scenes.TryGetValue(name, out var build)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			Clear();
			Scene = name;
			building = true;
			try { build(); } catch (Exception e) { Ex(e, "scene " + name); }
			building = false;
			for (int i = 0; i < B.Count; i++) Upd(B[i]);
			if (op != null) op.isDone = true;
		}
		public static void MouseDown(float x, float y) => Input.Push(0, x, y);
		public static void MouseMove(float x, float y) => Input.Push(1, x, y);
		public static void MouseUp(float x, float y) => Input.Push(2, x, y);
		public static void Run(int frames) { for (int i = 0; i < frames; i++) Frame(); }
		public static void RunSeconds(float s) => Run((int)Math.Ceiling(s / Step - 1e-3));
		public static void Reset() {
			Clear();
			Logs.Clear(); GuiLabels.Clear();
			time = real = 0; Time.timeScale = 1; Time.deltaTime = Time.unscaledDeltaTime = 0;
			Input.Clear(); Scene = ""; pending = null; op = null; Keyboard = null;
			PlayerPrefs.Forget();
		}
		static void Clear() { foreach (var g in Objects.ToArray()) Kill(g, true); Objects.Clear(); B.Clear(); C.Clear(); }

		public static void Frame() {
			frame++;
			Input.Poll();
			// Every frame lasts exactly Step, however long it really took; Unity measures the real
			// frame time.
			Time.unscaledDeltaTime = Step; Time.deltaTime = Step * Time.timeScale;
			time += Time.deltaTime; real += Step;
			for (int i = 0; i < B.Count; i++) {
				var b = B[i];
				if (!b.started && Live(b)) { b.started = true; if (Call(b, b.msgs.S) is IEnumerator e) StartCo(b, e); }
			}
			Pass(m => m.U);
			for (int i = 0; i < C.Count; i++) {
				var c = C[i];
				if (c.done || c.f == frame) continue;
				if (c.o.dead || c.o.gen != c.gen) { c.done = true; continue; }
				// A yielded WWW blocks the whole frame until its request ends; Unity keeps running
				// frames while the download is in progress.
				if (c.w switch { WaitForSeconds _ => time >= c.until, WWW w => w.Wait(), Coroutine n => n.done, _ => true }) Adv(c);
			}
			Pass(m => m.L);
			GuiLabels.Clear();
			// OnGUI runs once per frame here; Unity calls it once per GUI event, several times a
			// frame.
			Pass(m => m.G);
			B.RemoveAll(b => b.dead); C.RemoveAll(c => c.done);
			if (pending != null) { var n = pending; pending = null; Load(n); }
			PlayerPrefs.Flush();
		}
		static bool Live(MonoBehaviour b) => !b.dead && !b.disabled && b.go.activeInHierarchy;
		static void Pass(Func<Msgs, MethodInfo> f) {
			for (int i = 0; i < B.Count; i++) { var b = B[i]; var mi = f(b.msgs); if (mi != null && b.started && Live(b)) Call(b, mi); }
		}

		internal static Coroutine StartCo(MonoBehaviour b, IEnumerator e) {
			if (b.go != null && !b.go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!"); return null; }
			var c = new Coroutine { e = e, o = b, gen = b.gen };
			C.Add(c); Adv(c);
			return c;
		}
		static void Adv(Coroutine c) {
			try { if (!c.e.MoveNext()) { c.done = true; return; } }
			catch (Exception x) { Ex(x, c.o.GetType().Name + " coroutine"); c.done = true; return; }
			c.w = c.e.Current; c.f = frame;
			if (c.w is WaitForSeconds s) c.until = time + s.t - 1e-5;
		}

		// Event methods: the first class up from the component's own that declares one (any access) wins.
		internal sealed class Msgs { public MethodInfo A, S, U, L, G, E, D, X; }
		static Dictionary<Type, Msgs> ms = new Dictionary<Type, Msgs>();
		static Dictionary<(Type, string, Type), MethodInfo> sm = new Dictionary<(Type, string, Type), MethodInfo>();
		const BindingFlags BF = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		internal static Msgs Of(Type t) {
			if (!ms.TryGetValue(t, out var m)) ms[t] = m = new Msgs { A = Ev(t, "Awake"), S = Ev(t, "Start"), U = Ev(t, "Update"),
				L = Ev(t, "LateUpdate"), G = Ev(t, "OnGUI"), E = Ev(t, "OnEnable"), D = Ev(t, "OnDisable"), X = Ev(t, "OnDestroy") };
			return m;
		}
		static MethodInfo Ev(Type t, string n) {
			for (; t != typeof(MonoBehaviour); t = t.BaseType) foreach (var mi in t.GetMethods(BF)) if (mi.Name == n && mi.GetParameters().Length == 0) return mi;
			return null;
		}
		// SendMessage target: takes the value if it can, else no argument.
		internal static MethodInfo Msg(Type t, string n, object v) {
			var k = (t, n, v?.GetType());
			if (sm.TryGetValue(k, out var r)) return r;
			for (var u = t; r == null && u != typeof(MonoBehaviour); u = u.BaseType) {
				MethodInfo z = null;
				foreach (var mi in u.GetMethods(BF)) if (mi.Name == n) {
					var ps = mi.GetParameters();
					if (ps.Length == 0) z = mi;
					else if (ps.Length == 1 && (v == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(v))) { z = mi; break; }
				}
				r = z;
			}
			return sm[k] = r;
		}
		internal static object Call(MonoBehaviour b, MethodInfo mi, object[] a = null) {
			if (mi == null) return null;
			try { return mi.Invoke(b, BindingFlags.DoNotWrapExceptions, null, a, null); }
			catch (Exception e) { Ex(e, b.GetType().Name + "." + mi.Name); return null; }
		}
		internal static void Ex(Exception e, string where) =>
			Log("Exception: " + e.GetType().Name + ": " + e.Message + (where == null ? "" : " (" + where + ")") + " " + e.StackTrace?.Split('\n')[0].Trim());
		internal static void Log(string s) { Logs.Add(s); if (Echo) Console.WriteLine(s); }
		internal static string Env(string n) { var v = Environment.GetEnvironmentVariable(n); return string.IsNullOrEmpty(v) ? null : v; }

		// Life cycle
		internal static void Attach(GameObject g, Component c) { c.go = g; g.comps.Add(c); }
		internal static Component Add(GameObject g, Type t) {
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true)) if (g.GetComponent(r.t) == null) Add(g, r.t);
			var c = New(t);
			Attach(g, c);
			if (c is MonoBehaviour b) { B.Add(b); Upd(b); }
			return c;
		}
		static Component New(Type t) {
			try { return (Component)Activator.CreateInstance(t, true); }
			catch (MissingMethodException) { return (Component)RuntimeHelpers.GetUninitializedObject(t); }
		}
		internal static void Upd(MonoBehaviour b) {
			if (building || b.dead) return;
			bool act = b.go.activeInHierarchy;
			if (act && !b.awoke) { b.awoke = true; Call(b, b.msgs.A); if (b.dead) return; act = b.go.activeInHierarchy; }
			if (!act) b.gen++;
			bool live = act && !b.disabled;
			if (live != b.on) { b.on = live; Call(b, live ? b.msgs.E : b.msgs.D); }
		}
		internal static void Refresh(GameObject g) {
			if (building) return;
			foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour b) Upd(b);
			foreach (var t in g.transform.kids.ToArray()) Refresh(t.go);
		}
		internal static void Destroy(Object o) {
			if (!o) return;
			// Destroying a Transform silently does nothing here, where Unity refuses with an error
			// message.
			if (o is GameObject g) Kill(g, false);
			else if (o is Component c) { if (c is Transform) return; Kill(c); c.go.comps.Remove(c); }
			else o.dead = true;
		}
		static void Kill(Component c) {
			if (c is MonoBehaviour b) { if (b.on) { b.on = false; Call(b, b.msgs.D); } if (b.awoke) Call(b, b.msgs.X); }
			c.dead = true;
		}
		static void Kill(GameObject g, bool bulk) {
			if (g.dead) return;
			g.dead = true;
			foreach (var t in g.transform.kids.ToArray()) Kill(t.go, bulk);
			foreach (var c in g.comps.ToArray()) Kill(c);
			if (!bulk) { g.transform.p?.kids.Remove(g.transform); Objects.Remove(g); }
		}

		// Instantiate: the whole hierarchy, references inside it pointing at the copy.
		internal static Object Clone(Object o) {
			if (o is not GameObject && o is not Component) return o.Dup();
			var src = o as GameObject ?? ((Component)o).go;
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(MonoBehaviour, MonoBehaviour)>();
			var g = Copy(src, null, map, pairs);
			g.name = src.name + "(Clone)";
			g.transform.lp = src.transform.position;
			g.transform.lr = src.transform.rotation;
			// Any other reference held in a copied field stays shared with the source; Unity
			// copies serializable plain classes by value.
			foreach (var (a, b) in pairs) { b.disabled = a.disabled; foreach (var f in Fields(a.GetType())) f.SetValue(b, Remap(f.GetValue(a), map)); }
			foreach (var (a, b) in pairs) Upd(b);
			return map[o];
		}
		static GameObject Copy(GameObject s, Transform parent, Dictionary<Object, Object> map, List<(MonoBehaviour, MonoBehaviour)> pairs) {
			var g = new GameObject(s.name) { tag = s.tag, layer = s.layer, off = s.off };
			var t = g.transform; var st = s.transform;
			map[s] = g; map[st] = t;
			t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
			if (parent != null) { t.p = parent; parent.kids.Add(t); }
			foreach (var c in s.comps.ToArray()) if (c is not Transform && !c.dead) {
				var d = c is MonoBehaviour ? New(c.GetType()) : (Component)c.Dup();
				Attach(g, d); map[c] = d;
				if (d is MonoBehaviour b) { B.Add(b); pairs.Add(((MonoBehaviour)c, b)); }
			}
			foreach (var k in st.kids.ToArray()) Copy(k.go, t, map, pairs);
			return g;
		}
		static Dictionary<Type, List<FieldInfo>> fs = new Dictionary<Type, List<FieldInfo>>();
		static List<FieldInfo> Fields(Type t) {
			if (fs.TryGetValue(t, out var l)) return l;
			fs[t] = l = new List<FieldInfo>();
			for (var u = t; u != typeof(MonoBehaviour); u = u.BaseType)
				foreach (var f in u.GetFields(BF))
					if (!f.IsInitOnly && (f.Attributes & FieldAttributes.NotSerialized) == 0 && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !typeof(Delegate).IsAssignableFrom(f.FieldType)) l.Add(f);
			return l;
		}
		static object Remap(object v, Dictionary<Object, Object> map) {
			if (v is Object o) return map.TryGetValue(o, out var c) ? c : v;
			if (v is Array a) { var n = (Array)a.Clone(); for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i); return n; }
			if (v is IList l && v.GetType().IsGenericType) { var n = (IList)Activator.CreateInstance(v.GetType()); foreach (var x in l) n.Add(Remap(x, map)); return n; }
			return v;
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float time => (float)Host.time;
		/// <summary>
		/// Advances by Step each frame, not by wall-clock time as in Unity.
		/// </summary>
		public static float realtimeSinceStartup => (float)Host.real;
	}

	public static class Application {
		/// <summary>
		/// Only stored; nothing here paces frames by it, unlike Unity, which caps the frame rate.
		/// </summary>
		public static int targetFrameRate { get; set; } = -1;
		public static void LoadLevel(string name) => Host.pending = name;
		public static AsyncOperation LoadLevelAsync(string name) { Host.pending = name; return Host.op = new AsyncOperation(); }
		/// <summary>
		/// Comes from PK_DATA or a temp folder, not from Unity's per-application folder on the
		/// device.
		/// </summary>
		public static string persistentDataPath { get { var p = Host.Env("PK_DATA") ?? Path.Combine(Path.GetTempPath(), "pk-data"); Directory.CreateDirectory(p); return p; } }
		public static NetworkReachability internetReachability =>
			Host.Env("PK_NETWORK") == "none" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>
		/// Always English, where Unity reports the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage => SystemLanguage.English;
		/// <summary>
		/// Only logs the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) => Host.Log("OpenURL " + url);
	}

	public static class Debug {
		static string S(object m) => m?.ToString() ?? "Null";
		public static void Log(object m) => Host.Log(S(m));
		public static void LogError(object m) => Host.Log("Error: " + S(m));
	}
}
