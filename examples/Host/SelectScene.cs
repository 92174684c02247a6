using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// "_2SelectScene NewUI 181226": the lobby view with the tagged buttons behind the 3D lobby
/// buttons, the map of stages, the stage window with the loading screen, the equipment window,
/// the store, the collection, settings, missions, attendance and the payment windows.
/// </summary>
public static partial class Scenes
{
	// The weapons, WeaponType 0 to ChainSaw (the order of the equipment and collection lists, which
	// are indexed by WeaponType); Count's slot is kept, hidden.
	static readonly string[] weaponNames = Array.ConvertAll(new int[(int)WeaponType.ChainSaw + 1], i => "");

	static Scenes()
	{
		for (int i = 0; i < weaponNames.Length; i++)
			weaponNames[i] = ((WeaponType)i).ToString();
	}

	static void BuildSelect()
	{
		// The select camera rig: SelectSceneManager moves it between the views; blur and lobby gyro sit on its camera.
		GameObject rig = B.Go("CameraRig");
		GameObject rigCam = B.Go("Camera", rig);
		B.Add<Camera>(rigCam).enabled = false;
		SelectSceneManager scene = B.Add<SelectSceneManager>(B.Go("SelectSceneManager"));
		scene.cameraTransform = rig.transform;
		scene.BlurOptimized = B.Add<UnityStandardAssets.ImageEffects.BlurOptimized>(rigCam);
		scene.BlurOptimized.enabled = false;
		scene.lobbyGyro = B.Add<LobbyGyro>(rigCam);
		GameObject views = B.Go("Views");
		scene.views = new List<Transform>(B.Many(3, i => B.At(B.Go("View" + i, views), i * 2f - 2f, 1f, -6f).transform));

		GameObject ui = UiRoot();
		SelectUIManager sui = B.Add<SelectUIManager>(ui);
		sui.TitleLable = B.Label("lbTitle", ui, "LOBBY");
		sui.questCompleteColor = Color.green;
		sui.questFailedColor = Color.gray;
		sui.questFailedColor_clearCountList = Color.gray;

		PlayerDataUIManager playerData = B.Add<PlayerDataUIManager>(B.Go("PlayerData", ui));
		playerData.goldLabel = B.Label("lbGold", playerData.gameObject, "");
		playerData.jewelLabel = B.Label("lbJewel", playerData.gameObject, "");
		playerData.levelLabel = B.Label("lbLevel", playerData.gameObject, "");
		playerData.uiSlider = B.Slider("ExpSlider", playerData.gameObject);

		// Windows first (hidden), so the lobby buttons can be wired to them.
		GameObject map = B.Go("Map", ui, false);
		ActiveDeActiveThisGameObject mapShow = B.Add<ActiveDeActiveThisGameObject>(map);
		GameObject stageWindow = StageWindow(ui, sui);
		GameObject equipment = EquipmentWindow(ui, sui);
		GameObject setting = SettingWindow(ui);
		GameObject mission = B.Go("MissionWindow", ui, false);
		sui.missionWindows = mission;
		Button("btnClose", mission, "CLOSE", sui.Button_Cancel);
		B.Go("14PanelFromWeaponSellectBack", ui, false);
		GameObject store = StoreWindow(ui, out StoreManager storeManager, out UIChangeTab storeTabs);
		GameObject collection = B.Go("CollectionWindow", ui, false);
		sui.collectionWindows = collection;
		UIChangeTab collectionTabs = B.Add<UIChangeTab>(collection);
		Popups(ui, sui);

		// The plain lobby view; hidden while a window is open (isLobby follows it).
		GameObject lobby = B.Go("Lobby", ui);
		B.Add<isLobby>(lobby);
		ActiveDeActiveThisGameObject lobbyShow = B.Add<ActiveDeActiveThisGameObject>(lobby);
		sui.turnOffWhenExitLobby = lobby;
		// The menu the 3D lobby buttons run, each tagged like its 3D button; it stays on, so the
		// tagged buttons can still be found after one of them has hidden the lobby view.
		GameObject menu = B.Go("LobbyMenu", ui);
		B.Tag(Button("MapBtn", menu, "MAP", mapShow.DoActiveThisGameObject, lobbyShow.DoDeActiveThisGameObject).gameObject, "MapBtn");
		B.Tag(Button("UnlimitedBtn", menu, "UNLIMITED", () => sui.Button_Stage(51)).gameObject, "UnlimitedBtn");
		B.Tag(Button("CollectionBtn", menu, "COLLECTION", sui.Button_Collection, () => collectionTabs.ChangeTab(0)).gameObject, "CollectionBtn");
		B.Tag(Button("SurvivorBtn", menu, "SURVIVOR", () => collectionTabs.ChangeTab(1)).gameObject, "SurvivorBtn");
		B.Tag(Button("StoreBtn", menu, "STORE", sui.Button_Store).gameObject, "StoreBtn");
		B.Tag(Button("MissionBtn", menu, "MISSION", sui.Button_Mission).gameObject, "MissionBtn");
		B.Add<LeaderboardOpen>(B.Tag(Button("LeaderBoardBtn", menu, "LEADERBOARD").gameObject, "LeaderBoardBtn"));
		Button("SettingBtn", lobby, "SETTING", sui.Button_Setting);
		Button("EquipmentBtn", lobby, "EQUIPMENT", sui.Button_Store, sui.Button_Equipment);
		UIButton shopBtn = Button("ShopBtn", lobby, "SHOP", () => NGUITools.SetActive(store, true), lobbyShow.DoDeActiveThisGameObject);
		Button("ViewBtn", lobby, "VIEW", scene.ChangeView);

		// Back to the lobby view from anywhere.
		GoToLobby back = B.Add<GoToLobby>(B.Go("GoToLobby", ui));
		back.Title = sui.TitleLable;
		back.UIS = new List<GameObject> { map, stageWindow, equipment, setting, mission, collection, store };
		back.UIL = new List<GameObject> { lobby };
		sui.goToLobbyButton = Button("BackBtn", ui, "BACK", sui.Button_Cancel, back.ToLobby).gameObject;

		// The map: stage buttons 1..19, each opening its stage window.
		sui.stagebtns = B.Many(19, i =>
		{
			int stage = i + 1;
			return Button("Stage" + stage, map, "PLACE " + stage.ToString("00"), () => sui.Button_Stage(stage)).gameObject;
		});
		sui.Map_Clear = B.Many(19, i => B.Sprite("Clear", sui.stagebtns[i], false));
		// The map's three areas; the red mark on the chosen one (Sprite123Control).
		sui.redSprite = B.Many(3, i => B.Sprite("Red", Button("Area" + (i + 1), map, "AREA " + (i + 1), () => sui.Sprite123Control(i)).gameObject, false).gameObject);

		StoreEntries(store, storeManager, storeTabs, shopBtn, sui);
		back.UIS.Add(rescueIdentity.transform.parent.gameObject);
		CollectionWindow(collection, collectionTabs, sui);
		Attendance(ui);
		Tutorial(ui, sui);
		// The settings, mission and collection CLOSE, after their own cancel, return to the lobby view as BACK does.
		foreach (GameObject w in new[] { setting, mission, collection })
			EventDelegate.Add(w.transform.Find("btnClose").GetComponent<UIButton>().onClick, back.ToLobby);
	}

