using UnityEngine;

/// <summary>
/// One item pool of ObjectPoolManager: objectCount copies of itemPrefab under poolBase. The list
/// follows the Items order (entry k holds value k + 1).
/// </summary>
[System.Serializable]
public class ItemPool
{
	public Items itemTypes;
	public int objectCount;
	public GameObject itemPrefab;
	public Transform poolBase;
}
