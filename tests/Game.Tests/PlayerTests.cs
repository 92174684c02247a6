/*
 * Tests the player's death, armour, revival and items, both end to end through the host and in
 * this process on a stage built by MonsterTests.Game. Dispose removes every scene object and sets
 * Time.timeScale back to 1, since a revival leaves slow motion that would otherwise carry into the
 * next test.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests : IDisposable
{
	public void Dispose()
	{
		HostRun.ClearScene();
		Time.timeScale = 1f;
	}

	[Fact]
	public void MonstersKillThePlayerTheCountdownRunsAndAnAdRevivalBringsHimBack()
	{
		// Eighteen seconds of standing still let the monsters bring the player's health to 0
		// before the first show.
		string output = new HostRun().OpenStages(3).Run(MonsterTests.Stage3, "wait 18", "key Space", "show",
			"click btnOk", "click btnAdsRevival", "show", "quit");
		// The text before the first scene print is part 0, so two shows give three parts.
		string[] shows = output.Split("scene: _3GameScene");
		Assert.Equal(3, shows.Length);
		Assert.Contains("lbHP: 0", shows[1]);
		Assert.Matches("lbContinue: [1-8]", shows[1]);
		// Space (UpdateContinue) asks for a jewel the new player does not have.
		Assert.Contains("lbNotEnough: Not Enough Jewel !", shows[1]);
		Assert.Contains("lbHP: 100", shows[2]);
		Assert.DoesNotContain("lbContinue", shows[2]);
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void ArmorTakesTheHitsBeforeHealth()
	{
		MonsterTests.Game(3);
		PlayerManager player = PlayerManager.GetInstance;
		// 15 armour and hits of 10: the first hit leaves 5 armour, the second uses the rest up,
		// the third takes 10 health.
		SaveLoadDataManager.AddArmor(15f);
		player.OnDamaged(-10f, player.transform, false);
		Assert.Equal(100f, player.currentHealth);
		// The rest of the armor takes the whole second hit.
		player.OnDamaged(-10f, player.transform, false);
		Assert.Equal(100f, player.currentHealth);
		Assert.False(SaveLoadDataManager.IsRemindArmor);
		player.OnDamaged(-10f, player.transform, false);
		Assert.Equal(90f, player.currentHealth);
		Assert.Equal("90", UIManager.GetInstance.hpLabel.text);
	}

	[Fact]
	public void ARevivalCostsTwoToTheDeathsMinusOneJewels()
	{
		MonsterTests.Game(3);
		PlayerManager player = PlayerManager.GetInstance;
		// Two jewels: the first revival costs 2 to the 0 = 1 and leaves 1; the second costs 2 to
		// the 1 = 2, so it is refused until one more jewel makes 2, then leaves 0.
		SaveLoadDataManager.AddJewel(2);
		player.OnDamaged(-1000f, player.transform, false);
		EngineLoop.Step();
		player.RevivalPlayer(false);
		Assert.Equal(1, SaveLoadDataManager.userData.Jewel);
		Assert.True(player.isLive);
		Assert.Equal(player.maxHealth, player.currentHealth);
		// RevivalAdvantage: slow motion after a revival.
		EngineLoop.Step();
		Assert.Equal(0.3f, Time.timeScale);

		player.OnDamaged(-1000f, player.transform, false);
		EngineLoop.Step();
		player.RevivalPlayer(false);
		Assert.False(player.isLive);
		Assert.Equal(1, SaveLoadDataManager.userData.Jewel);
		Assert.Equal("Not Enough Jewel !", UIManager.GetInstance.notEnoughLabel.text);
		SaveLoadDataManager.AddJewel(1);
		player.RevivalPlayer(false);
		Assert.True(player.isLive);
		Assert.Equal(0, SaveLoadDataManager.userData.Jewel);
		Assert.Equal(2, GameManager.DieCount);
	}

	[Fact]
	public void AnItemHealsUpToMaxHealthAndIsUsedUpAndNoneIsUsedWhileDead()
	{
		MonsterTests.Game(3, () =>
		{
			InventoryManager.GetInstance.BuyItem(ItemType.BANDAGE, 2);
			InventoryManager.GetInstance.Choices(ItemType.BANDAGE);
		});
		PlayerManager player = PlayerManager.GetInstance;
		// Only a taken item has its button.
		Assert.Null(GameObject.Find("Item_PAINKILLER"));
		// Five damage, then the bandage heals only up to the 100 maximum.
		player.OnDamaged(-5f, player.transform, false);
		UICamera.Click(GameObject.Find("Item_BANDAGE"));
		Assert.Equal(100f, player.currentHealth);
		// None from the death on, before the continue window shows; back with the revival.
		player.OnDamaged(-1000f, player.transform, false);
		Assert.Null(GameObject.Find("Item_BANDAGE"));
		// Seventy frames pass after the death before the revival.
		EngineLoop.Run(70);
		player.RevivalPlayer(true);
		UICamera.Click(GameObject.Find("Item_BANDAGE"));
		// Two bandages were bought and one is used before the death, so this second use empties
		// the count and untakes the item.
		Assert.Equal(0, InventoryManager.GetInstance.GetItemByType(ItemType.BANDAGE).count);
		Assert.False(InventoryManager.GetInstance.inventoryData.item[(int)ItemType.BANDAGE].isTake);
		// Its button goes with it.
		Assert.Null(GameObject.Find("Item_BANDAGE"));
	}
}
