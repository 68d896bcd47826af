/*
 * Sends requests to the game service through Unity's WWW and hands results back through callbacks.
 * Each ServiceCall_ method builds a parameter dictionary, adds an enc signature from getEnc, and
 * goes through ServiceCall, which posts to service_url with a target in the query and reports
 * parsed JSON on success or the raw WWW on failure. Get and Post queue each requester, and a
 * coroutine on the given MonoBehaviour waits on the head entry, runs its callback, dequeues it and
 * moves to the next, so callbacks fire one at a time in enqueue order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The game service API communicator.
/// </summary>
public class ServiceConnector
{
	/// <summary>
	/// Put in front of the device id and target in the text that getEnc hashes.
	/// </summary>
	public const string SECRET_KEY = "YOUR_SECRET_KEY";
	
	/// <summary>
	/// If this behaviour's GameObject is deactivated or destroyed, its coroutines stop and queued
	/// callbacks never run.
	/// </summary>
	public MonoBehaviour behaviour { get; protected set; } // Coroutine must be serviced by a MonoBehavior...
	public string service_url { get; protected set; }
	
	/// <summary>
	/// Holds requesters whose callbacks are still pending, and the head is the one currently being
	/// waited on.
	/// </summary>
	protected Queue<ServiceRequester> requestQueue;
	
	public ServiceConnector(MonoBehaviour behaviour, string service_url)
	{
		this.behaviour = behaviour;
		this.service_url = service_url;
		requestQueue = new Queue<ServiceRequester>();
	}
	
	/// <summary>
	/// Waits for one request, logs the outcome when debug is on, runs its callback, then removes
	/// the head entry and starts waiting on the next one. The Dequeue assumes this requester is the
	/// head, which holds when it was started by Get, Post or this method.
	/// </summary>
	IEnumerator WaitForRequest(ServiceRequester requester)
	{		
		// Yielding a WWW resumes once the download has finished or failed.
		yield return requester.www;
		
		if (requester.www != null)
		{
			if (string.IsNullOrEmpty(requester.www.error))
			{
				if (PkData.debug)
				{
					Debug.Log("WWW Success: " + requester.www.url + " -> " + requester.www.text);
				}
			}
			else
			{
				if (PkData.debug)
				{
					Debug.LogError("WWW Fail: " + requester.www.url + " -> " + requester.www.error);
				}
			}
			
			// The callback runs before Dequeue, so a request made from inside it sees a non-empty
			// queue and is not started at once; the Peek below then starts it.
			if (requester.onRequested != null)
			{
				requester.onRequested(this, requester.www);
			}
			
			requestQueue.Dequeue();
			if (requestQueue.Count > 0)
			{
				StartRequest(requestQueue.Peek());
			}
		}
	}
	
	public void StartRequest(ServiceRequester requester)
	{
		behaviour.StartCoroutine(WaitForRequest(requester));
	}
	
	/// <summary>
	/// Appends the parameters as a query string, escaping values but not keys: for {a: "1", b: "2"}
	/// the request goes to url?a=1&amp;b=2, and an empty dictionary appends nothing.
	/// </summary>
	public ServiceRequester Get(string url, Dictionary<string, string> parameters)
	{
		string getData = string.Empty;
		
		int n = 0;
		foreach (KeyValuePair<string,string> entry in parameters)
		{
			if (n == 0)
			{
				getData += "?";
			}
			else
			{
				getData += "&";
			}
			getData += entry.Key + "=" + WWW.EscapeURL(entry.Value);
			n++;
		}
		
		if (PkData.debug)
		{
			Debug.Log("GET " + url);
		}
		
		// Creating the WWW starts the transfer at once, so the queue orders only the waiting and
		// the callbacks, not the downloads.
		WWW www = new WWW(url + getData);
		
		ServiceRequester requester = new ServiceRequester();
		requester.www = www;
		
		// The count taken before Enqueue shows whether the queue was empty; only then does the
		// wait start here, and otherwise WaitForRequest starts it after the earlier entries
		// finish.
		int q = requestQueue.Count;
		requestQueue.Enqueue(requester);
		if (q == 0)
		{
			StartRequest(requester);
		}
		
		return requester;
	}
	
	/// <summary>
	/// Sends the parameters as form fields in the request body and queues the requester the same
	/// way Get does.
	/// </summary>
	public ServiceRequester Post(string url, Dictionary<string, string> parameters)
	{
		WWWForm form = new WWWForm();
		foreach (KeyValuePair<string,string> entry in parameters)
		{
			form.AddField(entry.Key, entry.Value);
		}
		
		if (PkData.debug)
		{
			Debug.Log("POST " + url);
		}
		
		WWW www = new WWW(url, form);
		
		ServiceRequester requester = new ServiceRequester();
		requester.www = www;
		
		int q = requestQueue.Count;
		requestQueue.Enqueue(requester);
		if (q == 0)
		{
			StartRequest(requester);
		}
		
		return requester;
	}
	
	/// <summary>
	/// A null parameter dictionary becomes an empty one. Setting onRequested after Post has already
	/// started the wait still works, because WaitForRequest reads it only after its first yield.
	/// </summary>
	public ServiceRequester ServiceCall(System.Action<Dictionary<string, object>> onJSONParsed, System.Action<ServiceConnector, WWW> onFailed, string target, Dictionary<string, string> parameters)
	{
		if (parameters == null)
		{
			parameters = new Dictionary<string, string>();
		}
		
		// Only the target goes in the URL, for example service_url + "?target=login", and the
		// other values go in the form body.
		ServiceRequester requester = Post(service_url + "?target=" + target, parameters);
		
		if (requester != null)
		{
			requester.onRequested = delegate(ServiceConnector owner, WWW www) {
				if (string.IsNullOrEmpty(www.error))
				{
					string response = www.text;
					// If the body is not a JSON object, the cast yields null and onJSONParsed
					// receives null.
					var json = MiniJSON.Json.Deserialize(response) as Dictionary<string, object>;
					
					if (onJSONParsed != null)
					{
						onJSONParsed(json);
					}
				}
				else
				{
					if (onFailed != null)
					{
						onFailed(owner, www);
					}
				}
			};
		}
		
		return requester;
	}
	
	public ServiceRequester ServiceCall_Sync(System.Action<Dictionary<string, object>> onJSONParsed, System.Action<ServiceConnector, WWW> onFailed, string os, string device_id, string country_id, int team_id, int player_number, string name, int ticket, int ball_quantity, int score)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		
		parameters.Add("os", os);
		parameters.Add("device_id", device_id);
		parameters.Add("country_id", "" + PelnetiaCarrierChecker.GetCountry());
		parameters.Add("team_id", "" + team_id);
		parameters.Add("player_number", "" + player_number);
		parameters.Add("name", name);
		// Ticket, ball quantity and score are passed through the crypto helper's Encrypt and sent
		// as strings.
		parameters.Add("ticket", "" + PelnetiaCrypto.Encrypt(ticket));
		parameters.Add("ball_quantity", "" + PelnetiaCrypto.Encrypt(ball_quantity));
		parameters.Add("score", "" + PelnetiaCrypto.Encrypt(score));
		
		// The signature covers only the target and device id, not the other values sent with it.
		parameters.Add("enc", getEnc("sync", device_id));
		
		return ServiceCall(onJSONParsed, onFailed, "sync", parameters);
	}
	
	public ServiceRequester ServiceCall_Login(System.Action<Dictionary<string, object>> onJSONParsed, System.Action<ServiceConnector, WWW> onFailed, string device_id, string facebook_id)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		
		parameters.Add("device_id", device_id);
		parameters.Add("facebook_id", "" + facebook_id);
		
		parameters.Add("enc", getEnc("login", device_id));
		
		return ServiceCall(onJSONParsed, onFailed, "login", parameters);
	}
	
	public ServiceRequester ServiceCall_RankingFriend(System.Action<Dictionary<string, object>> onJSONParsed, System.Action<ServiceConnector, WWW> onFailed, string device_id, List<FacebookFriend> friend_id_list, int limit_from=0, int limit_quantity=10)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		
		parameters.Add("device_id", device_id);
		for (int i = 0; i < friend_id_list.Count; i++)
		{
			// Each friend becomes its own field, named friend_id_list[0], friend_id_list[1] and so
			// on, and the list must not be null.
			parameters.Add("friend_id_list[" + i + "]", friend_id_list[i].id);
		}
		parameters.Add("limit_from", "" + limit_from);
		parameters.Add("limit_quantity", "" + limit_quantity);
		
		parameters.Add("enc", getEnc("ranking_friend", device_id));
		
		return ServiceCall(onJSONParsed, onFailed, "ranking_friend", parameters);
	}
	
	public ServiceRequester ServiceCall_BindIc(System.Action<Dictionary<string, object>> onJSONParsed, System.Action<ServiceConnector, WWW> onFailed, string device_id)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		
		parameters.Add("device_id", device_id);
		
		parameters.Add("enc", getEnc("bind_ic", device_id));
		
		return ServiceCall(onJSONParsed, onFailed, "bind_ic", parameters);
	}
	
	public ServiceRequester ServiceCall_RankingLocal(System.Action<Dictionary<string, object>> onJSONParsed, System.Action<ServiceConnector, WWW> onFailed, string device_id, int limit_from=0, int limit_quantity=10)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		
		parameters.Add("device_id", device_id);
		parameters.Add("limit_from", "" + limit_from);
		parameters.Add("limit_quantity", "" + limit_quantity);
		
		parameters.Add("enc", getEnc("ranking_local", device_id));
		
		return ServiceCall(onJSONParsed, onFailed, "ranking_local", parameters);
	}
	
	public ServiceRequester ServiceCall_RankingWorld(System.Action<Dictionary<string, object>> onJSONParsed, System.Action<ServiceConnector, WWW> onFailed, string device_id, int limit_from=0, int limit_quantity=10)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		
		parameters.Add("device_id", device_id);
		parameters.Add("limit_from", "" + limit_from);
		parameters.Add("limit_quantity", "" + limit_quantity);
		
		parameters.Add("enc", getEnc("ranking_world", device_id));
		
		return ServiceCall(onJSONParsed, onFailed, "ranking_world", parameters);
	}
	
	public ServiceRequester ServiceCall_Invite(System.Action<Dictionary<string, object>> onJSONParsed, System.Action<ServiceConnector, WWW> onFailed, string device_id, string target_facebook_id)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		
		parameters.Add("device_id", device_id);
		parameters.Add("target_facebook_id", target_facebook_id);
		
		parameters.Add("enc", getEnc("invite", device_id));
		
		return ServiceCall(onJSONParsed, onFailed, "invite", parameters);
	}
	
	/// <summary>
	/// Concatenates SECRET_KEY, the device id and the target in that order, so one device gets a
	/// different enc for each target. For target login, the hashed text is the key, then the device
	/// id, then login.
	/// </summary>
	public string getEnc(string target, string device_id)
	{
		string origin_key = SECRET_KEY + device_id + target;
		
		return MD5Hash(origin_key);
	}
	
	/// <summary>
	/// Reads the text as ASCII, so non-ASCII characters become '?' before hashing. The result is 32
	/// lowercase hex characters, two for each byte of the 16-byte digest, so a byte 0x0a becomes
	/// 0a.
	/// </summary>
	public static string MD5Hash(string text)
    {
		System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

		//compute hash from the bytes of text
		md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(text));

		//get hash result after compute it
		byte[] result = md5.Hash;

		System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
		for (int i = 0; i < result.Length; i++)
		{
			//change it into 2 hexadecimal digits
			//for each byte
			strBuilder.Append(result[i].ToString("x2"));
		}

		return strBuilder.ToString();
	}
	
	/// <summary>
	/// Pairs a WWW with the callback that WaitForRequest runs when it completes, and nothing is
	/// called if onRequested stays null.
	/// </summary>
	public class ServiceRequester
	{
		public WWW www;
		public System.Action<ServiceConnector, WWW> onRequested; 
	}
}
