/*
 * Runs the main menu. On load it caches a Chartboost interstitial, shows it two seconds later and
 * initializes Unity Ads. The button handlers open the vehicle selection scene, store pages or the
 * exit dialogue. Escape on Android or in the Windows editor also opens the exit dialogue, and only
 * its Yes button quits.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MainMenueHandler : MonoBehaviour
{
    public GameObject[] buttons;
    public GameObject RateDialogue;
    public GameObject ExitDialogue;
    void Awake()
    {
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenu);
        Invoke("showChartboost", 2);

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }
    public void showChartboost()
    {
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);
    }

    void Start()
    {
        RateDialogue.SetActive(false);
        // Gameplay scenes can leave Time.timeScale at 0, so it is set back to 1 here.
        Time.timeScale = 1;
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.Android)
            {
                ExitButtonClicked();
            }
        }
    }
    public void PlayButtonClicked()
    {
        Application.LoadLevel("VehicleSelection"); 
    } 

    public void RateUsButtonClicked()
    {
        // Opens the game's store page for rating.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busparking");
    }

    public void MoreButtonClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void PromoButtonClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promogame&hl=en");
    }
    public void Promo2ButtonClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promogame2");
    }
    /// <summary>
    /// Closes the exit dialogue without quitting.
    /// </summary>
    public void NoButtonClicked()
    {
        ExitDialogue.SetActive(false);
    }
    public void ExitButtonClicked()
    {
        // Opening the dialogue also shows a rewarded video if one is ready, and otherwise an
        // interstitial.
        ExitDialogue.SetActive(true);
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo");
        }
        else
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }
    }
    public void YesButtonClicked()
    {
        Application.Quit();
    }
}
