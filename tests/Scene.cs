using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its scene on a fresh stand-in engine; the scripts' static fields are set back
// to where a first scene load finds them.
public abstract class Scene {
	protected Scene() { Fresh(); }

	protected static void Fresh() {
		Host.Reset();
		MoveForwardBike.maxWalkSpeed = 30;
		MoveForwardBike.isdeath = MoveForwardBike.breath = GameController.paused = false;
		MoveForwardBike.ScoreCounter = 0;
		CrossTrafficPlayer.closeOvertake = 0;
		UIManager.toInvokeLeft = UIManager.toInvokeRight = false;
	}

	protected static GameObject Go(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	protected static T Add<T>(string name = "go", string tag = "Untagged") where T : Component {
		return Host.Wire(Go(name, tag).AddComponent<T>());
	}

	protected static BoxCollider Box(GameObject g, float sx = 1, float sy = 1, float sz = 1, bool trigger = false) {
		BoxCollider b = g.AddComponent<BoxCollider>();
		b.size = new Vector3(sx, sy, sz);
		b.isTrigger = trigger;
		return b;
	}

	protected static Texture[] Textures() { return Enumerable.Range(0, 5).Select(i => new Texture { name = "t" + i }).ToArray(); }

	protected static AdmobVNTIS_Interstitial Inter() { return Add<AdmobVNTIS_Interstitial>("inter", "inter"); }

	protected static void Run(float seconds) { Host.Run(seconds); }

	protected static void Near(float expected, float actual, float tolerance = 0.1f) {
		Assert.InRange(actual, expected - tolerance, expected + tolerance);
	}

	/// <summary>
	/// The rider of Level1NewEnv at x -20, speed 30, with its labels, panels, music and target 2 km
	/// ahead, steered by TiltScript.
	/// </summary>
	protected static MoveForwardBike Rider() {
		MoveForwardBike b = Add<MoveForwardBike>("rider", "playerFatGuy");
		b.gameObject.AddComponent<CharacterController>().size = new Vector3(2, 4, 2);
		Host.Wire(b.gameObject.AddComponent<TiltScript>());
		b.tallguy.AddComponent<Animation>();
		b.transform.position = new Vector3(-20, 5, 0);
		b.target.position = new Vector3(-20, 5, 2000);
		b.panelLevelComplete.SetActive(false);
		Add<AudioSource>("SceneMusicController");
		Inter();
		return b;
	}

	protected static bool Playing(MoveForwardBike b, string clip) { return b.tallguy.animation.IsPlaying(clip); }

	/// <summary>
	/// A finger put down, moved by dx and dy, and lifted, a frame each.
	/// </summary>
	protected static void Swipe(float dx, float dy) {
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(400, 200) } };
		Host.Step();
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(400 + dx, 200 + dy) } };
		Host.Step();
		Input.touches = new Touch[0];
		Host.Step();
	}
}
