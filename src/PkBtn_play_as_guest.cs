/*
 * Continues without Facebook: it shows loading, sets facebook_enable to 0 and, like
 * PkBtn_facebook_login, loads 03Custom on the first run and 01Main after that.
 */
using UnityEngine;


public class PkBtn_play_as_guest : PkButton
{
    public PkLoading loading;

    public override void Activate(bool shake = true)
    {
        base.Activate(shake);
        loading.SetActive(true);

        PkData.facebook_enable = 0;
        // runCounter is raised and saved before loading, e.g. 0 becomes 1 and loads 03Custom,
        // while 2 becomes 3 and loads 01Main.
        if (PkData.runCounter == 0)
        {
            PkData.runCounter++;
            PkData.Save();
            Application.LoadLevelAsync("03Custom");
        }
        else
        {
            PkData.runCounter++;
            PkData.Save();
            Application.LoadLevelAsync ("01Main");
        }
    }
}
