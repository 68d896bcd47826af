// The start's scene builders: the objects of 00Splash, 01Main, 02Play and 03Custom with the game's components wired.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PathologicalGames;

public static partial class PkStart {
	/// <summary>
	/// The order of these names is the index order for flags and shirts. Flag builds its children
	/// in this order and PkRankBox.SetParam turns team_id into Pk32Flag.sel, so a team_id of "3"
	/// shows flags[3], flag_france.
	/// </summary>
	static readonly string[] nations = { "argentina", "brazil", "england", "france", "germany", "italy", "portugal", "spain" };
	/// <summary>
	/// Heads and skin textures are built from this array in the same order in both Messy and Play,
	/// so head[i] and skin[i] always belong together. PkPlay.Awake picks keeper_head with
	/// Random.Range(0, 4), which gives 0 to 3, one index per entry here.
	/// </summary>
	static readonly string[] heads = { "messi", "roony", "ronald", "balo" };
	/// <summary>
	/// Counter of grid slots that Cell has already handed out. Common sets it back to 0 for each
	/// scene, so every scene's layout starts again at the top-left slot.
	/// </summary>
	static int cell;
	/// <summary>
	/// glyph is the white font prefab that every PkText gets as txtPref, and only Common(true) sets
	/// it. rankBox must be set by Main01 before RankList runs, because each list copies it as its
	/// row prefab.
	/// </summary>
	static GameObject glyph, rankBox;
	/// <summary>
	/// These hold the current scene's input manager and loader. Common replaces both each time, and
	/// the pop-ups and buttons built afterwards get these references.
	/// </summary>
	static PkInputManager input;
	static PkLoading loading;

