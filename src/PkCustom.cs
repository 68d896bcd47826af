/*
 * 03Custom controller. Starts its three screens, shows the guide until the tutorial is done and
 * the avatar after. TakeSnapShot saves a 512x512 PNG of a camera as the profile picture.
 */
using UnityEngine;

public class PkCustom : PkHeader {
	public PkScene guide, profile, avatar;

	void Start () {
		Init();
		guide.Init();
		profile.Init();
		avatar.Init();
		ChangeScene(PkData.tutorial == 0 ? "guide" : "avatar");
	}

	public void ChangeScene (string s) {
		PkScene next = s == "guide" ? guide : s == "profile" ? profile : avatar;
		foreach (PkScene scene in new PkScene[] { guide, profile, avatar }) {
			if (scene != next)
				scene.MoveOut();
		}
		next.MoveIn();
	}

	public void TakeSnapShot (Camera captureCam) {
		RenderTexture rt = new RenderTexture(512, 512, 24);
		Texture2D cap_tex = new Texture2D(512, 512, TextureFormat.RGB24, false);
		captureCam.targetTexture = rt;
		captureCam.Render();
		RenderTexture.active = rt;
		cap_tex.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
		RenderTexture.active = null;
		captureCam.targetTexture = null;

		PkData.profilepicPath = PkUtils.ScreenShotName();
		System.IO.File.WriteAllBytes(PkData.profilepicPath, cap_tex.EncodeToPNG());
	}
}
