/*
 * Every spawnInterval seconds, forever, spawns the particle prefab at this object's position from
 * a pool named in the Inspector. This script never despawns anything itself.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

/// <summary>
///  This is a very simple script that spawns particle prefabs at a fixed
///  interval.  Be mindful that you can over-pool very very quickly.
/// 
///  It demos how to spawn particles instantly.
/// </summary>
public class ReallySimpleParticleSpawner : MonoBehaviour 
{
	/// <summary>The name of the ParticleSystem pool</summary>
	public string poolName;
	/// <summary>The ParticleSystem prefab to spawn</summary>
	public ParticleSystem prefab;
	
	/// <summary>time in seconds between spawn waves</summary>
	public float spawnInterval  = 1.00f;
	

/// <summary>
/// The Start function for the spawner.  It runs the spawner coroutine.
/// </summary>
void Start ()
{
	StartCoroutine(ParticleSpawner());
}

/// <summary>
/// A coroutine that spawns the prefab, then waits spawnInterval seconds.
/// </summary>
IEnumerator ParticleSpawner()
{
	while (true)
	{
		// The pool is looked up by name on every spawn rather than cached. At the default 1 second
		// interval, that is one lookup and one new instance per second.
		PoolManager.Pools[poolName].Spawn(prefab, transform.position, transform.rotation);
		yield return new WaitForSeconds(spawnInterval);
	}
}
}
