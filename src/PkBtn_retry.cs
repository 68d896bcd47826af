/*
 * Reloads the 02Play scene from scratch after the base behaviour.
 */
using UnityEngine;


public class PkBtn_retry : PkButton
{

    public override void Activate (bool shake = true)
    {
        base.Activate(shake);
        Application.LoadLevel ("02Play");
    }
}
