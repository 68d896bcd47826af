/*
 * Refreshes the attached PkText with the decrypted ticket count every 0.1 seconds, and only if a
 * PkText is present.
 */
using UnityEngine;
using System.Collections;

public class PkTxtUpdaterTicket : MonoBehaviour {
	PkText txt;
	
	void Start () {
		txt = GetComponent<PkText>();
		if(txt)	StartCoroutine(CoUpdate());
	}
	
	IEnumerator CoUpdate () {
		while(true) {
			txt.SetString(PelnetiaCrypto.Decrypt( PkData.ticket ));
			yield return new WaitForSeconds(0.1f);
		}
	}
}
