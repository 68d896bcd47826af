/// <summary>
/// Clears all stickers and hides the frame, but only while decor.isOpened is 0; otherwise the press
/// does nothing, not even the base behaviour.
/// </summary>
public class PkBtn_BtnClear : PkButton
{
    public PkStickerControlCenter tabs;
    public PkDecor decor;
    public UnityEngine.GameObject frame;

    public override void Activate(bool shake = true)
    {
        // no interaction
        if (decor.isOpened == 0)
        {
            base.Activate(shake);
            tabs.ClearStickers();
            frame.SetActive(false);
        }

    }
}
