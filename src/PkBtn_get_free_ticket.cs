/*
 * Drives a free ticket reward. Pressing opens the link in PkData.obvanex_aos_link and saves the
 * fan page as liked. CustomUpdate then ticks one mark for a liked page and one for a best combo of
 * at least 15. When both hold, it reveals the code and password objects and grants 30 tickets
 * once. The Facebook handlers query the player's likes and also end in OpenWebPage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;


public class PkBtn_get_free_ticket : PkButton
{

    public GameObject obvanex_code;
    public GameObject obvanex_pwd;
    public GameObject check_like;
    public GameObject check_combo;
    public bool combo_reached;
    public bool fanpage_liked;
    /// <summary>
    /// Set by CheckLike, so Init starts that coroutine only while it is not yet marked running.
    /// </summary>
    private bool running_checkLike;

    string page_id = "YOUR_FACEBOOK_PAGE_ID";



    public override void Init()
    {
        base.Init();
        // Restores the state saved by OpenWebPage; any value other than 1, including a missing key
        // read as 0, means not liked.
        if (PlayerPrefs.GetInt("fanpage_liked") == 1)
        {
            fanpage_liked = true;
        }
        else
        {
            fanpage_liked = false;
        }

        if (!running_checkLike)
        {
            StartCoroutine(CheckLike());
        }
    }


    public override void Activate(bool shake = true)
    {
        base.Activate(false);

        OpenWebPage();
    }

    void LoggedIn()
    {
        string[] a = { "user_likes" };
        FacebookCombo.reauthorizeWithReadPermissions( a );
    }

    void NotLoggedIn()
    {
        string[] a = { "user_likes" };
        FacebookCombo.loginWithReadPermissions(a);
    }

    public override void CustomUpdate()
    {
        // maxGoal is stored encrypted and is decrypted for each check; a value of 15 or more turns
        // the combo mark on.
        if (PelnetiaCrypto.DecryptAsInt(PkData.maxGoal) >= 15)
        {
            check_combo.SetActive(true);
        }
        else
        {
            check_combo.SetActive(false);
        }

        check_like.SetActive(fanpage_liked);

        if (PelnetiaCrypto.DecryptAsInt(PkData.maxGoal) >= 15 && fanpage_liked)
        {
            obvanex_code.SetActive(true);
            obvanex_pwd.SetActive(true);
            // The encrypted got_ticket_from_obvanex flag makes the grant one-time: at 0 it becomes
            // 1 and tickets rise by 30, e.g. 5 to 35. Save persists both, so later frames and
            // later runs skip this.
            if (PelnetiaCrypto.DecryptAsInt(PkData.got_ticket_from_obvanex) == 0)
            {
                PkData.got_ticket_from_obvanex = PelnetiaCrypto.Encrypt(1);
                PkData.ticket = PelnetiaCrypto.Encrypt(PelnetiaCrypto.DecryptAsInt(PkData.ticket) + 30);
                PkData.Save();
            }
        }
        else
        {
            obvanex_code.SetActive(false);
            obvanex_pwd.SetActive(false);
        }
    }

    /// <summary>
    /// Only marks itself running and waits one frame.
    /// </summary>
    IEnumerator CheckLike()
    {
        running_checkLike = true;
        yield return 0;
    }

    void OnEnable()
    {
        FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
        FacebookManager.reauthorizationSucceededEvent += reauthorizationSucceededEvent;
    }

    void OnDisable()
    {
        // Remove all the event handlers
        FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
        FacebookManager.reauthorizationSucceededEvent -= reauthorizationSucceededEvent;
    }


    void sessionOpenedEvent()
    {
        // Reads the response's Data entry as a list and sets fanpage_liked when page_id is among
        // its entries.
        Facebook.instance.graphRequest("/me/likes?field=id", (s, o) => 
           {
               log.Push(s + "o : " + o.ToString());

               Dictionary<string, object> dic = MiniJSON.Json.Deserialize(o.ToString()) as Dictionary<string, object>;
               List<object> data_list = MiniJSON.Json.Deserialize(dic["Data"].ToString()) as List<object>;
               for (int i = 0; i < data_list.Count; i++)
               {
                   log.Push(data_list[i]);
               }

               if (data_list.Contains(page_id))
               {
                   fanpage_liked = true;
               }
               // OpenWebPage then sets fanpage_liked to true whatever the list held.
               OpenWebPage();

           }
       );
    }

    /// <summary>
    /// Handles the likes response in the same way as sessionOpenedEvent.
    /// </summary>
    void reauthorizationSucceededEvent()
    {
        Facebook.instance.graphRequest("/me/likes?field=id", (s, o) => 
           {
               log.Push(s + "o : " + o.ToString());

               Dictionary<string, object> dic = MiniJSON.Json.Deserialize(o.ToString()) as Dictionary<string, object>;
               List<object> data_list = MiniJSON.Json.Deserialize(dic["Data"].ToString()) as List<object>;
               for (int i = 0; i < data_list.Count; i++)
               {
                   log.Push(data_list[i]);
               }
               if (data_list.Contains(page_id))
               {
                   fanpage_liked = true;
               }
               OpenWebPage();

           }
       );

    }

    /// <summary>
    /// Opening the link is what marks the page liked here: the flag is stored in PlayerPrefs,
    /// written out with Save, and set on the field at once.
    /// </summary>
    void OpenWebPage()
    {
        Application.OpenURL(PkData.obvanex_aos_link);
        StartCoroutine(CheckLike());
        PlayerPrefs.SetInt("fanpage_liked", 1);
        PlayerPrefs.Save();
        fanpage_liked = true;

    }


}

public class Page
{
    public string id { get; set; }
}
