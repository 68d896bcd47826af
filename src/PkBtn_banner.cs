/// <summary>
/// Runs the base behaviour with shake forced to false and opens the link stored in
/// PkData.obvanex_aos_link.
/// </summary>
public class PkBtn_banner : PkButton
{

    public override void Activate(bool shake = true)
    {
        base.Activate(false);
        UnityEngine.Application.OpenURL(PkData.obvanex_aos_link);
    }
}
