/*
 * Checks a full run of a stage and the rules GameManager uses to end a stage. Enter and ClearParts
 * build step scripts for HostRun, and other test classes use them too. Fresh replaces any
 * GameManager with a new one in the chosen stage, and the quest and endless tests then feed counts
 * into GameManager's static methods and read back its results and the HUD labels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WaveTests
{
	/// <summary>From the lobby to the start of a stage on the map.</summary>
	internal static List<string> Enter(int stage)
	{
		// The steps go from the title through the lobby and the map to a started stage.
		return new List<string> { "wait 4", "click StartBtn", "wait 3", "click MapBtn", "wait 1", "click Stage" + stage, "wait 1", "click StartBtn", "wait 1" };
	}

	/// <summary>Head shots at the first part's three monsters, reloading after each round, then the door of the second part.</summary>
	internal static void ClearParts(List<string> c)
	{
		for (int round = 0; round < 4; round++)
		{
			// Each round fires 12 shots: i % 3 cycles through the three monster types, so each one
			// gets four head shots. Four rounds make 48 shots, with a reload after each round.
			for (int i = 0; i < 12; i++)
				c.AddRange(new[] { "aim Monster_" + new[] { "BIG_BLACK", "SKULL_BLUE", "FAT_SHIRTS" }[i % 3] + "(Clone)/Root/Head", "press ShotBtn", "release ShotBtn", "wait 0.35" });
			c.AddRange(new[] { "click ReloadBtn", "wait 1.2" });
		}
		c.AddRange(new[] { "wait 2", "tap Door", "wait 2" });
	}

	[Fact]
	public void AStageRunsToItsClearPaysAndOpensTheNextStage()
	{
		List<string> c = Enter(3);
		// Escape is pressed twice, and each time Cancel resumes the stage.
		c.AddRange(new[] { "key Escape", "show", "click btnCancel", "key Escape", "show", "click btnCancel" });
		ClearParts(c);
		c.AddRange(new[] { "show", "click btnMap", "wait 2", "click MapBtn", "show", "quit" });
		string output = new HostRun().OpenStages(3).Run(c.ToArray());
		// Escape pauses each time; Cancel goes on.
		Assert.Equal(2, output.Split("lbWaveNum: PAUSE").Length - 1);
		Assert.Contains("lbResult: CLEAR\\nKill 3\\n", output);
		// The result label is printed with its newlines escaped as "\n".
		Assert.Contains("Gold 60\\nJewel 0\\nExp 43\\nDie 0 times or less 0 / 0 O\\nCollect 4 legs 0 / 4 X\\nClear within 300 seconds", output);
		// The last dump is the map after the clear. It must show stage 4 open and the 60 gold
		// paid.
		string map = output.Substring(output.LastIndexOf("scene: "));
		Assert.Contains("Map/Stage4/Label: PLACE 04", map);
		Assert.DoesNotContain("Map/Stage5", map);
		Assert.Contains("lbGold: 60", map);
	}

	/// <summary>A fresh GameManager (its counts at zero) in the given stage.</summary>
	static GameManager Fresh(int stage)
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-waves"));
		PlayerPrefs.Reload();
		SaveLoadDataManager.SelectStageNumber = stage;
		// Destroy takes effect only after the step, so the old managers are gone before the new
		// one is added.
		foreach (GameManager old in UnityEngine.Object.FindObjectsOfType<GameManager>())
			UnityEngine.Object.Destroy(old.gameObject);
		EngineLoop.Step();
		return new GameObject("GameManager").AddComponent<GameManager>();
	}

	static StageCondition Quest(ConditionType type, float amount)
	{
		return new StageCondition { condition = type, amount = amount };
	}

	[Fact]
	public void EachQuestConditionChecksAndShowsItsCount()
	{
		GameManager gm = Fresh(3);
		PlayerManager pm = PlayerManager.GetInstance;
		pm.enabled = false;
		pm.maxHealth = 100f;
		pm.currentHealth = 80f;
		// Three monsters are in the stage. The counts below are 4 shots, 3 hits, 3 head parts, 1
		// arm, 1 leg and 1 death.
		GameManager.SetMonsterCount(3);
		for (int i = 0; i < 3; i++)
		{
			GameManager.AddKillCount(MONSTERTYPE.BIG_BLACK);
			GameManager.AddDestroy(MonsterPartsType.Head);
			GameManager.AddShotCount();
			GameManager.AddHitCount();
		}
		GameManager.AddShotCount();
		GameManager.AddDestroy(MonsterPartsType.Arm);
		GameManager.AddDestroy(MonsterPartsType.Leg);
		GameManager.AddDieCount();

		// Worked checks: accuracy is 3/4 = 75%, which meets 50%. Arms or legs give 1 + 1 = 2. HP
		// is 80 of 100, which meets the 0.5 (50 of 100) asked for. One death fails a limit of 0.
		// Three kills fall short of 5.
		var expected = new (ConditionType, float, bool, string)[]
		{
			(ConditionType.Accurancy, 0.5f, true, "75% / 50%"),
			(ConditionType.AllHeadShot, 0f, true, "3 / 3"),
			(ConditionType.CollectArms, 2f, false, "1 / 2"),
			(ConditionType.CollectLegOrArms, 2f, true, "2 / 2"),
			(ConditionType.CollectLegs, 1f, true, "1 / 1"),
			(ConditionType.HeadShotCount, 4f, false, "3 / 4"),
			(ConditionType.RemindHP, 0.5f, true, "80 / 50"),
			(ConditionType.DieCount, 0f, false, "1 / 0"),
			(ConditionType.Time, 300f, true, "0 / 300"),
			(ConditionType.KillCount, 5f, false, "3 / 5"),
		};
		foreach (var (type, amount, complete, progress) in expected)
		{
			Assert.Equal(complete, GameManager.IsQuestComplete(Quest(type, amount)));
			Assert.Equal(progress, GameManager.QuestProgress(Quest(type, amount)));
		}
		UnityEngine.Object.Destroy(pm);
		UnityEngine.Object.Destroy(gm.gameObject);
		EngineLoop.Step();
	}

	[Fact]
	public void EndlessKillsClimbTheJewelTiers()
	{
		// kills, jewels of the tiers passed, the bar's range
		EndlessTier(100, 30, 80, 140);
		// At 1120 kills the count sits at the top of the 920 to 1120 range, so the bar is full.
		EndlessTier(1120, 1020, 920, 1120);
	}

	static void EndlessTier(int kills, int jewels, int lower, int upper)
	{
		GameManager gm = Fresh(51);
		// The HUD with its bar and label is built here so that SetRewardJewel has somewhere to
		// show its results.
		UIManager hud = new GameObject("UI Root").AddComponent<UIManager>();
		hud.unlimitBar = new GameObject("UnlimitBar").AddComponent<UISprite>();
		hud.unlimitLabel = new GameObject("lbUnlimit").AddComponent<UILabel>();
		gm.killCountList[MONSTERTYPE.BIG_BLACK] = kills;
		GameManager.SetRewardJewel();
		Assert.Equal(jewels, GameManager.RewardJewel);
		Assert.Equal(kills + " / " + upper, hud.unlimitLabel.text);
		// The fill amount is compared to three decimal places.
		Assert.Equal((kills - lower) / (float)(upper - lower), hud.unlimitBar.fillAmount, 3);
		// Every object the tier created is destroyed and the loop stepped, so the second call
		// starts from an empty scene.
		foreach (Component c in new Component[] { hud, hud.unlimitBar, hud.unlimitLabel, gm })
			UnityEngine.Object.Destroy(c.gameObject);
		EngineLoop.Step();
	}
}
