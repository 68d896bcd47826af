/*
 * Logs the player in through Facebook, then registers with the game service and loads the friend
 * list. Activate shows the loading indicator and starts the Facebook login, while OnEnable and
 * OnDisable attach and detach handlers on the static FacebookManager events. When a session opens,
 * getMe leads to HandleGetMe, which saves the profile in PkData and calls the service login. On
 * success, getFriends leads to HandleGetFriends, which saves the friends, adds the player and sets
 * facebook_enable.
 */
using UnityEngine;
using System.Collections.Generic;

public class PkBtn_login : PkButton {
	
	public PkLoading loading;
	
	public override void Activate(bool shake=true)
	{
		base.Activate(shake);
		
		FacebookLogin();
	}
	
	/// <summary>
	/// The loading indicator turned on here is turned off by sessionOpenedEvent, loginFailedEvent
	/// or a failed service login.
	/// </summary>
	public void FacebookLogin() 
	{
		loading.SetActive(true);

		Facebook.instance.useSessionBabysitter = true;
		FacebookCombo.login();
	}
	
	/// <summary>
	/// Handlers are added here and removed in OnDisable with the same delegates, so events reach
	/// this object only while it is enabled and a destroyed button is not left attached to the
	/// static events.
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
	
    /// <summary>
    /// The dialog, graph, composer, reauthorization and share handlers only write to the console
    /// and change no state.
    /// </summary>
    void dialogCompletedWithUrlEvent( string url )
    {
        Debug.Log("dialogCompletedWithUrlEvent: " + url);
    }

    void dialogFailedEvent( Prime31.P31Error error )
    {
        Debug.Log("dialogFailedEvent: " + error);
	}
	
	void facebokDialogCompleted()
	{
		Debug.Log("facebokDialogCompleted");
	}
    
	void graphRequestCompletedEvent(object obj)
    {
        Debug.Log("graphRequestCompletedEvent");
        Prime31.Utils.logObject(obj);
    }
	
	void facebookCustomRequestFailed(Prime31.P31Error error)
	{
		Debug.Log("facebookCustomRequestFailed failed: " + error);
	}
	
    void facebookComposerCompletedEvent( bool didSucceed )
    {
        Debug.Log("facebookComposerCompletedEvent did succeed: " + didSucceed);
    }
    
    void reauthorizationFailedEvent( Prime31.P31Error error )
    {
        Debug.Log("reauthorizationFailedEvent: " + error);
    }
    
    void shareDialogFailedEvent( Prime31.P31Error error )
    {
        Debug.Log("shareDialogFailedEvent: " + error);
    }
    
    void shareDialogSucceededEvent( Dictionary<string,object> dict )
    {
        Debug.Log("shareDialogSucceededEvent");
        Prime31.Utils.logObject(dict);
    }
	
	void sessionOpenedEvent()
	{
		// The getMe reply comes back later through HandleGetMe, so the indicator is hidden before
		// the profile, service login and friend fetch have finished.
		Facebook.instance.getMe( new System.Action<string,FacebookMeResult>( HandleGetMe ) );
		
		loading.SetActive(false);
	}

    void reauthorizationSucceededEvent()
    {
        
    }

    void loginFailedEvent( Prime31.P31Error error )
    {
		loading.SetActive(false);
    }
	
	void HandleGetMe( string error, FacebookMeResult fmr )	
	{
		// On a getMe error it returns before touching PkData, so no service login or friend fetch
		// follows and facebook_enable keeps its previous value.
		if (error != null)
		{
			return;
		}
		log.Push( "id : " + fmr.id );
		log.Push( "username : " + fmr.username );

		PkData.fmr = fmr;
	
		// This button hosts the connector's coroutine, so its GameObject must stay active until
		// the reply arrives, or neither callback below runs.
		ServiceConnector sc = new ServiceConnector(this, PkData.service_path);
		
		// The success callback ignores the parsed reply and goes straight to the friend fetch, and
		// a failure only hides the loading indicator.
		sc.ServiceCall_Login(
			delegate (Dictionary<string, object> obj)
			{
				Facebook.instance.getFriends( new System.Action<string,FacebookFriendsResult>( HandleGetFriends ) );
			},
			delegate (ServiceConnector sc_, WWW www_)
			{
				loading.SetActive(false);
			},
			SystemInfo.deviceUniqueIdentifier,
			fmr.id
		);
	}
	
	void HandleGetFriends( string error, FacebookFriendsResult ffr )	
	{
		// On error, PkData.ffr and facebook_enable are left unchanged.
		if (error != null)
		{
			return;
		}
		PkData.ffr = ffr;
		FacebookFriend me = new FacebookFriend();
		me.id = PkData.fmr.id;
		me.name = PkData.fmr.name;
			
		// Adds the player's own entry to the saved list, so a reply with 4 friends leaves 5
		// entries.
		PkData.ffr.data.Add(me);
		
		// Set to 1 only here and cleared by the logout button, and PkBtn_friend0 waits for it
		// before loading the friend ranking.
		PkData.facebook_enable = 1;
			
		for (int i = 0; i < PkData.ffr.data.Count; i++)
		{
			log.Push( PkData.ffr.data[i].id );
		}
	}
}
