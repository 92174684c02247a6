/*
 * Drives the weapon-change button. A click toggles the weapon list, shows only the entries the
 * save data marks as owned, and hides the list 3 seconds after the latest click. Start counts
 * owned weapon types into WeaponManager.changeWeaponCount, which gates clicks.
 * AvailableWeaponJudgement steps forward or back through the saved owned-weapon list; NextWeapon
 * and PreviousWeapon pass its choice to UIManager.SelectWeapon, with NextWeapon first waiting for
 * the current weapon's put-away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponSwipeChange : MonoBehaviour
{
    private int nextWeaponType;
    public bool isPossibleMove;
    private bool isStart;
    public GameObject HaveGun;
    public SelectWeaponChange[] weaponlist;

    public void Start()
    {
        UIEventListener.Get(gameObject).onClick = Click;
        if (isStart) { return; }
        // Counting starts at type 1, so weapon type 0 is never counted; isStart keeps the count
        // from being added twice.
        for (int i = 1; i < WeaponManager.GetInstance.weapon.Length; i++)
        {
            if(SaveLoadDataManager.GetWeaponData((WeaponType)i).IsHave == true)
            {
                WeaponManager.GetInstance.changeWeaponCount++;
            }
        }
        isStart = true;
    }

    IEnumerator WeaponListOffTimer()
    {
        yield return new WaitForSeconds(3f);
        if (UIManager.GetInstance.WeaponList.activeSelf)
        {
            UIManager.GetInstance.WeaponList.SetActive(false);
        }
    }

    public void Click(GameObject obj)
    {
        // Ignored when no other weapon is owned, nothing is equipped, or the current weapon is in
        // its put-away.
        if (WeaponManager.GetInstance.changeWeaponCount < 1 || WeaponManager.currentWeapon == WeaponType.None)
        {
            return;
        }
        WeaponBase gunBase = WeaponManager.GetInstance.weapon[(int)WeaponManager.currentWeapon].GetComponent<WeaponBase>();
        if (gunBase.isEnd == true)
        {
            return;
        }

        for (int i = 0; i < weaponlist.Length; i++)
            weaponlist[i].gameObject.SetActive(SaveLoadDataManager.GetWeaponData(weaponlist[i].weaponType).IsHave);


        // Stopping all coroutines restarts the 3-second close timer from this click; it also stops
        // any other coroutine on this component.
        StopAllCoroutines();
        UIManager.GetInstance.WeaponList.SetActive(!UIManager.GetInstance.WeaponList.activeSelf);
        StartCoroutine(WeaponListOffTimer());
    }
    public void MoveStart(GameObject obj)
    {
        isPossibleMove = true;
    }
    public void MoveEnd(GameObject obj)
    {
        isPossibleMove = false;
    }
    IEnumerator NextWeapon(WeaponBase gunBase)
    {
        yield return StartCoroutine(gunBase.EndWeapon());

        AvailableWeaponJudgement(true);

        UIManager.GetInstance.SelectWeapon((WeaponType)nextWeaponType);
        isPossibleMove = false;
    }

    void PreviousWeapon()
    {
        AvailableWeaponJudgement(false);

        UIManager.GetInstance.SelectWeapon((WeaponType)nextWeaponType);
        isPossibleMove = false;
    }

    /// <summary>
    /// Sets and returns nextWeaponType by position in the owned list. Going forward from the last
    /// entry gives weapon type 0; going back from the first wraps to the last. With owned [A, B,
    /// C]: next from B gives C, next from C gives type 0, previous from A gives C.
    /// </summary>
    int AvailableWeaponJudgement(bool isNext)
    {
        WeaponType currentWeaponType = WeaponManager.currentWeapon;
        List<WeaponData> proHaveWeapons = SaveLoadDataManager.HaveWeapons();
        int index = proHaveWeapons.FindIndex(delegate (WeaponData x)
        {
            return x.weapon == currentWeaponType;
        });
        if (isNext) 
        {
            if (index + 2 > proHaveWeapons.Count)
            {
                nextWeaponType = ((int)0);
            }
            else
            {
                nextWeaponType = ((int)proHaveWeapons[index + 1].weapon);
            }
        }
        else
        {
            if (index == 0) //handGun일경우
            {
                nextWeaponType = ((int)proHaveWeapons[proHaveWeapons.Count - 1].weapon);
            }
            else
            {
                nextWeaponType = ((int)proHaveWeapons[index - 1].weapon);
            }
        }

        return nextWeaponType;
    }
}
