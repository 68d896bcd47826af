/*
 * Tutorial screen that shows both Android picture buttons, hides the iOS one, and shows the back
 * button only once PkData.tutorial is nonzero. Both Init and MoveIn apply the check, and once
 * isForced is cleared nothing here sets it back to true.
 */
using UnityEngine;

public class PkSceneGuide : PkScene {
	public GameObject iosButton; 	// Special Button for IOS
	public GameObject androidTakePic; 	// Special Button for Androidow!
	public GameObject androidLoad; 	// Special Button for Androidow!
	public GameObject backBtn;
	public bool isForced = true;

	// Use this for initialization
	public override void Init() {
		base.Init();

		if (PkData.tutorial != 0) { // Not first time
			isForced = false;
		}

		androidTakePic.SetActive(true);
		androidLoad.SetActive(true);
		iosButton.SetActive(false);
		if (isForced == true)
			backBtn.SetActive(false);
		else 
			backBtn.SetActive(true);
	}

	public override void DeInit() {
		base.DeInit();
	}

	public override void Activate() {
		base.Activate();
	}

	public override void DeActivate() {
		base.DeActivate();
	}
	
	public override void MoveIn() {
		base.MoveIn();
		
		go.SetActive(true);

		// This check repeats on every entry, so a tutorial value that changes after Init still
		// brings back the back button.
		if (PkData.tutorial != 0) { // Not first time
			isForced = false;
		}

		if (isForced == true)
			backBtn.SetActive(false);
		else 
			backBtn.SetActive(true);
	}
	
	public override void MoveOut() {
		base.MoveOut();
		
		go.SetActive(false);
	}
}
