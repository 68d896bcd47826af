// The rules the game rests on: value encoding, glyphs, the keeper's dive, button groups, ticket bonuses and unlocks, paid packs.
using System.Reflection;

public class RuleTests : Fx {
	[Fact]
	public void Crypto_round_trips_strings_ints_floats_and_bools () {
		Assert.Equal("Messy 10", PelnetiaCrypto.Decrypt(PelnetiaCrypto.Encrypt("Messy 10")));
		Assert.Equal(-42, Int(Enc(-42)));
		Assert.Equal(1.5f, PelnetiaCrypto.DecryptAsFloat(PelnetiaCrypto.Encrypt(1.5f)));
		Assert.True(PelnetiaCrypto.DecryptAsBool(PelnetiaCrypto.Encrypt(true)));
		Assert.False(PelnetiaCrypto.DecryptAsBool(PelnetiaCrypto.Encrypt(false)));
		// Decrypt of null gives an empty string rather than throwing.
		Assert.Equal("", PelnetiaCrypto.Decrypt(null));
		// An encoded value is not just the Base64 of its ASCII text.
		Assert.NotEqual(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("42")), Enc(42));
	}

	[Theory]
	[InlineData("Z", "z")]
	[InlineData("7", "7")]
	[InlineData(")", ")")]
	[InlineData("ab", null)]
	public void PkChar_shows_only_the_glyph_of_one_character (string s, string shown) {
		PkChar c = new GameObject("glyph").AddComponent<PkChar>();
		c.alpha = new List<GameObject>();
		c.num = new List<GameObject>();
		// The 26 letters go to alpha and the other 22 symbols and digits go to num, each object
		// named after its character.
		foreach (char ch in "abcdefghijklmnopqrstuvwxyz.+,=-!$%&*()0123456789")
			(char.IsLetter(ch) ? c.alpha : c.num).Add(new GameObject("" + ch));
		// Setting "x" first means the next Set must also switch that glyph off.
		c.Set("x");
		c.Set(s);
		// Exactly the lowercased character's glyph is active; "Z" shows z. A two-character string
		// leaves none active.
		Assert.Equal(shown, c.alpha.Concat(c.num).SingleOrDefault(g => g.activeSelf)?.name);
	}

	[Theory]
	[InlineData(0.7f, 0.2f, "botRight")]
	[InlineData(0.1f, 0.8f, "topMid")]
	[InlineData(0f, 0.5f, "botMid")]
	[InlineData(-0.6f, 0.9f, "topLeft")]
	[InlineData(0.6f, 0.6f, "topRight")]
	[InlineData(-0.6f, 0.1f, "botLeft")]
	public void Keeper_dives_to_the_shot_except_on_a_goal (float x, float y, string spot) {
		PkGoal k = new GameObject("keeper").AddComponent<PkGoal>();
		k.anim = k.gameObject.AddComponent<Animation>();
		// With no goal, the keeper dives to the spot for the shot at speed 1.66. For example,
		// (0.7, 0.2) gives botRight.
		k.Dash(new Vector2(x, y), false);
		Assert.Equal((spot, spot, 1.66f), (k.state.ToString(), k.anim.playing, k.anim[spot].speed));
		HashSet<string> dives = new HashSet<string>();
		// On a goal the dive is random. Across 100 tries it must reach exactly five distinct
		// state/animation pairs, and none of them may be the spot that would have saved the shot.
		for (int i = 0; i < 100; i++) {
			k.Dash(new Vector2(x, y), true);
			dives.Add(k.state + "/" + k.anim.playing);
		}
		Assert.Equal(5, dives.Count);
		Assert.DoesNotContain(spot + "/" + spot, dives);
	}

	[Fact]
	public void Button_group_shows_one_active_pair () {
		GameObject[] on = new GameObject[3], off = new GameObject[3];
		PkButtonGroup g = null;
		Host.AddScene("group", () => {
			g = new GameObject("group").AddComponent<PkButtonGroup>();
			for (int i = 0; i < 3; i++) {
				on[i] = new GameObject("on" + i);
				off[i] = new GameObject("off" + i);
			}
			g.activeGroup = on;
			g.deactiveGroup = off;
			g.activeSel = 1;
		});
		Load("group");
		// Each pair reads A when on is active and off is not, d for the reverse, and ? for
		// anything else.
		string Pairs () => string.Concat(on.Zip(off, (a, d) => a.activeSelf && !d.activeSelf ? "A" : !a.activeSelf && d.activeSelf ? "d" : "?"));
		// activeSel 1 shows the middle pair at load.
		Assert.Equal("dAd", Pairs());
		// Selecting by an inactive-group object or by an index activates that pair and deactivates
		// the rest.
		g.Select(off[2]);
		Assert.Equal("ddA", Pairs());
		g.Select(0);
		Assert.Equal("Add", Pairs());
		// Selecting the already active on object changes nothing.
		g.Select(on[0]);
		Assert.Equal("Add", Pairs());
		// Selecting on[2], which is not showing, leaves every pair deactivated.
		g.Select(on[2]);
		Assert.Equal("ddd", Pairs());
	}

	[Theory]
	[InlineData(9, 0, 0)]
	[InlineData(10, 10, 1)]
	[InlineData(30, 40, 2)]
	[InlineData(50, 90, 3)]
	public void Invite_bonuses_come_once_at_10_30_and_50_friends (int friends, int tickets, int bonus) {
		// Bonuses add up per threshold reached. With 10 friends the bonus is 10 tickets; 30
		// friends give 10 + 30 = 40; 50 friends give 10 + 30 + 50 = 90. With 9 friends nothing is
		// given.
		PkData.facebook_enable = 1;
		PkData.ffr = Friends(friends);
		Load("01Main");
		Host.Run(30);
		Assert.Equal((tickets, bonus), (Int(PkData.ticket), Int(PkData.got_friend_bonus)));
		Assert.Equal(tickets, Int(PlayerPrefs.GetString("ticket")));
	}

	[Theory]
	[InlineData(15, 1, true, 30)]
	[InlineData(14, 1, false, 0)]
	[InlineData(15, 0, false, 0)]
	public void Free_tickets_unlock_with_a_combo_of_15_and_the_page_liked (int combo, int liked, bool shown, int tickets) {
		PkData.maxGoal = Enc(combo);
		PlayerPrefs.SetInt("fanpage_liked", liked);
		Load("01Main", 1);
		// The code and password appear only when the combo is at least 15 and the page is liked.
		// Each check mark follows its own condition.
		Assert.Equal((shown, shown, tickets), (Obj("obvanex_code").activeSelf, Obj("obvanex_pwd").activeSelf, Int(PkData.ticket)));
		Assert.Equal((liked == 1, combo >= 15), (Obj("check_like").activeSelf, Obj("check_combo").activeSelf));
		// The once-only flag is saved as 1 when the 30 tickets were given, and 0 otherwise.
		Assert.Equal(tickets / 30, Int(PlayerPrefs.GetString("got_ticket_from_obvanex")));
	}

	[Theory]
	[InlineData("com.cyvarel.tkr.0000", 10, 0)]
	[InlineData("com.cyvarel.tkr.0001", 30, 0)]
	[InlineData("com.cyvarel.tkr.0002", 50, 0)]
	[InlineData("com.cyvarel.tkr.0100", 0, 1)]
	public void A_paid_pack_is_credited_and_saved (string sku, int tickets, int noAds) {
		Load("01Main");
		PkLoading load = Get<PkLoading>();
		load.SetActive(true);
		// Reads the private static purchase event by reflection and raises it directly, as billing
		// would on success.
		FieldInfo f = typeof(GoogleIABManager).GetField("purchaseSucceededEvent", BindingFlags.Static | BindingFlags.NonPublic);
		((Action<GooglePurchase>)f.GetValue(null))(new GooglePurchase { productId = sku });
		Host.Frame();
		// Ticket packs credit 10, 30 or 50 tickets, and the 0100 sku disables ads instead. In each
		// case the loading view closes.
		Assert.Equal((tickets, noAds, false), (Int(PlayerPrefs.GetString("ticket")), Int(PlayerPrefs.GetString("disable_ads")), Shown(load)));
	}
}
