/*
 * Radio-style group built on the parallel arrays activeGroup and deactiveGroup. Selecting index i
 * shows activeGroup[i], and every other index shows its deactiveGroup entry; Start needs activeSel
 * in range.
 */
using UnityEngine;

public class PkButtonGroup : MonoBehaviour {
	public int activeSel;

	public GameObject[] activeGroup;
	public GameObject[] deactiveGroup;
	// Use this for initialization
	void Start () {
		Select(deactiveGroup[activeSel]);
	}

	public void Select(GameObject sel) {
		for (int i = 0; i < deactiveGroup.Length; i++) {
			if (deactiveGroup[i] == sel) {	
				activeGroup[i].SetActive(true);
				deactiveGroup[i].SetActive(false);
			} else {
				// Passing an active object leaves that pair as it is, while all other pairs go
				// back to their deactive entry.
				if (activeGroup[i] != sel) {
					activeGroup[i].SetActive(false);
					deactiveGroup[i].SetActive(true);
				}
			}
		}
	}
	
	public void Select(int aSel) {
		GameObject sel = deactiveGroup[aSel];
		for (int i = 0; i < deactiveGroup.Length; i++) {
			if (deactiveGroup[i] == sel) {
				activeGroup[i].SetActive(true);
				deactiveGroup[i].SetActive(false);
			} else {
				if (activeGroup[i] != sel) {
					activeGroup[i].SetActive(false); 
					deactiveGroup[i].SetActive(true);
				}
			}
		}
	}
}
