/*
 * Shows the head chosen by PkData.head and sets the matching body skin, so that index must be
 * valid for both arrays.
 */
using UnityEngine;

public class PkSkinHead : MonoBehaviour {
	public Transform[] head;
	public Renderer body;
	public Texture2D[] skin;

	// Use this for initialization
	void Start () {
		GenerateHead();
	}

	public void GenerateHead() {
		foreach(Transform h_ in head) {
			h_.gameObject.SetActive(false);
		}

		head[PkData.head].gameObject.SetActive(true);

		body.materials[1].mainTexture = skin[PkData.head];
	}
}
