// Bitmap text in 01Main, and the scene helpers and samples put on objects as a scene would.
using PathologicalGames;

public class HelperTests : Fx {
	[Fact]
	public void Bitmap_text_spells_with_pooled_glyphs_in_colour_and_alignment () {
		Load("01Main");
		Assert.Equal("rankings", Spell("PreText"));
		PkText t = Obj("PreText").GetComponent<PkText>();
		// Counts the white-font glyph clones before respelling. The tuple check after SetString
		// expects the same count for the five characters of "Go 7!", so the glyphs are reused from
		// the pool rather than instantiated again.
		int made = Host.Objects.Count(o => o.name == "fontWhite(Clone)");
		t.SetString("Go 7!");
		// SetString stores the text lowercased, so "Go 7!" reads back as "go 7!".
		Assert.Equal(("go 7!", made), (Spell(t), Host.Objects.Count(o => o.name == "fontWhite(Clone)")));
		// Local x of each glyph, in charObj order. It is read again after every SetString because
		// the glyph objects are repositioned.
		float[] X () => t.charObj.Select(c => R(c.transform.localPosition.x)).ToArray();
		// With the anchor the scene sets, the glyphs run left to right in increasing x, and the
		// first one sits at x 0.
		Assert.Equal(X().OrderBy(x => x), X());
		Assert.Equal(0f, X()[0]);
		t.anchor = PkText.Align.center;
		t.SetString("abc");
		// Centre alignment of three glyphs puts the middle one at 0 and the first at the mirror of
		// the last, for example -d, 0, d.
		Assert.Equal((0f, -X()[2]), (X()[1], X()[0]));
		t.anchor = PkText.Align.right;
		t.color = PkText.PkFontColor.yellow;
		t.SetString("xyz");
		// Right alignment ends the text at x 0, so the largest x is the last glyph's 0 and every
		// other glyph lies to its left.
		Assert.Equal(("xyz", 0f), (Spell(t), X().Max()));
		// The colour is changed before SetString, and every glyph then comes from the yellow font
		// prefab.
		Assert.All(t.charObj, c => Assert.Equal("fontYellow(Clone)", c.name));
	}

	[Fact]
	public void Placing_helpers_set_scale_position_aim_colour_texture_and_view () {
		// The lambda builds the scene's objects, and the Load call below runs it. Each helper's
		// expected effect is asserted right after that load.
		Host.AddScene("place", () => {
			Camera cam = On<Camera>("cam");
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(0, 0, -10);
			// After load, the camera rect width and PkData.aspectRatio are both expected to round
			// to 1.67.
			cam.gameObject.AddComponent<ForceCamRect>();
			Transform target = new GameObject("target").transform;
			target.position = new Vector3(5, 1, 2);
			On<DynamicScale>("dyn").scale = new Vector3(2, 3, 4);
			On<FixedY>("fixed").tran = target;
			On<GUIText_Color>("label").labelColor = new Color(1, 0, 0);
			On<MeshRenderer>("res").gameObject.AddComponent<LoadResource>();
			On<LookingAt>("look").target = target;
			PkAnchor a = On<PkAnchor>("anchor");
			a.anchorPosition = PkAnchor.AnchorPostion.TopRight;
			// Negative offsets from the top-right corner. The anchor's converted position is
			// expected near (456, 760, 1).
			a.offsetX = a.offsetY = -5;
			GameObject off = new GameObject("off");
			off.SetActive(false);
			// relative points at an inactive object, and rel itself is expected to end up
			// inactive.
			On<RelativeActive>("rel").relative = off;
			PkTarget t = On<PkTarget>("goal");
			t.goalWidth = 6;
			t.goalHeight = 2;
			// Six targets laid out from goalWidth 6 and goalHeight 2. t0 is expected at (-3, 0, 0)
			// and t5 at (3, 2, 0). After goalWidth drops to 4 and one frame runs, t2 sits at (2,
			// 0, 0), so the layout is redone once the start has passed.
			t.target = Enumerable.Range(0, 6).Select(i => new GameObject("t" + i)).ToArray();
		});
		Load("place");
		Assert.Equal((1.67f, 1.67f), (R(Get<Camera>().rect.width), R(PkData.aspectRatio)));
		Assert.Equal(new Vector3(2, 3, 4), Obj("dyn").transform.localScale);
		// FixedY keeps the target's x and z (5 and 2) but pins y to 0.01.
		Assert.Equal(new Vector3(5, 0.01f, 2), Obj("fixed").transform.position);
		Assert.Equal(new Color(1, 0, 0), Obj("label").guiText.material.color);
		Assert.Equal("sx/body 1", Obj("res").renderer.material.mainTexture.name);
		// The look object is expected to face the target from the origin, along (5, 1, 2)
		// normalized.
		Assert.True(Near(Obj("look").transform.forward, new Vector3(5, 1, 2).normalized));
		Assert.True(Near(Px(Obj("anchor").transform.position), new Vector3(456, 760, 1)));
		Assert.False(Obj("rel").activeSelf);
		Assert.Equal((new Vector3(-3, 0, 0), new Vector3(3, 2, 0)), (Obj("t0").transform.localPosition, Obj("t5").transform.localPosition));
		Get<PkTarget>().goalWidth = 4;
		Host.Frame();
		Assert.Equal(new Vector3(2, 0, 0), Obj("t2").transform.localPosition);
	}

