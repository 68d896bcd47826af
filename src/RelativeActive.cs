/*
 * Every LateUpdate, passes relative's activeSelf flag to go.SetActive.
 */
using UnityEngine;

public class RelativeActive : PkObject {
	public GameObject relative;
	
	void LateUpdate () {
		go.SetActive(relative.activeSelf);
	}
}
