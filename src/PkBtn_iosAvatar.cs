/// <summary>
/// Switches custom to the profile scene; unlike PkBtnCaptureFromCamera, it starts no capture.
/// </summary>
public class PkBtn_iosAvatar : PkButton
{
    public PkCustom custom;
    public PkSceneProfilePic profile;

    public override void Activate(bool shake = true)
    {
       base.Activate(shake);
       custom.ChangeScene("profile");
    }
}
