/*
 * Runs one entry of the shop list, which is a currency pack, a weapon, an item, a survivor or a
 * gacha draw, depending on which type field is set in the Inspector. Awake caches the labels, bars
 * and ability rows under the parent object. Each enable starts the InEnable coroutine, which
 * refreshes level, pieces, price and currency sprites and stores the entry's state in persent.
 * After one fixed time step the coroutine binds at most one of GoToStory, GoToShop, CheckPayment
 * or Payment to the button. Payment checks the gold or jewel balance and calls GetGoods, which
 * grants the reward, saves, and re-runs OnEnable for non-gacha entries so the handler follows the
 * new state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 상점 UI 리스트에 보이는 각각의 목록에 따른 내용들을 출력하는 코드
public class StoreItemInfo : MonoBehaviour {

    [Header("[ For Go To Shop ]")]
    public UIChangeTab ShopUIChangeTab;
    /// <summary>
    /// Cleared on every refresh and set only in the not-enough-pieces state. GoToShop reads it to
    /// open shop tab 0 instead of tab 1.
    /// </summary>
    bool notEnoughParts = false;

    public UIButton StoreButton;

    [Header("[ For Go To Story ]")]
    public UIButton StoryButton;
    /// <summary>
    /// ChangeRescuer writes stageNum on this object one fixed step after GoToStory has run the
    /// StoryButton delegates.
    /// </summary>
    public ButtonIdentity ButtonIdentity;

    // 이 오브젝트가 표시하는 상품이 무엇인지 정한다. 재화, 무기, 아이템 중에서 하나를 선택
    public PriceType goodsType = PriceType.None;
    /// <summary>
    /// Only one of these types is acted on. Awake and InEnable test weapon, then item, then
    /// survivor, then gacha. GetGoods first tests goodsType for gold, jewel and cash packs, and
    /// only then the same chain.
    /// </summary>
    public ItemType ItemType = ItemType.None;
    public SurvivorType SurvivorType = SurvivorType.None;
    public WeaponType WeaponType = WeaponType.None;
    public GachaType gachaType = GachaType.None;

    /// <summary>
    /// For weapon, item and survivor entries, InEnable overwrites priceType and priceAmount on
    /// every refresh. Currency packs and gacha draws keep the values set in the Inspector.
    /// </summary>
    public PriceType priceType;            // 구매에 필요한 가격
    public int priceAmount;                // 구매 가격 수치
    public int goodsAmount;                // 이 오브젝트가 플레이어에게 지급할 보상
    /// <summary>
    /// Multiplies item.buyPiece to give the item price, and is the quantity passed to BuyItem.
    /// </summary>
    public int itemAmount;                // 이 오브젝트가 플레이어에게 지급할 보상
    /// <summary>
    /// Cost of each missing piece. For example, PiecePrice 20 with 7 of 10 pieces collected gives a
    /// price of 60.
    /// </summary>
    public int PiecePrice;                // 조각 하나의 가격
    /// <summary>
    /// Multiplies the counts of the item gacha only. Weapon and survivor draws ignore it.
    /// </summary>
    public int gatchaTimes = 1;

    /// <summary>
    /// One parent per result slot. Its children are images indexed by type: weapons use the type
    /// index, survivors the index plus 12, and items the index plus 20.
    /// </summary>
    public List<Transform> gatchImgsParent;

    /// <summary>
    /// Inclusive bounds for each slot's random amount. The draw passes max + 1 because the integer
    /// form of Random.Range excludes its upper bound.
    /// </summary>
    public List<int> gatchaMin;
    public List<int> gatchaMax;

    /// <summary>
    /// Each draw fills only as many slots as the shortest of the min, max, name and value lists
    /// allows.
    /// </summary>
    public List<UILabel> gatchaName;
    public List<UILabel> gatchaValue;

    /// <summary>
    /// After a currency pack or gacha purchase, detailTab is shown and scrollView hidden. For
    /// currency packs, the tab inside detailTab is picked from the amount.
    /// </summary>
    public ActiveDeActiveThisGameObject scrollView;
    public ActiveDeActiveThisGameObject detailTab;

    /// <summary>
    /// When true, an affordable upgrade binds Payment directly instead of opening the confirmation
    /// window through CheckPayment.
    /// </summary>
    public bool isGoToPayment = false;

    /* 상품 하나가 갖는 라벨 */
    private UILabel Level;                // 레벨 라벨
    private UILabel Persentage;            // 퍼센테이지 업그레이드 라벨
    private UISprite LevelUpBar;            // 퍼센테이지 업그레이드 바
    private UILabel USE;                // 생존자가 사용중인지 표시해주는 라벨
    private UIGrid AbilityGrid;            // 그리드

    /// <summary>
    /// Shown by Payment when a jewel price fails the balance check.
    /// </summary>
    public UnityEngine.GameObject nopay;

	private UISprite AbilityBar1;			// 능력치 바 1
	private UISprite AbilityBar2;			// 능력치 바 2
	private UISprite AbilityBar3;			// 능력치 바 3
	private UISprite AbilityBar4;			// 능력치 바 4
	private UISprite AbilityBar5;			// 능력치 바 5
	private UISprite AbilityBar6;			// 능력치 바 6

    /// <summary>
    /// Preview bars for the next level. InEnable zeroes them and fills them only once enough pieces
    /// are collected.
    /// </summary>
    private UISprite AbilityMiddleBar1;        // 업그레이드 능력치 미리보기 바 1
    private UISprite AbilityMiddleBar2;        // 업그레이드 능력치 미리보기 바 2
    private UISprite AbilityMiddleBar3;        // 업그레이드 능력치 미리보기 바 3
    private UISprite AbilityMiddleBar4;        // 업그레이드 능력치 미리보기 바 4
    private UISprite AbilityMiddleBar5;        // 업그레이드 능력치 미리보기 바 5
    private UISprite AbilityMiddleBar6;        // 업그레이드 능력치 미리보기 바 6

    private UILabel AbilityValue1;            // 능력치 수치 라벨 1
    private UILabel AbilityValue2;            // 능력치 수치 라벨 2
    private UILabel AbilityValue3;            // 능력치 수치 라벨 3
    private UILabel AbilityValue4;            // 능력치 수치 라벨 4
    private UILabel AbilityValue5;            // 능력치 수치 라벨 5
    private UILabel AbilityValue6;            // 능력치 수치 라벨 6

    private WeaponData weaponData;            // 무기의 데이터
    private WeaponDataBase WeaponDataBase;    // 무기의 베이스 데이터

    private ItemDatas item;                    // 아이템 데이터
    private InventoryManager.SurvivorData survivor;            // 생존자의 데이터 (상점에서 필요한 만큼만 들어있다)
    private SurvivorDataBase SurvivorDataBase;    // 생존자의 베이스 데이터 (무기와 함께 게임에 쓰이는 생존자의 데이터들이 적혀있다)
    /// <summary>
    /// When true, setUSE skips the lbUse lookup.
    /// </summary>
    public bool isNotUSE;
    /// <summary>
    /// GoToShop returns at once unless this is true.
    /// </summary>
    public bool isItPassableGoToShop;
    /// <summary>
    /// Besides the piece ratio, InEnable stores sentinel values here. -2 marks entries bought
    /// outright (packs, items, gacha), -1 marks max level, 0 up to but not including 1 means too
    /// few pieces, and 1 or more means an upgrade or unlock is ready. The closing block of
    /// InEnable, Payment and GetGoods all branch on these values.
    /// </summary>
    private float persent;                // 퍼센테이지 업그레이드에 필요한 조각의 비율
    private int remainPiece;            // 퍼센테이지 업그레이드에 필요 비율을 채우기 위해 남은 조각의 수

    /// <summary>
    /// A partly filled level bar is tinted upgradeDeActiveColor, a full one upgradeActiveColor, and
    /// a maxed weapon or survivor maxLevelColor.
    /// </summary>
    public Color upgradeDeActiveColor;        // 활성화 되어있지 않은 업그레이드 바의 색상
    public Color upgradeActiveColor;        // 활성화 된 업그레이드 바의 색상
    public Color maxLevelColor;        // 최대 레벨이 된 바의 색상
    public Color useColor = Color.cyan;        // 생존자가 사용하고 있을 때 글자의 색상
    public Color unUseColor = Color.white;        // 생존자가 사용하고 있지 않을 때 글자의 색상
    /// <summary>
    /// Holds the scene object 14PanelFromWeaponSellectBack under UI Root. While it is active,
    /// InEnable turns this entry's BoxCollider off or on.
    /// </summary>
    GameObject paner14;
    /// <summary>
    /// Fetched again on every InEnable and used by GetGoods for ownership. weaponData is fetched
    /// once in Awake and used for the max-level piece reset.
    /// </summary>
    private WeaponData weapon;

    /// <summary>
    /// The null check lets Awake and every InEnable call this without repeating the Find once lbUse
    /// is cached.
    /// </summary>
    private void setUSE() {
        if(USE == null && !isNotUSE) {
            USE = transform.parent.Find("lbUse").GetComponent<UILabel>();
        }
    }

    /// <summary>
    /// The weapon and item branches return early and skip the paner14 lookup at the end, which is
    /// why OnEnable looks it up again when the field is null. The value put in persent here does
    /// not last, since InEnable resets it first thing.
    /// </summary>
    void Awake() {
        print("Awake");
        persent = 2f;
        if (WeaponType != WeaponType.None || SurvivorType != SurvivorType.None
            || ItemType != ItemType.None) {
            setUSE();
        }


        // Weapon entries always use four ability rows, lbAbilBack1 to lbAbilBack4, each with
        // Front, Middle and lbValue children.
        if (WeaponType != WeaponType.None) {
            weaponData = SaveLoadDataManager.GetWeaponData(WeaponType);
            WeaponDataBase = SaveLoadDataManager.GetInstance.weaponDataBase;

            Level = transform.parent.Find("lbLevel").GetComponent<UILabel>();

            Persentage = transform.parent.Find("lbLevelGraphBack").Find("lbLevelGraphPersent").GetComponent<UILabel>();
            LevelUpBar = transform.parent.Find("lbLevelGraphBack").Find("lbLevelGraphFront").GetComponent<UISprite>();

            AbilityBar1 = transform.parent.Find("Grid").Find("lbAbilBack1").Find("Front").GetComponent<UISprite>();    // lbAbilFront1;
            AbilityMiddleBar1 = transform.parent.Find("Grid").Find("lbAbilBack1").Find("Middle").GetComponent<UISprite>();    // lbAbilMiddle1;
            AbilityValue1 = transform.parent.Find("Grid").Find("lbAbilBack1").Find("lbValue").GetComponent<UILabel>();    // lbAbilLV1;

            AbilityBar2 = transform.parent.Find("Grid").Find("lbAbilBack2").Find("Front").GetComponent<UISprite>();    // lbAbilFront2;
            AbilityMiddleBar2 = transform.parent.Find("Grid").Find("lbAbilBack2").Find("Middle").GetComponent<UISprite>();    // lbAbilMiddle2;
            AbilityValue2 = transform.parent.Find("Grid").Find("lbAbilBack2").Find("lbValue").GetComponent<UILabel>();    // lbAbilLV2;

            AbilityBar3 = transform.parent.Find("Grid").Find("lbAbilBack3").Find("Front").GetComponent<UISprite>();    // lbAbilFront3;
            AbilityMiddleBar3 = transform.parent.Find("Grid").Find("lbAbilBack3").Find("Middle").GetComponent<UISprite>();    // lbAbilMiddle3;
            AbilityValue3 = transform.parent.Find("Grid").Find("lbAbilBack3").Find("lbValue").GetComponent<UILabel>();    // lbAbilLV3;

            AbilityBar4 = transform.parent.Find("Grid").Find("lbAbilBack4").Find("Front").GetComponent<UISprite>();    // lbAbilFront4;
            AbilityMiddleBar4 = transform.parent.Find("Grid").Find("lbAbilBack4").Find("Middle").GetComponent<UISprite>();    // lbAbilMiddle4;
            AbilityValue4 = transform.parent.Find("Grid").Find("lbAbilBack4").Find("lbValue").GetComponent<UILabel>();    // lbAbilLV4;

            // Colors lbUse by the inventory's isTake flag for this weapon.
            USE.color = InventoryManager.GetInstance.inventoryData.weapon[(int)WeaponType].isTake ? useColor : unUseColor;
            return;
        } else if (ItemType != ItemType.None) {
            item = InventoryManager.GetInstance.itemData[(int)ItemType];
            USE.color = InventoryManager.GetInstance.inventoryData.item[(int)ItemType].isTake ? useColor : unUseColor;
            return;
        } else if (SurvivorType != SurvivorType.None) {

            Level = transform.parent.Find("lbLevel").GetComponent<UILabel>();

            Persentage = transform.parent.Find("lbLevelGraphBack").Find("lbLevelGraphPersent").GetComponent<UILabel>();
            LevelUpBar = transform.parent.Find("lbLevelGraphBack").Find("lbLevelGraphFront").GetComponent<UISprite>();

            survivor = InventoryManager.GetInstance.GetSurvivorDataBySurvivorType(SurvivorType);
            // The stat entry at index 3 of this survivor's list decides which ability rows exist,
            // so the list must have at least four entries. A stat that is zero in that entry
            // removes its row for the life of this object.
            SurvivorDatasIndex datasIndex = InventoryManager.GetInstance.SurvivorDataBase.GetBySurvivorType(SurvivorType).survivorDatasList[3];

            // The grid is repositioned once, after every row has been kept or removed.
            AbilityGrid = transform.parent.Find("Grid").GetComponent<UIGrid>();

            if (datasIndex.increaseHP > 0) {
                AbilityBar1 = transform.parent.Find("Grid").Find("IncreaseHP").Find("Front").GetComponent<UISprite>();    // lbAbilFront1;
                AbilityMiddleBar1 = transform.parent.Find("Grid").Find("IncreaseHP").Find("Middle").GetComponent<UISprite>();    // lbAbilMiddle1;
                AbilityValue1 = transform.parent.Find("Grid").Find("IncreaseHP").Find("lbValue").GetComponent<UILabel>();    // lbAbilLV1;
            } else {
                // Reparenting before Destroy takes the row out of the Grid at once. Destroy only
                // takes effect at the end of the frame, so without the reparent, Reposition would
                // still lay out the removed row. The removed row's bar and label fields stay null,
                // and InEnable checks for that.
                GameObject HP = transform.parent.Find("Grid").Find("IncreaseHP").gameObject;
                HP.transform.SetParent(transform.parent);
                Destroy(HP);
            }

            if (datasIndex.increaseDamage > 0) {
                AbilityBar2 = transform.parent.Find("Grid").Find("IncreaseDamage").Find("Front").GetComponent<UISprite>();    // lbAbilFront2;
                AbilityMiddleBar2 = transform.parent.Find("Grid").Find("IncreaseDamage").Find("Middle").GetComponent<UISprite>();    // lbAbilMiddle2;
                AbilityValue2 = transform.parent.Find("Grid").Find("IncreaseDamage").Find("lbValue").GetComponent<UILabel>();    // lbAbilLV2;
            } else {
                GameObject DMG = transform.parent.Find("Grid").Find("IncreaseDamage").gameObject;
                DMG.transform.SetParent(transform.parent);
                Destroy(DMG);
            }

            if (datasIndex.increaseMagazine > 0) {
                AbilityBar3 = transform.parent.Find("Grid").Find("IncreaseMagazine").Find("Front").GetComponent<UISprite>();    // lbAbilFront3;
                AbilityMiddleBar3 = transform.parent.Find("Grid").Find("IncreaseMagazine").Find("Middle").GetComponent<UISprite>();    // lbAbilMiddle3;
                AbilityValue3 = transform.parent.Find("Grid").Find("IncreaseMagazine").Find("lbValue").GetComponent<UILabel>();    // lbAbilLV3;
            } else {
                GameObject MGZ = transform.parent.Find("Grid").Find("IncreaseMagazine").gameObject;
                MGZ.transform.SetParent(transform.parent);
                Destroy(MGZ);
            }

            if (datasIndex.decreaseReloadSpeed > 0) {
                AbilityBar4 = transform.parent.Find("Grid").Find("DecreaseReloadSpeed").Find("Front").GetComponent<UISprite>();    // lbAbilFront4;
                AbilityMiddleBar4 = transform.parent.Find("Grid").Find("DecreaseReloadSpeed").Find("Middle").GetComponent<UISprite>();    // lbAbilMiddle4;
                AbilityValue4 = transform.parent.Find("Grid").Find("DecreaseReloadSpeed").Find("lbValue").GetComponent<UILabel>();    // lbAbilLV4;
            } else {
                GameObject ReloadSpeed = transform.parent.Find("Grid").Find("DecreaseReloadSpeed").gameObject;
                ReloadSpeed.transform.SetParent(transform.parent);
                Destroy(ReloadSpeed);
            }

            if (datasIndex.decreaseFireRate > 0) {
                AbilityBar5 = transform.parent.Find("Grid").Find("DecreaseFireRate").Find("Front").GetComponent<UISprite>();    // lbAbilFront5;
                AbilityMiddleBar5 = transform.parent.Find("Grid").Find("DecreaseFireRate").Find("Middle").GetComponent<UISprite>();    // lbAbilMiddle5;
                AbilityValue5 = transform.parent.Find("Grid").Find("DecreaseFireRate").Find("lbValue").GetComponent<UILabel>();    // lbAbilLV5;
            } else {
                GameObject FireRate = transform.parent.Find("Grid").Find("DecreaseFireRate").gameObject;
                FireRate.transform.SetParent(transform.parent);
                Destroy(FireRate);
            }

            if (datasIndex.chanceOfItemDrop > 0) {
                AbilityBar6 = transform.parent.Find("Grid").Find("ChanceOfItemDrop").Find("Front").GetComponent<UISprite>();    // lbAbilFront6;
                AbilityMiddleBar6 = transform.parent.Find("Grid").Find("ChanceOfItemDrop").Find("Middle").GetComponent<UISprite>();    // lbAbilMiddle6;
                AbilityValue6 = transform.parent.Find("Grid").Find("ChanceOfItemDrop").Find("lbValue").GetComponent<UILabel>();    // lbAbilLV6;
            } else {
                GameObject DropChance = transform.parent.Find("Grid").Find("ChanceOfItemDrop").gameObject;
                DropChance.transform.SetParent(transform.parent);
                Destroy(DropChance);
            }

            // Colors lbUse by the inventory's isTake flag for this survivor.
            USE.color = InventoryManager.GetInstance.inventoryData.survivor[(int)SurvivorType].isTake ? useColor : unUseColor;
            // Runs after all removals so the remaining rows close up the gaps.
            AbilityGrid.Reposition();

            SurvivorDataBase = InventoryManager.GetInstance.SurvivorDataBase;
        } else if (gachaType == GachaType.None
            && goodsType == PriceType.None) {
            // Reached only when no type field is set at all.
            print("No Data In Here");
        }

        paner14 = GameObject.Find("UI Root").transform.Find("14PanelFromWeaponSellectBack").gameObject;
    }
    /// <summary>
    /// Also called directly from GetGoods to rebind the button after a purchase. The coroutine
    /// starts only while the component is active and enabled, because StartCoroutine cannot run on
    /// an inactive object.
    /// </summary>
    void OnEnable() {
        if(null == paner14) {
            paner14 = GameObject.Find("UI Root").transform.Find("14PanelFromWeaponSellectBack").gameObject;
        }
        if (isActiveAndEnabled) {
            StartCoroutine(InEnable());
        }
    }
    IEnumerator InEnable() {
        // The collider is re-enabled on every refresh. The survivor and not-enough-gold checks
        // below may turn it off again while paner14 is active.
        GetComponent<BoxCollider>().enabled = true;
        print("true");
        setUSE();

        // -2 is the default state. Only the weapon and survivor branches replace it.
        persent = -2f;

        // Brings back the percentage label that an earlier max-level refresh may have hidden.
        if(Persentage != null) {
            Persentage.gameObject.SetActive(true);
        }

        // 가격 정보에 따라서 재화 스프라이트를 바꿔준다.
        if (priceType == PriceType.Gold) {
            // This first toggle uses the Inspector price type. Both sprites are set again from the
            // final priceType after the type-specific branches.
            transform.Find("sprCash").gameObject.SetActive(false);
        } else {
            transform.Find("sprGold").gameObject.SetActive(false);
        }

        // 무기일 경우
        if (WeaponType != WeaponType.None) {
            USE.color = InventoryManager.GetInstance.inventoryData.weapon[(int)WeaponType].isTake ? useColor : unUseColor;
            // Weapon data is read fresh here, so ownership, price and pieces reflect the latest
            // upgrade.
            weapon = SaveLoadDataManager.GetWeaponData(WeaponType);

            // 가지고 있지 않은 무기는 검게 표시한다
            transform.parent.Find("Spr_Goods").GetComponent<UISprite>().color = weapon.IsHave ? Color.white : Color.black;
            // 레벨에 따른 강화에 필요한 비용을 바꿔준다.
            priceAmount = weapon.UpgradeGold;

            // 지금 현재 무기 레벨이 얼마인지 표시해준다
            int weaponLevel = weapon.UpgradeIndex;
            Level.text = "Lv" + weaponLevel;
            // Default title. The ready and max-level branches below replace it.
            transform.Find("lbTitle").GetComponent<UILabel>().text = "Get Parts";
            Persentage.text = weapon.UpgradePiece.ToString() + "/" + weapon.NeedUpgradePiece.ToString();

            // 무기의 가격을 갱신하여 보여준다.
            transform.Find("lbPrice").GetComponent<UILabel>().text = priceAmount.ToString();

            // Ratio of collected to needed pieces. For example, 3 of 10 gives 0.3.
            persent = (float)weapon.UpgradePiece / (float)weapon.NeedUpgradePiece;
            // 레벨에 따른 무기의 능력치를 보여줌
            WeaponDatasIndex weaponDatasIndex;

            // Upgrade 버튼이 특정 무기를 클릭했을 때만 확성화 되도록 한다.
            if (weaponLevel + 1 < SaveLoadDataManager.UpgradeCount(WeaponType)) {
                // 다음 단계의 무기 성능을 보여준다.
                weaponDatasIndex = WeaponDataBase.weaponData[(int)WeaponType].weaponDatasList[weaponLevel + 1];
            } else {
                // 현재 장착중인 무기의 성능을 보여준다..
                weaponDatasIndex = WeaponDataBase.weaponData[(int)WeaponType].weaponDatasList[weaponLevel];
                // Reached when the next level index is not below UpgradeCount, for example level 4
                // with UpgradeCount 5. The current level's stats are then used and persent becomes
                // the max-level sentinel.
                persent = -1f;
                Persentage.gameObject.SetActive(false);
                // Upgrade 버튼이 활성화 되지 않고 맥스레벨로 표시된다.
            }

            // Current stat bars use fixed divisors: damage over 50, magazine over 30, and reload
            // and fire rate as they are. A damage of 25 fills half the bar. The value labels show
            // the raw numbers.
            AbilityBar1.fillAmount = weapon.Damage / 50F;
            AbilityMiddleBar1.fillAmount = 0f;
            AbilityValue1.text = weapon.Damage.ToString();

            AbilityBar2.fillAmount = weapon.RateofReload / 1f;
            AbilityMiddleBar2.fillAmount = 0;
            AbilityValue2.text = weapon.RateofReload.ToString();

            AbilityBar3.fillAmount = weapon.RateofFire / 1f;
            AbilityMiddleBar3.fillAmount = 0f;
            AbilityValue3.text = weapon.RateofFire.ToString();

            AbilityBar4.fillAmount = weapon.MagazineBullet / 30F;
            AbilityMiddleBar4.fillAmount = 0f;
            AbilityValue4.text = weapon.MagazineBullet.ToString();

            // 비율이 1보다 낮을경우 필요한 조각 -가격을 보여줌
            // 업그레이드 퍼센테이지가 100%가 넘지 않았다면
            if (persent < 1f && persent >= 0f) {
                priceType = PriceType.Gold;
                // 최대한 조각을 강화에 쓰고 남은 조각을 얻게 되는 경우가 없도록 하기 위해서 remain조각만큼을 가격으로 정함
                remainPiece = weapon.NeedUpgradePiece - weapon.UpgradePiece;
                // Example: NeedUpgradePiece 10, UpgradePiece 7 and PiecePrice 20 give 3 remaining
                // pieces and a price of 60. The closing block still hides this price and shows
                // "Get Parts".
                priceAmount = PiecePrice * remainPiece;
                LevelUpBar.fillAmount = persent;
                LevelUpBar.color = upgradeDeActiveColor;
                transform.Find("lbPrice").GetComponent<UILabel>().text = priceAmount.ToString();
            }
                // 비율이 1일 때 리미트에 도달한 것을 표시해 줌
            else if (persent >= 1f) {
                // Enough pieces: the bar is full and tinted active.
                priceType = PriceType.Gold;
                LevelUpBar.fillAmount = 1;
                LevelUpBar.color = upgradeActiveColor;
                if (weapon.IsHave) {
                    transform.Find("lbTitle").GetComponent<UILabel>().text = "UPGRADE";
                    // Re-enables the lbPrice label component for an owned weapon, whose click
                    // upgrades it.
                    transform.Find("lbPrice").GetComponent<UILabel>().enabled = true;
                } else {
                    transform.Find("lbTitle").GetComponent<UILabel>().text = "GET";
                }

                // Preview bars use the next level's stats with the same divisors as the current
                // bars, so the part that sticks out shows the gain.
                AbilityMiddleBar1.fillAmount = weaponDatasIndex.damage/50f;
                AbilityMiddleBar2.fillAmount = weaponDatasIndex.rateofReload/1f;
                AbilityMiddleBar3.fillAmount = weaponDatasIndex.rateofFire/1f;
                AbilityMiddleBar4.fillAmount = weaponDatasIndex.magazineBullet/30f;
            }
                // 강화가 max가 되었을 경우
            else {
                // Reached only with the max-level sentinel -1.
                priceType = PriceType.Gold;
                // 업그레이드가 불가능 하다는 걸 표시하기 위하여 - 가격으로 설정
                priceAmount = weapon.UpgradePiece * -50;
                LevelUpBar.fillAmount = 1;
                LevelUpBar.color = maxLevelColor;
                transform.Find("lbTitle").GetComponent<UILabel>().text = "Max Level";
                transform.Find("lbPrice").GetComponent<UILabel>().text = (-priceAmount).ToString();
            }

        } else if (ItemType != ItemType.None) {
            USE.color = InventoryManager.GetInstance.inventoryData.item[(int)ItemType].isTake ? useColor : unUseColor;
            // 먼저 아이템의 이름을 보여준다
            transform.parent.Find("lbName").GetComponent<UILabel>().text = item.itemName;
            // price Type을 설정해준다
            priceType = item.priceType;
            // 가격을 설정해 준다.
            priceAmount = item.buyPiece * itemAmount;
            // Price is buyPiece times itemAmount, for example 30 and 5 give 150. persent stays -2,
            // so the click binds Payment.
            transform.Find("lbPrice").GetComponent<UILabel>().text = priceAmount.ToString();

            // 가지고 있는 아이템의 수량을 보여준다
            transform.parent.Find("lbCount").GetComponent<UILabel>().text = item.count.ToString();
        } else if (SurvivorType != SurvivorType.None) {
            USE.color = InventoryManager.GetInstance.inventoryData.survivor[(int)SurvivorType].isTake ? useColor : unUseColor;
            // Display Image
            transform.parent.Find("Spr_Goods").GetComponent<UISprite>().color = survivor.isHave ? Color.white : Color.black;

            // Label Name Assgin
            transform.parent.Find("lbName").GetComponent<UILabel>().text = survivor.survivorName;

            // Starting price from the survivor data. The piece-ratio branches below may replace
            // it.
            priceAmount = survivor.upgradePrice;
            // Ability Display Number Work!
            if (null != AbilityBar1) {
                // Survivor stats are fractions. The bar divides by 0.25 and the label multiplies
                // by 100, so 0.1 fills 40% of the bar and reads "10%". Rows removed in Awake leave
                // null fields and are skipped.
                AbilityBar1.fillAmount = survivor.increaseHP / 0.25f;
                AbilityMiddleBar1.fillAmount = 0;
                AbilityValue1.text = (survivor.increaseHP * 100).ToString() + "%";
            }

            if (null != AbilityBar2) {
                AbilityBar2.fillAmount = survivor.increaseDamage / 0.25f;
                AbilityMiddleBar2.fillAmount = 0;
                AbilityValue2.text = (survivor.increaseDamage * 100).ToString() + "%";
            }

            if (null != AbilityBar3) {
                AbilityBar3.fillAmount = survivor.increaseMagazine / 0.25f;
                AbilityMiddleBar3.fillAmount = 0;
                AbilityValue3.text = (survivor.increaseMagazine * 100).ToString() + "%";
            }

            if (null != AbilityBar4) {
                AbilityBar4.fillAmount = survivor.decreaseReloadSpeed / 0.25f;
                AbilityMiddleBar4.fillAmount = 0;
                AbilityValue4.text = (survivor.decreaseReloadSpeed * 100).ToString() + "%";
            }

            if (null != AbilityBar5) {
                AbilityBar5.fillAmount = survivor.decreaseFireRate / 0.25f;
                AbilityMiddleBar5.fillAmount = 0;
                AbilityValue5.text = (survivor.decreaseFireRate * 100).ToString() + "%";
            }

            if (null != AbilityBar6) {
                AbilityBar6.fillAmount = survivor.chanceOfItemDrop / 0.25f;
                AbilityMiddleBar6.fillAmount = 0;
                AbilityValue6.text = (survivor.chanceOfItemDrop * 100).ToString() + "%";
            }

            // Survivor Information On Detail Display
            Level.text = "Lv" + survivor.currentlevel;
            Persentage.text = survivor.currentUpgradePiece + "/" + survivor.upgradePiece;
            transform.Find("lbPrice").GetComponent<UILabel>().text = priceAmount.ToString();

            // Survivor Upgrade Process Bar Display
            persent = (float)survivor.currentUpgradePiece / (float)survivor.upgradePiece;

            // Survivor Upgrade Parameter Preview
            int currentSurvivorLevel = survivor.currentlevel;
            SurvivorDatasIndex survivorDatasIndex;
            // The preview uses the next level's stats while the list has one. Otherwise the entry
            // becomes max level with the -1 sentinel.
            if (currentSurvivorLevel + 1 < SurvivorDataBase.survivorData[(int)SurvivorType].survivorDatasList.Count) {
                // 다음 단계의 생존자 성능을 보여준다.
                survivorDatasIndex = SurvivorDataBase.survivorData[(int)SurvivorType].survivorDatasList[currentSurvivorLevel + 1];
            } else {
                survivorDatasIndex = SurvivorDataBase.survivorData[(int)SurvivorType].survivorDatasList[0];
                persent = -1f;
                Persentage.gameObject.SetActive(false);
                // Upgrade 버튼이 활성화 되지 않고 맥스레벨로 표시된다.
            }


            // 비율이 1보다 낮을경우 필요한 조각 -가격을 보여줌
            if (persent < 1f && persent >= 0f) {
                // Too few pieces: the missing pieces are priced in jewels.
                priceType = PriceType.Jewel;
                // 최대한 조각을 강화에 쓰고 남은 조각을 얻게 되는 경우가 없도록 하기 위해서 remain조각만큼을 가격으로 정함
                remainPiece = survivor.upgradePiece - survivor.currentUpgradePiece;
                // For example, 8 needed, 6 collected and PiecePrice 15 give 2 remaining and a
                // price of 30.
                priceAmount = PiecePrice * remainPiece;

                // With some pieces collected, the partial bar and the remainder price are shown.
                // With none, the label reads "0/N" and the bar stays empty.
                if (survivor.currentUpgradePiece > 0) {
                    LevelUpBar.fillAmount = persent;
                    LevelUpBar.color = upgradeDeActiveColor;
                    transform.Find("lbPrice").GetComponent<UILabel>().text = priceAmount.ToString();
                }
                else {
                    Persentage.text = "0/" + survivor.upgradePiece;
                    LevelUpBar.fillAmount = 0f;
                }
            }
                // 비율이 1일 때 리미트에 도달한 것을 표시해 줌
                else if (persent >= 1f) {
                // The upgrade is paid in gold, as the affordability checks below test.
                priceType = PriceType.Gold;
                LevelUpBar.fillAmount = 1;
                LevelUpBar.color = upgradeActiveColor;
                // Owned survivors read UPGRADE and others RESCUE. After the wait, an unowned ready
                // survivor is retitled again and bound to GoToStory.
                if (survivor.isHave) {
                    transform.Find("lbTitle").GetComponent<UILabel>().text = "UPGRADE";
                } else {
                    transform.Find("lbTitle").GetComponent<UILabel>().text = "RESCUE";
                }

                // Preview bars are filled only for stats the survivor has, with the same 0.25
                // divisor as the current bars.
                if (survivor.increaseHP > 0) {
                    AbilityMiddleBar1.fillAmount = survivorDatasIndex.increaseHP / 0.25f;
                }
                if (survivor.increaseDamage > 0) {
                    AbilityMiddleBar2.fillAmount = survivorDatasIndex.increaseDamage / 0.25f;
                }
                if (survivor.increaseMagazine > 0) {
                    AbilityMiddleBar3.fillAmount = survivorDatasIndex.increaseMagazine / 0.25f;
                }
                if (survivor.decreaseReloadSpeed > 0) {
                    AbilityMiddleBar4.fillAmount = survivorDatasIndex.decreaseReloadSpeed / 0.25f;
                }
                if (survivor.decreaseFireRate > 0) {
                    AbilityMiddleBar5.fillAmount = survivorDatasIndex.decreaseFireRate / 0.25f;
                }
                if (survivor.chanceOfItemDrop > 0) {
                    AbilityMiddleBar6.fillAmount = survivorDatasIndex.chanceOfItemDrop / 0.25f;
                }
            }
                // 강화가 max가 되었을 경우
                else {
                // Max-level state: the bar is full and tinted maxLevelColor.
                priceType = PriceType.Gold;
                // 업그레이드가 불가능 하다는 걸 표시하기 위하여 - 가격으로 설정
                priceAmount = survivor.currentUpgradePiece * -50;
                LevelUpBar.fillAmount = 1;
                LevelUpBar.color = maxLevelColor;
                transform.Find("lbTitle").GetComponent<UILabel>().text = "Max Level";
            }

            // 구매하지 않은 생존자는 14패널이 떴을 때 구매탭으로 넘어가지 못하게 비 활성화 해준다!
            if (false == survivor.isHave && paner14.activeSelf) {
                // While paner14 is active, an unowned survivor's entry cannot be clicked.
                GetComponent<BoxCollider>().enabled = false;
            }
        } else if (gachaType != GachaType.None) {
            // Gacha draws keep the outright-purchase sentinel, so the click binds Payment.
            persent = -2f;
        }


        // Reset here so that only the not-enough-pieces block below can leave it true.
        notEnoughParts = false;
        // Final currency sprite: sprGold for jewel prices and sprCash for gold prices. The blocks
        // below may hide both.
        transform.Find("sprGold").gameObject.SetActive(priceType == PriceType.Jewel);
        transform.Find("sprCash").gameObject.SetActive(priceType == PriceType.Gold);


        if(transform.Find("lbPrice") != null) {
            transform.Find("lbPrice").gameObject.SetActive(true);
        }
        // A ready entry the gold balance cannot cover shows "Get Money", and a max-level entry
        // shows "Max Level". Both hide the price and sprites. A ready and affordable entry keeps
        // the title set above, and -2 entries keep their price shown.
        if (persent >= 1f || persent == -1f) {
            if (SaveLoadDataManager.userData.Gold < priceAmount
                && persent >= 1f) {
                transform.Find("lbTitle").GetComponent<UILabel>().text = "Get Money";
                transform.Find("lbPrice").gameObject.SetActive(false);
                transform.Find("sprCash").gameObject.SetActive(false);
                transform.Find("sprGold").gameObject.SetActive(false);
            }else if(persent == -1f) {
                transform.Find("lbTitle").GetComponent<UILabel>().text = "Max Level";
                transform.Find("lbPrice").gameObject.SetActive(false);
                transform.Find("sprCash").gameObject.SetActive(false);
                transform.Find("sprGold").gameObject.SetActive(false);
            }else if(persent == -2f) {
            }
        } else if(persent >= 0f) {
            // Too few pieces: the title becomes "Get Parts" and the price and both sprites are
            // hidden.
            notEnoughParts = true;
            transform.Find("lbTitle").GetComponent<UILabel>().text = "Get Parts";
            transform.Find("lbPrice").gameObject.SetActive(false);
            transform.Find("sprCash").gameObject.SetActive(false);
            transform.Find("sprGold").gameObject.SetActive(false);
        }

        // Everything above runs at once on enable. Only the handler rebinding below waits one
        // fixed time step.
        yield return new WaitForSeconds(Time.fixedDeltaTime);
      
        // All three handlers are removed before one is added, so repeated refreshes, including the
        // OnEnable call from GetGoods, do not stack GoToShop, Payment or CheckPayment.
        EventDelegate.Remove(GetComponent<UIButton>().onClick, GoToShop);
        EventDelegate.Remove(GetComponent<UIButton>().onClick, Payment);
        EventDelegate.Remove(GetComponent<UIButton>().onClick, CheckPayment);

        // 선택의 경우가 다른 버튼들에 비해서 더 늦게 enable 되기 때문에 직접 확인하여 고쳐주었다.
        if (SurvivorType != SurvivorType.None && 
            !InventoryManager.GetInstance.GetSurvivorDataBySurvivorType(SurvivorType).isHave
            && persent >= 1f) {
            // Ownership is read from the inventory here rather than from the survivor cached in
            // Awake.
            transform.Find("lbTitle").GetComponent<UILabel>().text = "Go To Resque";

            if (SurvivorType == SurvivorType.SPECIAL_AGENT) {
                // SPECIAL_AGENT keeps the GoToStory handler but gets its own title.
                transform.Find("lbTitle").GetComponent<UILabel>().text = "Unlock after place 06";
            }
            EventDelegate.Add(GetComponent<UIButton>().onClick, GoToStory);
        } else if (persent >= 1f || persent < 0f) {
            // Max level binds none of the handlers, so a click on the entry does nothing.
            if (persent == -1f) {
                // Do Nothing
            } else if (persent == -2f) {
                // Outright purchases (packs, items, gacha) go straight to Payment without
                // confirmation.
                EventDelegate.Add(GetComponent<UIButton>().onClick, Payment);
            } else if (SaveLoadDataManager.userData.Gold < priceAmount) {
                //  Check Paner14 is Active
                if (paner14.activeSelf) {
                    // Ready but short of gold: the click leads to the shop, and the entry cannot
                    // be clicked while paner14 is active.
                    GetComponent<BoxCollider>().enabled = false;
                }
                EventDelegate.Add(GetComponent<UIButton>().onClick, GoToShop);
            } else if (isGoToPayment) {
                // 지금 결제 여부를 검사하는 창이 있기 때문에, 다시 결제하고 싶으면 MainPage로 갔다가 들어와서 결제해야 함
                // 그리고 Good씬에서 창을 닫으면 무조건 MainPage로 돌아기..
                // 그걸 막기 위해서 돈이 있어서 바로 결제가 가능하더라도, 결제여부 창을 띄웠다가 누르면 넘어가게 한 것...
                EventDelegate.Add(GetComponent<UIButton>().onClick, Payment);
            } else {
                // An affordable upgrade opens the confirmation window by default.
                EventDelegate.Add(GetComponent<UIButton>().onClick, CheckPayment);
            }
        } else if (persent >= 0f) {
            //  Check Paner14 is Active
            if (paner14.activeSelf) {
                GetComponent<BoxCollider>().enabled = true;
                print("장비창에서 콜렉션창으로 넘어가는 부분의 박스콜라이더를 켜주는 위치");
            }
            // Too few pieces: the click leads to the shop, and notEnoughParts makes GoToShop open
            // tab 0.
            EventDelegate.Add(GetComponent<UIButton>().onClick, GoToShop);
        }

        Debug.Log("OnEnable");
    }

    /// <summary>
    /// Plays the check sound, runs every delegate on StoryButton, then queues ChangeRescuer.
    /// </summary>
    void GoToStory() {
        SoundManager.GetInstance.PlaySFX(AudioNames.sound_Check);
        foreach (EventDelegate eventDelegate in StoryButton.onClick) {
            eventDelegate.Execute();
        }
        // The delay writes stageNum one fixed step after the StoryButton delegates have run.
        Invoke("ChangeRescuer", Time.fixedDeltaTime);
    }

    void ChangeRescuer() {
        // The stage number is an offset plus the survivor index, for example index 3 gives 55.
        ButtonIdentity.stageNum = 52 + (int)SurvivorType;
    }

    /// <summary>
    /// Opens a shop tab and then runs every delegate on StoreButton, as if that button were
    /// pressed.
    /// </summary>
    void GoToShop() {
        if (!isItPassableGoToShop) {
            return;
        }

        if (notEnoughParts) {
            // Tab 0 when pieces are missing, tab 1 otherwise, such as when gold is short.
            ShopUIChangeTab.ChangeTab(0);
        } else {
            ShopUIChangeTab.ChangeTab(1);
        }

        SoundManager.GetInstance.PlaySFX(AudioNames.sound_Check);
        foreach (EventDelegate eventDelegate in StoreButton.onClick) {
            eventDelegate.Execute();
        }
    }

    /// <summary>
    /// Opens the confirmation window and hands this entry, with its currency, price and goods
    /// amount, to EquipmentManager. It grants nothing itself.
    /// </summary>
    void CheckPayment() {
        SoundManager.GetInstance.PlayUISnd(UISoundType.UpgradeButton);
        EquipmentManager.GetInstance.checkPaymentWindow.SetActive(true);
        EquipmentManager.GetInstance.storeItemInfo = this;
        EquipmentManager.GetInstance.goodspriceType = priceType;
        EquipmentManager.GetInstance.goodsPriceAmount = priceAmount;
        EquipmentManager.GetInstance.goodsAmount = goodsAmount;
    }

    /// <summary>
    /// The persent test rejects the not-enough-pieces range, so only ready, max-level or
    /// outright-purchase states reach GetGoods. Cash prices skip both tests and pass this entry to
    /// IAPManager.BuyConsumable.
    /// </summary>
    public void Payment() {
        if (priceType == PriceType.Gold) {
            // GetGoods runs only when SelectUIManager accepts the gold amount and the state allows
            // it. Otherwise only a log line is printed.
            if (SelectUIManager.GetInstance.IsPossiblePayGold(priceAmount)
                && (persent >= 1f || persent == -1 || persent == -2f)) {
                GetGoods();
            }else {
                print("GOTOSHOP");
            }
        }else if (priceType == PriceType.Jewel) {
            if (SelectUIManager.GetInstance.IsPossiblePayJewel(priceAmount)
                && (persent >= 1f || persent == -1 || persent == -2f)) {
                GetGoods();
            } else {
                // A failed jewel check shows the nopay object.
                nopay.SetActive(true);
                print("GOTOSHOP");
            }
        } else if (priceType == PriceType.Cash) {
            IAPManager.GetInstance.BuyConsumable(this);
        }

    }

    // OnClick에 연결되어 상품을 얻음
    public void GetGoods() {
        // The pack types are tested before the weapon, item, survivor and gacha types. A gold pack
        // adds gold and picks a detail tab by its amount, for example 3000 gold opens tab 1. Other
        // amounts leave the tab unchanged.
        if (goodsType == PriceType.Gold) {
            SaveLoadDataManager.AddGold(goodsAmount);
            switch (goodsAmount) {
                case 1000:
                    detailTab.transform.GetComponent<UIChangeTab>().ChangeTab(0);
                    break;
                case 3000:
                    detailTab.transform.GetComponent<UIChangeTab>().ChangeTab(1);
                    break;
                case 10000:
                    detailTab.transform.GetComponent<UIChangeTab>().ChangeTab(2);
                    break;
                case 50000:
                    detailTab.transform.GetComponent<UIChangeTab>().ChangeTab(3);
                    break;
            }
            detailTab.DoActiveThisGameObject();
            scrollView.DoDeActiveThisGameObject();
        } else if(goodsType == PriceType.Jewel) {
            // Jewel packs use tabs 4 to 7, so 3000 jewels opens tab 6, unlike 3000 gold.
            SaveLoadDataManager.AddJewel(goodsAmount);
            switch (goodsAmount) {
                case 500:
                    detailTab.transform.GetComponent<UIChangeTab>().ChangeTab(4);
                    break;
                case 1200:
                    detailTab.transform.GetComponent<UIChangeTab>().ChangeTab(5);
                    break;
                case 3000:
                    detailTab.transform.GetComponent<UIChangeTab>().ChangeTab(6);
                    break;
                case 8000:
                    detailTab.transform.GetComponent<UIChangeTab>().ChangeTab(7);
                    break;
            }
            detailTab.DoActiveThisGameObject();
            scrollView.DoDeActiveThisGameObject();
        } else if(goodsType == PriceType.Cash) {
            // Cash goods credit jewels without changing tabs or panels.
            SaveLoadDataManager.AddJewel(goodsAmount);
        }
        // 무기,부품을 구매할 경우에는
        else if (WeaponType != WeaponType.None) {
            // 퍼센테이지에 도달했을 경우
            if (persent != -1f) {
                // In any state other than max level, the weapon is marked owned and
                // EquipmentManager selects and upgrades it. A max-level click only clears the
                // weapon's piece count.
                if (!weapon.IsHave) {
                    weapon.IsHave = true;
                }
                EquipmentManager.GetInstance.SelectEquipment(WeaponType);
                EquipmentManager.GetInstance.Upgrade();
            }
            // 퍼센테이지 업그레이드 직후 초기화를 시켜주어야댐..
            else {
                weaponData.UpgradePiece = 0;
            }
        } else if (ItemType != ItemType.None) {
            InventoryManager.GetInstance.BuyItem(ItemType, itemAmount);
            // The count label is refreshed from the cached item data after BuyItem.
            transform.parent.Find("lbCount").GetComponent<UILabel>().text = item.count.ToString();
        } else if (SurvivorType != SurvivorType.None) {
            if (!survivor.isHave) {
                // A first purchase marks the survivor owned before the upgrade call.
                survivor.isHave = true;
            }
            InventoryManager.GetInstance.UpgradSurvivor(SurvivorType);
        }else if(gachaType != GachaType.None) {
            // All slot labels are shown first. Each gacha case then hides the ones past its
            // gachaCount.
            foreach(UILabel label in gatchaName) {
                label.gameObject.SetActive(true);
            }
            foreach (UILabel label in gatchaValue) {
                label.gameObject.SetActive(true);
            }

            switch (gachaType) {
                case GachaType.WEAPON:

                    List<WeaponType> weaponTypes = new List<WeaponType>();
                    WeaponType type;
                    int number;

                    // 레이블 조정전에 먼저 Weapon Data에 들어가있는 무기들의 수 가 추가되도록 확인!
                    int number1 = SaveLoadDataManager.LastStageNumber / 4 - 9;
                    // number1 is capped at 0 but has no lower limit. For example, LastStageNumber
                    // 20 gives 5 - 9 = -4, so 8 slots draw from types 0 to 7. 36 or more gives 0
                    // and all 12 types.
                    if (number1 > 0) {
                        number1 = 0;
                    }

                    // A draw fills at most one slot for each type in the pool (12 once every weapon
                    // is in it), so the distinct-type reroll below ends. It is also limited by the
                    // shortest of the min, max, name and value lists, so no index below goes out
                    // of range.
                    int gachaCount = 12 + number1;

                    if (gachaCount > gatchaMax.Count) {
                        gachaCount = gatchaMax.Count;
                    }
                    if (gachaCount > gatchaMin.Count) {
                        gachaCount = gatchaMin.Count;
                    }
                    if (gachaCount > gatchaName.Count) {
                        gachaCount = gatchaName.Count;
                    }
                    if (gachaCount > gatchaValue.Count) {
                        gachaCount = gatchaValue.Count;
                    }

                    // Name and value labels past the used slots are hidden.
                    if (gachaCount < gatchaName.Count) {
                        for (int i = gachaCount; i < gatchaName.Count; i++) {
                            gatchaName[i].gameObject.SetActive(false);
                        }
                    }
                    for (int i = gachaCount; i < gatchaValue.Count; i++) {
                        gatchaValue[i].gameObject.SetActive(false);
                    }

                    for (int i = 0; i < gachaCount; i++) {
                        // The type comes from the unlocked pool, and the amount from the slot's
                        // inclusive bounds.
                        type = (WeaponType)UnityEngine.Random.Range(0, 12 + number1);
                        number = UnityEngine.Random.Range(gatchaMin[i], gatchaMax[i] + 1);
                        if (!weaponTypes.Contains(type)) {
                            weaponTypes.Add(type);

                            gatchaName[i].text = SaveLoadDataManager.GetWeaponData(type).weaponName;
                            gatchaValue[i].text = "x " + number.ToString();

                            // 그 이미지만 Active 시켜줌
                            for (int j = 0; j < gatchImgsParent[i].childCount; j++) {
                                // Only the child image whose index equals the drawn type stays
                                // visible in this slot.
                                gatchImgsParent[i].GetChild(j).gameObject.SetActive(j == (int)type);
                            }
                            // Pieces go straight into the weapon data, and the game data is saved
                            // once after the loop.
                            SaveLoadDataManager.GetWeaponData(type).UpgradePiece += number;
                        } else {
                            // A duplicate type repeats the same slot, so every slot gets a
                            // distinct type. This ends since the pool holds at least gachaCount
                            // types.
                            i--;
                        }
                    }
                    SaveLoadDataManager.GetInstance.SaveGameData();
                    break;

                case GachaType.SURVIVOR:

                    List<SurvivorType> survivorTypes = new List<SurvivorType>();
                    SurvivorType type2;
                    int number2;

                    // 레이블 조정전에 먼저 사용 가능한 Survivor의 수가 추가되도록 확인!
                    int number3 = SaveLoadDataManager.LastStageNumber / 6 - 6;
                    // number3 is clamped to the range -5 to 0. For example, LastStageNumber 18
                    // gives 3 - 6 = -3, so 5 slots draw from types 0 to 4. Below 12 gives the
                    // minimum of 3 slots, and 36 or more gives all 8.
                    if (number3 > 0) {
                        number3 = 0;
                    }
                    if (number3 < -5) {
                        number3 = -5;
                    }

                    // At most one slot for each type in the pool, as for weapons.
                    gachaCount = 8 + number3;

                    if (gachaCount > gatchaMax.Count) {
                        gachaCount = gatchaMax.Count;
                    }
                    if (gachaCount > gatchaMin.Count) {
                        gachaCount = gatchaMin.Count;
                    }
                    if (gachaCount > gatchaName.Count) {
                        gachaCount = gatchaName.Count;
                    }
                    if (gachaCount > gatchaValue.Count) {
                        gachaCount = gatchaValue.Count;
                    }

                    if (gachaCount < gatchaName.Count) {
                        for (int i = gachaCount; i < gatchaName.Count; i++) {
                            gatchaName[i].gameObject.SetActive(false);
                        }
                    }
                    for (int i = gachaCount; i < gatchaValue.Count; i++) {
                        gatchaValue[i].gameObject.SetActive(false);
                    }

                    for (int i = 0; i < gachaCount; i++) {
                        type2 = (SurvivorType)UnityEngine.Random.Range(0, 8 + number3);
                        number2 = UnityEngine.Random.Range(gatchaMin[i], gatchaMax[i] + 1);
                        if (!survivorTypes.Contains(type2)) {
                            survivorTypes.Add(type2);

                            gatchaName[i].text = InventoryManager.GetInstance.GetSurvivorDataBySurvivorType(type2).survivorName;
                            gatchaValue[i].text = "x " + number2.ToString();

                            // 그 이미지만 Active 시켜줌
                            for (int j = 0; j < gatchImgsParent[i].childCount; j++) {
                                // Survivor images sit 12 children after the slot's first child.
                                gatchImgsParent[i].GetChild(j).gameObject.SetActive(j == (int)type2 + 12);
                            }
                            // Pieces go straight into the survivor data, which is saved after the
                            // loop.
                            InventoryManager.GetInstance.GetSurvivorDataBySurvivorType(type2).currentUpgradePiece += number2;
                        } else {
                            i--;
                        }
                    }
                    InventoryManager.GetInstance.SaveSurvivorData();
                    break;
                case GachaType.ITEM:
                    List<ItemType> itemTypes = new List<ItemType>();
                    ItemType type3;
                    int itemNumber;

                    // AED is never drawn, so the 19 other types fill at most 19 slots.
                    gachaCount = 19;

                    if (gachaCount > gatchaMax.Count) {
                        gachaCount = gatchaMax.Count;
                    }
                    if (gachaCount > gatchaMin.Count) {
                        gachaCount = gatchaMin.Count;
                    }
                    if (gachaCount > gatchaName.Count) {
                        gachaCount = gatchaName.Count;
                    }
                    if (gachaCount > gatchaValue.Count) {
                        gachaCount = gatchaValue.Count;
                    }

                    if (gachaCount < gatchaName.Count) {
                        for (int i = gachaCount; i < gatchaName.Count; i++) {
                            gatchaName[i].gameObject.SetActive(false);
                        }
                    }
                    for (int i = gachaCount; i < gatchaValue.Count; i++) {
                        gatchaValue[i].gameObject.SetActive(false);
                    }

                    for (int i = 0; i < gachaCount; i++) {
                        // Types 0 to 19 are drawn. A repeat or AED makes the same slot draw again.
                        type3 = (ItemType)UnityEngine.Random.Range(0, 20);
                        // The slot amount is multiplied by gatchaTimes. For example, bounds 1 to 3
                        // with gatchaTimes 10 give 10, 20 or 30.
                        itemNumber = (UnityEngine.Random.Range(gatchaMin[i], gatchaMax[i] + 1)) * gatchaTimes;
                        if (!itemTypes.Contains(type3)
                            && type3 != ItemType.AED) {
                            itemTypes.Add(type3);

                            gatchaName[i].text = InventoryManager.GetInstance.GetItemByType(type3).itemName;
                            gatchaValue[i].text = "x " + itemNumber.ToString();

                            // 그 이미지만 Active 시켜줌
                            for (int j = 0; j < gatchImgsParent[i].childCount; j++) {
                                // Item images sit 20 children after the slot's first child.
                                gatchImgsParent[i].GetChild(j).gameObject.SetActive(j == (int)type3 + 20);
                            }

                            // 실제로 아이템을 얻는 장소이다.
                            InventoryManager.GetInstance.GetItemByType(type3).count += itemNumber;
                        } else {
                            i--;
                        }
                        // The item data is saved inside the loop, on every pass including redrawn
                        // ones.
                        InventoryManager.GetInstance.SaveItemData();
                    }
                    break;
            }
            // After any gacha draw, the results panel is shown in place of the scroll view.
            detailTab.DoActiveThisGameObject();
            scrollView.DoDeActiveThisGameObject();
        }

        // Shared tail for every branch: save, refresh the player data UI, play the sound and close
        // the confirmation window.
        SaveLoadDataManager.GetInstance.SaveGameData();
        PlayerDataUIManager.GetInstance.UpdatePlayerDataUI();
        SoundManager.GetInstance.PlayUISnd(UISoundType.UpgradeButton);
        EquipmentManager.GetInstance.checkPaymentWindow.SetActive(false);

        // UIChangeTab 을 지만 OnClick.Remove를 하지 못해서 결제여부를 누르고 나갔다꺼 다시 들어가거나, 다시 결제하려고 할 때도 결제 함수가 실행됨
        // 뒤에서 OnEnable을 실행시켜 OnClick에서 각 상황에 맞는 이벤트를 추가하도록 했다.
        if(gachaType == GachaType.None) {
            OnEnable();
        }
    }

    /// <summary>
    /// Credits jewels equal to its argument and opens the same detail tab a jewel pack of that
    /// amount would, for example 1200 opens tab 5. The parameter hides the priceAmount field inside
    /// this method.
    /// </summary>
    public void CheckClear(int priceAmount) {
        SaveLoadDataManager.AddJewel(priceAmount);
         switch (priceAmount) {
            case 500:
                detailTab.transform.GetComponent<UIChangeTab>().ChangeTab(4);
                break;
            case 1200:
                detailTab.transform.GetComponent<UIChangeTab>().ChangeTab(5);
                break;
            case 3000:
                detailTab.transform.GetComponent<UIChangeTab>().ChangeTab(6);
                break;
            case 8000:
                detailTab.transform.GetComponent<UIChangeTab>().ChangeTab(7);
                break;
        }
        detailTab.DoActiveThisGameObject();
        scrollView.DoDeActiveThisGameObject();
    }
}
