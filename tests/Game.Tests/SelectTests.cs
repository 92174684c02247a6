/*
 * Checks the stage-select flow in two ways. One is a scripted HostRun that goes from the lobby
 * through the map into a game scene. The other loads the select scene in this process and calls
 * SelectUIManager's button handlers directly, with a fresh save that has a chosen range of stages
 * open. xUnit builds a new instance for each test and disposes it afterwards, so each test ends
 * with a cleared scene.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SelectTests : IDisposable
{
	/// <summary>Leaves no scene objects (nor the kept managers) to the tests after these.</summary>
	public void Dispose()
	{
		HostRun.ClearScene();
	}

	[Fact]
	public void AStageIsChosenOnTheMapAndEntered()
	{
		// The first part enters the endless mode and backs out, then presses Escape in the lobby
		// view. The second part picks Stage1 on the map and moves on to stage 2 with the next
		// arrow, then starts it and waits through loading into the game scene.
		string output = new HostRun().OpenStages(2).Run("wait 4", "click StartBtn", "frames 3", "wait 1",
			"click UnlimitedBtn", "click BackBtn", "key Escape", "frames 3", "show", "wait 4", "click StartBtn", "frames 3", "wait 1",
			"click MapBtn", "click Stage1", "click btnNextStage", "show", "click StartBtn", "frames 1", "show", "wait 3", "show", "quit");
		// BACK leaves no selection, so Escape in the lobby view returns to the title.
		Assert.Contains("scene: _1LobbyScene", output);
		Assert.Contains("label UI Root/Map/Stage2/Label: PLACE 02", output);
		Assert.DoesNotContain("Map/Stage3/Label", output);
		Assert.Contains("lbStageName: Place 02", output);
		Assert.Contains("lbRewardGold: 700", output);
		Assert.Contains("lbQuest1: Collect 4 arms", output);
		Assert.Contains("StageInfoWindow/btnBeforeStage/Label", output);
		// Only stages 1 and 2 are open, so stage 2's window shows a back arrow but no next arrow.
		Assert.DoesNotContain("btnNextStage/Label", output.Substring(output.IndexOf("lbStageName: Place 02")));
		Assert.Contains("LoadingWindow/Tips/lbTips: ", output);
		Assert.Contains("scene: _3GameScene Portrait NewUI 190201", output);
		Assert.Contains("lbWaveNum: PLACE 2", output);
	}

	/// <summary>The select scene in this process, on a new save with stages 1 to lastOpen open.</summary>
	static SelectUIManager OpenSelect(int lastOpen)
	{
		// A new GUID folder gives each call an empty save.
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")));
		PlayerPrefs.Reload();
		Scenes.Register();
		SceneManager.LoadScene(Scenes.Lobby);
		// The lobby is loaded first and run for two frames, so SaveLoadDataManager and its stage
		// list exist before the stages are marked open.
		EngineLoop.Run(2);
		foreach (StageInformation info in SaveLoadDataManager.GetInstance.stageInformationList)
			info.isOpend = info.stageNumber <= lastOpen;
		SceneManager.LoadScene(Scenes.Select);
		EngineLoop.Run(3);
		return SelectUIManager.GetInstance;
	}

	[Fact]
	public void TheEquipmentOpensWithStageThreeAndTheEndlessStageHasNoArrowBack()
	{
		SelectUIManager sui = OpenSelect(3);
		Assert.False(sui.sprEquipmentButtonLock.activeSelf);
		// The endless stage (51) has no stage 50 before it.
		sui.Button_Stage(51);
		Assert.False(sui.btnBeforeStageObj.activeSelf);
	}

	[Fact]
	public void CancelLeavesTheStageWindowForAnUnblurredView()
	{
		SelectUIManager sui = OpenSelect(2);
		UnityStandardAssets.ImageEffects.BlurOptimized blur = UnityEngine.Object.FindObjectOfType<SelectSceneManager>().BlurOptimized;
		sui.Button_Stage(2);
		Assert.True(blur.enabled);
		sui.Button_Cancel();
		Assert.False(blur.enabled);
	}

	[Fact]
	public void QuestConditionsAreColouredByTheSavedClears()
	{
		SelectUIManager sui = OpenSelect(2);
		// Only the second condition is marked as cleared, so the first label is expected in the
		// failed colour and the second in the complete colour. In the clear-count list, index 1 is
		// expected complete and index 2 failed.
		SaveLoadDataManager.GetStageInformation(2).clearCondition2 = true;
		sui.Button_Stage(2);
		Assert.Equal(sui.questFailedColor, sui.questLabelList[0].color);
		Assert.Equal(sui.questCompleteColor, sui.questLabelList[1].color);
		Assert.Equal(sui.questCompleteColor, sui.clearCountList[1].color);
		Assert.Equal(sui.questFailedColor_clearCountList, sui.clearCountList[2].color);
	}
}
