/*
 * Plays a pooled one-shot sound at this object's position at a fixed interval, each with a random
 * pitch. Start fetches the SpawnPool from the same GameObject and then starts the endless spawn
 * coroutine, which relies on that pool field already being set.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

/// <summary>
///  This is a very simple script that spawns audio prefabs at random pitch, 
///  playing them in 3D space.  Because we are using PoolManager the project 
///  won't bog down for many spawns.
/// 
///  It demos how to spawn audio sources using pooling.
/// </summary>
public class ReallySimpleAudioSpawner : MonoBehaviour 
{
	/// <summary>The audio prefab with one-time play setting to be spawned</summary>
	public AudioSource prefab;

	private SpawnPool pool;

	/// <summary>The time in seconds between spawns</summary>
	public float spawnInterval  = 2.00f;

/// <summary>
/// The Start function for the spawner.  It grabs the pool and runs the
/// spawner coroutine.
/// </summary>
void Start ()
{
	// The SpawnPool must be on this same GameObject, because the coroutine uses this field for
	// every spawn.
	pool = GetComponent<SpawnPool>();
	StartCoroutine(Spawner()); 
}

/// <summary>
/// A coroutine that spawns the prefab at a random pitch then
/// waits for the  time specified in spawnInterval.  Despawning
/// isn't needed for these simple example sounds because they are
/// '"Play Once" though it would now be neccessary before 
/// playing another sound from the same instance.
/// 
/// Returns:
/// Nothing does but you need it to use an IEnumerator coroutine
/// </summary>
IEnumerator Spawner()
{
	while (true)
	{
		// The return value of Spawn is the isntance's AudioSource component
		AudioSource instance = pool.Spawn(prefab, transform.position, transform.rotation);  
		// The float form of Random.Range gives a pitch from 0.7 to 1.4, so sounds play somewhat
		// lower or higher than normal.
		instance.pitch = Random.Range(0.7f, 1.4f);
		yield return new WaitForSeconds(spawnInterval);
	}
}
}
