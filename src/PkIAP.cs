/*
 * Maps an IAB purchase type to its store product id string for billing calls, and hears the
 * billing answer: a paid pack is credited and saved, and either answer hides the loader.
 */
using UnityEngine;

public class PkIAP : MonoBehaviour {
	public PkLoading load;

	public enum IAB {
		TicketS, TicketM, TicketL, Ads,
	}

	public static string GetSKU(IAB iab) {
		string sku = null;

		switch (iab) {
		case IAB.TicketS: sku = "com.cyvarel.tkr.0000"; break;
		case IAB.TicketM: sku = "com.cyvarel.tkr.0001"; break;
		case IAB.TicketL: sku = "com.cyvarel.tkr.0002"; break;
		case IAB.Ads: sku = "com.cyvarel.tkr.0100"; break;
		}

		return sku;
	}

	void OnEnable() {
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
	}

	void OnDisable() {
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}

	void purchaseSucceededEvent(GooglePurchase purchase) {
		int[] pack = { 10, 30, 50 };
		for (int i = 0; i < pack.Length; i++) {
			if (purchase.productId == GetSKU((IAB)i))
				PkData.ticket = PelnetiaCrypto.Encrypt(PelnetiaCrypto.DecryptAsInt(PkData.ticket) + pack[i]);
		}
		if (purchase.productId == GetSKU(IAB.Ads))
			PkData.disable_ads = PelnetiaCrypto.Encrypt(1);
		PkData.Save();
		load.SetActive(false);
	}

	void purchaseFailedEvent(string error) {
		load.SetActive(false);
	}
}
