using UnityEngine;

/// <summary>
/// One monster pool: objectCount copies of monsterPrefab under poolBase. MonsterPoolManager builds
/// only the entries with isUse set, and its list follows the MONSTERTYPE order.
/// </summary>
[System.Serializable]
public class MonsterPool
{
	public bool isUse;
	public MONSTERTYPE monsterType;
	public int objectCount;
	public GameObject monsterPrefab;
	public Transform poolBase;
}
