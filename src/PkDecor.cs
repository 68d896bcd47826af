/*
 * Decoration panel button: Activate opens the panel when closed and closes it when open.
 */
using UnityEngine;

public class PkDecor : PkButton {
	public int isOpened;
	public GameObject panel;

	public override void Activate (bool shake = true) {
		base.Activate(shake);
		isOpened = 1 - isOpened;
		panel.SetActive(isOpened == 1);
	}
}
