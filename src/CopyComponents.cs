/*
 * At start, gathers the GameObject of this object and each descendant transform, then prints how
 * many transforms were found.
 */
using UnityEngine;

public class CopyComponents : MonoBehaviour {
	
	void Start () {
		Transform[] trans = GetComponentsInChildren<Transform>();
		
		GameObject[] gameObj = new GameObject[trans.Length];

		if (trans == null)
			print("null");
		else{
		for(int i = 0; i < trans.Length; i++){
			gameObj[i] = trans[i].gameObject;
		}
		}
		print(trans.Length);
	}
}
