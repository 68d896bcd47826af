// The start's scenes (00Splash, 03Custom, 01Main), driven by taps, typing and frames.
public class SceneTests : Fx {
	[Fact]
	public void Start_saves_starts_billing_and_ads_then_signs_in_or_shows_the_panel () {
		Fresh(false);
		Host.Load("00Splash");
		Host.Frame();
		// The first splash frame writes saveExists 1 into the saved preferences file.
		Assert.Contains("\"saveExists\":1", File.ReadAllText(Path.Combine(Data, "playerprefs.json")));
		Assert.True(Logged("GoogleIAB.init") && Logged("ChartboostAndroid.init"));
		Transform ads = Get<PkSceneAds>().transform;
		// The ads view sits at y -10 at 0.9 s and is at the origin by 2.1 s.
		Host.RunSeconds(0.9f);
		Assert.Equal(-10, ads.position.y);
		Host.RunSeconds(1.2f);
		Assert.Equal(Vector3.zero, ads.position);

		Serve();
		Account();
		// A saved Facebook setting and a later run make the next splash sign in rather than show
		// the panel.
		PkData.facebook_enable = PkData.runCounter = 1;
		PkData.Save();
		PlayerPrefs.Save();
		Host.Reset();
		Host.Load("00Splash");
		// The loading view appears no earlier than 1 s, while still on the splash with the ads
		// hidden. The scene then moves on to 01Main with the player's id read.
		Assert.True(Until(() => Shown(Get<PkLoading>())));
		Assert.True(Time.time >= 1);
		Assert.Equal(("00Splash", -10f), (Host.Scene, Get<PkSceneAds>().transform.position.y));
		Assert.True(Until(() => Host.Scene == "01Main", 10));
		Assert.Equal("100", PkData.fmr.id);
	}

	[Fact]
	public void Guest_goes_to_custom_on_the_first_run_and_to_main_later () {
		// The first guest run goes to 03Custom and the second to 01Main, since runCounter has
		// risen by then. It ends at 2 with Facebook left disabled.
		foreach (string next in new[] { "03Custom", "01Main" }) {
			Host.Reset();
			Load("00Splash", 2);
			Tap("PkBtn_play_as_guest");
			Assert.Equal(next, Host.Scene);
		}
		Assert.Equal((2, 0), (PlayerPrefs.GetInt("runCounter"), PlayerPrefs.GetInt("facebook_enable")));
	}

	[Fact]
	public void Facebook_sign_in_logs_in_reads_friends_and_sign_out_clears () {
		Serve();
		Account(2);
		Load("00Splash", 2);
		Tap("PkBtn_facebook_login");
		Assert.Equal("03Custom", Host.Scene);
		// After login PkData.ffr lists the friend ids in this order.
		Assert.Equal("101,102,100", string.Join(",", PkData.ffr.data.Select(f => f.id)));
		Assert.Equal((1, 1, 1), (PkData.facebook_enable, PlayerPrefs.GetInt("facebook_enable"), PlayerPrefs.GetInt("runCounter")));
		Sync("pk-device-1", "Ann", 5);
		List<FacebookFriend> ann = new List<FacebookFriend> { new FacebookFriend { id = "100" } };
		// Once Ann's row is synced, a friend ranking for id 100 returns exactly one row.
		Assert.Single((List<object>)Ask((sc, ok) => sc.ServiceCall_RankingFriend(ok, null, "x", ann))["data"]);

		Load("01Main");
		Tap("PkBtn_logout");
		// Logout clears facebook_enable. Login sets it again and reloads the three friends without
		// leaving the loading view up.
		Assert.Equal(0, PkData.facebook_enable);
		PkData.ffr = null;
		Tap("PkBtn_login");
		Assert.Equal((1, 3), (PkData.facebook_enable, PkData.ffr.data.Count));
		Assert.False(Shown(Get<PkLoading>()));
	}

	[Fact]
	public void Facebook_sign_in_stops_when_the_service_login_fails () {
		Account();
		Load("00Splash", 2);
		Tap("PkBtn_facebook_login");
		// When the service login fails, the loading view still closes within the Until limit.
		Assert.True(Until(() => !Shown(Get<PkLoading>()), 30));
		Load("01Main");
		Tap("PkBtn_login");
		Host.Run(30);
		// From main, the failed login logs the id once and leaves Facebook disabled.
		Assert.Equal((1, 0), (Host.Logs.Count(l => l.Contains("id : 100")), PkData.facebook_enable));
	}

