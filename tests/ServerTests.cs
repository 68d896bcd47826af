// The game's service calls (ServiceConnector) against the server stand-in on a loopback port.
public class ServerTests : Fx {
	static string Names (Row r) => string.Join(",", ((List<object>)r["data"]).Select(o => ((Row)o)["name"]));

	[Fact]
	public void Job23_each_service_call_reaches_the_service_with_its_enc_and_is_parsed () {
		Serve();
		string dev = "pk-device-1";
		Assert.Equal("success", Sync(dev, "Ann", 42, 3)["status"]);
		Assert.Equal("success", Ask((sc, ok) => sc.ServiceCall_Login(ok, null, dev, "100"))["status"]);
		Assert.Equal("success", Ask((sc, ok) => sc.ServiceCall_Invite(ok, null, dev, "101"))["status"]);
		Row bind = Ask((sc, ok) => sc.ServiceCall_BindIc(ok, null, dev));
		Assert.Equal(8, bind["itemcode"].ToString().Length);
		Assert.Equal(bind["password"], Ask((sc, ok) => sc.ServiceCall_BindIc(ok, null, dev))["password"]);
		List<FacebookFriend> me = new List<FacebookFriend> { new FacebookFriend { id = "100" } };
		foreach (Row r in new[] { Ask((sc, ok) => sc.ServiceCall_RankingWorld(ok, null, dev)), Ask((sc, ok) => sc.ServiceCall_RankingLocal(ok, null, dev)),
			Ask((sc, ok) => sc.ServiceCall_RankingFriend(ok, null, dev, me)) }) {
			Row row = (Row)((List<object>)r["data"]).Single();
			Assert.Equal(("Ann", 42L, 3L, dev), (row["name"], row["score"], row["team_id"], row["device_id"]));
		}
	}

	[Fact]
	public void A_wrong_enc_or_an_unreachable_service_fails () {
		Serve();
		Row bad = Ask((sc, ok) => sc.ServiceCall(ok, null, "bind_ic", new Dictionary<string, string> { ["device_id"] = "d1", ["enc"] = sc.getEnc("login", "d1") }));
		Assert.Equal("fail", bad["status"]);
		Assert.False(bad.ContainsKey("itemcode"));
		PkData.service_path = "http://127.0.0.1:1/pk_project/";
		WWW failed = null;
		bool parsed = false;
		new ServiceConnector(new GameObject("svc").AddComponent<LogGuy>(), PkData.service_path).ServiceCall_BindIc(d => parsed = true, (sc, w) => failed = w, "d1");
		Host.Run(3);
		Assert.False(parsed);
		Assert.NotNull(failed.error);
	}

	[Fact]
	public void Rankings_are_ordered_limited_local_by_country_and_friends_by_bound_id () {
		Serve();
		Sync("d1", "a", 10);
		Sync("d2", "b", 30);
		Sync("d3", "c", 20);
		Dictionary<string, string> f = new Dictionary<string, string> { ["device_id"] = "d4", ["country_id"] = "XX", ["team_id"] = "2", ["player_number"] = "1",
			["name"] = "d", ["ticket"] = Enc(0), ["ball_quantity"] = Enc(0), ["score"] = Enc(99) };
		Ask((sc, ok) => { f["enc"] = sc.getEnc("sync", "d4"); return sc.ServiceCall(ok, null, "sync", f); });
		Sync("d1", "a", 25);
		Assert.Equal("d,b,a,c", Names(Ask((sc, ok) => sc.ServiceCall_RankingWorld(ok, null, "d1"))));
		Assert.Equal("b,a", Names(Ask((sc, ok) => sc.ServiceCall_RankingWorld(ok, null, "d1", 1, 2))));
		Assert.Equal("b,a,c", Names(Ask((sc, ok) => sc.ServiceCall_RankingLocal(ok, null, "d1"))));
		Assert.Equal("d", Names(Ask((sc, ok) => sc.ServiceCall_RankingLocal(ok, null, "d4"))));
		Ask((sc, ok) => sc.ServiceCall_Login(ok, null, "d2", "200"));
		Ask((sc, ok) => sc.ServiceCall_Login(ok, null, "d3", "300"));
		List<FacebookFriend> fr = new List<FacebookFriend> { new FacebookFriend { id = "300" }, new FacebookFriend { id = "999" } };
		Assert.Equal("c", Names(Ask((sc, ok) => sc.ServiceCall_RankingFriend(ok, null, "d1", fr))));
		fr.Add(new FacebookFriend { id = "200" });
		Assert.Equal("b,c", Names(Ask((sc, ok) => sc.ServiceCall_RankingFriend(ok, null, "d1", fr))));
	}
}
