/*
 * On activation, calls base Activate with true whatever shake was given, then has custom switch to
 * the guide scene.
 */
using UnityEngine;

public class PkBtnBackToGuide : PkButton 
{
    public PkCustom custom;

    public override void Down ()
	{
		base.Down ();
	}

	public override void Activate (bool shake)
	{
		base.Activate (true);

        custom.ChangeScene("guide");
	}
}
