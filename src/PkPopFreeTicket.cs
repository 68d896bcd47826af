/*
 * Sets input layer 4 while this popup is up and restores layer 0 on pop-down; it also calls
 * Chartboost's more-apps screen when it opens.
 */
using UnityEngine;

public class PkPopFreeTicket : PkPopup {
	public PkInputManager input;
	
	public override void PopUp () {
		base.PopUp();
		input.SetInputLayer ( 4 );
		ChartboostAndroid.showMoreApps();
	}
	
	public override void PopUpped () {
		base.PopUpped ();
		input.SetInputLayer ( 4 );
	}
	
	public override void PopDown () {
		base.PopDown ();
		input.SetInputLayer ( 0 );
	}
}
