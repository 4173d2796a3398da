/*
 * Tests for the localization, frame-rate and garage-analytics managers. Each test builds its
 * object with Scene.Add, calls Scene.Load, steps frames through Host.Frame, then checks strings,
 * fonts, Config flags, drawn text or console output. Config and GarageAnalytics hold static state,
 * so the tests set the flags they read before acting.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ManagerTests : HostTest
{
	/// <summary>
	/// Builds the object with a forced language and two fresh fonts, then runs Load and one 0.1 s
	/// frame so its startup has run before the caller reads anything.
	/// </summary>
	static FPLocalization Localization(string language, params Font[] fonts)
	{
		var localization = Scene.Add("Managers", 0, 0).AddComponent<FPLocalization>();
		localization.forceLanguage = language;
		localization.normFont = new Font();
		localization.arabicFont = new Font();
		localization.LocalizedFonts.AddRange(fonts);
		Scene.Load();
		Host.Frame(0.1f);
		return localization;
	}

	[Fact]
	public void LocalizationReadsTheDefaultStrings()
	{
		FPLocalization l = Localization("French");
		Assert.Equal("The copter has outrun you !", l.GetTS("msg_outrun"));
		Assert.Equal("Nobody can outrun you !\nGo to the parking Pad", l.GetAS("level_help_message_chase_copter", 1));
		Assert.Equal("3.5", l.NumberToLocalizedString(3.5f));
		Assert.Equal("12", l.LocalizedNumbers(12));
		Assert.Same(l.normFont, Config.guiskin.GetStyle("GameLabelMission").font);
		// An absent key, or an array index past the entries read (2 here, where 1 exists), comes
		// back as "?" rather than throwing.
		Assert.Equal("?", l.GetTS("missing"));
		Assert.Equal("?", l.GetAS("level_help_message_chase_copter", 2));
		Assert.Equal("?", l.GetAS("missing", 0));
	}

	[Theory]
	[InlineData("English", 0)]
	[InlineData("Turkish", 1)]
	[InlineData("Thai", 4)]
	public void FontCleanupPicksTheLanguagesFont(string language, int font)
	{
		// Five distinct fonts let Assert.Same tell which index each language picks: English takes
		// 0, Turkish 1 and Thai 4.
		Font[] fonts = { new Font(), new Font(), new Font(), new Font(), new Font() };
		Assert.Same(fonts[font], Localization(language, fonts).GetFont());
	}

	[Fact]
	public void ArabicStringsComeOutShapedInTheirOwnFile()
	{
		// Writes an Arabic strings file under the test output's Resources folder, so the forced
		// Arabic language reads this file instead of the defaults.
		string dir = Path.Combine(System.AppContext.BaseDirectory, "Resources", "Localization", "values-ar");
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "strings.xml"), "<resources><string name=\"hello\">\u0633\u064E\u0644\u0627\u0645 12</string>"
			+ "<string-array name=\"numbers\"><item>\u0660</item><item>\u0661</item><item>\u0662</item></string-array></resources>");
		FPLocalization l = Localization("Arabic");
		// Seen from the left: the digits as they are, then meem, lam-alef and seen, each in its joined form.
		Assert.Equal("\u0661\u0662 \uFEE1\uFEFC\uFEB3\u064E", l.GetTS("hello"));
		// Each digit indexes the file's numbers array: 21 gives the item at 2, then the item at 1.
		Assert.Equal("\u0662\u0661", l.LocalizedNumbers(21));
		Assert.Same(l.arabicFont, Config.guiskin.font);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void FpsFlagsFourSlowSecondsAndClearsAfterFourGoodOnes(bool forceLowFps)
	{
		// Ten 0.5 s frames are five seconds at 2 fps, which must set both flags. The 500 frames of
		// 0.01 s that follow are five seconds at 100 fps, which clear LOW_FPS unless forceLOWFPS
		// holds it.
		Config.forceLOWFPS = forceLowFps;
		Config.DEBUG = true;
		Scene.Add("Fps", 0, 0).AddComponent<Fps>();
		Scene.Load();
		for (int i = 0; i < 10; i++) Host.Frame(0.5f);
		Assert.True(Config.LOW_FPS && Config.VERY_LOW_FPS);
		Assert.StartsWith("LowFps : True", Host.drawn[1]);
		for (int i = 0; i < 500; i++) Host.Frame(0.01f);
		Assert.Equal(forceLowFps, Config.LOW_FPS);
	}

	[Fact]
	public void GarageAnalyticsLogsStepsAndRestoresItsFlags()
	{
		var log = new StringWriter();
		System.Console.SetOut(log);
		// The step counter is static, so it is reset first. The logs then show it rising 1, 2
		// across the two after-message calls, each printing its argument plus one.
		GarageAnalytics.stepAction = 0;
		GarageAnalytics.JustExitGarage();
		GarageAnalytics.buyCarAfterMessage(0);
		GarageAnalytics.ChangeColorAfterMessage(1);
		GarageAnalytics.JustExitGarage();
		Assert.Equal("Just ExitGarage\nAction After Garage Message Action Number Step 1 Buy a new car Number 1\n"
			+ "Action After Garage Message Action Number Step 2 Change Color Car Number 2\n", log.ToString());
		GarageAnalytics.ShowMessage();
		// Cleared by hand so that the later assertion can only pass if adding the component and
		// loading the scene set it again.
		GarageAnalytics.showedGarage = false;
		Scene.Add("Garage", 0, 0).AddComponent<GarageAnalytics>();
		Scene.Load();
		Assert.True(GarageAnalytics.showedGarage);
		Assert.Equal(600, GarageAnalytics.gameplayTime);
	}
}
