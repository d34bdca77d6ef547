/*
 * Runs one passenger stop in one of two roles, chosen by this object's tag. A ParkingPos trigger
 * snaps the Player onto the spot, switches to ParkingCam and starts the Characters walking their
 * splines, then hands the bus back after 7 seconds. A ParkingEnd trigger stops, hides and counts
 * each arriving passenger in a static counter. When the count reaches Total_no_of_char it
 * activates FinalPosition and switches back to the main camera.
 */
using UnityEngine;

public class ParkingPositionScript : MonoBehaviour 
{
    Quaternion rotation;
    public GameObject ParkingCam;
    public GameObject MainCam;

    public GameObject[] Characters;
    public GameObject FinalPosition;
    public int Total_no_of_char;

    /// <summary>
    /// Static, so every instance shares one count, and each Start resets it to 0.
    /// </summary>
    static int no_Of_char=0;

	void Start () 
	{
		FinalPosition.SetActive(false);
        no_Of_char = 0;
        print("o na" + no_Of_char);
    }
	
	void OnTriggerEnter(Collider other)
	{
        if(other.gameObject.tag =="Player" && this.gameObject.tag == "ParkingPos")
        {
		    rotation = other.transform.rotation;
			other.GetComponent<Rigidbody>().isKinematic = true;
			// Keeps the bus's height and takes the trigger's x and z.
			other.transform.position = new Vector3(this.transform.position.x,other.transform.position.y,this.transform.position.z);
			other.transform.rotation= transform.rotation;
			
			MainCam.SetActive(false);
			ParkingCam.SetActive(true);

            print("o teri");
           for (int i = 0; i < Characters.Length; i++)
            {
               Characters[i].GetComponent<Animator>().SetBool("walk",true);
               Characters[i].GetComponent<SWS.splineMove>().enabled = true;
                print("o9" + no_Of_char);

            }
            Invoke("falseiKinemetic", 7);
        }

		if(other.gameObject.tag == "Passengers" && this.gameObject.tag == "ParkingEnd")
		{
           
            no_Of_char++;
            print("o" + no_Of_char + other.gameObject.name);
            other.GetComponent<Animator>().SetBool("walk",false);
            other.GetComponent<SWS.splineMove>().enabled = false;
            other.gameObject.SetActive(false);
                // For example, with Total_no_of_char 3 the third arrival activates FinalPosition.
                if (no_Of_char == Total_no_of_char)
                {
                    FinalPosition.SetActive(true);
                    MainCam.SetActive(true);
                    ParkingCam.SetActive(false);
                    print("o na" + no_Of_char);
			    }	
		}
	}
   /// <summary>
   /// Restores the rotation saved on entry and turns physics back on, then hides this trigger so
   /// the stop runs only once.
   /// </summary>
   void falseiKinemetic()
    {
        GameObject.FindWithTag("Player").transform.rotation = rotation;
        GameObject.FindWithTag("Player").GetComponent<Rigidbody>().isKinematic = false;
        this.gameObject.SetActive(false);
    }
}
