/*
 * Plays hit and surface effects through one shared singleton. Monster hits and destroys both take
 * a pooled HIT particle from ObjectPoolManager, place it and detach it, while a player hit
 * instantiates a random prefab. PlayDecalEffect picks a shared emitter by surface tag, moves it to
 * the hit point and emits it with its child emitters. The blood decal members hand out a size and
 * a random texture for other code to use.
 */
using UnityEngine;

public class ParticleManager : Singleton<ParticleManager> {

	[Header("[ Monster Blood ]")]
	public GameObject[] bloodSplatterObjs;
	public GameObject[] bloodSplashObjs;
	public GameObject[] playerBloodSplatterObjs;

	[Header("[ Decal Effect ]")]
	public ParticleEmitter decalDirtParticle;		// Ground
	/// <summary>
	/// The child emitters of each effect, set in the inspector; PlayDecalEffect emits them with it.
	/// </summary>
	public ParticleEmitter[] childDecalDirtParticle;
	public ParticleEmitter decalMetalParticle;      // Metal, MonsterArmor
	public ParticleEmitter[] childDecalMetalParticle;
	public ParticleEmitter decalWoodParticle;		// Wood
	public ParticleEmitter[] childDecalWoodParticle;

	[Header("[ Blood Decal ]")]
	public Texture2D[] bloodDecals;
	public Color bloodColor;
	public float bloodDecalSize = 1.0f;



	void Start() {

	}

	public void PlayBloodHitParticle(Vector3 pos, Quaternion rot)
	{
		// Setting parent to null last keeps the world position and rotation just set and leaves
		// the particle without a parent.
		ParticleControl tempParticle = ObjectPoolManager.CallParticle(Particles.HIT).GetComponent<ParticleControl>();
        tempParticle.Spawnparticles(Particles.HIT);
        tempParticle.gameObject.transform.position = pos;
		tempParticle.gameObject.transform.rotation = rot;
		tempParticle.gameObject.transform.parent = null;
	}

	public void PlayPlayerBloodHitParticle(Vector3 pos, Quaternion rot)
	{
		// Random.Range with ints excludes the maximum, so every prefab can be picked; with an
		// empty array it returns 0 and the index throws.
		int tempRandom        = Random.Range(0, playerBloodSplatterObjs.Length);
		GameObject temp       = Instantiate(playerBloodSplatterObjs[tempRandom], pos, rot) as GameObject;
	}

	public void PlayBloodDestroyParticle(Vector3 pos, Quaternion rot)
	{
		ParticleControl tempParticle = ObjectPoolManager.CallParticle(Particles.HIT).GetComponent<ParticleControl>();
        tempParticle.Spawnparticles(Particles.HIT);
        tempParticle.gameObject.transform.position = pos;
		tempParticle.gameObject.transform.rotation = rot;
		tempParticle.gameObject.transform.parent   = null;
    }

	public void PlayDecalEffect(Vector3 pos, string tag)
	{
		// Each surface has one emitter, so every call moves it; only the main emitter is
		// repositioned, and the child emitters emit from where they are. MonsterArmor reuses the
		// metal emitters, and any other tag emits nothing.
		switch(tag)
		{
		case "Dirt":
			decalDirtParticle.transform.position = pos;
			decalDirtParticle.Emit();
			
			for(int i = 0; i < childDecalDirtParticle.Length; i++)
			{
				childDecalDirtParticle[i].Emit();
			}
			break;
		case "Metal":
			decalMetalParticle.transform.position = pos;
			decalMetalParticle.Emit();
			
			for(int i = 0; i < childDecalMetalParticle.Length; i++)
			{
				childDecalMetalParticle[i].Emit();
			}
			break;
		case "Wood":
			decalWoodParticle.transform.position = pos;
			decalWoodParticle.Emit();
			
			for(int i = 0; i < childDecalWoodParticle.Length; i++)
			{
				childDecalWoodParticle[i].Emit();
			}
			break;
		case "MonsterArmor":
			decalMetalParticle.transform.position = pos;
			decalMetalParticle.Emit();

			for(int i = 0; i < childDecalMetalParticle.Length; i++)
			{
				childDecalMetalParticle[i].Emit();
			}
			break;
		}
	}

	public float BloodDecalSize
	{
		get
		{
			return bloodDecalSize;
		}
	}

	public Texture2D GetRandomBloodDecal()
	{
		// As with the player blood prefabs, the upper bound is excluded, so the index runs from 0
		// to Length - 1.
		int tempRandom = Random.Range(0, bloodDecals.Length);
		return bloodDecals[tempRandom];
	}

}
