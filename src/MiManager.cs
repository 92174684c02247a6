using UnityEngine;
using System.Collections;

/// <summary>
/// Caches MissionManager and starts check(), which saves the current piece totals.
/// </summary>
public class MiManager : MonoBehaviour {

    MissionManager mm;
	// Use this for initialization
	void Start () {
        mm = GetComponent<MissionManager>();
        StartCoroutine(check());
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
