/*
 * At Start, replaces this renderer's main texture with a Texture2D loaded from Resources.
 */
using UnityEngine;

public class LoadResource : MonoBehaviour {

	void Start () {
		if(PkData.debug)
			Debug.Log("Loader");
		gameObject.renderer.material.mainTexture =  Resources.Load("sx/body 1", typeof(Texture2D)) as Texture2D; 
	}
}
