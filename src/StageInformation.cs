/*
 * Two plain serializable records with no behavior: one holds a stage's unlock and clear flags, the
 * other a weapon's ownership, upgrade and combat stats as public fields. Their empty constructors
 * leave every field at its default of 0, false or null.
 */
using UnityEngine;


[System.Serializable]
public class StageInformation {
    public int stageNumber;
    public bool isOpend;

    public bool clearCondition1;
    public bool clearCondition2;
    public bool clearCondition3;
    /// <summary>
    /// Stored on its own; nothing in this class derives it from the three condition flags above.
    /// </summary>
    public bool isCompletedClear;

    public StageInformation()
    {
    }
}

[System.Serializable]
public class WeaponDataOpen {
    public string weaponName;
    public WeaponType weapon;
    public WeaponRangeType weaponRangeType;

    public int cost;
    public bool IsHave;
    public int Level;
    public int UpgradeIndex;

    public int UpgradeGold;
    public int Bullets;
    public int Durability;
    public float Accuracy;
    public float Damage;
    public float RateofFire;
    public float RateofReload;
    public float Critical;
    public int magnize;

    public int UpgradePiece;
    public int NeedUpgradePiece;

    public WeaponDataOpen()
    {
    }
}