	/// <summary>The stage window: name, text, rewards, the three quest conditions, before/next, enter and the loading screen.</summary>
	static GameObject StageWindow(GameObject ui, SelectUIManager sui)
	{
		GameObject w = B.Go("StageInfoWindow", ui, false);
		sui.stageInfoWindow = w;
		sui.stageName = B.Label("lbStageName", w, "");
		sui.stageExplanation = B.Label("lbStageExplanation", w, "");
		sui.stageInfoSpr = B.Add<UITexture>("StageTexture", w);
		sui.clearCountList = B.Many(3, i => B.Sprite("ClearCount" + i, w));
		sui.clearSlotList = B.Many(3, i => B.Sprite("ClearSlot" + i, w));
		sui.clearCountList2 = B.Many(3, i => B.Sprite("ClearCount2_" + i, w));
		sui.clearSlotList2 = B.Many(3, i => B.Sprite("ClearSlot2_" + i, w));
		sui.questLabelList = B.Many(3, i => B.Label("lbQuest" + i, w, ""));
		sui.btnBeforeStageObj = Button("btnBeforeStage", w, "<", sui.Button_BeforeStage).gameObject;
		sui.btnNextStageObj = Button("btnNextStage", w, ">", sui.Button_NextStage).gameObject;
		sui.panelStageClearReward = B.Go("ClearReward", w);
		sui.panelStageClearReward_gold = B.Go("ClearRewardGold", sui.panelStageClearReward);
		sui.stageClearReward2222 = new[] { B.Label("lbRewardJewel", sui.panelStageClearReward, ""), B.Label("lbRewardGold", sui.panelStageClearReward_gold, "") };
		sui.StartBtn = Button("StartBtn", w, "START", sui.Button_StageEnter).gameObject;
		sui.CancelBtn = Button("CancelBtn", w, "CANCEL", sui.Button_Cancel).gameObject;
		sui.Stage2TutoTexture = B.Sprite("Stage2Tuto", w, false).gameObject;

		GameObject loading = B.Go("LoadingWindow", w, false);
		sui.loadingWindow = loading;
		TipsTextArray tips = B.Add<TipsTextArray>(loading);
		tips.tipsText = new[] { "Aim at the head: it takes double damage.", "Reload before the magazine runs dry.", "Armor takes the hits before your health does." };
		sui.tipsTextArray = tips;
		sui.tips = B.Go("Tips", loading);
		sui.tipsLabel = B.Label("lbTips", sui.tips, "");
		sui.loadingSliderUi = B.Slider("LoadingSlider", loading);
		sui.loadingSliderUi.gameObject.SetActive(false);
		sui.loadingBar = B.Sprite("LoadingBar", loading);
		return w;
	}

