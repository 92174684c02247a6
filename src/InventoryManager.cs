/*
 * Keeps the player's persistent inventory: which weapons, survivors and items are chosen, each
 * survivor's upgrade state, and item counts. Each data set is serialized with BinaryFormatter,
 * Base64-encoded and stored in PlayerPrefs under its own key. Each is read back through a binder
 * that limits which types may be rebuilt. Awake loads or rebuilds all three sets, recounts chosen
 * entries and ensures at least one weapon is chosen. The Choices methods then toggle entries under
 * per-kind caps and save after each change. Lists are indexed by casting a type enum to int, so
 * entries must sit in enum order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;

public class InventoryManager : Singleton<InventoryManager>
{
    private bool isload;

    public GameObject poroeffect;

    #region [ SaveData ]
    public InventoryData inventoryData;
    /// <summary>
    /// The Reset methods rebuild from these two databases, so both must be assigned before Awake
    /// runs.
    /// </summary>
    public SurvivorDataBase SurvivorDataBase;
    public List<SurvivorData> survivorData;
    public ItemDataBase ItemDataBase;
    public List<ItemDatas> itemData;

    /// <summary>
    /// Each PlayerPrefs key holds one saved data set.
    /// </summary>
    private readonly string inventoryDataStr = "inventoryData";
    private readonly string survivorDataStr = "survivorData";
    private readonly string itemDataStr = "itemData";
    #endregion

    #region [ SaveData > DataBase]
    /// <summary>
    /// Pairs an entry with whether it is chosen. It is Serializable so BinaryFormatter can write
    /// it, and the binder accepts it because it is defined in this assembly.
    /// </summary>
    [Serializable]
    public class Foo<T>
    {
        public T Type;
        public bool isTake; // 가져간 것 체크
        public Foo(T _type, bool _isTake)
        {
            Type = _type;
            isTake = _isTake;
        }
    }
    /// <summary>
    /// Each count mirrors how many isTake flags are set in its list. SetInventoryDataCountForTest
    /// recomputes the counts, and the Choices methods adjust them by one at a time.
    /// </summary>
    [Serializable]
    public class InventoryData {
        public List<Foo<WeaponType>> weapon;
        public int weaponCount;
        public List<Foo<SurvivorType>> survivor;
        public int survivorCount;
        public List<Foo<ItemType>> item;
        public int itemCount;
        public InventoryData()
        {
            weapon = new List<Foo<WeaponType>>();
            survivor = new List<Foo<SurvivorType>>();
            item = new List<Foo<ItemType>>();
        }
    }
    /// <summary>
    /// Saved per-survivor state: name, ownership and level from the database, plus the upgrade cost
    /// and stat bonuses taken from that level's entry.
    /// </summary>
    [Serializable]
    public class SurvivorData
    {
        public string survivorName;
        public SurvivorType survivorType;
        public int currentUpgradePiece;
        public bool isHave;
        public string survivorStory;

        public int currentlevel;
        public int upgradePrice;
        public int upgradePiece;

        public float increaseHP;
        public float increaseDamage;
        public float increaseMagazine;
        public float decreaseReloadSpeed;
        public float decreaseFireRate;
        public float chanceOfItemDrop;

        public SurvivorData()
        {
            survivorName = null;
            survivorType = SurvivorType.None;
            currentUpgradePiece = 0;
            isHave = false;
            survivorStory = null;

            currentlevel = 0;
            upgradePrice = 0;
            upgradePiece = 0;
            increaseHP = 0f;
            increaseDamage = 0f;
            increaseMagazine = 0;
            decreaseReloadSpeed = 0f;
            decreaseFireRate = 0f;
            chanceOfItemDrop = 0f;
        }
    }
    #endregion

    /// <summary>
    /// Caps on chosen entries per kind. Once a count reaches its cap, the Choices methods only
    /// allow removing.
    /// </summary>
    public int maxWeaponTake = 2;
    public int maxSurvivorTake = 2;
    public int maxItemTake = 5;

    public void SaveDatas()
    {

    }

    /// <summary>
    /// Runs once before Start. It builds empty containers, and when SaveLoadDataManager asks for a
    /// reset it wipes and rewrites all three saves. It then loads each set and rebuilds any that
    /// came back null.
    /// </summary>
    private void Awake() {

		inventoryData = new InventoryData ();
        // Keeps this object and its loaded data alive across scene loads.
        DontDestroyOnLoad(gameObject);
        // 인벤토리에 들어갈 무기, 생존자 선정
        // 생존자 데이터 저장
        survivorData = new List<SurvivorData>();
        itemData = new List<ItemDatas>();
       
        // SaveLoadDataManager.cs 참조

        if (Singleton<SaveLoadDataManager>.GetInstance.isReset)
        {
            ResetSurvivorData();
            SaveSurvivorData();

            ResetItemData();
            SaveItemData();

            ResetInventoryData();
            SaveInventoryData();
        }

        // Each Load also resets and saves when its key is missing. The null checks below therefore
        // handle a key that exists but holds an empty string, which LoadData turns into null.
        LoadSurvivorData();
        LoadItemData();
        LoadInventoryData();

        if (survivorData == null)
        {
            ResetSurvivorData();
            SaveSurvivorData();
        }

        if (itemData == null)
        {
            ResetItemData();
            SaveItemData();
        }

        if (inventoryData == null)
        {
            ResetInventoryData();
            SaveInventoryData();
        }

        // 각 해당 type의 count를 더해준다.
        // 실제 타입 함수 사용에서는 count 다른 정렬 메서드를 사용하여
        // 시스템 전체에서는 PlayerPrefs에 기재되어 있는 타입 데이터 + count 된 데이터
        // 인벤토리 화면에서는 count까지만 된 데이터
        // 이렇게 활용한다.
        // 게임 시작 시 인벤토리 선정한 캐릭터들 초기화 합니다.
        SetInventoryDataCountForTest();
        // Counts were just recomputed from the flags, so a save with no weapon chosen ends with
        // the first weapon entry chosen and weaponCount 1. This needs the weapon list to have at
        // least one entry.
        if(inventoryData.weaponCount == 0)
        {
	        inventoryData.weapon[0].isTake = true;
	        inventoryData.weaponCount++;
        }
        isload = true;

        print(string.Empty);
    }

    /// <summary>
    /// Rebuilds the three counts from zero by counting set isTake flags, so counts stored in a save
    /// are replaced by the true tallies.
    /// </summary>
    private void SetInventoryDataCountForTest()
    {
        inventoryData.survivorCount = 0;
        inventoryData.itemCount = 0;
        inventoryData.weaponCount = 0;

        foreach (Foo<SurvivorType> foo in inventoryData.survivor)
            if (foo.isTake)
                inventoryData.survivorCount++;
        
        foreach (Foo<ItemType> foo in inventoryData.item)
            if (foo.isTake)
                inventoryData.itemCount++;
        
        foreach (Foo<WeaponType> foo in inventoryData.weapon)
            if (foo.isTake)
                inventoryData.weaponCount++;
    }

    #region [ inventoryData ]
    /// <summary>
    /// Resets when the key is absent or a reset is requested, then always reads back from
    /// PlayerPrefs. The object held afterwards is therefore the freshly deserialized one, not the
    /// one Reset built.
    /// </summary>
    public void LoadInventoryData()
    {
        if (!PlayerPrefs.HasKey(inventoryDataStr) || Singleton<SaveLoadDataManager>.GetInstance.isReset)
        {
            ResetInventoryData();
            SaveInventoryData();
        }
        inventoryData = (InventoryData)LoadData(inventoryDataStr);
    }
    public void SaveInventoryData()
    {
        SaveData(inventoryDataStr, inventoryData);
    }

    /// <summary>
    /// Serializes the whole object graph into memory, Base64-encodes the stream's buffer and stores
    /// it as a PlayerPrefs string. Every type in the graph must be marked Serializable, or
    /// Serialize throws. PlayerPrefs.Save is not called here, so the write to disk follows Unity's
    /// own timing.
    /// </summary>
    public static void SaveData(string dataName, object data)
    {
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();
        bf.Serialize(ms, data);
        PlayerPrefs.SetString(dataName, Convert.ToBase64String(ms.GetBuffer()));
    }

    /// <summary>
    /// Returns null when the key is missing or holds an empty string, since GetString yields an
    /// empty string for a missing key. Otherwise it decodes the text, where
    /// Convert.FromBase64String throws FormatException on invalid input. It then deserializes
    /// through SaveDataBinder. Callers cast the result to the type they expect.
    /// </summary>
    public static object LoadData(string dataName)
    {
        string s = PlayerPrefs.GetString(dataName);
        if (!string.IsNullOrEmpty(s))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            MemoryStream ms = new MemoryStream(Convert.FromBase64String(s));
            return bf.Deserialize(ms);
        }
        return null;
    }

    /// <summary>
    /// Resolves each type name in the stream and throws SerializationException for any type the
    /// allow list rejects. Deserialization then stops instead of building that type.
    /// </summary>
    private sealed class SaveDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowedType(type))
            {
                throw new SerializationException("Type not allowed in save data: " + typeName);
            }
            return type;
        }

        /// <summary>
        /// Arrays are judged by their element type. Generics pass only when the definition is
        /// List&lt;&gt; or comes from this assembly and every type argument passes too. Anything
        /// else passes only if it is from this assembly, a primitive, an enum or string. For
        /// example, List&lt;Foo&lt;WeaponType&gt;&gt; passes when WeaponType is an enum or defined
        /// here, but Dictionary&lt;string,int&gt; fails on its definition.
        /// </summary>
        private static bool IsAllowedType(Type type)
        {
            if (type.IsArray)
                return IsAllowedType(type.GetElementType());

            if (type.IsGenericType)
            {
                Type definition = type.GetGenericTypeDefinition();
                if (definition != typeof(List<>) && definition.Assembly != typeof(InventoryManager).Assembly)
                    return false;
                foreach (Type argument in type.GetGenericArguments())
                    if (!IsAllowedType(argument))
                        return false;
                return true;
            }

            return type.Assembly == typeof(InventoryManager).Assembly || type.IsPrimitive || type.IsEnum || type == typeof(string);
        }
    }

    private void ResetInventoryData()
    {
        // A new set each time, so a reset never appends a second set of entries.
        inventoryData = new InventoryData();
        // Weapons come from SaveLoadDataManager's list, and survivors and items from this object's
        // databases. Each list is built in source order with nothing chosen, and the enum-cast
        // indexing elsewhere relies on that order.
        List<WeaponData> weaponDataList = Singleton<SaveLoadDataManager>.GetInstance.weaponDataList;
        foreach (WeaponData weaponData in weaponDataList)
        {
            inventoryData.weapon.Add(new Foo<WeaponType>(weaponData.weapon,false));
        }
        foreach (SurvivorDatas survivorData in SurvivorDataBase.survivorData)
        {
            inventoryData.survivor.Add(new Foo<SurvivorType>(survivorData.survivorType,false));
        }

        foreach (ItemDatas itemData in ItemDataBase.itemData)
        {
            inventoryData.item.Add(new Foo<ItemType>(itemData.itemType, false));
        }
    }
    #endregion

    #region [ survivorData ]
    /// <summary>
    /// Follows the same reset-then-read pattern as LoadInventoryData.
    /// </summary>
    public void LoadSurvivorData()
    {
        if (!PlayerPrefs.HasKey(survivorDataStr) || Singleton<SaveLoadDataManager>.GetInstance.isReset)
        {
            ResetSurvivorData();
            SaveSurvivorData();
        }
        survivorData = (List<SurvivorData>)LoadData(survivorDataStr);
    }
    public void SaveSurvivorData()
    {
        SaveData(survivorDataStr, survivorData);
    }

    /// <summary>
    /// Starts a new list (the loaded one may be null), then rebuilds one entry per survivor in the
    /// database. Each entry takes the per-level stats for that survivor's current level.
    /// </summary>
    private void ResetSurvivorData()
    {
        int index = 0;
        survivorData = new List<SurvivorData>();
        foreach (SurvivorDatas survivor in SurvivorDataBase.survivorData)
        {
            SurvivorData tempSurvivorData = new SurvivorData();

            tempSurvivorData.survivorName = survivor.survivorName;
            tempSurvivorData.survivorType = survivor.survivorType;
            tempSurvivorData.currentUpgradePiece = survivor.currentUpgradePiece;
            tempSurvivorData.isHave = survivor.isHave;
            tempSurvivorData.survivorStory = survivor.survivorStory;
            tempSurvivorData.currentlevel = survivor.currentlevel;

            // Stats come from the level stored in the database entry. For example, a survivor
            // listed at level 2 starts with level 2's price, piece cost and bonuses.
            SurvivorDatasIndex levelData = survivor.GetSurvivorDatasIndex(tempSurvivorData.currentlevel);

            tempSurvivorData.upgradePrice = levelData.upgradePrice;
            tempSurvivorData.upgradePiece = levelData.upgradePiece;
            tempSurvivorData.increaseHP = levelData.increaseHP;
            tempSurvivorData.increaseDamage = levelData.increaseDamage;
            tempSurvivorData.increaseMagazine = levelData.increaseMagazine;
            tempSurvivorData.decreaseReloadSpeed = levelData.decreaseReloadSpeed;
            tempSurvivorData.decreaseFireRate = levelData.decreaseFireRate;
            tempSurvivorData.chanceOfItemDrop = levelData.chanceOfItemDrop;

			survivorData.Add(tempSurvivorData);
            index++;
        }
    }

    /// <summary>
    /// A linear search that returns the first entry with the given type, or null when none matches.
    /// </summary>
    public SurvivorData GetSurvivorDataBySurvivorType(SurvivorType survivorType)
    {
        foreach (SurvivorData data in survivorData)
        {
            if (data.survivorType.Equals(survivorType))
            {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// 요구하는 piece량보다 적거나 최대 레벨에 도달하면 리턴하고, 그렇지 않다면 레벨업 후 재세팅 및 저장
    /// </summary>
    /// <param name="survivorType"></param>
    public void UpgradSurvivor(SurvivorType survivorType)
    {
        // For example, with 12 pieces held and 10 required, the survivor keeps 2 pieces and goes
        // up one level. It stops if there are too few pieces, or if the level is the last level
        // entry.
        SurvivorData tempData = GetSurvivorDataBySurvivorType(survivorType);
        if (tempData.currentUpgradePiece < tempData.upgradePiece) return;
        // The level check counts entries in the survivor's level list. With 5 entries, level 3 can
        // rise to 4, but level 4 stops because 4 + 1 >= 5.
        if (tempData.currentlevel + 1 >= SurvivorDataBase.GetBySurvivorType(survivorType).survivorDatasList.Count) return;

        // Pieces are spent at the old level's cost before the new level's cost is loaded.
        tempData.currentUpgradePiece -= tempData.upgradePiece;
        tempData.currentlevel += 1;

        SurvivorDatasIndex survivorData = SurvivorDataBase.GetBySurvivorType(survivorType).GetSurvivorDatasIndex(tempData.currentlevel);

        tempData.upgradePrice = survivorData.upgradePrice;
        tempData.upgradePiece = survivorData.upgradePiece;
        tempData.increaseHP = survivorData.increaseHP;
        tempData.increaseDamage = survivorData.increaseDamage;
        tempData.increaseMagazine = survivorData.increaseMagazine;
        tempData.decreaseReloadSpeed = survivorData.decreaseReloadSpeed;
        tempData.decreaseFireRate = survivorData.decreaseFireRate;
        tempData.chanceOfItemDrop = survivorData.chanceOfItemDrop;

        // Saving comes before the visual steps, so the upgrade is already stored when the scene
        // lookups below run.
        SaveSurvivorData();

        // Every object tagged SurvivorSprite needs an Animator, and each one receives the Upgrade
        // trigger.
        GameObject[] sprites = GameObject.FindGameObjectsWithTag("SurvivorSprite");

        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].GetComponent<Animator>().SetTrigger("Upgrade");
        }

        // Only in the shop scene: spawns the effect at the object tagged w2, parents it under UI
        // Root, scales it by 3 and destroys it after 3 seconds.
        if (SceneManager.GetActiveScene().buildIndex == (int)SceneName.ShopScene) {
            GameObject temp = GameObject.FindGameObjectWithTag ("w2");
            GameObject effectInsGameObject = Instantiate (poroeffect,temp.transform.position,temp.transform.rotation);
            effectInsGameObject.transform.parent = GameObject.Find ("UI Root").transform;
            effectInsGameObject.transform.localScale = new Vector3 (3, 3, 3);
            Destroy (effectInsGameObject, 3);
        }

    }

    /// <summary>
    /// Adds pieces without saving. The change reaches PlayerPrefs only when SaveSurvivorData next
    /// runs, such as after a successful UpgradSurvivor.
    /// </summary>
    public void GetSurvivorPiece(SurvivorType survivorType, int amount)
    {
        SurvivorData tempData = GetSurvivorDataBySurvivorType(survivorType);
        tempData.currentUpgradePiece += amount; // PieceAmount = 하위 전투에서 획득한 amount를 파라미터로 넘겨주면 될듯
    }
    #endregion

    #region [ itemData ]
    public void LoadItemData()
    {
        if (!PlayerPrefs.HasKey(itemDataStr) || Singleton<SaveLoadDataManager>.GetInstance.isReset)
        {
            ResetItemData();
            SaveItemData();
        }
        itemData = (List<ItemDatas>)LoadData(itemDataStr);
    }
    public void SaveItemData()
    {
        SaveData(itemDataStr, itemData);
    }

    /// <summary>
    /// Fills a new list with the database's entries in database order, which BuyItem, GetItemByType
    /// and UseItem index by ItemType.
    /// </summary>
    private void ResetItemData()
    {
        this.itemData = new List<ItemDatas>();
        foreach (ItemDatas itemData in ItemDataBase.itemData)
        {
            this.itemData.Add(itemData);
        }
    }

    /// <summary>
    /// Indexes by the enum value, so ItemType values must match list positions. The amount is added
    /// as given and saved at once.
    /// </summary>
    public void BuyItem(ItemType itemType, int amount)
    {
        itemData[(int)(itemType)].count += amount;
        SaveItemData();
    }
    /// <summary>
    /// Returns null only when no item list is loaded.
    /// </summary>
    public ItemDatas GetItemByType(ItemType itemType)
    {
        if (itemData != null)
        {
            return itemData[(int)itemType];
        }
        return null;
    }
    #endregion

    /// <summary>
    /// Ignores weapons the player doesn't own. With the cap at 2 and one weapon chosen, clicking
    /// another chooses it and the count becomes 2. Clicking the only chosen weapon prints a message
    /// and leaves it chosen. With 2 chosen, clicking a chosen weapon drops it, and clicking an
    /// unchosen one does nothing.
    /// </summary>
    public void Choices(WeaponType weaponType)
    {
        if (!Singleton<SaveLoadDataManager>.GetInstance.weaponDataList[(int)weaponType].IsHave)
        {
            return;
        }
        Foo<WeaponType> foo = inventoryData.weapon[(int)weaponType];
        if (inventoryData.weaponCount < maxWeaponTake)
        {
            if(foo.isTake)
            {
	            if (inventoryData.weaponCount == 2)
	            {
		            foo.isTake = !foo.isTake;
		            inventoryData.weaponCount -= 1;
	            }
	            else // weaponCount == 1
	            {
		            print("총 0개 되면 안됨!");
	            }
            }
            else
            {
	            foo.isTake = !foo.isTake;
	            inventoryData.weaponCount += 1;
            }
        }
        else // 2개 이상 가져갔으면
        {
            if(foo.isTake)
            {
                foo.isTake = !foo.isTake;
                inventoryData.weaponCount -= 1;
            }
        }
        SaveInventoryData();
    }
    /// <summary>
    /// Below the cap, a click flips the choice either way, so the chosen count can fall to 0. At
    /// the cap, a click only drops a chosen survivor. Ownership is read from survivorData by enum
    /// position.
    /// </summary>
    public void Choices(SurvivorType survivorType)
    {
        if (!survivorData[(int)survivorType].isHave)
        {
            return;
        }
        Foo<SurvivorType> foo = inventoryData.survivor[(int)survivorType];
        if (inventoryData.survivorCount < maxSurvivorTake)
        {
            foo.isTake = !foo.isTake;

            if (foo.isTake)
                inventoryData.survivorCount += 1;
            else
                inventoryData.survivorCount -= 1;
        }
        else // 2개 이상 가져 갔으면 프로필 클릭하면 빼주고, 2개 이하 가져 갔으면 추가
        {
            if (foo.isTake)
            {
                foo.isTake = !foo.isTake;
                inventoryData.survivorCount -= 1;
            }
        }
        SaveInventoryData();
    }

    /// <summary>
    /// Items with a count of 0 can't be toggled. With the cap at 5 and 4 chosen, choosing one more
    /// makes 5, after which only deselecting works.
    /// </summary>
    public void Choices(ItemType itemType)
    {
        if (itemData[(int)itemType].count == 0)
        {
            return;
        }
        Foo<ItemType> foo = inventoryData.item[(int)itemType];
        if(inventoryData.itemCount < maxItemTake)
        {
            foo.isTake = !foo.isTake;

            if (foo.isTake)
                inventoryData.itemCount += 1;
            else
                inventoryData.itemCount -= 1;
        }
        else
        {
            if(foo.isTake)
            {
                foo.isTake = !foo.isTake;
                inventoryData.itemCount -= 1;
            }
        }
        SaveItemData();
        SaveInventoryData();
    }

    /// <summary>
    /// Each IsChoice returns false when no inventory is loaded, and otherwise the stored flag at
    /// the enum's position.
    /// </summary>
    public bool IsChoice(WeaponType weaponType)
    {
        if (inventoryData != null)
        {
            return inventoryData.weapon[(int)weaponType].isTake;
        }
        return false;
    }
    public bool IsChoice(SurvivorType survivorType)
    {
        if (inventoryData != null)
        {
            return inventoryData.survivor[(int)survivorType].isTake;
        }
        return false;
    }
    public bool IsChoice(ItemType itemType)
    {
        if (inventoryData != null)
        {
            return inventoryData.item[(int)itemType].isTake;
        }
        return false;
    }

    /// <summary>
    /// Applies each effect the item defines in turn, then spends one of it. Does nothing when no
    /// item list is loaded.
    /// </summary>
    public void UseItem(ItemType itemType)
    {
        if (itemData != null)
        {
            ItemDatas item = itemData[(int)itemType];

            if (item.isKnuckBack)
            {
                Singleton<PlayerManager>.GetInstance.Revival_KnockBack();
            }

            if (item.healAmount > 0f)
            {
								float max = Singleton<PlayerManager> .GetInstance.maxHealth;
                // healAmount is a fraction of max health. With max 100 and healAmount 0.3, health
                // 50 becomes 80. At health 80 the sum 110 isn't below 100, so health is set to
                // 100.
                if (max > Singleton<PlayerManager>.GetInstance.currentHealth + (max * item.healAmount))
                    Singleton<PlayerManager>.GetInstance.currentHealth += (max * item.healAmount);
                else
										Singleton<PlayerManager>.GetInstance.currentHealth = max;
                DontDestroySingleton<SoundManager>.GetInstance.PlaySFX(AudioNames.sound_Heal);
                Singleton<UIManager>.GetInstance.HPProgressUpdate(Singleton<PlayerManager>.GetInstance.currentHealth);
            }

            if (item.duration > 0f)
            {
                Singleton<BuffMamager>.GetInstance.BuffStart(item.duration, item.increaseDamage, item.decreaseFireRate, item.decreaseReloadSpeed, item.increaseMagazine);
                DontDestroySingleton<SoundManager>.GetInstance.PlaySFX(AudioNames.sound_Steampack);
            }

            // Range kills run only for items that aren't knockback items, so a knockback item with
            // a Range applies only the knockback.
            if (item.Range > 0f && !item.isKnuckBack)
            {
                Singleton<PlayerManager>.GetInstance.KillZombieInRange(item.Range);
                DontDestroySingleton<SoundManager>.GetInstance.PlaySFX(AudioNames.sound_BladeGee);
            }

            // When the last one is spent, the item is also unchosen and itemCount drops by one;
            // both data sets are then saved.
            item.count -= 1;
            if (item.count == 0)
            {
                inventoryData.item[(int)itemType].isTake = false;
                inventoryData.itemCount -= 1;
            }
            SaveItemData();
            SaveInventoryData();
        }
    }
}
