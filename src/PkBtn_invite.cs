/*
 * On activation, runs the base button behavior and then pops up the linked invite popup.
 */
using UnityEngine;

public class PkBtn_invite : PkButton {
	
	public PkPopInvite pop_invite;
	
	public override void Activate(bool shake=true)
	{
		base.Activate(shake);
		pop_invite.PopUp();
	}
}
