/*
 * Tints a label once at startup by writing the Inspector color into its GUIText material, so every
 * text sharing that material changes with it.
 */
using UnityEngine;

///<summary>
///  There are two ways you can change the color of a text:
///  1) At the shader level, like we are doing here
///  2) At the text level, like in GUI_Color_Dynamic.cs
///
///  Changing the material affects all objects referencing that material,
///  while changing the text color in code only affects that particular text.
///
///  The color of the text should really be set at the material level,
///  unless you need to reference the same material with different color texts.
///</summary>
[RequireComponent (typeof (GUIText))]
public class GUIText_Color : MonoBehaviour
{
	
	///<summary> This defines the color of our label. Change it to whatever you like in the Editor :) </summary>
	public Color labelColor;
	
	void Awake () 
	{
		// This runs only in Awake, so changing labelColor later has no effect on the material.
		guiText.material.color = labelColor;
	}
}
