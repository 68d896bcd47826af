/*
 * Invite popup that shows the player's friend count as progress bars and grants tickets as the
 * count crosses thresholds. PopUp raises the input layer and, after a delay, opens the Facebook
 * app request dialog when enabled; PopDown restores layer 0. Each frame, Update reads the friend
 * list size from PkData.ffr, redraws the bars, pays each bonus stage once and saves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PkPopInvite : PkPopup {
	public PkInputManager input;
	public Transform pref;
	public List<PkFriendBox> friend_box;
	public float friend_box_height;
	public Transform friend_box_pos0;
    public System.Action<Dictionary<string,object>> Handler;

	private string friendCount;
	/// <summary>
	/// Bar i fills as the friend count goes from bar[i] to bar[i+1], so this array needs one more
	/// entry than invite_progress has bars.
	/// </summary>
	public int[] bar = { 0,10,30,50};
	public Transform[] invite_progress;
	private float progress_max = 0.6f;
	
	public override void Init () {
		base.Init();
		friendCount = PelnetiaCrypto.Encrypt(0);
	}
	
	public override void PopUp () {
		base.PopUp();
		input.SetInputLayer(5);
		StartCoroutine(WaitAndFire());
	}
	
	IEnumerator WaitAndFire(){
		log.Push("WaitAndFire");
		yield return new WaitForSeconds(2.66f);
		if(PkData.facebook_enable==1){
			Dictionary<string, string> param = new Dictionary<string, string>();
			param.Add("app_id","YOUR_FACEBOOK_APP_ID");
			param.Add("message","Try this game!");
			FacebookAndroid.showDialog("apprequests", param);			
		}
	}
	
	public override void PopDown () {
		base.PopDown();
		input.SetInputLayer(0);
	}
	
	void Update () {
		if(PkData.facebook_enable == 1) {
			friendCount = PelnetiaCrypto.Encrypt(PkData.ffr.data.Count);
			UpdateProgressScale(friendCount);

			// Stages are checked in order and can all fire in one frame. With 50 friends and no
			// bonus yet, the player gets 10 + 30 + 50 = 90 tickets and the stage becomes 3.
			if(PelnetiaCrypto.DecryptAsInt(PkData.got_friend_bonus)< 1 &&
			   PelnetiaCrypto.DecryptAsInt(friendCount) >= bar[1]) {
				PkData.ticket = PelnetiaCrypto.Encrypt(PelnetiaCrypto.DecryptAsInt(PkData.ticket) + 10);
				PkData.got_friend_bonus = PelnetiaCrypto.Encrypt(1);
			}
			if(PelnetiaCrypto.DecryptAsInt(PkData.got_friend_bonus)<2 &&
			    PelnetiaCrypto.DecryptAsInt(friendCount) >= bar[2]) {
				PkData.ticket = PelnetiaCrypto.Encrypt(PelnetiaCrypto.DecryptAsInt(PkData.ticket) + 30);
				PkData.got_friend_bonus = PelnetiaCrypto.Encrypt(2);
			}	
			if(PelnetiaCrypto.DecryptAsInt(PkData.got_friend_bonus)<3 &&
				PelnetiaCrypto.DecryptAsInt(friendCount) >= bar[3]) {
				PkData.ticket = PelnetiaCrypto.Encrypt(PelnetiaCrypto.DecryptAsInt(PkData.ticket) + 50);
				PkData.got_friend_bonus = PelnetiaCrypto.Encrypt(3);
			}			
			PkData.Save();
		}
		else
			UpdateProgressScale(PelnetiaCrypto.Encrypt(0));
	}
	
	void UpdateProgressScale(string friendCount)
	{
		string tmp = friendCount;
		for(int i=0;i<invite_progress.Length;++i) {
			// A count inside [bar[i], bar[i+1]) scales bar i by its share of that span. With 20
			// friends, bar 0 fills to 0.6, bar 1 fills to (20-10)/(30-10) * 0.6 = 0.3, and bar 2
			// stays at 0.
			if(PelnetiaCrypto.DecryptAsInt(tmp) >= bar[i] && PelnetiaCrypto.DecryptAsInt(tmp) < bar[i+1]) {
				tmp = PelnetiaCrypto.Encrypt(PelnetiaCrypto.DecryptAsInt(tmp)-bar[i]);
				invite_progress[i].localScale = new Vector3((float)PelnetiaCrypto.DecryptAsInt(tmp)/((float)bar[i+1]-(float)bar[i]) * progress_max,invite_progress[i].localScale.y,invite_progress[i].localScale.z);
				continue;
			}
			if(PelnetiaCrypto.DecryptAsInt(tmp) >= bar[i+1]) {
				invite_progress[i].localScale = new Vector3(progress_max,invite_progress[i].localScale.y,invite_progress[i].localScale.z);				
				continue;
			}
			else 							 invite_progress[i].localScale = new Vector3(0,invite_progress[i].localScale.y,invite_progress[i].localScale.z);
		}
	}
}
