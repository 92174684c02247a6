using UnityEngine;

/// <summary>
/// One decal pool of ObjectPoolManager: objectCount decals, each a random one of decalPrefab,
/// under poolBase. The list follows the DecalType order (entry k holds value k + 1).
/// </summary>
[System.Serializable]
public class DecalPool
{
	public DecalType decalType;
	public int objectCount;
	public GameObject[] decalPrefab;
	public Transform poolBase;
}
