/*
 * Encodes strings, ints, floats and bools for storage and reverses the encoding. Encoding wraps
 * the value's text form in two random digits on each side, takes its ASCII bytes and
 * Base64-encodes them. The decode methods undo the Base64 step, drop the four padding digits and
 * parse the middle back to the wanted type. Other classes keep tickets, scores and ranks in this
 * encoded form and decode them when they read them.
 */
using System;
using System.Text;
using UnityEngine;

public static class PelnetiaCrypto
{
	public static string Encrypt ( string txt )
     {
		// Random.Range with int bounds yields 0 to 9, so exactly one digit is added per call and
		// two digits end up on each side; for example "abc" may become "37abc05" before Base64.
		txt = UnityEngine.Random.Range (0, 10) + "" + UnityEngine.Random.Range (0, 10) + txt + UnityEngine.Random.Range (0, 10) + "" + UnityEngine.Random.Range (0, 10);
		return Convert.ToBase64String(Encoding.ASCII.GetBytes(txt));
     }
	
	public static string Encrypt ( int txt0 )
     {
		string txt = "" + txt0;
		txt = UnityEngine.Random.Range (0, 10) + "" + UnityEngine.Random.Range (0, 10) + txt + UnityEngine.Random.Range (0, 10) + "" + UnityEngine.Random.Range (0, 10);
		return Convert.ToBase64String(Encoding.ASCII.GetBytes(txt));
     }
	
	public static string Encrypt ( float txt0 )
     {
		string txt = "" + txt0;
		txt = UnityEngine.Random.Range (0, 10) + "" + UnityEngine.Random.Range (0, 10) + txt + UnityEngine.Random.Range (0, 10) + "" + UnityEngine.Random.Range (0, 10);
		return Convert.ToBase64String(Encoding.ASCII.GetBytes(txt));
     }
	
	public static string Encrypt ( bool txt0 )
     {
		string txt = "" + txt0;
		txt = UnityEngine.Random.Range (0, 10) + "" + UnityEngine.Random.Range (0, 10) + txt + UnityEngine.Random.Range (0, 10) + "" + UnityEngine.Random.Range (0, 10);
		return Convert.ToBase64String(Encoding.ASCII.GetBytes(txt));
     }
	
	
	public static string Decrypt ( string txt )
     {
		if ( txt != null ) {
		    txt = Encoding.ASCII.GetString(Convert.FromBase64String(txt));
			// Strips the two leading and two trailing pad digits: "374205" gives Substring(2, 2) =
			// "42". A null input returns an empty string instead of being decoded.
			return txt.Substring (2, txt.Length-4);
		}
		else {
			return string.Empty;
		}
     }
	
	public static bool DecryptAsBool ( string txt ) 
	 {
	  txt = Encoding.ASCII.GetString(Convert.FromBase64String(txt));
	   txt = txt.Substring (2, txt.Length-4);
	    return Convert.ToBoolean (txt);
     }
	
	public static int DecryptAsInt ( string txt )
     {
	  txt = Encoding.ASCII.GetString(Convert.FromBase64String(txt));
	   txt = txt.Substring (2, txt.Length-4);
	    return Convert.ToInt32 (txt);
     }
	
	public static float DecryptAsFloat ( string txt )
     {
	  txt = Encoding.ASCII.GetString(Convert.FromBase64String(txt));
	   txt = txt.Substring (2, txt.Length-4);
	    return (float)Convert.ToDouble (txt);
     }
}
