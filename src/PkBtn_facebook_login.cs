/*
 * Runs Facebook login and the steps after it. FacebookLogin shows the loading view and logs in.
 * When the session opens, the player's profile is fetched and a login call goes to the service
 * with the device id and the Facebook id. After that the friend list is fetched and stored in
 * PkData with the player added, and the next scene is loaded. Each failure along this chain hides
 * the loading view and stops there, and most other subscribed events only write to the debug log.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;


public class PkBtn_facebook_login : PkButton
{
    public PkLoading loading;


    public override void Activate(bool shake = true)
    {
        base.Activate(shake);

        FacebookLogin();
    }


    public void FacebookLogin()
    {
        loading.SetActive(true);

        FacebookCombo.login();
    }


    /// <summary>
    /// Subscriptions last only from OnEnable to OnDisable, so events raised while the button is
    /// disabled reach none of these handlers.
    /// </summary>
    void OnEnable()
    {
        FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
        FacebookManager.loginFailedEvent += loginFailedEvent;
        FacebookManager.dialogCompletedWithUrlEvent += dialogCompletedWithUrlEvent;
        FacebookManager.dialogFailedEvent += dialogFailedEvent;
        FacebookManager.graphRequestCompletedEvent += graphRequestCompletedEvent;
        FacebookManager.graphRequestFailedEvent += facebookCustomRequestFailed;
        FacebookManager.facebookComposerCompletedEvent += facebookComposerCompletedEvent;
        FacebookManager.reauthorizationFailedEvent += reauthorizationFailedEvent;
        FacebookManager.reauthorizationSucceededEvent += reauthorizationSucceededEvent;
        FacebookManager.shareDialogFailedEvent += shareDialogFailedEvent;

    }

    void OnDisable()
    {
        // Remove all the event handlers
        FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
        FacebookManager.loginFailedEvent -= loginFailedEvent;
        FacebookManager.dialogCompletedWithUrlEvent -= dialogCompletedWithUrlEvent;
        FacebookManager.dialogFailedEvent -= dialogFailedEvent;
        FacebookManager.graphRequestCompletedEvent -= graphRequestCompletedEvent;
        FacebookManager.graphRequestFailedEvent -= facebookCustomRequestFailed;
        FacebookManager.facebookComposerCompletedEvent -= facebookComposerCompletedEvent;
        FacebookManager.reauthorizationFailedEvent -= reauthorizationFailedEvent;
        FacebookManager.reauthorizationSucceededEvent -= reauthorizationSucceededEvent;
        FacebookManager.shareDialogFailedEvent -= shareDialogFailedEvent;

    }

    void dialogCompletedWithUrlEvent(string url)
    {
        Debug.Log("dialogCompletedWithUrlEvent: " + url);
    }

    void dialogFailedEvent(P31Error error)
    {
        Debug.Log("dialogFailedEvent: " + error);
    }

    void facebokDialogCompleted()
    {
        Debug.Log("facebokDialogCompleted");
    }

    /// <summary>
    /// Utils.logObject prints the returned object for debugging.
    /// </summary>
    void graphRequestCompletedEvent(object obj)
    {
        Debug.Log("graphRequestCompletedEvent");
        Utils.logObject(obj);
    }

    void facebookCustomRequestFailed(P31Error error)
    {
        Debug.Log("facebookCustomRequestFailed failed: " + error);
    }

    void facebookComposerCompletedEvent(bool didSucceed)
    {
        Debug.Log("facebookComposerCompletedEvent did succeed: " + didSucceed);
    }

    void reauthorizationSucceededEvent()
    {
        Debug.Log("reauthorizationSucceededEvent");
    }

    void reauthorizationFailedEvent(P31Error error)
    {
        Debug.Log("reauthorizationFailedEvent: " + error);
    }

    void shareDialogFailedEvent(P31Error error)
    {
        Debug.Log("shareDialogFailedEvent: " + error);
    }

    void shareDialogSucceededEvent(Dictionary<string, object> dict)
    {
        Debug.Log("shareDialogSucceededEvent");
        Utils.logObject(dict);
    }

    /// <summary>
    /// Starts the chain after a successful login by requesting the player's own profile.
    /// </summary>
    void sessionOpenedEvent()
    {
         Facebook.instance.getMe(HandleGetMe);
    }

    /// <summary>
    /// Only hides the loading view; the error is not logged.
    /// </summary>
    void loginFailedEvent(P31Error error)
    {
        loading.SetActive(false);
    }


    void HandleGetMe(string error, FacebookMeResult fmr)
    {
        // Logged before the check, so a successful call also logs a null error.
        log.Push("error : " + error);
        if (error != null)
        {
            loading.SetActive(false);
            return;
        }
        log.Push("fmr : " + fmr.id);

        // Stored for HandleGetFriends, which reads its id and name.
        PkData.fmr = fmr;
        ServiceConnector sc = new ServiceConnector(this, PkData.service_path);
        // Success moves on to fetching friends; failure only hides the loading view.
        sc.ServiceCall_Login
        (
            (Dictionary<string, object> obj) =>
            { 
                Facebook.instance.getFriends(HandleGetFriends);
            },
            (ServiceConnector sc_, WWW www_) =>
            {
                loading.SetActive(false);
            },
            SystemInfo.deviceUniqueIdentifier,
            fmr.id
        );
    }


    void HandleGetFriends(string error, FacebookFriendsResult ffr)
    {
        if (error != null)
        {
            loading.SetActive(false);
            return;
        }
        PkData.ffr = ffr;

        // Appends the player as one more entry, so the stored friend list includes the player too.
        FacebookFriend friend = new FacebookFriend();
        friend.id = PkData.fmr.id;
        friend.name = PkData.fmr.name;
        PkData.ffr.data.Add(friend);

        for (int i = 0; i < PkData.ffr.data.Count; i++)
        {
            log.Push (PkData.ffr.data[i].id);
        }

        // Records the Facebook path; PkBtn_play_as_guest sets 0 instead.
        PkData.facebook_enable = 1;
        // The first run goes to the custom scene and later runs go to Main, e.g. runCounter 0
        // becomes 1 and loads 03Custom, while 3 becomes 4 and loads 01Main; the counter is saved
        // before loading.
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


    IEnumerator GetAllFriend()
    {
        string token = FacebookCombo.getAccessToken();
        yield return 0;
    }

}
