/*
 * A persistent singleton whose first Awake builds one ObjectPool for each configured particle,
 * bullet, item, decal and monster entry, keyed by type enum. Each pool is filled by a factory
 * lambda that instantiates the prefab under the entry's pool base and binds the new PoolableObject
 * to its pool. Static helpers pop monsters and particles by type, and the return-to-box methods
 * reparent objects to their pool base. monsterList backs ActiveMonsters and is rebuilt from the
 * monster pools after every scene load. PoolableObject is the shared base component: Create binds
 * and hides it, and Dispose hides it and pushes it back.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;

public class ObjectPoolManager : DontDestroySingleton<ObjectPoolManager>
{
	public List<BulletPool> bulletPoolList;
	public List<ItemPool> itemPoolList;
	public List<DecalPool> decalPoolList;
	public List<MonsterPool> monsterPoolList;
	public List<ParticlePool> particlePoolList;
	
	public Dictionary<BULLETTYPE, ObjectPool<PoolableObject>> bulletBoxPool = 
		new Dictionary<BULLETTYPE, ObjectPool<PoolableObject>>();
	
	public Dictionary<Items, ObjectPool<PoolableObject>> itemBoxPool = 
		new Dictionary<Items, ObjectPool<PoolableObject>>();
				
	public Dictionary<DecalType, ObjectPool<PoolableObject>> decalBoxPool = 
		new Dictionary<DecalType, ObjectPool<PoolableObject>>();
		
	public Dictionary<MONSTERTYPE, ObjectPool<PoolableObject>> monsterBoxPool = 
		new Dictionary<MONSTERTYPE, ObjectPool<PoolableObject>>();
	
	public Dictionary<Particles, ObjectPool<PoolableObject>> particleBoxPool = 
		new Dictionary<Particles, ObjectPool<PoolableObject>>();
	
	private int bulletIndex;
	private bool bulletCreateEnd;
	
	private int itemIndex;
	private bool itemCreateEnd;
	
	private int decalIndex;
	private bool decalCreateEnd;
	
	private int monsterIndex;
	
	private int particleIndex;
	
	/// <summary>
	/// Shared by ActiveMonsters; rebuilt from the monster pools at startup and after every scene
	/// load.
	/// </summary>
	public static List<MonsterAIControl> monsterList = null;
	
	/// <summary>
	/// Static, so the pools are built only once even if Awake runs on another instance.
	/// </summary>
	private static bool isCreated = false;
	
	public static bool isLoaded = false;
	
	public override void Awake()
	{
		base.Awake();
		// Returns before building anything when the pools already exist or this component is
		// disabled.
		if(isCreated || !base.enabled)
			return;
		isCreated = true;
		
		
		particleIndex = 0;
		while(particleIndex < particlePoolList.Count)
		{
			// Entry fields are copied into locals declared inside the loop, so each factory lambda
			// keeps its own prefab, parent and key whenever the pool calls it.
			int tempNum = particlePoolList[particleIndex].objectCount;
			Particles tempIndex = particlePoolList[particleIndex].particleType;
			GameObject tempPrefab = particlePoolList[particleIndex].particlePrefab;
			Transform partBase = particlePoolList[particleIndex].poolBase;
		
			
			// The factory looks up its own pool in the dictionary, so the Add must finish before
			// Allocate runs the factory.
			particleBoxPool.Add(tempIndex, new ObjectPool<PoolableObject>(tempNum, 
				(index) => 
				{
				GameObject tempObject = Instantiate(tempPrefab) as GameObject;
				tempObject.gameObject.transform.parent = partBase;
				PoolableObject particleCol = tempObject.GetComponent<PoolableObject>();
				particleCol.Create(particleBoxPool[tempIndex]);
				return particleCol;
			}));
			
			particleBoxPool[tempIndex].Allocate((int)tempIndex);
			
			particleIndex++;
		}
		
		bulletIndex = 0;
		while(bulletIndex < bulletPoolList.Count)
		{
			int tempNum = bulletPoolList[bulletIndex].objectCount;
			BULLETTYPE tempIndex = bulletPoolList[bulletIndex].bulletTypes;
			GameObject tempPrefab = bulletPoolList[bulletIndex].bulletPrefab;
			Transform bulBase = bulletPoolList[bulletIndex].poolBase;
		
			
			bulletBoxPool.Add(tempIndex, new ObjectPool<PoolableObject>(tempNum, 
				(index) => 
				{
				GameObject tempObject = Instantiate(tempPrefab) as GameObject;
				tempObject.gameObject.transform.parent = bulBase;
				PoolableObject bulletCol = tempObject.GetComponent<PoolableObject>();
				bulletCol.Create(bulletBoxPool[tempIndex]);
				return bulletCol;
			}));
			
			bulletBoxPool[tempIndex].Allocate((int)tempIndex);
			
			bulletIndex++;
		}
		
		itemIndex = 0;
		while(itemIndex < itemPoolList.Count)
		{
			
			
			// Unlike the particle and bullet loops, this factory reads the shared itemIndex field.
			// For earlier entries it uses the current entry; once itemIndex reaches the last entry
			// the flag latches, and the entry becomes the pool's index argument minus one, which
			// also overwrites itemIndex.
			itemBoxPool.Add(itemPoolList[itemIndex].itemTypes, new ObjectPool<PoolableObject>(itemPoolList[itemIndex].objectCount, 
				(index) => 
				{
				if(itemIndex+1 >= itemPoolList.Count)
					itemCreateEnd = true;
				
				if(itemCreateEnd)
					itemIndex = index-1;
				
				GameObject tempObject = Instantiate(itemPoolList[itemIndex].itemPrefab) as GameObject;
				tempObject.gameObject.transform.parent = itemPoolList[itemIndex].poolBase;
				PoolableObject itemCol = tempObject.GetComponent<PoolableObject>();
				itemCol.Create(itemBoxPool[itemPoolList[itemIndex].itemTypes]);
				return itemCol;
			}));
			itemBoxPool[itemPoolList[itemIndex].itemTypes].Allocate((int)itemPoolList[itemIndex].itemTypes);

			itemIndex++;
		}
		
		decalIndex = 0;
		while(decalIndex < decalPoolList.Count)
		{
			
			// Same scheme as for items, using decalIndex and decalCreateEnd; each created decal
			// picks a random prefab from the entry's array.
			decalBoxPool.Add(decalPoolList[decalIndex].decalType, new ObjectPool<PoolableObject>(decalPoolList[decalIndex].objectCount, 
				(index) => 
				{
					if(decalIndex+1 >= decalPoolList.Count)
						decalCreateEnd = true;
				
					if(decalCreateEnd)
						decalIndex = index-1;
				
					GameObject tempObject = Instantiate(decalPoolList[decalIndex].decalPrefab[UnityEngine.Random.Range(0,decalPoolList[decalIndex].decalPrefab.Length)]) as GameObject;
					tempObject.gameObject.transform.parent = decalPoolList[decalIndex].poolBase;
					PoolableObject decalCol = tempObject.GetComponent<PoolableObject>();
					decalCol.Create(decalBoxPool[decalPoolList[decalIndex].decalType]);
					return decalCol;
				}
		
				));
			decalBoxPool[decalPoolList[decalIndex].decalType].Allocate((int)decalPoolList[decalIndex].decalType);

			decalIndex++;
		}

		
		
		monsterList = new List<MonsterAIControl>();
		monsterIndex = 0;
		while(monsterIndex < monsterPoolList.Count)
		{
			monsterBoxPool.Add(monsterPoolList[monsterIndex].monsterType, new ObjectPool<PoolableObject>(monsterPoolList[monsterIndex].objectCount, 
				(index) => 
				{

				// This factory reads monsterIndex when it is called and adds each new monster to
				// monsterList.
				GameObject tempObject = Instantiate(monsterPoolList[monsterIndex].monsterPrefab) as GameObject;
				tempObject.gameObject.transform.parent = monsterPoolList[monsterIndex].poolBase;
				PoolableObject monsterCol = tempObject.GetComponent<PoolableObject>();
				monsterCol.Create(monsterBoxPool[monsterPoolList[monsterIndex].monsterType]);
				monsterList.Add(tempObject.GetComponent<MonsterAIControl>());
				return monsterCol;
			}));

			monsterBoxPool[monsterPoolList[monsterIndex].monsterType].Allocate((int)monsterPoolList[monsterIndex].monsterType);
			monsterIndex++;
		}
		
		// Replaces the list filled by the factories with one built after every monster has been
		// pushed back.
		ResetMonsterList();
			
		isLoaded = true;
	}
	
	void OnLevelWasLoaded(int level)
	{	
		ResetMonsterList ();
	}
	
	void ResetMonsterList()
	{
		monsterList = new List<MonsterAIControl>();
		// Types are taken by casting 0 to count-1, so a MONSTERTYPE whose value lies outside that
		// range is never visited; types without a pool are skipped.
		for(int j = 0; j < Enum.GetNames(typeof(MONSTERTYPE)).Length; j++)
		{
			MONSTERTYPE tempMonType = (MONSTERTYPE)j;
			if(monsterBoxPool.ContainsKey(tempMonType))
			{
				monsterBoxPool[tempMonType].PushAllObject();
				foreach(PoolableObject po in monsterBoxPool[tempMonType].objStack)
				{
					monsterList.Add(po.gameObject.GetComponent<MonsterAIControl>());
				}
			}
		}
	}
	
	public static GameObject CreateMonster(MONSTERTYPE monType)
	{
		// Clones the first pooled monster of the type as a new object outside the pool; the
		// dictionary lookup throws if the type has no pool.
		GameObject tempObject = Instantiate(DontDestroySingleton<ObjectPoolManager>.GetInstance.monsterBoxPool[monType].objList[0].gameObject) as GameObject;
		return tempObject;
	}
	
	public static GameObject CallMonster(MONSTERTYPE monType)
	{
		// The dictionary lookup throws KeyNotFoundException for a type with no configured pool.
		GameObject monsterTemp = DontDestroySingleton<ObjectPoolManager>.GetInstance.monsterBoxPool[monType].PopObject((int)monType).gameObject;
		return monsterTemp;
	}
	
	public static GameObject CallParticle(Particles particleType)
	{
		GameObject particleTemp = DontDestroySingleton<ObjectPoolManager>.GetInstance.particleBoxPool[particleType].PopObject((int)particleType).gameObject;
		return particleTemp;
	}
	
	public static List<MonsterAIControl> ActiveMonsters()
	{
		// Builds a new list on each call, holding monsters that are both alive and active.
		return monsterList.FindAll(x =>x.isLive && x.gameObject.activeSelf);
	}
	
	
	public void ReturnToBox(BULLETTYPE _bulletType, PoolableObject bulletCol, Transform obj)
	{
		
		obj.parent = bulletPoolList.Find(x=>x.bulletTypes == _bulletType).poolBase;
		// Bullets, items and decals are also moved to the world origin; monsters and particles
		// keep their position.
		obj.position = Vector3.zero;
	}
	
	public void ItemReturnToBox(Items _itemType, PoolableObject itemCol, Transform obj)
	{
		obj.parent = itemPoolList[itemPoolList.FindIndex(x=>x.itemTypes == _itemType)].poolBase;
		obj.position = Vector3.zero;
		
	}
	
	public void DecalReturnToBox(DecalType _decalType, PoolableObject decalCol, Transform obj)
	{
		obj.parent = decalPoolList[decalPoolList.FindIndex(x=>x.decalType == _decalType)].poolBase;
		obj.position = Vector3.zero;
	}
	
	public void MonsterReturnToBox(MONSTERTYPE _monsterType, Transform obj)
	{
		obj.parent = monsterPoolList[monsterPoolList.FindIndex(x=>x.monsterType == _monsterType)].poolBase;
	}
	
	public void ParticleReturnToBox(Particles _particleType, Transform obj)
	{
		obj.parent = particlePoolList[particlePoolList.FindIndex(x=>x.particleType == _particleType)].poolBase;
	}
	
	/// <summary>
	/// Pushes back one pool per frame, marks each listed monster as not alive instead of pushing
	/// the monster pools, then forces a garbage collection before a final frame.
	/// </summary>
	public System.Collections.IEnumerator RecallAllObjects ()
	{
		foreach(KeyValuePair<BULLETTYPE, ObjectPool<PoolableObject>> values in bulletBoxPool)
		{
			values.Value.PushAllObject();
			yield return null;
		}
		
		foreach(KeyValuePair<Items, ObjectPool<PoolableObject>> values in itemBoxPool)
		{
			values.Value.PushAllObject();
			yield return null;
		}
		
		foreach(KeyValuePair<DecalType, ObjectPool<PoolableObject>> values in decalBoxPool)
		{
			values.Value.PushAllObject();
			yield return null;
		}
		
		foreach(KeyValuePair<Particles, ObjectPool<PoolableObject>> values in particleBoxPool)
		{
			values.Value.PushAllObject();
			yield return null;
		}

		for(int i = 0; i < monsterList.Count; i++)
		{
			monsterList[i].isLive = false;
		}

		GC.Collect();
		yield return null;
	}

}
[System.Serializable]
public class PoolableObject : MonoBehaviour
{
	public bool isPoolableUnit;
	public bool isActive = false;
	
	protected ObjectPool<PoolableObject> pPool;
	
	/// <summary>
	/// Called by a pool factory: binds the object to its owning pool, runs Init, then leaves it
	/// hidden and marked inactive.
	/// </summary>
	public virtual void Create(ObjectPool<PoolableObject> pool)
	{
		this.isPoolableUnit = true;
		pPool = pool;
		Init();
		gameObject.SetActive(false);
		isActive = false;
	}
	
	public virtual void Init(){}
	
	public virtual void Dispose()
	{
		// Deactivates the object, then pushes it into the pool that Create stored, so Create must
		// have run first.
		gameObject.SetActive(false);
		pPool.PushObject(this);
		
	}
	
	public virtual void OnEnableContents()
	{
		isActive = true;
	}
	
	public virtual void OnDisableContents()
	{
		isActive = false;
	}
}
