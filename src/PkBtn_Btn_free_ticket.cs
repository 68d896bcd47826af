/*
 * Runs the base button activation, closes every popup listed in pop_down, then opens the
 * free-ticket popup.
 */
using UnityEngine;

public class PkBtn_Btn_free_ticket : PkButton {

	public PkPopup[] pop_down;
	public PkPopFreeTicket pop_free;
	
	public override void Activate(bool shake=true)
	{
		base.Activate(shake);
		
		foreach (PkPopup item in pop_down)
		{
			item.PopDown();
		}
		
		pop_free.PopUp();
	}
}
