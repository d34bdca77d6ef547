/*
 * Drives one play session. Awake instantiates the level prefab Mode<n> from Resources. Start
 * freezes time and hides the controls until OK is pressed on the objective dialogue; OK unfreezes
 * time, starts a one-second countdown and shows the controls chosen in settings. Triggers end the
 * session through ShowGameComplete or ShowGameOver, which hide the controls and play the end
 * sound. The game-over path shows its dialogue 1.5 seconds later and freezes time. Completion also
 * raises the stored totalLocks, pays 500 coins per level and records bus unlocks.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;

public class GamePlayScript : MonoBehaviour {

    public GameObject[] Buttons;
    public GameObject ObjectiveDialogue;
    public GameObject CompleteDialogue;
    public GameObject FailedDialogue;

    public AudioSource gameplaysound;
    public AudioSource gamecompsound;

    public GameObject CompleteImag;
    public GameObject FailedImg;

    int selectedVehicle;
    GameObject Vehicles;
    GameObject ActiveVehicle;
    int currentLevel;

    public GameObject bikeControls;
    public float Timer;
    public Text TimeText;

    public static bool isGameStarted; 
    private int currentVehicle;

    public static bool isBus2Unlocked;
    public static bool isBus3Unlocked;
    public static bool isBus4Unlocked;
    public static bool isBus5Unlocked;
    public static bool isBus6Unlocked;

    void Awake()
    {
		
		// Read without a fallback, so an unset key gives 0 and loads Mode0.
		int Current_level = PlayerPrefs.GetInt("CurrentLevel");
        currentVehicle = PlayerPrefs.GetInt("SelectedVehicle", 1);
		GameObject Level = Instantiate(Resources.Load("Mode"+ Current_level)) as GameObject;

        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenu);
        // The Chartboost interstitial is cached first and shown 2 seconds later.
        Invoke("showChartboost", 2);

    }
    public void showChartboost()
    {
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);
    }

    void Start () 
	{
		// Resets the passenger counter shared by every FinalPositionScript so that a reloaded
		// level counts from 0.
		FinalPositionScript.current_No_Of_Parking = 0;
		isGameStarted = false;
		currentLevel = PlayerPrefs.GetInt("CurrentLevel");
		foreach(GameObject go in Buttons)
		{
			go.SetActive(false);
        }
		// Time stays frozen until OkButtonClicked sets it back to 1.
		Time.timeScale = 0;
		// Formats Timer as mm:ss, so 125 gives 02:05.
		TimeText.text= ((int)(Timer/60)).ToString("00") + ":" + (Timer%60).ToString("00");
	}
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.Android)
            {
                FindObjectOfType<PauseDialogueHandler>().PauseButtonClicked();
            }
        }
    }

	void Countdown()
	{
		// InvokeRepeating calls this once per second of scaled time, so pausing also stops the
		// clock.
		Timer = Timer - 1;
		// Only an exact 0 ends the game. Timer steps down by whole seconds from its start value.
		if(Timer == 0)
		{
			CancelInvoke("Countdown");
            ShowGameOver();
            print("Time Ended");
		}
		if(Timer >= 60)
		{
			int minutes = (int)(Timer/60);
			TimeText.text= (minutes).ToString("00") + ":" + (Timer%60).ToString("00");
		}
		else if(Timer<60)
		{
			// Below a minute only the seconds change, so 59 gives 00:59.
			TimeText.text= "00"+ ":" + (Timer%60).ToString("00");
		}
    }
	
	 public void OkButtonClicked()
    {
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        Time.timeScale=1;
        isGameStarted = true;
		if(isGameStarted == true)
		{
			InvokeRepeating("Countdown",0.0001F,1.0F);
		}
		// Vehicles 5 and 7 use bike controls. HideCarControls must run after ShowAllButtons, or
		// the car buttons would be turned back on.
		if(currentVehicle == 5 || currentVehicle == 7)
		{
			bikeControls.SetActive(true);
			ShowAllButtons();
			HideCarControls();
		}
		else
		{
			ShowAllButtons();
		}
		ObjectiveDialogue.SetActive(false);
        
    }

	 public void ShowGameComplete()
    {
        gameplaysound.Stop();
        gamecompsound.Play();
        CompleteImag.SetActive(true);
        HideAllButtons();
        int Current_level = PlayerPrefs.GetInt("CurrentLevel",1);
        int totalLocks = PlayerPrefs.GetInt("totalLocks", 1);
        // totalLocks rises only when the highest unlocked level is beaten. With totalLocks at 3,
        // finishing level 3 stores 4, while replaying level 2 leaves it at 3.
        if (Current_level == totalLocks)
        {
            totalLocks = totalLocks + 1;

            PlayerPrefs.SetInt("totalLocks", totalLocks);
        }
        // For example, level 4 adds 2000 coins.
        UserCash(500 * Current_level);
        UnlockBus();
    }
    public void GameCompleteAD()
    {
        CompleteImag.SetActive(false);
        CompleteDialogue.SetActive(true);
        Time.timeScale = 0;
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }
    /// <summary>
    /// Runs 1.5 seconds after ShowGameOver.
    /// </summary>
    public void GameOverAD()
    {
        FailedDialogue.SetActive(true);
        FailedImg.SetActive(false);
        Time.timeScale = 0;
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }
    public void ShowGameOver()
	{
        gameplaysound.Stop();
        gamecompsound.Play();
        HideAllButtons();
        FailedImg.SetActive(true);

        Invoke("GameOverAD", 1.5f);
	}
	
	void UserCash(int Reward)
	{
		// A missing UserCash key starts at 0.
		int UserCoins = PlayerPrefs.GetInt("UserCash");
        UserCoins += Reward;
		PlayerPrefs.SetInt("UserCash",UserCoins);
	}
	
	public void ShowAllButtons()
	{
		foreach(GameObject go in Buttons)
		{
			go.SetActive(true);
		}
		// Controls 1 shows buttons 0 and 1, Controls 2 shows only button 2, and Controls 3 hides
		// all three. Every later button stays on. Buttons needs at least three entries.
		int selectedcontrol = PlayerPrefs.GetInt("Controls",1);
			
			if(selectedcontrol == 1)
			{
				Buttons[0].SetActive(true);
				Buttons[1].SetActive(true);
				Buttons[2].SetActive(false);
			}
			if(selectedcontrol == 2)
			{
				Buttons[0].SetActive(false);
				Buttons[1].SetActive(false);
				Buttons[2].SetActive(true);
			}
			if(selectedcontrol == 3)
			{
				Buttons[0].SetActive(false);
				Buttons[1].SetActive(false);
				Buttons[2].SetActive(false);
			}
    }
	
	void HideCarControls()
	{
		// Buttons needs at least five entries here.
		Buttons[0].SetActive(false);
		Buttons[1].SetActive(false);
		Buttons[2].SetActive(false);
		Buttons[3].SetActive(false);
		Buttons[4].SetActive(false);
	}
	
	void HideAllButtons()
	{
		foreach(GameObject go in Buttons)
		{
			go.SetActive(false);
		}
    }

    public void UnlockBus()
    {
        // Uses the currentLevel set in Start. Levels 2, 4, 6, 8 and 10 unlock buses 2 to 6, at
        // most one per call.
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
}
