/*
 * Pauses and resumes play by showing the pause dialogue and setting Time.timeScale. The Restart
 * and Home buttons set time back to 1 before leaving.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PauseDialogueHandler : MonoBehaviour {

	public GameObject PauseDialogue;
	public GameObject[] Buttons;
	float volume = 1;
	void Start () 
	{
	}
	
	public void PauseButtonClicked()
	{
		PauseDialogue.SetActive(true);
		Time.timeScale = 0;
		// Saved so that Resume puts back the volume from the moment of pausing.
		volume = AudioListener.volume;
        // Shows a Unity ad if one is ready, and otherwise an interstitial.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
       else
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }
    }
	public void ResumeButtonClicked()
	{
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        AudioListener.volume = volume;
		PauseDialogue.SetActive(false);
		Time.timeScale = 1;
    }
	
	public void RestartButtonClicked()
	{
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        PauseDialogue.SetActive(false);
		Time.timeScale = 1;
		// Reloads the current scene by index.
		Application.LoadLevel(Application.loadedLevel);
    }
	
	public void HomeButtonClicked()
	{
		Time.timeScale = 1;
		PauseDialogue.SetActive(false);
		Application.LoadLevel("MainMenu");
    }
}
