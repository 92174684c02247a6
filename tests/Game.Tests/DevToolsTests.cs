/*
 * Tests developer tools: the texture listing that the intro logs, ResorceFinder's listing of
 * textures largest first with a running total in KB, and SkinnedMeshTools.AddSkinnedMeshTo
 * rebinding a cloned skinned mesh to a target skeleton. The second test reads the tool's output
 * captured from Console.Out and checks ranks, sizes and totals with regular expressions. The third
 * builds two matching Hips/Spine chains by hand and checks the clone's parent, bones, mesh and the
 * source's deactivation.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class DevToolsTests
{
	[Fact]
	public void TheIntroLogsTheTextureListing()
	{
		string output = new HostRun().Run("wait 1", "click StartBtn", "frames 2", "quit");
		Assert.Matches(@"Texture2DInspect:Size#1:IntroImage/InstanceID-?\d+/Mem\d+B/Total\d+KB", output);
		// CopyComponents counts its own object and the two under it.
		Assert.Contains("\n3\n", output.Replace("\r", ""));
	}

	[Fact]
	public void ResorceFinderListsTexturesLargestFirstWithARunningTotal()
	{
		Texture2D[] textures = { new Texture2D(16, 16), new Texture2D(64, 64), new Texture2D(32, 32) };
		textures[0].name = "small";
		textures[1].name = "big";
		textures[2].name = "d_icon";
		// The listing is captured by redirecting Console.Out while Find runs, and the previous
		// writer is restored before the checks.
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		GameObject tools = new GameObject("DevTools");
		tools.AddComponent<ResorceFinder>().Find();
		Console.SetOut(console);
		UnityEngine.Object.Destroy(tools);
		string output = log.ToString();

		Match big = Regex.Match(output, @"#1:big/InstanceID-?\d+/Mem(\d+)B/Total(\d+)KB");
		Match small = Regex.Match(output, @"#3:small/InstanceID-?\d+/Mem(\d+)B/Total(\d+)KB");
		// The regexes pin big to rank 1 and small to rank 3, and the index comparison checks that
		// big is printed first.
		Assert.True(big.Success && small.Success && big.Index < small.Index);
		// d_icon lies between them in size but is left out of the list and the total.
		int bigMem = int.Parse(big.Groups[1].Value), smallMem = int.Parse(small.Groups[1].Value);
		Assert.Equal(bigMem / 1024, int.Parse(big.Groups[2].Value));
		Assert.Equal((bigMem + smallMem) / 1024, int.Parse(small.Groups[2].Value));
		Assert.DoesNotContain("d_icon", output);
		// Keeps the three textures reachable until the listing has been read.
		GC.KeepAlive(textures);
	}

	[Fact]
	public void AddSkinnedMeshToPutsTheCloneOnTheTargetsBones()
	{
		GameObject source = new GameObject("Zombie");
		Transform[] sourceBones = Chain(source.transform);
		SkinnedMeshRenderer body = new GameObject("Body").AddComponent<SkinnedMeshRenderer>();
		body.transform.parent = source.transform;
		body.bones = sourceBones;
		body.sharedMesh = new Mesh();
		GameObject target = new GameObject("Player");
		Transform[] targetBones = Chain(target.transform);

		// Only the first clone that AddSkinnedMeshTo returns is checked; the source has a single
		// skinned mesh.
		GameObject clone = SkinnedMeshTools.AddSkinnedMeshTo(source, target.transform)[0];
		SkinnedMeshRenderer r = clone.GetComponent<SkinnedMeshRenderer>();
		Assert.Equal("Body", clone.name);
		Assert.Same(target.transform, clone.transform.parent);
		Assert.Equal(targetBones, r.bones);
		Assert.Same(body.sharedMesh, r.sharedMesh);
		// The source object is expected to be switched off once its mesh is copied.
		Assert.False(source.activeSelf);
		UnityEngine.Object.Destroy(source);
		UnityEngine.Object.Destroy(target);
	}

	/// <summary>A skeleton Hips/Spine under the root.</summary>
	static Transform[] Chain(Transform root)
	{
		// The parent property keeps world position, which stays at the origin for these new
		// objects.
		Transform hips = new GameObject("Hips").transform;
		hips.parent = root;
		Transform spine = new GameObject("Spine").transform;
		spine.parent = hips;
		return new[] { hips, spine };
	}
}
