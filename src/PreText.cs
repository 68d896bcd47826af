/*
 * Sets the sibling PkText's string once at Start, and does nothing if there is none.
 */
using UnityEngine;

public class PreText : MonoBehaviour {
	public string s = "tmp";
	
	void Start () {
		PkText text = GetComponent<PkText>();
		if(text!=null)
			text.SetString(s);
	}
}
