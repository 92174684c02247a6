/*
 * Drives the lobby through separate host runs and checks the printed scenes, labels and sounds.
 * AResetLastsIntoTheNextStart also edits and then reads the run's save in this process through
 * Load, which points PlayerPrefs at the run's folder before it makes a new SaveLoadDataManager.
 */
using System;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	[Fact]
	public void TheLobbyShowsItsTitleAndButtons()
	{
		string output = new HostRun().Run("wait 4", "show", "quit");
		Assert.Contains("scene: _1LobbyScene", output);
		Assert.Contains("scene: LobbyAdded", output);
		Assert.Contains("UI Root/StartBtn", output);
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void ANewSavesStartPlaysTheIntroAndATouchLeadsToTheTutorial()
	{
		string output = new HostRun().Run("wait 2", "click StartBtn", "wait 1", "click TouchBtn", "wait 3", "click btnTutorial", "show", "quit");
		// The intro voice must be printed after the intro music starts.
		int intro = output.IndexOf("sound BGMAudio: introBGM");
		Assert.True(intro >= 0 && output.IndexOf("sound SecondAudio: introMent") > intro);
		Assert.Contains("scene: _2SelectScene NewUI 181226", output);
		Assert.Contains("label UI Root/Tutorial/TutorialPages/Page0: Tutorial page 1", output);
	}

	[Fact]
	public void ALobbyTapShowsItsLabelThenRunsTheTaggedButton()
	{
		string output = new HostRun().OpenStages(2).Run("wait 4", "click StartBtn", "frames 3", "tap MissionBtn", "show", "wait 1", "show", "click BackBtn",
			"click MapBtn", "key Escape", "frames 3", "show", "quit");
		// The tap first prints the button's label; the mission window's title must come later,
		// after the wait.
		int shown = output.IndexOf("label Labels/lbMissionBtn: MISSION");
		Assert.True(shown >= 0);
		int window = output.IndexOf("label UI Root/lbTitle: Mission");
		Assert.True(window > shown);
		// The lobby zombies fall silent behind the window and groan again with BACK.
		Assert.Contains("sound Zombie1: zombieIdle1", output.Substring(window));
		// The map hides the lobby view and Escape leaves with it: the title's zombies are on again (True).
		string title = output.Substring(output.LastIndexOf("False"));
		// Everything after the last False is taken, and a True must appear there before the next
		// lobby scene print.
		Assert.Contains("True", title.Substring(0, title.IndexOf("scene: _1LobbyScene")));
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void AResetLastsIntoTheNextStart()
	{
		// Stages 2 and 3 are opened and gold, jewels and every weapon are added, so the reset has
		// something to clear.
		HostRun run = new HostRun().OpenStages(3);
		SaveLoadDataManager save = Load(run);
		SaveLoadDataManager.userData.Gold = 5000;
		SaveLoadDataManager.userData.Jewel = 70;
		save.weaponDataList.ForEach(w => w.IsHave = true);
		save.SaveGameData();
		UnityEngine.Object.Destroy(save.gameObject);
		// The step lets the destroy take effect before the host runs use the same save.
		EngineLoop.Step();

		run.Run("wait 1", "click ResetBtn", "quit");
		// After the reset, a new start goes to the intro scene, as a new save does.
		Assert.Contains("scene: _0IntroScene", run.Run("wait 1", "click StartBtn", "frames 2", "show", "quit"));
		save = Load(run);
		Assert.Equal(0, SaveLoadDataManager.userData.Gold);
		Assert.Equal(0, SaveLoadDataManager.userData.Jewel);
		Assert.False(SaveLoadDataManager.GetStageInformation(2).isOpend);
		// Weapon ownership must be back to the database's defaults, weapon by weapon.
		Assert.Equal(Array.ConvertAll(save.weaponDataBase.weaponData, d => d.isHave), save.weaponDataList.ConvertAll(w => w.IsHave).ToArray());
		UnityEngine.Object.Destroy(save.gameObject);
		EngineLoop.Step();
	}

	/// <summary>The run's save, loaded in this process by the game's own save manager.</summary>
	static SaveLoadDataManager Load(HostRun run)
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", run.DataPath);
		PlayerPrefs.Reload();
		// PlayerPrefs points at the run's folder before the manager is made, so the save it reads
		// is this run's.
		return new GameObject("SaveLoadDataManager").AddComponent<SaveLoadDataManager>();
	}
}
