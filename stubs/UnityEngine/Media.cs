/*
 * Stand-in for Unity's animation, cameras, rendering, immediate GUI and audio, written from what
 * the scripts call. There is no screen and no sound device: these keep the state that the scripts
 * set and read, and PlayClipAtPoint logs what it would play.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationClip : Object {
		public float length = 1;
	}

	public class AnimationState {
		public int layer;
		public WrapMode wrapMode;
		public float speed = 1;
		public AnimationClip clip;
	}

	/// <summary>
	/// Plays one clip at a time on the scaled clock, with no blending; a clip that the host did not
	/// add is a blank placeholder 1 s long.
	/// </summary>
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		double startedAt;

		public AnimationState this[string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { clip = new AnimationClip { name = name } };
				return s;
			}
		}

		public void AddClip(AnimationClip clip, string newName) { this[newName].clip = clip; }

		public void Play(string animation) {
			playing = this[animation];
			startedAt = Host.clock;
		}

		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public bool IsPlaying(string name) {
			return playing != null && playing == this[name]
				&& (playing.wrapMode == WrapMode.Loop || (Host.clock - startedAt) * Mathf.Abs(playing.speed) < playing.clip.length);
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name) {
			bool v;
			return bools.TryGetValue(name, out v) && v;
		}
	}

	public class Camera : Behaviour {
		/// <summary>
		/// The enabled camera tagged MainCamera on an active object.
		/// </summary>
		public static Camera main {
			get { return Host.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		public static Camera current { get; internal set; }

		public static void SetupCurrent(Camera cur) { current = cur; }
	}

	public class Texture : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class Canvas : Behaviour {
	}

	public static class GUI {
		/// <summary>
		/// The texts drawn in this frame's OnGUI.
		/// </summary>
		public static readonly List<string> labels = new List<string>();

		public static void Label(Rect position, string text) { labels.Add(text); }
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public float pitch = 1;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) {
			Debug.Log("PlayClipAtPoint " + (clip == null ? "none" : clip.name) + " volume " + volume);
		}
	}

	public static class AudioListener {
		public static bool pause;
	}
}
