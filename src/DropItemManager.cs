using UnityEngine;

/// <summary>
/// On the object "DropItems" in endless mode: a dead monster may drop one pooled item (a random
/// kind of dropItems). The chance is dropChance plus the item-drop bonus of the survivors taken
/// into the stage.
/// </summary>
public class DropItemManager : MonoBehaviour
{
	public Items[] dropItems = { Items.AMMO, Items.DOLLAR, Items.GOLD };
	public float dropChance = 0.1f;

	public void ItemDrop(Transform monsterTrans)
	{
		float chance = dropChance;

		foreach(InventoryManager.Foo<SurvivorType> _survivor in Singleton<InventoryManager>.GetInstance.inventoryData.survivor)
		{
			if(_survivor.isTake == true)
			{
				chance += Singleton<InventoryManager>.GetInstance.GetSurvivorDataBySurvivorType(_survivor.Type).chanceOfItemDrop;
			}
		}

		if(Random.Range(0f, 1f) >= chance)
		{
			return;
		}

		Items itemType = dropItems[Random.Range(0, dropItems.Length)];

		GameObject item = ObjectPoolManager.GetInstance.itemBoxPool[itemType].PopObject((int)itemType).gameObject;
		item.transform.parent = transform;
		item.transform.position = monsterTrans.position;
	}
}
