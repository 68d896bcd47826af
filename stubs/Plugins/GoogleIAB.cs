// Stand-in for Prime31's GoogleIAB plug-in (Google Play billing), not rebuilt: there is no store
// here, so every purchase answers unpaid through GoogleIABManager.purchaseFailedEvent, synchronously.
using System;
using UnityEngine;

public class GooglePurchase {
	public string productId;
}

public static class GoogleIABManager {
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	internal static void Failed (string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(error); }
}

public static class GoogleIAB {
	public static void init (string publicKey) { Debug.Log("GoogleIAB.init"); }

	public static void queryInventory (string[] skus) { Debug.Log("GoogleIAB.queryInventory " + string.Join(", ", skus)); }

	public static void purchaseProduct (string sku) {
		Debug.Log("GoogleIAB.purchaseProduct " + sku);
		GoogleIABManager.Failed("no billing service: " + sku + " not paid");
	}
}
