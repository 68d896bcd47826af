/// <summary>
/// Only runs the base PkButton behaviour; nothing else happens on activation.
/// </summary>
public class PkBtn_btn_restore: PkButton
{

    public override void Activate(bool shake = true)
    {
        base.Activate(shake);
    }
}
