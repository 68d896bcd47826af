/*
 * Shows one bitmap-font glyph. Set lowercases a one-character string, maps it to an index, hides
 * all glyphs and then activates that child from alpha or num. Any other string, including one with
 * several characters, leaves every glyph hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class PkChar : MonoBehaviour {
	public GameObject[] alphab;
	public List<GameObject> alpha;
	public List<GameObject> num;

	// Use this for initialization
	void Start () {
	}
	
	public void HideAll() {
		foreach(GameObject obj_ in alpha) {
			obj_.SetActive(false);
		}
		
		foreach(GameObject obj_ in num) {
			obj_.SetActive(false);
		}
	}

	public void Set(string s) {
		// disable all
		HideAll();
		
		// get alpha/num
		int idx = -1;
		s = s.ToLower();

		// Letters a to z map to 0 to 25, punctuation to 100 to 111 and digits to 112 to 121, so
		// num holds the twelve symbols first and then the digits. For example, "7" gives 119,
		// which shows num[19].
		switch(s) {
		case "a": idx = 0; break;
		case "b": idx = 1; break;
		case "c": idx = 2; break;
		case "d": idx = 3; break;
		case "e": idx = 4; break;
		case "f": idx = 5; break;
		case "g": idx = 6; break;
		case "h": idx = 7; break;
		case "i": idx = 8; break;
		case "j": idx = 9; break;
		case "k": idx = 10; break;
		case "l": idx = 11; break;
		case "m": idx = 12; break;
		case "n": idx = 13; break;
		case "o": idx = 14; break;
		case "p": idx = 15; break;
		case "q": idx = 16; break;
		case "r": idx = 17; break;
		case "s": idx = 18; break;
		case "t": idx = 19; break;
		case "u": idx = 20; break;
		case "v": idx = 21; break;
		case "w": idx = 22; break;
		case "x": idx = 23; break;
		case "y": idx = 24; break;
		case "z": idx = 25; break;
		case "0": idx = 112; break;
		case "1": idx = 113; break;
		case "2": idx = 114; break;
		case "3": idx = 115; break;
		case "4": idx = 116; break;
		case "5": idx = 117; break;
		case "6": idx = 118; break;
		case "7": idx = 119; break;
		case "8": idx = 120; break;
		case "9": idx = 121; break;
		case ".": idx = 100; break;
		case "+": idx = 101; break;
		case ",": idx = 102; break;
		case "=": idx = 103; break;
		case "-": idx = 104; break;
		case "!": idx = 105; break;
		case "$": idx = 106; break;
		case "%": idx = 107; break;
		case "&": idx = 108; break;
		case "*": idx = 109; break;
		case "(": idx = 110; break;
		case ")": idx = 111; break;
		}
		
		// no matches found
		if (idx == -1) {
			HideAll();
		} else if (idx < alpha.Count) {
			alpha[idx].SetActive(true);
		} else {
			num[idx - 100].SetActive(true);
		}
	}
}
