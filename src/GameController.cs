/*
 * Controls one game scene. Update derives Time.timeScale every frame from loadtimer and the static
 * paused flag, and the button handlers change those flags, the pause panel and
 * AudioListener.pause, or load scenes by name or build index. Several handlers also show an
 * interstitial through the component on the object tagged inter.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameController : MonoBehaviour
{
    public Text lblScore;
    public Text lblTimer;
    public GameObject pausePanel;

    public static bool globalPaused;
    public static bool paused;
   
    private int score; 

    float levelTime;
    public int SCORE
    {
        get
        {
            return score;
        }
    }

    public bool loadtimer;
    public float timeleft = 30f;

    /// <summary>
    /// Static flags keep their values across scene loads, so they are reset here for each new
    /// scene.
    /// </summary>
    void Start()
    {
        loadtimer = true;
        globalPaused = false;
        paused = false;
        
    }

    void Update()
    {
        // Because timeScale is recomputed every frame, the flags decide it. GameOver freezes time
        // whatever paused says, and clearing paused brings time back only while loadtimer is still
        // true.
        if (loadtimer == false)       
        {
            Time.timeScale = 0;
        }
        else if (paused == true)
        {
            Time.timeScale = 0;
        }
      
        else
        {
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Counts timeleft down by the frame time. While timeScale is 0, deltaTime is 0, so the
    /// countdown stops during pause. ToString("f1") keeps one decimal, so 12.34 shows as 12.3.
    /// Below 10 the label turns red, and below 1 it reads Time's Up and the pause panel opens.
    /// </summary>
    void TimeCounter()
    {       
        timeleft -= Time.deltaTime;
        lblTimer.text = "Games Ends in " + timeleft.ToString("f1")+"s";
        if (timeleft < 10)    // time 10 seconds warning kay liya text red
        {
            lblTimer.color = Color.red;            
        }
        if (timeleft < 1)
        {
            lblTimer.text = ("Time's Up");          //jb time 0 hojaya tu pause panel enable krdo
            pausePanel.SetActive(true);
        }     
    }

	public void ReloadLevel()
	{
        // AudioListener.pause is global and survives a scene load, so it is cleared before
        // reloading.
        AudioListener.pause = false;    // To resume Audio
        Application.LoadLevel("Level1NewEnv");

    }
    public void GoToMenu()
    {
        Application.LoadLevel("MenuScene");    // main menu ko laodd krdo
    }
	/// <summary>
	/// Setting paused makes Update drop timeScale to 0. Audio must be paused separately because
	/// timeScale does not stop audio playback.
	/// </summary>
	public void pausePress()
	{
		paused = true;
        AudioListener.pause = true;     //To Pause Audio
		pausePanel.SetActive(true);
        GameObject.FindGameObjectWithTag("inter").GetComponent<AdmobVNTIS_Interstitial>().showInterstitialImmediately();
    }

    /// <summary>
    /// Only flips the flag. The panel and the audio are left as they are.
    /// </summary>
    public void PauseGame()
    {
        paused = !paused;
    }


	public void GameOver()        
	{
		loadtimer = false;
	}

    /// <summary>
    /// Stores the current scene's build index. LoadScene reads it back, and if the key was never
    /// saved, GetInt returns 0, the first scene in the build.
    /// </summary>
    public void SaveScene()  
    {
        PlayerPrefs.SetInt("CurrentSceneSaved",Application.loadedLevel);
    }

    public void LoadScene()
    {
        Application.LoadLevel(PlayerPrefs.GetInt("CurrentSceneSaved")); 
    }

    public void ExitApplication()
    {
        Application.Quit();
    }

 

    //buttons of pause ,play etc ka function 

    public void LoadLevelPause()
    {
        pausePanel.SetActive(false);
        Application.LoadLevel(Application.loadedLevel);
    }

    public void ResumeLevelPause()      
    {
        paused = false;
        pausePanel.SetActive(false);
        AudioListener.pause = false;
    }

    public void LoadLevelFailed()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

	public void LoadLevelCompleted()
	{
		Application.LoadLevel (Application.loadedLevel);
        GameObject.FindGameObjectWithTag("inter").GetComponent<AdmobVNTIS_Interstitial>().showInterstitialImmediately();
    }

	public void NextLevelCompleted()
	{
	
		// Example: with 3 scenes and scene 2 loaded, 3 is not less than 3, so nothing loads.
		if (Application.loadedLevel + 1 < Application.levelCount) {
			Application.LoadLevel (Application.loadedLevel + 1);
		}
	}
	
	public void MenuLevelCompleted()
	{
        AudioListener.pause = false;
		Application.LoadLevel("MenuScene");
        GameObject.FindGameObjectWithTag("inter").GetComponent<AdmobVNTIS_Interstitial>().showInterstitialImmediately();
    }

    public void StartLevel(string levelToStart)
    {
        AudioListener.pause = false;    // jb start krne pr pause off krdo taak game dhang se chle
        Application.LoadLevel(levelToStart);
    }
}
