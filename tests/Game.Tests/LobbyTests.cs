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
	public void StartGoesToTheSelectSceneOnceStageTwoIsOpen()
	{
		string output = new HostRun().OpenStages(2).Run("wait 4", "click StartBtn", "frames 3", "show", "quit");
		Assert.Contains("scene: _2SelectScene NewUI 181226", output);
	}
}
