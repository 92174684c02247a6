using System.Collections.Generic;
using Xunit;

public class EndingTests
{
	/// <summary>A stage to its door: the parts cleared, a wait at the door, then the door used with the aim and the shot button.</summary>
	static string PlayToTheDoor(HostRun run, int stage, string door)
	{
		List<string> c = WaveTests.Enter(stage);
		WaveTests.ClearParts(c);
		c.AddRange(new[] { "wait 1", "show", "aim " + door, "press ShotBtn", "release ShotBtn", "wait 2.5", "show", "wait 3", "show", "quit" });
		return run.Run(c.ToArray());
	}

	[Fact]
	public void StageEightEndsAtItsLockedDoorAndTheLastStageWithTheEscape()
	{
		HostRun run = new HostRun().OpenStages(19);
		string[] eight = PlayToTheDoor(run, 8, "Stage8Door").Split("scene: ");
		Assert.DoesNotContain("lbResult", eight[eight.Length - 3]);
		Assert.Contains("lbResult: CLEAR", eight[eight.Length - 1]);

		string[] last = PlayToTheDoor(run, 19, "EndingDoor").Split("scene: ");
		Assert.Contains("lbSystemMessage: Open the door.", last[last.Length - 3]);
		Assert.DoesNotContain("lbResult", last[last.Length - 3]);
		Assert.Contains("lbSystemMessage: You escaped.", last[last.Length - 2]);
		Assert.Contains("lbResult: CLEAR", last[last.Length - 1]);
	}
}
