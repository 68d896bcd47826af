/*
 * Marks this button as selected in its group, sets the shared head value to 3 and has the skin
 * found at Init regenerate the head.
 */
using UnityEngine;

public class PkBtn_balo1 : PkButton {

	public PkButtonGroup group;
	public PkSkinHead skin;
	
	public override void Init()
	{
		base.Init();
		// Looks up the object named Messy by name, so it must exist when Init runs; if it doesn't,
		// GameObject.Find returns null and this line throws.
		skin = GameObject.Find("Messy").GetComponent<PkSkinHead>();
	}

	public override void Activate(bool shake=true)
	{
		base.Activate(shake);
		group.Select(go);
		
		PkData.head = 3;
		skin.GenerateHead();
	}
}
