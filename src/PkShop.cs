/*
 * Ticket-shop popup that queries store inventory in Init, moves input to layer 3 while shown and
 * returns it to layer 0 when closed.
 */
using UnityEngine;

public class PkShop : PkPopup {
	public PkInputManager input;

	public override void Init () {
		base.Init ();

		string[] skus = {"com.cyvarel.tkr.0000"};
		
		GoogleIAB.queryInventory( skus );
	}

	public override void PopUp () {
		base.PopUp ();
		input.SetInputLayer(3);
	}
	
	public override void PopDown () {
		base.PopDown ();
		input.SetInputLayer(0); 
	}
}
