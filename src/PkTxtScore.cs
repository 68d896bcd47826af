/*
 * Shows the stored score, passed through Decrypt, in the attached PkText every frame.
 */
using UnityEngine;

public class PkTxtScore : MonoBehaviour {
	private PkText txt;

	// Use this for initialization
	void Start () {
		txt = GetComponent<PkText>();
	}

	// Update is called once per frame
	void Update () {
		txt.SetString(PelnetiaCrypto.Decrypt(PkData.score));
	}
}
