/*
 * Holds only an inspector-set ios_path string and has no behavior.
 */
using UnityEngine;

public class PkTextureLoader : MonoBehaviour {
	
	public string ios_path;
	
	
}
