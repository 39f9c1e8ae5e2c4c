/*
 * Reads the chosen bike index from PlayerPrefs in Awake and puts the matching textures on the bike
 * and rider models. It also sets top speed, acceleration and turn angle for indices 0 to 4.
 * Because this runs in Awake, the values are set before any Start reads them.
 */
using UnityEngine;

public class BikeAttributesStore : MonoBehaviour {
	
	public int health;
	public int max_speed;
	public int speed_at_grass;
	public int speed_at_strones;
	public int acceleration;
	public int turn_angle;
	public int normal_break_power;
	public int skid_break_power;
	public GameObject bike_obj;
	public GameObject biker_obj; 
		
	public Texture[] bike;
	public Texture[] biker;
	public int temp=1;
	
	
	public void Awake(){//__________________THis is MODel and material selection done
		// GetInt returns 0 for a key that was never saved, so the first bike is the default. The
		// index also selects from both texture arrays, which need an entry at that position.
		int selected_bike=PlayerPrefs.GetInt("Play_With_Bike1");
		
		bike_obj.GetComponent<Renderer>().material.mainTexture=bike[selected_bike];
		biker_obj.GetComponent<Renderer>().material.mainTexture=biker[selected_bike];

		// Example: index 2 gives max_speed 110, acceleration 10 and turn_angle 90. An index above
		// 4 keeps the Inspector values.
		if(selected_bike==0){
			max_speed=70;
			acceleration=7;	turn_angle=60;
		}
		else if (selected_bike==1) {
			max_speed=85;
			acceleration=9;	turn_angle=75;
		}
		else if (selected_bike==2) {
			max_speed=110;
			acceleration=10;	turn_angle=90;
		}
		else if (selected_bike==3) {
			max_speed=125;
			acceleration=12;	turn_angle=100;
		}
		else if (selected_bike==4) {
			max_speed=150;
			acceleration=14;	turn_angle=110;
		}
	}
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