	[Fact]
	public void Promo_code_from_the_service_is_stored_saved_and_shown () {
		Serve();
		PkData.maxGoal = Enc(15);
		PlayerPrefs.SetInt("fanpage_liked", 1);
		Load("01Main", 1);
		// The service's code and password are each 8 characters. They are saved under the same
		// preference keys and shown lowercased.
		Assert.Equal((8, 8), (PkData.obvanex_code.Length, PkData.obvanex_pwd.Length));
		Assert.Equal((PkData.obvanex_code, PkData.obvanex_pwd), (PlayerPrefs.GetString("obvanex_code"), PlayerPrefs.GetString("obvanex_pwd")));
		Assert.Equal((PkData.obvanex_code.ToLower(), PkData.obvanex_pwd.ToLower()), (Spell("obvanex_code"), Spell("obvanex_pwd")));
	}

	[Fact]
	public void Camera_and_album_pictures_show_on_the_profile_in_their_aspect () {
		Load("03Custom");
		PkSceneProfilePic p = Get<PkSceneProfilePic>();
		Assert.Equal((true, false, false), (Obj("guide").activeSelf, Obj("PkBtn_BtnBackToAvatar").activeSelf, Obj("PkBtn_iosAvatar").activeSelf));
		Tap("PkBtnCaptureFromCamera");
		// The camera capture opens the picture panel with no texture yet.
		Assert.Equal((true, false, null), (p.gameObject.activeSelf, Obj("guide").activeSelf, p.testPlane.renderer.material.mainTexture));
		Tap("PkBtnBackToGuide");
		Assert.Equal((false, true), (p.gameObject.activeSelf, Obj("guide").activeSelf));
		string pic = Path.Combine(Data, "pelnetia.png");
		// A 1024 by 768 picture is written to the Data folder for the album load to read.
		File.WriteAllBytes(pic, new Texture2D(1024, 768).EncodeToPNG());
		Tap("PkLoadPicFromAlbum");
		Vector3 s = p.testPlane.transform.localScale;
		// The plane's x, y and z scale keep the picture's shape: 1024 / 768 = 1.33 across, 1 up.
		Assert.Equal((1.33f, 1f), (R(s.x / s.z), R(s.y / s.z)));
		Assert.Equal(pic, p.testPlane.renderer.material.mainTexture.name);
		Tap("PkBtnBackToGuide");
		Tap("PkLoadPicFromAlbum");
		// Loading the same picture again gives the same scale rather than compounding it.
		Assert.Equal(s, p.testPlane.transform.localScale);
	}

	[Fact]
	public void Stickers_are_copied_moved_turned_scaled_and_binned_then_frame_turn_and_clear () {
		Load("03Custom");
		Tap("PkLoadPicFromAlbum");
		PkDecor decor = Get<PkDecor>();
		PkStickerControlCenter cc = Get<PkStickerControlCenter>();
		Tap("PkDecor");
		// Opening decor sets isOpened to 1. Picking a sticker clones it under stickers, makes it
		// current and closes the panel.
		Assert.Equal((1, true), (decor.isOpened, decor.panel.activeSelf));
		Tap("PkStickerItem0");
		Transform s = Obj("PkStickerItem0(Clone)").transform;
		Assert.Equal((0, false, "stickers"), (decor.isOpened, decor.panel.activeSelf, s.parent.name));
		Assert.Same(s.GetComponent<PkStickerItem>(), cc.currentSticker);
		// The grab point stays fixed on the sticker: grabbing 0.2 below-left of it and releasing
		// at (0.1, 0.3) leaves the sticker at (0.3, 0.5).
		Drag(s.position + new Vector3(-0.2f, -0.2f), new Vector3(0.1f, 0.3f));
		Assert.True(Near(s.position, new Vector3(0.3f, 0.5f, s.position.z)));
		Drag(cc.rotateScaleButton.transform.position, new Vector3(0.3f, 1.2f));
		// Dragging the rotate-scale handle to (0.3, 1.2) gives scale 0.99 and 315 degrees about y.
		Assert.Equal((0.99f, 315f), (R(s.localScale.x), R(s.localEulerAngles.y)));
		// Dragging the sticker down to y -1.4 bins it. The sticker is destroyed and the handle is
		// hidden.
		Drag(new Vector3(0.3f, 0.3f), new Vector3(0, -1.4f));
		Assert.False(s);
		Assert.False(cc.rotateScaleButton.renderer.enabled);

		Tap("PkDecor");
		Tap("PkTabButton1");
		Tap("PkBtn_SetFrame");
		GameObject frame = Obj("frame");
		Assert.Equal((true, "frames/gold", 0), (frame.activeSelf, frame.renderer.material.mainTexture.name, decor.isOpened));
		Tap("PkBtn_rotate90");
		Host.RunSeconds(0.7f);
		// rotate90 turns the picture plane to 90 degrees about y within 0.7 s.
		Assert.Equal(90f, R(Obj("testPlane").transform.eulerAngles.y));
		Tap("PkDecor");
		Tap("PkTabButton0");
		Tap("PkStickerItem1");
		Tap("PkDecor");
		Tap("PkBtn_BtnClear");
		// The first Clear leaves both the sticker and the frame. Only after another decor tap does
		// Clear remove both.
		Assert.Equal((true, true), (Host.Objects.Any(o => o.name == "PkStickerItem1(Clone)"), frame.activeSelf));
		Tap("PkDecor");
		Tap("PkBtn_BtnClear");
		Assert.Equal((false, false), (Host.Objects.Any(o => o.name == "PkStickerItem1(Clone)"), frame.activeSelf));
	}

