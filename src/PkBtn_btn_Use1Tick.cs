/*
 * Calls play.UseTicketToResume with true, while PkBtn_exit_button passes false.
 */
using UnityEngine;

public class PkBtn_btn_Use1Tick : PkButton
{
	public PkPlay play;

	public override void Activate (bool shake = true)
	{
		base.Activate(shake);

		play.UseTicketToResume(true);
	}
}
