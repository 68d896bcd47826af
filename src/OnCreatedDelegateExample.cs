/*
 * Registers a callback with PoolManager that logs the pool's name once the pool named Audio has
 * been created. Awake does the registering, and RunMe is the callback that receives the new
 * SpawnPool.
 */
using UnityEngine;
using PathologicalGames;

/// <summary>
/// This provides an example of how to use SpawnPool.OnCreatedDelegate.  It is 
/// very simple and not neccessary for just using PoolManager but is provided 
/// here because it seems to be confusing to a few users.
/// </summary>
public class OnCreatedDelegateExample : MonoBehaviour
{

	/// <summary> 
	/// This will add a method to the create event delegate for the pool named 
	/// named 'Audio'.  Once the pool is created, the method RunMe will run. 
	/// </summary>
    void Awake()
    {
        // The pool is matched by the literal name Audio, and RunMe's parameter must accept the
        // created SpawnPool.
        PoolManager.Pools.AddOnCreatedDelegate("Audio", RunMe);
    }

	/// <summary>
	/// This is the method that will be called after the 'Audio' pool is
	/// created.
	/// </summary>
	/// <param name="pool">The pool created</param>
    public void RunMe(SpawnPool pool)
    {
        Debug.Log("Delegate ran for pool " + pool.poolName);
    }
}
