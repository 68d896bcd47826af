/*
 * Sets this object's local scale once at Start from the Inspector value.
 */
using UnityEngine;

public class DynamicScale : MonoBehaviour {
	public Vector3 scale;
	void Start () {
		transform.localScale = scale;
	}
}
