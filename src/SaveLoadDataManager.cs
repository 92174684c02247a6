using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The save game: user data (money, level, medical kits, settings, tutorial flags), the armor,
/// every weapon's record and every stage's opened and cleared flags. It is kept in PlayerPrefs the
/// same way as InventoryManager's data (InventoryManager.SaveData/LoadData) and is loaded once in
/// Awake; isLoad tells the waiting scripts that it is there.
/// </summary>
public class SaveLoadDataManager : Singleton<SaveLoadDataManager>
{
    /// <summary>
    /// Set in the inspector to start from a new player's data instead of the save. InventoryManager
    /// reads it too.
    /// </summary>
    public bool isReset;
    public bool isFirstTitle;
    public bool isLoad;

    [Header("[ DataBase ]")]
    public WeaponDataBase weaponDataBase;
    public StageDataBase stageDataBase;

    [Header("[ SaveData ]")]
    /// <summary>
    /// One record per weapon, in WeaponDataBase order (WeaponType order).
    /// </summary>
    public List<WeaponData> weaponDataList = new List<WeaponData>();
    /// <summary>
    /// One record per stage of the StageDataBase.
    /// </summary>
    public List<StageInformation> stageInformationList = new List<StageInformation>();

    public static UserData userData;

    /// <summary>
    /// Armor from 0 to MaxArmor. While any is left, it takes the player's damage.
    /// </summary>
    static float armor;
    const float MaxArmor = 100f;

    private const string userDataStr = "userData";
    private const string weaponDataStr = "weaponData";
    private const string stageDataStr = "stageData";
    private const string armorStr = "armor";

    /// <summary>
    /// Stage 51 is the endless stage (wave19) and the rescue stages start at 52; they are not
    /// counted as story progress.
    /// </summary>
    const int EndlessStageNumber = 51;

    void Awake()
    {
        // A copy in a scene that is loaded again leaves the save to the instance already kept.
        if (sInstance != null && sInstance != this)
        {
            return;
        }

        // The save stays loaded across scene loads.
        DontDestroyOnLoad(gameObject);

        if (weaponDataBase == null)
        {
            weaponDataBase = Resources.Load<WeaponDataBase>("WeaponDataBase");
        }
        if (stageDataBase == null)
        {
            stageDataBase = Resources.Load<StageDataBase>("StageDataBase");
        }

        LoadGameData();
    }

    #region [ Save / Load ]
    /// <summary>
    /// Like InventoryManager's stores: without a save (or with isReset) a new player's data is
    /// written first, and then everything is always read back from PlayerPrefs.
    /// </summary>
    public void LoadGameData()
    {
        if (!PlayerPrefs.HasKey(userDataStr) || isReset)
        {
            ResetGameData();
            SaveGameData();
        }

        userData = (UserData)InventoryManager.LoadData(userDataStr);
        weaponDataList = (List<WeaponData>)InventoryManager.LoadData(weaponDataStr);
        stageInformationList = (List<StageInformation>)InventoryManager.LoadData(stageDataStr);
        armor = (float)InventoryManager.LoadData(armorStr);

        isLoad = true;
    }

