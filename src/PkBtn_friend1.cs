/*
 * When tapped, selects this tab in its group and shows the friend ranking while hiding the local
 * and world rankings.
 */
using UnityEngine;

public class PkBtn_friend1 : PkButton {

	public PkButtonGroup btnGroup;
	public bool rank_loaded = false;
	
	public PkRankLocal rank_local;
	public PkRankWorld rank_world;
	public PkRankFriend rank_friend;	
	
	public override void Activate(bool shake=true)
	{
		base.Activate(shake);
		btnGroup.Select(go);
		
		rank_local.Hide();
		rank_world.Hide();
		rank_friend.Show();
	}
}
