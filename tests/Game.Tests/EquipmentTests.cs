/*
 * Tests the equipment shop through scripted HostRun sessions and directly. The first test seeds
 * saved gold and upgrade pieces, buys, upgrades and refills in one run, then starts a second run
 * on the same HostRun to check that level, price, damage, armor, medicine, gold and jewels were
 * kept. The second builds a hand-made SelectUIManager with a hidden NotEnoughGold window and
 * checks that IsPossiblePayGold refuses an amount above the balance and accepts an equal one.
 */
using UnityEngine;
using Xunit;

public class EquipmentTests
{
	const string Begin = "wait 4\nclick StartBtn\nwait 2";

	[Fact]
	public void AWeaponBoughtUpgradedAndRefilledAndTheArmorAndMedicineStayAfterANewStart()
	{
		// The same HostRun serves both runs below, so the second run sees what the first saved.
		HostRun run = new HostRun().OpenStages(3);
		InventoryTests.Save(run, inventory =>
		{
			SaveLoadDataManager.userData.Gold = 1800;
			SaveLoadDataManager.GetWeaponData(WeaponType.Revolver).UpgradePiece = 10;
		});

		// 1800 - 1500 for the revolver leaves too little for the 400 upgrade: only the message.
		string first = run.Run(Begin, "click EquipmentBtn", "wait 1", "click Scroll/Revolver", "click btnBuygun", "click BuyWindow/btnBuy",
			"click Revolver/Upgrade/btnBuy", "click CheckPaymentWindow/btnOk", "show", "click NotEnoughGold/btnOk", "click btnAddGold",
			"click Revolver/Upgrade/btnBuy", "click CheckPaymentWindow/btnOk", "show", "click btnReplaceBullet",
			"click Tab1", "click btnMaxArmor", "click btnAddArmor", "click Tab2", "click btnAddJewel", "click btnAddMedicine10", "quit");
		// The first run's gold: 1800 - 1500 = 300 after the revolver; btnAddGold then brings it to
		// the 5300 that the later sum starts from, so the second upgrade goes through.
		Assert.Contains("NotEnoughGold/lbMessage: Not enough gold", first);
		Assert.Contains("lbGold: 300", first);
		// The panel shows the upgrade at once.
		Assert.Contains("Stats/lbLevel: Lv1", first);
		Assert.Contains("Stats/lbUpgradePrice: 800", first);
		Assert.Contains("Widget/lbDamage: 19.8", first);

		// A fresh start only opens the panels and shows them; every value checked comes from the
		// first run's saved state.
		string again = run.Run(Begin, "click EquipmentBtn", "wait 1", "click Scroll/Revolver", "show", "click Tab1", "show", "click Tab2", "show", "quit");
		Assert.Contains("Stats/lbLevel: Lv1", again);
		Assert.Contains("Stats/lbBullets: /7", again);
		Assert.Contains("Stats/lbUpgradePrice: 800", again);
		Assert.Contains("Widget/lbDamage: 19.8", again);
		Assert.Contains("GearTab/lbCurrentArmor: 100", again);
		Assert.Contains("MedicineTab/lbMedicines: 10", again);
		// 5300 - 400 upgrade - 50 bullets - 1500 for 100 % armor; the 1 % past the cap costs nothing.
		Assert.Contains("lbGold: 3350", again);
		Assert.Contains("lbJewel: 970", again);
	}

	[Fact]
	public void TooLittleGoldPaysNothingAndShowsItsWindow()
	{
		// A minimal hand-built scene: managers with a SoundManager and its AudioSource, and the
		// NotEnoughGold window under a Windows object.
		InventoryTests.Start(new HostRun().DataPath, out GameObject managers);
		managers.AddComponent<SoundManager>().playerAudio = managers.AddComponent<AudioSource>();
		GameObject windows = new GameObject("Windows"), window = new GameObject("NotEnoughGold");
		windows.transform.SetParent(managers.transform);
		window.transform.SetParent(windows.transform);
		// Both start inactive, so the activeSelf check below can only pass if the failed payment
		// opened the window.
		windows.SetActive(false);
		window.SetActive(false);
		SelectUIManager ui = windows.AddComponent<SelectUIManager>();
		ui.notEnoughGoldWindow = window;
		SaveLoadDataManager.userData.Gold = 40;

		// 40 < 50: refused, the window opens and no gold is taken.
		Assert.False(ui.IsPossiblePayGold(50));
		Assert.True(window.activeSelf);
		Assert.Equal(40, SaveLoadDataManager.userData.Gold);
		// An amount equal to the balance is allowed and leaves exactly 0.
		Assert.True(ui.IsPossiblePayGold(40));
		Assert.Equal(0, SaveLoadDataManager.userData.Gold);
		InventoryTests.End(managers);
	}
}
