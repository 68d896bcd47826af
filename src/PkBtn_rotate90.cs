/*
 * While decor.isOpened is 0, turns pic a further 90 degrees about the y axis over 0.66 seconds and
 * adds 90 to rot.
 */
using UnityEngine;

public class PkBtn_rotate90 : PkButton
{
    public float rot;
    public GameObject pic;
    public PkDecor decor;

    public override void Activate(bool shake = true)
    {
        // no interaction
        if (decor.isOpened == 0)
        {
            base.Activate(shake);

            // rot is never wrapped, e.g. five presses give 450.
            rot += 90;
            iTween.RotateAdd(pic, Vector3.up * 90, 0.66f);
        }
    }
}
