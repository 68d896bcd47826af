/*
 * A tab panel holding palette stickers. Init is called from the control center's Start and links
 * each non-null sticker to the center in Button mode, so activating one creates a placed copy.
 */
using UnityEngine;

public class PkStickerListPanel : PkScene {
    public PkStickerItem[] stickers;
    public bool isFrame;

    public PkStickerControlCenter controlCenter { get; protected set; }

    public void Init(PkStickerControlCenter controlCenter )
    {
        this.controlCenter = controlCenter;
        for (int i = 0; i < stickers.Length; i++)
        {
            PkStickerItem sticker = stickers[i];
            if (sticker != null)
            {
                sticker.Init(controlCenter, PkStickerItem.Mode.Button);
            }
        }
    }
}
