/*
 * Tests the inventory both end to end through HostRun's separate host process and in this process,
 * by building an InventoryManager on a save folder as a game start would. The static Start points
 * PlayerPrefs at the folder, loads the save, and adds the component to an inactive object so both
 * databases are set before it wakes, then activates it. Save wraps Start with a change and writes
 * survivor and game data back. End destroys the managers and steps the engine so the destroy takes
 * effect. The instance Start ends the previous managers first, so a test holds at most one set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InventoryTests : IDisposable
{
	/// <summary>
	/// The host commands that wait for the lobby and press its start button; each end-to-end run
	/// below begins with them.
	/// </summary>
	const string Begin = "wait 4\nclick StartBtn\nwait 2";
	GameObject managers;

	/// <summary>The save and the inventory in this process on the save at path, as a start of the game makes them.</summary>
	internal static InventoryManager Start(string path, out GameObject managers, bool reset = false)
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", path);
		PlayerPrefs.Reload();
		SaveLoadDataManager save = SaveLoadDataManager.GetInstance;
		// The reset flag is cleared again once the managers exist, so only this load rebuilds the
		// save and later loads in the process read it unchanged.
		save.isReset = reset;
		save.LoadGameData();
		managers = new GameObject("Managers");
		managers.SetActive(false);
		InventoryManager inventory = managers.AddComponent<InventoryManager>();
		inventory.SurvivorDataBase = Resources.Load<SurvivorDataBase>("SurvivorDataBase");
		inventory.ItemDataBase = Resources.Load<ItemDataBase>("ItemDataBase");
		managers.SetActive(true);
		save.isReset = false;
		return inventory;
	}

	/// <summary>Changes the run's save in this process, as playing would have.</summary>
	internal static void Save(HostRun run, Action<InventoryManager> change)
	{
		InventoryManager inventory = Start(run.DataPath, out GameObject managers);
		change(inventory);
		inventory.SaveSurvivorData();
		SaveLoadDataManager.GetInstance.SaveGameData();
		End(managers);
	}

	internal static void End(GameObject managers)
	{
		UnityEngine.Object.Destroy(managers);
		EngineLoop.Step();
	}

	InventoryManager Start(string path, bool reset = false)
	{
		Dispose();
		return Start(path, out managers, reset);
	}

	public void Dispose()
	{
		if (managers != null)
			End(managers);
	}

	[Fact]
	public void TheChosenItemAndTheRescuedSurvivorGoIntoTheStageAfterANewStart()
	{
		HostRun run = new HostRun().OpenStages(2);
		// The doctor's 40 pieces and the 2300 gold are written before the run so the buy and
		// payment clicks below have something to spend.
		Save(run, inventory =>
		{
			inventory.GetSurvivorDataBySurvivorType(SurvivorType.DOCTOR).currentUpgradePiece = 40;
			SaveLoadDataManager.userData.Gold = 2300;
		});
		// The doctor's parts lead to his rescue stage (BACK from its stage window closes the rescue window); its clear rescues him.
		string rescue = "click CollectionBtn\nclick btnSurvivors\nwait 1\nclick DOCTOR/btnBuy\nwait 1\nclick btnRescue";
		List<string> c = new List<string> { Begin, rescue, "click CancelBtn", "click BackBtn", "show", rescue, "click StageInfoWindow/StartBtn", "wait 1" };
		WaveTests.ClearParts(c);
		c.AddRange(new[] { "click btnMap", "wait 2", "click CollectionBtn", "click btnItems", "wait 1", "click HELMET/btnBuy", "click HELMET/btnUse",
			"click btnSurvivors", "wait 1", "click DOCTOR/btnBuy", "click CheckPaymentWindow/btnOk", "click DOCTOR/btnUse", "quit" });
		// The first run must end with no rescue window left among the printed objects.
		Assert.DoesNotContain("RescueWindow/", run.Run(c.ToArray()));
		// A second, separate process starts the stage, so the helmet and the doctor reach it only
		// through what the first run saved.
		string game = run.Run(Begin, "click MapBtn", "click Stage1", "click StageInfoWindow/StartBtn", "wait 3", "show", "quit");
		Assert.Contains("Items/Item_HELMET", game);
		// 100, the helmet's 10, and the upgraded doctor's 10 % of that.
		Assert.Contains("lbHP: 121", game);
	}

	[Fact]
	public void TakesStayWithinTheCapsAndOneWeaponAlwaysStays()
	{
		InventoryManager inventory = Start(new HostRun().DataPath);
		// Only the pistol is owned at first, so the revolver is refused.
		inventory.Choices(WeaponType.Pistol);
		inventory.Choices(WeaponType.Revolver);
		Assert.True(inventory.IsChoice(WeaponType.Pistol));
		Assert.False(inventory.IsChoice(WeaponType.Revolver));
		SaveLoadDataManager.GetWeaponData(WeaponType.Revolver).IsHave = SaveLoadDataManager.GetWeaponData(WeaponType.Uzi).IsHave = true;
		// With the pistol and revolver taken, the uzi is refused: two weapons at most here.
		inventory.Choices(WeaponType.Revolver);
		inventory.Choices(WeaponType.Uzi);
		Assert.True(inventory.IsChoice(WeaponType.Revolver));
		Assert.False(inventory.IsChoice(WeaponType.Uzi));

		// The bandage is not bought yet, so choosing it is refused.
		inventory.Choices(ItemType.BANDAGE);
		Assert.False(inventory.IsChoice(ItemType.BANDAGE));
		// Item types 0 to 5 are each bought once and chosen; five are kept and the sixth is
		// refused.
		for (int i = 0; i < 6; i++)
		{
			inventory.BuyItem((ItemType)i, 1);
			inventory.Choices((ItemType)i);
		}
		Assert.Equal(5, inventory.inventoryData.itemCount);
		Assert.False(inventory.IsChoice((ItemType)5));

		// Survivors 0 to 2 are marked owned and chosen; two are kept and FIREFIGHTER is not.
		for (int i = 0; i < 3; i++)
		{
			inventory.survivorData[i].isHave = true;
			inventory.Choices((SurvivorType)i);
		}
		Assert.Equal(2, inventory.inventoryData.survivorCount);
		Assert.False(inventory.IsChoice(SurvivorType.FIREFIGHTER));
	}

	[Fact]
	public void TheInventoryComesBackAndAResetRebuildsItOnce()
	{
		string path = new HostRun().DataPath;
		InventoryManager inventory = Start(path);
		inventory.BuyItem(ItemType.VEST, 3);
		inventory.Choices(ItemType.VEST);
		// A second Start on the same folder reads back what the first one saved.
		inventory = Start(path);
		Assert.Equal(3, inventory.GetItemByType(ItemType.VEST).count);
		Assert.True(inventory.IsChoice(ItemType.VEST));
		Assert.Equal(1, inventory.inventoryData.itemCount);

		// The reset start rebuilds all 20 items and drops the vest's choice.
		inventory = Start(path, true);
		Assert.Equal(20, inventory.itemData.Count);
		Assert.Equal(20, inventory.inventoryData.item.Count);
		Assert.False(inventory.IsChoice(ItemType.VEST));
	}

	[Fact]
	public void ASurvivorRisesToTheLastLevelAndAnItemUsedUpIsNoLongerTaken()
	{
		InventoryManager inventory = Start(new HostRun().DataPath);
		inventory.GetSurvivorPiece(SurvivorType.DOCTOR, 1000);
		// Three upgrades succeed, costing 20, 30 and 40 pieces (910 left); the other three
		// attempts, at the last level, take no pieces.
		for (int i = 0; i < 6; i++)
			inventory.UpgradSurvivor(SurvivorType.DOCTOR);
		InventoryManager.SurvivorData doctor = inventory.GetSurvivorDataBySurvivorType(SurvivorType.DOCTOR);
		Assert.Equal(4, doctor.currentlevel);
		Assert.Equal(0.2f, doctor.increaseHP);
		Assert.Equal(1000 - 20 - 30 - 40, doctor.currentUpgradePiece);

		inventory.BuyItem(ItemType.HELMET, 1);
		inventory.Choices(ItemType.HELMET);
		// The single helmet is used up, so it stops being taken and the taken count drops to 0.
		inventory.UseItem(ItemType.HELMET);
		Assert.False(inventory.IsChoice(ItemType.HELMET));
		Assert.Equal(0, inventory.inventoryData.itemCount);
	}
}
