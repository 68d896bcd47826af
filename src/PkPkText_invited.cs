/*
 * Shows the count of PkData.ffr.data when Facebook is enabled, and 0 otherwise.
 */
using UnityEngine;

public class PkPkText_invited : PkObject {
	public PkText txt;

	void Update () {

		if (PkData.facebook_enable == 1) {
			txt.SetString(""+PkData.ffr.data.Count);
		} else {
			txt.SetString(""+0);
		}
	}
}
