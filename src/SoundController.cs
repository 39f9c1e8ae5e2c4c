/*
 * Sets engine pitch from the rider's shared speed and applies the saved sound and music flags to
 * the scene's audio sources. Start copies the "Sound" flag to the volume of the musicManagerNormal
 * source and the "Music" flag to the optional store source. UI handlers set soundCheck and
 * isBreaked, and Update uses them to pick one of three pitch rules. Pitch follows speed while
 * accelerating, falls fast while braking and falls slowly otherwise.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	public AudioClip btnClickSoundClip;
	public AudioClip bikeSoundClip;
	public AudioClip bikeNitroClip;
	public GameObject BikeCamera;
	public GameObject musicManagerNormal;
	public GameObject musicManagerSpeed;
	public GameObject bikeNitroSoundObnect;
	private AudioSource bikeaudio;
	private AudioSource bikeaudioNormal;
	private AudioSource bikeNitroSound;
	
	public float audioClipSpeed = 20.0f;
	public float minPitch = 0.2f;
	public float maxPitch = 2.0f;
	public float maxSpeed = 125.0f;
	
	private float pitchModifier;
	private bool soundCheck;
	public bool isBreaked;
	public int Temp;
	
	public GameObject storeMusicManager;
	private AudioSource StoreAudio;
	
	public float pitchThreshold = 0.8f;
	
	void Start ()
	{
		if (bikeNitroSoundObnect != null) {
			bikeNitroSound = bikeNitroSoundObnect.GetComponent<AudioSource> (); 
		}
		
		bikeaudioNormal = musicManagerNormal.GetComponent<AudioSource> (); 
		bikeaudio = musicManagerSpeed.GetComponent<AudioSource> ();
		
		if (PlayerPrefs.HasKey("Sound"))
		{
			print("From Start MUSIC Value is "+ PlayerPrefs.GetInt("Sound").ToString());
			
			
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				bikeaudioNormal.volume = 1;
			}
			else {
				bikeaudioNormal.volume = 0;
			}
		}
		
		if (storeMusicManager != null) {
			StoreAudio = storeMusicManager.GetComponent<AudioSource> (); 
		}
		
		if (PlayerPrefs.HasKey ("Music")) {
			print ("From Start MUSIC Value is " + PlayerPrefs.GetInt ("Music").ToString ());
			
			if (StoreAudio != null) {
				if (PlayerPrefs.GetInt ("Music") == 1) {
					StoreAudio.volume = 1;
				}
				else {
					StoreAudio.volume = 0;
				}
			}
		}
	}

	void Update ()
	{
		if (soundCheck && MoveForwardBike.maxWalkSpeed != maxSpeed) {
			pitchModifier = maxPitch - minPitch;
			// Pitch follows speed with an offset of 50; for example, speed 30 with the defaults
			// gives (80 / 125) × 1.8 = 1.152.
			bikeaudioNormal.pitch = ((MoveForwardBike.maxWalkSpeed + (50)) / maxSpeed) * pitchModifier;
		}
		else if (isBreaked) {
			pitchModifier = maxPitch - minPitch;
			// Braking drops pitch by minPitch / speed / 0.01 × 1.8 per second, which is 1.8 per
			// second at speed 20, and clamps it at minPitch.
			bikeaudioNormal.pitch -= Time.deltaTime * (minPitch / MoveForwardBike.maxWalkSpeed/ 0.01f) * pitchModifier;
			
			if (bikeaudioNormal.pitch < minPitch) {
				bikeaudioNormal.pitch = minPitch;
			}
		}
		else {
			pitchModifier = maxPitch - minPitch;
			if (bikeaudioNormal != null) {
				// The 0.2 divisor makes coasting fall 20 times slower than braking: 0.09 per
				// second at speed 20.
				bikeaudioNormal.pitch -= Time.deltaTime * (minPitch / MoveForwardBike.maxWalkSpeed/ 0.2f) * pitchModifier;
				if (bikeaudioNormal.pitch < minPitch) {
					bikeaudioNormal.pitch = minPitch;
				}
			}
		}
		
	}
	
	public void buttonClickSounds() {
		// As in the menu, the saved Sound flag is the volume, so 0 or a missing key plays
		// silently.
		AudioSource.PlayClipAtPoint (btnClickSoundClip, Camera.main.transform.position, PlayerPrefs.GetInt("Sound"));
	}
	
	public void ScenebuttonClickSounds() {
		// Plays at the bike camera's position rather than at Camera.main.
		AudioSource.PlayClipAtPoint (btnClickSoundClip, BikeCamera.transform.position, PlayerPrefs.GetInt("Sound"));
	}
	
	public void BikeIncreaseSpeedSound() {
		// These flags only change while the rider is alive, so after a crash the pitch keeps
		// following the last rule.
		if (!MoveForwardBike.isdeath) {
			soundCheck = true;
		}
		
		
	}
	
	public void BikeDecreaseSpeedSound() {
		if (!MoveForwardBike.isdeath) {
			soundCheck = false;
		}
	}
	
	
	public void BikeBreakOnSound() {
		if (!MoveForwardBike.isdeath) {
			isBreaked = true;
		}
	}
	
	public void BikeBreakOffSound() {
		if (!MoveForwardBike.isdeath) {
			isBreaked = false;
		}
	}
		
	public void bikeSpeedNormal() {
		if (!MoveForwardBike.isdeath) {
			bikeaudioNormal.enabled = true;
			bikeaudio.enabled = false;
		}
	}
	
	public void NitroSoundBike() {
	}
}
