/*
 * Works only while play is Playing: it pauses play and pops the pause menu up; in other states the
 * press is ignored entirely.
 */
using UnityEngine;

public class PkBtn_pause : PkButton
{
	public PkPlay play;
	public PkPauseMenu pauseMenu;

	public override void Activate (bool shake = true)
	{
		if (play.state == PkPlay.State.Playing)
		{
			base.Activate(shake);

            	play.SetState(PkPlay.State.Pause);
            	pauseMenu.PopUp();
		}
	}
}
