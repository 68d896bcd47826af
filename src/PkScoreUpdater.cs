using UnityEngine;

public class PkScoreUpdater : MonoBehaviour {
	
	PkText txt;
	
	// Use this for initialization
	void Start () {
		txt = GetComponent<PkText>();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		txt.SetString (  PelnetiaCrypto.Decrypt(  PkData.myHighscore ) );
	}
}
