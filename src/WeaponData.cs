/*
 * Describes one weapon's ownership, upgrade state and combat stats, like WeaponDataOpen but with
 * auto-properties, a magazine count named MagazineBullet and an extra Gun_durability value.
 * Unity's serializer would save only the three public fields, and the empty constructor leaves
 * every value at its default.
 */
using UnityEngine;

[System.Serializable]
public class WeaponData {
    public string weaponName;
    public WeaponType weapon;
    public WeaponRangeType weaponRangeType;

    public WeaponData()
    {
    }

    public int cost { get; set; }
    public bool IsHave { get; set; }

    public int Level { get; set; }
    public int UpgradeIndex { get; set; }
    public int UpgradeGold { get; set; }
    public int Bullets { get; set; }
    public int MagazineBullet { get; set; }

    public int Durability { get; set; }
    public float Damage { get; set; }
    public float Accuracy { get; set; }
    public float RateofFire { get; set; }
    public float RateofReload { get; set; }
    public float Critical { get; set; }
    public float Gun_durability { get; set; }
    public int UpgradePiece { get; set; }
    public int NeedUpgradePiece { get; set; }
}