	/// <summary>The equipment window: the weapon list, the selected weapon's stats and the buy, upgrade and refill buttons, and the armor and medicine tabs.</summary>
	static GameObject EquipmentWindow(GameObject ui, SelectUIManager sui)
	{
		GameObject w = B.Go("EquipmentWindow", ui, false);
		sui.equipmentWindow = w;
		// The managers sit on objects that stay on, where their singletons find them.
		EquipmentManager em = B.Add<EquipmentManager>(B.Go("EquipmentManager", ui));
		sui.sprEquipmentButtonLock = B.Sprite("EquipmentLock", ui).gameObject;
		sui.Spr_Weapon = B.Sprite("Spr_Weapon", w);
		sui.scroll_Equipment = B.Add<UIScrollView>("Scroll", w);
		sui.equipmentTabs = new[] { B.Go("WeaponTab", w), B.Go("GearTab", w, false), B.Go("MedicineTab", w, false) };
		sui.equipmentToggles = B.Many(3, i => B.Toggle("Tab" + i, w));
		sui.equipmentToggles[0].value = true;
		foreach (UIToggle toggle in sui.equipmentToggles)
			toggle.group = 3;

		GameObject list = sui.scroll_Equipment.gameObject;
		WidgetEquipmentMover mover = Mover(list, false);
		mover.EM = em;
		em.equipmentSpr = B.Many(weaponNames.Length, i =>
		{
			WeaponType type = (WeaponType)i;
			UIButton b = Button(weaponNames[i], list, weaponNames[i]);
			EventDelegate.Add(b.onClick, () => mover.OnClickWeaponButton(type, b.transform));
			Button("btnUse", b.gameObject, "USE", () => InventoryManager.GetInstance.Choices(type));
			return b.gameObject;
		});
		em.lockSpr = B.Many(weaponNames.Length, i => B.Sprite("Lock", em.equipmentSpr[i]).gameObject);
		em.equipmentSpr[(int)WeaponType.Count].SetActive(false);

		GameObject stats = B.Go("Stats", sui.equipmentTabs[0]);
		em.getButtonLabel = B.Label("lbGet", stats, "");
		em.equipName = B.Label("lbName", stats, "");
		em.equipLevel = B.Label("lbLevel", stats, "");
		em.equipUpgradePrice = B.Label("lbUpgradePrice", stats, "");
		em.equipBullets = B.Label("lbBullets", stats, "");
		em.equipReplaceBullets = B.Label("lbReplaceBullets", stats, "");
		em.equipReplacePrice = B.Label("lbReplacePrice", stats, "");
		// The detail widget under the clicked weapon holds the damage and rate labels.
		em.equipDamage = mover.equipDamage;
		em.equipAccuracy = B.Label("lbAccuracy", stats, "");
		em.equipRateofFire = mover.equipRateofFire;
		em.equipRateofReload = mover.equipRateofReload;
		em.equipCritical = B.Label("lbCritical", stats, "");
		em.equipDurability = B.Label("lbDurability", stats, "");
		em.w1 = stats.transform;
		em.weaponeffect = B.Prefab("WeaponEffect");
		// The upgrade flash fades out and goes by itself.
		B.Add<FadeOut>(B.Sprite("Flash", em.weaponeffect).gameObject);
		em.btnInitialize = Button("btnInitialize", w, "RESET");
		em.btnAddGold = Button("btnAddGold", w, "+5000 GOLD").gameObject;
		em.btnAddJewel = Button("btnAddJewel", w, "+1000 JEWEL").gameObject;
		em.btnBuygun = Button("btnBuygun", sui.equipmentTabs[0], "BUY", em.Upgrade).gameObject;
		em.btnequipReplaceMent = Button("btnReplaceBullet", sui.equipmentTabs[0], "BULLETS", em.ReplaceBullet).gameObject;
		em.buyEquipWindow = sui.buyWindow = B.Go("BuyWindow", ui, false);
		em.CheckStatusWindow = new[] { em.buyEquipWindow };
		Button("btnClose", w, "CLOSE", em.Cancel);

		// Armor and medicine (SelectUIManager's store labels and buttons).
		GameObject gear = sui.equipmentTabs[1];
		sui.lbStoreCurrentArmor = B.Label("lbCurrentArmor", gear, "");
		sui.lbStoreMaxArmor = B.Label("lbMaxArmor", gear, "");
		sui.lbStoreMaxArmorPrice = B.Label("lbMaxArmorPrice", gear, "");
		sui.lbStoreAddArmorPrice = B.Label("lbAddArmorPrice", gear, "");
		sui.btnMaxArmor = Button("btnMaxArmor", gear, "FULL");
		sui.btnAddArmor = Button("btnAddArmor", gear, "+1%");
		GameObject medicine = sui.equipmentTabs[2];
		sui.lbStoreMedicines = B.Label("lbMedicines", medicine, "");
		sui.lbStoreMedicine10Price = B.Label("lbMedicine10Price", medicine, "");
		sui.lbStoreMedicine50Price = B.Label("lbMedicine50Price", medicine, "");
		sui.btnAddMedicine10 = Button("btnAddMedicine10", medicine, "+10");
		sui.btnAddMedicine50 = Button("btnAddMedicine50", medicine, "+50");
		return w;
	}

