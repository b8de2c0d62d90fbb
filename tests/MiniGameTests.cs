// MiniGameScene: entering from the main screen, the countdown, making and merging, the result.
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MiniGameTests : GameTest
{
    /// <summary>
    /// Sets the mini-game cooldown to 0 so its button works, then goes from MainScene into
    /// MiniGameScene. The 1.1 s wait covers the transition.
    /// </summary>
    MiniGameManager Enter()
    {
        ObscuredPrefs.SetInt("MiniGameTime", 0);
        Run("load MainScene", "wait 0.5", "click MainButton.MiniGamePopupOn", "click MainButton.MiniGameSceneMove", "wait 1.1");
        return Find<MiniGameManager>();
    }

    [Fact]
    public void EnteringStartsTheCooldownAndStartBeginsTheCountdown()
    {
        ObscuredPrefs.SetLong("COIN", 5000);
        ObscuredPrefs.SetInt("RUBY", 7);
        // The artifact bonus shortens the cooldown that entering starts.
        ObscuredPrefs.SetInt("ArtifactMiniGameTime", 15);
        Enter();
        // The range leaves room for the time that passes while entering.
        Assert.InRange((float)TimeManager.Instance.MiniGameTime, 509, 510);
        string shown = Run("wait 1", "show");
        Assert.Contains("== MiniGameScene", shown);
        // Until GameStart the clock holds at 30.0 and the field stays empty.
        Assert.Contains("timeText: REMAINING /  30.0 SEC", shown);
        Assert.Contains("coinText: 5,000", shown);
        Assert.Contains("rubyText: 7", shown);
        Assert.Empty(Stars());
        // One second after GameStart the clock reads 29.0.
        Assert.Contains("timeText: REMAINING /  29.0 SEC", Run("click MiniGameManager.GameStart", "wait 1", "show"));
    }

    [Fact]
    public void APieceComesEvery04SecondsUpTo10AndMakeAddsOneOrFlashesRedWhenFull()
    {
        var mm = Enter();
        // The make button is off until the game starts.
        Assert.False(mm.createButton.interactable);
        Run("click MiniGameManager.GameStart", "wait 2.1");
        // One piece every 0.4 s gives five by 2.1 s, at 0.4, 0.8, 1.2, 1.6 and 2.0.
        Assert.Equal(5, Stars("Shuriken0").Length);
        Assert.True(mm.createButton.interactable);
        // A make press adds one piece at once, so the count goes from 5 to 6.
        Assert.Contains("objCountText: 6 / 10", Run("click MiniGameManager.ObjOneCreateTouch", "show"));
        Run("wait 3", "click MiniGameManager.ObjOneCreateTouch");
        Assert.Equal(10, Stars().Length);
        // Three more seconds would pass 10, but the field stops at 10, and a make press then turns
        // the count red.
        Assert.Equal(Color.red, mm.objCountText.color);
    }

    [Theory]
    [InlineData(0, "Shuriken1")]
    [InlineData(100, "Shuriken2")]
    public void APieceDroppedOnOneOfItsLevelMergesIntoTheNextOrFastGrowSkipsOne(int fastGrow, string made)
    {
        ObscuredPrefs.SetInt("fastGrowPRICE", 1);
        ObscuredPrefs.SetInt("ArtifactFastGrow", fastGrow);
        // A fixed seed makes the piece positions repeatable.
        Random.InitState(4);
        Enter();
        // 1.8 s gives four level-0 pieces.
        Run("click MiniGameManager.GameStart", "wait 1.8");
        var pair = Stars("Shuriken0");
        Run("drag " + At(pair[0]) + " " + At(pair[1]), "wait 0.1");
        // Dropping one piece onto the other leaves one merged piece, two levels up when
        // ArtifactFastGrow is 100.
        Assert.Equal(made, Stars().Single(s => s.tag != "Shuriken0").tag);
        // Two of the four were used up, and the remaining 2 plus one piece still due make 3.
        Assert.Equal(3, Stars("Shuriken0").Length);
    }

    [Fact]
    public void AtZeroTheBestLevelOnTheFieldIsPaidInRubiesAndExitGoesBackToMain()
    {
        ObscuredPrefs.SetInt("RUBY", 7);
        var mm = Enter();
        Run("click MiniGameManager.GameStart", "wait 1");
        // A level of two digits, the eleventh, is read whole from its tag.
        mm.gameObjectList.Add(Object.Instantiate(mm.obj[10]));
        // Twenty-nine more seconds end the 30 s round.
        string shown = Run("wait 29", "show");
        Assert.Contains("resultText: SHURIKEN LV.11 ACHIEVED", shown);
        Assert.Contains("resultRubyText: +11", shown);
        // The payout is the best level as rubies: 7 + 11 = 18.
        Assert.Equal(18, ObscuredPrefs.GetInt("RUBY", 0));
        Assert.Contains("rubyText: 18", Run("wait 2", "show"));
        Run("key escape");
        // Escape opens backUi2, where MainSceneMove leads back to the main screen.
        Assert.True(mm.backUi2.activeSelf);
        shown = Run("click MiniGameManager.MainSceneMove", "wait 1.1", "show");
        Assert.Contains("== MainScene", shown);
        Assert.Contains("rubyText: 18", shown);
        // Back on the main screen the new cooldown shows in minutes starting with 09, and the
        // button is off.
        Assert.Contains("miniGameText: COOLTIME 09:", shown);
        Assert.False(Find<MiniGameTimeManager>().miniGameBtn.interactable);
    }
}
