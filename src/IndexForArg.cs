/*
 * A component carrying one public int, float and string, editable in the Inspector.
 */
using UnityEngine;

public class IndexForArg : MonoBehaviour {

	public int Integer;
	public float Float;
	public string String;
}
