/*
 * Swaps the keeper's head and skin by the index in play.keeper_head. The body texture is set only
 * when a body renderer is assigned.
 */
using UnityEngine;

public class PkSkinHeadKeeper : MonoBehaviour {
	public Transform[] head;
	public Renderer body;
	public Texture2D[] skin;

	public PkPlay play;

	// Use this for initialization
	void Start () {
		GenerateHead(play.keeper_head);
	}

	public void GenerateHead(int ra) {
		foreach(Transform h_ in head) {
			h_.gameObject.SetActive(false);
		}

		head[ra].gameObject.SetActive(true);
		if (body) {
			body.materials[1].mainTexture = skin[ra];
		}
	}
}
