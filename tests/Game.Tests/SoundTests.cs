/*
 * Plays stage-18 voice lines, dialogue and effects through the test host, then checks its log of
 * "sound <source>: <clip>" and label lines for which clips and texts appear, in which language and
 * in what order. Dispose runs after each test and clears the play hook and the scene, so neither
 * carries into the next test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SoundTests : IDisposable
{
	public void Dispose()
	{
		AudioSource.onPlay = null;
		HostRun.ClearScene();
	}

	[Fact]
	public void LinesDialoguesAndSoundsPlayWhereTheCodeAsks()
	{
		string output = new HostRun().OpenStages(18).Run(BossTests.Stage18, "wait 1", "show", "click btnScriptSkip", "show",
			MonsterTests.Shots("ZombieBoss/Head", 1), "wait 50", "quit");
		Assert.Contains("sound Zombie1: zombieIdle1", output);
		Assert.Contains("sound BGMAudio: mainBGM_Sleep", output);
		Assert.Contains("sound playerAudio: normalButtonSnd", output);
		Assert.Contains("sound ScriptManager: W18_01_Start", output);
		Assert.Contains("sound NGUI Sound: Dialogue18_0", output);
		// Only the log from the game scene onward is checked, so labels printed before it are
		// ignored.
		string game = output.Substring(output.IndexOf("scene: _3GameScene"));
		Assert.Contains("lbScript: W18_01_Start (English)", game);
		Assert.Contains("lbSystemMessage: Something big is upstairs.", game);
		// The skip button ends the line.
		Assert.DoesNotContain("lbScript", game.Substring(game.LastIndexOf("scene: ")));
		// A part's end line is heard before the next part's start line; the spider's blows end the game.
		Assert.Contains("sound ScriptManager: W18_01_End", output);
		// IndexOf returns -1 for a missing clip, which falls outside the range, so this checks
		// both that the end line is heard and that it comes first.
		Assert.InRange(output.IndexOf("sound ScriptManager: W18_02_End"), 0, output.IndexOf("sound ScriptManager: W18_03_Start"));
		Assert.Contains("sound playerAudio: resultSnd", output);
	}

	[Fact]
	public void ALineIsPlayedInTheSavesLanguage()
	{
		MonsterTests.Game(18, () => SaveLoadDataManager.userData.language = Language.Korea);
		ScriptManager scripts = Singleton<ScriptManager>.GetInstance;
		scripts.PlayScript("AP15BG01A");
		EngineLoop.Step();
		Assert.Equal("AP15BG01A (Korean)", scripts.lbScript.text);
	}

	[Fact]
	public void AOneShotLinePlaysOnceAndEnds()
	{
		MonsterTests.Game(18);
		ScriptManager scripts = Singleton<ScriptManager>.GetInstance;
		EngineLoop.Run(150);
		Assert.False(scripts.isScriptPlaying);
		List<string> played = new List<string>();
		// Records every clip that starts from here on, so only plays caused by this second request
		// are counted.
		AudioSource.onPlay = (source, clip) => played.Add(clip.name);
		scripts.PlayScript("W18_01_Start");
		EngineLoop.Run(10);
		Assert.DoesNotContain("W18_01_Start", played);
		Assert.False(scripts.isScriptPlaying);
	}
}
