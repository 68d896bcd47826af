/*
 * A button that, after its base activation, shows the loading indicator and starts loading scene
 * "02Play" in the background.
 */
using UnityEngine;

public class PkBtn_play_home : PkButton {

public PkLoading loading;
	
	public override void Activate ( bool shake = true ) {
		base.Activate ( shake );
		loading.SetActive ( true );
		Application.LoadLevelAsync ( "02Play" );
	}
}
