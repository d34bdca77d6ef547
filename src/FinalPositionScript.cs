/*
 * Runs the final parking stop in one of two roles, chosen by this object's tag. A FinalPos trigger
 * snaps the Player onto the spot, switches to ParkingCam and starts the Characters walking their
 * splines, then hands control back after 4 seconds. A ParkingEnd trigger counts arriving
 * passengers in a static counter, which GamePlayScript.Start resets to 0. When the count reaches
 * No_Of_Parking it shows the completion screen, and 1.5 seconds later it runs the completion ad.
 */
using UnityEngine;

public class FinalPositionScript : MonoBehaviour {
 
    public GameObject ParkingPos;
    public GameObject[] Characters;
    public GameObject ParkingCam;
    public GameObject MainCam;
    Quaternion rotation;
    /// <summary>
    /// iscomp starts true and turns false once completion fires, so later passengers on this
    /// instance are not counted.
    /// </summary>
    bool iscomp; 
    public int No_Of_Parking;
    public static int current_No_Of_Parking=0;

	void Start () 
	{
		ParkingPos.SetActive(false);
		iscomp = true;
        print(current_No_Of_Parking);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag =="Player" && this.gameObject.tag == "FinalPos")
		{
			rotation = other.transform.rotation;
			other.GetComponent<Rigidbody>().isKinematic = true;
			// Keeps the bus's own height and takes only the trigger's x and z.
			other.transform.position = new Vector3(this.transform.position.x,other.transform.position.y,this.transform.position.z);
			other.transform.rotation= transform.rotation;
			
			MainCam.SetActive(false);
			ParkingCam.SetActive(true);
			foreach(GameObject go in Characters)
			{
				go.SetActive(true);
				go.GetComponent<Animator>().SetBool("walk",true);
				go.GetComponent<SWS.splineMove>().enabled = true;
			}
 
			// Invoked by name after 4 seconds of scaled time.
			Invoke("falseiKinemetic",4);
		}

		if(other.gameObject.tag == "Passengers" && this.gameObject.tag == "ParkingEnd" && iscomp == true)
		{
            current_No_Of_Parking++;
            print(current_No_Of_Parking);

            foreach (GameObject go in Characters)
			{
				go.GetComponent<Animator>().SetBool("walk",false);
				go.GetComponent<SWS.splineMove>().enabled = false;
				go.SetActive(false);
			}
				// For example, with No_Of_Parking 2 the first arrival sets the count to 1 and only
				// logs, and the second sets it to 2 and ends the level.
				if(current_No_Of_Parking == No_Of_Parking)
				{
					iscomp = !iscomp;
					print("yes here" + current_No_Of_Parking);
					FindObjectOfType<GamePlayScript>().ShowGameComplete();
					Invoke("GameCompleteAd",1.5f);
				}
				else
				{
					print("hera i am" + current_No_Of_Parking);
				}
		}
     }

    public void GameCompleteAd()
    {
        FindObjectOfType<GamePlayScript>().GameCompleteAD();
    }

    /// <summary>
    /// Puts back the rotation saved on entry, returns the Player to physics and re-enables
    /// ParkingPos and the main camera. It then hides this trigger so it cannot fire again.
    /// </summary>
    void falseiKinemetic()
	{
		GameObject.FindWithTag("Player").transform.rotation = rotation;
		GameObject.FindWithTag("Player").GetComponent<Rigidbody>().isKinematic = false;
		ParkingPos.SetActive(true);
		ParkingCam.SetActive(false);
		MainCam.SetActive(true);
		this.gameObject.SetActive(false);
	}
}
