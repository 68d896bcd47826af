/*
 * Every 0.1 seconds, rewrites the attached PkText with a label and the decrypted ticket count. It
 * does nothing if the object has no PkText.
 */
using UnityEngine;
using System.Collections;

public class PkTxtUpdaterRemain : MonoBehaviour {
	PkText txt;
	
	void Start () {
		txt = GetComponent<PkText>();
		if(txt)	StartCoroutine(CoUpdate());
	}
	
	IEnumerator CoUpdate () {
		while(true) {
			txt.SetString("Remaining Tickets = " + PelnetiaCrypto.Decrypt( PkData.ticket ) + string.Empty);
			yield return new WaitForSeconds(0.1f);
		}
	}
}
