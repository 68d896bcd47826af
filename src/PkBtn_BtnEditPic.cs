/*
 * On activation, switches custom to the guide scene and activates the btn_back_to_avatar object.
 */
using UnityEngine;

public class PkBtn_BtnEditPic : PkButton
{
    public PkCustom custom;
    public GameObject btn_back_to_avatar;

    public override void Activate(bool shake = true)
    {
        base.Activate(shake);
        custom.ChangeScene("guide");

        btn_back_to_avatar.SetActive(true);
    }
}
