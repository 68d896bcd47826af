/*
 * Base class for screens. Init caches the GameObject, the transform and a LogGuy lookup into
 * inherited fields, and Activate and DeActivate toggle the GameObject. The other hooks are empty
 * so that subclasses can override them.
 */
using UnityEngine;

public class PkScene : PkObject {
	
	
	public virtual void Init () {
		go = this.gameObject;
		trans = this.transform;
		log = LogGuy.FindMe ();
	}
	
	public virtual void DeInit() {
	}
	
	public virtual void MoveIn() {
	}
	
	public virtual void MoveOut() {
	}
		
	public virtual void Activate () {
		this.gameObject.SetActive ( true );
	}
	
	public virtual void DeActivate() {
		this.gameObject.SetActive ( false );
	}
}