	/// <summary>The detail widget that opens under a clicked weapon, with its stat bars.</summary>
	static WidgetEquipmentMover Mover(GameObject list, bool isCollection)
	{
		WidgetEquipmentMover mover = B.Add<WidgetEquipmentMover>(list);
		mover.isCollection = isCollection;
		mover.UITable = B.Add<UITable>(list);
		GameObject widget = B.Go("Widget", list);
		mover.widget = widget.transform;
		mover.damageobj = B.Add<FillAmount>(B.Sprite("DamageBar", widget).gameObject);
		mover.firerateobj = B.Add<FillAmount>(B.Sprite("FireRateBar", widget).gameObject);
		mover.reloadrateobj = B.Add<FillAmount>(B.Sprite("ReloadBar", widget).gameObject);
		mover.equipDamage = B.Label("lbDamage", widget, "");
		mover.equipRateofFire = B.Label("lbRateofFire", widget, "");
		mover.equipRateofReload = B.Label("lbRateofReload", widget, "");
		mover.spritelist = new List<GameObject>(B.Many(weaponNames.Length, i => B.Sprite("Spr_" + weaponNames[i], widget, false).gameObject));
		return mover;
	}

	static GameObject SettingWindow(GameObject ui)
	{
		GameObject w = B.Go("SettingWindow", ui, false);
		ui.GetComponent<SelectUIManager>().settingWindow = w;
		SettingControl s = B.Add<SettingControl>(w);
		s.gyroToggle = B.Toggle("GyroToggle", w, s.gyroToggleControl);
		s.flashToggl = B.Toggle("FlashToggle", w, s.FlashToggleControl);
		s.autoBulletToggle = B.Toggle("AutoBulletToggle", w, s.AutoBulletToggleControl);
		s.touchToggle = B.Toggle("TouchToggle", w, s.touchToggleControl);
		s.sensitiveSlider = B.Slider("SensitiveSlider", w, s.SensitiveSliderControl);
		s.touchSenstiviveSlider = B.Slider("TouchSensitiveSlider", w, s.TouchSensitiveSliderControl);
		s.spr_Sensitive = B.Many(2, i => B.Sprite("SensitiveSpr" + i, w));
		s.spr_TouchSensitive = B.Many(2, i => B.Sprite("TouchSensitiveSpr" + i, w));
		s.eng = LangToggle(w, "Toggle_English", Language.English, s.ToggleLang_eng);
		s.kor = LangToggle(w, "Toggle_Korean", Language.Korea, s.ToggleLang_kor);
		s.jap = LangToggle(w, "Toggle_Japanese", Language.Japanese, s.ToggleLang_jap);
		// The other language switch of the panel, on its own pair of toggles.
		foreach (string name in new[] { "LangChange_English", "LangChange_Korean" })
		{
			UIToggle toggle = B.Toggle(name, w);
			toggle.group = 2;
			LanguageChange change = B.Add<LanguageChange>(toggle.gameObject);
			EventDelegate.Add(toggle.onChange, change.ToggleLanguage);
		}
		Button("btnClose", w, "CLOSE", ui.GetComponent<SelectUIManager>().Button_SettingCancle);
		return w;
	}

	static UIToggle LangToggle(GameObject w, string name, Language language, EventDelegate.Callback onChange)
	{
		UIToggle toggle = B.Toggle(name, w, onChange);
		toggle.group = 1;
		B.Add<LanguageSelect>(toggle.gameObject).myLanguage = language;
		return toggle;
	}

