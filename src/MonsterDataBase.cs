using UnityEngine;
using System;

public class MonsterDataBase : ScriptableObject {
	
	public Monster[] monster;
	public MonsterHealthData[] monsterHealthDataList;
	
	/// <summary>
	/// Throws on an index outside the array.
	/// </summary>
	public Monster Get (int index)
	{
		return monster[index];
	}
	
	public Monster GetByMonsterType (MONSTERTYPE monsterType)
	{
		for(int i = 0; i < monster.Length; i++)
		{
			if(monster[i].monsterType == monsterType) {
				return monster[i];
			}
		}
		// A type not found returns a new default Monster instead of null.
		return new Monster();
	}
	
	public int GetMonsterHealth(MONSTERTYPE monType, int levelIndex)
	{
		if(levelIndex < 0) levelIndex = 0;
		// Negative levels are clamped to 0. An unknown type makes Find return the struct or class
		// default; a level past the list's end throws.
		return Array.Find(monsterHealthDataList, x=>x.monsterType == monType).healthAmountList[levelIndex];
	}
}

/// <summary>
/// One monster kind's base values. Speeds are in units per second, angles in degrees.
/// </summary>
[Serializable]
public class Monster
{
	public MONSTERTYPE monsterType;
	public float maxHealth;
	public float moveSpeed;
	public float rotationSpeed;
	public float fallSpeed;
	public float standSpeed;
	public float attackDistance;
	public float attackAngle;
	public float eysSightDistance;
	public float eysSightAngle;
	public float behaviorEyeSightAngle;
	public int gold;
	public int exp;
	public MonsterAttackData normalAttackData = new MonsterAttackData();
}

/// <summary>
/// One attack: attackPower is the base power, damage what a hit takes from the player's health,
/// colliderDelay the seconds before the attack sound.
/// </summary>
[Serializable]
public class MonsterAttackData
{
	public float attackPower;
	public float damage;
	public float colliderDelay;
}

/// <summary>
/// The health of one monster kind, indexed by (int)MonsterLevel.
/// </summary>
[Serializable]
public class MonsterHealthData
{
	public MONSTERTYPE monsterType;
	public int[] healthAmountList;
}

/// <summary>
/// The level-scaled values of a spawned monster.
/// </summary>
[Serializable]
public struct IncreaseLevelSet
{
	public float incHP;
	public float incSpeed;
	public float incAttackPower;
}
