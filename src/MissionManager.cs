/*
 * Creates the daily missions and keeps their progress counters in PlayerPrefs. Start copies the
 * survivor and weapon data. GetNewMission then either rolls a fresh set, when the saved date
 * differs from today or Reset is set, or reads the saved set back. A fresh set goes through
 * MissionReset, which writes an O baseline and a C current key with equal values for each counter.
 * During play the static methods raise only the C keys, and PieceCheck rewrites the two piece
 * sums. The first five static methods also bump a forArch key that MissionReset never clears.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionManager : MonoBehaviour {
    /// <summary>
    /// When true, Start resets the counters and GetNewMission rolls new missions whatever the saved
    /// date; GetNewMission also sets it on a new day, and this class never sets it back to false.
    /// </summary>
    public bool Reset;
    /// <summary>
    /// How many missions are rolled or read; mission i takes type (MissionType)i, so a value above
    /// six sends the extra missions to the default branch.
    /// </summary>
    public int maxDailyMission;
    /// <summary>
    /// The same reward is given to every rolled mission.
    /// </summary>
    public int reward;
    public InventoryManager inventoryManager;
    public SaveLoadDataManager SaveLoadDataManager;

    public List<InventoryManager.SurvivorData> survivorDatas;
    public List<WeaponData> weaponDatas;
    public List<Mission> mission;

    MissionType mt;
    public static int headShot;
    public static int collectLeg;
    public static int collectArm;
    public static int todayKill;
    /// <summary>
    /// Totals of upgrade pieces over weaponDatas and survivorDatas, recomputed from scratch by
    /// MissionReset and PieceCheck.
    /// </summary>
    public static int currentWeaponPiece;
    public static int currentSurvivorPiece;

    List<int> otherMiss;
	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(gameObject);
        // The data is appended, not replaced, so these lists need to start empty; inventoryManager
        // and SaveLoadDataManager must be assigned before Start.
        foreach (InventoryManager.SurvivorData survivorData in inventoryManager.survivorData)
        {
            survivorDatas.Add(survivorData);
        }
        foreach (WeaponData weaponData in SaveLoadDataManager.weaponDataList)
        {
            weaponDatas.Add(weaponData);
        }

        // With Reset set, MissionReset runs here and again inside GetNewMission, which also sees
        // Reset true.
        if (Reset == true)
            MissionReset();

        GetNewMission();
        PieceCheck();
	}

    public void MissionReset()
    {
        headShot = 0;
        collectLeg = 0;
        collectArm = 0;
        todayKill = 0;
        currentWeaponPiece = 0;
        currentSurvivorPiece = 0;
        foreach (InventoryManager.SurvivorData survivorData in survivorDatas)
        {
            currentSurvivorPiece += survivorData.currentUpgradePiece;
        }

        foreach (WeaponData weaponData in weaponDatas)
        {
            currentWeaponPiece += weaponData.UpgradePiece;
        }

        // The O keys hold the day's starting values and the C keys the running values; both get
        // the same numbers here, so right after a reset C minus O is 0 for every counter.
        PlayerPrefs.SetInt("OHS", headShot);
        PlayerPrefs.SetInt("OCL", collectLeg);
        PlayerPrefs.SetInt("OCA", collectArm);
        PlayerPrefs.SetInt("OTK", todayKill);
        PlayerPrefs.SetInt("OCWP", currentWeaponPiece);
        PlayerPrefs.SetInt("OCSP", currentSurvivorPiece);

        PlayerPrefs.SetInt("CHS", headShot);
        PlayerPrefs.SetInt("CCL", collectLeg);
        PlayerPrefs.SetInt("CCA", collectArm);
        PlayerPrefs.SetInt("CTK", todayKill);
        PlayerPrefs.SetInt("CCWP", currentWeaponPiece);
        PlayerPrefs.SetInt("CCSP", currentSurvivorPiece);
        PlayerPrefs.Save();
    }
	
	void Update () {
	
	}

    public void GetNewMission()
    {
        // The date is compared as its culture-formatted string, so only an exact text match counts
        // as the same day; any other saved text, such as one written under another date format,
        // starts a new day.
        if (PlayerPrefs.GetString("DMD") != System.DateTime.Now.Date.ToString() || Reset == true)
        {
            Reset = true;
            MissionReset();
            PlayerPrefs.SetString("DMD", System.DateTime.Now.Date.ToString());

            // mission[i] is the entry just added only while the list starts empty; with earlier
            // entries, mission[i] would index those instead.
            for (int i = 0; i < maxDailyMission; i++)
            {
                mission.Add(new Mission());
                mission[i].missionType = (MissionType)i;

                switch (mission[i].missionType)
                {
                    case MissionType.HeadShot:
                        // Random.Range with ints excludes its upper bound, so head shot, arm and
                        // leg targets are 7 to 19, kills 40 to 69 and survivor or weapon pieces 2
                        // to 4.
                        mission[i].count = Random.Range(7, 20);
                        mission[i].priceType = PriceType.Jewel;
                        mission[i].reward = reward;
                        break;
                    case MissionType.CollectArm:
                        mission[i].count = Random.Range(7, 20);
                        mission[i].priceType = PriceType.Jewel;
                        mission[i].reward = reward;
                        break;
                    case MissionType.CollectLeg:
                        mission[i].count = Random.Range(7, 20);
                        mission[i].priceType = PriceType.Jewel;
                        mission[i].reward = reward;
                        break;
                    case MissionType.KillCount:
                        mission[i].count = Random.Range(40, 70);
                        mission[i].priceType = PriceType.Jewel;
                        mission[i].reward = reward;
                        break;
                    case MissionType.GetSurvivor:
                        mission[i].count = Random.Range(2, 5);
                        mission[i].priceType = PriceType.Jewel;
                        mission[i].reward = reward;
                        break;
                    case MissionType.GetWeapon:
                        mission[i].count = Random.Range(2, 5);
                        mission[i].priceType = PriceType.Jewel;
                        mission[i].reward = reward;
                        break;
                    default:
                        Debug.LogError("Unknown MissionType (Daily Mission)");
                        break;
                }
                // Keys are the mission index plus a suffix, e.g. mission 3 is saved under "3mt",
                // "3count", "3pt" and "3reward"; the else branch reads the same keys.
                PlayerPrefs.SetInt(i.ToString() + "mt", (int)mission[i].missionType);
                PlayerPrefs.SetInt(i.ToString() + "count", mission[i].count);
                PlayerPrefs.SetInt(i.ToString() + "pt", (int)mission[i].priceType);
                PlayerPrefs.SetInt(i.ToString() + "reward", mission[i].reward);
                PlayerPrefs.Save();
            }
        }
        else
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so a mission with no saved data
            // comes back as HeadShot with count 0 and reward 0.
            for (int i = 0; i < maxDailyMission; i++)
            {
                mission.Add(new Mission());
                mission[i].missionType = (MissionType)PlayerPrefs.GetInt(i.ToString() + "mt");
                mission[i].count = PlayerPrefs.GetInt(i.ToString() + "count");
                mission[i].priceType = (PriceType)PlayerPrefs.GetInt(i.ToString() + "pt");
                mission[i].reward = PlayerPrefs.GetInt(i.ToString() + "reward");
            }
        }
    }

    /// <summary>
    /// Unlike MissionReset it leaves the O keys alone; e.g. if OCWP is 12 and the weapons now sum
    /// to 15 pieces, CCWP becomes 15 and OCWP stays 12.
    /// </summary>
    public void PieceCheck()
    {
        currentWeaponPiece = 0;
        currentSurvivorPiece = 0;

        foreach (InventoryManager.SurvivorData survivorData in survivorDatas)
        {
            currentSurvivorPiece += survivorData.currentUpgradePiece;
        }

        foreach (WeaponData weaponData in weaponDatas)
        {
            currentWeaponPiece += weaponData.UpgradePiece;
        }

        PlayerPrefs.SetInt("CCWP", currentWeaponPiece);
        PlayerPrefs.SetInt("CCSP", currentSurvivorPiece);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Each call adds one to the C key and one to its forArch key; these static methods write
    /// PlayerPrefs directly and do not call Save.
    /// </summary>
    public static void HeadShot(int count)
    {
        PlayerPrefs.SetInt("CHS", PlayerPrefs.GetInt("CHS") + 1);
        PlayerPrefs.SetInt("CHSforArch", PlayerPrefs.GetInt("CHSforArch") + 1);
    }

    public static void CollectArm(int count)
    {
        PlayerPrefs.SetInt("CCA", PlayerPrefs.GetInt("CCA") + 1);
        PlayerPrefs.SetInt("CCAforArch", PlayerPrefs.GetInt("CCAforArch") + 1);
    }

    public static void CollectLeg(int count)
    {
        PlayerPrefs.SetInt("CCL", PlayerPrefs.GetInt("CCL") + 1);
        PlayerPrefs.SetInt("CCLforArch", PlayerPrefs.GetInt("CCLforArch") + 1);
    }

    /// <summary>
    /// Adds count pieces to CCWP but only one to CCWPforArch; a later PieceCheck replaces CCWP with
    /// the recomputed sum.
    /// </summary>
    public static void GetWeapon(int count)
    {
        PlayerPrefs.SetInt("CCWP", PlayerPrefs.GetInt("CCWP") + count);
        PlayerPrefs.SetInt("CCWPforArch", PlayerPrefs.GetInt("CCWPforArch") + 1);
    }

    public static void GetSurvivor(int count)
    {
        PlayerPrefs.SetInt("CCSP", PlayerPrefs.GetInt("CCSP") + count);
        PlayerPrefs.SetInt("CCSPforArch", PlayerPrefs.GetInt("CCSPforArch") + 1);
    }

    /// <summary>
    /// Adds the whole totalKill to CTK; kills have no forArch key.
    /// </summary>
    public static void Totalkill(int totalKill)
    {
        PlayerPrefs.SetInt("CTK", PlayerPrefs.GetInt("CTK") + totalKill);
        Debug.Log("asdfasdf" + totalKill + " " + PlayerPrefs.GetInt("CTK"));
    }
}

/// <summary>
/// The daily missions, in the order GetNewMission hands them out: mission i is (MissionType)i.
/// Saved as an int in PlayerPrefs.
/// </summary>
public enum MissionType
{
    /// <summary>
    /// Missions are saved as these ints, so changing the order or values changes what saved
    /// missions read back as.
    /// </summary>
    HeadShot = 0,
    CollectArm,
    CollectLeg,
    KillCount,
    GetSurvivor,
    GetWeapon,
}

/// <summary>
/// One daily mission: reach count to get reward in priceType.
/// </summary>
[System.Serializable]
public class Mission
{
    public MissionType missionType;
    public int count;
    public PriceType priceType;
    public int reward;
}
