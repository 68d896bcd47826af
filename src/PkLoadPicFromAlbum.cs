/*
 * Switches custom to the profile scene and then asks profile to choose a picture from the album;
 * base Activate always gets true.
 */
using UnityEngine;

public class PkLoadPicFromAlbum : PkButton
{
    public PkCustom custom;
    public PkSceneProfilePic profile;

    public override void Down ()
    {
        base.Down ();
    }

    public override void Activate (bool shake)
    {
        base.Activate (true);
        custom.ChangeScene("profile");
        profile.ChooseFromAlbum();
    }
}
