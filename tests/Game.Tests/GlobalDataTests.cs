/*
 * Checks that GlobalData.GetWalkAnimationIndexList turns a walk speed into its list of animation
 * indexes, with very high and very low speeds giving one-element lists.
 */
using System.Collections.Generic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GlobalDataTests
{
	[Fact]
	public void WalkAnimationIndexesMatchTheSpeedOrFallBack()
	{
		Assert.Equal(new List<int> { 2, 3, 13 }, GlobalData.GetWalkAnimationIndexList(0.5f));
		Assert.Equal(new List<int> { 1 }, GlobalData.GetWalkAnimationIndexList(9f));
		Assert.Equal(new List<int> { 8 }, GlobalData.GetWalkAnimationIndexList(0.01f));
	}
}
