/*
 * At start, textures the renderer with the shirt for the player's saved nation.
 */
using UnityEngine;

public class PkPostsPlayerShirt : MonoBehaviour {
	public PkShirtSelector shirt_sel;

	void Start () {
		renderer.materials[0].mainTexture = shirt_sel.LoadShirt(PkData.nation);
	}
}
