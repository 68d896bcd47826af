// Stand-in for the Unity 4 engine: mouse input fed by the host, the screen, box-collider raycasts and the on-screen keyboard.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		static Queue<(int k, float x, float y)> q = new Queue<(int, float, float)>();
		static bool down, up, held;
		public static Vector3 mousePosition { get; private set; }
		public static bool GetMouseButtonDown(int b) => b == 0 && down;
		public static bool GetMouseButtonUp(int b) => b == 0 && up;
		/// <summary>
		/// Buttons other than 0 always read false in this stub, where Unity also reports the right
		/// and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int b) => b == 0 && held;
		internal static void Push(int k, float x, float y) => q.Enqueue((k, x, y));
		// Each frame takes the queued moves up to and including one press or release.
		internal static void Poll() {
			down = up = false;
			while (q.Count > 0) {
				var e = q.Dequeue();
				mousePosition = new Vector3(e.x, e.y, 0);
				if (e.k == 0) { down = held = true; break; }
				if (e.k == 2) { up = true; held = false; break; }
			}
		}
		internal static void Clear() { q.Clear(); down = up = held = false; }
	}

	public static class Screen {
		/// <summary>
		/// Settable here, with a fixed 480 by 800 default, where Unity's screen size is read-only
		/// and reports the real window.
		/// </summary>
		public static int width { get; set; } = 480;
		public static int height { get; set; } = 800;
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform => collider?.transform;
	}

	public static class Physics {
		// Boxes are axis-aligned: centre = position + center, extents = |lossyScale| * size / 2.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = -1) {
			hit = default; bool any = false;
			foreach (var g in Host.Objects) {
				if ((layerMask & (1 << g.layer)) == 0 || !g.activeInHierarchy) continue;
				foreach (var c in g.comps) if (c is BoxCollider b && b.enabled && !b.dead) {
					var s = g.transform.lossyScale;
					if (s.x == 0 || s.y == 0 || s.z == 0) continue;
					var e = Vector3.Scale(new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)), b.size) * 0.5f;
					if (Slab(ray, g.transform.position + b.center, e, out var d) && d <= distance) {
						distance = d; any = true;
						hit = new RaycastHit { collider = b, distance = d, point = ray.GetPoint(d) };
					}
				}
			}
			return any;
		}
		static bool Slab(Ray r, Vector3 c, Vector3 e, out float d) {
			float t0 = float.MinValue, t1 = float.MaxValue; d = 0;
			for (int i = 0; i < 3; i++) {
				float o = r.origin[i] - c[i], v = r.direction[i];
				if (Math.Abs(v) < 1e-9f) { if (Math.Abs(o) > e[i]) return false; continue; }
				float a = (-e[i] - o) / v, b = (e[i] - o) / v;
				t0 = Math.Max(t0, Math.Min(a, b)); t1 = Math.Min(t1, Math.Max(a, b));
			}
			d = t0;
			return t0 <= t1 && t0 >= 0;
		}
	}

	public enum TouchScreenKeyboardType { Default, NumberPad }
	// The host types into Host.Keyboard (text) and closes it (active = false).
	public class TouchScreenKeyboard {
		public string text;
		public bool active;
		public static bool visible => Host.Keyboard != null && Host.Keyboard.active;
		/// <summary>
		/// The keyboard type, autocorrection, multiline, secure and alert arguments are ignored,
		/// where Unity hands them to the device keyboard.
		/// </summary>
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false) =>
			Host.Keyboard = new TouchScreenKeyboard { text = text, active = true };
	}
}
