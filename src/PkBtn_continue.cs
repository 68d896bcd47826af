/*
 * Sets play back to Playing and pops the pause menu down, undoing what PkBtn_pause does.
 */
using UnityEngine;

public class PkBtn_continue : PkButton
{
	public PkPlay play;
	public PkPauseMenu pauseMenu;

	public override void Activate (bool shake = true)
	{
		base.Activate(shake);

		play.SetState(PkPlay.State.Playing);

		pauseMenu.PopDown();
	}
}
