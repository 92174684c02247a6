/*
 * Keeps this GameObject alive when a new scene loads.
 */
using UnityEngine;

public class DontDestoryOnLoadThidGameObject : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad(this.gameObject);
	}


}
