/*
 * Follows the target's x and z every frame while keeping the height fixed at y.
 */
using UnityEngine;

public class FixedY : MonoBehaviour {
	public Transform tran;
	public float y = 0.01f;
	
	void Update () {
		transform.position = new Vector3(tran.position.x,y,tran.position.z);
	}
}
