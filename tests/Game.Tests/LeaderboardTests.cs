/*
 * Reports a test score through the host and checks the printed order: the empty board first, then
 * the finished report, then the score after the lobby tap.
 */
using Xunit;

public class LeaderboardTests
{
	[Fact]
	public void ATestScoreReachesTheLeaderboardTheLobbyTapOpens()
	{
		string output = new HostRun().OpenStages(2).Run("wait 1", "click LeaderboardOpen", "click LeaderboardTest",
			"click StartBtn", "frames 3", "tap LeaderBoardBtn", "wait 1", "quit");
		int empty = output.IndexOf("Leaderboard: no scores");
		Assert.True(empty >= 0);
		Assert.True(output.IndexOf("ReportScore 1000 done") > empty);
		Assert.True(output.IndexOf("Leaderboard score: 1000") > output.IndexOf("LeaderBoardBtn"));
	}
}
