// Stand-in for the Unity 4 engine: Object, GameObject, Component, Behaviour, MonoBehaviour, messages, coroutines, attributes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
#pragma warning disable 660, 661
	public class Object {
		internal bool dead;
		string n;
		public virtual string name { get => n; set => n = value; }
		public static implicit operator bool(Object o) => o is not null && !o.dead;
		public static bool operator ==(Object a, Object b) { bool x = !a, y = !b; return x || y ? x && y : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) => !(a == b);
		internal virtual Object Dup() => (Object)MemberwiseClone();
		public override string ToString() => name + " (" + GetType().Name + ")";
		public static Object Instantiate(Object o) => Host.Clone(o);
		/// <summary>
		/// The object is destroyed at once here; Unity delays actual destruction until after the
		/// current Update loop.
		/// </summary>
		public static void Destroy(Object o) => Host.Destroy(o);
		public static void DestroyObject(Object o) => Host.Destroy(o);
		public static Object FindObjectOfType(Type t) {
			foreach (var g in Host.Objects) if (g.activeInHierarchy) { var c = g.GetComponent(t); if (c) return c; }
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		internal List<Component> comps = new List<Component>();
		internal bool off;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			Host.Attach(this, transform = new Transform());
			Host.Objects.Add(this);
		}
		public bool activeSelf => !off;
		public bool activeInHierarchy { get { var p = transform.p; return !off && !dead && (p is null || p.go.activeInHierarchy); } }
		public void SetActive(bool v) { if (activeSelf == v) return; off = !v; Host.Refresh(this); }
		public Component GetComponent(Type t) { foreach (var c in comps) if (!c.dead && t.IsInstanceOfType(c)) return c; return null; }
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public T[] GetComponents<T>() { var l = new List<T>(); foreach (var c in comps) if (!c.dead && c is T x) l.Add(x); return l.ToArray(); }
		public Component AddComponent(Type t) => Host.Add(this, t);
		public T AddComponent<T>() => (T)(object)Host.Add(this, typeof(T));
		public void SendMessage(string m, SendMessageOptions o) => SendMessage(m, null, o);
		public void SendMessage(string m, object v = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) {
			if (!activeInHierarchy) return;
			bool hit = false;
			foreach (var c in comps.ToArray()) if (c is MonoBehaviour b && !b.dead) {
				var mi = Host.Msg(b.GetType(), m, v);
				if (mi != null) { hit = true; Host.Call(b, mi, mi.GetParameters().Length == 0 ? null : new[] { v }); }
			}
			if (!hit && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + m + " has no receiver!");
		}
		/// <summary>
		/// Only an exact name is compared, against the first match in creation order; Unity also
		/// accepts a slash-separated path to a child.
		/// </summary>
		public static GameObject Find(string n) { foreach (var g in Host.Objects) if (g.name == n && g.activeInHierarchy) return g; return null; }
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();
		public GUIText guiText => GetComponent<GUIText>();
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public override string name { get => go?.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public Renderer renderer => go.renderer;
		public Animation animation => go.animation;
		public Camera camera => go.camera;
		public GUIText guiText => go.guiText;
		public Component GetComponent(Type t) => go.GetComponent(t);
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public void SendMessage(string m, object v = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) => go.SendMessage(m, v, o);
	}

	public class Behaviour : Component {
		internal bool disabled;
		public bool enabled { get => !disabled; set { if (enabled == value) return; disabled = !value; if (this is MonoBehaviour b && go != null) Host.Upd(b); } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoke, on, started;
		internal int gen;
		Host.Msgs m;
		internal Host.Msgs msgs => m ??= Host.Of(GetType());
		/// <summary>
		/// Only the IEnumerator overload exists; Unity can also start a coroutine by method name.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator e) => Host.StartCo(this, e);
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float t; public WaitForSeconds(float s) { t = s; } }
	public sealed class Coroutine : YieldInstruction {
		internal IEnumerator e; internal MonoBehaviour o; internal object w;
		internal int f, gen; internal double until; internal bool done;
	}
	public class AsyncOperation : YieldInstruction { public bool isDone { get; internal set; } }

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { internal Type t; public RequireComponent(Type t) { this.t = t; } }
}
