using UnityEngine;

/// <summary>
/// One bullet pool of ObjectPoolManager: objectCount copies of bulletPrefab under poolBase.
/// </summary>
[System.Serializable]
public class BulletPool
{
	public BULLETTYPE bulletTypes;
	public int objectCount;
	public GameObject bulletPrefab;
	public Transform poolBase;
}
