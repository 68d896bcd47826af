/*
 * Activation only runs the base PkButton behaviour.
 */
using UnityEngine;
using Prime31;


public class PkBtn_invite_a_friend : PkButton
{

    public override void Activate(bool shake = true)
    {
        base.Activate(shake);
    }
}
