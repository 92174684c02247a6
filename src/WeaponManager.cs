using UnityEngine;

/// <summary>
/// Holds the player's weapons (weapon[(int)WeaponType]) and the one in hand. Start equips the first
/// weapon taken into the stage; the weapons read their saved bullets and durability themselves.
/// </summary>
public class WeaponManager : Singleton<WeaponManager>
{
	public GameObject[] weapon;
	public Light flashLight;

	public static WeaponType currentWeapon = WeaponType.None;
	public static WeaponType lastWeapon = WeaponType.None;
	public static WeaponBase currentWeaponBase;

	/// <summary> The number of owned weapons the player can switch to. </summary>
	public int changeWeaponCount;

	/// <summary> Damage of the weapon in hand, from its upgrade step. </summary>
	public float bulletDamage;
	/// <summary> Knockback power of a hit. </summary>
	public float bulletPower = 1f;

	public WeaponType weaponType
	{
		get { return currentWeapon; }
	}

	void Start()
	{
		currentWeapon = lastWeapon = WeaponType.None;
		currentWeaponBase = null;
		for (int i = 0; i < weapon.Length; i++)
		{
			if (weapon[i] != null)
				weapon[i].SetActive(false);
		}

		foreach (InventoryManager.Foo<WeaponType> taken in Singleton<InventoryManager>.GetInstance.inventoryData.weapon)
		{
			if (taken.isTake)
			{
				ChangeWeapon(taken.Type);
				break;
			}
		}
	}

	public static WeaponType GetCurrentWeaponType()
	{
		return currentWeapon;
	}

	public static WeaponBase GetWeaponBase(WeaponType weaponType)
	{
		return GetInstance.weapon[(int)weaponType].GetComponent<WeaponBase>();
	}

	/// <summary>
	/// Puts the weapon in hand away and takes out the given one; WeaponType.None leaves the hands
	/// empty.
	/// </summary>
	public void ChangeWeapon(WeaponType weaponType)
	{
		if (currentWeaponBase)
			currentWeaponBase.gameObject.SetActive(false);

		// The last weapon taken out stays known while the hands are empty (ZombieBoss.Turn takes it out again).
		if (weaponType != WeaponType.None)
			lastWeapon = weaponType;
		currentWeapon = weaponType;
		currentWeaponBase = null;
		if (weaponType == WeaponType.None)
			return;

		currentWeaponBase = GetWeaponBase(weaponType);
		currentWeaponBase.gameObject.SetActive(true);
		bulletDamage = SaveLoadDataManager.GetWeaponData(weaponType).Damage;
	}

	/// <summary>
	/// A revival fills the magazine of the weapon in hand.
	/// </summary>
	public void FillBullet_Revival()
	{
		if (!currentWeaponBase)
			return;

		currentWeaponBase.currentMagazineBullet = SaveLoadDataManager.MagazineBullet(currentWeapon);
		currentWeaponBase.currentTotalBullet = currentWeaponBase.currentMagazineBullet + currentWeaponBase.remainMagazineBullet;
		UIManager.GetInstance.BulletLabelUpdate(currentWeaponBase.currentMagazineBullet, currentWeaponBase.remainMagazineBullet, currentWeaponBase.weaponRangeType);
	}
}
