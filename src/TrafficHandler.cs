/*
 * Pauses this object's spline movement while a Player-tagged collider stays in its trigger, and
 * resumes it when that collider leaves.
 */
using UnityEngine;

public class TrafficHandler : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			GetComponent<SWS.splineMove> ().Pause (0);
		}

	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			GetComponent<SWS.splineMove> ().Resume ();
		}
	}
}
