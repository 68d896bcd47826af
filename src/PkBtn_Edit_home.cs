/*
 * On activation, runs the base button behavior and then loads the scene named 03Custom.
 */
using UnityEngine;

public class PkBtn_Edit_home : PkButton {
	
	public override void Activate(bool shake=true)
	{
		base.Activate(shake);
		Application.LoadLevel("03Custom");
	}
}
