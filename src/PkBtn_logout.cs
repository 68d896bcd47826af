/*
 * Logs out of Facebook and clears facebook_enable, which PkBtn_friend0 checks before loading or
 * showing the friend ranking.
 */
using UnityEngine;

public class PkBtn_logout : PkButton {
	
	public override void Activate(bool shake=true)
	{
		base.Activate(shake);
		
		FacebookCombo.logout();
		
		PkData.facebook_enable = 0;
	}
}
