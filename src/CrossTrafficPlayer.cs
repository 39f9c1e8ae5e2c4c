/*
 * Scores near misses with passing traffic and handles power-up pickups for the player car. Each
 * frame it writes the shared ScoreCounter to a label and casts two short sideways rays beside the
 * car. A Traffic hit on either ray shows a score popup, "+10" on the right ray or "+20" on the
 * left. A flag stops each popup from repeating. EnableScoreText runs by delayed Invoke to hide the
 * popup. Trigger entry with a power-up either turns on effect objects or spawns a shield vehicle
 * ahead, and then destroys the pickup.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrossTrafficPlayer : MonoBehaviour {
	/// <summary>
	/// The power Up1_ effects.
	/// </summary>
	public GameObject[] PowerUp1_Effects;
	public int TotalTraffic=30;
	public int Spawningtime=3;
	public float speed;
	public GameObject[] trafficprefabs;
	Vector3 ForwardRayCast,LeftRay,RightRay;
	public static int NoOfVehiclesOnRoad=0;
	public int VehiclesIn=0;
	public static int NoOfVehiclesOnRoadenemy;
	public GameObject CarBody;
	public Material AfterBomb;
	public Text Text_Speed;
	public GameObject EnemyCar;
	public GameObject[] Bushes_Trees;
	public AudioSource Collision_Sound;
	private float Target_Postition;
	public GameObject Explosion;
	private  bool flag;
	private  Material[] BlackMaterials;
	public AudioSource Boom;
	public GameObject ShieldVehicle;
	public Text Text_Score;
	public AudioSource Beeper;
	private bool BeeperFlag;
	public Text Text_NearMisses;
	public Text Text_DestanceCoverd;
	public Image Image_Warning;
	public GameObject textScore;
	public static float ScoreCounter;
	public Text lblScoreText;
	private bool once;
	private bool once1;
	public static int closeOvertake;
	public static int closeOvertakeleft;
	public static bool textanimation;
	// Use this for initialization
	void Start () {

		// Static fields survive a scene reload, so Start resets the shared score and counters each
		// time the scene begins.
		MoveForwardBike.ScoreCounter=0;
		closeOvertake=0;
		once=false;
		once1=false;
 		BeeperFlag=false;
		Text_Score.enabled=false;
		flag=true;
		// Runs game time at the normal rate and keeps the device screen from sleeping during play.
		Time.timeScale=1;
	NoOfVehiclesOnRoadenemy	= 0;
		NoOfVehiclesOnRoad=0;
       	speed=0;
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
	}
	
	void GameOver()
	{

	}
	// Update is called once per frame
	void Update () {
		lblScoreText.text="Score: "+(int)MoveForwardBike.ScoreCounter;
		Debug.DrawRay( new Vector3(transform.position.x+8,6,transform.position.z-1),Vector3.right *2,Color.yellow);
		RaycastHit hit;
		
		// Right probe: starts 8 units to the car's right at height 6 and 1 unit behind. It reaches
		// 2 units further right, so it spans x+8 to x+10.
		if( Physics.Raycast( new Vector3(transform.position.x+8,6,transform.position.z-1),Vector3.right, out hit,2) )
		{
			
			if(hit.collider.gameObject.tag=="Traffic")
			{
				// once blocks repeat popups while a car stays in the ray. EnableScoreText clears
				// it 0.4 s later.
				if(!once)
				{
					Text_Score.enabled=true;
					textScore.SetActive(true);
					once=true;
					
					Invoke("EnableScoreText",.4f);
					print("over take Right : ");
					Text_Score.text="+10";
				}
				
			}
			else
			{
				
			}
			if(hit.collider.gameObject.tag=="rayCube")
			{
				Text_Score.text="54555554";
				Invoke("EnableScoreText",.1f);
			}

			
		}
		Debug.DrawRay( new Vector3(transform.position.x+9.2f,6,transform.position.z-1),Vector3.left *2,Color.green);
		RaycastHit hit1;
		
		// Left probe: starts at x+9.2 and reaches back to x+7.2, so it overlaps the right probe's
		// span.
		if( Physics.Raycast( new Vector3(transform.position.x+9.2f,6,transform.position.z-1),Vector3.left, out hit1,2) )
		{
			
			if(hit1.collider.gameObject.tag=="Traffic")
			{
				if(!once1)
				{
				
					Text_Score.enabled=true;
					textScore.SetActive(true);
					once1=true;
					
					
					
					Text_Score.text="+20";
					Invoke("EnableScoreText",.4f);
					
					
				}
				
			}
			else
			{
				// once1 is also cleared here, when this ray hits something not tagged Traffic.
				once1=false;
				
			}
			if(hit1.collider.gameObject.tag=="rayCube")
			{
				Text_Score.text="3232323";
					
					Invoke("EnableScoreText",.4f);
			}

			
		}
	}
	/// <summary>
	/// Called by name through Invoke after a delay. It empties and hides the popup and re-arms both
	/// probes.
	/// </summary>
	public void EnableScoreText()
	{
			Text_Score.text=string.Empty;
			textScore.SetActive(false);
			once=false;
			once1=false;
		
	}
	void ActiveScoreText()
	{
		textScore.SetActive(true);
		
	}
	void SpeedUpValueChange()
	{
		PowerUp1_Effects[0].SetActive(false);
		PowerUp1_Effects[1].SetActive(false);
		PowerUp1_Effects[2].SetActive(false);
	}
	void OnTriggerEnter(Collider other)
	{

		if(other.gameObject.tag=="PowerUp1")
		{
			PowerUp1_Effects[0].SetActive(true);
			PowerUp1_Effects[1].SetActive(true);
			PowerUp1_Effects[2].SetActive(true);
			// Invoke calls SpeedUpValueChange on this component by name after 10 seconds.
			Invoke("SpeedUpValueChange",10);
			Destroy(other.gameObject);
		}
		if(other.gameObject.tag=="PowerUp2")
		{
				GameObject Humvee=(GameObject)Instantiate(ShieldVehicle,transform.position,Quaternion.identity);
				// Moves the spawned vehicle 20 units ahead on z, at ground height.
				Humvee.transform.position=new Vector3(transform.position.x,0,transform.position.z+20);
			
			Destroy(other.gameObject);
		}
		
		if(other.gameObject.tag=="Traffic")
		{
			
		}
	
		if(other.gameObject.tag=="TrafficU")
		{
			
		}

	
	}
}
