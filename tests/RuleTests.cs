/*
 * Tests that build small scenes with Scene's helpers, drive the engine with Run or Host.Step, and
 * assert on script fields, static state, PlayerPrefs and animation clips. Scene's constructor
 * resets that state before each test. Contact calls Fresh itself, so one test can stage several
 * crashes in a row.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on, grouped by script.
public class RuleTests : Scene {
	/// <summary>
	/// Stages a traffic car hitting the rider at the given speed and braking flag. The car's box is
	/// 4 deep and centred 1.5 ahead on z, so it reaches back to z -0.5 and overlaps the rider at z
	/// 0.
	/// </summary>
	static MoveForwardBike Contact(float speed, bool braking) {
		Fresh();
		MoveForwardBike b = Rider();
		// Speed and braking are written only after the start-up frames have run.
		Run(0.1f);
		MoveForwardBike.maxWalkSpeed = speed;
		b.isBreakApplied = braking;
		Box(Go("car", "Traffic", -20, 5, b.transform.position.z + 1.5f), 1.6f, 2, 4, true);
		Host.Step();
		return b;
	}

	[Fact]
	public void MoveForwardBike_StumblesWhileBrakingOrBelow40_CrashesOtherwise() {
		// At 60 the braking flag is true (60 > 40); at 39.9 it is false. Both cases should
		// stumble, while 40.1 without braking ends in death.
		foreach (float speed in new[] { 60, 39.9f }) {
			MoveForwardBike b = Contact(speed, speed > 40);
			Assert.False(MoveForwardBike.isdeath);
			Host.Step();
			Assert.True(Playing(b, "unstable"));
			Assert.Equal(10, b.minWalkSpeed);
			Run(0.35f);
			Assert.True(Playing(b, "slow_run"));
		}
		Contact(40.1f, false);
		Assert.True(MoveForwardBike.isdeath);
	}

	[Fact]
	public void MoveForwardBike_SixOvertakesBuyASecondChance() {
		MoveForwardBike b = Rider();
		Run(0.1f);
		// Six close overtakes are preloaded before a crash at 50. The crash should spend them
		// (counter back to 0) and play back_to_bike instead of ending the run.
		CrossTrafficPlayer.closeOvertake = 6;
		MoveForwardBike.maxWalkSpeed = 50;
		Box(Go("car", "Traffic", -20, 5, b.transform.position.z + 1.5f), 1.6f, 2, 4, true);
		Run(3.1f);
		Assert.True(Playing(b, "back_to_bike"));
		Assert.Equal(0, CrossTrafficPlayer.closeOvertake);
		Assert.False(b.GetComponent<TiltScript>().enabled);
		Assert.False(b.panelLevelComplete.activeSelf || AudioListener.pause);
		// After 15.4 more seconds the rider is back on slow_run, with tilt steering on again and
		// music at full volume.
		Run(15.4f);
		Assert.False(MoveForwardBike.isdeath);
		Assert.True(Playing(b, "slow_run") && b.GetComponent<TiltScript>().enabled);
		Assert.Equal(1, GameObject.Find("SceneMusicController").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void MoveForwardBike_NitroStopsAtTopspeed() {
		MoveForwardBike b = Rider();
		// Nitro must lift maxWalkSpeed from 30 but stop within 0.1 below Topspeed 40.
		b.Topspeed = 40;
		Run(0.1f);
		b.BoostOrNitro();
		Run(0.5f);
		Assert.InRange(MoveForwardBike.maxWalkSpeed, 39.9f, 40);
	}

	[Fact]
	public void Swipe_UpAndDownNeedUnlockAndCounters() {
		swipe s = Add<swipe>();
		s.swape_distt = 50;
		s.offer_inap = true;
		s.boost_hand.SetActive(false);
		s.boost_motion_pallet.SetActive(false);
		Go("cam", "Cam_follow");
		Run(0.1f);
		// The unlock alone is not enough: the first downward swipe leaves timeScale at 1 until
		// play_help_slow_motion is also set.
		PlayerPrefs.SetInt("slow_motion", 1);
		Swipe(0, -200);
		Assert.Equal(1, Time.timeScale);
		PlayerPrefs.SetInt("play_help_slow_motion", 1);
		Swipe(0, -200);
		// The second swipe halves time and consumes the slow_motion unlock.
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("slow_motion"));
		Run(2.5f);
		// The bar is near half after 2.5 s, and time is back to 1 after 5.1 s in all.
		Near(0.5f, s.slow_motion_bar.fillAmount, 0.05f);
		Run(2.6f);
		Assert.Equal(1, Time.timeScale);
		PlayerPrefs.SetInt("play_help_boost_motion", 1);
		// An upward swipe leaves time alone and shows boost_hand, which is hidden again after 3.1
		// s.
		Swipe(0, 200);
		Assert.Equal(1, Time.timeScale);
		Assert.True(s.boost_hand.activeSelf);
		Run(3.1f);
		Assert.False(s.boost_hand.activeSelf);
	}

	[Fact]
	public void GameController_NextLevelOnTheLastLevelStays() {
		Host.levels = new[] { "MenuScene", "Level1NewEnv" };
		Application.loadedLevel = 1;
		GameController g = Add<GameController>();
		Run(0.1f);
		g.NextLevelCompleted();
		// Level 1 is the last of two. Resetting loadedLevel to 0 after NextLevelCompleted shows
		// whether a load followed; the "go" object surviving confirms none did.
		Application.loadedLevel = 0;
		Host.Step();
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("go"));
	}

	[Fact]
	public void MenuStoreSound_VolumeFromWhatIsSaved() {
		MenuStoreSoundController s = Add<MenuStoreSoundController>();
		AudioSource music = s.musicController.AddComponent<AudioSource>();
		// With no saved Sound key, the 0.5 volume is untouched. With Sound 0, volume drops to 0
		// and only the off object shows.
		music.volume = 0.5f;
		Run(0.1f);
		Assert.Equal(0.5f, music.volume);
		Assert.True(s.soundOnGO.activeSelf && s.soundOffGO.activeSelf);
		Fresh();
		s = Add<MenuStoreSoundController>();
		music = s.musicController.AddComponent<AudioSource>();
		PlayerPrefs.SetInt("Sound", 0);
		Run(0.1f);
		Assert.Equal(0, music.volume);
		Assert.True(s.soundOffGO.activeSelf && !s.soundOnGO.activeSelf);
	}

	[Fact]
	public void Store_BuysBikesTwoAndThreeAtTheirPrices() {
		// Bike 2 costs 80 (10080 to 10000) and bike 3 costs 140 (10000 to 9860). Each purchase key
		// stores the bike's number.
		PlayerPrefs.SetInt("Total_Cash", 10080);
		StoreOnlyBikeAttribute s = Add<StoreOnlyBikeAttribute>();
		s.i = 2;
		Host.Step();
		s.BuyBike();
		Assert.Equal(10000, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(2, PlayerPrefs.GetInt("Already_Purchased_Bike2"));
		Assert.False(s.btnBuyBlack.activeSelf || s.ImgLockBlack.activeSelf);
		s.i = 3;
		s.BuyBike();
		Assert.Equal(9860, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(3, PlayerPrefs.GetInt("Already_Purchased_Bike3"));
		Assert.True(s.btnPlayBlue.activeSelf);
	}

	[Fact]
	public void SwitchPlayer_BikeZeroShowsTheFatPlayer() {
		Host.levels = new[] { "Level1NewEnv" };
		// Play with the default i, bike zero, should make SwitchPlayer show the fat player and its
		// panel.
		Add<StoreOnlyBikeAttribute>().Play();
		Host.Step();
		SwitchPlayer sw = Add<SwitchPlayer>();
		Host.Step();
		Assert.True(sw.playerFat.activeSelf && sw.panelFat.activeSelf);
		Assert.False(sw.PlayerTall.activeSelf || sw.panelTall.activeSelf);
	}

	[Fact]
	public void AITrafficMove_HornTakesTheClearSide() {
		Go("rider", "playerFatGuy");
		AITrafficMove car = Add<AITrafficMove>("car", "Traffic");
		car.speed = 0;
		// The wall at x -4 blocks the left. The horn should therefore signal right, start moving
		// after 1.1 s and settle near x 4.5.
		Box(Go("wall", "Untagged", -4, 0.8f, 0), 1, 1, 20);
		Run(0.1f);
		car.Horn_Listner();
		Assert.True(car.IndecatorRight.activeSelf);
		Assert.False(car.IndicatorLeft.activeSelf);
		Run(1.1f);
		Assert.True(car.MoveRight);
		Run(1);
		Assert.False(car.MoveRight || car.IndecatorRight.activeSelf);
		Near(4.5f, car.transform.position.x, 0.2f);
	}

	[Fact]
	public void Traffic_DestroyedFarFromTheRiderOrNearTheCalculator() {
		// The rider sits 600 back, so the far car goes. The DestroyTraffic at x 40 is near the
		// calculator at 50 and goes too, while the one at the origin stays. The road count drops
		// from 5 to 3.
		Go("rider", "playerFatGuy", 0, 0, -600);
		Go("DistanceCalculator", "Untagged", 50, 0, 0);
		Add<AITrafficMove>("far", "Traffic").speed = 0;
		Add<DestroyTraffic>("near").transform.position = new Vector3(40, 0, 0);
		Add<DestroyTraffic>("away");
		LaneWiseSpawnTraffic.NoOfVehiclesOnRoad = 5;
		// A long frame: three fixed steps run before the destroyed cars go.
		Host.Step(0.05f);
		Assert.Null(GameObject.Find("far") ?? GameObject.Find("near"));
		Assert.NotNull(GameObject.Find("away"));
		Assert.Equal(3, LaneWiseSpawnTraffic.NoOfVehiclesOnRoad);
	}

	[Fact]
	public void PowerUp1_EndsAfterTenSecondsOnTheOtherCarScripts() {
		TrafficCrossPlayer t = Add<TrafficCrossPlayer>("t");
		AITrafficMoveSelf a = Add<AITrafficMoveSelf>("a");
		a.transform.position = new Vector3(100, 0, 0);
		t.PowerUp1_Effects = Off();
		a.PowerUp1_Effects = Off();
		foreach (Component c in new Component[] { t, a }) {
			Box(c.gameObject);
			// A PowerUp1 trigger is placed at each car's x so each one picks it up.
			Box(Go("pick", "PowerUp1", c.transform.position.x), trigger: true);
		}
		Run(9.9f);
		Assert.True(t.PowerUp1_Effects.Concat(a.PowerUp1_Effects).All(e => e.activeSelf));
		Run(0.2f);
		Assert.DoesNotContain(t.PowerUp1_Effects.Concat(a.PowerUp1_Effects), e => e.activeSelf);
	}

	/// <summary>
	/// Three effects start inactive so their switching on and off can be seen.
	/// </summary>
	static GameObject[] Off() {
		return Enumerable.Range(0, 3).Select(i => { GameObject g = Go("effect"); g.SetActive(false); return g; }).ToArray();
	}
}
