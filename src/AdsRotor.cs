/*
 * Turns each blade in turn to a shared target angle with iTween, 0.2 seconds apart, then moves on
 * to the next angle and pauses 3 seconds. rot mirrors the first blade's current x angle.
 */
using UnityEngine;
using System.Collections;

public class AdsRotor : MonoBehaviour {
	
	public GameObject[] blade;
	public int[] angle;
	
	public float rot;
	public int sel = 0;
	// Use this for initialization
	void Start () {
		StartCoroutine(CoUpdate());
	}
	
	void Update () {
		rot = blade[0].transform.rotation.eulerAngles.x;
	}
	
	IEnumerator CoUpdate() {
		sel = 0;
		while(true) {
			for(int i=0;i<blade.Length;i++) {
				iTween.RotateTo(blade[i],iTween.Hash("x",angle[sel],"time",0.33f));
				yield return new WaitForSeconds(0.2f);
			}
			
			sel++;
			sel %= angle.Length;
			
			yield return new WaitForSeconds(3f);
		}
	}
	
}
