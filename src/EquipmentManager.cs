/*
 * Drives the equipment screen for the weapon held in weaponType. Each Update* method reads that
 * weapon's saved WeaponData, its setting, and the per-level stat entry from SaveLoadDataManager,
 * then rewrites the matching labels, icons and buttons. Start picks the pistol and waits in a
 * coroutine for saved data to load before the first refresh. Actions such as SelectEquipment,
 * Upgrade, ReplaceBullet and BuyEquipButton change weaponType or the saved data, then call the
 * same refresh methods so the panel matches it.
 */
using System.Collections;
using UnityEngine;

public class EquipmentManager : Singleton<EquipmentManager>
{
	[Header("[ EquipmentType ]")]
	public WeaponType weaponType;

	[Header("[ Equipment Sprite ]")]
	public GameObject[] equipmentSpr;

	[Header("[ Equipment Button Label ]")]
	public UILabel getButtonLabel;
	
	[Header("[ Equipment Stat Label ]")]
	public UILabel equipName;
	public UILabel equipLevel;
	public UILabel equipUpgradePrice;
	public UILabel equipBullets;
	public UILabel equipReplaceBullets;
	public UILabel equipReplacePrice;
	public GameObject equipBulletPriceBack;
	public UILabel equipDamage;
	public UILabel equipAccuracy;
	public UILabel equipRateofFire;
	public UILabel equipRateofReload;
	public UILabel equipCritical;
	public UILabel equipDurability;
	public GameObject sprEquipGold;
	public GameObject sprEquipJewel;
	public GameObject sprBulletGold;

	[Header("[ Upgrade ]")]
	public GameObject weaponeffect;
	public Transform w1;

	[Header("[ Equipment Stat Graph Sprite ]")]
	public UISprite damageSpr;
	public UISprite accuracySpr;
	public UISprite rateofFireSpr;
	public UISprite rateofReloadSpr;
	public UISprite criticalSpr;
	public GameObject damageobj;
	public GameObject firerateobj;
	public GameObject reloadrateobj;
	public GameObject durabilityobj;

	[Header("[ Buy Equipment Window ]")]
	public GameObject buyEquipWindow;

	public GameObject btnequipReplaceMent;
	public GameObject btnBuygun;

	[Header("[ Sprite in Scroll ]")]
	public GameObject[] lockSpr; // holdingEquipUI 에서 잠금 스프라이트 출력

	[Header("[ Edit Mode ]")]
	public UIButton btnInitialize;

	public GameObject btnAddGold;
	public GameObject btnAddJewel;

	public GameObject checkPaymentWindow;
	public StoreItemInfo storeItemInfo;
	public PriceType goodspriceType;
	public int goodsPriceAmount;
	public int goodsAmount;

	[Header("[ CheckStatusWindow ]")]
	public GameObject[] CheckStatusWindow;

	void Start()
	{
		// 스크립트는 항상 살아 있는 장치관(매니져)에게 부탁해라.
		weaponType = WeaponType.Pistol;
		// 세이브로드 기다린 후
		StartCoroutine(Delay());
	}

	IEnumerator Delay()
	{
		// Polls once per frame until the save data reports it is loaded, because every refresh
		// below reads saved weapon data.
		while (!Singleton<SaveLoadDataManager>.GetInstance.isLoad)
		{
			yield return null;
		}

		InitEditMode();
		UpdateStat();
		UpdateUpgradeLevelLabel();
		UpdateBullet();
		UpdateGetEquipButtonLabel();
		UpdateHoldingEquipUI();
		Singleton<PlayerDataUIManager>.GetInstance.UpdatePlayerDataUI();
	}

	/// <summary>
	/// Click handlers for the reset, add gold and add jewel buttons are attached only when edit
	/// mode is on.
	/// </summary>
	void InitEditMode()
	{
		if (GameManager.editMode)
		{
			EventDelegate.Add(btnInitialize.onClick, delegate
			{
				// Json 초기화
				Singleton<SaveLoadDataManager>.GetInstance.ResetWeaponData();
				Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();

				UpdateStat();
				UpdateUpgradeLevelLabel();
				UpdateBullet();
				UpdateGetEquipButtonLabel();
			});

			// Besides granting 5000 gold, this also hides the equipment button lock on the select
			// screen.
			UIEventListener.Get(btnAddGold).onClick += delegate
			{
				SaveLoadDataManager.AddGold(5000);
				Singleton<PlayerDataUIManager>.GetInstance.UpdatePlayerDataUI();
				Singleton<SelectUIManager>.GetInstance.sprEquipmentButtonLock.SetActive(false);
			};

			UIEventListener.Get(btnAddJewel).onClick += delegate
			{
				SaveLoadDataManager.AddJewel(1000);
				Singleton<PlayerDataUIManager>.GetInstance.UpdatePlayerDataUI();
			};
		}
	}

