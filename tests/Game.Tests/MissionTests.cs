/*
 * Checks the daily missions through host runs, reading the PlayerPrefs keys they saved back in
 * this process. Prefs must be called after each host run, because that process writes the save
 * files this one reads. One test sets keys by hand to stand for an earlier day before a run; the
 * last drives GameManager's counters directly.
 */
using System;
using UnityEngine;
using Xunit;

public class MissionTests
{
	/// <summary>This process's PlayerPrefs on the run's save, as the last run left it.</summary>
	static void Prefs(HostRun run)
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", run.DataPath);
		PlayerPrefs.Reload();
	}

	const string Start = "wait 4\nclick StartBtn\nwait 2";

	[Fact]
	public void ANewPlayerGetsTheDaysMissionsAndTheTutorialOnce()
	{
		HostRun run = new HostRun().OpenStages(2);
		// One run opens and closes the mission window, walks the tutorial, leaves with Escape,
		// then opens the items tab and ends the tutorial there.
		string first = run.Run(Start, "click MissionBtn", "click MissionWindow/btnClose", "click btnTutorial", "show", "key Escape", "frames 2",
			"click CollectionBtn", "click btnItems", "show", "click btnEndTutorial", "show", "quit");
		Assert.Contains("TutorialPages/Page0: Tutorial page 1", first);
		Assert.Contains("TutorialPages/Page2: Tutorial page 3", first);
		// Once the tutorial starts no lobby scene is printed, and after btnEndTutorial the last
		// show has no tutorial page.
		Assert.DoesNotContain("scene: _1LobbyScene", first.Substring(first.IndexOf("Page0:")));
		Assert.DoesNotContain("Tutorial page", first.Substring(first.LastIndexOf("scene: ")));
		Prefs(run);
		// DMD must hold today's date in DateTime.Date.ToString form.
		Assert.Equal(DateTime.Now.Date.ToString(), PlayerPrefs.GetString("DMD"));
		int[] counts = { PlayerPrefs.GetInt("0count"), PlayerPrefs.GetInt("1count"), PlayerPrefs.GetInt("2count") };
		Assert.Equal((int)MissionType.CollectLeg, PlayerPrefs.GetInt("2mt"));
		Assert.InRange(counts[0], 7, 19);
		Assert.Equal(10, PlayerPrefs.GetInt("0reward"));

		// A new start on the same day keeps the missions and does not show the tutorial again.
		string again = run.Run(Start, "click CollectionBtn", "show", "quit");
		Assert.DoesNotContain("Tutorial page", again);
		Prefs(run);
		// A second run on the same day leaves all three counts as they were.
		Assert.Equal(counts, new[] { PlayerPrefs.GetInt("0count"), PlayerPrefs.GetInt("1count"), PlayerPrefs.GetInt("2count") });
	}

	[Fact]
	public void ANewDayGivesNewMissionsCountedFromItsStart()
	{
		HostRun run = new HostRun().OpenStages(2);
		run.Run("wait 1", "quit");
		Prefs(run);
		// DMD is set to yesterday and the counters to old values, so the next run has to treat
		// this as a new day.
		PlayerPrefs.SetString("DMD", DateTime.Now.AddDays(-1).Date.ToString());
		PlayerPrefs.SetInt("0count", 99);
		PlayerPrefs.SetInt("CHS", 5);
		// Weapon pieces gained before the day starts are not progress.
		PlayerPrefs.SetInt("CCWP", 7);
		PlayerPrefs.Save();
		run.Run("wait 1", "quit");
		Prefs(run);
		Assert.Equal(DateTime.Now.Date.ToString(), PlayerPrefs.GetString("DMD"));
		Assert.InRange(PlayerPrefs.GetInt("0count"), 7, 19);
		Assert.Equal(0, PlayerPrefs.GetInt("CHS"));
		// At the day's start OCWP is set equal to CCWP, so pieces held before then give no
		// progress.
		Assert.Equal(PlayerPrefs.GetInt("OCWP"), PlayerPrefs.GetInt("CCWP"));
	}

	[Fact]
	public void PiecesGainedDuringTheDayAreProgress()
	{
		HostRun run = new HostRun().OpenStages(2);
		run.Run("wait 1", "quit");
		Prefs(run);
		GameObject go = new GameObject("SaveLoadDataManager");
		SaveLoadDataManager save = go.AddComponent<SaveLoadDataManager>();
		// Three uzi pieces are added after the day's missions were set, so the difference CCWP
		// minus OCWP comes to 3.
		SaveLoadDataManager.GetWeaponData(WeaponType.Uzi).UpgradePiece += 3;
		save.SaveGameData();
		UnityEngine.Object.Destroy(go);
		EngineLoop.Step();
		run.Run("wait 1", "quit");
		Prefs(run);
		Assert.Equal(3, PlayerPrefs.GetInt("CCWP") - PlayerPrefs.GetInt("OCWP"));
	}

	[Fact]
	public void TheGameScenesCountersFeedTheMissions()
	{
		// A fresh save folder; the GameManager is stepped once so it has started before the
		// counters are called.
		Prefs(new HostRun());
		GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
		EngineLoop.Step();
		GameManager.AddDestroy(MonsterPartsType.Head);
		GameManager.AddDestroy(MonsterPartsType.Arm);
		GameManager.AddDestroy(MonsterPartsType.Arm);
		MissionManager.Totalkill(4);
		// One head, two arms, no leg and four kills, read from their keys in that order.
		Assert.Equal(new[] { 1, 2, 0, 4 }, new[] { PlayerPrefs.GetInt("CHS"), PlayerPrefs.GetInt("CCA"), PlayerPrefs.GetInt("CCL"), PlayerPrefs.GetInt("CTK") });
		UnityEngine.Object.Destroy(gm.gameObject);
		EngineLoop.Step();
	}
}
