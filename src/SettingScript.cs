/*
 * Runs the settings screen. It stores the control scheme (1, 2 or 3) in the Controls key, which
 * GamePlayScript reads to pick which buttons to show. It also switches sound through
 * AudioListener.volume, sets the quality level and shows or hides the settings dialogue. Start
 * ticks the option that matches the stored scheme.
 */
using UnityEngine;

public class SettingScript : MonoBehaviour {

	public AudioSource sound;
    public GameObject SettingDialogue;
	public GameObject Settingbtn;
	public GameObject backbtn;
	public GameObject TickBtn;
	public GameObject TickTilt;
	public GameObject TickSteering;
	
	void Start () 
	{
		sound = sound.GetComponent<AudioSource>();
		Time.timeScale = 1;
		// Defaults to 1 when no scheme is stored, and any other value ticks nothing.
		int Controls = PlayerPrefs.GetInt("Controls",1);
			if(Controls == 1)
			{
				TickBtn.SetActive(true);
				TickSteering.SetActive(false);
				TickTilt.SetActive(false);
			}
			if(Controls == 2)
			{
				TickBtn.SetActive(false);
				TickSteering.SetActive(true);
				TickTilt.SetActive(false);
			}
			if(Controls == 3)
			{
				TickBtn.SetActive(false);
				TickSteering.SetActive(false);
				TickTilt.SetActive(true);
			}
	}
	
	public void SoundOFFBtnClicked()
	{
		// Switches only from exactly 1 to 0 and leaves any other volume as it is.
		if(AudioListener.volume == 1)
		{
			AudioListener.volume = 0;
		}
	}
	
	public void soundONBtnClicked()
	{
		if(AudioListener.volume == 0)
		{
			AudioListener.volume = 1;
		}
	}
	
	public void HighQualityBtnClicked()
	{
		// The quality levels are indices into the project's quality list: 5 for high, 3 for medium
		// and 1 for low.
		QualitySettings.SetQualityLevel(5);
	}
	
	public void MediumQualityBtnClicked()
	{
		QualitySettings.SetQualityLevel(3);
	}
	
	public void LowQualityBtnClicked()
	{
		QualitySettings.SetQualityLevel(1);
	}
	
	
	public void BtnOptionClicked()
	{
		// Each option stores its value and ticks only its own mark.
		PlayerPrefs.SetInt("Controls",1);
		TickBtn.SetActive(true);
		TickSteering.SetActive(false);
		TickTilt.SetActive(false);
	}
	
	public void SteeringClicked()
	{
		PlayerPrefs.SetInt("Controls",2);
		TickBtn.SetActive(false);
		TickSteering.SetActive(true);
		TickTilt.SetActive(false);
	}
	
	public void TiltClicked()
	{
		PlayerPrefs.SetInt("Controls",3);
		TickBtn.SetActive(false);
		TickSteering.SetActive(false);
		TickTilt.SetActive(true);
	}
	
	public void SettingBtnClicked()
	{
     // Swaps the settings button for the back button while the dialogue is open.
     SettingDialogue.SetActive(true);
	 backbtn.SetActive(true);
	 Settingbtn.SetActive(false);
	}
	
	public void SettingBackbtnClicked()
	{
     SettingDialogue.SetActive(false);
	 backbtn.SetActive(false);
	 Settingbtn.SetActive(true);
	}
}