	static void Popups(GameObject ui, SelectUIManager sui)
	{
		sui.notEnoughGoldWindow = B.Go("NotEnoughGold", ui, false);
		B.Label("lbMessage", sui.notEnoughGoldWindow, "Not enough gold");
		Button("btnOk", sui.notEnoughGoldWindow, "OK", sui.NotEnoughGoldButton);
		sui.notEnoughJewelWindow = B.Go("NotEnoughJewel", ui, false);
		B.Label("lbMessage", sui.notEnoughJewelWindow, "Not enough jewels");
		Button("btnOk", sui.notEnoughJewelWindow, "OK", sui.NotEnoughGoldButton);
		GameObject buy = sui.buyWindow;
		B.Label("lbMessage", buy, "Buy this weapon?");
		Button("btnBuy", buy, "BUY", sui.BuyButton);
		Button("btnBuyCancel", buy, "CANCEL", sui.BuyCancelButton);
	}

	/// <summary>
	/// The store: the equipment and jewel tabs that StoreManager fills from GoodsDataBase (their
	/// grids), the result panel with one tab per bundle and the gacha slots, and the payment
	/// confirmation.
	/// </summary>
	static GameObject StoreWindow(GameObject ui, out StoreManager sm, out UIChangeTab tabs)
	{
		GameObject w = B.Go("StoreWindow", ui, false);
		sm = B.Add<StoreManager>(B.Go("StoreManager", ui));
		sm.goodsbyType = new[] { B.Go("EquipmentGoods", w), B.Go("CashGoods", w, false) };
		sm.equipmentGrid = B.Add<UIGrid>("Grid", sm.goodsbyType[0]);
		sm.jewelGrid = B.Add<UIGrid>("Grid", sm.goodsbyType[1]);
		tabs = B.Add<UIChangeTab>(w);
		tabs.tabs = sm.goodsbyType;
		Button("btnEquipGoods", w, "EQUIPMENT", sm.EquipGoods);
		Button("btnCashGoods", w, "JEWEL", sm.CashGoods);
		// What StoreManager instantiates for each goods entry: an entry with nothing set.
		GameObject goods = B.Prefab("Goods");
		Entry(goods, "Goods", info => { });
		sm.goodsPrefab = goods.transform.GetChild(0).gameObject;
		return w;
	}

	/// <summary>
	/// A store or collection entry as StoreItemInfo reads it: the buy button (title, price and
	/// currency icons on it) and the siblings its kind reads (name, count, use, level and parts
	/// bar, ability rows).
	/// </summary>
	static StoreItemInfo Entry(GameObject parent, string name, Action<StoreItemInfo> set)
	{
		GameObject e = B.Go(name, parent);
		UIButton buy = B.Button("btnBuy", e);
		B.Sprite("sprCash", buy.gameObject);
		B.Sprite("sprGold", buy.gameObject);
		UILabel title = B.Label("lbTitle", buy.gameObject, "");
		UILabel price = B.Label("lbPrice", buy.gameObject, "");
		StoreItemInfo info = B.Add<StoreItemInfo>(buy.gameObject);
		info.upgradeDeActiveColor = Color.gray;
		info.upgradeActiveColor = Color.yellow;
		info.maxLevelColor = Color.red;
		set(info);
		// Bundles and gachas show the title and price their prefab's labels hold.
		if (info.goodsType != PriceType.None || info.gachaType != GachaType.None)
		{
			title.text = name;
			price.text = "" + info.priceAmount;
		}

		bool weapon = info.WeaponType != WeaponType.None, survivor = info.SurvivorType != SurvivorType.None, item = info.ItemType != ItemType.None;
		// Only weapons, survivors and items are used; the others have no "lbUse" to look up.
		info.isNotUSE = !(weapon || survivor || item);
		if (!info.isNotUSE)
			B.Label("lbUse", e, "USE");
		if (survivor || item)
			B.Label("lbName", e, "");
		if (item)
			B.Label("lbCount", e, "");
		if (weapon || survivor)
		{
			B.Label("lbLevel", e, "");
			GameObject spr = B.Sprite("Spr_Goods", e).gameObject;
			if (survivor)
				B.Add<Animator>(B.Tag(spr, "SurvivorSprite"));
			GameObject graph = B.Go("lbLevelGraphBack", e);
			B.Label("lbLevelGraphPersent", graph, "");
			B.Sprite("lbLevelGraphFront", graph);
			GameObject grid = B.Go("Grid", e);
			B.Add<UIGrid>(grid);
			string[] rows = weapon ? new[] { "lbAbilBack1", "lbAbilBack2", "lbAbilBack3", "lbAbilBack4" }
				: new[] { "IncreaseHP", "IncreaseDamage", "IncreaseMagazine", "DecreaseReloadSpeed", "DecreaseFireRate", "ChanceOfItemDrop" };
			foreach (string row in rows)
			{
				GameObject r = B.Go(row, grid);
				B.Sprite("Front", r);
				B.Sprite("Middle", r);
				B.Label("lbValue", r, "");
			}
		}
		return info;
	}

