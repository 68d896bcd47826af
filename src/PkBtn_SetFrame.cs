/*
 * Shows the frame object, gives it the texture from Resources path frames/ plus frame_name, then
 * calls decor.Activate with false.
 */
using UnityEngine;

public class PkBtn_SetFrame : PkButton
{
    public PkDecor decor;
    public GameObject frame;
    public string frame_name;

    public override void Activate(bool shake = true)
    {
        base.Activate(shake);
        frame.SetActive(true);
        // Resources.Load returns null when no texture has that name, so the frame is left with no
        // main texture.
        frame.renderer.material.mainTexture = Resources.Load<Texture2D>("frames/"+frame_name);
        decor.Activate(false);
    }
}
