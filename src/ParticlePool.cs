using UnityEngine;

/// <summary>
/// One particle pool of ObjectPoolManager: objectCount copies of particlePrefab under poolBase.
/// </summary>
[System.Serializable]
public class ParticlePool
{
	public Particles particleType;
	public int objectCount;
	public GameObject particlePrefab;
	public Transform poolBase;
}
