/*
 * On Awake, reads the saved bike index, applies the matching bike and rider textures, sets speed,
 * acceleration and braking for tiers 0 to 3, and passes max_speed to the parent's MoveForwardBike
 * as Topspeed.
 */
using UnityEngine;

public class bike_attributes : MonoBehaviour {
	public int health;
	public int max_speed;
	public int speed_at_grass;
	public int speed_at_strones;
	public int acceleration ;
	public int braking;
	public int normal_break_power;
	public int skid_break_power;
	public GameObject bike_obj;
	public GameObject biker_obj;
	public Texture[] bike;
	public Texture[] biker;
	public int temp;

	// Use this for initialization
	public void Awake () {
		// A missing key reads as 0; the index must fit both texture arrays, and values above 3
		// keep the Inspector stats.
		temp=PlayerPrefs.GetInt("Play_With_Bike1");
		bike_obj.GetComponent<Renderer>().material.mainTexture = bike[temp];
		biker_obj.GetComponent<Renderer>().material.mainTexture = biker[temp];

		  if(temp==0){
		       max_speed = 85;
		       acceleration = 30;
		       braking = 20;
		  }
		  else if(temp==1){
		       max_speed = 100;
		       acceleration = 35;
		       braking = 25;
		  }
		  else if(temp==2){
		      max_speed = 110;
		       acceleration = 40;
		        braking = 30;
		  }
		  else if(temp==3){
		      max_speed = 125;
		      acceleration = 50;
		        braking = 40;
		  }
		// Needs a parent transform that carries a MoveForwardBike component.
		gameObject.transform.parent.GetComponent<MoveForwardBike>().Topspeed=max_speed;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
