/*
 * Flipbook animation: while isShown is true, a coroutine advances the frame every delay_ms
 * milliseconds and shows only that child, wrapping at the end of the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PkSprite : MonoBehaviour {
	public List<GameObject> sprite;
	public int frame;

	public float delay_ms;

	public bool isShown;

	// Use this for initialization
	void Start () {
		frame = 0;
		StartCoroutine(TimedUpdate());
	}

	IEnumerator TimedUpdate() {
		while (true) {
			if (isShown) {
				// The frame is incremented before it is shown, so with 4 sprites the order runs 1,
				// 2, 3, 0.
				frame++;
				frame %= sprite.Count;
				SetSprite(frame);
			}
			yield return new WaitForSeconds(delay_ms/1000f);
		}
	}

	void SetSprite(int i) {
		foreach(GameObject s_ in sprite) {
			s_.SetActive(false);
		}
		sprite[i].SetActive(true);
	}

	public void Show(bool isShow) {
		isShown = isShow;
		if (isShow == false) {
			foreach(GameObject s_ in sprite) {
				s_.SetActive(false);
			}
		}
	}
}
