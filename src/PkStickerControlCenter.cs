/*
 * Manages stickers placed on a photo. On Start it hands itself to each list panel, whose items act
 * as buttons, and hides the rotate/scale handle. Activating one of those items clones it into a
 * sticker, which is parented to the container and focused. Focusing moves a sticker to the end of
 * photoStickers, renumbers every sticker's zIndex and z depth from list order, and binds the
 * handle to it. Clearing destroys stickers and refocuses the last one left.
 */
using UnityEngine;
using System.Collections.Generic;

public class PkStickerControlCenter :MonoBehaviour {
    public PkDecor decor;
    public PkStickerListPanel[] lists;
    public GameObject stickerContainer;
    public PkStickerRotateScaleButton rotateScaleButton;

    public PkStickerItem currentSticker { get; protected set; }

    /// <summary>
    /// List order is stacking order: the last entry is the focused sticker and gets the smallest z.
    /// </summary>
    protected List<PkStickerItem> photoStickers = new List<PkStickerItem>();

    void Start()
    {
        for (int i = 0; i < lists.Length; i++)
        {
            PkStickerListPanel panel = lists[i];
            if (panel != null)
            {
                panel.Init(this);
            }
        }
        if (rotateScaleButton != null)
            SetRotateScaleButtonVisibility(false);
    }
	
    public void CreateNewSticker(PkStickerItem prototype)
    {
        Debug.Log("Creating New Sticker");
        PkStickerItem photoSticker = (PkStickerItem)Instantiate(prototype);
        if (photoSticker != null)
        {
             Debug.Log("Created New Sticker");
            photoSticker.Init(this, PkStickerItem.Mode.Sticker);
            photoSticker.gameObject.layer = 0;
            photoStickers.Add(photoSticker);
            if (stickerContainer != null)
            {
                photoSticker.transform.parent = stickerContainer.transform;
                photoSticker.transform.position = Vector3.zero;
            }
            // Focusing before activating the decor makes the new clone the current sticker first.
            FocusSticker(photoSticker);
            decor.Activate (true);
        }
    }

    public void FocusSticker(PkStickerItem photoSticker)
    {
        if (photoSticker != null && photoStickers.Contains(photoSticker))
        {
            currentSticker = photoSticker;
            // Remove followed by Add moves the sticker to the end of the list, the last place in
            // stacking order.
            photoStickers.Remove(photoSticker);
            photoStickers.Add(photoSticker);
            if (rotateScaleButton != null)
            {
                SetRotateScaleButtonVisibility(true);
                // Init must run before the loop below, because the loop reuses photoSticker as its
                // loop variable.
                rotateScaleButton.Init(this, photoSticker);
            }
            for (int i = 0; i < photoStickers.Count; i++)
            {
                photoSticker = photoStickers[i];
                Vector3 v = photoSticker.transform.position ;
                photoSticker.zIndex = i;
                // Depth falls by 0.1 per place: with three stickers, z is 9, 8.9 and 8.8, and the
                // focused one gets 8.8.
                photoSticker.transform.position = new Vector3(v.x, v.y, 9f - 0.1f * i);
            }
        }
        else
        {
            // A null or unregistered sticker leaves currentSticker unchanged and only hides the
            // handle.
            if (rotateScaleButton != null)
                SetRotateScaleButtonVisibility(false);
        }
    }

    public void ClearSticker(PkStickerItem photoSticker)
    {
        if (photoSticker != null && photoStickers.Contains(photoSticker))
        {
            photoStickers.Remove(photoSticker);
            DestroyObject(photoSticker.gameObject);
            currentSticker = null;
            // Refocuses the last remaining sticker so the handle moves to it.
            if (photoStickers.Count > 0)
                FocusSticker(photoStickers[photoStickers.Count - 1]);
        }
    }

    public void ClearStickers()
    {
        for (int i = 0; i < photoStickers.Count; i++)
        {
            PkStickerItem photoSticker = photoStickers[i];
            if (photoSticker != null)
            {
                DestroyObject(photoSticker.gameObject);
                currentSticker = null;
            }
        }
        photoStickers.Clear();
        SetRotateScaleButtonVisibility(false);
    }

    public void SetRotateScaleButtonVisibility(bool visible)
    {
        if (rotateScaleButton != null)
        {
            MeshRenderer mesh = rotateScaleButton.GetComponent<MeshRenderer>();
            // Only the renderer is toggled; the handle's GameObject stays active, so its Update
            // keeps running while hidden.
            mesh.enabled = visible;
        }
    }
}