	/// <summary>The collection: weapons (with the stat widget), survivors and items, each with its take button.</summary>
	static void CollectionWindow(GameObject w, UIChangeTab tabs, SelectUIManager sui)
	{
		GameObject weapons = B.Go("Weapons", w);
		GameObject survivors = B.Go("Survivors", w, false);
		GameObject items = B.Go("Items", w, false);
		tabs.tabs = new[] { weapons, survivors, items };
		Button("btnWeapons", w, "WEAPONS", () => tabs.ChangeTab(0));
		Button("btnSurvivors", w, "SURVIVORS", () => tabs.ChangeTab(1));
		Button("btnItems", w, "ITEMS", () => tabs.ChangeTab(2));
		Button("btnClose", w, "CLOSE", sui.Button_Cancel);

		WidgetEquipmentMover mover = Mover(weapons, true);
		for (int i = 0; i < weaponNames.Length; i++)
		{
			WeaponType type = (WeaponType)i;
			if (type == WeaponType.Count)
				continue;
			UIButton b = Button(weaponNames[i], weapons, weaponNames[i]);
			EventDelegate.Add(b.onClick, () => mover.OnClickWeaponButton(type, b.transform));
		}
		foreach (SurvivorType type in Enum.GetValues(typeof(SurvivorType)))
		{
			if (type == SurvivorType.None)
				continue;
			SurvivorType t = type;
			Button("btnUse", Survivor(survivors, t).transform.parent.gameObject, "USE", () => InventoryManager.GetInstance.Choices(t));
		}
		foreach (ItemType type in Enum.GetValues(typeof(ItemType)))
		{
			if (type == ItemType.None)
				continue;
			ItemType t = type;
			StoreItemInfo item = Entry(items, type.ToString(), info =>
			{
				info.ItemType = t;
				info.priceType = PriceType.Gold;
				info.priceAmount = 100;
				info.itemAmount = 1;
			});
			Button("btnUse", item.transform.parent.gameObject, "USE", () => InventoryManager.GetInstance.Choices(t));
		}
	}

	/// <summary>A survivor entry: parts, rescue (the story button and the rescue stage) and upgrade.</summary>
	static StoreItemInfo Survivor(GameObject parent, SurvivorType type)
	{
		return Entry(parent, type.ToString(), info =>
		{
			info.SurvivorType = type;
			info.priceType = PriceType.Gold;
			info.PiecePrice = 50;
			info.StoryButton = story;
			info.ButtonIdentity = rescueIdentity;
			info.ShopUIChangeTab = shopTabs;
			info.StoreButton = shopButton;
			info.isItPassableGoToShop = true;
		});
	}

	// Shared by the entries built after them.
	static UIButton story;
	static ButtonIdentity rescueIdentity;
	static UIChangeTab shopTabs;
	static UIButton shopButton;

