/*
 * Steps PkData.nation back through the shirt list, wrapping from the first index to the last,
 * stores it in PlayerPrefs under nation and shows that shirt's texture.
 */
using UnityEngine;

public class PkBtn_BtnArrowLeft : PkButton
{
    public PkShirtSelector shirt;
    public Renderer messShirt;

    public override void Activate(bool shake = true)
    {
        base.Activate(shake);

        PkData.nation--;
        // Example: with 4 shirts, nation 0 drops to -1 and wraps to 3.
        if (PkData.nation < 0)
        {
            PkData.nation = shirt.shirt.Count - 1;
        }
        PlayerPrefs.SetInt("nation", PkData.nation);
        // The texture goes to material slot 2, so messShirt needs at least three materials.
        messShirt.materials[2].mainTexture =  shirt.LoadShirt(PkData.nation);
    }
}
