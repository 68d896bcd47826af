/*
 * Starts the scene 10 units below the origin and tweens it up to the origin over one second when
 * it moves in.
 */
using UnityEngine;
public class PkSceneAds : PkScene 
{
	
	// Use this for initialization
	void Awake () 
	{
		Init();
		trans.position = Vector3.down * 10f;
	}
	
	public override void MoveIn()
	{
		base.MoveIn();
		iTween.MoveTo(go, Vector3.zero, 1f);
	}
}
