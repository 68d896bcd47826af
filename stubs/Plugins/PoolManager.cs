// Stand-in for the PathologicalGames PoolManager plug-in: SpawnPools named in PoolManager.Pools
// hand out instances of their prefabs, reusing despawned ones instead of making new ones.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames {
	public static class PoolManager {
		public static readonly SpawnPools Pools = new SpawnPools();
	}

	public class SpawnPools : Dictionary<string, SpawnPool> {
		Dictionary<string, Action<SpawnPool>> waiting = new Dictionary<string, Action<SpawnPool>>();

		// runs d once, when the pool named poolName is created (now if it already is)
		public void AddOnCreatedDelegate (string poolName, Action<SpawnPool> d) {
			SpawnPool p;
			if (TryGetValue(poolName, out p)) { d(p); return; }
			Action<SpawnPool> old;
			waiting.TryGetValue(poolName, out old);
			waiting[poolName] = old + d;
		}

		internal void Created (SpawnPool p) {
			this[p.poolName] = p;
			Action<SpawnPool> d;
			if (!waiting.TryGetValue(p.poolName, out d)) return;
			waiting.Remove(p.poolName);
			foreach (Action<SpawnPool> a in d.GetInvocationList())
				if (!(a.Target is UnityEngine.Object o && o == null)) a(p);
		}
	}

	public class SpawnPool : MonoBehaviour {
		public string poolName;
		public List<Transform> prefabs = new List<Transform>();
		Dictionary<Transform, Transform> made = new Dictionary<Transform, Transform>();
		HashSet<Transform> live = new HashSet<Transform>();

		void Awake () { PoolManager.Pools.Created(this); }

		void OnDestroy () { PoolManager.Pools.Remove(poolName); }

		public Transform Spawn (string prefabName) { return Spawn(prefabs.Find(p => p.name == prefabName)); }

		public Transform Spawn (Transform prefab) { return Spawn(prefab, prefab.position, prefab.rotation); }

		public Transform Spawn (Transform prefab, Vector3 pos, Quaternion rot) {
			Transform t = null;
			foreach (KeyValuePair<Transform, Transform> kv in made)
				if (kv.Value == prefab && kv.Key != null && !live.Contains(kv.Key)) { t = kv.Key; break; }
			if (t == null) {
				t = ((GameObject)Instantiate(prefab.gameObject)).transform;
				made[t] = prefab;
			}
			t.parent = transform;
			t.position = pos;
			t.rotation = rot;
			live.Add(t);
			t.gameObject.SetActive(true);
			t.gameObject.SendMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
			return t;
		}

		/// <summary>
		/// Plays the particle system and leaves despawning to the caller, where PoolManager also
		/// despawns it by itself once its particles have died.
		/// </summary>
		public ParticleSystem Spawn (ParticleSystem prefab, Vector3 pos, Quaternion rot) {
			ParticleSystem ps = Spawn(prefab.transform, pos, rot).GetComponent<ParticleSystem>();
			ps.Play();
			return ps;
		}

		/// <summary>
		/// Plays the clip and leaves despawning to the caller, where PoolManager also despawns the
		/// source by itself once it stops playing.
		/// </summary>
		public AudioSource Spawn (AudioSource prefab, Vector3 pos, Quaternion rot) {
			AudioSource au = Spawn(prefab.transform, pos, rot).GetComponent<AudioSource>();
			au.Play();
			return au;
		}

		public void Despawn (Transform t) {
			if (!live.Remove(t)) return;
			t.gameObject.SendMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
			t.parent = transform;
			t.gameObject.SetActive(false);
		}

		public void Despawn (Transform t, float seconds) { StartCoroutine(Later(t, seconds)); }

		IEnumerator Later (Transform t, float seconds) {
			yield return new WaitForSeconds(seconds);
			Despawn(t);
		}
	}
}
