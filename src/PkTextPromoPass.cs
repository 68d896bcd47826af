using UnityEngine;

public class PkTextPromoPass : MonoBehaviour {
	public PkText text;
	
	// Update is called once per frame
	void Update () {
		
		text.SetString(PkData.obvanex_pwd);
	}
}