	/// <summary>
	/// Refreshes every panel part except the holding locks, which depend on owned weapons rather
	/// than on the selection.
	/// </summary>
	public void SelectEquipment(WeaponType _weaponType)
	{
		weaponType = _weaponType;
		MonoBehaviour.print("0131 땜빵 무기 추가한뒤 다른사항 추가 안했음");
		UpdateStat();
		UpdateUpgradeLevelLabel();
		UpdateBullet();
		UpdateGetEquipButtonLabel();

		DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
	}

	#region Upgrade Weapon
	/// <summary>
	/// For an owned weapon below its top level, this raises UpgradeIndex by one and copies it into
	/// Level. It then subtracts NeedUpgradePiece from UpgradePiece, applies the data and refreshes
	/// the panel. Last, it spawns an effect at w1 that is removed after 3 seconds. A weapon that is
	/// not owned opens the buy window instead.
	/// </summary>
	public void Upgrade()
	{
		// 업그레이드 범위 체크
		if (!IsPossibleUpgrade())
		{
			return;
		}
		else
		{
			// 현재 무기정보 가져옴
			WeaponData weaponData = SaveLoadDataManager.GetWeaponData(weaponType);

			// 해금 되지 않은 무기면 구입창
			if (!weaponData.IsHave)
			{
				// 구입창 
				Singleton<SelectUIManager>.GetInstance.BuyWindow();
			}

			// 해금이 되어있고, 었그레이드 몇단계인지 확인
			else if (weaponData.IsHave && weaponData.UpgradeIndex < SaveLoadDataManager.UpgradeCount(weaponType))
			{
				// 업그레이드 인덱스 상승
				weaponData.Level = ++weaponData.UpgradeIndex;

				// 파츠 감소
				weaponData.UpgradePiece -= weaponData.NeedUpgradePiece;

				// 데이터 적용
				Singleton<SaveLoadDataManager>.GetInstance.ApplyWeaponData();

				// 정보창 갱신
				UpdateStat();
				UpdateUpgradeLevelLabel();
				UpdateBullet();
				Singleton<PlayerDataUIManager>.GetInstance.UpdatePlayerDataUI();
				DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.UpgradeButton);
				// 총 이펙트 
				GameObject effect = Instantiate(weaponeffect, w1.position, w1.rotation);
				// Parented under the UI Root so the effect draws with the UI; the scale is set
				// back to one after reparenting.
				effect.transform.parent = GameObject.Find("UI Root").transform;
				effect.transform.localScale = new Vector3(1, 1, 1);

				Destroy(effect, 3f);
			}
		}
	}

	/// <summary>
	/// An owned weapon shows its upgrade gold at the current level. One not owned shows its
	/// purchase cost instead, with the gold or jewel icon picked by its price type.
	/// </summary>
	public void UpdateUpgradeLevelLabel()
	{
		// 현재 무기정보 가져옴
		WeaponData weaponData = SaveLoadDataManager.GetWeaponData(weaponType);
		WeaponDatas weaponDatas = SaveLoadDataManager.WeaponSetting(weaponType);
		WeaponDatasIndex weaponDatasIndex = SaveLoadDataManager.WeaponStat(weaponType, weaponData.UpgradeIndex);

		equipLevel.text = "Lv" + weaponData.UpgradeIndex;
		// 업그레이드 된 무기에 따른 비용 UI 갱신
		if (SaveLoadDataManager.GetWeaponData(weaponType).IsHave)
		{
			// The format groups thousands, so 12500 shows as 12,500.
			equipUpgradePrice.text = "" + weaponDatasIndex.upgradeGold.ToString("#,##0");
			sprEquipGold.SetActive(true);
			sprEquipJewel.SetActive(false);
		}
		else
		{
			equipUpgradePrice.text = "" + weaponDatas.cost.ToString("#,##0");
			if (weaponDatas.priceType == PriceType.Gold)
			{
				sprEquipGold.SetActive(true);
				sprEquipJewel.SetActive(false);
			}
			else if (weaponDatas.priceType == PriceType.Jewel)
			{
				sprEquipGold.SetActive(false);
				sprEquipJewel.SetActive(true);
			}
		}
	}
	#endregion

	/// <summary>
	/// Exactly one of the ammo-refill and buy buttons is shown, depending on ownership.
	/// </summary>
	public void UpdateGetEquipButtonLabel()
	{
		NGUITools.SetActive(btnequipReplaceMent, SaveLoadDataManager.GetWeaponData(weaponType).IsHave);
		NGUITools.SetActive(btnBuygun, !SaveLoadDataManager.GetWeaponData(weaponType).IsHave);
	}
	/// <summary>
	/// This only hides locks of owned weapons and never turns one back on.
	/// </summary>
	public void UpdateHoldingEquipUI()
	{
		for (int i = 0; i < equipmentSpr.Length; i++)
		{
			if (SaveLoadDataManager.GetWeaponData((WeaponType)i).IsHave)
			{
				NGUITools.SetActive(lockSpr[i], false);
			}
		}
	}

	/// <summary>
	/// Example: with UpgradeCount 5, indices 0 to 3 pass, so the highest index Upgrade can reach is
	/// 4.
	/// </summary>
	public bool IsPossibleUpgrade()
	{
		if (SaveLoadDataManager.GetWeaponData(weaponType).UpgradeIndex >= SaveLoadDataManager.UpgradeCount(weaponType) - 1)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Unlimited or unowned weapons only play the normal click. Otherwise SelectUIManager decides
	/// whether bulletsGold at the current upgrade index can be paid. On success, AddBullet is
	/// called with 1, the game is saved, and the ammo and currency labels are refreshed.
	/// </summary>
	public void ReplaceBullet()
	{
		WeaponData weaponData = SaveLoadDataManager.GetWeaponData(weaponType);
		WeaponDatas weaponDatas = SaveLoadDataManager.WeaponSetting(weaponType);
		WeaponDatasIndex weaponDatasIndex = SaveLoadDataManager.WeaponStat(weaponType, weaponData.UpgradeIndex);
		

		// 무한 탄환일 경우에는 교체비용 없음(효과음 도록 함)
		if (weaponDatas.isLimitressBullet || !weaponData.IsHave)
		{
			DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
			return;
		}

		// 비용 연산 가능 한지 판단하여 게임 매니져로부터 boolean 값 받음
		bool isPossibleCulcAmmoCost = Singleton<SelectUIManager>.GetInstance.IsPossiblePayGold(weaponDatasIndex.bulletsGold);

		if (isPossibleCulcAmmoCost)
		{
			// 데이터 추가
			SaveLoadDataManager.AddBullet(weaponType, 1);
			Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();

			// 슬라이더 갱신
			UpdateBullet();

			// 사운드
			DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.UpgradeButton);

			// 화폐 갱신
			Singleton<PlayerDataUIManager>.GetInstance.UpdatePlayerDataUI();
		}
		else
		{
			DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
		}
	}

	/// <summary>
	/// Unlimited weapons show infinity and FULL and hide the price. Other weapons show the owned
	/// count after a slash, plus the refill amount and refill price taken from the stat entry at
	/// the current upgrade index.
	/// </summary>
	public void UpdateBullet()
	{
		WeaponData weaponData = SaveLoadDataManager.GetWeaponData(weaponType);
		WeaponDatas weaponDatas = SaveLoadDataManager.WeaponSetting(weaponType);
		WeaponDatasIndex weaponDatasIndex = SaveLoadDataManager.WeaponStat(weaponType, weaponData.UpgradeIndex);

		// 무한대 총알일 경우
		if (weaponDatas.isLimitressBullet)
		{
			equipBullets.text = "∞";
			equipReplaceBullets.text = "FULL";
			equipReplacePrice.text = "";
			NGUITools.SetActive(equipBulletPriceBack, false);
			sprBulletGold.SetActive(false);
		}
		else
		{
			equipBullets.text = "/" + weaponData.Bullets;
			equipReplacePrice.text = "" + weaponDatasIndex.bulletsGold.ToString("#,##0");
			equipReplaceBullets.text = "" + weaponDatasIndex.magazineBullet;
			NGUITools.SetActive(equipBulletPriceBack, true);
			sprBulletGold.SetActive(true);
		}
	}

	public void UpdateStat()
	{
		UpdateStatLabel();
		UpdateStatGraph();
	}


	public void UpdateStatGraph()
	{
		WeaponData weaponData = SaveLoadDataManager.GetWeaponData(weaponType);
		WeaponDatas weaponDatas = SaveLoadDataManager.WeaponSetting(weaponType);

		MonoBehaviour.print("0131 땜빵 무기 추가한뒤 다른사항 추가 안했음");
	}
	public void UpdateStatLabel()
	{
		WeaponData weaponData = SaveLoadDataManager.GetWeaponData(weaponType);
		WeaponDatas weaponDatas = SaveLoadDataManager.WeaponSetting(weaponType);

		// Shown damage is per-bullet damage times firedBullet, so 12 damage with 8 bullets per
		// shot shows 96.
		equipDamage.text = "" + (weaponData.Damage * weaponDatas.firedBullet);
		equipAccuracy.text = "" + weaponData.Accuracy;
		equipRateofFire.text = "" + weaponData.RateofFire;
		equipRateofReload.text = "" + weaponData.RateofReload;
		equipCritical.text = "" + weaponData.Critical;

		if (weaponData.weapon != WeaponType.Pistol)
		{
			equipDurability.fontSize = 27;
			// Durability is a 0 to 1 fraction cut to a whole percent, so 0.756 shows 75%.
			equipDurability.text = (int)(weaponData.Gun_durability * 100) + "%";
		}
		else
		{
			equipDurability.fontSize = 50;
			equipDurability.text = "∞";
		}
	}
	#region Buy Weapon
	/// <summary>
	/// SelectUIManager checks payment in the weapon's own price currency. On success the weapon
	/// becomes owned with durability 1.0, and only then is the panel refreshed and the game saved.
	/// </summary>
	public void BuyEquipButton()
	{
		WeaponDatas weaponDatas = SaveLoadDataManager.WeaponSetting(weaponType);

		bool isPossibleBuyEquip = false;

		if (weaponDatas.priceType == PriceType.Jewel)
		{
			// 비용 연산 가능 한지 판단하여 게임 매니져로부터 boolean 값 받음
			if (Singleton<SelectUIManager>.GetInstance.IsPossiblePayJewel(weaponDatas.cost))
			{
				isPossibleBuyEquip = true;

				SaveLoadDataManager.GetWeaponData(weaponType).IsHave = true;
				SaveLoadDataManager.GetWeaponData(weaponType).Gun_durability = 1.0f;
				DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.UpgradeButton);
			}
		}
		else if (weaponDatas.priceType == PriceType.Gold)
		{
			// 비용 연산 가능 한지 판단하여 게임 매니져로부터 boolean 값 받음
			if (Singleton<SelectUIManager>.GetInstance.IsPossiblePayGold(weaponDatas.cost))
			{
				isPossibleBuyEquip = true;

				SaveLoadDataManager.GetWeaponData(weaponType).IsHave = true;
				SaveLoadDataManager.GetWeaponData(weaponType).Gun_durability = 1.0f;
				DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.UpgradeButton);
			}
		}

		if (isPossibleBuyEquip)
		{
			UpdateStat();
			UpdateUpgradeLevelLabel();
			UpdateBullet();
			UpdateGetEquipButtonLabel();
			UpdateHoldingEquipUI();
			Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();

			Singleton<PlayerDataUIManager>.GetInstance.UpdatePlayerDataUI();
		}
	}
	#endregion

	public void BuyGoodsButton()
	{
		NGUITools.SetActive(checkPaymentWindow, false);

		bool isPossibleBuyGoods = false;

		// The purchase itself is handed to storeItemInfo after the confirmation window is hidden.
		storeItemInfo.Payment();

		if (isPossibleBuyGoods)
		{
			Singleton<PlayerDataUIManager>.GetInstance.UpdatePlayerDataUI();
		}
	}

	public void CancelPayment()
	{
		checkPaymentWindow.SetActive(false);
	}

	/// <summary>
	/// Closes only the first active window in CheckStatusWindow, in array order. When none is open,
	/// it closes the equipment window, clears the select type and sets the title to MAP.
	/// </summary>
	public void Cancel()
	{
		GameObject g;

		for (int i = 0; i < CheckStatusWindow.Length; i++)
		{
			g = CheckStatusWindow[i];

			if (g.activeSelf)
			{
				g.SetActive(false);
				return;
			}
		}

		NGUITools.SetActive(Singleton<SelectUIManager>.GetInstance.equipmentWindow, false);

		Singleton<SelectUIManager>.GetInstance.selectType = SelectType.None;
		Singleton<SelectUIManager>.GetInstance.TitleLable.text = "MAP";

		// 사운드
		DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
	}
}
