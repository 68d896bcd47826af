/*
 * On activation, runs the base button behavior and then pops up the linked popup.
 */
using UnityEngine;

public class PkBtn_ticket : PkButton {
	
	public PkPopup pop;
	
	public override void Activate(bool shake=true)
	{
		base.Activate(shake);
		pop.PopUp();
	}
}
