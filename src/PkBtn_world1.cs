/*
 * When tapped, loads the world ranking the first time, selects this tab in its group, and shows
 * the world ranking while hiding the local and friend rankings.
 */
using UnityEngine;

public class PkBtn_world1 : PkButton {

	public PkButtonGroup btnGroup;
	public bool rank_loaded = false;
	
	public PkRankLocal rank_local;
	public PkRankWorld rank_world;
	public PkRankFriend rank_friend;
	
	public override void Init()
	{
		base.Init();
	}
	
	public override void Activate(bool shake=true)
	{
		base.Activate(shake);
		
		// The flag limits Init to the first activation, and later taps only call Show.
		if (rank_loaded == false)
		{
			rank_loaded = true;
			rank_world.Init();
		}
		
		btnGroup.Select(go);
		
		rank_local.Hide();
		rank_world.Show();
		rank_friend.Hide();
	}
}
