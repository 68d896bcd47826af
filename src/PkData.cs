/*
 * Holds the game's global player state as static fields and persists it through Unity PlayerPrefs.
 * Counters such as tickets, score, rank, goals and bonus stages are kept as strings from
 * PelnetiaCrypto.Encrypt. Every reader therefore decrypts, changes and re-encrypts them instead of
 * doing arithmetic in place. Load should run before the fields are relied on. It restores every
 * key when a save exists; otherwise GenerateSaveData sets defaults and writes them out at once.
 * Save writes the whole set each time, and other classes call it after changing fields.
 */
using UnityEngine;
using P31RestKit;
static public class PkData{		
	
	static public float aspectRatio;
	
	static public string profilepicPath;
	
	static public FacebookMeResult fmr;
	static public FacebookFriendsResult ffr;
	
	/// <summary>
	/// Non-zero means a save was written earlier. Save always stores 1 here, and Load reads it
	/// first to choose between restoring and generating.
	/// </summary>
	static public int saveExists;
	
	static public int runCounter;
	static public int tutorial;
	
	/// <summary>
	/// Compared with 1 elsewhere to decide whether the friend count, invite dialog and ranking
	/// features are active; 0 means off.
	/// </summary>
	static public int facebook_enable = 0;
	
	static public string obvanex_ios_link = "http://www.fanpage.example/kickgame";
	static public string obvanex_aos_link = "http://www.fanpage.example/kickgame";
	static public string obvanex_code = string.Empty;
	static public string obvanex_pwd = string.Empty;

	static public string service_path = "http://203.0.113.10/pk_project/";
	static public string app_id = "YOUR_FACEBOOK_APP_ID";
	
	static public string ticket = PelnetiaCrypto.Encrypt(0);
	static public string score = PelnetiaCrypto.Encrypt(0);
	static public string rank = PelnetiaCrypto.Encrypt(0);
	static public string goal = PelnetiaCrypto.Encrypt(0);
	
	static public int head;
	static public int nation;
	static public string name;
	static public string num;
	
	static public string myHighscore = PelnetiaCrypto.Encrypt(0);
	static public string maxGoal = PelnetiaCrypto.Encrypt(0);
	static public int max_combo;
	
	static public string got_ticket_from_obvanex = PelnetiaCrypto.Encrypt(0);	
	/// <summary>
	/// Records how many friend-count bonus stages were already paid. PkPopInvite pays a stage only
	/// while this value is below that stage's number.
	/// </summary>
	static public string got_friend_bonus = PelnetiaCrypto.Encrypt(10);
		
	static public string disable_ads = PelnetiaCrypto.Encrypt("0");
	
	static public bool debug = false;
	
	public static ServiceConnector service;
	public static string device_id;
	
	/// <summary>
	/// Writes every field unconditionally and forces saveExists to 1, so the next Load restores
	/// instead of regenerating. Encrypted fields are stored as their encrypted strings, not as
	/// plain numbers.
	/// </summary>
	static public void Save () {
		PlayerPrefs.SetInt("facebook_enable", facebook_enable);
		
		PlayerPrefs.SetInt("saveExists", 1);
		
		PlayerPrefs.SetInt("runCounter", runCounter);
		PlayerPrefs.SetInt("tutorial", tutorial);
		
		PlayerPrefs.SetString("profilepicPath", profilepicPath);
		
		PlayerPrefs.SetString("name", name);
		PlayerPrefs.SetString("num", num);
		PlayerPrefs.SetInt("head", head);
		PlayerPrefs.SetInt("nation", nation );

		PlayerPrefs.SetString("obvanex_ios_link",obvanex_ios_link);
		PlayerPrefs.SetString("obvanex_aos_link",obvanex_aos_link);
		PlayerPrefs.SetString("obvanex_code", obvanex_code);
		PlayerPrefs.SetString("obvanex_pwd", obvanex_pwd);
		PlayerPrefs.SetString("ticket", ticket);
		PlayerPrefs.SetString("score", score);
		PlayerPrefs.SetString("rank",rank);
		PlayerPrefs.SetString("goal", goal);
		PlayerPrefs.SetString("myHighscore", myHighscore);
		PlayerPrefs.SetString("maxGoal", maxGoal);
		PlayerPrefs.SetString("got_ticket_from_obvanex", got_ticket_from_obvanex);
		PlayerPrefs.SetString("got_friend_bonus",got_friend_bonus);
		PlayerPrefs.SetString("disable_ads", PkData.disable_ads);
	}
	
	static public void Load () {
		saveExists = PlayerPrefs.GetInt("saveExists");
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install takes the else
		// branch.
		if(saveExists!=0){
			facebook_enable = PlayerPrefs.GetInt("facebook_enable");
			runCounter = PlayerPrefs.GetInt("runCounter");
			tutorial = PlayerPrefs.GetInt("tutorial");
			profilepicPath = PlayerPrefs.GetString("profilepicPath");
			obvanex_ios_link = PlayerPrefs.GetString("obvanex_ios_link");
			obvanex_aos_link = PlayerPrefs.GetString("obvanex_aos_link");
			obvanex_code = PlayerPrefs.GetString("obvanex_code");
			obvanex_pwd = PlayerPrefs.GetString("obvanex_pwd");
			
			name = PlayerPrefs.GetString("name");
			num = PlayerPrefs.GetString("num");
			head = PlayerPrefs.GetInt("head");
			nation = PlayerPrefs.GetInt("nation");
			ticket = PlayerPrefs.GetString("ticket");
			score = PlayerPrefs.GetString("score");
			rank = PlayerPrefs.GetString("rank");
			goal = PlayerPrefs.GetString("goal");
			myHighscore = PlayerPrefs.GetString("myHighscore");
			maxGoal = PlayerPrefs.GetString("maxGoal");
			got_ticket_from_obvanex = PlayerPrefs.GetString("got_ticket_from_obvanex");
			got_friend_bonus = PlayerPrefs.GetString("got_friend_bonus");
			disable_ads = PlayerPrefs.GetString("disable_ads");
		} else {
			GenerateSaveData();
		}
	}
	
	/// <summary>
	/// Resets the persisted fields to starting values and ends with Save, which also stores
	/// saveExists as 1. Fields not assigned here, such as nation, score, goal and facebook_enable,
	/// keep whatever they held.
	/// </summary>
	static public void GenerateSaveData () {
		saveExists = 1;
		
		runCounter = 0;
		tutorial = 0;
		profilepicPath = string.Empty;
		obvanex_ios_link = "http://www.fanpage.example/kickgame";
		obvanex_aos_link = "http://fanpage.example/kickgame";
		obvanex_code = string.Empty;
		obvanex_pwd = string.Empty;
		head = 0;
		name = "Messy";
		num = "10";
		ticket = PelnetiaCrypto.Encrypt(0);
		rank = PelnetiaCrypto.Encrypt(0);
		myHighscore = PelnetiaCrypto.Encrypt(0);
		maxGoal = PelnetiaCrypto.Encrypt(0);
		got_ticket_from_obvanex = PelnetiaCrypto.Encrypt(0);
		got_friend_bonus = PelnetiaCrypto.Encrypt(0);
		disable_ads = PelnetiaCrypto.Encrypt(0);
		
		Save();
	}
}
