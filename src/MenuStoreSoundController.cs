/*
 * Keeps the menu and store sound and music switches in step with the values saved in PlayerPrefs.
 * Start reads the saved "Sound" and "Music" flags, shows the matching on/off icons and sets the
 * volume of the AudioSource on musicController. The click handlers write the opposite flag, save
 * it at once and swap the icons. A saved 1 means on and 0 means off, and buttonClickSounds also
 * uses that value as its volume.
 */
using UnityEngine;

public class MenuStoreSoundController : MonoBehaviour {
	public AudioClip btnClickSoundClip;
	private AudioSource musicAudio;
	public GameObject musicOffGO;
	public GameObject musicOnGO;
	public GameObject soundOffGO;
	public GameObject soundOnGO;
	public GameObject musicController;
	
	private bool soundCheck;
	public bool isBreaked;
	public int Temp;
	
	public float pitchThreshold = 0.8f;
	
	void Awake () {
		
	}
	
	void Start () {
		// This has to run before the prefs checks below, because they set this source's volume.
		musicAudio = musicController.GetComponent<AudioSource>();
		if (PlayerPrefs.HasKey("Sound"))
		{
			print("From Start SOUND Value is "+ PlayerPrefs.GetInt("Sound").ToString());
			
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				musicAudio.volume = 1;
				soundOffGO.SetActive (false);
				soundOnGO.SetActive (true);
			}
			else {
				musicAudio.volume = 0;
				soundOffGO.SetActive (true);
				soundOnGO.SetActive (false);
			}
		}
		
		// Both blocks set the same volume, and this one runs last, so when both keys are saved the
		// Music flag decides it. When neither key is saved, the icons and volume stay as set in
		// the scene.
		if (PlayerPrefs.HasKey("Music"))
		{
			print("From Start MUSIC Value is "+ PlayerPrefs.GetInt("Music").ToString());
			if (PlayerPrefs.GetInt("Music") == 1) {
				musicAudio.volume = 1;
				musicOffGO.SetActive (false);
				musicOnGO.SetActive (true);
			}
			else {
				musicAudio.volume = 0;
				musicOffGO.SetActive (true);
				musicOnGO.SetActive (false);
			}
			
		}
		
		
	}
	
	
	void Update () {
	
	}
	
	/// <summary>
	/// The On icon is what shows while sound is on, so clicking it stores 0 (off). Unlike the music
	/// handlers, this leaves the volume as it is.
	/// </summary>
	public void SoundOnClicked() {
		PlayerPrefs.SetInt ("Sound",0);
		PlayerPrefs.Save ();
		soundOffGO.SetActive (true);
		soundOnGO.SetActive (false);
		print ("From SoundOnButton  is " + PlayerPrefs.GetInt ("Sound").ToString ());
	}
	
	public void SoundOffClicked() {
		PlayerPrefs.SetInt ("Sound",1);
		PlayerPrefs.Save ();
		soundOffGO.SetActive (false);
		soundOnGO.SetActive (true);
		print ("From SoundOFFButton  is " + PlayerPrefs.GetInt ("Sound").ToString ());
	}
	
	/// <summary>
	/// Clicking the shown On icon turns music off: it stores 0 and mutes the source at once.
	/// </summary>
	public void MusicOnClicked() {
		PlayerPrefs.SetInt ("Music",0);
		PlayerPrefs.Save ();
		musicAudio.volume = 0;
		musicOffGO.SetActive (true);
		musicOnGO.SetActive (false);
		print ("MusicOnButton  is " + PlayerPrefs.GetInt ("Music").ToString ());
	}
	
	public void MusicOffClicked() {
		PlayerPrefs.SetInt ("Music",1);
		PlayerPrefs.Save ();
		musicAudio.volume = 1;
		musicOffGO.SetActive (false);
		musicOnGO.SetActive (true);
		print (" MusicOFfButton  is " + PlayerPrefs.GetInt ("Music").ToString ());
	}
	
	
	public void buttonClickSounds() {
		// The saved flag doubles as the volume: 1 plays at full, while 0 or a missing key (GetInt
		// returns 0) plays silently.
		AudioSource.PlayClipAtPoint(btnClickSoundClip, Camera.main.transform.position, PlayerPrefs.GetInt("Sound"));
	}
	
	/// <summary>
	/// These flags only change while the rider is alive, so after a crash they keep their last
	/// state.
	/// </summary>
	public void BikeIncreaseSpeedSound() {
		if (!MoveForwardBike.isdeath) {
			soundCheck = true;
		}
		
		print ("ShiftGear");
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
		}
	}
	
	public void NitroSoundBike() {
	}
}
