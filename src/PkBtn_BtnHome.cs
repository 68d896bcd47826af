/*
 * Returns to the Main scene after trying to sync the player's data: it shows the loader and saves
 * locally, then, when the network is reachable, sends device, language, name and progress values
 * through ServiceConnector. It goes to Main from both the success and the failure callback, and
 * straight away when offline, so every path ends on Main.
 */
using UnityEngine;
using System.Collections.Generic;


public class PkBtn_BtnHome : PkButton
{
    static System.Action<ServiceConnector, WWW> cb;
	PkHeader header = new PkHeader();


	public override void Activate (bool shake = true)
	{
        base.Activate(shake);

        PkLoading loader = FindObjectOfType<PkLoading>();
        loader.SetActive(true);

        PkData.Save();

        ServiceConnector sc = new ServiceConnector(this, PkData.service_path);
        int num;
        // If num can't be parsed it stays 0, e.g. "12" gives 12 and "" gives 0.
        int.TryParse(PkData.num, out num);

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
        // Ticket, goal and highscore are stored encrypted and are decrypted to ints before
        // sending.
        sc.ServiceCall_Sync
        (
            (Dictionary<string, object> obj) =>
            {
                header.GoTo(PkHeader.Scene.Main);
            },
            (ServiceConnector sc_, WWW www_) =>
            {
                header.GoTo(PkHeader.Scene.Main);
            },
            SystemInfo.operatingSystem,
            SystemInfo.deviceUniqueIdentifier,
            Application.systemLanguage.ToString(),
            PkData.nation,
            num,
            PkData.name,
            PelnetiaCrypto.DecryptAsInt(PkData.ticket),
            PelnetiaCrypto.DecryptAsInt(PkData.goal),
            PelnetiaCrypto.DecryptAsInt(PkData.myHighscore)
        );
        }
        else
        {
            header.GoTo(PkHeader.Scene.Main);
        }
	}
}