	[Fact]
	public void Timed_helpers_turn_shake_flip_and_swing () {
		Host.AddScene("time", () => {
			AdsRotor r = On<AdsRotor>("ads");
			r.blade = new[] { new GameObject("b0"), new GameObject("b1") };
			r.angle = new[] { 30, 60, 90 };
			On<Animation>("anim").gameObject.AddComponent<AnimSpeed>();
			On<FPS>("fps");
			On<Heartbeat>("heart");
			PkSprite s = On<PkSprite>("sprite");
			s.delay_ms = 100;
			s.isShown = true;
			s.sprite = Enumerable.Range(0, 4).Select(i => new GameObject("s" + i)).ToList();
			PkStand st = On<PkStand>("stand");
			st.groupA = Enumerable.Range(0, 3).Select(i => new GameObject("a" + i)).ToList();
			st.groupB = Enumerable.Range(0, 3).Select(i => new GameObject("b" + i)).ToList();
			On<Rotor>("rotor").vel = new Vector3(0, 90, 0);
			On<Sin>("sin");
		});
		Load("time", 1);
		AdsRotor ads = Get<AdsRotor>();
		// AdsRotor starts at angle[0] = 30, and both blades take that angle about x.
		Assert.Equal((30f, 30f, 30f), (R(ads.rot), R(ads.blade[0].transform.eulerAngles.x), R(ads.blade[1].transform.eulerAngles.x)));
		Assert.Equal(1.33f, Obj("anim").animation["Take 001"].speed);
		// FPS draws exactly one GUI label holding a frame rate of 59 or 60.
		Assert.InRange(int.Parse(Host.GuiLabels.Single()), 59, 60);
		// Rotor spins at 90 degrees per second about y and reads 90 once the load has run.
		Assert.Equal(90f, R(Obj("rotor").transform.eulerAngles.y));
		// Sin keeps y at 2 and z at 24 while x follows three times sin of ten times the real time.
		Assert.True(Near(new Vector3(Mathf.Sin(Time.realtimeSinceStartup * 10) * 3, 2, 24), Obj("sin").transform.position));
		PkStand st = Get<PkStand>();
		// PkStand keeps every a/b pair in opposite states: exactly one of each pair is active.
		Assert.All(st.groupA.Zip(st.groupB), p => Assert.NotEqual(p.First.activeSelf, p.Second.activeSelf));

		PkSprite s = Get<PkSprite>();
		List<int> seen = new List<int>();
		// Runs 30 frames and records each new sprite frame index as it changes. Every frame must
		// show exactly the current sprite and no other.
		for (int i = 0; i < 30; i++) {
			Host.Frame();
			if (seen.Count == 0 || seen[^1] != s.frame)
				seen.Add(s.frame);
			Assert.Equal(new[] { s.sprite[s.frame] }, s.sprite.Where(g => g.activeSelf));
		}
		Assert.True(seen.Count >= 4);
		// Each change must step forward by one modulo 4, so after index 3 the next one is 0.
		Assert.All(seen.Zip(seen.Skip(1)), p => Assert.Equal((p.First + 1) % 4, p.Second));
		s.Show(false);
		Assert.DoesNotContain(s.sprite, g => g.activeSelf);

		Transform heart = Obj("heart").transform;
		// Heartbeat adds an iTween to its object within the limit given to Until.
		Assert.True(Until(() => heart.GetComponent<iTween>(), 60));
		Host.RunSeconds(0.3f);
		// Once 0.3 s more has passed, that tween has removed itself and the scale is back to one.
		Assert.Equal((false, Vector3.one), ((bool)heart.GetComponent<iTween>(), heart.localScale));
		Host.RunSeconds(3);
		// Each 3 s step moves AdsRotor to the next entry of angle: 30, then 60, then 90. The
		// second blade follows the rotor's angle each time.
		Assert.Equal((60f, 60f), (R(ads.rot), R(ads.blade[1].transform.eulerAngles.x)));
		Host.RunSeconds(3);
		Assert.Equal((90f, 90f), (R(ads.rot), R(ads.blade[1].transform.eulerAngles.x)));
	}

