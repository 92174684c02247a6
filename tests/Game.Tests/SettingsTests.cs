/*
 * Checks that settings changed in one process run are shown again in the settings window of the
 * next run. It also checks that switching a language toggle on, built here in process, sets
 * Localization.language.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
	[Fact]
	public void ChangedSettingsAreShownAfterANewStart()
	{
		HostRun run = new HostRun().OpenStages(2);
		// Each control is clicked once from its starting state. The expected states read in the
		// second run (Gyro off, Flash off, AutoBullet on, Touch off, sliders at 0.80 and 0.60,
		// Korean on) have to come back from the save.
		string first = run.Run("wait 4", "click StartBtn", "frames 3", "wait 1", "click SettingBtn",
			"click GyroToggle", "click FlashToggle", "click AutoBulletToggle", "click TouchToggle",
			"slide SensitiveSlider 0.8", "slide TouchSensitiveSlider 0.6", "click Toggle_Japanese", "show", "click Toggle_Korean", "show", "quit");
		Assert.Contains("language: Japanese", first);
		// Korean is searched for only after the Japanese line, so the test checks the order of the
		// two switches as well as that both happened.
		Assert.Contains("language: Korean", first.Substring(first.IndexOf("language: Japanese")));
		string output = run.Run("wait 4", "click StartBtn", "frames 3", "wait 1", "click SettingBtn", "show", "quit");
		Assert.Contains("SettingWindow/GyroToggle: off", output);
		Assert.Contains("SettingWindow/FlashToggle: off", output);
		Assert.Contains("SettingWindow/AutoBulletToggle: on", output);
		Assert.Contains("SettingWindow/TouchToggle: off", output);
		Assert.Contains("SettingWindow/SensitiveSlider: 0.80", output);
		Assert.Contains("SettingWindow/TouchSensitiveSlider: 0.60", output);
		Assert.Contains("SettingWindow/Toggle_Korean: on", output);
		Assert.Contains("SettingWindow/Toggle_English: off", output);
	}

	[Fact]
	public void TheLanguageToggleSwitchedOnChangesTheLanguage()
	{
		// The language starts at English so that the switch to Korean can be seen.
		Localization.language = "English";
		UIToggle toggle = new GameObject("LangChange_Korean").AddComponent<UIToggle>();
		EventDelegate.Add(toggle.onChange, toggle.gameObject.AddComponent<LanguageChange>().ToggleLanguage);
		// Setting the value fires onChange, which calls ToggleLanguage on the toggle's own object.
		toggle.value = true;
		Assert.Equal("Korean", Localization.language);
		Assert.True(toggle.value);
		UnityEngine.Object.Destroy(toggle.gameObject);
		EngineLoop.Step();
	}
}
