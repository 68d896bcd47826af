/*
 * Ranking panel that Init leaves at full scale with the first button selected. While online, each
 * frame shows a reminder and hides the friend ranking if Facebook is off. Offline, nothing
 * changes.
 */
using UnityEngine;

public class PkRankGroup : PkPopup {
	public PkButtonGroup btn_group;
	public GameObject reminder;
	public PkRankFriend rank_friend;
	
	public override void Init () {
		base.Init();
		trans.localScale = Vector3.one;
		btn_group.Select(0);
	}
	
	public override void PopUp () {
		base.PopUp();
	}
	
	public override void PopUpped () {
		base.PopUpped();
	}
	
	public override void PopDown () {
		base.PopDown();
	}

	public override void PopDowned () {
		base.PopDowned();
	}
	
	void Update () {
		if(Application.internetReachability != NetworkReachability.NotReachable){
			if(PkData.facebook_enable==0){
				reminder.SetActive(true);
				rank_friend.Hide();
			}
			else {
				reminder.SetActive(false);				
			}
		}
	}
}
