/*
 * Lets the player edit the name with the on-screen keyboard: Activate opens it prefilled with
 * PkData.name, and while it stays open CustomUpdate copies the typed text every frame into
 * PkData.name and both labels.
 */
using UnityEngine;

public class PkBtn_BtnEditName : PkButton
{
    public PkSceneAvatar avatar;
    public PkText txt;
    public PkText txtName;
    TouchScreenKeyboard tk;
    /// <summary>
    /// Set only by this button's Activate and cleared once the keyboard closes;
    /// TouchScreenKeyboard.visible is global, so this keeps text from another button's keyboard out
    /// of the name.
    /// </summary>
    bool acceptInput;

    public override void Activate (bool shake = true)
    {
        base.Activate(shake);
        acceptInput = true;
        // Autocorrection, multiline and secure entry are off and alert mode is on.
        tk = TouchScreenKeyboard.Open(PkData.name, TouchScreenKeyboardType.Default, false, false, false, true);
    }

    public override void CustomUpdate()
    {
        base.CustomUpdate();
        if (TouchScreenKeyboard.visible && acceptInput)
        {
            PkData.name = tk.text;
            txtName.SetString(PkData.name );
            txt.SetString(tk.text);
        }
        else if(!TouchScreenKeyboard.visible)
        {
            acceptInput = false;
        }
    }
}
