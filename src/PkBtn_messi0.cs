/// <summary>
/// Makes this button's go the selection in group.
/// </summary>
public class PkBtn_messi0 : PkButton
{
    public PkButtonGroup group;

    public override void Activate(bool shake = true)
    {
        base.Activate(shake);
        group.Select(go);
    }
}
