/*
 * On activation, runs the base button behavior and then pops up the linked shop.
 */
using UnityEngine;

public class PkBtn_shop : PkButton {

	public PkShop shop;
	
	public override void Activate(bool shake=true)
	{
		base.Activate(shake);
		shop.PopUp();
	}

}
