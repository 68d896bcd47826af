/*
 * On activation, captures a snapshot through captureCam, sets PkData.tutorial to 1 and saves, then
 * switches custom to the avatar scene.
 */
using UnityEngine;

public class PkBtnSaveAndNext : PkButton
{
    public PkCustom custom;
	public UnityEngine.Camera captureCam;

	public override void Activate (bool shake = true)
	{
		base.Activate (shake);

		custom.TakeSnapShot(captureCam);

        PkData.tutorial = 1;
        PkData.Save();
		custom.ChangeScene("avatar");
	}
}
