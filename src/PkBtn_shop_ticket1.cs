/// <summary>
/// Shows the loader and starts a GoogleIAB purchase of this button's product id; nothing here hides
/// the loader again.
/// </summary>
public class PkBtn_shop_ticket1 : PkButton
{
    public PkLoading load;

    public override void Activate(bool shake = true)
    {
        base.Activate(shake);

        load.SetActive(true);
        GoogleIAB.purchaseProduct("com.cyvarel.tkr.0001");
    }
}