	/// <summary>The store's own entries: weapon parts, item packs, currency bundles and the three gachas, and the result panel.</summary>
	static void StoreEntries(GameObject w, StoreManager sm, UIChangeTab tabs, UIButton shopBtn, SelectUIManager sui)
	{
		ActiveDeActiveThisGameObject scrollView = B.Add<ActiveDeActiveThisGameObject>(B.Go("ScrollView", w));
		GameObject detail = B.Go("DetailTab", w, false);
		ActiveDeActiveThisGameObject detailTab = B.Add<ActiveDeActiveThisGameObject>(detail);
		UIChangeTab detailTabs = B.Add<UIChangeTab>(detail);
		string[] bundles = { "Gold 1000", "Gold 3000", "Gold 10000", "Gold 50000", "Jewel 500", "Jewel 1200", "Jewel 3000", "Jewel 8000" };
		detailTabs.tabs = B.Many(bundles.Length, i => B.Label("Result" + i, detail, "You got " + bundles[i], false).gameObject);
		Button("btnOk", detail, "OK", detailTab.DoDeActiveThisGameObject, scrollView.DoActiveThisGameObject);
		// The gacha result slots: per slot 12 weapon, 8 survivor and 20 item images (children by type).
		GameObject gacha = B.Go("GachaResult", detail);
		List<Transform> imgs = new List<Transform>();
		List<UILabel> names = new List<UILabel>();
		List<UILabel> values = new List<UILabel>();
		for (int i = 0; i < 3; i++)
		{
			GameObject slot = B.Go("Slot" + i, gacha);
			GameObject images = B.Go("Images", slot);
			for (int j = 0; j < 40; j++)
				B.Sprite("Img" + j, images, false);
			imgs.Add(images.transform);
			names.Add(B.Label("lbName", slot, "", false));
			values.Add(B.Label("lbValue", slot, "", false));
		}

		// The rescue stage a survivor's story button leads to.
		GameObject rescue = B.Go("RescueWindow", w.transform.parent.gameObject, false);
		ButtonIdentity identity = B.Add<ButtonIdentity>(B.Go("RescueStage", rescue));
		rescueIdentity = identity;
		// The stage is read from the button's ButtonIdentity when it is clicked.
		Button("btnRescue", identity.gameObject, "RESCUE", () => sui.Button_Stage(identity.stageNum));
		story = Button("StoryBtn", rescue, "STORY", () => NGUITools.SetActive(rescue, true));
		shopTabs = tabs;
		shopButton = shopBtn;

		GameObject parts = sm.goodsbyType[0];
		GameObject cash = sm.goodsbyType[1];
		foreach (WeaponType type in new[] { WeaponType.Revolver, WeaponType.Uzi, WeaponType.ShortShotgun })
			Entry(parts, type.ToString(), info =>
			{
				info.WeaponType = type;
				info.priceType = PriceType.Gold;
				info.PiecePrice = 100;
				info.ShopUIChangeTab = tabs;
				info.StoreButton = shopBtn;
				info.isItPassableGoToShop = true;
				info.scrollView = scrollView;
				info.detailTab = detailTab;
			});
		foreach (SurvivorType type in new[] { SurvivorType.DOCTOR, SurvivorType.POLICE })
		{
			StoreItemInfo s = Survivor(parts, type);
			s.scrollView = scrollView;
			s.detailTab = detailTab;
		}
		foreach (ItemType type in new[] { ItemType.BANDAGE, ItemType.ADRENALINE })
			Entry(parts, type + "Pack", info =>
			{
				info.ItemType = type;
				info.priceType = PriceType.Gold;
				info.priceAmount = 500;
				info.itemAmount = 5;
				info.scrollView = scrollView;
				info.detailTab = detailTab;
			});
		GachaType[] gachas = { GachaType.WEAPON, GachaType.SURVIVOR, GachaType.ITEM };
		foreach (GachaType type in gachas)
			Entry(parts, "Gacha" + type, info =>
			{
				info.gachaType = type;
				info.priceType = PriceType.Jewel;
				info.priceAmount = 30;
				info.gatchImgsParent = imgs;
				info.gatchaName = names;
				info.gatchaValue = values;
				info.gatchaMin = new List<int> { 1, 1, 1 };
				info.gatchaMax = new List<int> { 3, 3, 3 };
				info.scrollView = scrollView;
				info.detailTab = detailTab;
				info.nopay = sui.notEnoughJewelWindow;
			});

		int[] gold = { 1000, 3000, 10000, 50000 };
		int[] goldPrice = { 10, 30, 100, 500 };
		for (int i = 0; i < gold.Length; i++)
		{
			int k = i;
			Entry(cash, "Gold" + gold[k], info =>
			{
				info.goodsType = PriceType.Gold;
				info.goodsAmount = gold[k];
				info.priceType = PriceType.Jewel;
				info.priceAmount = goldPrice[k];
				info.scrollView = scrollView;
				info.detailTab = detailTab;
				info.nopay = sui.notEnoughJewelWindow;
			});
		}
		int[] jewels = { 500, 1200, 3000, 8000 };
		int[] jewelPrice = { 5, 10, 25, 60 };
		for (int i = 0; i < jewels.Length; i++)
		{
			int k = i;
			Entry(cash, "Jewel" + jewels[k], info =>
			{
				info.goodsType = PriceType.Jewel;
				info.goodsAmount = jewels[k];
				info.priceType = PriceType.Cash;
				info.priceAmount = jewelPrice[k];
				info.scrollView = scrollView;
				info.detailTab = detailTab;
			});
		}

		// The payment confirmation (EquipmentManager.checkPaymentWindow).
		EquipmentManager em = sui.equipmentWindow.transform.parent.GetComponentInChildren<EquipmentManager>(true);
		// Each weapon of the equipment list has its upgrade entry, a weapon entry as in the store.
		for (int i = 0; i < em.equipmentSpr.Length; i++)
		{
			WeaponType type = (WeaponType)i;
			Entry(em.equipmentSpr[i], "Upgrade", info =>
			{
				info.WeaponType = type;
				info.priceType = PriceType.Gold;
				info.PiecePrice = 100;
				info.ShopUIChangeTab = tabs;
				info.StoreButton = shopBtn;
				info.isItPassableGoToShop = true;
			});
		}
		em.checkPaymentWindow = B.Go("CheckPaymentWindow", w.transform.parent.gameObject, false);
		B.Label("lbMessage", em.checkPaymentWindow, "Buy it?");
		Button("btnOk", em.checkPaymentWindow, "OK", em.BuyGoodsButton);
		Button("btnCancel", em.checkPaymentWindow, "CANCEL", em.CancelPayment);
		Button("btnClose", w, "CLOSE", sm.Cancel, () => NGUITools.SetActive(w, false));
	}

