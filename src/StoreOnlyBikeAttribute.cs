/*
 * Runs a bike shop screen where the index i picks which bike's textures and panel are shown. Next
 * and Back move i, BuyBike spends saved cash to unlock bikes 1 to 3, and Play saves i and loads
 * the race scene. Cash and unlock flags live in PlayerPrefs, so they are read in Awake and written
 * on each purchase. The index saved under Play_With_Bike1 is the value SwitchPlayer and
 * bike_attributes read when the race starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreOnlyBikeAttribute : MonoBehaviour {
	public int health;
	public int max_speed;
	public int speed_at_grass;
	public int speed_at_strones;
	public int acceleration ;
	public int braking;
	public int normal_break_power;
	public int skid_break_power;
	public GameObject bike_obj;
	public GameObject bikeHandle_obj;
	public Texture[] bike;
	public Texture[] bikeHandleTextures;
	public GameObject[] panels;
	public int i = 0;
	public int temp=1;
	public int totalCash3;
	public Text cashText;
	private bool buy=false;
	private bool check=true;
	public  GameObject btnPlayRed;
	public  GameObject btnPlayYellow;
	public  GameObject btnPlayBlack;
	public  GameObject btnPlayBlue;
	public  GameObject btnBuyYellow;
	public  GameObject btnBuyBlack;
	public  GameObject btnBuyBlue;
	public  GameObject ImgLockYellow;
	public  GameObject ImgLockBlack;
	public  GameObject ImgLockBlue;
	private int PreviouspurchasedBike1;
	private int PreviouspurchasedBike2;
	private int PreviouspurchasedBike3;
	
	
	public void Awake(){
	totalCash3=PlayerPrefs.GetInt("Total_Cash");
		
		// Each unlock flag is stored as the bike's own number (1, 2, 3), matching what BuyBike
		// writes, so each check compares against a different value; a missing key reads as 0 and
		// leaves the bike locked.
		PreviouspurchasedBike1=PlayerPrefs.GetInt("Already_Purchased_Bike1");
		
		if(PreviouspurchasedBike1==1)
		{
			btnBuyYellow.SetActive(false);
			btnPlayYellow.SetActive(true);
			ImgLockYellow.SetActive(false);
		}

		PreviouspurchasedBike2=PlayerPrefs.GetInt("Already_Purchased_Bike2");
		
		if(PreviouspurchasedBike2==2)
		{
			btnBuyBlack.SetActive(false);
			btnPlayBlack.SetActive(true);
			ImgLockBlack.SetActive(false);
		}
		

		PreviouspurchasedBike3=PlayerPrefs.GetInt("Already_Purchased_Bike3");
		
		if(PreviouspurchasedBike3==3)
		{
			btnBuyBlue.SetActive(false);
			btnPlayBlue.SetActive(true);
			ImgLockBlue.SetActive(false);
		}
		
		
		
		
		if(totalCash3!=0){
			cashText.text=totalCash3.ToString();
		}
	}

	void Start () {
		GameController.paused = false;
	}

	/// <summary>
	/// Reapplies textures and panels for i every frame, so bike, bikeHandleTextures and panels each
	/// need at least bike.Length entries, since Next lets i reach bike.Length − 1. check remembers
	/// the last direction so only the neighbour just left is hidden: panel i−1 after Next, panel
	/// i+1 after Back. Back at i = 0 still sets check false, so panels needs at least two entries.
	/// </summary>
	void Update () {
		cashText.text=totalCash3.ToString();
		bike_obj.GetComponent<Renderer>().material.mainTexture = bike[i];
		bikeHandle_obj.GetComponent<Renderer>().material.mainTexture = bikeHandleTextures[i];
	
		if(check==true){
			panels[i].SetActive(true);
			if(i>0){
			panels[i-1].SetActive(false);
			}
		}
		else{
			panels[i].SetActive(true);
			panels[i+1].SetActive(false);
		}
	}
	public void Next()
	{
		check=true;
		if(i+1 < bike.Length)
		{
			i++;
		}
	}
	
	public void Back()
	{
		check=false;
		if(i >0)
		{
			i--;
		}
	}
	
	public void BuyBike(){
		

		// Bike 0 has no branch and falls through to the message. Example: 3000 cash on bike 1
		// passes the 2500 threshold and saves 3000 − 60 = 2940.
		if(i==1&&totalCash3>=2500){
			totalCash3=totalCash3-60;
			PlayerPrefs.SetInt("Total_Cash",totalCash3);
			PlayerPrefs.SetInt("Already_Purchased_Bike1",1);
			print("Now total Cash is " + totalCash3);
			print("You bought the Bike");
			btnPlayYellow.SetActive(true);
			btnBuyYellow.SetActive(false);
			ImgLockYellow.SetActive(false);
		}
		else if(i==2&&totalCash3>=5000){
			totalCash3=totalCash3-80;
			PlayerPrefs.SetInt("Total_Cash",totalCash3);
			PlayerPrefs.SetInt("Already_Purchased_Bike2",2);
			print("Now total Cash is " + totalCash3);
			print("You bought the Bike");
			btnPlayBlack.SetActive(true);
			btnBuyBlack.SetActive(false);
			ImgLockBlack.SetActive(false);
		}
		else if(i==3&&totalCash3>=10000){
			totalCash3=totalCash3-140;
			PlayerPrefs.SetInt("Total_Cash",totalCash3);
			PlayerPrefs.SetInt("Already_Purchased_Bike3",3);
			print("Now total Cash is " + totalCash3);
			print("You bought the Bike");
			btnPlayBlue.SetActive(true);
			btnBuyBlue.SetActive(false);
			ImgLockBlue.SetActive(false);
		}
		else{
			print("You have not enough money do InAPP Purchases");
		}
	}
	
	public void checkbike(){

	}

	public void Play(){
		PlayerPrefs.SetInt("Play_With_Bike1",i);
		Application.LoadLevel("Level1NewEnv");

	}
}
