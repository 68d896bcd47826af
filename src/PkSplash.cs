/*
 * Start-up screen. Awake caps the frame rate at 60 and loads saved data before any Start runs,
 * then Start sets up billing and ads and begins StartUp. After one second StartUp initialises
 * Facebook, then either logs in and shows the loading indicator or, with Facebook off, moves in
 * the ads screen.
 */
using UnityEngine;
using System.Collections;

public class PkSplash : PkHeader {
	public PkSceneAds scene_ads;
	public PkLoading load;

	void Awake() {
		Application.targetFrameRate = 60;

		PkData.Load ();
	}

	// Use this for initialization
	void Start () {
		Init();
		StartCoroutine(StartUp());

		// IAP
		GoogleIAB.init( "YOUR_GOOGLE_PLAY_PUBLIC_KEY" );

		// Chartboost
		ChartboostAndroid.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE", true);

		ChartboostAndroid.cacheInterstitial(null);
	}

	IEnumerator StartUp() {
		log.Push(Application.persistentDataPath);
		log.Push(PkData.tutorial);

		yield return new WaitForSeconds(1f);

		FacebookCombo.init();

		if (PkData.facebook_enable == 1) {
			FacebookCombo.login();
			load.SetActive(true);
		} else {
			StartCoroutine(ShowAds());
		}
	}
	
	IEnumerator ShowAds() {
		scene_ads.MoveIn();

		yield return 0;
	}
}
