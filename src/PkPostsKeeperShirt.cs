/*
 * At start, puts the goal shirt texture on the first material and the skin chosen by keeper_head
 * on the second.
 */
using UnityEngine;

public class PkPostsKeeperShirt : MonoBehaviour {
	public PkShirtSelector shirt_sel;
	public PkSkinHeadKeeper skin;
	public Renderer shirt;

	void Start () {
		shirt.materials[0].mainTexture = shirt_sel.GetGoalShirt();
		shirt.materials[1].mainTexture = skin.skin[ skin.play.keeper_head ];
	}
}
