/*
 * The scene's log. FindMe returns it, making one when there is none; Push keeps a line and
 * writes it to the console.
 */
using UnityEngine;
using System.Collections.Generic;

public class LogGuy : MonoBehaviour {
	public List<string> lines = new List<string>();

	static public LogGuy FindMe () {
		LogGuy guy = FindObjectOfType<LogGuy>();
		if (guy == null)
			guy = new GameObject("LogGuy").AddComponent<LogGuy>();
		return guy;
	}

	public void Push (object o) {
		lines.Add("" + o);
		Debug.Log(o);
	}
}
