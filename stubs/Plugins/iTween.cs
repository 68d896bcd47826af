// Stand-in for the iTween plug-in: each tween is an iTween component on its object that moves it
// linearly in Update (scaled time, or unscaled with "ignoretimescale"), ends on the target, sends
// "oncomplete" and removes itself. A new tween of the same kind takes over from a running one.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutElastic }

	string kind, done;
	Vector3 a, b;
	Quaternion q;
	float time, t;
	bool real;

	public static Hashtable Hash (params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo (GameObject go, Vector3 pos, float time) { Add(go, "move", go.transform.position, pos, Hash("time", time)); }

	public static void ScaleTo (GameObject go, Vector3 scale, float time) { ScaleTo(go, Hash("scale", scale, "time", time)); }

	public static void ScaleTo (GameObject go, Hashtable h) { Add(go, "scale", go.transform.localScale, (Vector3)h["scale"], h); }

	public static void RotateTo (GameObject go, Hashtable h) {
		Vector3 e = go.transform.eulerAngles, to = e;
		if (h.Contains("x")) to.x = F(h["x"]);
		if (h.Contains("y")) to.y = F(h["y"]);
		if (h.Contains("z")) to.z = F(h["z"]);
		Add(go, "rotate", e, to, h);
	}

	public static void RotateAdd (GameObject go, Vector3 amount, float time) { Add(go, "add", Vector3.zero, amount, Hash("time", time)); }

	public static void ShakeScale (GameObject go, Vector3 amount, float time) { Add(go, "shake", go.transform.localScale, amount, Hash("time", time)); }

	static float F (object o) { return System.Convert.ToSingle(o); }

	// shortest turn from x to y, in degrees
	static float D (float x, float y) { return ((y - x) % 360 + 540) % 360 - 180; }

	static void Add (GameObject go, string kind, Vector3 a, Vector3 b, Hashtable h) {
		foreach (iTween o in go.GetComponents<iTween>()) {
			if (o.kind != kind) continue;
			// a running shake or add is first brought to its end, so scales and turns do not drift
			if (kind == "shake" || kind == "add") { o.Apply(1); if (kind == "shake") a = o.a; }
			o.kind = null;
			Destroy(o);
		}
		iTween tw = go.AddComponent<iTween>();
		tw.kind = kind;
		tw.a = a;
		tw.b = b;
		tw.q = go.transform.localRotation;
		tw.time = h.Contains("time") ? F(h["time"]) : 1f;
		tw.real = h.Contains("ignoretimescale") && (bool)h["ignoretimescale"];
		tw.done = h["oncomplete"] as string;
	}

	void Apply (float f) {
		Transform tr = transform;
		Vector3 v = f >= 1 ? b : a + (b - a) * f;
		switch (kind) {
		case "move": tr.position = v; break;
		case "scale": tr.localScale = v; break;
		case "rotate": tr.eulerAngles = f >= 1 ? b : new Vector3(a.x + D(a.x, b.x) * f, a.y + D(a.y, b.y) * f, a.z + D(a.z, b.z) * f); break;
		case "add": tr.localRotation = q * Quaternion.Euler(b * f); break;
		case "shake": tr.localScale = f >= 1 ? a : a + new Vector3(Random.Range(-b.x, b.x), Random.Range(-b.y, b.y), Random.Range(-b.z, b.z)); break;
		}
	}

	void Update () {
		if (kind == null) return;
		t += real ? Time.unscaledDeltaTime : Time.deltaTime;
		float f = time > 0 ? Mathf.Clamp01(t / time) : 1;
		Apply(f);
		if (f < 1) return;
		kind = null;
		Destroy(this);
		if (done != null) gameObject.SendMessage(done, SendMessageOptions.DontRequireReceiver);
	}
}
