/*
 * Runs an endless test of pooled particle systems. Each wave spawns one emitter and polls until it
 * finishes, then spawns a second that the pool despawns on a timer, then spawns a third that is
 * left alone. The pool is looked up by name once, and the prefab's own transform supplies every
 * spawn position and rotation.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

///<summary>
/// This is a small demo illustrating use of Spawning for ParticleSystems which
/// you can Despawn after they are done.  
/// 
/// To test this extension craete a new particle system and assign it to the
/// Particle System prefab.  Also assign the particles pool to the prefab's
/// pool.
/// 
/// Each wave spawns an instance and waits while it plays, then spawns another
/// which is despawned after 2 seconds, then spawns one more.
/// </summary>
public class ParticleWaitTest : MonoBehaviour
{
	
	/// <summary>The name of the ParticleSystem pool</summary>
	public string particlesPoolName;
	/// <summary>The ParticleSystem prefab to spawn</summary>
	public ParticleSystem particleSystemPrefab;
	/// <summary>time in seconds between spawn waves</summary>
	public float spawnInterval = 0.25f;
	
	private IEnumerator Start()
	{
		// Get the SpawnPool instance.
		SpawnPool particlesPool = PoolManager.Pools[particlesPoolName];
		
		// Cache the prefab and its position and rotation.
		ParticleSystem prefab = particleSystemPrefab;
		// These are read once, so moving the prefab after Start does not move later spawns.
		Vector3 prefabXform = particleSystemPrefab.transform.position;
		Quaternion prefabRot = particleSystemPrefab.transform.rotation;

		while (true)
		{
			yield return new WaitForSeconds(spawnInterval);

			// Spawn the instance and wait while it plays
			ParticleSystem emitter = particlesPool.Spawn(prefab, prefabXform, prefabRot);
			// IsAlive(true) also counts child systems. Because it is checked only every 3 seconds,
			// the next step can start up to 3 seconds after playback ends.
			while (emitter.IsAlive(true)) 
			{
				yield return new WaitForSeconds(3.00f);
			}

			// Spawn another instance, then Despawn after lifetime.
			ParticleSystem inst = particlesPool.Spawn(prefab, prefabXform, prefabRot);
			particlesPool.Despawn(inst.transform, 2.00f);
			yield return new WaitForSeconds(2.00f);

			// Spawn another instance and leave it.
			particlesPool.Spawn(prefab, prefabXform, prefabRot);
		}
	}
	
}
