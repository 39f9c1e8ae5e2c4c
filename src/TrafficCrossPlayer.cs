/*
 * Casts short rays to both sides of this object to count a close pass by the object tagged
 * playerFatGuy, raising a UIManager flag so a left or right score label flashes. Trigger contacts
 * handle two pickups: a timed speed effect and a shield spawned ahead. The hitTraffic1 latch lets
 * this object count one pass until EnableScoreText clears it. Start resets the shared static
 * counters and the time scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrafficCrossPlayer : MonoBehaviour {

	public GameObject[] PowerUp1_Effects;
		public float speed;
		public GameObject[] trafficprefabs;
		
		private Vector3 ForwardRayCast;
		private Vector3 LeftRay;
		private Vector3 RightRay;
		public int TotalTraffic=30;
		public int	VehiclesIn;
		public int Spawningtime=3;
		public static int NoOfVehiclesOnRoad;
		public static int NoOfVehiclesOnRoadenemy;
		
		public GameObject CarBody;
		public Material AfterBomb;
		public Text Text_Speed;
		public GameObject EnemyCar;
		public GameObject[] Bushes_Trees;
		public AudioSource Collision_Sound;
		private float Target_Postition;

		public GameObject Explosion;

		private bool flag;

		private Material[] BlackMaterials;

		public AudioSource Boom;

		public GameObject ShieldVehicle;
		public Text Text_Score;
		public AudioSource Beeper;
		private bool BeeperFlag;
		public bool hitTraffic1=false;

		public Text Text_NearMisses;
		public Text Text_DestanceCoverd;
		public Image Image_Warning;
		public GameObject textScore;
		GameObject player;

		// Use this for initialization
		void Start () {
			
			
		player=GameObject.FindWithTag("playerFatGuy");
		BeeperFlag=false;

		flag = true;
		// Resets Time.timeScale to 1, the value swipe changes to 2 or 0.5 during boost and slow
		// motion.
		Time.timeScale = 1;
		NoOfVehiclesOnRoadenemy = 0;
		NoOfVehiclesOnRoad = 0;
		speed = 0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}

		void GameOver(){
		}

		

		void LateUpdate () {
			RaycastHit hit;
			// The ray starts at fixed height 6 at this object's x and z and reaches only 1.5
			// units; the right and left checks share one latch, so a pass counts once even if both
			// rays hit.
			if ( Physics.Raycast(new Vector3(this.transform.position.x, 6, this.transform.position.z), Vector3.right, out hit , 1.5f) ) {
				if(hit.collider.gameObject.tag =="playerFatGuy" && !hitTraffic1){
						CrossTrafficPlayer.closeOvertake++;
						hitTraffic1=true;
						UIManager.toInvokeRight=true;
					}
				if(hit.collider.gameObject.tag =="rayCube"){
					
				}
			}
			
			
			RaycastHit left;
			if ( Physics.Raycast(new Vector3(this.transform.position.x, 6, this.transform.position.z), Vector3.left, out left , 1.5f) ) {
				if(left.collider.gameObject.tag =="playerFatGuy" && !hitTraffic1){
					CrossTrafficPlayer.closeOvertake++;
					UIManager.toInvokeLeft=true;
					hitTraffic1=true;
				}
				if(left.collider.gameObject.tag =="rayCube"){
					
				}
			}
		

	
		}



void EnableScoreText(){
			textScore.SetActive(false);
			Text_Score.text=string.Empty;
			Text_Score.enabled=false;
			hitTraffic1=false;
		}

void SpeedUpValueChange(){
			PowerUp1_Effects[0].SetActive(false);
			PowerUp1_Effects[1].SetActive(false);
			PowerUp1_Effects[2].SetActive(false);
		}

void OnTriggerEnter(Collider other) {
if(other.gameObject.tag=="PowerUp1"){
				PowerUp1_Effects[0].SetActive(true);
				PowerUp1_Effects[1].SetActive(true);
				PowerUp1_Effects[2].SetActive(true);
				// Invoke runs on scaled time, so under a changed Time.timeScale the 10 seconds
				// pass faster or slower in real time.
				Invoke("SpeedUpValueChange",10);
				Destroy(other.gameObject);

			}
			if(other.gameObject.tag=="PowerUp2"){
				GameObject shield = (GameObject)Instantiate(ShieldVehicle, this.transform.position,Quaternion.identity);
				// The shield is moved 20 units ahead in z at height 0 rather than left at the
				// position passed to Instantiate.
				shield.transform.position = new Vector3(this.transform.position.x, 0, this.transform.position.z + 20);
				Destroy(other.gameObject);

			}
			if(other.gameObject.tag=="Traffic"){
}
			if(other.gameObject.tag=="TrafficU"){
			}
		}
		
}
