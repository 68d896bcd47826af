/*
 * Draws a string as a row of pooled glyph objects, one per character, taken from pool "textMom".
 * SetString rebuilds the glyphs only when the text changes, so callers can call it every frame.
 * ReAlign then lays the glyphs out left, centered or right, spaced by charSpace times the object's
 * x scale.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;
public class PkText : MonoBehaviour {
	
	public float charSpace = .95f;
	public string text;
	public GameObject txtPref;
	public GameObject tmp;
	public PkFontColor color;
	public Align anchor;
	public List<GameObject> charObj;
	public List<PkChar> pkChar;
	
	private GameObject g;
	private string tmpS;
	/// <summary>
	/// Starts at 10, so ReAlign needs charObj to hold at least that many entries until SetString
	/// sets this to the string length.
	/// </summary>
	private int limitLength = 10;
	
	
	public enum Align : int {
		left,
		center, 
		right
	}
	
	public enum PkFontColor : int {
		white,
		yellow
	}
	
	
	void Awake () {
		Destroy ( tmp );
	}
	
	void Start () {
	}
	
	public void ReAlign () {
		switch ( anchor ) {
		case Align.left:
			for ( int i=0; i<limitLength; i++ ) {
				charObj[i].transform.localPosition = new Vector3( charSpace * i * this.transform.localScale.x , 0, 0	);
			}
			break;
		case Align.center:
			for ( int i=0; i<limitLength; i++ ) {
				// Centered: with five glyphs, charSpace 0.95 and x scale 1, positions run -1.9,
				// -0.95, 0, 0.95, 1.9.
				charObj[i].transform.localPosition = new Vector3( charSpace * (i-(limitLength-1)/2f) * this.transform.localScale.x, 0, 0	);
			}
			break;
		case Align.right:
			// Reversing puts the last character first, so it sits at x = 0 and earlier characters
			// step to the left.
			charObj.Reverse();
			pkChar.Reverse();
			for ( int i=0; i<limitLength; i++ ) {
				charObj[i].transform.localPosition = new Vector3( -charSpace * i * this.transform.localScale.x, 0, 0	);
			}
			break;
		}
	}
	
	public void SetString ( string s ) {
		// Null or unchanged strings are skipped, so nothing is despawned or respawned.
		if ( s!=null && s!=tmpS ) {
			tmpS = s;
			foreach ( GameObject _g in charObj ) {
				PoolManager.Pools["textMom"].Despawn(_g.transform);
			}
			char[] c = s.ToCharArray ();
			charObj.Clear ();
			pkChar.Clear ();
			limitLength = c.Length;
			for ( int i=0; i<limitLength; i++ ) {
				switch ( color ) {
				case PkFontColor.white:
					g = PoolManager.Pools["textMom"].Spawn (txtPref.transform).gameObject;
					break;
				case PkFontColor.yellow:
					// Yellow glyphs come from a pool prefab named "fontYellow", white ones from
					// txtPref.
					g = PoolManager.Pools["textMom"].Spawn ( "fontYellow" ).gameObject;
					break;
				}
				g.transform.rotation = txtPref.transform.rotation;
				g.transform.parent = this.transform;
				g.transform.localScale = this.transform.localScale;
				g.GetComponent<PkChar>().Set ( ""+i );
				
				charObj.Add (g);
				pkChar.Add (g.GetComponent<PkChar>());
			}
			
			for ( int i=0; i<c.Length && i<charObj.Count; i++) {
				pkChar[i].Set ( c[i].ToString() );
			}
			for ( int i=c.Length; i<charObj.Count; i++) {
				charObj[i].SetActive(false);
			}
			
			ReAlign ();
		}
		
	}
	
	public void DeactiveAll(){
		foreach ( PkChar pk in pkChar ) {
			pk.gameObject.SetActive ( false );
		}
	}
}
