/*
 * Works only while play is paused: it sets play back to Playing and pops the pause menu down.
 */
using UnityEngine;

public class PkBtn_play : PkButton
{
	public PkPlay play;
	public PkPauseMenu pauseMenu;

	public override void Activate (bool shake = true)
	{
		if (play.state == PkPlay.State.Pause)
		{
			base.Activate(shake);

			play.SetState(PkPlay.State.Playing);
			pauseMenu.PopDown();
		}
	}
}
