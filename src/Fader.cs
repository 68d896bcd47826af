/*
 * Fades this renderer's material alpha. After a short delay, alpha eases toward a target and also
 * drops with elapsed time. Reset restarts the fade from opaque unless the play scene reports game
 * over.
 */
using UnityEngine;

public class Fader : MonoBehaviour {
	private float alpha;
	private float alphaTo;
	private float delay;
	
	void Start() {
		delay = 0.166f;
		alpha = 1;
		FadeToBlack ();
		
	}

	void Update() {
		
		
		if(delay>0)
			delay -= Time.deltaTime;
		else {
			alpha = Mathf.Lerp(alpha,alphaTo,0.5f*Time.deltaTime) ;
			if(alpha>0)
				alpha -= Time.deltaTime;
			SetAlpha(renderer.material,alpha);
		}
	}
	
	public void SetAlpha(Material material, float value)
	{
		Color col = material.color;
		col.a = value;
		material.color = col;
	}
	
	public void FadeToBlack() {
		alphaTo = 1;
		
	}
	
	public void FadeToWhite() {
		alphaTo = 0;
		
	}
	
	public void Reset() {
		PkPlay pkPlay = GameObject.Find("<scene> Play").GetComponent<PkPlay>();
		if(pkPlay!=null){
			// At game over, the current fade is left untouched.
			if(pkPlay.state==PkPlay.State.GameOver)
				return;
		}
		
		alpha = 1;
		alphaTo = 0;
	}
}
