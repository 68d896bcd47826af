/*
 * Loads the 01Main scene synchronously after the base behaviour.
 */
using UnityEngine;


public class PkBtn_quit : PkButton
{

    public override void Activate (bool shake = true)
    {
        base.Activate(shake);
        Application.LoadLevel ("01Main");
    }
}
