/*
 * Caches gameObject, transform and log in Awake; a subclass with its own Awake must call PrimInit
 * itself.
 */
using UnityEngine;

public class PkObject : MonoBehaviour {
	[HideInInspector]
	public GameObject go;
	
	[HideInInspector]
	public Transform trans;
	
	[HideInInspector]
	public LogGuy log;
	
	
	void Awake() {
		PrimInit();
	}
	
	protected void PrimInit() {
		go = gameObject;
		trans = transform;
		
		log = LogGuy.FindMe();
	}
}
