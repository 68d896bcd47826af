/*
 * Lets the player edit the number with the on-screen number pad: Activate opens it prefilled with
 * PkData.num, and while it stays open CustomUpdate copies the typed text every frame into
 * PkData.num and both labels.
 */
using UnityEngine;

public class PkBtn_BtnEditNum : PkButton
{
    public PkSceneAvatar avatar;
    public PkText txt;
    public PkText txtNum;
    TouchScreenKeyboard tk;
    /// <summary>
    /// Set only by this button's Activate and cleared once the keyboard closes, so text from a
    /// keyboard opened by another button is not copied here.
    /// </summary>
    bool acceptInput;

    public override void Activate (bool shake = true)
    {
        base.Activate(shake);
        acceptInput = true;
        tk = TouchScreenKeyboard.Open(PkData.num, TouchScreenKeyboardType.NumberPad, false, false, false, true);
    }

    public override void CustomUpdate()
    {
        base.CustomUpdate();
        if (TouchScreenKeyboard.visible && acceptInput)
        {
            // PkData.num stays a string; PkBtn_BtnHome later turns it into an int with
            // int.TryParse.
            PkData.num = tk.text;
            txtNum.SetString(tk.text);
            txt.SetString(tk.text);
        }
        else if(!TouchScreenKeyboard.visible)
        {
            acceptInput = false;
        }
    }
}
