/*
 * Rotates trans by vel degrees per second, scaled by frame time.
 */
using UnityEngine;

public class Rotor : PkObject {
	
	public Vector3 vel;

	// Update is called once per frame
	void Update () {
		trans.Rotate(vel*Time.deltaTime);
	}
}
