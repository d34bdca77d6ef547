/*
 * Activates only the stored SelectedVehicle and points the camera controller at it.
 */
using UnityEngine;
using EVP;

public class MyVehicleManager : MonoBehaviour {
	
	public GameObject[] vehicles;
	void Start () 
	{
		// The stored value is 1-based with a default of 1, so 3 selects vehicles[2].
		int Vehicle = PlayerPrefs.GetInt("SelectedVehicle",1);
		foreach(GameObject go in vehicles)
		{
			go.gameObject.SetActive(false);
			vehicles[Vehicle -1].SetActive(true);
			 
		}
        GameObject.FindObjectOfType<VehicleCameraController>().target = vehicles[Vehicle - 1].gameObject.transform ;
    }
	
}
