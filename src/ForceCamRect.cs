/*
 * Sets the camera viewport width to height over width, for example 0.5625 at 1920x1080, and stores
 * that ratio in PkData.
 */
using UnityEngine;

public class ForceCamRect : MonoBehaviour {
	void Start () {
		PkData.aspectRatio = (float) Screen.height/ (float) Screen.width;
		camera.rect = new Rect(0,0,PkData.aspectRatio,1f);
	}
}
