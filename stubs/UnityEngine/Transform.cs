// Stand-in for the Unity 4 engine: Transform, the hierarchy and position/rotation/scale through the parent chain.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal Transform p;
		internal List<Transform> kids = new List<Transform>();
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;

		// Like Unity's setter: the world position, rotation and (roughly) scale are kept.
		public Transform parent {
			get => p;
			set {
				if (ReferenceEquals(value, p)) return;
				Vector3 wp = position, ws = lossyScale; var wr = rotation;
				p?.kids.Remove(this); p = value; p?.kids.Add(this);
				position = wp; rotation = wr;
				var s = p is null ? Vector3.one : p.lossyScale;
				ls = new Vector3(D(ws.x, s.x), D(ws.y, s.y), D(ws.z, s.z));
				// Only re-runs the enable and disable checks for the moved hierarchy; Unity also
				// sends OnTransformParentChanged, which this stub does not.
				Host.Refresh(go);
			}
		}
		static float D(float a, float b) => b == 0 ? a : a / b;

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 position { get => p is null ? lp : p.TransformPoint(lp); set => lp = p is null ? value : p.InverseTransformPoint(value); }
		public Quaternion rotation { get => p is null ? lr : p.rotation * lr; set => lr = p is null ? value : Quaternion.Inverse(p.rotation) * value; }
		public Vector3 lossyScale => p is null ? ls : Vector3.Scale(p.lossyScale, ls);
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 v) { var q = lp + lr * Vector3.Scale(ls, v); return p is null ? q : p.TransformPoint(q); }
		public Vector3 InverseTransformPoint(Vector3 v) {
			if (p is not null) v = p.InverseTransformPoint(v);
			var q = Quaternion.Inverse(lr) * (v - lp);
			return new Vector3(D(q.x, ls.x), D(q.y, ls.y), D(q.z, ls.z));
		}
		public void Rotate(Vector3 e) => lr = lr * Quaternion.Euler(e);
		public void LookAt(Transform t) => LookAt(t.position);
		public void LookAt(Vector3 w) => rotation = Quaternion.LookRotation(w - position, Vector3.up);
	}
}
