/*
 * Stores the chosen level, shows the loading screen and an interstitial, and loads that Mode scene
 * 0.7 seconds later.
 */
using UnityEngine;

public class LevelSelectionHandler : MonoBehaviour {
	
	public GameObject[] locks;
	public GameObject Loading;
    int totalLocks;
	void Start () 
	{
	}
	
	public void BackButtonClicked()
	{
		Application.LoadLevel("VehicleSelection");
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }
	
	public void LevelButtonClicked(int Level_No)
	{
		PlayerPrefs.SetInt("CurrentLevel",Level_No);
		Loading.SetActive(true);
		LoadAd();
	}

    void LoadAd()
    {
        Invoke("LoadLevel", 0.7f);
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }
	void LoadLevel()
	{
		// The level is read back from PlayerPrefs, so 3 loads Mode3.
		int Current_level = PlayerPrefs.GetInt("CurrentLevel");
        Application.LoadLevel("Mode" + Current_level);
    }

    public void LoadMode(int mode)
    {
        // Does the same as LevelButtonClicked.
        PlayerPrefs.SetInt("CurrentLevel", mode);
        Loading.SetActive(true);
        LoadAd();
    }
}
