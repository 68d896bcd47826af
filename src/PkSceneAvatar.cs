/*
 * Avatar screen. MoveIn shows it with the saved profile picture on pic; MoveOut hides it.
 */
using UnityEngine;

public class PkSceneAvatar : PkScene {
	public GameObject pic;

	public override void MoveIn () {
		base.MoveIn();
		go.SetActive(true);
		if (!string.IsNullOrEmpty(PkData.profilepicPath))
			pic.renderer.material.mainTexture = PkUtils.LoadProfilePic();
	}

	public override void MoveOut () {
		base.MoveOut();
		go.SetActive(false);
	}
}
