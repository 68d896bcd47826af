/*
 * Logs each time a pooled instance is handed out or returned, using the spawn and despawn messages
 * that take the place of Awake and OnDestroy for pooled objects. Both handlers only format the
 * object's name and its pool's name into a message.
 */
using UnityEngine;
using PathologicalGames;

/// <summary>
/// This provides an example of using the recommended methods to replace Awake
/// and OnDestory.  This is *required* for scripts attached to prefabs that
/// might be in pools.
/// </summary>
public class OnSpawnedExample : MonoBehaviour
{
	/// <summary>
	/// OnSpawned should be treated to replace Awake in most cases for
	/// anything that is in a pool.
	/// </summary>
	/// <param name="pool">
	/// The pool that the object belongs to
	/// </param>
    void OnSpawned(SpawnPool pool)
    {
        // This runs on every spawn of the same reused instance, so per-spawn setup belongs here
        // rather than in Awake.
        Debug.Log(string.Format("OnSpawnedExample | OnSpawned running for '{0}' in pool '{1}'.",name, pool.poolName));
    }

	/// <summary>
	/// OnDespawned should be used to replace OnDestroy in most cases for
	/// anything that is in a pool.
	/// </summary>
	/// <param name="pool">
	/// The pool that the object belongs to
	/// </param>
    void OnDespawned(SpawnPool pool)
    {
		Debug.Log(string.Format("OnSpawnedExample | OnDespawned unning for '{0}' in pool '{1}'.",name, pool.poolName));
    }
}
