/*
 * Base popup that starts hidden at zero scale and animates in and out with iTween. iTween's
 * oncomplete messages call PopUpped and PopDowned on the same object. Subclasses override these
 * hooks and call the base versions.
 */
using UnityEngine;
using System.Collections;
public class PkPopup : PkObject {
	
	void Start () {
		trans.localScale = Vector3.zero;
		Init();
	}
	
	public virtual void Init () {
		go.SetActive(true);
		trans.localScale = Vector3.zero;
	}
		
	public virtual void DeInit () {
		go.SetActive(false);
		trans.localScale = Vector3.zero;
	}
	
	public virtual void PopUp () {
		go.SetActive(true);
		// ignoretimescale keeps the animation running even when Time.timeScale is zero.
		iTween.ScaleTo(go, iTween.Hash(
			"scale", Vector3.one, "time", 0.33f,
			"easetype", iTween.EaseType.easeOutElastic,
			"oncomplete", "PopUpped",
			"ignoretimescale", true
		));
	}
	
	public virtual void PopUpped () {
		log.Push("Upped");
	}
	
	public virtual void PopDown () {
		iTween.ScaleTo(go, Vector3.zero, 0.21f);
		iTween.ScaleTo(go, iTween.Hash(
			"scale", Vector3.zero, "time", 0.21f,
			"oncomplete", "PopDowned",
			"ignoretimescale", true
		));
	}
	
	public virtual void PopDowned () {
		log.Push("Downed");
	}
	
	public IEnumerator Hide () {
		yield return new WaitForSeconds(1.0f);
		
		go.SetActive(false);
	}
}
