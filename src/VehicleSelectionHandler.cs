/*
 * Runs the vehicle picker. One model is visible at a time, vehicleNumber tracks it from 1 to 7,
 * and the right and left buttons step down or up through the list. Each step shows the next model
 * and, from the matching unlock flag, either clears the lock and price or shows them. Update
 * refreshes the button visibility every frame. A finished rewarded video adds cash to the saved
 * total, and Select saves the choice before loading level selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class VehicleSelectionHandler : MonoBehaviour {

	int right;
	int left;
	/// <summary>
	/// Steps that do not wrap keep vehicles[vehicleNumber - 1] as the visible model.
	/// </summary>
	int vehicleNumber;
	int SelectedVehicle;
	int totalBusLocks;
	/// <summary>
	/// These hold the BusNUnLocked prefs, and a value of 1 shows that bus with no lock or price.
	/// </summary>
	int bus2Lock;
	int bus3Lock;
	int bus4Lock;
	int bus5Lock;
	int bus6Lock;
	/// <summary>
	/// Needs at least seven entries, because stepping left from the sixth vehicle activates
	/// vehicles[6].
	/// </summary>
	public GameObject[] vehicles;
	public GameObject[] BusLocks;



	public GameObject Lock;
	public GameObject Select;
	public GameObject VideoButton;
	public GameObject rightButton;
	public GameObject leftButton;
	public int Bus2Price;
	public int Bus3Price;
	public int Bus4Price;
	public int Bus5Price;
	public int Bus6Price;
	public Text buspriceText;
	public Text userCash;
	/// <summary>
	/// Read from prefs at start, and used only as the fallback when the UserCash key is missing
	/// after a reward.
	/// </summary>
	int currentCash;





	void Awake () {
	
	}

	void Start () {
		buspriceText.text = "";

		Time.timeScale = 1;
		// A missing UserCash key reads as 0.
		currentCash = PlayerPrefs.GetInt ("UserCash");
		userCash.text = "" + currentCash;
		//initially i am storing 1 as a starting vehicle value
		vehicleNumber = 1;
		HideVehicles ();
		// HideVehicles runs first so that only the first model stays visible, which matches
		// vehicleNumber 1.
		vehicles [0].SetActive (true);
		//set all vehicles to unlock
		PlayerPrefs.SetInt ("Bus2UnLocked", 1);
		PlayerPrefs.SetInt ("Bus3UnLocked", 1);
		PlayerPrefs.SetInt ("Bus4UnLocked", 1);
		PlayerPrefs.SetInt ("Bus5UnLocked", 1);
		PlayerPrefs.SetInt ("Bus6UnLocked", 1);
		// These are read back right after they are written, so every flag is 1 here and all buses
		// open unlocked.
		bus2Lock = PlayerPrefs.GetInt ("Bus2UnLocked");
		bus3Lock = PlayerPrefs.GetInt ("Bus3UnLocked");
		bus4Lock = PlayerPrefs.GetInt ("Bus4UnLocked");
		bus5Lock = PlayerPrefs.GetInt ("Bus5UnLocked");
		bus6Lock = PlayerPrefs.GetInt ("Bus6UnLocked");
	

	}
	
	// Update is called once per frame
	void Update () {

		//at the first vehicle the right button is hidden
		if (vehicleNumber == 1) {
			
			rightButton.SetActive (false);
			// Vehicle 1 is never locked, so the lock is cleared whenever it is shown.
			Lock.SetActive (false);
		} else {
			rightButton.SetActive (true);
		}
		// With the left button hidden at the last vehicle, the two ends of the list act as stops
		// in the UI.
		if (vehicleNumber == 7) {
			leftButton.SetActive (false);
		} else {
			leftButton.SetActive (true);
		}


		// The select button mirrors the lock, so a locked bus cannot be chosen.
		if (Lock.activeInHierarchy) {
			Select.SetActive (false);
		} else {
			Select.SetActive (true);
		}

		// This is checked every frame, so the video button appears as soon as the default ad
		// placement is ready.
		if (Advertisement.IsReady ()) {
			VideoButton.SetActive (true);
		} else {
			VideoButton.SetActive (false);
		}


	}
	public void SelectButtonClicked()
	{
		// The saved number is 1-based, and the driving scene subtracts one to index its vehicle
		// list.
		PlayerPrefs.SetInt ("SelectedVehicle", vehicleNumber);
		SelectedVehicle = PlayerPrefs.GetInt ("SelectedVehicle");
		Application.LoadLevel ("LevelSelection");
	}
	public void UnlockButtonClicked()
	{
		
	}
	public void PromoButtonClicked()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app");
	}
	public void VideoButtonClicked()
	{
			
		// The reward result comes back later through HandleShowresult, not from Show itself.
		if (Advertisement.IsReady ("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowresult };
			Advertisement.Show ("rewardedVideo", options);
		}
			
			
	}


	void HandleShowresult(ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			// For example, a stored 1200 becomes 1700. currentCash is used only if the key does
			// not exist yet.
			int finalCash = PlayerPrefs.GetInt ("UserCash", currentCash);
			finalCash = finalCash+500;
			PlayerPrefs.SetInt ("UserCash", finalCash);
			// The text is refreshed from the saved value so that it matches what later scenes
			// read.
			userCash.text = "" + PlayerPrefs.GetInt ("UserCash");
			print ("Good ho gya");
			break;

		case ShowResult.Skipped:
			print ("Skipped");

			break;

		case ShowResult.Failed:
			print ("failed to load ad");
			break;

		}
	}
	public void BackButtonClicked()
	{
		Application.LoadLevel ("MainMenu");
		if (Advertisement.IsReady ("rewardedVideo")) {
			Advertisement.Show ("rewardedVideo");
		}
	}
	public void RightButtonClicked()
	{
		// The branches use the number before the decrement, so each one shows the model one step
		// lower. At 3 it shows vehicles[1] under the bus 2 flag and then ends at 2.
		if (vehicleNumber == 1) {
			print (vehicleNumber);
		} else if (vehicleNumber == 2) {
			print (vehicleNumber);
			HideVehicles ();
			vehicles [0].SetActive (true);
			Lock.SetActive (false);
			buspriceText.text = "";
		} else if (vehicleNumber == 3) {
			print (vehicleNumber);
			HideVehicles ();
			vehicles [1].SetActive (true);
			if (bus2Lock == 1) {
				Lock.SetActive (false);
				buspriceText.text = "";
			} else {
				Lock.SetActive (true);
				buspriceText.text = "" + Bus2Price + "Cash";
			}

		} else if(vehicleNumber == 4) {
			print (vehicleNumber);
			HideVehicles ();
			vehicles [2].SetActive (true);
			if (bus3Lock == 1) {
				Lock.SetActive (false);
				buspriceText.text = "";
			} else {
				buspriceText.text = "" + Bus3Price + "Cash";
				Lock.SetActive (true);
			}
		}
		else if(vehicleNumber == 5) {
				print (vehicleNumber);
				HideVehicles ();
				vehicles [3].SetActive (true);
			if (bus4Lock == 1) {
				Lock.SetActive (false);
				buspriceText.text = "";
			} else {
				buspriceText.text = "" + Bus4Price + "Cash";
				Lock.SetActive (true);
			}

			}
		else if(vehicleNumber == 6) {
			print (vehicleNumber);
			HideVehicles ();
			vehicles [4].SetActive (true);
			if (bus5Lock == 1) {
				buspriceText.text = "";
				Lock.SetActive (false);
			} else {
				buspriceText.text = "" + Bus5Price + "Cash";
				Lock.SetActive (true);
			}
			}
			else if(vehicleNumber == 7) {
				print (vehicleNumber);
				HideVehicles ();
				vehicles [5].SetActive (true);
			if (bus6Lock == 1) {
				buspriceText.text = "";
				Lock.SetActive (false);
			} else {
				buspriceText.text = "" + Bus6Price + "Cash";
				Lock.SetActive (true);
			}
				}
			

		

		// Wraps from 1 to 7, although at 1 no model was changed above.
		if (vehicleNumber == 1) {
			vehicleNumber = 7;
		} else {
			vehicleNumber--;
		}

	}

	public void LeftButtonClicked()
	{
		// Mirrors RightButtonClicked: at number n it shows vehicles[n], the model for n + 1. At 1,
		// for example, it shows vehicles[1] under the bus 2 flag.
		if(vehicleNumber == 1) {
			print (vehicleNumber);
			HideVehicles ();
			vehicles [1].SetActive (true);
			if (bus2Lock == 1) {
				Lock.SetActive (false);
				buspriceText.text = "";
			} else {
				buspriceText.text = "" + Bus2Price + "Cash";
				Lock.SetActive (true);
			}

		} else if(vehicleNumber == 2) {
			print (vehicleNumber);
			HideVehicles ();
			vehicles [2].SetActive (true);
			if (bus3Lock == 1) {
				Lock.SetActive (false);
				buspriceText.text = "";
			} else {
				Lock.SetActive (true);
				buspriceText.text = "" + Bus3Price + "Cash";
			}
		}
		else if(vehicleNumber == 3) {
			print (vehicleNumber);
			HideVehicles ();
			vehicles [3].SetActive (true);
			if (bus4Lock == 1) {
				Lock.SetActive (false);
				buspriceText.text = "";
			} else {
				Lock.SetActive (true);
				buspriceText.text = "" + Bus4Price + "Cash";
			}
			
		}
		else if(vehicleNumber == 4) {
			print (vehicleNumber);
			HideVehicles ();
			vehicles [4].SetActive (true);
			if (bus5Lock == 1) {
				Lock.SetActive (false);
				buspriceText.text = "";
			} else {
				Lock.SetActive (true);
				buspriceText.text = "" + Bus5Price + "Cash";
			}
			
		}
		else if(vehicleNumber == 5) {
			print (vehicleNumber);
			HideVehicles ();
			vehicles [5].SetActive (true);
			if (bus6Lock == 1) {
				Lock.SetActive (false);
				buspriceText.text = "";
			} else {
				Lock.SetActive (true);
				buspriceText.text = "" + Bus6Price + "Cash";
			}
		}
		else if(vehicleNumber == 6) {
			print (vehicleNumber);
			HideVehicles ();
			// The seventh model reuses the bus 6 flag and price.
			vehicles [6].SetActive (true);
			if (bus6Lock == 1) {
				Lock.SetActive (false);
				buspriceText.text = "";
			} else {
				Lock.SetActive (true);
				buspriceText.text = "" + Bus6Price + "Cash";
			}
		}
		else if(vehicleNumber == 7) {
			print (vehicleNumber);


			}
			
		// From 7 the number wraps to 1 without changing the visible model.
		if (vehicleNumber == 7) {
			print (vehicleNumber);
			vehicleNumber = 1;
			print (vehicleNumber);
		} else {
			vehicleNumber++;
	}
	}
	void HideVehicles()
	{
		// Deactivates every entry so that the caller's single SetActive(true) leaves exactly one
		// model visible.
		foreach (GameObject i in vehicles) {
			i.SetActive (false);
		}
	}
}
