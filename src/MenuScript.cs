/*
 * Runs the main menu. Awake restores normal time and closes the settings bar animation. Update
 * opens the exit panel on Escape and disables the play and settings buttons until NoPress turns
 * them back on. While breath is true, Update also drains a circular fill image. The other handlers
 * swap canvases, toggle the settings animator, show an interstitial, or load and quit the
 * application.
 */
using UnityEngine;
public class MenuScript : MonoBehaviour
{

    public Canvas quitMenu;
    public UnityEngine.UI.Button startText;
    public UnityEngine.UI.Button exitText;
    public Canvas startMenu;
    public GameObject pauseMenu;
    public GameObject exitPanel;
    public GameObject btnPlay,btnSetting;

    bool open;
    bool breath;
   public UnityEngine.UI.Image timecicrleimage;
    float fillDecrement;
    public Animator anim;
    public void Awake()
{
	// timeScale persists across scene loads, so a game scene left at 0 by pause or game over would
	// otherwise freeze the menu.
	Time.timeScale = 1;    //jb scene load hojae or is script me aajae tu timing 1 rkho
    anim.SetBool("open", false);
    
}


	void Start ()
	{
		fillDecrement = 0.009f;   //for circle in menu screen which is for decrement value


	}


	void Update ()
	{
		// On Android, the back key arrives as KeyCode.Escape, so this covers both the hardware
		// back key and Escape on desktop.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
                exitPanel.SetActive(true);
                btnPlay.GetComponent<UnityEngine.UI.Button>().enabled =false;
                btnSetting.GetComponent<UnityEngine.UI.Button>().enabled = false;
            }if (breath == true) //for circle in menu screen which is for decrement value
        {
            if(timecicrleimage.GetComponent<UnityEngine.UI.Image>().fillAmount!=0)
            {
                // Each frame removes 0.009, so a full circle empties in about 112 frames. Image
                // clamps fillAmount to the 0 to 1 range, so the last step lands exactly on 0 and
                // the check below catches it.
                timecicrleimage.GetComponent<UnityEngine.UI.Image>().fillAmount = timecicrleimage.GetComponent<UnityEngine.UI.Image>().fillAmount - fillDecrement;

            }
            if (timecicrleimage.GetComponent<UnityEngine.UI.Image>().fillAmount == 0)
            {
                breath = false;
                // Refills the circle and stops the drain until breath is set again.
                timecicrleimage.GetComponent<UnityEngine.UI.Image>().fillAmount =1;
            }}
        }
    

    public void ExitPress ()
	{
		// Shows the quit canvas, hides the start canvas and disables both menu buttons so they
		// can't be pressed behind it.
		quitMenu.enabled = true;	//will come
        GameObject.FindGameObjectWithTag("inter").GetComponent<AdmobVNTIS_Interstitial>().showInterstitialImmediately();
        startMenu.enabled = false;		//disaabled
		
		startText.enabled = false;
		exitText.enabled = false;
	}

	public void NoPress ()
	{
        GameObject.FindGameObjectWithTag("inter").GetComponent<AdmobVNTIS_Interstitial>().showInterstitialImmediately();

        // Undoes what the Escape handler in Update did: hides the exit panel and re-enables the
        // play and settings buttons.
        exitPanel.SetActive(false);
        btnPlay.GetComponent<UnityEngine.UI.Button>().enabled = true;
        btnSetting.GetComponent<UnityEngine.UI.Button>().enabled = true;
    }

	
	public void pausePress() //in game ke pause ka hy
	{
		pauseMenu.SetActive(true);
        GameObject.FindGameObjectWithTag("inter").GetComponent<AdmobVNTIS_Interstitial>().showInterstitialImmediately();
    }

    public void btnSettings()
    {
    }

    public void AnimatorSettingBar()
    {
        print("Setting button Is working");
        // Flips open, which starts false after Awake, and hands it to the animator's open
        // parameter to slide the settings bar in or out.
        open = !open;
        
        anim.SetBool ("open", open);
    }

    public void checkButtonClick()

	{
    }

    public void More()
    {
	}

    public void Share()
    {
	}


	public void StartLevel(string levelToStart){
        Application.LoadLevel (levelToStart);

	}

	public void ExitGame(){
		Application.Quit ();
	}





}
