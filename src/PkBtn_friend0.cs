/*
 * Selects this tab in its group when tapped and, on each update, loads the friend ranking once
 * Facebook is enabled and the network is reachable.
 */
using UnityEngine;

public class PkBtn_friend0 : PkButton {

	public bool rank_loaded = false;
	
	public PkButtonGroup btnGroup;
	public PkRankFriend rank_friend;
	
	public override void Init()
	{
		base.Init();	
	}
	
	public override void Activate(bool shake=true)
	{
		base.Activate(shake);
		btnGroup.Select(go);
	}
	
	public override void CustomUpdate()
	{		
		base.CustomUpdate();
	
		// Init runs once, and only after both checks pass; after that, Show is called on every
		// update for as long as facebook_enable stays 1.
		if (rank_loaded == false && PkData.facebook_enable == 1 && Application.internetReachability != NetworkReachability.NotReachable)
		{
			rank_friend.Init();
			rank_loaded = true;
		}
		
		if (rank_loaded == true && PkData.facebook_enable == 1)
		{
			rank_friend.Show();
		}
	}
}