	/// <summary>"15Attendance": the daily rewards (seven days) with their timer, and the timed ad button.</summary>
	static void Attendance(GameObject ui)
	{
		GameObject att = B.Go("15Attendance", ui);
		AttendanceManager am = B.Add<AttendanceManager>(att);
		TimerManager timer = B.Add<TimerManager>(att);
		timer.isForAttendance = true;
		timer.rewardSec = 86400;
		// Its own keys; the inspector's moment long ago makes the first day due on a new save.
		timer.saveKey = "Attendance";
		timer.lastYear = 2019;
		timer.lastMonth = timer.lastDay = 1;
		timer.attendance = am;
		am.timer = timer;
		GameObject window = B.Go("AttendanceWindow", att);
		Button("btnClose", window, "CLOSE", () => NGUITools.SetActive(window, false));
		am.dayObject = B.Many(7, i =>
		{
			GameObject day = B.Go("Day" + (i + 1), window);
			B.Add<BoxCollider>(day);
			DayObject d = B.Add<DayObject>(day);
			UIButton button = B.Add<UIButton>(day);
			EventDelegate.Add(button.onClick, d.GetReward);
			GameObject spr = B.Go("RewardSpr", day);
			for (int j = 0; j < 23; j++)
				B.Sprite(j < 20 ? ((ItemType)j).ToString() : j == 20 ? "Dollar" : j == 21 ? "GoldBar" : "Cleared", spr, false);
			B.Label("lbDay", day, "");
			B.Label("lbCount", day, "");
			B.Sprite("Back", day);
			d.isLastday = i == 6;
			d.rewardSpr = new[] { spr };
			d.rewardType = new[] { i % 3 == 0 ? RewardType.Dollar : i % 3 == 1 ? RewardType.Item : RewardType.GoldBar };
			d.itemType = new[] { ItemType.BANDAGE };
			d.rewardCount = new[] { i % 3 == 0 ? 500 * (i + 1) : i % 3 == 1 ? 2 : 10 };
			d.rewardCountText = new[] { day.transform.GetChild(2).GetComponent<UILabel>() };
			return d;
		});
		am.lastDay = am.dayObject[6];

		GameObject ads = B.Go("AdsTimer", ui);
		TimerManager adsTimer = B.Add<TimerManager>(ads);
		adsTimer.rewardSec = 600;
		adsTimer.saveKey = "Ads";
		adsTimer.adsBtn = Button("AdsBtn", ads, "FREE JEWELS").gameObject;
		adsTimer.originBtn = B.Label("lbAdsWait", ads, "WAIT").gameObject;
		B.Add<AdsButtonManager>(ads).AdsButton = new[] { adsTimer.adsBtn };
	}

	/// <summary>The first-time tutorial pages (one per tab) and the rescue cursor.</summary>
	static void Tutorial(GameObject ui, SelectUIManager sui)
	{
		GameObject t = B.Go("Tutorial", ui);
		TutorialManager tm = B.Add<TutorialManager>(t);
		tm.uiManager = sui;
		tm.tutorialParent = B.Go("TutorialPages", t, false);
		tm.tutorialObject = new List<GameObject>(B.Many(3, i => B.Label("Page" + i, tm.tutorialParent, "Tutorial page " + (i + 1), false).gameObject));
		tm.tutorialAnchorTop = new List<GameObject>(B.Many(3, i => B.Sprite("Anchor" + i, tm.tutorialParent, false).gameObject));
		Button("btnEndTutorial", tm.tutorialParent, "OK", tm.EndTutorial);
		Button("btnTutorial", t, "?", tm.Tutorial);
		// A tab that opens shows its page (after its ChangeTab).
		foreach (string tab in new[] { "LobbyMenu/CollectionBtn", "LobbyMenu/SurvivorBtn", "CollectionWindow/btnWeapons", "CollectionWindow/btnSurvivors", "CollectionWindow/btnItems" })
			EventDelegate.Add(ui.transform.Find(tab).GetComponent<UIButton>().onClick, tm.Tutorial);
		tm.rescueCursor = B.Sprite("RescueCursor", t, false).gameObject;
		EventDelegate.Add(story.onClick, tm.GoRescue);
	}
}
