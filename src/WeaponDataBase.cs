using UnityEngine;
using System;
using System.Collections.Generic;

public class WeaponDataBase : ScriptableObject {
	
	public WeaponDatas[] weaponData;
	
	public WeaponDatas Get(int index)
	{
		return weaponData[index];
	}
	
	public WeaponDatas GetByItemType(WeaponType weaponType)
	{
		// Returns null when no entry has this weaponType.
		return Array.Find(weaponData, x=> x.weaponType == weaponType);
	}
	
	public int UpgradeCount(WeaponType weaponType) 
	{
		// Both this and WeaponStatData throw when the type is absent; statIndex must be within the
		// list.
		return Array.Find(weaponData, x=> x.weaponType == weaponType).weaponDatasList.Count;
	}
	
	public WeaponDatasIndex WeaponStatData(WeaponType weaponType, int statIndex)
	{
		return Array.Find(weaponData, x=> x.weaponType == weaponType).weaponDatasList[statIndex];
	}
}

[Serializable]
public class WeaponDatas
{
	public string weaponName;
	public WeaponType weaponType;
	public WeaponRangeType weaponRangeType;
	public List<WeaponDatasIndex> weaponDatasList = new List<WeaponDatasIndex>();
	public bool isHave;
	public int cost;
	public PriceType priceType;
	public int firedBullet;
	public bool isLimitressBullet;
	public ShotType shotType;
	public int currentUpgradePiece;
	public int needUpgradePiece;
	//obj element
	public float gun_durability = 1.0f;
}

/// <summary>
/// The stats of one upgrade level. rateofFire and rateofReload are delays in seconds;
/// upgradeGold is the price of this level's upgrade and bulletsGold the price of one magazine
/// refill.
/// </summary>
[Serializable]
public class WeaponDatasIndex
{
	public float damage;
	public float rateofFire;
	public float rateofReload;
	public int magazineBullet;
	public int upgradeGold;
	public int bulletsGold;
}
