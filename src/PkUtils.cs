/*
 * Static helpers for a timestamped PNG name in the persistent data folder and for loading textures
 * from file paths via EtceteraAndroid. LoadProfilePic uses the path stored in PkData.
 */
using UnityEngine;

public class PkUtils : MonoBehaviour {
	
	static public string ScreenShotName () {
		return string.Format("{0}/pk{1}.png", Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
	}
	
	static public Texture2D LoadProfilePic () {
		return EtceteraAndroid.textureFromFileAtPath(PkData.profilepicPath);
	}
	
	static public Texture2D LoadPic (string path) {
		return EtceteraAndroid.textureFromFileAtPath(path);
	}
}
