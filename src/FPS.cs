/*
 * Shows the frame rate on a GUI button. Update measures the last frame's rate, and a coroutine
 * copies it, truncated to an integer, into the label every 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class FPS : MonoBehaviour {

string aout ;
double  fps;
void Start () {
	StartCoroutine(FpsUpdater());
}

void Update () {
fps = 1.0f/Time.deltaTime;
}
IEnumerator FpsUpdater() {
	while(true){
	aout = string.Empty + (int)fps;
	yield return new WaitForSeconds(0.1f);}
}

void OnGUI() {
GUI.Button(new Rect(0,0,90,22),string.Empty + aout);
}
}
