/*
 * Result popup that shows the last score, the goal count, and either a new-record marker or the
 * stored high score, all decrypted from PkData. When any network is reachable, it also sends the
 * device, player and decrypted ticket, goal and high-score values through
 * ServiceConnector.ServiceCall_Sync. Both callbacks are empty, so the reply is ignored.
 */
using UnityEngine;

public class PkPopResult : PkPopup {
	public PkText[] txt;
	public GameObject new_record;
	public GameObject highscore;
	
	public override void Init () {
		base.Init();
	}

	public override void PopUp () {
		base.PopUp();
		
		txt[0].SetString(PelnetiaCrypto.Decrypt(PkData.score));
		
		// A score equal to the stored high score also shows the new-record marker.
		if(PelnetiaCrypto.DecryptAsInt(PkData.score) >= PelnetiaCrypto.DecryptAsInt(PkData.myHighscore) )
		{
			highscore.SetActive(false);
			new_record.SetActive(true);
		}else {
			highscore.SetActive(true);
			new_record.SetActive(false);
			txt[1].SetString(PelnetiaCrypto.Decrypt(PkData.myHighscore));
		}
		
		txt[2].SetString(PelnetiaCrypto.Decrypt(PkData.goal));
		
		ServiceConnector sc = new ServiceConnector(this,PkData.service_path);
		int num;
		// If num is not numeric, TryParse leaves 0, and 0 is what gets sent.
		int.TryParse(PkData.num, out num);
		
		if(Application.internetReachability != NetworkReachability.NotReachable){
			sc.ServiceCall_Sync((obj) => {},
								(sc_,www_) => {},
								SystemInfo.operatingSystem, 
								SystemInfo.deviceUniqueIdentifier,
								PelnetiaCarrierChecker.GetCountry(),
								PkData.nation,
								num,
								PkData.name,
								PelnetiaCrypto.DecryptAsInt(PkData.ticket),
								PelnetiaCrypto.DecryptAsInt(PkData.goal),
								PelnetiaCrypto.DecryptAsInt(PkData.myHighscore));
		}
					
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
}