	[Fact]
	public void Save_writes_a_512_png_ends_the_tutorial_and_shows_the_avatar () {
		Load("03Custom");
		Tap("PkLoadPicFromAlbum");
		Tap("PkBtnSaveAndNext");
		Assert.StartsWith(Data, PkData.profilepicPath);
		// Saving writes a 512 by 512 PNG under Data, marks the tutorial done, saves the path and
		// switches to the avatar view with that picture.
		Assert.Equal(new[] { 512, 512 }, Png(PkData.profilepicPath));
		Assert.Equal((1, PkData.profilepicPath), (PlayerPrefs.GetInt("tutorial"), PlayerPrefs.GetString("profilepicPath")));
		Assert.Equal((true, false), (Obj("avatar").activeSelf, Obj("profile").activeSelf));
		Assert.Equal(PkData.profilepicPath, Obj("pic").renderer.material.mainTexture.name);
	}

	[Fact]
	public void Avatar_name_number_nation_head_and_picture () {
		PkData.tutorial = 1;
		PkData.head = 3;
		Load("03Custom");
		// Head 3 is balo: its head shows, and of its buttons variant 0 shows and variant 1 is
		// hidden.
		Assert.Equal((true, true, true, false), (Obj("avatar").activeSelf, Obj("head_balo").activeSelf, Obj("PkBtn_balo0").activeSelf, Obj("PkBtn_balo1").activeSelf));
		Tap("PkBtn_BtnEditName");
		PkStart.Type("Zed");
		Tap("PkBtn_BtnEditNum");
		PkStart.Type("7");
		// Name and number are stored as typed and spelled lowercased on both the label and the
		// shirt.
		Assert.Equal(("Zed", "zed", "zed", "7", "7", "7"), (PkData.name, Spell("name"), Spell("shirt_name"), PkData.num, Spell("num"), Spell("shirt_num")));
		Renderer body = Obj("Messy").renderer;
		Tap("PkBtn_BtnArrowLeft");
		// From nation 0, left wraps to 7 (spain), and right goes back to 0 (argentina).
		Assert.Equal((7, "shirts/spain", true), (PkData.nation, body.materials[2].mainTexture.name, Obj("flag_spain").activeSelf));
		Tap("PkBtn_BtnArrowRight");
		Assert.Equal((0, "shirts/argentina", true), (PkData.nation, body.materials[2].mainTexture.name, Obj("flag_argentina").activeSelf));
		Tap("PkBtn_ronald1");
		// Choosing ronald sets head 2, swaps the skin and head objects, and flips the button
		// variants for the old and new heads.
		Assert.Equal((2, "skins/ronald", true, false), (PkData.head, body.materials[1].mainTexture.name, Obj("head_ronald").activeSelf, Obj("head_balo").activeSelf));
		Assert.Equal((true, false, false), (Obj("PkBtn_ronald0").activeSelf, Obj("PkBtn_ronald1").activeSelf, Obj("PkBtn_balo0").activeSelf));
		Tap("PkBtn_BtnEditPic");
		Assert.Equal((true, true), (Obj("guide").activeSelf, Obj("PkBtn_BtnBackToAvatar").activeSelf));
		Tap("PkBtn_BtnBackToAvatar");
		Assert.Equal((true, false), (Obj("avatar").activeSelf, Obj("guide").activeSelf));
		Load("03Custom");
		// A reload still shows the typed name.
		Assert.Equal(("zed", "zed"), (Spell("name"), Spell("shirt_name")));
	}

