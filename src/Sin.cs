/*
 * Swings trans along x between -3 and 3, at fixed y 2 and z 24, about every 0.63 seconds.
 */
using UnityEngine;

public class Sin : PkObject {
	void Update () {
		trans.position = new Vector3(Mathf.Sin(Time.realtimeSinceStartup*10)*3,2,24);
	}
}
