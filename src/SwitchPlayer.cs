/*
 * Activates either the fat or the tall rider, with its panel, on Awake according to the bike index
 * the shop saved.
 */
using UnityEngine;

public class SwitchPlayer : MonoBehaviour {

	public GameObject playerFat;
	public GameObject PlayerTall;
	public GameObject panelFat;
	public GameObject panelTall;

	// Use this for initialization
	public void Awake () {
		// An unset key gives 1, the tall rider; values such as 2 or 3 match neither branch and
		// leave all four objects as placed in the scene.
		int playerSelected=PlayerPrefs.GetInt("Play_With_Bike1",1);
		if(playerSelected==0){
			playerFat.SetActive(true);
			panelFat.SetActive(true);

			PlayerTall.SetActive(false);
			panelTall.SetActive(false);
		}
		else if(playerSelected==1){
			playerFat.SetActive(false);
			panelFat.SetActive(false);

			PlayerTall.SetActive(true);
			panelTall.SetActive(true);
		}

	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
