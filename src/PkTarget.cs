/*
 * Places six goal targets from goalWidth and goalHeight and re-applies them each frame while
 * PlaceTargets runs; the component also runs in the editor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[ExecuteInEditMode]
public class PkTarget : MonoBehaviour {
	public GameObject[] target;

	public float goalHeight;
	public float goalWidth;

	// Use this for initialization
	void Start () {
		StartCoroutine(PlaceTargets());
	}

	IEnumerator PlaceTargets() {
		while (true) {
			// The bottom row sits at height 0 and the top row at goalHeight, each at x =
			// -goalWidth/2, 0 and +goalWidth/2. A goalWidth of 6 gives -3, 0 and 3.
			target[0].transform.localPosition = Vector3.left * goalWidth /2f;
			target[1].transform.localPosition = Vector3.zero;
			target[2].transform.localPosition = Vector3.right * goalWidth /2f;
			target[3].transform.localPosition = Vector3.up * goalHeight + Vector3.left * goalWidth /2f;
			target[4].transform.localPosition = Vector3.up * goalHeight;
			target[5].transform.localPosition = Vector3.up * goalHeight + Vector3.right * goalWidth /2f;
			yield return 0;
		}
	}
}
