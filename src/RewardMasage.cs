/*
 * Hides every label object on start whenever the Tap object is active.
 */
using UnityEngine;

public class RewardMasage : MonoBehaviour {

	public GameObject Tap;
	public GameObject[] label;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < label.Length; i++) {
			if(Tap.activeSelf)
				label[i].SetActive(false);	
		}
	}
	

}
