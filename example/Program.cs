/*
 * Stands in for Unity's scene loading and the player's input: makes the objects of the level
 * Level1NewEnv, wires them as the editor would, then rides it at 60 frames a second. Everything
 * that moves, scores, crashes and pays out is computed by the scripts in src/.
 */
using System;
using System.Linq;
using UnityEngine;

static class Program {
	static MoveForwardBike bike;

	static GameObject Make(string name, string tag = "Untagged", Transform parent = null) {
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.parent = parent;
		return g;
	}

	static void LoadLevel1NewEnv() {
		GameObject rider = Make("rider", "playerFatGuy");
		rider.transform.position = new Vector3(-20, 5, 0);
		rider.AddComponent<CharacterController>().size = new Vector3(2, 4, 2);
		bike = rider.AddComponent<MoveForwardBike>();
		bike.tallguy = Make("tallguy", "Untagged", rider.transform);
		bike.tallguy.AddComponent<Animation>();
		bike.target = Make("DistanceTarget").transform;
		bike.target.position = new Vector3(-20, 5, 5000);
		bike.accelratedValue = 6;
		Host.Wire(bike);
		bike.panelLevelComplete.SetActive(false);
		bike.HighSpeedTime.SetActive(false);
		bike.ButtonActiveNitro.SetActive(false);
		TiltScript tilt = rider.AddComponent<TiltScript>();
		tilt.BikeParent = Make("BikeParent", "Untagged", rider.transform);
		Host.Wire(tilt);
		bike_attributes attributes = Make("bike", "Untagged", rider.transform).AddComponent<bike_attributes>();
		attributes.bike = attributes.biker = Enumerable.Range(0, 4).Select(i => new Texture { name = "blank" + i }).ToArray();
		attributes.bike_obj = Make("bike model", "Untagged", attributes.transform);
		attributes.biker_obj = Make("rider model", "Untagged", attributes.transform);
		attributes.bike_obj.AddComponent<Renderer>();
		attributes.biker_obj.AddComponent<Renderer>();
		Make("Main Camera", "MainCamera", rider.transform).AddComponent<Camera>();
		Make("inter", "inter").AddComponent<AdmobVNTIS_Interstitial>();
		Host.Wire(Make("GameController").AddComponent<GameController>()).pausePanel.SetActive(false);
		Host.Wire(Make("UIManager").AddComponent<UIManager>());
		SoundController sound = Make("SoundController").AddComponent<SoundController>();
		sound.musicManagerNormal = Make("SceneMusicController");
		sound.musicManagerNormal.AddComponent<AudioSource>();
		Host.Wire(sound).musicManagerSpeed.AddComponent<AudioSource>();
		LaneWiseSpawnTraffic traffic = Make("LaneWiseSpawnTraffic", "Untagged", rider.transform).AddComponent<LaneWiseSpawnTraffic>();
		traffic.trafficprefabsLane1 = traffic.trafficprefabsLane2 = traffic.trafficprefabsLane3 = traffic.trafficprefabsLane4 = new[] { Car() };
	}

	static GameObject Car() {
		GameObject car = Make("car", "Traffic");
		BoxCollider box = car.AddComponent<BoxCollider>();
		box.size = new Vector3(1.6f, 2, 4);
		box.isTrigger = true;
		AITrafficMove ai = car.AddComponent<AITrafficMove>();
		ai.IndecatorRight = Make("IndecatorRight", "Untagged", car.transform);
		ai.IndicatorLeft = Make("IndicatorLeft", "Untagged", car.transform);
		car.AddComponent<TrafficCrossPlayer>();
		return Host.Prefab(car);
	}

	static void Main() {
		Host.levels = new[] { "splash", "MenuScene", "Store", "Level1NewEnv" };
		Host.loader = name => LoadLevel1NewEnv();
		Application.LoadLevel("Level1NewEnv");
		Host.Step();
		Host.Step();
		for (int second = 0; second < 120 && !bike.panelLevelComplete.activeSelf; second++) {
			Input.axes["Horizontal"] = second == 4 ? -1 : second == 5 || second >= 30 ? 1 : 0;
			if (!MoveForwardBike.isdeath && (!bike.speedIncrement || bike.isBreakApplied)) bike.IncreaseSpeed();
			if (second == 8) bike.BoostOrNitro();
			if (second == 12) bike.Wheeling();
			Host.Run(1);
			Console.WriteLine("{0,3} s  speed {1,5:f1}  distance {2}  score {3,6}  close overtakes {4}",
				second + 1, MoveForwardBike.maxWalkSpeed, bike.lblDistance.text, (int)MoveForwardBike.ScoreCounter, CrossTrafficPlayer.closeOvertake);
		}
		Console.WriteLine("Results: score {0} ({1} coins), overtakes {2} ({3} coins), top speed {4} ({5} coins), distance {6} ({7} coins), total {8} coins",
			bike.lblTotalScore.text, bike.lblScoreCoin.text, bike.lblOvertake.text, bike.lblOvertakeCoin.text, bike.lblTimeHighSpeed.text,
			bike.lblHighSpeedCoin.text, bike.lblDistanceCoin.text, bike.lblTotalDistance.text, bike.lblTotal.text);
		Console.WriteLine("Total_Cash saved: " + PlayerPrefs.GetInt("Total_Cash"));
	}
}
