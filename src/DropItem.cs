using UnityEngine;

/// <summary>
/// An item dropped by a monster (pooled) or left by a broken box. AddItem (the player aims at it
/// and shoots) gives its reward, shows it on the HUD and puts the item back in its pool, if it
/// came from one, else destroys it.
/// </summary>
public class DropItem : MonoBehaviour
{
	public Items itemType;
	public int amount = 1;

	public void AddItem()
	{
		switch(itemType)
		{
			case Items.AMMO:
				if(SaveLoadDataManager.AddBullet(WeaponManager.currentWeapon, amount))
				{
					WeaponManager.GetWeaponBase(WeaponManager.currentWeapon).AddBullet(amount);
					UIManager.GetInstance.UpdateReplaceBulletWindowLabel();
					UIManager.GetInstance.UpdateAddBulletAmountLabel(WeaponManager.currentWeapon, amount);
				}
				UIManager.GetInstance.UpdateGetItemLabel("Get Ammo");
				break;
			case Items.DOLLAR:
				SaveLoadDataManager.AddGold(amount);
				ResetItemManager.GetInstance.AddGold(amount);
				UIManager.GetInstance.UpdateGetItemLabel("Get Dollar");
				break;
			case Items.GOLD:
				SaveLoadDataManager.AddJewel(amount);
				UIManager.GetInstance.UpdateGetItemLabel("Get GoldBar");
				break;
		}
		UIManager.GetInstance.UpdateGetIconIcon(itemType);

		PoolableObject poolableObj = GetComponent<PoolableObject>();
		if(poolableObj == null || !poolableObj.isPoolableUnit)
		{
			Destroy(gameObject);
			return;
		}
		ObjectPoolManager.GetInstance.ItemReturnToBox(itemType, poolableObj, transform);
		poolableObj.Dispose();
	}
}
