using UnityEngine;

/// <summary>
/// On a boss root: meshObject is the object whose mesh receives the blood decals.
/// </summary>
public class MeshLink : MonoBehaviour
{
	public GameObject meshObject;
}