	[Theory]
	[InlineData("PkBtn_BtnHome", null, "01Main")]
	[InlineData("PkBtn_BtnHome", "none", "01Main")]
	[InlineData("PkBtn_BtnPlay", null, "02Play")]
	[InlineData("PkBtn_next", null, "01Main")]
	public void Leaving_the_custom_screen (string button, string network, string scene) {
		Serve();
		// PK_NETWORK "none" keeps Home from syncing, while the tutorial being done keeps the
		// avatar view.
		Env("PK_NETWORK", network);
		PkData.tutorial = 1;
		Load("03Custom");
		PkData.name = "Zed";
		PkData.num = "";
		Tap(button);
		Assert.Equal(scene, Host.Scene);
		// Only next leaves the name unsaved.
		Assert.Equal(button != "PkBtn_next", PlayerPrefs.GetString("name") == "Zed");
		Row world = Ask((sc, ok) => sc.ServiceCall_RankingWorld(ok, null, "x"));
		// The world ranking gains a row only when Home is used with the network left unset.
		Assert.Equal(button == "PkBtn_BtnHome" && network == null, ((List<object>)world["data"]).Count == 1);
	}

	[Fact]
	public void Home_goes_on_to_main_when_the_sync_fails () {
		PkData.tutorial = 1;
		Load("03Custom");
		Tap("PkBtn_BtnHome");
		// Home reaches 01Main even when the sync fails.
		Assert.True(Until(() => Host.Scene == "01Main", 30));
	}

	[Fact]
	public void Main_screen_shows_the_player () {
		Serve();
		Sync("pk-device-1", "Zed", 42, 2);
		PkData.name = "Zed";
		PkData.myHighscore = Enc(42);
		PkData.ticket = Enc(5);
		PkData.nation = 2;
		PkData.head = 1;
		PkData.facebook_enable = 1;
		PkData.ffr = Friends(3);
		Load("01Main", 1);
		// Main shows the lowercased name, the best score 42, rank 1, 5 tickets and 3 invited
		// friends.
		Assert.Equal(("zed", "42", "1", "5", "3"), (Spell("PkTextName"), Spell("PkScoreUpdater"), Spell("PkRankUpdater"), Spell("PkTxtUpdaterTicket"), Spell("PkPkText_invited")));
		Assert.Equal("remaining tickets = 5", Spell("PkTxtUpdaterRemain"));
		// Nation 2 shows flag_england alone and the england shirt; head 1 shows roony.
		Assert.Equal(new[] { "flag_england" }, Host.Objects.Where(o => o.transform.parent == Obj("PkShowCurrentFlag").transform && o.activeSelf).Select(o => o.name));
		Assert.Equal(("shirts/england", "shirts/england", "skins/roony"), (Obj("Messy").renderer.materials[2].mainTexture.name,
			Obj("PkPostsPlayerShirt").renderer.material.mainTexture.name, Obj("Messy").renderer.materials[1].mainTexture.name));
		Assert.Equal((true, false), (Obj("head_roony").activeSelf, Obj("head_messi").activeSelf));
	}

	/// <summary>
	/// Each active rank box under the list becomes "rank name score flag", with " me" added when
	/// the name is yellow.
	/// </summary>
	static string[] Rows (string list) => Host.Objects.Where(o => o.activeInHierarchy && o.transform.parent == Obj(list).transform)
		.Select(o => o.GetComponent<PkRankBox>()).Where(b => b)
		.Select(b => Spell(b.txt_rank) + " " + Spell(b.txt_name) + " " + Spell(b.txt_score) + " " + b.flag.sel + (b.txt_name.color == PkText.PkFontColor.yellow ? " me" : "")).ToArray();

