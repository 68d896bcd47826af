/*
 * Casts each press of the mouse from the main camera and hits only colliders on the current
 * input layer. The PkButton hit gets Down, then Up on release, and Activate when the release is
 * still over it.
 */
using UnityEngine;

public class PkInputManager : MonoBehaviour {
	public int layer;

	PkButton pressed;

	public void SetInputLayer (int l) {
		layer = l;
	}

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			pressed = Hit();
			if (pressed)
				pressed.Down();
		}
		if (Input.GetMouseButtonUp(0) && pressed) {
			PkButton btn = pressed;
			pressed = null;
			btn.Up();
			if (Hit() == btn)
				btn.Activate(true);
		}
	}

	PkButton Hit () {
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, 1 << layer))
			return hit.collider.GetComponent<PkButton>();
		return null;
	}
}
