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