    public void SaveGameData()
    {
        InventoryManager.SaveData(userDataStr, userData);
        InventoryManager.SaveData(weaponDataStr, weaponDataList);
        InventoryManager.SaveData(stageDataStr, stageInformationList);
        InventoryManager.SaveData(armorStr, armor);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Back to a new player's data, in memory only; SaveGameData writes it.
    /// </summary>
    public void ResetGameData()
    {
        userData = new UserData();
        armor = 0f;
        ResetWeaponData();
        ResetStageData();
    }

    /// <summary>
    /// One new record per weapon of the database: its ownership, parts and durability from the
    /// database, upgrade step 0, no bullets.
    /// </summary>
    public void ResetWeaponData()
    {
        weaponDataList.Clear();
        foreach (WeaponDatas weaponDatas in weaponDataBase.weaponData)
        {
            WeaponData weaponData = new WeaponData();
            weaponData.weaponName = weaponDatas.weaponName;
            weaponData.weapon = weaponDatas.weaponType;
            weaponData.weaponRangeType = weaponDatas.weaponRangeType;
            weaponData.cost = weaponDatas.cost;
            weaponData.IsHave = weaponDatas.isHave;
            weaponData.UpgradePiece = weaponDatas.currentUpgradePiece;
            weaponData.NeedUpgradePiece = weaponDatas.needUpgradePiece;
            weaponData.Gun_durability = weaponDatas.gun_durability;
            SetWeaponStat(weaponData);
            weaponDataList.Add(weaponData);
        }
    }

    /// <summary>
    /// Applies each weapon's stats for its current upgrade step (after an upgrade or a new weapon)
    /// and saves.
    /// </summary>
    public void ApplyWeaponData()
    {
        foreach (WeaponData weaponData in weaponDataList)
        {
            SetWeaponStat(weaponData);
        }
        SaveGameData();
    }

    void SetWeaponStat(WeaponData weaponData)
    {
        WeaponDatasIndex stat = weaponDataBase.WeaponStatData(weaponData.weapon, weaponData.UpgradeIndex);
        weaponData.Damage = stat.damage;
        weaponData.RateofFire = stat.rateofFire;
        weaponData.RateofReload = stat.rateofReload;
        weaponData.MagazineBullet = stat.magazineBullet;
        weaponData.UpgradeGold = stat.upgradeGold;
    }

    /// <summary>
    /// A new player has only stage 1 open.
    /// </summary>
    void ResetStageData()
    {
        stageInformationList.Clear();
        foreach (StageDatas stageDatas in stageDataBase.stageData)
        {
            StageInformation stageInformation = new StageInformation();
            stageInformation.stageNumber = stageDatas.stageNum;
            stageInformation.isOpend = (stageDatas.stageNum == 1);
            stageInformationList.Add(stageInformation);
        }
    }

    /// <summary>
    /// The settings and tutorial flags are written as soon as they change.
    /// </summary>
    static void SaveUserData()
    {
        InventoryManager.SaveData(userDataStr, userData);
        PlayerPrefs.Save();
    }
    #endregion

    #region [ Stage ]
    /// <summary>
    /// The stage chosen on the map. A new run starts at stage 1.
    /// </summary>
    public static int SelectStageNumber = 1;

    /// <summary>
    /// The selected stage; 51 is the endless stage (wave19).
    /// </summary>
    public static int SelectStageIndex
    {
        get { return SelectStageNumber; }
    }

    /// <summary>
    /// The stage being played, which is the selected one.
    /// </summary>
    public static int CurrentStageNumber
    {
        get { return SelectStageNumber; }
    }

    public static void SetStage(int stageNumber)
    {
        SelectStageNumber = stageNumber;
    }

    /// <summary>
    /// The database settings of the selected stage.
    /// </summary>
    public static StageDatas SelectStageSetting
    {
        get { return Array.Find(GetInstance.stageDataBase.stageData, x => x.stageNum == SelectStageNumber); }
    }

    /// <summary>
    /// The saved state of the selected stage.
    /// </summary>
    public static StageInformation CurrentStageInformation
    {
        get { return GetStageInformation(SelectStageNumber); }
    }

    /// <summary>
    /// The live saved state of a stage, or null when there is no such stage (past the last one).
    /// </summary>
    public static StageInformation GetStageInformation(int stageNumber)
    {
        return GetInstance.stageInformationList.Find(x => x.stageNumber == stageNumber);
    }

    /// <summary>
    /// The highest story stage opened so far (0 before any).
    /// </summary>
    public static int LastStageNumber
    {
        get
        {
            int last = 0;
            foreach (StageInformation stageInformation in GetInstance.stageInformationList)
            {
                if (stageInformation.isOpend && stageInformation.stageNumber < EndlessStageNumber && stageInformation.stageNumber > last)
                {
                    last = stageInformation.stageNumber;
                }
            }
            return last;
        }
    }

    /// <summary>
    /// The quest text of a stage condition, read the way GameManager.IsQuestComplete checks it:
    /// fractions for accuracy and HP, seconds for time, counts otherwise.
    /// </summary>
    public static string QuestContent(StageCondition stageCondition)
    {
        switch (stageCondition.condition)
        {
            case ConditionType.Accurancy:
            case ConditionType.None:
                return "Accuracy " + (stageCondition.amount * 100).ToString("0") + "% or more";
            case ConditionType.AllHeadShot:
                return "Kill every zombie with a head shot";
            case ConditionType.CollectArms:
                return "Collect " + stageCondition.amount + " arms";
            case ConditionType.CollectLegOrArms:
                return "Collect " + stageCondition.amount + " arms or legs";
            case ConditionType.CollectLegs:
                return "Collect " + stageCondition.amount + " legs";
            case ConditionType.HeadShotCount:
                return stageCondition.amount + " head shots";
            case ConditionType.RemindHP:
                return "Clear with " + (stageCondition.amount * 100).ToString("0") + "% HP or more";
            case ConditionType.DieCount:
                return "Die " + stageCondition.amount + " times or less";
            case ConditionType.Time:
                return "Clear within " + stageCondition.amount + " seconds";
            case ConditionType.KillCount:
                return "Kill " + stageCondition.amount + " zombies";
            default:
                return string.Empty;
        }
    }
    #endregion

    #region [ Money and stock ]
    public static bool HaveEnoughGold(int gold)
    {
        return userData.Gold >= gold;
    }

    public static void UseGold(int gold)
    {
        userData.Gold -= gold;
    }

    public static void AddGold(int gold)
    {
        userData.Gold += gold;
    }

    public static bool HaveEnoughJewel(int jewel)
    {
        return userData.Jewel >= jewel;
    }

    public static void UseJewel(int jewel)
    {
        userData.Jewel -= jewel;
    }

    public static void AddJewel(int jewel)
    {
        userData.Jewel += jewel;
    }

    /// <summary>
    /// Exp past MaxExp raises the level and carries over.
    /// </summary>
    public static void AddExp(float exp)
    {
        userData.Exp += exp;
        while (userData.Exp >= userData.MaxExp)
        {
            userData.Exp -= userData.MaxExp;
            userData.Level++;
        }
    }

    public static void AddMedicine(int amount)
    {
        userData.Medical += amount;
    }

    /// <summary>
    /// The armor as a fraction, 0 to 1.
    /// </summary>
    public static float ArmorPecentage
    {
        get { return armor / MaxArmor; }
    }

    public static void RechargeArmor()
    {
        armor = MaxArmor;
    }

    /// <summary>
    /// Adds armor (negative amounts are damage taken), kept within 0 to 100.
    /// </summary>
    public static void AddArmor(float amount)
    {
        armor = Mathf.Clamp(armor + amount, 0f, MaxArmor);
    }

    public static float GetCurrentArmor()
    {
        return armor;
    }

    public static bool IsRemindArmor
    {
        get { return armor > 0f; }
    }
    #endregion

    #region [ Weapon ]
    /// <summary>
    /// The live saved record of the weapon (changes to it are saved by SaveGameData), or null for
    /// a type without a record (None).
    /// </summary>
    public static WeaponData GetWeaponData(WeaponType weaponType)
    {
        return GetInstance.weaponDataList.Find(x => x.weapon == weaponType);
    }

    /// <summary>
    /// The owned weapons, in WeaponType order.
    /// </summary>
    public static List<WeaponData> HaveWeapons()
    {
        return GetInstance.weaponDataList.FindAll(x => x.IsHave);
    }

    public static WeaponDatas WeaponSetting(WeaponType weaponType)
    {
        return GetInstance.weaponDataBase.GetByItemType(weaponType);
    }

    public static WeaponDatasIndex WeaponStat(WeaponType weaponType, int statIndex)
    {
        return GetInstance.weaponDataBase.WeaponStatData(weaponType, statIndex);
    }

    public static int UpgradeCount(WeaponType weaponType)
    {
        return GetInstance.weaponDataBase.UpgradeCount(weaponType);
    }

    /// <summary>
    /// The magazine size of the weapon at its upgrade step.
    /// </summary>
    public static int MagazineBullet(WeaponType weaponType)
    {
        return GetWeaponData(weaponType).MagazineBullet;
    }

    /// <summary>
    /// Adds magazineCount magazines to the weapon's bullets. Returns false, adding nothing, for a
    /// weapon with unlimited bullets or without a record.
    /// </summary>
    public static bool AddBullet(WeaponType weaponType, int magazineCount)
    {
        WeaponData weaponData = GetWeaponData(weaponType);
        if (weaponData == null || WeaponSetting(weaponType).isLimitressBullet)
        {
            return false;
        }
        weaponData.Bullets += weaponData.MagazineBullet * magazineCount;
        return true;
    }
    #endregion

    #region [ Setting ]
    public static Language GetLang()
    {
        return userData.language;
    }

    public static void SetLang(Language language)
    {
        userData.language = language;
        SaveUserData();
    }

    public static bool GetUseGyro()
    {
        return userData.useGyro;
    }

    public static void SetUsegyro(bool useGyro)
    {
        userData.useGyro = useGyro;
        SaveUserData();
    }

    public static bool GetUseFlash()
    {
        return userData.useFlash;
    }

    public static void SetUseFlash(bool useFlash)
    {
        userData.useFlash = useFlash;
        SaveUserData();
    }

    public static float GetSensitve()
    {
        return userData.sensitive;
    }

    public static void SetSensitive(float sensitive)
    {
        userData.sensitive = sensitive;
        SaveUserData();
    }

    public static bool GetisAutobullet()
    {
        return userData.isAutoBullet;
    }

    public static void SetisAutobullet(bool isAutoBullet)
    {
        userData.isAutoBullet = isAutoBullet;
        SaveUserData();
    }

    public static bool GetUseTouch()
    {
        return userData.useTouch;
    }

    public static void SetUseTouch(bool useTouch)
    {
        userData.useTouch = useTouch;
        SaveUserData();
    }

    public static float GetTouchSensitive()
    {
        return userData.touchSensitive;
    }

    public static void SetTouchSensitive(float touchSensitive)
    {
        userData.touchSensitive = touchSensitive;
        SaveUserData();
    }
    #endregion

    #region [ Tutorial ]
    /// <summary>
    /// True while a tutorial is running.
    /// </summary>
    public static bool GetisTutoring()
    {
        return userData.isTutoring;
    }

    /// <summary>
    /// True once the tutorial has been seen.
    /// </summary>
    public static bool GetisTutorial()
    {
        return userData.isTutorial;
    }

    /// <summary>
    /// Records that the tutorial is finished.
    /// </summary>
    public static void isTutorial()
    {
        userData.isTutorial = true;
        SaveUserData();
    }
    #endregion
}
