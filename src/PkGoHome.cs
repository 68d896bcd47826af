/*
 * Sends its own PkHeader to the Main scene after the base behaviour.
 */
using UnityEngine;


public class PkGoHome : PkButton
{
    PkHeader header = new PkHeader();

    public override void Activate (bool shake = true)
    {
        base.Activate(shake);
        header.GoTo (PkHeader.Scene.Main);
    }
}
