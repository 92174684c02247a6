using UnityEngine;

/// <summary>
/// On a collider that stands for another object: hits on it are passed to targetObject (the
/// ZombieWoman it belongs to).
/// </summary>
public class FindTargetObject : MonoBehaviour
{
	public GameObject targetObject;
}
