/// <summary>
/// Runs only the base behaviour, with shake forced to false.
/// </summary>
public class PkBtn_obvanex_ads: PkButton
{
    

    public override void Activate(bool shake = true)
    {
        base.Activate(false);


    }
}
