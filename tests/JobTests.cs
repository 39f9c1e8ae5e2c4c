/*
 * Exercises the game scripts one behaviour at a time: each test builds a small scene of
 * GameObjects, drives input, PlayerPrefs and time, and asserts on the state the scripts leave
 * behind. Tests derive from Scene and use its helpers to add components, create tagged objects,
 * place boxes and run time forward. Contacts depend on overlapping boxes, and enter messages go
 * out only when a pair first begins to touch. Menu and Store build the shared menu and store
 * setups. Several tests set statics such as MoveForwardBike.maxWalkSpeed or ScoreCounter directly
 * to reach a state quickly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of shared/JOBS.md, named after it.
public class JobTests : Scene {
	/// <summary>
	/// Builds a menu whose two buttons carry Button components, so the enabled checks have
	/// something to read. The exit panel and pause menu start hidden, so a test sees them open only
	/// because of a press.
	/// </summary>
	static MenuScript Menu() {
		MenuScript m = Add<MenuScript>();
		m.btnPlay.AddComponent<Button>();
		m.btnSetting.AddComponent<Button>();
		m.exitPanel.SetActive(false);
		m.pauseMenu.SetActive(false);
		return m;
	}

	/// <summary>
	/// Writes Total_Cash before the store component is added, so the store reads that amount when
	/// it starts. Five panels are supplied, one per bike, so the index can run from 0 to 4.
	/// </summary>
	static StoreOnlyBikeAttribute Store(int cash) {
		PlayerPrefs.SetInt("Total_Cash", cash);
		StoreOnlyBikeAttribute s = Add<StoreOnlyBikeAttribute>();
		s.bike = Textures();
		s.bikeHandleTextures = Textures();
		s.panels = Enumerable.Range(0, 5).Select(i => new GameObject("panel" + i)).ToArray();
		s.bike_obj.AddComponent<Renderer>();
		s.bikeHandle_obj.AddComponent<Renderer>();
		return s;
	}

	/// <summary>
	/// Reads the main texture of the object's renderer material, so tests can check which texture
	/// was assigned by reference.
	/// </summary>
	static Texture Texture(GameObject g) { return g.GetComponent<Renderer>().material.mainTexture; }

	[Fact]
	public void J1_Splash() {
		Host.levels = new[] { "splash", "MenuScene" };
		string loaded = null;
		Host.loader = n => loaded = n;
		Add<splash>();
		// 4.9 seconds is just short of the expected splash delay, and 0.2 more passes it, which
		// places the switch between 4.9 and 5.1 seconds.
		Run(4.9f);
		Assert.Null(loaded);
		Run(0.2f);
		Assert.Equal("MenuScene", loaded);
	}

	[Fact]
	public void J2_MenuExitDialog() {
		MenuScript m = Menu();
		AdmobVNTIS_Interstitial ad = Inter();
		// Runs briefly first so the scripts have started before the key press.
		Run(0.1f);
		Input.PressKey(KeyCode.Escape);
		Host.Step();
		// Escape is expected to open the exit panel and disable both menu buttons until the dialog
		// is answered.
		Assert.True(m.exitPanel.activeSelf);
		Assert.False(m.btnPlay.GetComponent<Button>().enabled || m.btnSetting.GetComponent<Button>().enabled);
		m.NoPress();
		Assert.False(m.exitPanel.activeSelf);
		Assert.True(m.btnPlay.GetComponent<Button>().enabled && m.btnSetting.GetComponent<Button>().enabled);
		// NoPress closes the panel and re-enables the buttons, and exactly one interstitial has
		// been shown by this point.
		Assert.Equal(1, ad.shown);
	}

	[Fact]
	public void J3_MenuButtons() {
		Host.levels = new[] { "splash", "MenuScene", "Level1NewEnv" };
		MenuScript m = Menu();
		AdmobVNTIS_Interstitial ad = Inter();
		// Sets "open" to true before the scene runs; the assert after it expects the menu to reset
		// the bar to closed at start.
		m.anim.SetBool("open", true);
		Run(0.1f);
		Assert.False(m.anim.GetBool("open"));
		m.ExitPress();
		Assert.True(m.quitMenu.enabled);
		Assert.False(m.startMenu.enabled || m.startText.enabled || m.exitText.enabled);
		m.pausePress();
		Assert.True(m.pauseMenu.activeSelf);
		// The count of 2 means both the exit press and the pause press each showed the
		// interstitial once.
		Assert.Equal(2, ad.shown);
		// AnimatorSettingBar toggles "open", so two calls in a row bring it back to false.
		m.AnimatorSettingBar();
		Assert.True(m.anim.GetBool("open"));
		m.AnimatorSettingBar();
		Assert.False(m.anim.GetBool("open"));
		m.StartLevel("Level1NewEnv");
		// A step passes before the level name is read, since the load takes effect on that step.
		Host.Step();
		Assert.Equal("Level1NewEnv", Application.loadedLevelName);
		m.ExitGame();
		Assert.True(Host.quit);
	}

	[Fact]
	public void J4_SoundAndMusicSwitches() {
		MenuStoreSoundController s = Add<MenuStoreSoundController>();
		AudioSource music = s.musicController.AddComponent<AudioSource>();
		Add<Camera>("cam", "MainCamera");
		// Sound on and music off are stored before the scene runs, so the controller reads them at
		// start.
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("Music", 0);
		Run(0.1f);
		Assert.Equal(0, music.volume);
		Assert.True(s.soundOnGO.activeSelf && s.musicOffGO.activeSelf);
		Assert.False(s.soundOffGO.activeSelf || s.musicOnGO.activeSelf);
		// MusicOffClicked turns music back on, raising the volume to 1 and storing Music as 1.
		s.MusicOffClicked();
		Assert.Equal(1, music.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.True(s.musicOnGO.activeSelf && !s.musicOffGO.activeSelf);
		s.SoundOnClicked();
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.True(s.soundOffGO.activeSelf && !s.soundOnGO.activeSelf);
		// Sound was switched off just before, so the click sound is expected at volume 0.
		s.buttonClickSounds();
		Assert.Equal("PlayClipAtPoint btnClickSoundClip volume 0", Host.log.Last());
	}

	[Fact]
	public void J5_StoreBrowse() {
		StoreOnlyBikeAttribute s = Store(100);
		Run(0.1f);
		// The cash label shows the 100 that Store wrote to Total_Cash.
		Assert.Equal("100", s.cashText.text);
		s.Next();
		Host.Step();
		Assert.Same(s.bike[1], Texture(s.bike_obj));
		Assert.Same(s.bikeHandleTextures[1], Texture(s.bikeHandle_obj));
		Assert.True(s.panels[1].activeSelf && !s.panels[0].activeSelf);
		// Four more Next calls would reach index 5 from 1, but the index is expected to stop at 4,
		// the last of the five panels.
		s.Next(); s.Next(); s.Next(); s.Next();
		Assert.Equal(4, s.i);
		s.Back();
		Host.Step();
		Assert.True(s.panels[3].activeSelf && !s.panels[4].activeSelf);
	}

	[Fact]
	public void J6_StoreBuy() {
		StoreOnlyBikeAttribute s = Store(3000);
		Run(0.1f);
		s.Next();
		s.BuyBike();
		// Cash falls from 3000 to 2940, so buying bike 1 costs 60, and the purchase is recorded
		// under Already_Purchased_Bike1.
		Assert.Equal(2940, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("Already_Purchased_Bike1"));
		Assert.True(s.btnPlayYellow.activeSelf);
		Assert.False(s.btnBuyYellow.activeSelf || s.ImgLockYellow.activeSelf);
		s.Next();
		// The test expects this purchase of bike 2 to be refused with 2940 in hand: cash is
		// unchanged, no purchase key exists, and the buy button stays visible.
		s.BuyBike();
		Assert.Equal(2940, s.totalCash3);
		Assert.False(PlayerPrefs.HasKey("Already_Purchased_Bike2"));
		Assert.True(s.btnBuyBlack.activeSelf);
		// A new store built from the saved cash must show bike 1 as already bought, which shows
		// the purchase outlives the first store object.
		StoreOnlyBikeAttribute again = Store(PlayerPrefs.GetInt("Total_Cash"));
		Host.Step();
		Assert.False(again.btnBuyYellow.activeSelf || again.ImgLockYellow.activeSelf);
		Assert.Equal(2940, again.totalCash3);
	}

	[Fact]
	public void J7_PlayTheChosenBike() {
		Host.levels = new[] { "Store", "Level1NewEnv" };
		StoreOnlyBikeAttribute s = Store(0);
		Run(0.1f);
		s.Next();
		s.Play();
		Host.Step();
		Assert.Equal("Level1NewEnv", Application.loadedLevelName);
		// Play stores the chosen bike as Play_With_Bike1, and the level scripts below read that
		// choice.
		Assert.Equal(1, PlayerPrefs.GetInt("Play_With_Bike1"));
		MoveForwardBike rider = Rider();
		bike_attributes a = Go("bike").AddComponent<bike_attributes>();
		a.transform.parent = rider.transform;
		a.bike = Textures();
		a.biker = Textures();
		Host.Wire(a).bike_obj.AddComponent<Renderer>();
		a.biker_obj.AddComponent<Renderer>();
		SwitchPlayer sw = Add<SwitchPlayer>();
		BikeAttributesStore st = Add<BikeAttributesStore>();
		st.bike = Textures();
		st.biker = Textures();
		st.bike_obj.AddComponent<Renderer>();
		st.biker_obj.AddComponent<Renderer>();
		Host.Step();
		// With bike 1 chosen, the rider's Topspeed is expected to be 100, and both attribute
		// scripts show texture index 1.
		Assert.Equal(100, rider.Topspeed);
		Assert.Same(a.bike[1], Texture(a.bike_obj));
		Assert.Same(a.biker[1], Texture(a.biker_obj));
		Assert.True(sw.PlayerTall.activeSelf && sw.panelTall.activeSelf);
		Assert.False(sw.playerFat.activeSelf || sw.panelFat.activeSelf);
		// Bike 1's store stats are expected to be max speed 85, acceleration 9 and turn angle 75.
		Assert.Equal(new[] { 85, 9, 75 }, new[] { st.max_speed, st.acceleration, st.turn_angle });
		Assert.Same(st.bike[1], Texture(st.bike_obj));
		Assert.Same(st.biker[1], Texture(st.biker_obj));
	}

	[Fact]
	public void J8_StoreTurntables() {
		RotateStoreDack dack = Add<RotateStoreDack>();
		RotateBikeShadowStore shadow = Add<RotateBikeShadowStore>();
		// At 30 degrees per second, one second turns the deck 30 degrees about z and the shadow 30
		// degrees about y.
		dack.speed = shadow.speed = 30;
		Run(1);
		Near(30, dack.StoreDack.transform.localEulerAngles.z);
		Near(30, shadow.StoreDack.transform.localEulerAngles.y);
	}

	[Fact]
	public void J9_Speed() {
		MoveForwardBike b = Rider();
		b.Topspeed = 40;
		b.accelratedValue = 10;
		b.HighSpeedTime.SetActive(false);
		// The brake flag is set after a short run, and IncreaseSpeed is expected to clear it.
		Run(0.05f);
		b.isBreakApplied = true;
		b.IncreaseSpeed();
		Assert.False(b.isBreakApplied);
		Run(0.5f);
		// The speed starts at 30, and 0.5 s at an acceleration of 10 gives 30 + 10 * 0.5 = 35. The
		// speed label is expected to match.
		Near(35, MoveForwardBike.maxWalkSpeed, 0.3f);
		Near(MoveForwardBike.maxWalkSpeed, float.Parse(b.lblSpeed.text), 0.3f);
		Run(1);
		// After 1.5 s the speed is capped at Topspeed 40; it reached 40 at 1.0 s, so about 0.5 s
		// is counted as top-speed time.
		Assert.Equal(40, MoveForwardBike.maxWalkSpeed);
		Near(0.5f, b.maxSpeedTime);
		Assert.True(b.HighSpeedTime.activeSelf);
		b.IncreaseSpeed();
		Run(1);
		// A second IncreaseSpeed lets the speed fall, by about 2 per second, from 40 to 38.
		Near(38, MoveForwardBike.maxWalkSpeed);
		b.ApplyBreak();
		Assert.False(b.speedIncrement);
		Run(1);
		// With the brake applied, the speed falls by about 4 per second, from 38 to 34.
		Near(34, MoveForwardBike.maxWalkSpeed);
		b.RemoveBreak();
		Assert.False(b.isBreakApplied);
		MoveForwardBike.maxWalkSpeed = 20;
		b.minWalkSpeed = 20;
		float z = b.transform.position.z;
		Run(1);
		// With the speed held at 20, the bike moves forward 20 units along z in one second.
		Near(20, b.transform.position.z - z);
		Assert.Equal(20, MoveForwardBike.maxWalkSpeed);
	}

	[Fact]
	public void J10_Nitro() {
		MoveForwardBike b = Rider();
		b.Topspeed = 100;
		b.ButtonActiveNitro.SetActive(false);
		Run(0.1f);
		b.BoostOrNitro();
		Assert.True(Playing(b, "boost_enter"));
		Run(0.35f);
		Assert.True(Playing(b, "boost"));
		// During the boost, the speed is expected to rise by about 48 per second from 30, giving
		// about 46.8 after 0.35 s.
		Near(30 + 48 * 0.35f, MoveForwardBike.maxWalkSpeed, 0.5f);
		Run(0.3f);
		Assert.False(b.Nitro);
		Assert.True(Playing(b, "boost_exit"));
		Run(0.3f);
		Assert.True(Playing(b, "slow_run"));
		// A Nitro box and a PowerCube trigger are placed one unit ahead of the rider, so they
		// overlap it. Two steps are run before checking that the nitro button is active and both
		// pickups are gone.
		Box(Go("nitro", "Nitro", -20, 5, b.transform.position.z + 1));
		Box(Go("cube", "PowerCube", -20, 5, b.transform.position.z + 1), trigger: true);
		Host.Step(); Host.Step();
		Assert.True(b.ButtonActiveNitro.activeSelf);
		Assert.Null(GameObject.Find("nitro"));
		Assert.Null(GameObject.Find("cube"));
	}

	[Fact]
	public void J11_Wheelie() {
		MoveForwardBike b = Rider();
		// A speed of 20 is fixed so the wheelie's forward distance can be predicted.
		MoveForwardBike.maxWalkSpeed = b.minWalkSpeed = 20;
		Run(0.1f);
		float z = b.transform.position.z;
		b.Wheeling();
		Assert.True(MoveForwardBike.breath);
		Run(0.25f);
		// A wheelie covers about 10 units in 0.25 s. The timer image is expected to lose 15 *
		// 0.009 of its fill over that time.
		Near(10, b.transform.position.z - z, 0.4f);
		Near(1 - 15 * 0.009f, b.timecicrleimage.fillAmount, 0.01f);
		Run(0.1f);
		Assert.True(Playing(b, "stunt_3"));
		Assert.False(b.wheeling);
		// The breath flag is expected to clear within 1.6 s after the stunt starts, and the second
		// timer image then refills to 1.
		Run(1.6f);
		Assert.False(MoveForwardBike.breath);
		Assert.Equal(1, b.timecicrleimage1.fillAmount);
		Run(1.4f);
		Assert.True(Playing(b, "slow_run"));
	}

	[Fact]
	public void J12_DistanceAndScore() {
		MoveForwardBike b = Rider();
		UIManager ui = Add<UIManager>();
		b.transform.position = new Vector3(-20, 5, -1000);
		// Forward speed is zeroed so the distance and score checks depend only on the start
		// position and the elapsed time.
		b.minWalkSpeed = MoveForwardBike.maxWalkSpeed = 0;
		Run(1);
		Assert.Equal("3.0KM", b.lblDistance.text);
		// The score is expected to reach 1.5 * 60 = 90 after one second, and UIManager shows it as
		// text.
		Near(1.5f * 60, MoveForwardBike.ScoreCounter);
		Assert.Equal("90", ui.lblScoreText.text);
		GameController.paused = true;
		Run(1);
		// While GameController.paused is set, the score is expected to stay at 90.
		Near(90, MoveForwardBike.ScoreCounter);
	}

	[Fact]
	public void J13_TrafficContact() {
		MoveForwardBike b = Rider();
		MoveForwardBike.maxWalkSpeed = 50;
		AudioSource music = GameObject.Find("SceneMusicController").GetComponent<AudioSource>();
		Run(0.1f);
		// A Traffic trigger box 1.5 units ahead overlaps the rider, so one step delivers the
		// contact that kills it.
		Box(Go("car", "Traffic", -20, 5, b.transform.position.z + 1.5f), 1.6f, 2, 4, true);
		Host.Step();
		Assert.True(MoveForwardBike.isdeath);
		Assert.Equal(0, music.volume);
		Assert.True(Playing(b, "death"));
		Run(0.95f);
		// Audio is expected to pause between 0.95 s and 1.05 s after the death, and the level
		// panel to appear about one second after that.
		Assert.False(AudioListener.pause);
		Run(0.1f);
		Assert.True(AudioListener.pause);
		Assert.False(b.panelLevelComplete.activeSelf);
		Run(1);
		Assert.True(b.panelLevelComplete.activeSelf);
	}

	[Fact]
	public void J14_ResultsAndCoins() {
		MoveForwardBike b = Rider();
		PlayerPrefs.SetInt("Total_Cash", 100);
		MoveForwardBike.maxWalkSpeed = 50;
		Run(0.1f);
		Box(Go("car", "Traffic", -20, 5, b.transform.position.z + 1.5f), 1.6f, 2, 4, true);
		Host.Step();
		// The result inputs are set after the crash and before the results are shown, so the coin
		// figures follow from these values.
		MoveForwardBike.ScoreCounter = 1234;
		CrossTrafficPlayer.closeOvertake = 3;
		MoveForwardBike.distance = 2.5f;
		b.maxSpeedTime = 7.8f;
		Run(2);
		Assert.True(GameController.paused);
		Assert.Equal(1, GameObject.Find("inter").GetComponent<AdmobVNTIS_Interstitial>().shown);
		// Coins expected: 1234 score gives 123, 3 overtakes give 60, 7.8 s at high speed gives 35,
		// and 2.5 km gives 25. The total is 123 + 60 + 35 + 25 = 243, and with the 100 already
		// saved, Total_Cash becomes 343.
		Assert.Equal(new[] { "1234", "123", "3", "60", "7.8s", "35", "25.0", "2.5KM", "243", "343" },
			new[] { b.lblTotalScore, b.lblScoreCoin, b.lblOvertake, b.lblOvertakeCoin, b.lblTimeHighSpeed, b.lblHighSpeedCoin,
				b.lblTotalDistance, b.lblDistanceCoin, b.lblTotal, b.gameScoreCoin }.Select(t => t.text));
		Assert.Equal(343, PlayerPrefs.GetInt("Total_Cash"));
	}

	[Fact]
	public void J15_TiltAndKeys() {
		TiltScript t = Add<TiltScript>("rider", "playerFatGuy");
		t.gameObject.AddComponent<Animation>();
		t.transform.position = new Vector3(-25, 0, 0);
		Input.axes["Horizontal"] = 1;
		Run(1);
		// Full right input moves the rider from -25 to -22.5 in one second, and the bike parent is
		// expected to lean by the negative of zRot.
		Near(-22.5f, t.transform.localPosition.x);
		Assert.True(t.zRot < -20);
		Near(-t.zRot, t.BikeParent.transform.localEulerAngles.z, 0.5f);
		Assert.Contains("ZROT : " + (int)t.zRot, GUI.labels);
		Run(5);
		// Five more seconds of full input would pass -17, so -17 acts as the right-hand limit of
		// local x.
		Assert.Equal(-17, t.transform.localPosition.x);
		Input.axes["Horizontal"] = 0;
		Input.acceleration = new Vector3(0.04f, 0, 0);
		Run(1);
		// A small tilt of 0.04 is expected to leave zRot at about zero.
		Near(0, t.zRot, 0.01f);
		Input.acceleration = new Vector3(-0.5f, 0, 0);
		Run(1);
		// A tilt of -0.5 brings the rider back 2.5 units, from -17 to -19.5, in one second.
		Near(-19.5f, t.transform.localPosition.x);
		t.TiltLeftSide();
		Assert.True(t.transform.localPosition.x < -19.5f);
		t.moveLeft();
		Assert.True(t.animation.IsPlaying("leftMove"));
		t.moveRight();
		Assert.True(t.animation.IsPlaying("rightMove"));
	}

	[Fact]
	public void J16_SwipeLanes() {
		swipe s = Add<swipe>();
		s.swape_distt = 50;
		GameObject cam = Go("cam", "Cam_follow");
		Run(0.1f);
		// A 200-pixel swipe is larger than swape_distt 50, so it counts as a lane change, moving
		// about 14.5 to the right and rolling the body past 300 degrees.
		Swipe(200, 0);
		Run(0.5f);
		Near(14.5f, s.transform.localPosition.x, 0.5f);
		Assert.True(s.rotation_obj.transform.localEulerAngles.z > 300);
		Swipe(-200, 0);
		Run(0.5f);
		Near(0, s.transform.localPosition.x, 0.5f);
		s.move_left_btn();
		Run(0.5f);
		s.move_left_btn();
		Run(0.5f);
		// Two left presses from the centre reach the opposite lane at about -14.5.
		Near(-14.5f, s.transform.localPosition.x, 0.5f);
		Assert.InRange(cam.transform.localPosition.z, 1.5f, 2.5f);
		PlayerPrefs.SetInt("play_help_boost_motion", 1);
		PlayerPrefs.SetInt("boost_motion", 1);
		// With both boost flags set, an upward swipe doubles the time scale and clears
		// boost_motion. The time scale is back to 1 within 2.6 s.
		Swipe(0, 200);
		Assert.Equal(2, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("boost_motion"));
		Run(2.6f);
		Assert.Equal(1, Time.timeScale);
		s.got_boost_pickup();
		Assert.True(s.boost_animated_obj.activeSelf);
		Run(2);
		Assert.False(s.boost_animated_obj.activeSelf);
	}

	[Fact]
	public void J17_TapToPedal() {
		tap_movemnt t = Add<tap_movemnt>();
		Animation a = t.gameObject.AddComponent<Animation>();
		t.transform.position = new Vector3(-40, 5, 0);
		Run(0.1f);
		// A single touch is held for one step only, then cleared, so pedalling must continue after
		// the touch has ended.
		Input.touches = new[] { new Touch() };
		Host.Step();
		Input.touches = new Touch[0];
		Run(0.5f);
		Assert.True(a.IsPlaying("padel"));
		// Height is expected to be fixed at 1.9 while pedalling, with forward movement along z.
		Assert.Equal(1.9f, t.transform.position.y);
		Assert.True(t.transform.position.z > 2);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		t.tiltScript();
		Assert.True(a.IsPlaying("leftMove"));
		Assert.True(t.transform.position.x > -40);
		t.check_play_from_btn();
		Assert.True(a.IsPlaying("padel"));
	}

	[Fact]
	public void J18_GroundPlaneMover() {
		PlayerController p = Add<PlayerController>();
		p.gameObject.AddComponent<Rigidbody>();
		p.transform.position = new Vector3(0, 3, 0);
		p.speed = 10;
		p.boundary = new Boundary { xMin = -6, xMax = 6, zMin = -4, zMax = 4 };
		Input.axes["Horizontal"] = 1;
		Input.axes["Vertical"] = -1;
		Run(0.3f);
		// Velocity equals speed times the input axes, with y kept at 0. In 0.3 s the Rigidbody
		// moves x by 10 * 0.3 = 3.
		Assert.Equal(new Vector3(10, 0, -10), p.rigidbody.velocity);
		Near(3, p.transform.position.x, 0.2f);
		Assert.Equal(0, p.transform.position.y);
		Run(2);
		// After two more seconds the position is held at the boundary corner, x 6 and z -4.
		Near(6, p.transform.position.x, 0.2f);
		Near(-4, p.transform.position.z, 0.2f);
	}

	[Fact]
	public void J19_Spawning() {
		LaneWiseSpawnTraffic s = Add<LaneWiseSpawnTraffic>();
		GameObject car = Host.Prefab(Go("car", "Traffic"));
		Box(car);
		s.trafficprefabsLane1 = s.trafficprefabsLane2 = s.trafficprefabsLane3 = s.trafficprefabsLane4 = new[] { car };
		Go("body").transform.parent = s.transform;
		Renderer r = s.transform.GetComponentsInChildren<Transform>()[1].gameObject.AddComponent<Renderer>();
		Run(3.1f);
		// The first four spawns are expected to land one per lane, at x -18, -22, -14 and -9.
		Assert.Equal(new float[] { -18, -22, -14, -9 }, Object.FindObjectsOfType(typeof(BoxCollider)).Select(c => ((BoxCollider)c).transform.position.x));
		Assert.Equal(4, LaneWiseSpawnTraffic.NoOfVehiclesOnRoad);
		Run(10);
		// The count stays at 8 until TotalTraffic is raised, after which it reaches 12.
		Assert.Equal(8, Object.FindObjectsOfType(typeof(BoxCollider)).Length);
		s.TotalTraffic = 100;
		Run(2);
		Assert.Equal(12, Object.FindObjectsOfType(typeof(BoxCollider)).Length);
		// Hidden is expected to disable the renderer on the spawner's child body.
		s.Hidden(true, 0);
		Assert.False(r.enabled);
		SpawnTraffic old = Add<SpawnTraffic>();
		old.trafficprefabs = new[] { car };
		Run(2.1f);
		Assert.Equal(16, Object.FindObjectsOfType(typeof(BoxCollider)).Length);
	}

	[Fact]
	public void J20_TrafficCars() {
		Go("rider", "playerFatGuy");
		AITrafficMove car = Add<AITrafficMove>("car", "Traffic");
		Run(1);
		// A traffic car is expected to reach z of about 35 after one second.
		Near(35, car.transform.position.z, 0.6f);
		GameObject ahead = Go("ahead", "Traffic", 0, 0.8f, 45);
		Box(ahead);
		// With a car ahead and boxes on both sides, the car has no free lane and is expected to
		// hold its z. After the right-hand box is removed, it moves on.
		Box(Go("right", "Untagged", 3.5f, 0.8f, 35), 1, 1, 30);
		Box(Go("left", "Untagged", -3.5f, 0.8f, 35), 1, 1, 30);
		Host.Step();
		float z = car.transform.position.z;
		Run(0.9f);
		Assert.Equal(z, car.transform.position.z);
		Object.Destroy(GameObject.Find("right"));
		Run(1);
		Assert.True(car.transform.position.z > z + 1);
		MoveTrafficForward mover = Add<MoveTrafficForward>();
		RotateCarWheel wheel = Add<RotateCarWheel>();
		Run(0.5f);
		Near(50, mover.transform.position.z, 2);
		// The wheel is expected to turn backward by 2.5 / 3 radians in 0.5 s, read as 360 minus
		// that angle in degrees.
		Near(360 - 2.5f / 3 * Mathf.Rad2Deg, wheel.wheel.transform.localEulerAngles.x, 0.5f);
	}

	[Fact]
	public void J21_CloseOvertakes() {
		UIManager ui = Add<UIManager>();
		ui.textscore.SetActive(false);
		ui.textscoreLeft.SetActive(false);
		Box(Go("rider", "playerFatGuy", -20, 5, 0), 2, 4, 2);
		// A car two units to the right of the rider (x -18 against -20) counts as one close
		// overtake and shows the left score text.
		Go("car", "Traffic", -18, 5, 0).AddComponent<TrafficCrossPlayer>();
		Run(0.1f);
		Assert.Equal(1, CrossTrafficPlayer.closeOvertake);
		Assert.True(ui.textscoreLeft.activeSelf);
		Run(0.5f);
		// Half a second later the count is unchanged, so the same car is not counted twice, and
		// the popup has closed.
		Assert.Equal(1, CrossTrafficPlayer.closeOvertake);
		Assert.False(ui.textscoreLeft.activeSelf);
		// A car on the other side (x -22) adds a second overtake and shows the other score text.
		Go("car2", "Traffic", -22, 5, 0).AddComponent<TrafficCrossPlayer>();
		Run(0.1f);
		Assert.Equal(2, CrossTrafficPlayer.closeOvertake);
		Assert.True(ui.textscore.activeSelf);
	}

	[Fact]
	public void J22_NearMissPopupsAndPowerUps() {
		CrossTrafficPlayer p = Add<CrossTrafficPlayer>("player");
		Box(p.gameObject);
		p.PowerUp1_Effects = new[] { Go("e0"), Go("e1"), Go("e2") };
		p.ShieldVehicle = Host.Prefab(Go("shield"));
		Run(0.1f);
		MoveForwardBike.ScoreCounter = 42;
		// A traffic box near x 9.75 gives a +10 popup, and the score label shows the current
		// ScoreCounter.
		Box(Go("right", "Traffic", 9.75f, 6, -1), 0.5f, 1, 1);
		Host.Step();
		Assert.Equal("+10", p.Text_Score.text);
		Assert.Equal("Score: 42", p.lblScoreText.text);
		Object.Destroy(GameObject.Find("right"));
		Run(0.45f);
		Assert.False(p.textScore.activeSelf);
		// A closer box at x 7.6 gives +20 instead of +10.
		Box(Go("left", "Traffic", 7.6f, 6, -1), 0.6f, 1, 1);
		Host.Step();
		Assert.Equal("+20", p.Text_Score.text);
		foreach (GameObject e in p.PowerUp1_Effects) e.SetActive(false);
		Box(Go("pick1", "PowerUp1"), trigger: true);
		Box(Go("pick2", "PowerUp2"), trigger: true);
		Host.Step(); Host.Step();
		Assert.True(p.PowerUp1_Effects.All(e => e.activeSelf));
		Assert.Null(GameObject.Find("pick1") ?? GameObject.Find("pick2"));
		// The shield prefab is expected to be placed at z 20. Ten seconds later, every PowerUp1
		// effect has switched off.
		Assert.Equal(20, GameObject.Find("shield(Clone)").transform.position.z);
		Run(10);
		Assert.DoesNotContain(p.PowerUp1_Effects, e => e.activeSelf);
	}

	[Fact]
	public void J23_PauseAndLevels() {
		Host.levels = new[] { "splash", "MenuScene", "Level1NewEnv" };
		// Each level load creates an interstitial object, so scripts that look one up after
		// loading find it.
		Host.loader = n => Inter();
		Application.loadedLevel = 2;
		GameController g = Add<GameController>();
		AdmobVNTIS_Interstitial ad = Inter();
		Run(0.1f);
		// Pausing is expected to stop time, pause audio, show the pause panel and show one
		// interstitial.
		g.pausePress();
		Host.Step();
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause && g.pausePanel.activeSelf && ad.shown == 1);
		g.ResumeLevelPause();
		Host.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause || g.pausePanel.activeSelf);
		g.PauseGame();
		Assert.True(GameController.paused);
		// A second PauseGame call precedes GameOver, and the time scale is expected to end at 0.
		g.PauseGame();
		g.GameOver();
		Host.Step();
		Assert.Equal(0, Time.timeScale);
		g.SaveScene();
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentSceneSaved"));
		// Sets the level index to 0 before each press, so the loads relative to the current level
		// start from "splash". The three LoadLevel calls are expected to reload index 0, while
		// LoadScene loads saved index 2.
		void Loads(System.Action press, string level) {
			Application.loadedLevel = 0;
			press();
			Host.Step();
			Assert.Equal(level, Application.loadedLevelName);
		}
		Loads(g.GoToMenu, "MenuScene");
		Loads(g.LoadScene, "Level1NewEnv");
		Loads(g.ReloadLevel, "Level1NewEnv");
		Loads(() => g.StartLevel("MenuScene"), "MenuScene");
		Loads(g.MenuLevelCompleted, "MenuScene");
		Loads(g.NextLevelCompleted, "MenuScene");
		Loads(g.LoadLevelPause, "splash");
		Loads(g.LoadLevelFailed, "splash");
		Loads(g.LoadLevelCompleted, "splash");
		g.ExitApplication();
		Assert.True(Host.quit);
	}

	[Fact]
	public void J24_InLevelSound() {
		SoundController s = Add<SoundController>();
		AudioSource normal = s.musicManagerNormal.AddComponent<AudioSource>();
		AudioSource speed = s.musicManagerSpeed.AddComponent<AudioSource>();
		AudioSource store = s.storeMusicManager.AddComponent<AudioSource>();
		Add<Camera>("cam", "MainCamera");
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.SetInt("Music", 1);
		store.volume = 0;
		Run(0.1f);
		// Music on and sound off give the normal music a volume of 0, while the store music rises
		// from 0 to 1.
		Assert.Equal(0, normal.volume);
		Assert.Equal(1, store.volume);
		s.BikeIncreaseSpeedSound();
		Host.Step();
		// One step after speeding up, the pitch is expected to be 1.152. It then falls by about
		// 0.06 per second.
		Near(1.152f, normal.pitch, 0.001f);
		s.BikeDecreaseSpeedSound();
		Run(0.5f);
		Near(1.152f - 0.5f * 0.06f, normal.pitch, 0.005f);
		s.BikeBreakOnSound();
		Run(1);
		// Braking for one second is expected to bring the pitch down to minPitch.
		Assert.Equal(s.minPitch, normal.pitch);
		s.bikeSpeedNormal();
		Assert.True(normal.enabled && !speed.enabled);
		s.buttonClickSounds();
		Assert.Equal("PlayClipAtPoint btnClickSoundClip volume 0", Host.log.Last());
	}

	[Fact]
	public void J25_EndlessRoad() {
		RoadGenerator2 road = Add<RoadGenerator2>();
		road.RoadPieces = new[] { Go("a", "Untagged", 0, 0, 0), Go("b", "Untagged", 0, 0, -49.95f) };
		Run(1);
		// Pieces move back 5 units per second. Piece b, at -49.95 - 5 = -54.95, is expected to
		// move 100 units forward to 45.05.
		Near(-5, road.RoadPieces[0].transform.position.z);
		Near(45.05f, road.RoadPieces[1].transform.position.z);
		InfinityWorld w = Add<InfinityWorld>();
		Box(w.gameObject);
		w.terrian1.position = new Vector3(0, 0, 10);
		w.terrian2.position = new Vector3(0, 0, 140);
		Box(Go("instacollider"));
		Host.Step();
		// Contact with instacollider moves terrian1 ahead to 270.3, and contact with objcollide
		// moves terrian2 ahead to 400.6.
		Near(270.3f, w.terrian1.position.z);
		Box(Go("objcollide", "Untagged", 0, 0, 0.1f));
		Host.Step();
		Near(400.6f, w.terrian2.position.z);
		GameObject track = Go("track", "Untagged", 0, 0, 100);
		Go("rider", "playerFatGuy", 0, 0, 85).AddComponent<CharacterController>();
		Go("shift", "Untagged", 0, 0, 100).AddComponent<trach_shifting>().transform.parent = track.transform;
		GameObject piece = Go("piece", "Untagged", 0, 0, 85);
		GameObject hit = Go("col", "Untagged", 0, 0, 85);
		hit.transform.parent = piece.transform;
		Box(hit.AddComponent<colission>().gameObject, trigger: true);
		Box(Go("player", "Player", 0, 0, 85));
		Host.Step(); Host.Step();
		// The rider's overlap moves the track and the colliding piece far ahead, to about 2770 and
		// 5193.
		Near(2770, track.transform.position.z);
		Near(5193, piece.transform.position.z);
	}

	[Fact]
	public void J26_PickupSpawners() {
		SpawnCoins coins = Add<SpawnCoins>();
		coins.spawnObjects = Host.Prefab(Go("coin"));
		coins.spawnPoints = new[] { Go("p", "Untagged", 0, 0, 7).transform };
		coins.player = Go("rider", "playerFatGuy", 0, 0, 600).transform;
		Run(0.5f);
		// No coin is spawned while the player is 600 units away; once the player is at the origin,
		// exactly one coin spawns at the point's z of 7.
		Assert.Null(GameObject.Find("coin(Clone)"));
		coins.player.position = Vector3.zero;
		Run(0.5f);
		Assert.Equal(7, GameObject.Find("coin(Clone)").transform.position.z);
		Assert.Single(Object.FindObjectsOfType(typeof(Transform)), t => t.name == "coin(Clone)");
		SpawanObjectsRandomly r = Add<SpawanObjectsRandomly>();
		r.spawnTime = 1;
		r.spawnObjects = new[] { Host.Prefab(Go("thing")) };
		r.spawnPoints = coins.spawnPoints;
		Run(3.05f);
		// With a spawn time of 1, running 3.05 s is expected to spawn three objects.
		Assert.Equal(3, Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == "thing(Clone)"));
	}

	[Fact]
	public void J27_Cameras() {
		switchCameras s = Add<switchCameras>();
		Camera third = Add<Camera>("third");
		Run(0.1f);
		Assert.True(s.Camera1.enabled && !s.Camera2.enabled);
		s.SwitchCameras();
		Assert.True(!s.Camera1.enabled && s.Camera2.enabled);
		Camera[] cams = { s.Camera1, s.Camera2, third };
		for (int i = 0; i < 4; i++) {
			s.SwitchBetweenCameras();
			// SwitchBetweenCameras cycles through the three cameras starting from Camera1, and the
			// fourth call wraps back to it (i % 3 == 0).
			Assert.Equal(new[] { i % 3 == 0, i % 3 == 1, i % 3 == 2 }, cams.Select(c => c.enabled));
		}
		s.ChangeCamera();
		Assert.True(!s.Camera1.gameObject.activeSelf && s.Camera2.gameObject.activeSelf);
	}

	[Fact]
	public void J28_AdButtons() {
		AdmobVNTIS banner = Add<AdmobVNTIS>("AdmobVNTISObject");
		AdmobVNTIS_Interstitial inter = Add<AdmobVNTIS_Interstitial>("AdmobVNTISInterstitialObject");
		GUIText text = Add<clickToShowBanner>("show").gameObject.AddComponent<GUIText>();
		Add<clickToHideBanner>("hide");
		Add<clickToShowMargin>("margin");
		Add<clickToShowMarginAndThenAlign>("align");
		Add<clickToShowRules>("rules");
		Add<clicktoloadinterstitial>("inter");
		Run(0.1f);
		// Sends OnMouseDown directly to the named object, standing in for a click.
		void Click(string name) { GameObject.Find(name).SendMessage("OnMouseDown"); }
		Click("show");
		Assert.True(banner.bannerShown);
		Assert.Equal("240 144", text.text);
		Click("hide");
		Assert.False(banner.bannerShown);
		Click("margin");
		// The margin button sets marginX to 0.3. The align button then sets the margins to 0.1 and
		// 0 and the bottom rule, and the rules button replaces that with left and centre-vertical.
		Assert.Equal(0.3f, banner.marginX);
		Click("align");
		Assert.Equal(new[] { 0.1f, 0 }, new[] { banner.marginX, banner.marginY });
		Assert.Equal(new[] { AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM }, banner.rules);
		Click("rules");
		Assert.Equal(new[] { AdmobVNTIS.Rules.ALIGN_PARENT_LEFT, AdmobVNTIS.Rules.CENTER_VERTICAL }, banner.rules);
		Click("inter");
		Assert.Equal(1, inter.shown);
	}

	[Fact]
	public void J29_HealthBar() {
		HealthBar h = Add<HealthBar>();
		Run(1);
		// One second lowers the green bar to 0.7. With the time scale at 0, it stays there.
		Near(0.7f, h._greenBar.fillAmount, 0.001f);
		Time.timeScale = 0;
		Run(1);
		Near(0.7f, h._greenBar.fillAmount, 0.001f);
	}
}
