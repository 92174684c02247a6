/*
 * Moves one shared stats widget under the clicked weapon button and fills it for that weapon.
 * Clicking the same weapon again only toggles the widget. A different weapon shows the widget,
 * reparents it, enables only the sprite whose index equals the weapon type, and then either draws
 * stat bars and labels (collection mode) or hands the weapon to EquipmentManager.
 * UITable.Reposition runs after each change so the table lays out around the widget.
 */
using System.Collections.Generic;
using UnityEngine;

public class WidgetEquipmentMover : MonoBehaviour
{
    public Transform widget;

    public FillAmount damageobj;
    public FillAmount firerateobj;
    public FillAmount reloadrateobj;
    public UILabel equipDamage;
    public UILabel equipRateofFire;
    public UILabel equipRateofReload;
    public UITable UITable;

    public List<GameObject> spritelist;

    public EquipmentManager EM;

    public bool isCollection;

    /// <summary>
    /// Starts as None, so the first click always takes the show path.
    /// </summary>
    WeaponType beforeWeaponType = WeaponType.None;

    private void Start()
    {
        if (widget.gameObject.activeSelf) { widget.gameObject.SetActive(false); }
    }

    /// <summary>
    /// Bar lengths are truncated to ints. Damage 7 with 4 fired bullets gives 28 / 28 = 1; a rate
    /// of fire of 0.35 gives (1 - 0.5) * 10 = 5; a rate of reload of 2.5 gives (int)2.5 = 2, times
    /// 2 = 4, because the cast applies before the multiply.
    /// </summary>
    public void UpdateStatGraph(WeaponType weaponType)
    {
        WeaponData data = SaveLoadDataManager.GetWeaponData(weaponType);
        WeaponDatas dl = SaveLoadDataManager.WeaponSetting(weaponType);

		damageobj.Fillindex = (int)(data.Damage * dl.firedBullet / 28f);
        damageobj.Fill();
        firerateobj.Fillindex = (int)((1f - data.RateofFire / 0.7f) * 10);
        firerateobj.Fill();
        reloadrateobj.Fillindex = (int)(5f - data.RateofReload) * 2;
        reloadrateobj.Fill();
    }

    public void UpdateStatLabel(WeaponType weaponType)
    {
        WeaponData data = SaveLoadDataManager.GetWeaponData(weaponType);
        WeaponDatas dl = SaveLoadDataManager.WeaponSetting(weaponType);
        equipDamage.text = (data.Damage * dl.firedBullet).ToString();
        equipRateofFire.text = data.RateofFire.ToString();
        equipRateofReload.text = data.RateofReload.ToString();
    }

    public void OnClickWeaponButton(WeaponType weaponType, Transform transform)
    {
        if (beforeWeaponType == weaponType)
        {
            widget.gameObject.SetActive(!widget.gameObject.activeSelf);
            UITable.Reposition();
            return;
        }
        if (!widget.gameObject.activeSelf) { widget.gameObject.SetActive(true); }
        if (transform != null)
        {
            widget.SetParent(transform);
            // The position is relative to the new parent button.
            widget.localPosition = new Vector3(380f, -500f, 0f);
        }
        for (int i = 0; i < spritelist.Count; i++)
        {
            spritelist[i].SetActive(i == ((int)weaponType));
        }
        if(isCollection)
        {
            UpdateStatGraph(weaponType);
            UpdateStatLabel(weaponType);
        }
		else
        {
            EM.SelectEquipment(weaponType);
        }
        UITable.Reposition();

        beforeWeaponType = weaponType;
    }
}
