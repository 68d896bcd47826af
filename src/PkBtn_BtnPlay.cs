/*
 * Saves PkData, sends the header to the Play scene, then shows the first PkLoading found in the
 * scene.
 */
using UnityEngine;

public class PkBtn_BtnPlay : PkButton
{
    PkHeader head = new PkHeader();

	public override void Activate (bool shake = true)
	{
        base.Activate(shake);

         PkData.Save();

        head.GoTo(PkHeader.Scene.Play);
        PkLoading load = FindObjectOfType<PkLoading>();
        load.SetActive(true);
	}
}
