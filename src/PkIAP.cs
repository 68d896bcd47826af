/*
 * Maps an IAB purchase type to its store product id string for billing calls.
 */
using UnityEngine;

public class PkIAP : MonoBehaviour {

	public enum IAB {
		TicketS, TicketM, TicketL, Ads,
	}

	public static string GetSKU(IAB iab) {
		string sku = null;

		switch (iab) {
		case IAB.TicketS: sku = "com.cyvarel.tkr.0000"; break;
		}

		return sku;
	}
}