	[Fact]
	public void Rankings_show_the_services_rows_with_the_own_row_yellow () {
		Serve();
		Sync("p2", "Bob", 80, 1);
		Sync("pk-device-1", "Ann", 50, 2);
		Sync("p3", "Cy", 20, 3);
		PkData.name = "Zed";
		Load("01Main", 1);
		// The own row, found by the device id, shows PkData.name "Zed" rather than the synced
		// "Ann", and it is yellow.
		string[] rows = { "1 bob 80 1", "2 zed 50 2 me", "3 cy 20 3" };
		Assert.Equal(rows, Rows("PkRankWorld"));
		// GetRank returns the own rank encrypted, and decrypted it reads "2".
		Assert.Equal(("2", "2"), (PelnetiaCrypto.Decrypt(Get<PkRankWorld>().GetRank()), Spell("PkRankUpdater")));
		PkRankBox mine = Host.Objects.Select(o => o.GetComponent<PkRankBox>()).First(b => b && b.gameObject.activeSelf && b.txt_name.color == PkText.PkFontColor.yellow);
		Assert.All(mine.txt_name.charObj, c => Assert.Equal("fontYellow(Clone)", c.name));
		Tap("PkBtn_local1");
		Host.RunSeconds(0.2f);
		// The local tab shows the same rows, and the world list is emptied.
		Assert.Equal(rows, Rows("PkRankLocal"));
		Assert.Empty(Rows("PkRankWorld"));
		Tap("PkBtn_friend1");
		// The friend tab, while signed out, shows the reminder and no rows.
		Assert.Equal((true, 0, 0), (Obj("reminder").activeSelf, Rows("PkRankLocal").Length, Rows("PkRankFriend").Length));
		Ask((sc, ok) => sc.ServiceCall_Login(ok, null, "p3", "103"));
		PkData.ffr = Friends(3);
		PkData.facebook_enable = 1;
		Host.RunSeconds(0.2f);
		// Once signed in with friends, the reminder hides and only p3's row appears.
		Assert.False(Obj("reminder").activeSelf);
		Assert.Equal(new[] { "1 cy 20 3" }, Rows("PkRankFriend"));
	}

	[Fact]
	public void Shop_asks_billing_for_each_product_and_closes () {
		Load("01Main");
		PkInputManager input = Get<PkInputManager>();
		PkLoading load = Get<PkLoading>();
		Tap("PkBtn_shop");
		Host.RunSeconds(0.4f);
		// The shop opens on input layer 3.
		Assert.Equal((3, Vector3.one), (input.layer, Obj("PkShop").transform.localScale));
		// Each shop button only logs a purchase request for its sku. Nothing is credited until
		// billing reports success.
		foreach (var (b, sku) in new[] { ("PkBtn_shop_ticket0", "0000"), ("PkBtn_shop_ticket1", "0001"), ("PkBtn_shop_ticket2", "0002"), ("PkBtn_shop_remove_ads", "0100") }) {
			Host.Logs.Clear();
			Tap(b);
			Assert.True(Logged("GoogleIAB.purchaseProduct com.cyvarel.tkr." + sku));
			Assert.False(Shown(load));
		}
		Assert.Equal((0, 0), (Int(PkData.ticket), Int(PkData.disable_ads)));
		Tap("PkBtn_shop_exit");
		Host.RunSeconds(0.3f);
		Assert.Equal((0, Vector3.zero), (input.layer, Obj("PkShop").transform.localScale));
		Tap("PkBtn_ticket");
		// The ticket button opens the shop layer as well.
		Assert.Equal(3, input.layer);
	}

	[Fact]
	public void Free_tickets_pop_up_open_the_fan_page_and_give_30_once () {
		PkData.maxGoal = Enc(15);
		Load("01Main");
		PkInputManager input = Get<PkInputManager>();
		Tap("PkBtn_Btn_free_ticket");
		Host.RunSeconds(0.4f);
		// The free ticket pop-up uses layer 4 and shows more apps, with the code still hidden.
		Assert.Equal((4, true, false), (input.layer, Logged("ChartboostAndroid.showMoreApps"), Obj("obvanex_code").activeSelf));
		Tap("PkBtn_get_free_ticket");
		Host.Run(30);
		Assert.True(Logged("OpenURL http://fanpage.example/kickgame"));
		// Getting the free ticket opens the fan page, shows the code and saves 30 tickets. Exit
		// keeps the 30 and returns to layer 0.
		Assert.Equal((true, true, 30), (Obj("obvanex_code").activeSelf, Obj("obvanex_pwd").activeSelf, Int(PlayerPrefs.GetString("ticket"))));
		Tap("PkBtn_free_exit");
		Assert.Equal((0, 30), (input.layer, Int(PkData.ticket)));
	}

