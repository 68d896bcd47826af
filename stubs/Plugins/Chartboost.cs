// Stand-in for the Chartboost ad network plug-in (ChartboostAndroid), not rebuilt: logs what was asked.
using UnityEngine;

public static class ChartboostAndroid {
	public static void init (string appId, string appSignature, bool option) { Debug.Log("ChartboostAndroid.init " + appId); }

	public static void cacheInterstitial (string location) { Debug.Log("ChartboostAndroid.cacheInterstitial " + location); }

	public static void showMoreApps () { Debug.Log("ChartboostAndroid.showMoreApps"); }
}
