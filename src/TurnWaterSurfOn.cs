/*
 * Toggles a water look on the chosen vehicle each time the Player enters the trigger: hidden wheel
 * meshes, shown wheel children and spray on, then all restored on the next entry.
 */
using EVP;
using UnityEngine;

public class TurnWaterSurfOn : MonoBehaviour {
	public GameObject[] wheels;
	public GameObject streemspray = null;
	void OnEnable()
	{

		// The inspector array must already hold at least four slots, and Find returns null for any
		// name it cannot find.
		wheels[0] = GameObject.Find ("FL");
		wheels[1] = GameObject.Find ("FR");
		wheels[2] = GameObject.Find ("RL");
		wheels[3] = GameObject.Find ("RR");

	}

	void Start () {
		// The selection screen saves this number 1-based, so vehicle 3 maps to index 2.
		int selectedVehicle = PlayerPrefs.GetInt ("SelectedVehicle", 1);
		streemspray= 
		FindObjectOfType<VehicleManager> ().vehicles [selectedVehicle - 1].gameObject.transform.GetChild(0).gameObject;


	

		
	}

	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.tag == "Player") {
			print ("Hello");
		
			foreach(GameObject i in wheels)
			{
				print ("Hello");

				i.GetComponent<MeshRenderer> ().enabled = false;
				i.transform.GetChild (0).gameObject.SetActive (true);
			}
			// The wheels were switched above either way, and this branch decides whether that
			// stands or is undone.
			if (streemspray.activeInHierarchy == false) {
				streemspray.SetActive (true);
			} else {
				streemspray.SetActive (false);
				foreach (GameObject i in wheels) {
					print ("Hello");

					i.GetComponent<MeshRenderer> ().enabled = true;
					i.transform.GetChild (0).gameObject.SetActive (false);
				}
			}
		}
	}
}
