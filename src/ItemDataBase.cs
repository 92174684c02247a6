/*
 * Holds the item table as an asset and looks entries up by array index or by ItemType.
 */
using UnityEngine;
using System;
public class ItemDataBase : ScriptableObject {
	
	public ItemDatas[] itemData;
	
	public ItemDatas Get(int index)
	{
		return itemData[index];
	}
	
	public ItemDatas GetByitemType(ItemType itemType) 
	{
		// Returns the first item of that type, or null when none matches.
		return Array.Find(itemData, x=> x.itemType == itemType);
	}

	public int Count(ItemType itemType)
	{
		// Reads count from the first match; if no item has that type, the null result throws
		// NullReferenceException.
		return Array.Find(itemData, x=> x.itemType == itemType).count;
	}
}

[Serializable]
public class ItemDatas
{
	public string itemName;
	public ItemType itemType;
	public AbilityType abilityType;
	public PriceType priceType;
	public int buyPiece;
	public int count;
	public string itemExplain;
	public bool isInvincible;
	public float duration;
	public float healAmount;
	public float increaseHP;
	public float increaseDamage;
	public float increaseMagazine;
	public float decreaseReloadSpeed;
	public float decreaseFireRate;
	public float Range;
	public bool isKnuckBack = true;
	public EffectType effectType = EffectType.None;
}

/// <summary>
/// No ability kind is named in the code; each item's effect comes from its own fields.
/// </summary>
public enum AbilityType
{
}

/// <summary>
/// Only None is defined, and it is the default of ItemDatas.effectType.
/// </summary>
public enum EffectType
{
	None = 0,
}
