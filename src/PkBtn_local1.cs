/*
 * When tapped, loads the local ranking the first time, selects this tab in its group, and shows
 * the local ranking while hiding the world and friend rankings.
 */
using UnityEngine;

public class PkBtn_local1 : PkButton {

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
			rank_local.Init();
		}
		
		btnGroup.Select(go);
		
		rank_local.Show();
		rank_world.Hide();
		rank_friend.Hide();
	}
}
