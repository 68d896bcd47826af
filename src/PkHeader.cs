/*
 * Base for screen controllers. It holds the shared log, which Init fills, and GoTo starts an
 * asynchronous load of the scene for a Scene value.
 */
using UnityEngine;

public class PkHeader : MonoBehaviour {
	public LogGuy log;

	public enum Scene {
		Splash, Main, Play, Custom, Guide
	}

	public void GoTo(Scene a) {
		switch(a) {
		case Scene.Splash:
			Application.LoadLevelAsync("00Splash");
			break;
		case Scene.Main:
			Application.LoadLevelAsync("01Main");
			break;
		case Scene.Play:
			Application.LoadLevelAsync("02Play");
			break;
		case Scene.Custom:
			Application.LoadLevelAsync("03Custom");
			break;
		case Scene.Guide:
			Application.LoadLevelAsync("03Custom");
			break;
		}
	}
	
	public virtual void Init () {
		log = LogGuy.FindMe();
	}
}
