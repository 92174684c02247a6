/*
 * Makes a button switch to its weaponType. On click it finds the current weapon's WeaponBase on
 * the weapon object or its parent. If that weapon is not ending and differs in type, it waits for
 * EndWeapon, selects the new type and hides the weapon list.
 */
using UnityEngine;
using System.Collections;

public class SelectWeaponChange : MonoBehaviour {

    public WeaponType weaponType;

    public void Awake()
    {
        EventDelegate.Add(GetComponent<UIButton>().onClick, delegate ()
        {
            WeaponBase gun = Singleton<WeaponManager>.GetInstance.weapon[(int)WeaponManager.currentWeapon].GetComponent<WeaponBase>();

            if (gun == null)
            {
                gun = Singleton<WeaponManager>.GetInstance.weapon[(int)WeaponManager.currentWeapon].transform.parent.GetComponent<WeaponBase>();
            }

            if (gun != null)
            {
                // Returning here also skips the button sound.
                if (gun.isEnd)
                    return;

                if (gun.weaponType != this.weaponType)
                {
                    StartCoroutine(NextWeapon(gun));
                }
            }

            DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
        });
    }

    IEnumerator NextWeapon(WeaponBase gunBase)
    {
        yield return StartCoroutine(gunBase.EndWeapon());

        Singleton<UIManager>.GetInstance.SelectWeapon(this.weaponType);

        Singleton<UIManager>.GetInstance.WeaponList.SetActive(false);
    }
}
