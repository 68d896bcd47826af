/// <summary>
/// Pops the invite popup down after the base button behaviour.
/// </summary>
public class PkBtn_invite_exit : PkButton
{
    public PkPopInvite invite;
    
    public override void Activate(bool shake = true)
    {
        base.Activate(shake);

        invite.PopDown();
    }
}
