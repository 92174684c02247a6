/*
 * Holds the survivor table as an asset. Each SurvivorDatas names one survivor type and lists one
 * SurvivorDatasIndex per level, and the lookups reach these by type and by index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SurvivorDataBase : ScriptableObject {

	public SurvivorDatas[] survivorData;
	
	public SurvivorDatas Get(int index)
	{
		return survivorData[index];
	}
	
	public SurvivorDatas GetBySurvivorType(SurvivorType survivorType)
	{
		// Array.Find gives the first entry of that type, or null when none matches; the two
		// methods below dereference that result, so a type with no entry throws.
		return Array.Find(survivorData, x=> x.survivorType == survivorType);
	}
	
	public int UpgradeCount(SurvivorType survivorType) 
	{
		return Array.Find(survivorData, x=> x.survivorType == survivorType).survivorDatasList.Count;
	}
	
	public SurvivorDatasIndex SurvivorStatData(SurvivorType survivorType, int statIndex)
	{
		// statIndex and GetSurvivorDatasIndex's survivorLevel are zero-based list positions, so a
		// value at or past UpgradeCount throws ArgumentOutOfRangeException.
		return Array.Find(survivorData, x=> x.survivorType == survivorType).survivorDatasList[statIndex];
	}
}

[Serializable]
public class SurvivorDatas
{
	public string survivorName;
	public SurvivorType survivorType;
	public List<SurvivorDatasIndex> survivorDatasList = new List<SurvivorDatasIndex>();
	public int currentlevel = 1;
	public int currentUpgradePiece;
	public bool isHave;
	public string survivorStory;
	
	public SurvivorDatasIndex GetSurvivorDatasIndex(int survivorLevel)
	{
		return survivorDatasList[survivorLevel];
	}
}

/// <summary>
/// The bonuses of one survivor level, as fractions (0.25 fills the shop bar), plus the gold and
/// parts the next upgrade needs.
/// </summary>
[Serializable]
public class SurvivorDatasIndex
{
	public int upgradePrice;
	public int upgradePiece;
	public float increaseHP;
	public float increaseDamage;
	public float increaseMagazine;
	public float decreaseReloadSpeed;
	public float decreaseFireRate;
	public float chanceOfItemDrop;
}
