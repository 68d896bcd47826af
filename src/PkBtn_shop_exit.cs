/// <summary>
/// Pops the shop down after the base button behaviour.
/// </summary>
public class PkBtn_shop_exit : PkButton
{
    public PkShop shop;

    public override void Activate(bool shake = true)
    {
        base.Activate(shake);

        shop.PopDown();
    }
}
