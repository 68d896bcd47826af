// Stand-in for the Unity 4 engine: renderers, materials, textures (real PNG encoding), cameras, Resources, GUI, animation, particles, audio.
// Nothing is drawn: a camera renders nothing and render textures read back blank (opaque black).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine {
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Material m) { color = m.color; mainTexture = m.mainTexture; name = m.name; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material[] m = { new Material() };
		public Material[] materials { get => m; set => m = value; }
		public Material material { get => m[0]; set => m[0] = value; }
		/// <summary>
		/// Treats every renderer as a unit cube centred on the transform and scaled by it; Unity
		/// uses the mesh's actual extent.
		/// </summary>
		public Bounds bounds { get { var s = transform.lossyScale; return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))); } }
		internal override Object Dup() { var r = (Renderer)base.Dup(); r.m = Array.ConvertAll(m, x => x == null ? null : new Material(x)); return r; }
	}
	public class MeshRenderer : Renderer { }

	public class Texture : Object { public int width, height; }

	public class RenderTexture : Texture {
		public static RenderTexture active;
		public RenderTexture(int w, int h, int depth) { width = w; height = h; }
	}

	public class Texture2D : Texture {
		Color32[] px; TextureFormat f;
		public Texture2D(int w, int h) : this(w, h, TextureFormat.RGBA32, true) { }
		public Texture2D(int w, int h, TextureFormat format, bool mipmap) { width = w; height = h; f = format; px = new Color32[w * h]; }
		public void ReadPixels(Rect r, int dx, int dy) {
			for (int y = 0; y < (int)r.height; y++) for (int x = 0; x < (int)r.width; x++) {
				int tx = dx + x, ty = dy + y;
				if (tx < width && ty < height) px[ty * width + tx] = new Color32(0, 0, 0, 255);
			}
		}
		public byte[] EncodeToPNG() {
			bool a = f != TextureFormat.RGB24; int n = a ? 4 : 3, k = 0;
			var raw = new byte[(width * n + 1) * height];
			for (int y = height - 1; y >= 0; y--) {
				raw[k++] = 0;
				for (int x = 0; x < width; x++) { var c = px[y * width + x]; raw[k++] = c.r; raw[k++] = c.g; raw[k++] = c.b; if (a) raw[k++] = c.a; }
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Fastest)) zs.Write(raw);
			var o = new MemoryStream();
			o.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var hd = new byte[13]; BE(hd, 0, width); BE(hd, 4, height); hd[8] = 8; hd[9] = (byte)(a ? 6 : 2);
			Chunk(o, "IHDR", hd); Chunk(o, "IDAT", z.ToArray()); Chunk(o, "IEND", new byte[0]);
			return o.ToArray();
		}
		static void BE(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }
		static uint[] crc;
		static void Chunk(Stream o, string t, byte[] d) {
			var b = new byte[d.Length + 12];
			BE(b, 0, d.Length); for (int i = 0; i < 4; i++) b[4 + i] = (byte)t[i]; d.CopyTo(b, 8);
			if (crc == null) { crc = new uint[256]; for (uint i = 0; i < 256; i++) { var c = i; for (int j = 0; j < 8; j++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; crc[i] = c; } }
			uint r = 0xFFFFFFFF;
			for (int i = 4; i < d.Length + 8; i++) r = crc[(r ^ b[i]) & 0xFF] ^ (r >> 8);
			BE(b, d.Length + 8, (int)~r);
			o.Write(b);
		}
	}

	public static class Resources {
		public static Object Load(string path) => Load(path, typeof(Texture2D));
		/// <summary>
		/// Any path gives a new blank 4×4 texture when the type allows Texture2D, and null
		/// otherwise; Unity loads the asset at that path or returns null when it is missing.
		/// </summary>
		public static Object Load(string path, Type t) => t.IsAssignableFrom(typeof(Texture2D)) ? new Texture2D(4, 4) { name = path } : null;
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static void UnloadAsset(Object o) { }
	}

	public class Camera : Behaviour {
		public bool orthographic = true;
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);
		public RenderTexture targetTexture;
		public void Render() { }
		public static Camera main {
			get {
				foreach (var g in Host.Objects) if (g.tag == "MainCamera" && g.activeInHierarchy) { var c = g.GetComponent<Camera>(); if (c && c.enabled) return c; }
				return null;
			}
		}
		/// <summary>
		/// Always uses the orthographic mapping over the whole screen, ignoring orthographic and
		/// rect; Unity uses perspective when orthographic is false, and it honours the viewport
		/// rect.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 s) {
			var t = transform; float W = Screen.width, H = Screen.height, h = orthographicSize;
			return t.position + t.right * ((s.x / W - 0.5f) * 2 * h * W / H) + t.up * ((s.y / H - 0.5f) * 2 * h) + t.forward * s.z;
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			var t = transform; float W = Screen.width, H = Screen.height, h = orthographicSize; var d = p - t.position;
			return new Vector3((Vector3.Dot(d, t.right) / (2 * h * W / H) + 0.5f) * W, (Vector3.Dot(d, t.up) / (2 * h) + 0.5f) * H, Vector3.Dot(d, t.forward));
		}
		public Ray ScreenPointToRay(Vector3 s) => new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), transform.forward);
	}

	public class GUIText : Behaviour {
		public string text;
		public Material material = new Material();
	}

	public static class GUI {
		/// <summary>
		/// Never reports a click, unlike Unity, which returns true when the button is pressed; only
		/// the label is recorded.
		/// </summary>
		public static bool Button(Rect r, string text) { Host.GuiLabels.Add(text); return false; }
	}
	public static class GUILayout {
		public static void Label(string text) => Host.GuiLabels.Add(text);
		public static bool Button(string text) { Host.GuiLabels.Add(text); return false; }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}

	public class AnimationState { public string name; public float speed = 1; }
	// The clip names are not known here: a clip plays (playing = its name) until Stop or another clip.
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> s = new Dictionary<string, AnimationState>();
		public string playing;
		public AnimationState this[string n] { get { if (!s.TryGetValue(n, out var a)) s[n] = a = new AnimationState { name = n }; return a; } }
		public bool Play(string n) { playing = n; return true; }
		public void CrossFade(string n, float fade = 0.3f, PlayMode mode = PlayMode.StopSameLayer) => playing = n;
		public void Stop() => playing = null;
		internal override Object Dup() {
			var a = (Animation)base.Dup(); a.s = new Dictionary<string, AnimationState>();
			foreach (var kv in s) a.s[kv.Key] = new AnimationState { name = kv.Key, speed = kv.Value.speed };
			return a;
		}
	}

	public class ParticleSystem : Component {
		double t0 = double.MinValue;
		public void Play() => t0 = Host.time;
		public void Clear() { }
		/// <summary>
		/// Alive for one second of game time after Play, whatever the system's settings; in Unity
		/// this depends on the particles still alive.
		/// </summary>
		public bool IsAlive(bool withChildren = true) => Host.time - t0 < 1;
	}

	public class AudioSource : Behaviour { public float pitch = 1; public void Play() { } }
}
