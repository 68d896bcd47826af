/*
 * Calls play.UseTicketToResume with false, while PkBtn_btn_Use1Tick passes true.
 */
using UnityEngine;


public class PkBtn_exit_button : PkButton
{
    public PkPlay play;

    public override void Activate (bool shake = true)
    {
        base.Activate(shake);

        play.UseTicketToResume(false);
    }
}
