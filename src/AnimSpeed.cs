/*
 * Reapplies speed to the Take 001 animation clip every frame.
 */
using UnityEngine;

public class AnimSpeed : MonoBehaviour {
public float speed = 1.33f;
	void Update () {
		animation["Take 001"].speed=speed;
	}
}
