/*
 * Snapshots the player's gold, medicals and weapon data so that gains made afterward can be
 * undone. SaveBaseData takes the snapshot, and AddGold, AddMedical and AddBullet build up gain
 * counters. ReturnItem then rolls back any resource with a net gain and saves.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResetItemManager : DontDestroySingleton<ResetItemManager> {

	public	GetItem_UserData		item_UserData;
	public List<GetItem_WeaponData>	item_WeaponData;

	public void SaveBaseData()
	{
		// Rebuilds the weapon snapshot in the same order as weaponDataList, because ReturnItem
		// matches the two lists by index.
		item_WeaponData.Clear ();

		item_UserData.Gold = SaveLoadDataManager.userData.Gold;
		item_UserData.Medical = SaveLoadDataManager.userData.Medical;
		item_UserData.AddGold = 0;
		item_UserData.AddMedical = 0;
		item_UserData.UseGold = 0;
		item_UserData.UseMedical = 0;

		for (int i = 0; i < Singleton<SaveLoadDataManager>.GetInstance.weaponDataList.Count; i++) {

			item_WeaponData.Add (new GetItem_WeaponData {
				weaponType = Singleton<SaveLoadDataManager>.GetInstance.weaponDataList[i].weapon,
				IsHave = Singleton<SaveLoadDataManager>.GetInstance.weaponDataList[i].IsHave,
				isGetBullet = false,
				Bullets = Singleton<SaveLoadDataManager>.GetInstance.weaponDataList[i].Bullets
			});

		}
	}

	/// <summary>
	/// A resource is restored to its snapshot value only when its net gain (Add minus Use) is at
	/// least 1. For example, with a snapshot of 100 gold and AddGold 50, gold goes back to 100;
	/// with a net of 0, the current value is kept.
	/// </summary>
	public void ReturnItem()
	{
		// userdata
		// Medical, gold
		if (item_UserData.AddGold - item_UserData.UseGold >= 1) {
			SaveLoadDataManager.userData.Gold = item_UserData.Gold;
		}

		if (item_UserData.AddMedical - item_UserData.UseMedical >= 1) {
			SaveLoadDataManager.userData.Medical = item_UserData.Medical;
		}


		if (SaveLoadDataManager.userData.Gold < 0) {
			SaveLoadDataManager.userData.Gold = 0;
		}

		if (SaveLoadDataManager.userData.Medical < 0) {
			SaveLoadDataManager.userData.Medical = 0;
		}


		// WeaponData
		for (int i = 0; i < Singleton<SaveLoadDataManager>.GetInstance.weaponDataList.Count; i++) {

			// Bullets
			if (item_WeaponData[i].isGetBullet == true) {
				// Bullets are rolled back only for weapons that AddBullet marked, and the result
				// is kept at 0 or above.
				if (item_WeaponData[i].AddBullet - item_WeaponData[i].UseBullet >= 1) {
					Singleton<SaveLoadDataManager>.GetInstance.weaponDataList [i].Bullets = item_WeaponData [i].Bullets;
				}

				if (Singleton<SaveLoadDataManager>.GetInstance.weaponDataList [i].Bullets < 0) {
					Singleton<SaveLoadDataManager>.GetInstance.weaponDataList [i].Bullets = 0;
				}
			}


			// IsHave
			// 무기를 가지게 될 때는 스토리 진행, 상점 구매.
			if (item_WeaponData [i].IsHave == false && Singleton<SaveLoadDataManager>.GetInstance.weaponDataList [i].IsHave == true) {
				// Any weapon that was not owned at snapshot time but is owned now is taken away
				// again.
				Singleton<SaveLoadDataManager>.GetInstance.weaponDataList [i].IsHave = false;
			}
		}

		Singleton<SaveLoadDataManager>.GetInstance.SaveGameData ();
	}

	public void AddGold(int index)
	{
		item_UserData.AddGold += index;
	}

	public void AddMedical(int index)
	{
		item_UserData.AddMedical += index;
	}

	/// <summary>
	/// Expects the weapon type to be in the snapshot; otherwise Find returns null and the
	/// assignment throws.
	/// </summary>
	public void AddBullet(WeaponType weaponType, int index)
	{
		item_WeaponData.Find (x => x.weaponType == weaponType).isGetBullet = true;
		item_WeaponData.Find (x => x.weaponType == weaponType).AddBullet += index;
	}
}


[System.Serializable]
public class GetItem_WeaponData
{
	public WeaponType	weaponType;
	public bool			IsHave;

	public bool			isGetBullet;
	public int			Bullets;
	public int 			AddBullet;
	public int			UseBullet;
}

[System.Serializable]
public class GetItem_UserData
{
	public int Gold;
	public int Medical;

	public int AddGold;
	public int AddMedical;
	public int UseGold;
	public int UseMedical;
}
