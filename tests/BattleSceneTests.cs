// BattleScene: entering a stage, throwing, hits and kills, auto attack, defeat and the way back.
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleSceneTests : GameTest
{
    /// <summary>
    /// Saves the stage, the auto-attack switch and each kind's star count before the load, because
    /// BattleScene reads them from prefs as it starts; the one second of waiting lets the wave and
    /// tray be built.
    /// </summary>
    void Enter(int stage, bool auto = false, params (string kind, int count)[] stars)
    {
        ObscuredPrefs.SetInt("Stage", stage);
        ObscuredPrefs.SetBool("AUTOATTACKONOFF", auto);
        foreach (var (kind, count) in stars) ObscuredPrefs.SetInt(kind, count);
        Run("load BattleScene", "wait 1");
    }

    /// <summary>
    /// Matches by name prefix, so "DamageText(Clone)" counts, and it skips inactive pooled objects.
    /// </summary>
    static GameObject[] Live(string prefix) => Host.Objects.Where(o => o.activeInHierarchy && o.name.StartsWith(prefix)).ToArray();

    [Fact]
    public void EnteringStartsTheSavedWaveWithItsBannerBackgroundMonstersAndTray()
    {
        ObscuredPrefs.SetInt("TUTORIAL", 4);
        Enter(79, false, ("Shuriken0", 2), ("Shuriken3", 1));
        string shown = Run("show");
        // The saved stage is shown one higher: stage 79 reads "/ 80".
        Assert.Contains("stageText: STAGE  / 80", shown);
        Assert.Contains("backgroundUp [bgUp 1]", shown);
        // Three stars are on a tray of five: two of Shuriken0 and one of Shuriken3.
        Assert.Contains("shurikenCountText: 3 / 5", shown);
        Assert.Contains("tutorialText: THROW SHURIKENS AT MONSTERS", shown);
        // Entering with tutorial step 4 shows its hint and moves the step on to 5.
        Assert.Equal(5, ObscuredPrefs.GetInt("TUTORIAL", 0));
        Assert.Equal(new[] { "Shuriken0", "Shuriken0", "Shuriken3" }, Stars().Select(s => s.tag).OrderBy(t => t));
        Assert.Equal(new[] { "Monster_8(Clone)" }, Find<BattleManager>().monsterList.Select(m => m.name));
    }

    [Fact]
    public void AThrownStarFliesStraightTurnsToTheNextMonsterAndIsUsedUpAfterItsHits()
    {
        Enter(1, false, ("Shuriken0", 1));
        var other = Find<BattleManager>().monsterList[1];
        // Moves the second monster to (1.5, 1.5), so the star has a known target to turn to after
        // its first hit.
        other.position = new Vector3(1.5f, 1.5f, 0);
        var star = Stars().Single();
        float x = star.transform.position.x;
        // A tap on the first touch is no throw.
        Run("tap " + At(star), "wait 0.1");
        Assert.Equal(-3.4f, star.transform.position.y, 3);
        // Dragging to the star's own x and up to y -2 makes a straight throw, so x must not change
        // while y passes -2.
        Run("drag " + At(star) + " " + x.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -2", "wait 0.1");
        Assert.Equal(x, star.transform.position.x, 3);
        Assert.True(star.transform.position.y > -2);
        // A hand throw counts once for the quest and once for the rank.
        Assert.Equal(1, ObscuredPrefs.GetInt("QuestBasicThrowCount", 0));
        Assert.Equal(1, ObscuredPrefs.GetInt("RankThrowCount", 0));
        Run("wait 0.5");
        // The damage number appears half a unit above the monster that was hit, at (1.5, 2).
        Assert.Contains(Live("DamageText"), t => t.transform.position == new Vector3(1.5f, 2f, 0));
        Run("wait 2");
        // A used-up star leaves both the field and the manager's list.
        Assert.Empty(Stars());
        Assert.Empty(Find<BattleManager>().shurikenList);
    }

    [Fact]
    public void TheShadowArtifactThrowsACopyTheOtherWay()
    {
        ObscuredPrefs.SetInt("ArtifactShadow", 101);
        Enter(0, false, ("Shuriken0", 1));
        // One drag to (-0.8, -2) with the shadow artifact set leaves two stars: the thrown one
        // above -2.5 and a copy below -3.5 that flies the other way.
        Run("drag " + At(Stars().Single()) + " -0.8 -2");
        Assert.Equal(2, Stars().Length);
        Assert.Single(Stars(), s => s.transform.position.y < -3.5f);
        Assert.Single(Stars(), s => s.transform.position.y > -2.5f);
    }

    [Fact]
    public void KillsPayBoostedCoinsCountForTheQuestsAndTheTenthWaveSavesItsFlags()
    {
        ObscuredPrefs.SetInt("ShurikenLV3", 1);
        ObscuredPrefs.SetInt("damagePersentPRICE", 10);
        ObscuredPrefs.SetInt("criticalDamagePRICE", 5);
        ObscuredPrefs.SetInt("ArtifactCriticalPersent", 100);
        ObscuredPrefs.SetInt("coinPersentPRICE", 5);
        ObscuredPrefs.SetInt("ArtifactCoin", 30);
        ObscuredPrefs.SetBool("ADS0", true);
        // Stage 8 is the wave before the tenth, so killing it should finish stage 10.
        Enter(8, false, ("Shuriken3", 2));
        Run("drag " + At(Stars()[0]) + " -0.8 -2", "wait 0.4");
        // (7 + 7 * level 1) + 50% = 21, then the 40% crit: 29, in red; a star has three hits.
        var texts = Live("DamageText").Select(t => t.GetComponent<Text>()).ToArray();
        Assert.Equal(3, texts.Length);
        Assert.All(texts, t => { Assert.Equal("29", t.text); Assert.NotEqual(Color.white, t.color); });
        // The first star is used up by now, so Single finds the second.
        Run("drag " + At(Stars().Single()) + " -0.5 -2", "wait 0.4");
        string shown = Run("wait 1", "show");
        // Six monsters of 10 coins, +20% +30%, doubled.
        Assert.Equal(180, ObscuredPrefs.GetLong("COIN", 0));
        Assert.Contains("coinText: 180", shown);
        Assert.Equal(6, ObscuredPrefs.GetInt("QuestAdvancedMonsterCount", 0));
        Assert.Equal(6, ObscuredPrefs.GetInt("RankMonsterCount", 0));
        // After the wave, stageCount is 9 and the banner shows 9 + 1 = 10, and the Stage10 and
        // BOOLMonster1 flags are saved.
        Assert.Contains("stageText: STAGE  / 10", shown);
        Assert.Equal(9, Find<BattleManager>().stageCount);
        Assert.True(ObscuredPrefs.GetBool("Stage10", false));
        Assert.True(ObscuredPrefs.GetBool("BOOLMonster1", false));
        Assert.Equal(new[] { "Monster_1(Clone)" }, Find<BattleManager>().monsterList.Select(m => m.name));
    }

    [Fact]
    public void AutoAttackThrowsAWaitingStarOnItsIntervalUntilSwitchedOff()
    {
        Enter(0, true, ("Shuriken0", 2));
        // After 2.3 seconds one of the two stars has been thrown by auto attack and sits in the
        // FlyAfter layer, yet the throw quest stays at 0.
        Run("wait 2.3");
        Assert.Equal(1, Stars().Count(s => s.layer == LayerMask.NameToLayer("FlyAfter")));
        Assert.Equal(0, ObscuredPrefs.GetInt("QuestBasicThrowCount", 0));
        // The toggle turns auto attack off, sets the button to sprite 1 and saves false.
        Assert.Contains("autoAttack [autoAttackOnOffSp 1]", Run("click BattleManager.AutoCreateOnOff", "show"));
        Assert.False(ObscuredPrefs.GetBool("AUTOATTACKONOFF", true));
        // With auto attack off, 3.5 more seconds pass and the second star is still waiting in
        // FlyBefore.
        Run("wait 3.5");
        Assert.Equal(1, Stars().Count(s => s.layer == LayerMask.NameToLayer("FlyBefore")));
    }

    [Fact]
    public void DefeatShowsTheResultAndCountsDownBackToMainScene()
    {
        Enter(1, false, ("Shuriken0", 1));
        string shown = Run("drag " + At(Stars().Single()) + " -0.8 -2", "wait 3", "show");
        Assert.Contains("battleText: BATTLE OVER", shown);
        // Nothing was killed and no gold was earned, and the battle lasted under ten seconds.
        Assert.Contains("resultText: HUNTED : 0MONSTERS / GOL : 0 / BATTLE LASTED : 00:0", shown);
        Assert.Contains("resultTimeText: ", shown);
        // The countdown returns to MainScene within twelve seconds.
        Assert.StartsWith("== MainScene", Run("wait 12", "show"));
    }

    [Fact]
    public void TheBackKeyOpensAndClosesTheExitPanelWhoseYesGoesBackToMainScene()
    {
        Enter(0);
        // The first Escape opens the panel, the second closes it and the third opens it again, so
        // its yes button can be clicked.
        Assert.Contains("strongText: BACK TO MAIN?", Run("key escape", "show"));
        Assert.DoesNotContain("strongText", Run("key escape", "show"));
        Run("key escape", "click BattleManager.SceneMove", "wait 1.1");
        Assert.Equal("MainScene", Host.SceneName);
    }
}
