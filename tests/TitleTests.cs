// TitleScene and LoadingScene: the first launch's language, the loading scene, the speed hack.
using System.Globalization;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads scenes through Host, drives them with text commands through Run, and checks the
/// saved ObscuredPrefs values, the shown widget text or the log.
/// </summary>
public class TitleTests : GameTest
{
    [Fact]
    public void FirstLaunchSavesTheMachineLanguageAndALaterLaunchKeepsIt()
    {
        // With no language saved yet, a Japanese machine culture is stored as index 2, which
        // selects background bgGlobal 2 while the start text stays English.
        CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
        Host.LoadScene("TitleScene");
        string shown = Run("show");
        Assert.Equal(2, ObscuredPrefs.GetInt("Language", -1));
        Assert.Contains("bgImg [bgGlobal 2]", shown);
        Assert.Contains("startText: TAP TO START", shown);

        // Reloading under a different culture must keep the stored index, so the background is
        // still bgGlobal 2.
        CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
        Start();
        Host.LoadScene("TitleScene");
        Assert.Contains("bgImg [bgGlobal 2]", Run("show"));
    }

    [Theory]
    [InlineData("zh-TW", 1)]
    [InlineData("tr-TR", 8)]
    [InlineData("ko-KR", 0)]
    public void EachMachineLanguageGetsItsIndexAndAnyOtherEnglish(string culture, int index)
    {
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        Host.LoadScene("TitleScene");
        Assert.Equal(index, ObscuredPrefs.GetInt("Language", -1));
        Assert.Contains("bgImg [bgGlobal " + index + "]", Run("show"));
    }

    [Fact]
    public void ALanguageButtonSwitchesTheBackgroundAndKeepsEnglishWithoutATable()
    {
        Host.LoadScene("TitleScene");
        // Portuguese selects background 7, but with no pt-BR table the text stays English and the
        // log records the gap.
        string shown = Run("click GlobalManager.Portuguese", "show");
        Assert.Contains("bgImg [bgGlobal 7]", shown);
        Assert.Contains("startText: TAP TO START", shown);
        Assert.Contains("no language table for pt-BR", log.ToString());
        Assert.Contains("bgImg [bgGlobal 0]", Run("click GlobalManager.English", "show"));
    }

    [Fact]
    public void LoadingLoadsTheSceneThatSceneNumberNamesOnItsFirstFrame()
    {
        Host.RegisterScene("MainScene", () => { });
        Run("load LoadingScene");
        // A single frame is enough for the switch to MainScene.
        Host.Frame();
        Assert.Equal("MainScene", Host.SceneName);
    }

    [Fact]
    public void ASpeedHackCountsStopsTimeAndQuits()
    {
        double wall = 0, mono = 0;
        // Both clocks are replaced by delegates over local variables, so the test controls how
        // much time each one reports.
        SpeedHackDetector.wallClock = () => wall;
        SpeedHackDetector.monotonicClock = () => mono;
        Host.LoadScene("TitleScene");
        Run("wait 1");
        // Wall time now runs five times faster than monotonic time, and the next wait gives the
        // detector time to see the gap.
        mono += 1; wall += 5;
        Run("wait 3.5");
        Assert.Equal(1, ObscuredPrefs.GetInt("HACK", 0));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Host.Quit);
    }
}