	[Fact]
	public void Invite_pop_up_opens_the_request_dialog_and_follows_the_friend_count () {
		PkData.facebook_enable = 1;
		PkData.ffr = Friends(12);
		Load("01Main");
		Tap("PkBtn_invite");
		Assert.Equal(5, Get<PkInputManager>().layer);
		Host.RunSeconds(2.7f);
		Assert.True(Logged("FacebookAndroid.showDialog apprequests"));
		float[] Bars () => Enumerable.Range(0, 3).Select(i => R(Obj("bar" + i).transform.localScale.x)).ToArray();
		// The bars fill per bonus band. With 12 friends bar0 is full at 0.6, and bar1 is (12 - 10)
		// / 20 × 0.6 = 0.06.
		Assert.Equal(new[] { 0.6f, 0.06f, 0f }, Bars());
		Assert.Equal(10, Int(PkData.ticket));
		PkData.ffr = Friends(30);
		Host.Run(5);
		// At 30 friends the second bonus adds 30, giving 40 tickets and bonus 2, and bar1 fills.
		Assert.Equal((40, 2), (Int(PkData.ticket), Int(PkData.got_friend_bonus)));
		Assert.Equal(new[] { 0.6f, 0.6f, 0f }, Bars());
		Tap("PkBtn_invite_exit");
		Assert.Equal((0, 40), (Get<PkInputManager>().layer, Int(PkData.ticket)));
	}

	[Fact]
	public void Share_posts_a_png_of_the_capture_camera_when_signed_in () {
		Account();
		FacebookCombo.login();
		Load("01Main");
		PkLoading load = Get<PkLoading>();
		Tap("PkBtn_facebook");
		// When signed in, sharing writes the first post image as a 512 by 512 PNG. Signed out, no
		// second image is written and "not signed in" is logged.
		Assert.Equal(new[] { 512, 512 }, Png(Path.Combine(Data, "facebook_post_1.png")));
		Assert.False(Shown(load));
		FacebookCombo.logout();
		Tap("PkBtn_facebook");
		Assert.False(File.Exists(Path.Combine(Data, "facebook_post_2.png")));
		Assert.True(Logged("not signed in"));
		Assert.False(Shown(load));
	}

	[Theory]
	[InlineData("01Main", "PkBtn_play_home", "02Play")]
	[InlineData("01Main", "PkBtn_Edit_home", "03Custom")]
	[InlineData("01Main", "PkBtn_banner", "01Main")]
	[InlineData("02Play", "PkBtnPlay", "02Play")]
	[InlineData("02Play", "PkGoHome", "01Main")]
	public void Go_between_screens (string from, string button, string to) {
		Load(from);
		if (from == "02Play") {
			// On 02Play the result pop-up is opened first, so its buttons can be tapped.
			Get<PkPopResult>().PopUp();
			Host.RunSeconds(0.4f);
		}
		GameObject first = Host.Objects[0];
		Tap(button);
		// Leaving a scene destroys its first object. The banner stays in 01Main and only opens the
		// fan page.
		Assert.Equal((to, button != "PkBtn_banner"), (Host.Scene, !first));
		Assert.Equal(button == "PkBtn_banner", Logged("OpenURL http://fanpage.example/kickgame"));
	}

	[Fact]
	public void A_pop_up_hears_PopUpped_and_PopDowned () {
		Load("01Main");
		Tap("PkBtn_invite");
		Host.RunSeconds(0.4f);
		// Showing the invite pop-up logs "Upped", and closing it logs "Downed".
		Assert.True(Logged("Upped"));
		Tap("PkBtn_invite_exit");
		Host.RunSeconds(0.3f);
		Assert.True(Logged("Downed"));
	}

	[Fact]
	public void Free_ticket_likes_handler_sees_the_like_when_a_session_opens () {
		Serve();
		Account();
		Load("01Main");
		FacebookCombo.login();
		Host.Run(5);
		// When a session opens, the likes handler runs without any logged exception, queries the
		// page and records the like.
		Assert.DoesNotContain(Host.Logs, l => l.StartsWith("Exception"));
		Assert.True(Logged("YOUR_FACEBOOK_PAGE_ID"));
		Assert.True(Get<PkBtn_get_free_ticket>().fanpage_liked);
	}
}
