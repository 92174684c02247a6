using UnityEngine;

public class AdsButtonManager : MonoBehaviour {

    /// <summary>
    /// Inspector-assigned ad buttons; this script only holds the array.
    /// </summary>
    public GameObject[] AdsButton;

    // Use this for initialization
    void Start ()
    {
     
    }
	
	// Update is called once per frame
	void Update () {
    }
}
