/*
 * Sorts the flag objects by name so that list position matches PkData.nation, then activates that
 * nation's flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class PkShowCurrentFlag : MonoBehaviour {
	public List<GameObject> flags;

	// Use this for initialization
	void Start () {
		flags.Sort( (GameObject x, GameObject y) => string.Compare(x.name, y.name) );

		flags[PkData.nation].SetActive(true);
	}
}
