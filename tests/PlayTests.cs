// 02Play (PkPlay): goals, saves, misses, pause, continuing with or without a ticket, the result.
using System.Reflection;

public class PlayTests : Fx {
	/// <summary>
	/// Set by Start. The pause test looks it up again after each scene reload.
	/// </summary>
	PkPlay play;

	// Seed 104729: the first two shots on target are goals; seed 1675664: the first one is saved.
	void Start (int seed = 104729, int tickets = 0, int best = 0) {
		// Tickets and best score are stored encoded, the same way PkData holds them.
		PkData.ticket = Enc(tickets);
		PkData.myHighscore = Enc(best);
		// The seed makes the keeper's random outcome repeatable for each test.
		Random.seed = seed;
		Load("02Play", 1.2f);
		play = Get<PkPlay>();
	}

	/// <summary>
	/// A straight upward swipe at x 240, from y 100 to y 500.
	/// </summary>
	static void Shot () => PkStart.Swipe(240, 100, 240, 500);

	/// <summary>
	/// A diagonal swipe that goes wide. The extra 0.4 s lets the pop-up finish scaling in.
	/// </summary>
	static void Wide () {
		PkStart.Swipe(100, 100, 400, 500);
		Host.RunSeconds(0.4f);
	}

	[Fact]
	public void A_swipe_shoots_the_keeper_dives_and_a_goal_scores () {
		Start();
		Material fade = play.fader.renderer.material;
		// The fader is mostly clear before the shot and above 0.7 alpha just after a goal.
		Assert.True(fade.color.a < 0.3f);
		Shot();
		PkGoal k = play.keeper;
		Assert.True(fade.color.a > 0.7f);
		// The keeper plays the animation named after its dive state. On a goal that dive is
		// neither idle nor topMid.
		Assert.Equal(k.state.ToString(), k.anim.playing);
		Assert.DoesNotContain(k.state, new[] { PkGoal.State.idle, PkGoal.State.topMid });
		Assert.Equal((1, 1, 1), (Int(PkData.goal), Int(PkData.score), Int(PkData.maxGoal)));
		// Reads the private swapTime of the stand by reflection. It must be above 1 after a goal.
		Assert.True((float)typeof(PkStand).GetField("swapTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(play.stand) > 1);
		Shot();
		// The second goal in a row adds 2, so the score reaches 1 + 2 = 3 while goals and maxGoal
		// are 2.
		Assert.Equal((2, 3, 2, PkPlay.State.Playing), (Int(PkData.goal), Int(PkData.score), Int(PkData.maxGoal), play.state));
		Assert.Equal("3", Spell("PkTxtScore"));
		// keeper_head indexes this head list. The matching head object is active and the shirt's
		// second material shows that head's skin.
		string head = new[] { "messi", "roony", "ronald", "balo" }[play.keeper_head];
		Assert.Equal((true, "skins/" + head), (Obj("keeper_" + head).activeSelf, k.shirt.materials[1].mainTexture.name));
		// The shirt texture comes from shirts/ but is not argentina.
		Assert.Equal((true, false), (k.shirt.material.mainTexture.name.StartsWith("shirts/"), k.shirt.material.mainTexture.name == "shirts/argentina"));
	}

	[Fact]
	public void A_save_ends_the_round_with_the_keeper_on_the_shot () {
		Start(1675664);
		Shot();
		// A save ends the round at once: the keeper is on topMid, the score is 0 and the fader
		// drops back below 0.3.
		Assert.Equal((PkGoal.State.topMid, PkPlay.State.GameOver, 0), (play.keeper.state, play.state, Int(PkData.score)));
		Assert.True(play.fader.renderer.material.color.a < 0.3f);
		Host.RunSeconds(0.4f);
		Assert.Equal(Vector3.one, play.popCon.transform.localScale);
		// With no tickets, the result pop-up hides Use1Tick and offers BuyTick and exit.
		Assert.Equal((false, true, true), (Obj("PkBtn_btn_Use1Tick").activeSelf, Obj("PkBtn_btn_BuyTick").activeSelf, Obj("PkBtn_exit_button").activeSelf));
	}

	[Fact]
	public void A_short_swipe_does_nothing_and_a_wide_one_misses () {
		Start();
		// A swipe of 10 by 10 pixels is ignored: no dive and play continues.
		PkStart.Swipe(240, 100, 250, 110);
		Assert.Equal((PkGoal.State.idle, PkPlay.State.Playing), (play.keeper.state, play.state));
		Wide();
		// A wide shot sends the keeper to topRight and ends the round without a goal. The
		// following Shot then scores nothing because play is over.
		Assert.Equal((PkGoal.State.topRight, PkPlay.State.GameOver, 0), (play.keeper.state, play.state, Int(PkData.goal)));
		Shot();
		Assert.Equal(0, Int(PkData.goal));
	}

	[Fact]
	public void Pause_stops_time_and_the_menu_resumes_retries_or_quits () {
		Start();
		Tap("PkBtn_pause");
		Host.RunSeconds(0.4f);
		// Pause sets timeScale to 0, shows darker, and the menu reaches full scale after 0.4 s.
		Assert.Equal((PkPlay.State.Pause, 0f, true, Vector3.one), (play.state, Time.timeScale, Obj("darker").activeSelf, Obj("PkPauseMenu").transform.localScale));
		Shot();
		// A swipe during pause is ignored and the keeper stays idle.
		Assert.Equal(PkGoal.State.idle, play.keeper.state);
		Tap("PkBtn_continue");
		Assert.Equal((PkPlay.State.Playing, 1f, false), (play.state, Time.timeScale, Obj("darker").activeSelf));
		Tap("PkBtn_pause");
		// Both continue and play resume, restoring state Playing and timeScale 1.
		Tap("PkBtn_play");
		Assert.Equal((PkPlay.State.Playing, 1f), (play.state, Time.timeScale));
		Host.RunSeconds(0.3f);
		// Retry reloads 02Play and quit loads 01Main. Each destroys the old PkPlay and restores
		// timeScale to 1, so play is looked up again for the next pass.
		foreach (var (button, scene) in new[] { ("PkBtn_retry", "02Play"), ("PkBtn_quit", "01Main") }) {
			Tap("PkBtn_pause");
			Host.RunSeconds(0.4f);
			Tap(button);
			Assert.Equal((scene, false, 1f), (Host.Scene, (bool)play, Time.timeScale));
			play = Object.FindObjectOfType<PkPlay>();
		}
	}

	[Fact]
	public void With_tickets_one_is_used_to_play_on () {
		Start(104729, 2);
		Wide();
		// With 2 tickets the pop-up offers Use1Tick instead of BuyTick and shows the count.
		Assert.Equal((true, false, "remaining tickets = 2"), (Obj("PkBtn_btn_Use1Tick").activeSelf, Obj("PkBtn_btn_BuyTick").activeSelf, Spell("txtRemain")));
		Tap("PkBtn_btn_Use1Tick");
		// Using a ticket drops it to 1 in both PkData and the saved "ticket" preference, and
		// resumes play.
		Assert.Equal((1, 1, PkPlay.State.Playing), (Int(PkData.ticket), Int(PlayerPrefs.GetString("ticket")), play.state));
		Host.RunSeconds(0.3f);
		// The pop-up scales back to zero, and the next shot scores normally.
		Assert.Equal(Vector3.zero, play.popCon.transform.localScale);
		Shot();
		Assert.Equal(1, Int(PkData.goal));
	}

	[Fact]
	public void Without_tickets_the_pop_up_offers_to_buy () {
		Start();
		Wide();
		// Asking to resume with no tickets leaves the round over and the pop-up shown.
		play.UseTicketToResume(true);
		Assert.Equal((PkPlay.State.GameOver, Vector3.one), (play.state, play.popCon.transform.localScale));
		Tap("PkBtn_btn_BuyTick");
		Assert.True(Logged("GoogleIAB.purchaseProduct com.cyvarel.tkr.0000"));
		// Buying only logs the purchase request. Tickets stay 0 and the loading view is not shown.
		Assert.Equal((0, false), (Int(PkData.ticket), Shown(Get<PkLoading>())));
	}

	[Fact]
	public void Exit_with_a_new_record_syncs_and_keeps_it () {
		Serve();
		Start();
		Shot();
		Shot();
		Wide();
		PkData.num = "";
		Tap("PkBtn_exit_button");
		Host.RunSeconds(0.4f);
		// Two goals give score 3, above the best of 0, so new_record shows instead of highscore.
		Assert.Equal((true, false, "3", "2"), (Obj("new_record").activeSelf, Obj("highscore").activeSelf, Spell("txt_score"), Spell("txt_goals")));
		Assert.Equal((3, Vector3.one), (Int(PlayerPrefs.GetString("myHighscore")), play.popResult.transform.localScale));
		// The world ranking then holds one row, with the score 3 as a long.
		Assert.Equal(3L, ((Row)((List<object>)Ask((sc, ok) => sc.ServiceCall_RankingWorld(ok, null, "x"))["data"]).Single())["score"]);
	}

	[Fact]
	public void Exit_without_a_new_record_shows_the_highscore () {
		Start(104729, 0, 10);
		Shot();
		Wide();
		Tap("PkBtn_exit_button");
		// Score 1 is below the stored best of 10, so highscore shows 10 and the saved best stays
		// 10.
		Assert.Equal((false, true, "1", "10"), (Obj("new_record").activeSelf, Obj("highscore").activeSelf, Spell("txt_score"), Spell("txt_highscore")));
		Assert.Equal(10, Int(PlayerPrefs.GetString("myHighscore")));
	}
}
