/*
 * Points trans at the target every frame using LookAt.
 */
using UnityEngine;

public class LookingAt : PkObject {
	public Transform target;
	
	void Update () {
		trans.LookAt(target);
	}
}
