/*
 * Handles sideways sensing and pickups for the object it sits on. Each frame, two 15-unit rays
 * look right and left from 2 units out at height 0.5 and log the tag they hit. A left hit on a
 * rayCube object also writes a fixed string to Text_Score and shows textScore. Trigger contacts
 * handle pickups: PowerUp1 turns on three effect objects for 10 seconds, and PowerUp2 places a
 * ShieldVehicle ahead. Start resets this class's own static vehicle counters, which are separate
 * from LaneWiseSpawnTraffic's.
 */
using UnityEngine;
using UnityEngine.UI;



public class AITrafficMoveSelf : MonoBehaviour
{

	public GameObject[] PowerUp1_Effects;
	public float speed;
	public GameObject[] trafficprefabs;

	public int TotalTraffic = 30;
	private Vector3 ForwardRayCast;
	private Vector3 LeftRay;
	private Vector3 RightRay;
	public int VehiclesIn;
	public int Spawningtime = 3;
	public static int NoOfVehiclesOnRoad;
	public static int NoOfVehiclesOnRoadenemy;

    public GameObject CarBody;
	public Material AfterBomb;

	public Text Text_Speed;	//will give Speed 
	public GameObject EnemyCar;

	public GameObject[] Bushes_Trees;   //arround the road
	public AudioSource Collision_Sound;
	private float Target_Postition;
	public GameObject Explosion;
	private bool flag = true;
	private Material[] BlackMaterials;
  
  	
	public AudioSource Boom;

	public GameObject ShieldVehicle;	//shield power up

	public Text Text_Score;         // text for coins collected
	public AudioSource Beeper;
	private bool BeeperFlag = false;

	public Text Text_NearMisses;    //text for near missess
	public Text Text_DestanceCoverd;

	public Image Image_Warning;  //warning image

	public GameObject textScore; //is gameobject of text score in game 
	void Start ()
	{
        BeeperFlag = false;
		flag = true;
		// Restores normal time in case the previous scene left timeScale at 0. The next lines keep
		// the screen from dimming or sleeping during play.
		Time.timeScale = 1;
		NoOfVehiclesOnRoadenemy = 0;
		NoOfVehiclesOnRoad = 0;
		speed = 0;
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void GameOver ()
	{


	}

	void Update ()
	{
        Debug.DrawRay (new Vector3 (transform.position.x + 2.0f, 0.5f, transform.position.z), Vector3.right * 15, Color.yellow);

		RaycastHit hit;

		// The ray origin uses a fixed height of 0.5 rather than the object's own y, so it scans at
		// the same level wherever the body sits.
		if (Physics.Raycast (new Vector3 (transform.position.x + 2.0f, 0.5f, transform.position.z), Vector3.right, out hit, 15)) {
			if (hit.collider.gameObject.tag == "Traffic") {
				
				print ("over take Right is Working Score on Right Show : ");

			}
			if (hit.collider.gameObject.tag == "rayCube") {
			
				print ("over take : ");
			}
			if (hit.collider.gameObject.tag == "TrafficU") {
				
				print ("over take : ");
			}
		}

		Debug.DrawRay (new Vector3 (transform.position.x - 2.0f, 0.5f, transform.position.z), Vector3.left * 15, Color.yellow);
		if (Physics.Raycast (new Vector3 (transform.position.x - 2.0f, 0.5f, transform.position.z), Vector3.left, out hit, 15)) {
			if (hit.collider.gameObject.tag == "Traffic") {
				
				print ("over take Left working Score on Left Show Score on Left : ");
				
				
				
			}
			if (hit.collider.gameObject.tag == "rayCube") {
				Text_Score.text = "54555554";
                textScore.SetActive (true);
				print ("over take : ");
			}
			if (hit.collider.gameObject.tag == "TrafficU") {
				
				print ("over take : ");
			}
		}
	}

	void EnableScoreText ()
	{
		textScore.SetActive (true);
	}

	/// <summary>
	/// Undoes the PowerUp1 effect 10 seconds after a pickup. Both this method and OnTriggerEnter
	/// index 0 to 2, so PowerUp1_Effects needs at least three entries.
	/// </summary>
	void SpeedUpValueChange ()
	{
		PowerUp1_Effects [0].SetActive (false);
		PowerUp1_Effects [1].SetActive (false);
		PowerUp1_Effects [2].SetActive (false);
	}



	void OnTriggerEnter (Collider other)
	{
	
		if (other.gameObject.tag == "PowerUp1") {	//power up is near miss cubes
			PowerUp1_Effects [0].SetActive (true);
			PowerUp1_Effects [1].SetActive (true);
			PowerUp1_Effects [2].SetActive (true);
			// A second PowerUp1 within the 10 seconds queues another call. The effects therefore
			// switch off 10 seconds after the first pickup, not the last.
			Invoke ("SpeedUpValueChange", 10f);
			Destroy (other.gameObject);
		}	


		else if (other.gameObject.tag == "PowerUp2") {	 //this one shield power up
            // The shield is spawned at the player, then moved 20 units ahead in z at height 0,
            // whatever the player's own height.
            GameObject shield =  (GameObject)Instantiate (ShieldVehicle, transform.position, Quaternion.identity);
            shield.transform.position = new Vector3 (transform.position.x, 0.0f, transform.position.z + 20);                        
                        
            Destroy (other.gameObject);
		}
		
		if (other.gameObject.tag == "Traffic") {		//if it enter with traffic
            
            print("Trigger enter with traffic");
        }
		
		
		if (other.gameObject.tag == "TrafficU") {
		
			print ("Trigger enter with trafficU");
		} 
		
	

	}




}
