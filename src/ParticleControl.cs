using System.Collections;
using UnityEngine;

/// <summary>
/// A pooled particle effect. Spawnparticles plays every particle system on it and, after
/// duration seconds, puts the object back in its particle pool.
/// </summary>
public class ParticleControl : PoolableObject
{
	public float duration = 1f;

	public void Spawnparticles(Particles particleType)
	{
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>();

		for(int i = 0; i < particles.Length; i++)
		{
			particles[i].Play();
		}

		StartCoroutine(ReturnParticle(particleType));
	}

	IEnumerator ReturnParticle(Particles particleType)
	{
		yield return new WaitForSeconds(duration);

		ObjectPoolManager.GetInstance.ParticleReturnToBox(particleType, transform);
		Dispose();
	}
}
