using UnityEngine;
using System.Collections;

/// <summary>
/// Only caches MissionManager; check() is not started here.
/// </summary>
public class MiManager : MonoBehaviour {

    MissionManager mm;
	// Use this for initialization
	void Start () {
        mm = GetComponent<MissionManager>();
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

    IEnumerator check()
    {
        mm.PieceCheck();
        // Runs PieceCheck once and then waits 5 s with no loop, so nothing repeats.
        yield return new WaitForSeconds(5);
    }
}
