/*
 * When a Player-tagged collider enters the trigger, points the vehicle manager's input and the
 * main camera's target and fixed position at newVehicle, so control passes to that vehicle.
 */
using EVP;
using UnityEngine;

public class TransferControlsScript : MonoBehaviour {
	public VehicleController newVehicle;
	public VehicleManager vm;
	public Transform TargetFixedPos;
	
	void Start () {
		

	}

	void OnTriggerEnter(Collider other)
	{
		print ("transfered");
		if (other.gameObject.tag == "Player") {
			print ("transfered now");
		
			vm.GetComponent<VehicleStandardInput> ().target = newVehicle;
			Camera.main.GetComponent<VehicleCameraController> ().target = newVehicle.transform;
			Camera.main.GetComponent<VehicleCameraController> ().targetFixedPosition = TargetFixedPos;
		}
	}

}
