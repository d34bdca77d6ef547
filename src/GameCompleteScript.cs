/*
 * Ends the level when the Player reaches this trigger: it freezes time, shows the completion
 * screen through GamePlayScript and records any bus unlock for the current level. The button
 * handlers move the stored CurrentLevel on to the next Mode scene or return to MainMenu.
 * GameCompleteAD shows the completion screen again after one second while it plays a rewarded
 * video or an interstitial.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameCompleteScript : MonoBehaviour {
 
    bool iscomp;
    private int currentLevel;

    int totalBusLocks;
    int currentUnlockBus;
    public Text Reward;
    int totalLock;
    int SelectedVehicle;
    /// <summary>
    /// These static flags are separate from the same-named ones on GamePlayScript, but both classes
    /// write the same PlayerPrefs keys.
    /// </summary>
    public static bool isBus2Unlocked;
    public static bool isBus3Unlocked;
    public static bool isBus4Unlocked;
    public static bool isBus5Unlocked;
    public static bool isBus6Unlocked;
    
	void Start () 
	{
		iscomp = true;
		currentLevel = PlayerPrefs.GetInt("CurrentLevel",1);
        // The reward shown is 500 per level, so level 3 shows 1500, which matches the cash
        // GamePlayScript adds.
        Reward.text = string.Empty + 500 * currentLevel;
	}

   void OnTriggerEnter(Collider Other)
    {
        // iscomp lets this run only once per scene.
        if (Other.gameObject.tag == "Player" && iscomp == true)
        {
            Time.timeScale = 0;
            iscomp = false;
            FindObjectOfType<GamePlayScript>().ShowGameComplete();
            UnlockBus();
        }
    }

	public void NextButtonClicked()
	{
		currentLevel = PlayerPrefs.GetInt("CurrentLevel",1);
		currentLevel++;
		PlayerPrefs.SetInt("CurrentLevel",currentLevel);
		// Levels run up to 10, so finishing level 10 stores 11 and goes to MainMenu.
		if(currentLevel <= 10)
		{
			Application.LoadLevel("Mode" + currentLevel);
		}
		else
		{
			Application.LoadLevel("MainMenu");
		}
	}

	public void HomeButtonClicked()
	{
		Application.LoadLevel("MainMenu");
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }
    public void UnlockBus()
    {
        // Only levels 2, 4, 6, 8 and 10 unlock a bus, buses 2 to 6 in that order. Any other level
        // changes nothing, and at most one branch runs per call.
        if (!isBus2Unlocked && currentLevel == 2)
        {
            isBus2Unlocked = true;
            PlayerPrefs.SetInt("Bus2UnLocked", 1);
        }
        else if (!isBus3Unlocked && currentLevel == 4)
        {
            isBus3Unlocked = true;
            PlayerPrefs.SetInt("Bus3UnLocked", 1);
        }
        else if (!isBus4Unlocked && currentLevel == 6)
        {
            isBus4Unlocked = true;
            PlayerPrefs.SetInt("Bus4UnLocked", 1);
        }
        else if (!isBus5Unlocked && currentLevel == 8)
        {
            isBus5Unlocked = true;
            PlayerPrefs.SetInt("Bus5UnLocked", 1);
        }
        else if (!isBus6Unlocked && currentLevel == 10)
        {
            isBus6Unlocked = true;
            PlayerPrefs.SetInt("Bus6UnLocked", 1);
        }
    }
    void showGameComplete()
    {
        FindObjectOfType<GamePlayScript>().ShowGameComplete();
    }

   public void GameCompleteAD()
    {
        Invoke("showGameComplete", 1);
        // Falls back to an interstitial when no rewarded video is ready.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo");
        }
       else
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }
    }
}
