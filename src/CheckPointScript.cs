/*
 * Shows one checkpoint at a time. The children of Parent are the checkpoints, and when the Player
 * touches the active one it is hidden and detached, and the next child is activated.
 */
using UnityEngine;
 
public class CheckPointScript : MonoBehaviour {
 
    public GameObject Parent;

	void Start () 
	{
		// After the loop only child 0 is active and every other child is hidden.
		int children=Parent.transform.childCount;
		for(int i=0;i<children;i++)
		{
			Parent.transform.GetChild(i).gameObject.SetActive(false);
			Parent.transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag =="Player")
		{
			Parent.transform.GetChild(0).gameObject.SetActive(false);
			// Setting the parent to null takes the touched checkpoint out of Parent, so the next
			// checkpoint becomes child 0. The next one is activated only if a child remains.
			Parent.transform.GetChild(0).transform.parent = null;
			if(Parent.transform.childCount != 0)
			{
				Parent.transform.GetChild(0).gameObject.SetActive(true);
			}
		}
	}
}
