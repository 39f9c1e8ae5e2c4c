/*
 * Shows a left or right score label for half a second whenever TrafficCrossPlayer raises a static
 * flag, and prints MoveForwardBike's score each frame, truncated to an int.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {



	public static bool toInvokeLeft;
	public GameObject textscore,textscoreLeft;
	public Text lblScoreText;
	public static float ScoreCounter;
	public static bool toInvokeRight=false;


	// Use this for initialization
	void Start () {
	MoveForwardBike.ScoreCounter = 0;
	}
	
	// Update is called once per frame
	void Update () {
	lblScoreText.text = ((int)MoveForwardBike.ScoreCounter).ToString();

		// Clearing the flag before scheduling means one pass shows the label once instead of
		// restarting the timer every frame.
		if(toInvokeRight){
			textscore.SetActive(true);
			toInvokeRight=false;
			Invoke("ScoreTextEnable",0.5f);
		}

		if(toInvokeLeft){
			textscoreLeft.SetActive(true);
			toInvokeLeft=false;
			Invoke("ScoreTextEnableLeft",0.5f);
		}
	}

	void ScoreTextEnable(){
		
		textscore.SetActive(false);
	}

	void ScoreTextEnableLeft(){
		
		textscoreLeft.SetActive(false);
	}
}
