/*
 * Drives the game through scripted HostRun sessions and checks the attendance window and the ad
 * timer against the text each "show" step prints. Save writes the PlayerPrefs keys for a saved
 * moment and for cleared days into the run's data path before a run starts, so the game reads that
 * state when it loads. Select puts the lobby start steps before a test's own steps and "quit"
 * after them. The last test skips HostRun: it builds a TimerManager in process and advances the
 * engine loop by hand.
 */
using System;
using UnityEngine;
using Xunit;

public class AttendanceTests
{
	/// <summary>
	/// The assertions add a day number to this path. The "N," form appears for a day that can be
	/// taken and disappears once that day is cleared; the "/lbDay" and "/lbCount" forms are that
	/// day's labels.
	/// </summary>
	const string Days = "UI Root/15Attendance/AttendanceWindow/Day";

	/// <summary>Writes the keys the game writes into the run's save: a timer's saved moment and cleared days.</summary>
	static void Save(HostRun run, string timer, DateTime moment, params string[] cleared)
	{
		// Pointing the data path at the run's own save and reloading first makes the writes below
		// go to the store the next run loads, not to one loaded earlier in this process.
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", run.DataPath);
		PlayerPrefs.Reload();
		PlayerPrefs.SetInt(timer + "lastYear", moment.Year);
		PlayerPrefs.SetInt(timer + "lastMonth", moment.Month);
		PlayerPrefs.SetInt(timer + "lastDay", moment.Day);
		// The hour is stored under the "lastTime" key.
		PlayerPrefs.SetInt(timer + "lastTime", moment.Hour);
		PlayerPrefs.SetInt(timer + "lastMin", moment.Minute);
		PlayerPrefs.SetInt(timer + "lastSec", moment.Second);
		foreach (string day in cleared)
			PlayerPrefs.SetInt(day + "ClearSave", 1);
		// The values are flushed here because the game reads them only when a later Run starts.
		PlayerPrefs.Save();
	}

	static string Select(HostRun run, params string[] then)
	{
		string[] start = { "wait 4", "click StartBtn", "wait 2", "show" };
		// The array holds the four start steps, the test's steps and one more slot for "quit".
		// With two extra steps, for example, it has 4 + 2 + 1 = 7 entries.
		string[] all = new string[start.Length + then.Length + 1];
		start.CopyTo(all, 0);
		then.CopyTo(all, start.Length);
		all[all.Length - 1] = "quit";
		return run.Run(all);
	}

	[Fact]
	public void ANewPlayerTakesTheFirstDaysRewardOnce()
	{
		HostRun run = new HostRun().OpenStages(2);
		string first = Select(run, "click Day1", "frames 2", "show");
		// The run prints two dumps, and each one starts with "scene: ". Everything before the last
		// "scene: " is the dump taken before Day1 is clicked.
		string before = first.Substring(0, first.LastIndexOf("scene: "));
		Assert.Contains(Days + "1/lbDay: 1day", before);
		Assert.Contains(Days + "1/lbCount: 500", before);
		Assert.Contains(Days + "1,", before);
		Assert.DoesNotContain(Days + "2,", before);
		// The gold is checked only in the second dump, the one taken after the reward was taken.
		Assert.Contains("lbGold: 500", first.Substring(before.Length));
		Assert.DoesNotContain("Exception", first);

		// The next start on the same day: the gold is kept, the day stays cleared and no other is due yet.
		string again = Select(run);
		Assert.Contains("lbGold: 500", again);
		Assert.Contains(Days + "1/lbDay: 1day", again);
		Assert.DoesNotContain(Days + "1,", again);
		Assert.DoesNotContain(Days + "2,", again);
	}

	[Fact]
	public void TheNextDayOpensTheNextRewardAndAFullRoundStartsAgain()
	{
		HostRun run = new HostRun().OpenStages(2);
		// A moment one day and one minute back means a full day has passed since Day1 was cleared.
		Save(run, "Attendance", DateTime.Now.AddDays(-1).AddMinutes(-1), "Day1");
		string next = Select(run, "click Day2", "frames 2", "click CollectionBtn", "click btnItems", "show");
		Assert.Contains(Days + "2,", next);
		Assert.DoesNotContain(Days + "1,", next);
		Assert.DoesNotContain(Days + "3,", next);
		// The Day2 reward shows up in the collection as two bandages.
		Assert.Contains("Items/BANDAGE/lbCount: 2", next);

		// With all seven days cleared and a day passed, the round starts again at Day1 and not at
		// Day8 or Day2.
		Save(run, "Attendance", DateTime.Now.AddDays(-1).AddMinutes(-1), "Day1", "Day2", "Day3", "Day4", "Day5", "Day6", "Day7");
		string round = Select(run);
		Assert.Contains(Days + "1,", round);
		Assert.DoesNotContain(Days + "2,", round);
	}

	[Fact]
	public void TheAdButtonComesOnceItsWaitHasPassed()
	{
		HostRun run = new HostRun().OpenStages(2);
		Assert.Contains("AdsTimer/lbAdsWait: WAIT", Select(run));
		// The ad timer is saved 11 minutes back, which is long enough for the wait to have passed.
		Save(run, "Ads", DateTime.Now.AddMinutes(-11));
		string ready = Select(run);
		Assert.Contains("AdsTimer/AdsBtn/Label: FREE JEWELS", ready);
		Assert.DoesNotContain("lbAdsWait", ready);
		// The ad timer's moment is its own: the attendance still opens the first day.
		Assert.Contains(Days + "1,", ready);
	}

	[Fact]
	public void AMomentOfLastDecemberCountsTheSecondsSinceItOnce()
	{
		// The last day of last year, 23:00: the wait spans the year change once, not a year more.
		DateTime moment = new DateTime(DateTime.Now.Year - 1, 12, 31, 23, 0, 0);
		// The new HostRun is used only for its data path.
		Save(new HostRun(), "Ads", moment);
		GameObject ads = new GameObject("Ads");
		// The object stays inactive while the fields are set. Unity runs a component's startup
		// only once its object is active, so the timer starts with these values.
		ads.SetActive(false);
		TimerManager timer = ads.AddComponent<TimerManager>();
		timer.saveKey = "Ads";
		timer.rewardSec = 600;
		timer.adsBtn = new GameObject("AdsBtn");
		timer.originBtn = new GameObject("OriginBtn");
		ads.SetActive(true);
		// One step runs the timer's startup, which reads the saved moment.
		EngineLoop.Step();
		double seconds = (DateTime.Now - moment).TotalSeconds;
		// The five-second margin allows for the time between the timer's read and this line.
		Assert.InRange(timer.chargeSec, seconds - 5, seconds + 5);
		UnityEngine.Object.Destroy(ads);
		UnityEngine.Object.Destroy(timer.adsBtn);
		UnityEngine.Object.Destroy(timer.originBtn);
		// Destroy takes effect only at the end of a frame, so one more step removes the objects
		// before the next test.
		EngineLoop.Step();
	}
}