	/// <summary>
	/// Main calls this before Boot. Boot then loads "00Splash" by name, so these strings must match
	/// the names used with Host.Load.
	/// </summary>
	public static void Register () {
		Host.AddScene("00Splash", Splash);
		Host.AddScene("01Main", Main01);
		Host.AddScene("02Play", Play);
		Host.AddScene("03Custom", Custom);
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to the parent, or to the
	/// world when there is none. z is always 0. layer matters for buttons: PkInputManager raycasts
	/// with the mask 1 &lt;&lt; layer, so a button on layer 3 can be hit only while the input layer
	/// is 3.
	/// </summary>
	static GameObject Go (string name, Transform parent = null, float x = 0, float y = 0, int layer = 0) {
		GameObject g = new GameObject(name);
		g.layer = layer;
		if (parent)
			g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static T Add<T> (string name, Transform parent = null, float x = 0, float y = 0, int layer = 0) where T : Component {
		return Go(name, parent, x, y, layer).AddComponent<T>();
	}

	// The next free place on a 5 x 12 grid of the 480x800 screen (the middle is left to the photo and the stickers).
	static Vector2 Cell () {
		while (true) {
			int c = cell % 5, r = cell++ / 5;
			if (c != 2 || r < 4 || r > 7)
				return new Vector2(-2.4f + 1.2f * c, 4.4f - 0.8f * r);
		}
	}

	/// <summary>
	/// Takes the next grid slot, so the order of Btn and Text calls decides the layout. The default
	/// name is the class name, and that is the name Tap searches for and Screen lists, so two
	/// buttons of one class get the same name unless name is given.
	/// </summary>
	static T Btn<T> (Transform parent = null, int layer = 0, string name = null) where T : PkButton {
		Vector2 p = Cell();
		T b = Add<T>(name ?? typeof(T).Name, parent, p.x, p.y, layer);
		// PkInputManager finds buttons only through Physics.Raycast hitting a collider, so a
		// button without this BoxCollider can never be pressed.
		b.gameObject.AddComponent<BoxCollider>();
		b.transform.localScale = Vector3.one * 0.7f;
		return b;
	}

	// Buttons of different classes that share a field of the same name.
	static void Set (PkButton b, string field, object value) {
		// GetField with no binding flags finds only public instance fields. Every button passed
		// here must therefore declare a public field with exactly this name and a type that
		// accepts value.
		b.GetType().GetField(field).SetValue(b, value);
	}

	/// <summary>
	/// Creates mats fresh materials. The texture, when given, goes only onto the first one through
	/// r.material. With mats 0 the array is empty.
	/// </summary>
	static Renderer Rend (GameObject g, int mats = 1, string tex = null) {
		MeshRenderer r = g.AddComponent<MeshRenderer>();
		r.materials = Enumerable.Range(0, mats).Select(i => new Material()).ToArray();
		if (tex != null)
			r.material.mainTexture = Resources.Load<Texture2D>(tex);
		return r;
	}

	/// <summary>
	/// Pictures built with on false stay hidden until a selector such as Pk32Flag or a head picker
	/// turns one of them on.
	/// </summary>
	static GameObject Pic (string name, Transform parent, string tex, float x = 0, float y = 0, bool on = true) {
		GameObject g = Go(name, parent, x, y);
		Rend(g, 1, tex);
		g.SetActive(on);
		return g;
	}

	/// <summary>
	/// Uses the next grid slot moved 0.4 to the left, so the text starts a little before the slot's
	/// centre.
	/// </summary>
	static PkText Text (string name, Transform parent = null, string pre = null) {
		Vector2 p = Cell();
		return Text(name, parent, p.x - 0.4f, p.y, pre);
	}

	/// <summary>
	/// Needs glyph to be set already, so it works only after Common(true). Splash calls
	/// Common(false) and builds no text. The character lists start empty for PkText to fill.
	/// </summary>
	static PkText Text (string name, Transform parent, float x, float y, string pre = null) {
		PkText t = Add<PkText>(name, parent, x, y);
		t.transform.localScale = Vector3.one * 0.25f;
		t.txtPref = glyph;
		t.charObj = new List<GameObject>();
		t.pkChar = new List<PkChar>();
		// PreText gets the fixed string when one is given, as in the "rankings" heading and the
		// "login facebook" reminder.
		if (pre != null)
			t.gameObject.AddComponent<PreText>().s = pre;
		return t;
	}

	// The bitmap font: 26 letters in alpha, 12 symbols then 10 digits in num, each child named after its character.
	static GameObject Glyph (string name) {
		GameObject g = Go(name);
		PkChar c = g.AddComponent<PkChar>();
		c.alpha = new List<GameObject>();
		c.num = new List<GameObject>();
		// Spell in Start.cs reads a character back by the name of its active child, so these child
		// names are what Screen prints.
		foreach (char ch in "abcdefghijklmnopqrstuvwxyz.+,=-!$%&*()0123456789") {
			GameObject k = Go(ch.ToString(), g.transform);
			k.SetActive(false);
			(char.IsLetter(ch) ? c.alpha : c.num).Add(k);
		}
		// The glyph stays inactive because it serves as a prefab: PkText is given it as txtPref,
		// and the text pool holds it.
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// The pool's name equals the object's name. Each prefab is moved under the pool object, so it
	/// is kept in the scene with its parent.
	/// </summary>
	static void Pool (string name, params GameObject[] prefabs) {
		SpawnPool p = Add<SpawnPool>(name);
		p.poolName = name;
		p.prefabs = prefabs.Select(g => g.transform).ToList();
		foreach (GameObject g in prefabs)
			g.transform.parent = p.transform;
	}

	/// <summary>
	/// One hidden child per nation, in the order of nations. Pk32Flag.LateUpdate then turns on only
	/// flags[sel] each frame.
	/// </summary>
	static Pk32Flag Flag (Transform parent, float x, float y) {
		Pk32Flag f = Add<Pk32Flag>("Pk32Flag", parent, x, y);
		f.flags = nations.Select(n => Pic("flag_" + n, f.transform, "flags/" + n, 0, 0, false)).ToList();
		return f;
	}

	/// <summary>
	/// With orthographicSize 5 the view is 10 units high, y from -5 to 5, from z -10. On the
	/// 480x800 screen it is 10 * 480 / 800 = 6 units wide, x from -3 to 3, which holds the grid's x
	/// of -2.4 to 2.4 and y of 4.4 to -4.4.
	/// </summary>
	static Camera Cam (string name, bool main) {
		Camera c = Add<Camera>(name);
		c.transform.position = new Vector3(0, 0, -10);
		c.orthographic = true;
		c.orthographicSize = 5;
		// The MainCamera tag is what makes Camera.main return this camera. PkInputManager, Tap and
		// Seen all read Camera.main.
		if (main)
			c.gameObject.tag = "MainCamera";
		else
			c.targetTexture = new RenderTexture(512, 512, 24);
		return c;
	}

	// What every scene has: camera, log, input, loader and the glyph pool.
	static void Common (bool text = true) {
		// Each scene's grid starts again at slot 0, which is (-2.4, 4.4).
		cell = 0;
		Cam("Main Camera", true);
		Add<LogGuy>("LogGuy");
		input = Add<PkInputManager>("PkInputManager");
		// The loader sits at (0, -3.6), below the grid's middle.
		loading = Add<PkLoading>("PkLoading", null, 0, -3.6f);
		PkSprite s = loading.spinner = Add<PkSprite>("spinner", loading.transform);
		s.delay_ms = 100;
		// Four hidden spinner frames, spin0 to spin3, with 100 ms given as the delay.
		s.sprite = Enumerable.Range(0, 4).Select(i => Pic("spin" + i, s.transform, "loading/" + i, 0, 0, false)).ToList();
		if (text) {
			// glyph must be set before any Text call. fontWhite is both every PkText's txtPref and
			// the first prefab in the textMom pool, next to fontYellow.
			glyph = Glyph("fontWhite");
			Pool("textMom", glyph, Glyph("fontYellow"));
		}
	}

	static PkShirtSelector Shirts (Renderer body, bool flag, Transform parent = null) {
		PkShirtSelector s = Add<PkShirtSelector>("PkShirtSelector", parent);
		// The shirt names follow the same order as nations, so a shirt index and a flag index mean
		// the same team.
		s.shirt = nations.ToList();
		s.messy_shirt = body;
		if (flag)
			s.flag = Flag(s.transform, 1.2f, -2.4f);
		return s;
	}

	// "Messy": four heads, a body whose materials are [shirt 0, skin, nation shirt].
	static PkSkinHead Messy (Transform parent) {
		// Messy stands at (0, -2.4) under its parent. Its four hidden heads sit 0.5 above it.
		PkSkinHead m = Add<PkSkinHead>("Messy", parent, 0, -2.4f);
		m.head = heads.Select(h => Pic("head_" + h, m.transform, "heads/" + h, 0, 0.5f, false).transform).ToArray();
		m.body = Rend(m.gameObject, 3);
		m.skin = heads.Select(h => Resources.Load<Texture2D>("skins/" + h)).ToArray();
		return m;
	}

	static void Splash () {
		// Common(false) builds no glyph. The two buttons take the first grid slots, (-2.4, 4.4)
		// and (-1.2, 4.4).
		Common(false);
		PkSplash splash = Add<PkSplash>("PkSplash");
		splash.load = loading;
		splash.scene_ads = Add<PkSceneAds>("scene_ads");
		Btn<PkBtn_play_as_guest>(splash.scene_ads.transform).loading = loading;
		Btn<PkBtn_facebook_login>(splash.scene_ads.transform).loading = loading;
	}

	static void Main01 () {
		Common();
		// rankBox is assigned here, before the three RankList calls below copy it as their
		// rank_box.
		Pool("rank_pool", rankBox = RankBox());
		Text("PkTextName").gameObject.AddComponent<PkTextName>();
		Text("PkScoreUpdater").gameObject.AddComponent<PkScoreUpdater>();
		PkRankUpdater rank = Text("PkRankUpdater").gameObject.AddComponent<PkRankUpdater>();
		Text("PkTxtUpdaterTicket").gameObject.AddComponent<PkTxtUpdaterTicket>();
		Text("PkTxtUpdaterRemain").gameObject.AddComponent<PkTxtUpdaterRemain>();
		PkText inv = Text("PkPkText_invited");
		// The component gets the PkText on its own object as txt.
		inv.gameObject.AddComponent<PkPkText_invited>().txt = inv;
		Text("PreText", null, "rankings");
		// The current team's flag sits at the bottom-left, with one hidden child per nation as in
		// Flag.
		PkShowCurrentFlag cf = Add<PkShowCurrentFlag>("PkShowCurrentFlag", null, -2.4f, -4.4f);
		cf.flags = nations.Select(n => Pic("flag_" + n, cf.transform, "flags/" + n, 0, 0, false)).ToList();
		PkSkinHead messy = Messy(null);
		PkShirtSelector shirts = Shirts(messy.body, true);
		// The posts picture sits at (-1.2, -2.4), one slot left of Messy. It gets the shirt
		// selector that owns Messy's body renderer.
		GameObject posts = Go("PkPostsPlayerShirt", null, -1.2f, -2.4f);
		Rend(posts);
		posts.AddComponent<PkPostsPlayerShirt>().shirt_sel = shirts;

		// Rankings: the tabs *0 show the chosen list, the tabs *1 are the ones to tap.
		PkRankGroup group = Add<PkRankGroup>("PkRankGroup");
		PkButtonGroup tabs = group.btn_group = Add<PkButtonGroup>("rank_tabs", group.transform);
		// The world list is given to both the tab buttons and PkRankUpdater. PkRankWorld calls
		// Init from its own Start, so the world ranking is requested as soon as the scene starts.
		// The local and friend lists wait until something calls their Init.
		PkRankWorld world = rank.rank_world = RankList<PkRankWorld>();
		PkRankLocal local = RankList<PkRankLocal>();
		PkRankFriend friend = group.rank_friend = RankList<PkRankFriend>();
		group.reminder = Text("reminder", group.transform, "login facebook").gameObject;
		PkBtn_world0 w0 = Btn<PkBtn_world0>(group.transform);
		PkBtn_local0 l0 = Btn<PkBtn_local0>(group.transform);
		PkBtn_friend0 f0 = Btn<PkBtn_friend0>(group.transform);
		PkBtn_world1 w1 = Btn<PkBtn_world1>(group.transform);
		PkBtn_local1 l1 = Btn<PkBtn_local1>(group.transform);
		PkBtn_friend1 f1 = Btn<PkBtn_friend1>(group.transform);
		// All six tab buttons share one PkButtonGroup. The three *0 buttons make up its
		// activeGroup and the three *1 buttons its deactiveGroup.
		w0.btnGroup = l0.btnGroup = f0.btnGroup = w1.btnGroup = l1.btnGroup = f1.btnGroup = tabs;
		f0.rank_friend = friend;
		w1.rank_loaded = true;
		// Each tappable tab holds all three lists, so any of them can switch between world, local
		// and friend.
		w1.rank_world = l1.rank_world = f1.rank_world = world;
		w1.rank_local = l1.rank_local = f1.rank_local = local;
		w1.rank_friend = l1.rank_friend = f1.rank_friend = friend;
		tabs.activeGroup = new[] { w0.gameObject, l0.gameObject, f0.gameObject };
		tabs.deactiveGroup = new[] { w1.gameObject, l1.gameObject, f1.gameObject };

		// Shop (input layer 3).
		PkShop shop = Add<PkShop>("PkShop");
		// The shop's buttons are built on layer 3, so a press reaches them only while
		// PkInputManager.layer is 3. The shop is given the input manager.
		shop.input = input;
		Btn<PkBtn_shop_ticket0>(shop.transform, 3).load = loading;
		Btn<PkBtn_shop_ticket1>(shop.transform, 3).load = loading;
		Btn<PkBtn_shop_ticket2>(shop.transform, 3).load = loading;
		Btn<PkBtn_shop_remove_ads>(shop.transform, 3).load = loading;
		Btn<PkBtn_shop_exit>(shop.transform, 3).shop = shop;
		// These two buttons are on layer 0, outside the shop, and hold a reference to it.
		Btn<PkBtn_shop>().shop = shop;
		Btn<PkBtn_ticket>().pop = shop;
		Add<PkIAP>("PkIAP").load = loading;

		// Invites (input layer 5).
		PkPopInvite invite = Add<PkPopInvite>("PkPopInvite");
		invite.input = input;
		invite.friend_box = new List<PkFriendBox>();
		// The friend row prefab is a hidden picture with no texture. Rows take their place from
		// friend_box_pos0 and friend_box_height.
		invite.pref = Pic("friend_box", invite.transform, null, 0, 0, false).transform;
		invite.friend_box_pos0 = Go("friend_box_pos0", invite.transform).transform;
		invite.friend_box_height = 0.5f;
		// Three progress bars at x = -1.2 + 1.2 * i, which gives -1.2, 0 and 1.2, all at y -4.4.
		invite.invite_progress = Enumerable.Range(0, 3).Select(i => Pic("bar" + i, invite.transform, "ui/bar", -1.2f + 1.2f * i, -4.4f).transform).ToArray();
		Btn<PkBtn_invite_exit>(invite.transform, 5).invite = invite;
		Btn<PkBtn_invite>().pop_invite = invite;

		// Free tickets (input layer 4).
		PkPopFreeTicket free = Add<PkPopFreeTicket>("PkPopFreeTicket");
		free.input = input;
		// Only the free-ticket button and the exit button get layer 4. The code and password texts
		// are not buttons.
		PkBtn_get_free_ticket get = Btn<PkBtn_get_free_ticket>(free.transform, 4);
		PkText code = Text("obvanex_code", free.transform), pwd = Text("obvanex_pwd", free.transform);
		code.gameObject.AddComponent<PkTextPromoCode>().text = code;
		pwd.gameObject.AddComponent<PkTextPromoPass>().text = pwd;
		get.obvanex_code = code.gameObject;
		get.obvanex_pwd = pwd.gameObject;
		// Two check marks at (-2.4, -3.6) and (-1.2, -3.6), built active.
		get.check_like = Pic("check_like", free.transform, "ui/check", -2.4f, -3.6f);
		get.check_combo = Pic("check_combo", free.transform, "ui/check", -1.2f, -3.6f);
		Btn<PkBtn_free_exit>(free.transform, 4).popup = free;
		PkBtn_Btn_free_ticket ft = Btn<PkBtn_Btn_free_ticket>();
		// The free-ticket button holds the shop and invite pop-ups in pop_down and the free-ticket
		// pop-up in pop_free.
		ft.pop_down = new PkPopup[] { shop, invite };
		ft.pop_free = free;

		PkBtn_facebook fb = Btn<PkBtn_facebook>();
		fb.load = loading;
		// This is a second camera that draws into its own 512x512 texture, not the screen.
		fb.cap_cam = Cam("capture", false);
		Btn<PkBtn_login>().loading = loading;
		Btn<PkBtn_logout>();
		Btn<PkBtn_play_home>().loading = loading;
		Btn<PkBtn_Edit_home>();
		Btn<PkBtn_banner>();
		Add<PkBindIc>("PkBindIc");
	}

	// The rank_pool prefab: rank, name and score texts and the team's flag.
	static GameObject RankBox () {
		// The texts use the Text overload with explicit positions, so the row takes no grid slots.
		// They run along y 0 at x -2.8, -2.2 and 0.6, with the flag at 2.6.
		PkRankBox b = Add<PkRankBox>("PkRankBox");
		b.txt_rank = Text("rank", b.transform, -2.8f, 0);
		b.txt_name = Text("name", b.transform, -2.2f, 0);
		b.txt_score = Text("score", b.transform, 0.6f, 0);
		b.flag = Flag(b.transform, 2.6f, 0);
		// Left inactive because it is the prefab of rank_pool.
		b.gameObject.SetActive(false);
		return b.gameObject;
	}

	static T RankList<T> () where T : PkRankList {
		// Each list is named after its class and placed at (0, 0.8). It shares rankBox as its row
		// prefab and the scene's loader, with rows 0.4 apart.
		T l = Add<T>(typeof(T).Name, null, 0, 0.8f);
		l.rank_box = rankBox;
		l.loader = loading;
		l.height = 0.4f;
		l.row_data = new List<object>();
		l.rank_list = new List<GameObject>();
		return l;
	}

	static void Play () {
		Common();
		// An inactive particle object that serves only as the prefab of the "Obj" pool.
		GameObject poof = Go("CFXM_MagicPoof");
		poof.AddComponent<ParticleSystem>();
		poof.SetActive(false);
		Pool("Obj", poof);
		PkPlay play = Add<PkPlay>("<scene> Play");
		// The kicker at (0, -3) gets a three-material renderer. The shirt selector takes it as its
		// body and shows no flag.
		GameObject kicker = Go("Kicker", null, 0, -3);
		PkShirtSelector shirts = Shirts(Rend(kicker, 3), false);

		// The keeper sits at (0, 1). Its two-material renderer is shared by PkGoal.shirt,
		// PkSkinHeadKeeper.body and PkPostsKeeperShirt.shirt, so all three work on the same
		// materials.
		PkGoal keeper = play.keeper = Add<PkGoal>("Keeper", null, 0, 1);
		keeper.anim = keeper.gameObject.AddComponent<Animation>();
		keeper.tran = keeper.transform;
		keeper.shirt_selector = shirts;
		keeper.shirt = Rend(keeper.gameObject, 2);
		PkSkinHeadKeeper kh = keeper.gameObject.AddComponent<PkSkinHeadKeeper>();
		// The keeper's heads and skins follow the order of heads, like Messy's.
		kh.head = heads.Select(h => Pic("keeper_" + h, keeper.transform, "heads/" + h, 0, 0.5f, false).transform).ToArray();
		kh.body = keeper.shirt;
		kh.skin = heads.Select(h => Resources.Load<Texture2D>("skins/" + h)).ToArray();
		kh.play = play;
		PkPostsKeeperShirt ks = keeper.gameObject.AddComponent<PkPostsKeeperShirt>();
		ks.shirt_sel = shirts;
		ks.skin = kh;
		ks.shirt = keeper.shirt;

		PkStand stand = play.stand = Add<PkStand>("PkStand", null, 0, 3);
		// Two groups of four empty objects under the stand, which sits at (0, 3).
		stand.groupA = Enumerable.Range(0, 4).Select(i => Go("fanA" + i, stand.transform)).ToList();
		stand.groupB = Enumerable.Range(0, 4).Select(i => Go("fanB" + i, stand.transform)).ToList();
		GameObject fader = Go("Fader");
		Rend(fader);
		play.fader = fader.AddComponent<Fader>();
		Text("PkTxtScore").gameObject.AddComponent<PkTxtScore>();
		Add<PkIAP>("PkIAP").load = loading;

		PkPauseMenu pause = Add<PkPauseMenu>("PkPauseMenu");
		// The darker picture is hidden at the root, not under the pause menu.
		pause.darker = Pic("darker", null, "ui/darker", 0, 0, false);
		PkBtn_continue cont = Btn<PkBtn_continue>(pause.transform);
		cont.play = play;
		cont.pauseMenu = pause;
		pause.btn_continue = cont.gameObject;
		pause.btn_quit = Btn<PkBtn_quit>(pause.transform).gameObject;
		pause.btn_retry = Btn<PkBtn_retry>(pause.transform).gameObject;
		// The pause and play buttons both hold the PkPlay and the pause menu.
		PkBtn_pause bp = Btn<PkBtn_pause>();
		bp.play = play;
		bp.pauseMenu = pause;
		PkBtn_play bpl = Btn<PkBtn_play>();
		bpl.play = play;
		bpl.pauseMenu = pause;

		// PkPlay.Shoot calls PopUp on this pop-up after a miss, and UseTicketToResume calls
		// PopDown on it.
		PkPopCon con = play.popCon = Add<PkPopCon>("PkPopCon");
		con.play = play;
		PkBtn_btn_BuyTick buy = Btn<PkBtn_btn_BuyTick>(con.transform);
		buy.load = loading;
		con.btn_buy = buy.gameObject;
		PkBtn_btn_Use1Tick use = Btn<PkBtn_btn_Use1Tick>(con.transform);
		use.play = play;
		con.btn_use = use.gameObject;
		PkBtn_exit_button exit = Btn<PkBtn_exit_button>(con.transform);
		exit.play = play;
		con.btn_exit = exit.gameObject;
		con.txtRemain = Text("txtRemain", con.transform).gameObject;

		PkPopResult res = play.popResult = Add<PkPopResult>("PkPopResult");
		res.new_record = Pic("new_record", res.transform, "ui/new_record", 0, 0.4f);
		res.highscore = Pic("highscore", res.transform, "ui/highscore", 0, -0.4f);
		// txt_highscore is a child of the highscore picture, so it is inactive in the hierarchy
		// whenever that picture is.
		res.txt = new[] { Text("txt_score", res.transform), Text("txt_highscore", res.highscore.transform), Text("txt_goals", res.transform) };
		Btn<PkGoHome>(res.transform);
		Btn<PkBtnPlay>(res.transform);
	}

	static void Custom () {
		Common();
		// The capture camera draws into a 512x512 texture. The profile screen and the save button
		// both get it.
		Camera cap = Cam("capture", false);
		PkCustom custom = Add<PkCustom>("PkCustom");
		PkSceneGuide guide = Add<PkSceneGuide>("guide");
		PkSceneProfilePic profile = Add<PkSceneProfilePic>("profile");
		PkSceneAvatar avatar = Add<PkSceneAvatar>("avatar");
		// PkCustom.Start calls Init on these three screens, then shows the guide while
		// PkData.tutorial is 0 and the avatar otherwise.
		custom.guide = guide;
		custom.profile = profile;
		custom.avatar = avatar;

		// Guide: where the picture comes from.
		PkButton[] pics = { Btn<PkBtn_iosAvatar>(guide.transform), Btn<PkBtnCaptureFromCamera>(guide.transform),
			Btn<PkLoadPicFromAlbum>(guide.transform), Btn<PkBtn_BtnBackToAvatar>(guide.transform) };
		// Each of the four guide button classes must declare public fields named custom and
		// profile.
		foreach (PkButton b in pics) {
			Set(b, "custom", custom);
			Set(b, "profile", profile);
		}
		// The positions in pics decide the roles: 0 is the iOS button, 1 takes a photo, 2 loads
		// one and 3 is the back button.
		guide.iosButton = pics[0].gameObject;
		guide.androidTakePic = pics[1].gameObject;
		guide.androidLoad = pics[2].gameObject;
		GameObject back = guide.backBtn = pics[3].gameObject;

		// Profile: the photo, its stickers and frame.
		Transform pt = profile.transform;
		profile.custom = custom;
		profile.captureCam = cap;
		profile.testPlane = Pic("testPlane", pt, null);
		// The photo plane moves to z 1, one unit further from the camera at z -10 than the
		// stickers and frame at z 0.
		profile.testPlane.transform.localPosition = Vector3.forward;
		GameObject frame = Pic("frame", pt, null, 0, 0, false);
		// The bin is visible at (0, -1.2) with an Animation. Every sticker item below gets it.
		GameObject bin = Pic("bin", pt, "ui/bin", 0, -1.2f);
		bin.AddComponent<Animation>();
		PkDecor decor = Btn<PkDecor>(pt);
		// PkDecor.isOpened starts at 0, so the first Activate sets it to 1 and shows this panel.
		GameObject panel = decor.panel = Go("sticker_panel", pt);
		PkTabContainer tc = panel.AddComponent<PkTabContainer>();
		// Distinct names PkTabButton0 and PkTabButton1 let Tap reach each tab.
		tc.tabButtons = Enumerable.Range(0, 2).Select(i => Btn<PkTabButton>(panel.transform, 0, "PkTabButton" + i)).ToArray();
		tc.selector = Pic("selector", panel.transform, "ui/selector");
		PkStickerListPanel[] lists = Enumerable.Range(0, 2).Select(i => Add<PkStickerListPanel>("stickers" + i, panel.transform)).ToArray();
		tc.tabPanels = lists;
		// n runs across both lists because ToArray evaluates each Select inside the loop in order.
		// List 0 gets PkStickerItem0 and PkStickerItem1 with the textures stickers/0 and
		// stickers/1, and list 1 gets 2 and 3.
		int n = 0;
		foreach (PkStickerListPanel l in lists)
			l.stickers = Enumerable.Range(0, 2).Select(i => {
				// The name reads n before the n++ on the next line, so each item's name and
				// texture share one number.
				PkStickerItem s = Btn<PkStickerItem>(l.transform, 0, "PkStickerItem" + n);
				Rend(s.gameObject, 1, "stickers/" + n++);
				s.bin = bin;
				return s;
			}).ToArray();
		PkStickerControlCenter cc = Add<PkStickerControlCenter>("PkStickerControlCenter", pt);
		cc.decor = decor;
		cc.lists = lists;
		cc.stickerContainer = Go("stickers", pt);
		cc.rotateScaleButton = Btn<PkStickerRotateScaleButton>(pt);
		// This scale of 0.4 replaces the 0.7 that Btn set.
		cc.rotateScaleButton.transform.localScale = Vector3.one * 0.4f;
		// The second sticker list is marked as the frame list. Its extra button sets frame_name
		// "gold" on the hidden frame picture.
		lists[1].isFrame = true;
		PkBtn_SetFrame sf = Btn<PkBtn_SetFrame>(lists[1].transform);
		sf.decor = decor;
		sf.frame = frame;
		sf.frame_name = "gold";
		Rend(cc.rotateScaleButton.gameObject, 1, "ui/rotate");
		// The panel is hidden only after all its children are built, which matches isOpened
		// starting at 0.
		panel.SetActive(false);
		PkBtn_rotate90 rot = Btn<PkBtn_rotate90>(pt);
		rot.pic = profile.testPlane;
		rot.decor = decor;
		PkBtn_BtnClear clear = Btn<PkBtn_BtnClear>(pt);
		clear.tabs = cc;
		clear.decor = decor;
		clear.frame = frame;
		PkBtnSaveAndNext save = Btn<PkBtnSaveAndNext>(pt);
		save.custom = custom;
		// This is the same capture camera as the profile's, the kind of camera
		// PkCustom.TakeSnapShot reads into a PNG.
		save.captureCam = cap;
		Btn<PkBtnBackToGuide>(pt).custom = custom;

		// Avatar: name, number, nation shirt and head.
		Transform at = avatar.transform;
		// PkSceneAvatar.MoveIn puts the saved profile picture on this object when
		// PkData.profilepicPath is not empty.
		avatar.pic = Pic("pic", at, null, -1.2f, -2.4f);
		PkSkinHead messy = Messy(at);
		PkShirtSelector shirts = Shirts(messy.body, true, at);
		PkBtn_BtnEditName en = Btn<PkBtn_BtnEditName>(at);
		en.avatar = avatar;
		en.txt = Text("name", at);
		// The shirt name and number are children of Messy, at (-0.4, 0.2) and (-0.2, -0.2). Only
		// the name texts get PkTextName.
		en.txtName = Text("shirt_name", messy.transform, -0.4f, 0.2f);
		en.txt.gameObject.AddComponent<PkTextName>();
		en.txtName.gameObject.AddComponent<PkTextName>();
		PkBtn_BtnEditNum enu = Btn<PkBtn_BtnEditNum>(at);
		enu.avatar = avatar;
		enu.txt = Text("num", at);
		enu.txtNum = Text("shirt_num", messy.transform, -0.2f, -0.2f);
		// The two arrow buttons share the selector and Messy's body renderer.
		PkBtn_BtnArrowLeft al = Btn<PkBtn_BtnArrowLeft>(at);
		al.shirt = shirts;
		al.messShirt = messy.body;
		PkBtn_BtnArrowRight ar = Btn<PkBtn_BtnArrowRight>(at);
		ar.shirt = shirts;
		ar.messShirt = messy.body;
		PkButtonGroup hg = Add<PkButtonGroup>("head_group", at);
		// Both arrays follow the order of heads. The *0 buttons form the group's activeGroup and
		// the *1 buttons its deactiveGroup.
		PkButton[] on = { Btn<PkBtn_messi0>(at), Btn<PkBtn_roony0>(at), Btn<PkBtn_ronald0>(at), Btn<PkBtn_balo0>(at) };
		PkButton[] off = { Btn<PkBtn_messi1>(at), Btn<PkBtn_roony1>(at), Btn<PkBtn_ronald1>(at), Btn<PkBtn_balo1>(at) };
		// Each of the eight head button classes must declare a public field named group.
		foreach (PkButton b in on.Concat(off))
			Set(b, "group", hg);
		hg.activeGroup = on.Select(b => b.gameObject).ToArray();
		hg.deactiveGroup = off.Select(b => b.gameObject).ToArray();
		Add<PkCharButtonGroup>("PkCharButtonGroup", at).group = hg;
		PkBtn_BtnEditPic ep = Btn<PkBtn_BtnEditPic>(at);
		ep.custom = custom;
		// btn_back_to_avatar is the guide's fourth button, pics[3].
		ep.btn_back_to_avatar = back;
		Btn<PkBtn_BtnHome>(at);
		Btn<PkBtn_BtnPlay>(at);
		Btn<PkBtn_next>(at);
	}
}
