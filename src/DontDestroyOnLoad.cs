/*
 * Keeps this object across scene loads and destroys any later duplicate of this component type.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour
{
    public void Awake ()
    {
        DontDestroyOnLoad(this);
 
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }
}
