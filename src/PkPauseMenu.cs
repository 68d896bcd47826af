/*
 * A pause popup that adds to the base popup behavior. On pop-up it shows the continue, quit and
 * retry buttons and a darkening overlay. The overlay is hidden on Init and on pop-down, while the
 * buttons stay as they were.
 */
using UnityEngine;

public class PkPauseMenu : PkPopup {
	public GameObject btn_continue;
	public GameObject btn_quit;
	public GameObject btn_retry;
	public GameObject darker;
	
	public override void Init () {
		base.Init ();
		darker.SetActive ( false );
	}
	
	public override void PopUp () {
		base.PopUp ();
		btn_continue.SetActive ( true );
		btn_quit.SetActive ( true );
		btn_retry.SetActive ( true );
		darker.SetActive ( true );
	}
	
	public override void PopUpped () {
		base.PopUpped ();
	}
	
	public override void PopDown () {
		base.PopDown ();
		darker.SetActive ( false );
	}
	
	public override void PopDowned () {
		base.PopDowned ();
	}
}
