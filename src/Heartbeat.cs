/*
 * Shakes the object's scale for 0.2 seconds once every second, like a pulse.
 */
using UnityEngine;
using System.Collections;

public class Heartbeat : MonoBehaviour {
void Start () {
	StartCoroutine(Beat());
}

IEnumerator Beat() {
		while(true) {
		iTween.ShakeScale(this.gameObject,new Vector3(0.15f,0.2f,0.15f),0.2f);
		yield return new WaitForSeconds(1f);
		}
	}
}
