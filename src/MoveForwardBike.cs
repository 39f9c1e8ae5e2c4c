/*
 * Drives the rider forward each frame through a CharacterController and runs the whole run: speed
 * changes from UI input, collision outcomes, the death or second-chance sequence and the coin
 * payout. UI buttons only flip flags (speedIncrement, isBreakApplied, Nitro, wheeling), and Update
 * turns those flags into speed changes and Move calls. The static maxWalkSpeed, isdeath and
 * ScoreCounter are shared with other scripts; SoundController reads the speed to set engine pitch.
 * Animation steps are chained with Invoke at fixed delays, and each step checks isdeath so that a
 * crash stops the chain.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MoveForwardBike : MonoBehaviour {

	/// <summary>
	/// Holds the current speed, not a limit; Start doesn't reset it.
	/// </summary>
	public static float maxWalkSpeed = 30.0f;	
	public float Topspeed = 20f;
	public float minWalkSpeed = 20f;
	public float lblMaxSpeed;
	public bool maxSpeed;
	public GameObject tallguy;
	public static float decceleratedValue = 2.0f;
	public float accelratedValue = 1f;
	public float breakValue = 2f;	
	public float NitroValue = 50f;
	public float timeleft = 30.0f; 
	public float waitTime = 30.0f;
	private CharacterController cc;
	
	public bool speedIncrement = false;
	public bool Nitro = false;
	private float TempSpeed;
	public bool isBreakApplied = false;
	public bool wheeling;
	public GameObject inner_cam;
	public float stunt3distance; 
	public Text lblSpeed;
	public Text lblDistance;
	public Text lblTotalScore;
	public Text lblOvertake;
	public Text lblDistanceCoin;
	public Text lblScoreCoin;
	public Text lblOvertakeCoin;
	public Text gameScoreCoin;
	public Text lblTotal;
	public Text lblTimeHighSpeed;
	public Text lblHighSpeedCoin;
	public Text lblTotalDistance;
	
	public static bool isdeath = false;
	public Transform player;
	public GameObject obj;
	private float fillDecrement;
	
    public Image timecicrleimage;
    public Image timecicrleimage1;
	public GameObject HighSpeedTime;
	
	 public static bool breath = false;
	
	public static float  distance ;
	public Transform target;
	
	public bool hit = false;
	private bool breakhit;
	private bool once = false;
	private bool isrunning = false;
	
	public GameObject MyPlayer;
	public GameObject panelLevelComplete;
	public GameObject mainCamera;
	public Text lblTimer;
	/// <summary>
	/// Seconds spent at Topspeed, shown live and paid out in GameEnd at 5 coins per whole second.
	/// </summary>
	public float maxSpeedTime = 0f;
	
	public Text lblMaxSpeedTime;
	
	public GameObject ButtonActiveWheeling;
	public GameObject ButtonActiveNitro;
	
	private float gameScore;
	private int value;
	private int totalcoins;
	
	private bool TimeMaxSpeed = false;
	public static float ScoreCounter = 0;
	
	// audio
	public AudioClip GameOverMenuClip;
	public AudioClip bikeNitroClip;
	public AudioClip bikeSmashedClip; 
	public AudioClip bikeCrashedClip; 
	public GameObject bikeCamera;
	private AudioSource bikeaudioNormal;
	public GameObject panelTallGuy;
	public GameObject pauseSpeedDistance;
	
	public void Awake() {
	}
	
	void Start () {
		
		int totalcash = PlayerPrefs.GetInt("Total_Cash");
		gameScoreCoin.text = totalcash.ToString();
		// Resets the overtake count that decides whether a crash grants a second chance.
		CrossTrafficPlayer.closeOvertake = 0;
		hit = false;			
		once = false;
		isrunning = false;
		isdeath = false;
		// Amount drained from each breath circle per frame: a full circle empties in 112 frames (1
		// / 0.009 ≈ 111.1).
		fillDecrement = 0.009f;   
		isBreakApplied = false;
		speedIncrement = false;
		Nitro = false;
		breakhit = false;
		
		cc = GetComponent<CharacterController>();	
		tallguy.animation.Play("slow_run");
		inner_cam = GameObject.FindWithTag("Inner_cam");
		player = GameObject.FindWithTag("playerFatGuy").transform;
	}
	
	void Update () {
		
		// Each circle drains until it reaches zero, then refills to 1 and ends the breath phase.
		if (breath) {
			
			if (timecicrleimage.GetComponent<Image>().fillAmount != 0) {
				timecicrleimage.GetComponent<Image>().fillAmount -= fillDecrement;
			}
			
			if (timecicrleimage.GetComponent<Image>().fillAmount == 0) {
				breath = false;
				timecicrleimage.GetComponent<Image>().fillAmount = 1;
			}
			
			if (timecicrleimage1.GetComponent<Image>().fillAmount != 0) {
				timecicrleimage1.GetComponent<Image>().fillAmount -= fillDecrement;
			}
			
			if (timecicrleimage1.GetComponent<Image>().fillAmount == 0) {
				breath = false;
				timecicrleimage1.GetComponent<Image>().fillAmount = 1;
			}
			
		}
		
		
		if (breakhit) {
			lblMaxSpeed = MoveForwardBike.maxWalkSpeed;
		}
		else {
			lblMaxSpeed = MoveForwardBike.maxWalkSpeed;
		}
		
		lblSpeed.text = lblMaxSpeed.ToString ("f1");
		
		if (!isdeath) {
			calculateDistance ();			
			if (!hit) {
				
					// TimeMaxSpeed was set on an earlier frame when acceleration reached Topspeed,
					// so each frame spent at top speed adds one frame's time to maxSpeedTime.
					if (TimeMaxSpeed) {
						MaxSpeedTimeCalculation ();
						TimeMaxSpeed = false;
					}
				
					// Each active mode below calls Move on its own, so with nitro on while
					// accelerating, the bike moves twice in one frame.
					if (isBreakApplied) {
						maxWalkSpeed -= breakValue * Time.deltaTime;
						if (maxWalkSpeed < minWalkSpeed) {
							cc.Move (new Vector3 (0, 0, maxWalkSpeed * Time.deltaTime));
						}
					}
					// Nitro adds NitroValue per second, capped at Topspeed. Nitro stays on for
					// about 0.6 s of the nitro chain, so with 50 it could add about 30 before the
					// cap.
					if (Nitro) {
						maxWalkSpeed += NitroValue * Time.deltaTime;
						
						if (maxWalkSpeed < Topspeed) {
							cc.Move (new Vector3 (0, 0, maxWalkSpeed * Time.deltaTime));
						}else{
							MoveForwardBike.maxWalkSpeed = Topspeed;
							cc.Move (new Vector3 (0, 0, maxWalkSpeed * Time.deltaTime));
						}
					}
				
					if (wheeling) {
						cc.Move (new Vector3 (0, 0, maxWalkSpeed * Time.deltaTime));
					}
					
					// Accelerating adds accelratedValue per second. For example, at 1 per second,
					// speed goes from 19.5 to Topspeed 20 in 0.5 s; it is then pinned there and
					// time at top speed starts counting.
					if (speedIncrement) {
						maxWalkSpeed += accelratedValue * Time.deltaTime ;	
						if (maxWalkSpeed < Topspeed) {
							cc.Move (new Vector3 (0, 0, maxWalkSpeed * Time.deltaTime));
						}else{
							MoveForwardBike.maxWalkSpeed = Topspeed;
							TimeMaxSpeed = true;
							cc.Move (new Vector3 (0, 0, maxWalkSpeed * Time.deltaTime));
						}
						
					} else {
						
						// Without acceleration, speed decays by decceleratedValue per second but
						// never drops below minWalkSpeed.
						maxWalkSpeed -= decceleratedValue * Time.deltaTime;
						if (maxWalkSpeed < minWalkSpeed) {
							MoveForwardBike.maxWalkSpeed = minWalkSpeed;
							cc.Move (new Vector3 (0, 0, maxWalkSpeed * Time.deltaTime));
						}
						else{
							cc.Move (new Vector3 (0, 0, maxWalkSpeed * Time.deltaTime));
						}
					}
				} 
			else {					
					// A stumble, set by a traffic trigger or a second chance, drops speed and its
					// floor to 10 and plays the stagger. It returns to slow_run after 0.3 s, and
					// the lowered floor stays.
					tallguy.animation.Play ("unstable");
					minWalkSpeed = 10;
					maxWalkSpeed = 10;
					breakhit = true;
					hit = false;
					Invoke ("Normal", 0.3f);
				}
		} 
		
		else if (isdeath) {
				// once makes the death sequence start only once per crash.
				if (!once) {
					
					once = true;
					StartCoroutine ("DeathAnimation");
					
					
					// Six or more close overtakes buy a second chance: the count is spent (set to
					// zero), tilt steering stops and AnOtherChance runs 3 s later. Otherwise,
					// sound pauses at 1 s and the results panel opens at 2 s.
					if(CrossTrafficPlayer.closeOvertake >= 6)
					{
					CrossTrafficPlayer.closeOvertake -= CrossTrafficPlayer.closeOvertake;
					player.GetComponent<TiltScript>().enabled = false;
					Invoke("AnOtherChance", 3f);
					}
					else
					{
						Invoke("soundclosed", 1f);
						Invoke ("GameEnd", 2f);
					}
					
				}
			} else {
					once = false;
			}
	}
	
	void soundclosed()
	{
		AudioListener.pause = true;
		player.GetComponent<TiltScript>().enabled = false;
	}
	
	void AnOtherChance()
	{
		
		// hit and isBreakApplied only take effect after AnotherChanceStartRun clears isdeath 15 s
		// later, so the run resumes with a stumble at speed 10 and the brake on.
		tallguy.animation.Play("back_to_bike");
		Invoke("AnotherChanceStartRun", 15f);
		
		isBreakApplied = true;
		hit = true;
		
	}
	
	void AnotherChanceStartRun()
	{
		
		tallguy.animation.Play("slow_run");
		player.GetComponent<TiltScript>().enabled = true;
		isdeath = false;
		once = false;
		
		// Restores the music that OnTriggerEnter muted on the crash.
		bikeaudioNormal = GameObject.Find("SceneMusicController").GetComponent<AudioSource>();
		bikeaudioNormal.volume = 1;
		
		
	}
	public void NitroSound()
	{
    }
	
	void notIsDeath() {
		isdeath = false;
		value = 1;
	}
	
	/// <summary>
	/// Shows the results panel, pauses the game and pays out coins. For example, score 1234 → 123,
	/// 3 overtakes → 60, 2.5 km → 25, and 7.8 s at top speed → (int)7.8 × 5 = 35, for a total of
	/// 243, which is added to the saved Total_Cash.
	/// </summary>
	void GameEnd() {
		
		panelLevelComplete.SetActive (true);
		/********************   Admob Code **********************/
		
        GameObject.FindGameObjectWithTag("inter").GetComponent<AdmobVNTIS_Interstitial>().showInterstitialImmediately();
		
		HighSpeedTime.SetActive(false);
		GameController.paused = true;
		panelTallGuy.SetActive(false);
		pauseSpeedDistance.SetActive(false);
		
		/*********************** Score Calculation ***************************/
		
		lblTotalScore.text = ((int)ScoreCounter).ToString();                            // for displaying score
		lblScoreCoin.text = ((int)ScoreCounter/10).ToString(); 							// for displaying Score in cons
		
		lblOvertake.text = CrossTrafficPlayer.closeOvertake.ToString (); 				// for displaying Overtakes
		lblOvertakeCoin.text = (CrossTrafficPlayer.closeOvertake * 20).ToString (); 	// for displaying Overtakes in cons
		
		lblTimeHighSpeed.text = maxSpeedTime.ToString("f1") + "s"; 						// for displaying Time With Highest Speed
		lblHighSpeedCoin.text = ((int)maxSpeedTime * 5).ToString(); 					// for displaying Time With Highest Speed in cons
		
		lblTotalDistance.text = ((int)(distance * 10)).ToString("f1");                  // for displaying distance in cons
		lblDistanceCoin.text = distance.ToString ("f1") + "KM";                         // for displaying distance in km
		
		
		totalcoins = ((int)ScoreCounter/10) +  (CrossTrafficPlayer.closeOvertake * 20) + ((int)(distance * 10)) + (int)maxSpeedTime * 5;
		lblTotal.text = totalcoins.ToString();
		
		int totalcash = PlayerPrefs.GetInt("Total_Cash");
		totalcoins = totalcoins + totalcash;
		PlayerPrefs.SetInt("Total_Cash", totalcoins);
		gameScoreCoin.text = totalcoins.ToString();
	}
	
	
	void TimeCounter() {
		
		// Counts down by frame time; the label turns red below 10 s and reads "Time's Up" below 1
		// s.
		timeleft -= Time.deltaTime;
		lblTimer.text = "Games Ends in " + timeleft.ToString ("f1") + "s";
		if (timeleft < 10) {
			lblTimer.color = Color.red;
		}
		
		if (timeleft < 1) {
			lblTimer.text = "Time's Up";
		}
		
	}
	
	void MaxSpeedTimeCalculation() {
		
		HighSpeedTime.SetActive(true); // active for dislay on high speed;
		lblMaxSpeedTime.enabled = true;
		maxSpeedTime += Time.deltaTime;
		lblMaxSpeedTime.text = maxSpeedTime.ToString("f1") + "s";
		
	}
	
	IEnumerator DeathAnimation() {
		tallguy.animation.Play("death");
		// isrunning is set only after the death clip has played through.
		yield return new WaitForSeconds(tallguy.animation["death"].clip.length);
		isrunning = true; //after death animation completed
		
	}
	
	public void DecreaseSpeed() {
		speedIncrement = false;
	}
	
	public void UnstableAnimation() {
		tallguy.animation.Play("unstable");
	}
	public void calculateDistance() {
		// Straight-line distance to target in units divided by 1000; for example, 2500 units shows
		// "2.5KM".
		distance = Vector3.Distance (transform.position, target.position)/1000; // calculated distance in Km
		
		if(distance > 0) {
			lblDistance.text = distance.ToString("f1") + "KM";   // for displaying distance in Km
		}
		
		/*********** Score + distance ******************/
		if(!(GameController.paused))
		{
			// Adds half the current distance each frame, so the gain depends on frame rate: at 2
			// km, 60 frames add 60 points.
			ScoreCounter += (distance / 2);  // distance + score
		}
		
	}
	
	public void ExitNitro() {
		Nitro = false;
		if (!isdeath) {
			tallguy.animation.CrossFade ("boost_exit",0.1f);
			Invoke ("Normal",0.3f);
		}
	}
	
	public void Normal() {
		if (!isdeath) {
			tallguy.animation.Play ("slow_run");
		}
	}
	
	/// <summary>
	/// Starts the nitro chain: boost_enter, then boost after 0.3 s, then ExitNitro after another
	/// 0.3 s clears Nitro and plays boost_exit, then Normal after 0.3 s more.
	/// </summary>
	public void BoostOrNitro() {
		Nitro = true;
		NitroEnterAnimation ();
	}
	
	public void Wheeling() {
		// The breath drain starts only if a circle is full, so a wheelie during a drain doesn't
		// restart it.
		if (timecicrleimage.GetComponent<Image>().fillAmount == 1 || timecicrleimage1.GetComponent<Image>().fillAmount == 1) {
			breath = true;
		}
		
		// wheeling adds an extra forward Move in Update until wheelingAnimation clears it 0.3 s
		// later.
		wheeling = true;
		Invoke ("wheelingAnimation", 0.3f);
	}
	
	public void wheelingAnimation() {
		wheeling = false;
		if (!isdeath) {
			tallguy.animation.Play ("stunt_3");
			Invoke ("Normal", 3f);
		}
	}
	
	
	public void IncreaseSpeed() {
		isBreakApplied = false;
		// Each press toggles acceleration and releases the brake.
		speedIncrement = !speedIncrement;
		
	}
	
	public void ApplyBreak() {
		isBreakApplied = true;
		speedIncrement = false;
	}
	
	public void RemoveBreak() {
		isBreakApplied = false;
	}
	
	
	void NitroEnterContinueAnimation() {
		if (!isdeath) {
			tallguy.animation.CrossFade ("boost", 0.1f);
			Invoke ("ExitNitro", 0.3f);
		}
	}
	
	void NitroEnterAnimation() {
		if (!isdeath) {
			tallguy.animation.CrossFade ("boost_enter", 0.1f);
			Invoke ("NitroEnterContinueAnimation", 0.3f);
		}
	}
	
	void OnTriggerEnter(Collider obj) {
		
		
		if (obj.transform.tag == "Traffic") {
			
			// Touching traffic while braking or below speed 40 is a stumble, which Update handles.
			// Any other contact is a crash that mutes the music and sets isdeath.
			if (isBreakApplied || MoveForwardBike.maxWalkSpeed < 40) {
				hit = true;
				AudioSource.PlayClipAtPoint(bikeSmashedClip, bikeCamera.transform.position, PlayerPrefs.GetInt("Sound"));
			}
			else {
				AudioSource.PlayClipAtPoint(bikeCrashedClip, bikeCamera.transform.position, PlayerPrefs.GetInt("Sound"));
				
				bikeaudioNormal = GameObject.Find("SceneMusicController").GetComponent<AudioSource>();
				bikeaudioNormal.volume = 0;
				
				isdeath = true;
				
			}
		}
				
		if (obj.transform.tag == "PowerCube") {
			Destroy(obj.gameObject);
		}
	}
	
	void OnCollisionEnter(Collision col) {
		
		// Picking up nitro shows the nitro button and destroys the pickup.
		if (col.transform.tag == "Nitro") {
			ButtonActiveNitro.SetActive(true);
			Destroy (col.gameObject);	
		}
	}
	
	void OnGUI() {
		
	}
	
}
