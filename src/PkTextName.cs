/*
 * Copies PkData.name into the attached PkText every frame; Start replaces any txt set in the
 * inspector.
 */
using UnityEngine;

public class PkTextName : MonoBehaviour {
	public PkText txt;

	// Use this for initialization
	void Start () {
		txt = GetComponent<PkText>();
	}
	
	// Update is called once per frame
	void Update () {
		txt.SetString(PkData.name);
	}
}
