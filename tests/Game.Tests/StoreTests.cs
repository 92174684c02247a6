/*
 * Checks that store purchases charge the right currency, grant goods only when paid for, and are
 * still in the save after the game starts again. The first test runs the host twice on one save.
 * The second builds a single store entry by hand and pays for it directly.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// Host commands for one run, one per line: wait on the title, press start, then wait again.
	/// </summary>
	const string Begin = "wait 4\nclick StartBtn\nwait 2";

	[Fact]
	public void TheGachaAndABundleAreSoldOnceAndStayAfterANewStart()
	{
		HostRun run = new HostRun().OpenStages(3);
		InventoryTests.Save(run, inventory => SaveLoadDataManager.userData.Jewel = 45);

		// 30 jewels for the weapon gacha, 10 for 1000 gold; the unpaid cash bundle and 3000 gold for 30 give nothing.
		string first = run.Run(Begin, "click ShopBtn", "wait 1", "click GachaWEAPON/btnBuy", "show", "click btnCashGoods", "wait 1",
			"click Gold1000/btnBuy", "click Jewel500/btnBuy", "click Gold3000/btnBuy", "show", "quit");
		// Three slots, three different weapons (the pool of stage 3 holds exactly three).
		string[] drawn = Regex.Matches(first, @"Slot\d/lbName: (\w+)").Select(m => m.Groups[1].Value).ToArray();
		Assert.Equal(3, drawn.Distinct().Count());
		Assert.Contains("Purchase not paid", first);
		Assert.Contains("NotEnoughJewel/lbMessage", first);

		// A second run on the same save: 45 - 30 - 10 leaves 5 jewels, and the revolver's graph
		// must read 1, 2 or 3 of 10.
		string again = run.Run(Begin, "click ShopBtn", "wait 1", "show", "quit");
		Assert.Contains("lbGold: 1000", again);
		Assert.Contains("lbJewel: 5", again);
		Assert.Matches(@"EquipmentGoods/Revolver/lbLevelGraphBack/lbLevelGraphPersent: [123]/10", again);
	}

	[Fact]
	public void ACashBundleIsGrantedOnlyWhenTheStoreAnswersPaid()
	{
		string path = new HostRun().DataPath;
		InventoryTests.Start(path, out GameObject managers);
		PlayerDataUIManager ui = managers.AddComponent<PlayerDataUIManager>();
		ui.goldLabel = ui.jewelLabel = managers.AddComponent<UILabel>();
		GameObject entry = new GameObject("Jewel500");
		entry.transform.SetParent(managers.transform);
		entry.SetActive(false);
		StoreItemInfo info = entry.AddComponent<StoreItemInfo>();
		info.goodsType = PriceType.Jewel;
		info.priceType = PriceType.Cash;
		info.goodsAmount = 500;
		GameObject detail = new GameObject("DetailTab"), scroll = new GameObject("ScrollView");
		detail.transform.SetParent(managers.transform);
		scroll.transform.SetParent(managers.transform);
		detail.SetActive(false);
		detail.AddComponent<UIChangeTab>().tabs = new GameObject[0];
		info.detailTab = detail.AddComponent<ActiveDeActiveThisGameObject>();
		info.scrollView = scroll.AddComponent<ActiveDeActiveThisGameObject>();

		// The store answers paid only around this call, and finally puts the flag back even if
		// Payment throws, so other tests still see unpaid purchases.
		StoreBilling.answersPaid = true;
		try
		{
			info.Payment();
		}
		finally
		{
			StoreBilling.answersPaid = false;
		}
		Assert.Equal(500, SaveLoadDataManager.userData.Jewel);
		Assert.Equal("500", ui.jewelLabel.text);
		Assert.True(detail.activeSelf && !scroll.activeSelf);
		InventoryTests.End(managers);
		// Reloading the prefs and reading userData back shows the 500 jewels were written to the
		// save, not only held in memory.
		PlayerPrefs.Reload();
		Assert.Equal(500, ((UserData)InventoryManager.LoadData("userData")).Jewel);
	}
}
