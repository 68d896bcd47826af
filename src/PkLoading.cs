/*
 * Loading indicator. SetActive shows or hides the spinner; this object stays active so that
 * FindObjectOfType finds it.
 */
using UnityEngine;

public class PkLoading : MonoBehaviour {
	public PkSprite spinner;

	public void SetActive (bool active) {
		spinner.Show(active);
	}
}
