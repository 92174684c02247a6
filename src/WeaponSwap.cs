/*
 * Lets a UI button switch the held weapon to another weapon that the inventory marks as taken.
 * Start copies the taken weapon types once, and OnClick looks up the WeaponBase of the current
 * weapon on its object or parent. Unless that weapon has ended, a coroutine waits for EndWeapon,
 * then asks UIManager to select the new type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class WeaponSwap : MonoBehaviour {

    public List<WeaponType> takeWeaponList;
	// Use this for initialization
	void Start ()
    {
        // Filled only once here, so weapons taken later are not in the list.
        takeWeaponList = new List<WeaponType>();
        for (int i = 0; i < InventoryManager.GetInstance.inventoryData.weapon.Count; i++)
        {
            if (InventoryManager.GetInstance.inventoryData.weapon[i].isTake)
                takeWeaponList.Add(InventoryManager.GetInstance.inventoryData.weapon[i].Type);
        }
    }
	
    private bool isFirst = true;
	public void OnClick () {
        // On a first stage the click does nothing, and no sound plays.
        if (SaveLoadDataManager.SelectStageSetting.isFirstStage)
            return;

        print("무기 변경 클릭");

        // 현재 스왑하고 있는 무기
        // 손에 들고 있는 무기 가져오기
        WeaponBase gunBase = WeaponManager.GetInstance.weapon[(int)WeaponManager.currentWeapon].GetComponent<WeaponBase>();
        if (gunBase == null)
        {
            gunBase = WeaponManager.GetInstance.weapon[(int)WeaponManager.currentWeapon].transform.parent.GetComponent<WeaponBase>();
        }
        
        if (gunBase != null)
        {
            if (gunBase.isEnd)
                return;

            // One coroutine starts for each taken type other than the held one; with A, B and C
            // taken and A held, two coroutines run.
            foreach (WeaponType wType in takeWeaponList)
            {
                if (gunBase.weaponType != wType)
                {
                    StartCoroutine(WeaponChange(gunBase, wType));
                }
            }
        }

        // Also plays when no WeaponBase was found, but not after the isEnd return.
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
    }

    IEnumerator WeaponChange(WeaponBase gunBase, WeaponType _weaponType)
    {
        yield return StartCoroutine(gunBase.EndWeapon());

        UIManager.GetInstance.SelectWeapon(_weaponType);
    }
	
}
