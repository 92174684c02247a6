using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A spawn point. Once enabled and the pools are loaded, it waits spawnDelay and then takes
/// spawnCount monsters from ObjectPoolManager, one every repeatTime seconds, placing each here and
/// starting it with MonsterAIControl.SpawnMonster. Spawn i uses monsterTypes and monsterLevels at
/// i modulo their lengths; LevelManager overwrites monsterLevels[0].
/// </summary>
public class SpawnRepeatMonster : MonoBehaviour
{
	public MONSTERTYPE[] monsterTypes = { MONSTERTYPE.BIG_BLACK };
	public MonsterLevel[] monsterLevels = { MonsterLevel.Level_1 };
	public MonsterStartType monsterStartType;
	public Transform[] patrolPoints = new Transform[0];

	public int spawnCount = 1;
	public float spawnDelay;
	public float repeatTime = 1f;

	//웨이브 클리어 카운트에 들어가는 몬스터인지
	public bool isWaveClearMonster = true;
	public bool isHitRunner;
	//스폰 때 입힐 방어구
	public ArmorPartsType[] armorTypes = new ArmorPartsType[0];

	void OnEnable()
	{
		StartCoroutine(SpawnRepeat());
	}

	IEnumerator SpawnRepeat()
	{
		yield return new WaitUntil(() => ObjectPoolManager.isLoaded);

		yield return new WaitForSeconds(spawnDelay);

		for(int i = 0; i < spawnCount; i++)
		{
			Spawn(i);

			yield return new WaitForSeconds(repeatTime);
		}
	}

	void Spawn(int spawnIndex)
	{
		GameObject monsterObj = ObjectPoolManager.CallMonster(monsterTypes[spawnIndex % monsterTypes.Length]);
		// A live monster is a root object (WindowBreak and the blood decals take transform.root as
		// the monster); DisposeDelay puts it back in its pool box.
		monsterObj.transform.parent = null;
		monsterObj.transform.rotation = transform.rotation;

		// The agent is switched off while the body moves and on again, so it starts here too and
		// does not pull the monster back to where it was.
		NavMeshAgent agent = monsterObj.GetComponent<NavMeshAgent>();
		agent.enabled = false;
		monsterObj.transform.position = transform.position;
		agent.enabled = true;

		MonsterAIControl monster = monsterObj.GetComponent<MonsterAIControl>();
		monster.isWaveClearMonster = isWaveClearMonster;
		monster.isHitRunner = isHitRunner;
		monster.SpawnMonster(monsterStartType, monsterLevels[spawnIndex % monsterLevels.Length], patrolPoints, this);

		if(armorTypes.Length > 0)
		{
			monster.SetArmor(armorTypes);
		}

		GameManager.SetMonsterCount(1);

		List<MonsterAIControl> monControl = Singleton<WaveManager>.GetInstance.monControl;
		if(!monControl.Contains(monster))
		{
			monControl.Add(monster);
		}
	}
}
