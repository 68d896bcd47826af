// The game's service calls (ServiceConnector) against the server stand-in on a loopback port.
public class ServerTests : Fx {
	[Fact]
	public void Each_service_call_reaches_the_service_with_its_enc_and_is_parsed () {
		Serve();
		string dev = "pk-device-1";
		Assert.Equal("success", Sync(dev, "Ann", 42, 3)["status"]);
		Assert.Equal("success", Ask((sc, ok) => sc.ServiceCall_Login(ok, null, dev, "100"))["status"]);
		Assert.Equal("success", Ask((sc, ok) => sc.ServiceCall_Invite(ok, null, dev, "101"))["status"]);
		Row bind = Ask((sc, ok) => sc.ServiceCall_BindIc(ok, null, dev));
		Assert.Equal(8, bind["itemcode"].ToString().Length);
		// A second bind for the same device must return the same password, so binding is expected
		// to be stable per device.
		Assert.Equal(bind["password"], Ask((sc, ok) => sc.ServiceCall_BindIc(ok, null, dev))["password"]);
		List<FacebookFriend> me = new List<FacebookFriend> { new FacebookFriend { id = "100" } };
		foreach (Row r in new[] { Ask((sc, ok) => sc.ServiceCall_RankingWorld(ok, null, dev)), Ask((sc, ok) => sc.ServiceCall_RankingLocal(ok, null, dev)),
			Ask((sc, ok) => sc.ServiceCall_RankingFriend(ok, null, dev, me)) }) {
			// Single() fails unless exactly one row comes back, matching the one player synced
			// above; every ranking kind must list that player.
			Row row = (Row)((List<object>)r["data"]).Single();
			// Score and team id are compared as long values (42L, 3L), so parsed JSON numbers are
			// expected as long, not int.
			Assert.Equal(("Ann", 42L, 3L, dev), (row["name"], row["score"], row["team_id"], row["device_id"]));
		}
	}

	[Fact]
	public void An_unreachable_service_fails () {
		WWW failed = null;
		bool parsed = false;
		// Serve() is not called here, so the request has nothing to reach, and only the failure
		// callback should fire.
		new ServiceConnector(new GameObject("svc").AddComponent<LogGuy>(), PkData.service_path).ServiceCall_BindIc(d => parsed = true, (sc, w) => failed = w, "d1");
		Host.Run(3);
		Assert.False(parsed);
		Assert.NotNull(failed.error);
	}
}
