using UnityEngine;

public class RotateWheelScript : MonoBehaviour 
{
	public Transform  Wheel;
	// Update is called once per frame
	void Update () 
	{
	 transform.rotation = Wheel.rotation;	
	}
}
