/// <summary>
/// Pops the popup down after the base button behaviour.
/// </summary>
public class PkBtn_free_exit : PkButton
{
    public PkPopup popup;

    public override void Activate(bool shake = true)
    {
        base.Activate(shake);

        popup.PopDown();
    }
}
