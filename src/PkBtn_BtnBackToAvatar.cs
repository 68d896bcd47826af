/*
 * On activation, runs the base behaviour and has custom switch back to the avatar scene.
 */
using UnityEngine;


public class PkBtn_BtnBackToAvatar : PkButton
{
    public PkCustom custom;
    public PkSceneProfilePic profile;

    public override void Activate(bool shake = true)
    {
        base.Activate(shake);
        custom.ChangeScene("avatar");
    }
}
