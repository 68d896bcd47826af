using UnityEngine;

public class PkTextPromoCode : MonoBehaviour {
	public PkText text;
	
	// Update is called once per frame
	void Update () {
		
		text.SetString(PkData.obvanex_code);
	}
}