	[Fact]
	public void Screenshot_and_picture_utils_write_and_read_pngs () {
		Host.AddScene("shot", () => {
			ScreenshotScript s = On<ScreenshotScript>("shot");
			s.camera0 = On<Camera>("c0");
			s.camera1 = On<Camera>("c1");
		});
		Load("shot");
		ScreenshotScript shot = Get<ScreenshotScript>();
		// Take returns the path of the written file. The capture leaves camera1 with no target
		// texture afterwards.
		string file = shot.Take();
		Assert.Null(shot.camera1.targetTexture);
		// The screenshot and the name ScreenShotName produces both live directly in the Data
		// folder.
		Assert.Equal((Data, Data), (Path.GetDirectoryName(file), Path.GetDirectoryName(PkUtils.ScreenShotName())));
		Assert.Equal(new[] { 480, 800 }, Png(file));
		Assert.True(Logged("Took screenshot to: " + file));
		PkData.profilepicPath = file;
		// LoadProfilePic reads the file at PkData.profilepicPath and names the texture after that
		// path, keeping the 480 by 800 size.
		Texture2D pic = PkUtils.LoadProfilePic();
		Assert.Equal((480, 800, file), (pic.width, pic.height, pic.name));
	}

	[Fact]
	public void Pool_and_itween_samples_spawn_log_and_label () {
		// Builds a pool named pool on an object of the same name. Its only prefab is an inactive
		// ParticleSystem carrying OnSpawnedExample, and that prefab is returned for a spawner to
		// use.
		ParticleSystem Puff (string pool) {
			SpawnPool p = On<SpawnPool>(pool);
			p.poolName = pool;
			ParticleSystem ps = On<ParticleSystem>("puff", p.gameObject);
			ps.gameObject.AddComponent<OnSpawnedExample>();
			ps.gameObject.SetActive(false);
			p.prefabs = new List<Transform> { ps.transform };
			return ps;
		}
		Host.AddScene("samples", () => {
			On<OnCreatedDelegateExample>("created");
			SpawnPool audio = On<SpawnPool>("Audio");
			audio.poolName = "Audio";
			audio.transform.position = new Vector3(1, 2, 3);
			AudioSource snd = On<AudioSource>("snd", audio.gameObject);
			snd.gameObject.SetActive(false);
			audio.prefabs = new List<Transform> { snd.transform };
			audio.gameObject.AddComponent<ReallySimpleAudioSpawner>().prefab = snd;
			ReallySimpleParticleSpawner r = On<ReallySimpleParticleSpawner>("simple");
			r.poolName = "fx1";
			r.prefab = Puff("fx1");
			ParticleWaitTest w = On<ParticleWaitTest>("wait");
			w.particlesPoolName = "fx2";
			w.particleSystemPrefab = Puff("fx2");
			On<SampleInfo>("info");
		});
		Load("samples", 0.3f);
		// Made lists the clone children of a pool's object, and Live counts the active ones.
		GameObject[] Made (string pool) => Host.Objects.Where(o => o.transform.parent == Obj(pool).transform && o.name.EndsWith("(Clone)")).ToArray();
		int Live (string pool) => Made(pool).Count(o => o.activeSelf);
		Assert.True(Logged("Delegate ran for pool Audio"));
		Assert.True(Logged("OnSpawned running for 'puff(Clone)' in pool 'fx2'"));
		Assert.StartsWith("iTween can spin", Host.GuiLabels[0]);
		Assert.Contains("http://itween.pixelplacement.com", Host.GuiLabels);
		// By 0.3 s each pool has one live instance.
		Assert.Equal((1, 1, 1), (Live("Audio"), Live("fx1"), Live("fx2")));
		Host.RunSeconds(2);
		// Two seconds later Audio has 2, fx1 has 3 and fx2 still has 1, so the three samples spawn
		// at different rates.
		Assert.Equal((2, 3, 1), (Live("Audio"), Live("fx1"), Live("fx2")));
		// Audio spawns get a pitch between 0.7 and 1.4, and they spawn at the pool's position (1,
		// 2, 3).
		Assert.All(Made("Audio"), o => Assert.InRange(o.GetComponent<AudioSource>().pitch, 0.7f, 1.4f));
		Assert.All(Made("Audio"), o => Assert.Equal(new Vector3(1, 2, 3), o.transform.position));
		Host.RunSeconds(1.2f);
		Assert.Equal(2, Live("fx2"));
		Host.RunSeconds(1.9f);
		// By now fx2 has made three instances, but only two are live. One was despawned and is
		// kept inactive under the pool rather than destroyed.
		Assert.Equal((2, 3), (Live("fx2"), Made("fx2").Length));
		Assert.True(Logged("OnDespawned unning for 'puff(Clone)' in pool 'fx2'"));
		Host.RunSeconds(0.2f);
		// After another 0.2 s all three are live again and no fourth was made, so the despawned
		// instance was reused.
		Assert.Equal((3, 3), (Live("fx2"), Made("fx2").Length));
	}
}
