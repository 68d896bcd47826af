/*
 * On activation, runs the base button behavior and marks this button's object as the selection in
 * its group.
 */
using UnityEngine;

public class PkBtn_world0 : PkButton {

	public PkButtonGroup btnGroup;
	
	public override void Activate(bool shake=true)
	{
		base.Activate(shake);
		btnGroup.Select(go);
	}
}
