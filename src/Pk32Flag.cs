/*
 * Shows only the flag at index sel, applied every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pk32Flag : MonoBehaviour {
	public int sel;
	public List<GameObject> flags;

	void LateUpdate () {
		for (int i = 0; i < flags.Count; i++)
			flags[i].SetActive(i == sel);
	}
}
