// Stand-in for the game's server (not rebuilt): answers ServiceConnector's forms from players kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;

public class PkServer {
	const string SECRET_KEY = "YOUR_SECRET_KEY";
	class Player { public string name, country; public int team, num, ticket, balls, score; }
	HttpListener http = new HttpListener();
	Dictionary<string, Player> players = new Dictionary<string, Player>();
	Dictionary<string, string> facebook = new Dictionary<string, string>();
	Dictionary<string, string[]> codes = new Dictionary<string, string[]>();
	List<string[]> invites = new List<string[]>();
	public string Url { get; private set; }

	public static PkServer Start (int port) {
		if (port == 0) {
			TcpListener t = new TcpListener(IPAddress.Loopback, 0);
			t.Start();
			port = ((IPEndPoint)t.LocalEndpoint).Port;
			t.Stop();
		}
		PkServer s = new PkServer();
		s.http.Prefixes.Add("http://127.0.0.1:" + port + "/");
		s.http.Start();
		s.Url = "http://127.0.0.1:" + port + "/pk_project/";
		new Thread(s.Loop) { IsBackground = true }.Start();
		return s;
	}

	public void Stop () {
		http.Stop();
	}

	void Loop () {
		while (true) {
			HttpListenerContext c;
			try { c = http.GetContext(); } catch (Exception) { return; }
			Dictionary<string, object> answer;
			try { answer = Answer(c.Request); } catch (Exception) { answer = new Dictionary<string, object> { { "status", "fail" } }; }
			byte[] b = JsonSerializer.SerializeToUtf8Bytes(answer);
			c.Response.ContentType = "application/json";
			c.Response.ContentLength64 = b.Length;
			c.Response.OutputStream.Write(b, 0, b.Length);
			c.Response.Close();
		}
	}

	static int Decrypt (string s) {
		string t = Encoding.ASCII.GetString(Convert.FromBase64String(s));
		return int.Parse(t.Substring(2, t.Length - 4));
	}

	Dictionary<string, object> Answer (HttpListenerRequest req) {
		string body = new System.IO.StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
		var f = System.Web.HttpUtility.ParseQueryString(body);
		string target = req.QueryString["target"], dev = f["device_id"];
		string enc = Convert.ToHexStringLower(MD5.HashData(Encoding.ASCII.GetBytes(SECRET_KEY + dev + target)));
		var a = new Dictionary<string, object> { { "status", "success" } };
		if (dev == null || f["enc"] != enc) { a["status"] = "fail"; return a; }
		IEnumerable<KeyValuePair<string, Player>> rows = null;
		switch (target) {
		case "login": facebook[dev] = f["facebook_id"]; break;
		case "sync":
			players[dev] = new Player { name = f["name"], country = f["country_id"], team = int.Parse(f["team_id"]), num = int.Parse(f["player_number"]),
				ticket = Decrypt(f["ticket"]), balls = Decrypt(f["ball_quantity"]), score = Decrypt(f["score"]) };
			break;
		case "ranking_world": rows = players; break;
		case "ranking_local":
			string country = players.TryGetValue(dev, out Player me) ? me.country : null;
			rows = players.Where(p => p.Value.country == country);
			break;
		case "ranking_friend":
			var ids = f.AllKeys.Where(k => k.StartsWith("friend_id_list[")).Select(k => f[k]).ToHashSet();
			rows = players.Where(p => facebook.TryGetValue(p.Key, out string id) && ids.Contains(id));
			break;
		case "bind_ic":
			if (!codes.ContainsKey(dev)) {
				string abc = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
				codes[dev] = new[] { RandomNumberGenerator.GetString(abc, 8), RandomNumberGenerator.GetString(abc, 8) };
			}
			a["itemcode"] = codes[dev][0];
			a["password"] = codes[dev][1];
			break;
		case "invite": invites.Add(new[] { dev, f["target_facebook_id"] }); break;
		default: a["status"] = "fail"; break;
		}
		if (rows != null)
			a["data"] = rows.OrderByDescending(p => p.Value.score).Skip(int.Parse(f["limit_from"] ?? "0")).Take(int.Parse(f["limit_quantity"] ?? "10"))
				.Select(p => new Dictionary<string, object> { { "name", p.Value.name }, { "score", p.Value.score }, { "team_id", p.Value.team }, { "device_id", p.Key } }).ToList();
		return a;
	}

	static void Main (string[] args) {
		PkServer s = Start(args.Length > 0 ? int.Parse(args[0]) : 8080);
		Console.WriteLine(s.Url);
		ManualResetEvent done = new ManualResetEvent(false);
		Console.CancelKeyPress += (o, e) => { e.Cancel = true; done.Set(); };
		new Thread(() => { while (Console.In.ReadLine() != null) { } done.Set(); }) { IsBackground = true }.Start();
		done.WaitOne();
		s.Stop();
	}
}
