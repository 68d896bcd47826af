/*
 * A popup that decodes the ticket count from PkData each time it pops up. With more than zero
 * tickets it offers the use button, otherwise the buy button. The exit button and the
 * remaining-tickets text are shown either way, and Init hides them all.
 */
using UnityEngine;

public class PkPopCon : PkPopup {
	
	public PkPlay play;
	
	public GameObject btn_buy;
	public GameObject btn_use;
	public GameObject btn_exit;
	
	public GameObject txtRemain;
	
	public override void Init () {
		base.Init ();
		btn_buy.SetActive ( false );
		btn_use.SetActive ( false );
		btn_exit.SetActive ( false );
		txtRemain.SetActive ( false );
	}
	
	public override void PopUp () {
		base.PopUp ();
		if ( PelnetiaCrypto.DecryptAsInt(PkData.ticket)>0 ) {
			btn_use.SetActive ( true );
			btn_buy.SetActive ( false );
			btn_exit.SetActive ( true );
			
			txtRemain.SetActive ( true );
		}
		else {
			btn_use.SetActive ( false );
			btn_buy.SetActive ( true );
			btn_exit.SetActive ( true );
			txtRemain.SetActive ( true );
		}
		// The stored count is decoded a second time here so the digits can be shown.
		txtRemain.GetComponent<PkText>().SetString ( "Remaining Tickets = "+ PelnetiaCrypto.Decrypt ( PkData.ticket ) + "" );
	}
	
	public override void PopUpped () {
		base.PopUpped ();
	}
	
	public override void PopDown () {
		base.PopDown ();
	}
	
	public override void PopDowned () {
		base.PopDowned ();
	}
	
}
