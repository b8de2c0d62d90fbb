// MainScene: opening, making, drag and merge, upgrading, collections.
using System;
using System.IO;
using System.Linq;
using Example;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MainSceneTests : GameTest
{
    /// <summary>
    /// Invariant culture keeps the seconds written as "0.1" in cultures that use a decimal comma.
    /// </summary>
    void Open(float seconds = 0.1f) => Run("load MainScene", "wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));

    [Fact]
    public void OpeningPutsTheSavedStarsBackAndShowsTheSavedValues()
    {
        ObscuredPrefs.SetInt("Shuriken0", 2);
        ObscuredPrefs.SetInt("Shuriken3", 1);
        ObscuredPrefs.SetLong("COIN", 1234);
        ObscuredPrefs.SetInt("RUBY", 56);
        ObscuredPrefs.SetInt("ShurikenLV0", 4);
        Open();
        string shown = Run("show");
        // The field rebuilds one star per saved count of each kind.
        Assert.Equal(new[] { "Shuriken0", "Shuriken0", "Shuriken3" }, Stars().Select(s => s.tag).OrderBy(t => t));
        Assert.Contains("coinText: 1,234", shown);
        Assert.Contains("rubyText: 56", shown);
        Assert.Contains("shurikenCountText: 3 / 5", shown);
        // With no saved charge count, all 5 charges are full.
        Assert.Contains("shurikenCountText: (5 / 5)", shown);
        Assert.Contains("ShurikenCoin 0: 500", shown);
        // Level 4 is shown as LV 5. Its price is 100 × (kind 0 + 1) × (level 4 + 1) = 500, and its
        // chance is 100 - 4 = 96%.
        Assert.Contains("levelText 0: LV 5", shown);
        Assert.Contains("ShurikenPersent 0: UPGRADE / [96%CHANCE]", shown);
        Assert.Contains("DAMAGE : 5-> 6", shown);
    }

    [Theory]
    [InlineData(41, false)]
    [InlineData(51, true)]
    public void AHackCountOver40TurnsTheCoinRedAndOver50StopsTheGame(int hack, bool stopped)
    {
        ObscuredPrefs.SetInt("HACK", hack);
        Open();
        // A hack count of 41 only turns the coin red; 51 also opens the popup and stops time.
        Assert.Equal(Color.red, Find<Prefs>().coin.color);
        Assert.Equal(stopped, Find<Prefs>().hackPopup.activeSelf);
        Assert.Equal(stopped ? 0 : 1, Time.timeScale);
    }

    [Fact]
    public void ChargesRefillEveryCreateTimeUpToTheMax()
    {
        // With firstRewoard false the charges start at 0 of the saved maximum of 2.
        ObscuredPrefs.SetBool("firstRewoard", false);
        ObscuredPrefs.SetFloat("CREATETIME", 2);
        ObscuredPrefs.SetInt("CREATEMAXCOUNT", 2);
        Open();
        Assert.Contains("shurikenCountText: (0 / 2)", Run("show"));
        // One charge comes back after the 2-second create time, and the count stops at 2 however
        // long it waits.
        Assert.Contains("shurikenCountText: (1 / 2)", Run("wait 2.2", "show"));
        Assert.Contains("shurikenCountText: (2 / 2)", Run("wait 6", "show"));
    }

    [Fact]
    public void MakeSpendsAChargeAndAStarFliesOntoTheField()
    {
        Open();
        // The true argument makes a Shuriken0 that starts at createPos and moves off within a
        // second.
        Run("click ShurikenCreate.InstantiateShuriken true");
        var star = Stars("Shuriken0").Single();
        Vector3 start = Find<ShurikenCreate>().createPos.position;
        Run("wait 1");
        Assert.NotEqual(start, star.transform.position);
        Assert.Contains("shurikenCountText: (4 / 5)", Run("show"));
        Assert.Equal(1, ObscuredPrefs.GetInt("Shuriken0", 0));
        // Making a kind also saves its count and unlocks its collection entry.
        Assert.True(ObscuredPrefs.GetBool("BOOLShuriken0", false));
    }

    [Fact]
    public void ChargesSpentAndSecondsCountedAreInTheSavedGameAfterTheGameQuits()
    {
        // A 100-second create time keeps the spent charge from refilling during the 15 seconds.
        ObscuredPrefs.SetFloat("CREATETIME", 100);
        ObscuredPrefs.SetInt("SlimeBossTime", 100);
        Open();
        Run("click ShurikenCreate.InstantiateShuriken true", "wait 15", "click MainButton.GameExitButton");
        Assert.True(Host.Quit);
        // Program.End writes the prefs file, whose lines hold a key, a type and a value separated
        // by tabs.
        Program.End();
        string saved = File.ReadAllText(Environment.GetEnvironmentVariable("OBSCURED_PREFS"));
        Assert.Contains("CREATECOUNT\tint\t4", saved);
        Assert.Contains("QuestBasicTimeCount\tint\t15", saved);
        // The boss cooldown of 100 seconds counts down by the 15 waited and is saved as 85.
        Assert.Contains("SlimeBossTime\tint\t85", saved);
    }

    [Fact]
    public void WithNoChargeMakeFlashesTheCountAndWithAFullFieldItShowsTheMaxPopup()
    {
        ObscuredPrefs.SetBool("firstRewoard", false);
        Open();
        Run("click ShurikenCreate.InstantiateShuriken true");
        Assert.Empty(Stars());
        // With no charge left, no star is made and the count text turns red.
        Assert.Equal(Color.red, Find<ShurikenCreate>().shurikenCountText.color);

        Start();
        // Three charges with five stars already on the field: making shows the max popup and keeps
        // the charge, so the count stays (3 / 5).
        ObscuredPrefs.SetInt("CREATECOUNT", 3);
        ObscuredPrefs.SetInt("Shuriken0", 5);
        Open();
        string shown = Run("click ShurikenCreate.InstantiateShuriken true", "show");
        Assert.Equal(5, Stars().Length);
        Assert.Contains("popupText: YOU'VE REACHED THE MAX SHURIKENS", shown);
        Assert.Contains("shurikenCountText: (3 / 5)", shown);
    }

    [Fact]
    public void AStarDroppedOnOneOfItsKindMakesTheNextKindAndOpensItsPage()
    {
        ObscuredPrefs.SetInt("Shuriken0", 2);
        Open();
        var pair = Stars("Shuriken0");
        // Dropping one Shuriken0 on the other replaces both with one Shuriken1 and moves the
        // counts, quest and tutorial step.
        Run("drag " + At(pair[0]) + " " + At(pair[1]), "wait 0.1");
        Assert.Equal("Shuriken1", Stars().Single().tag);
        Assert.Equal(0, ObscuredPrefs.GetInt("Shuriken0", -1));
        Assert.Equal(1, ObscuredPrefs.GetInt("Shuriken1", 0));
        Assert.True(ObscuredPrefs.GetBool("BOOLShuriken1", false));
        Assert.Equal(1, ObscuredPrefs.GetInt("QuestBasicShurikenCount", 0));
        Assert.Equal(1, ObscuredPrefs.GetInt("TUTORIAL", 0));
        string shown = Run("show");
        Assert.True(Find<MainShurikenMove>().oneDogam.activeSelf);
        // The new kind's page opens, with its entry numbered from 1, so Shuriken1 is "2. WIND
        // SHURIKEN".
        Assert.Contains("dogamNameText 0: 2. WIND SHURIKEN", shown);
        Assert.Contains("tutoText: MERGE TWO ALIKE SHURIKENS INTO A STRONGER ONE", shown);
        Assert.False(Find<TutorialManager>().finger.activeSelf);
    }

    [Fact]
    public void FastGrowSkipsAKindAndStarsOfTwoKindsDoNotMerge()
    {
        ObscuredPrefs.SetInt("Shuriken0", 2);
        ObscuredPrefs.SetInt("Shuriken1", 1);
        ObscuredPrefs.SetInt("fastGrowPRICE", 1);
        ObscuredPrefs.SetInt("ArtifactFastGrow", 100);
        ObscuredPrefs.SetBool("BOOLShuriken2", true);
        Open();
        // A Shuriken1 dropped on a Shuriken0 leaves all three stars.
        Run("drag " + At(Stars("Shuriken1")[0]) + " " + At(Stars("Shuriken0")[0]), "wait 0.1");
        Assert.Equal(3, Stars().Length);
        var pair = Stars("Shuriken0");
        // With fast grow sure at 100%, two Shuriken0 make a Shuriken2 instead of a Shuriken1.
        Run("drag " + At(pair[1]) + " " + At(pair[0]), "wait 0.1");
        Assert.Equal(new[] { "Shuriken1", "Shuriken2" }, Stars().Select(s => s.tag).OrderBy(t => t));
    }

    [Fact]
    public void AnUpgradePaysThePriceAndRaisesTheLevelOrSaysTheCoinsAreTooFew()
    {
        ObscuredPrefs.SetLong("COIN", 150);
        ObscuredPrefs.SetInt("TUTORIAL", 5);
        Open();
        // Level 0 of kind 0 costs 100, so 150 coins leave 50. The next level costs 200, more than
        // 50, so the second click fails and changes nothing.
        string shown = Run("click Prefs.ShurikenLevelUp ShurikenLV0", "show");
        // An upgrade at tutorial step 5 ends the tutorial flag.
        Assert.False(ObscuredPrefs.GetBool("ISTUTO", true));
        Assert.Equal(50, ObscuredPrefs.GetLong("COIN", 0));
        Assert.Equal(1, ObscuredPrefs.GetInt("ShurikenLV0", 0));
        Assert.Equal(1, ObscuredPrefs.GetLong("ShurikenDamage0", 0));
        Assert.Contains("popupText: SUCCESS", shown);
        Assert.Contains("coinText: 50", shown);
        Assert.Contains("levelText 0: LV 2", shown);
        Assert.Contains("ShurikenCoin 0: 200", shown);

        shown = Run("click Prefs.ShurikenLevelUp ShurikenLV0", "show");
        Assert.Contains("popupText: NOT ENOUGH COIN", shown);
        Assert.Equal(1, ObscuredPrefs.GetInt("ShurikenLV0", 0));
        Assert.Equal(50, ObscuredPrefs.GetLong("COIN", 0));
    }

    [Theory]
    [InlineData(3)]
    [InlineData(56)]
    public void TheRollSucceedsWith100MinusTheLevelPercentAndLevel99TurnsTheButtonOff(int seed)
    {
        ObscuredPrefs.SetInt("ShurikenLV1", 98);
        ObscuredPrefs.SetLong("COIN", 1000000);
        Open();
        // Predicts the roll by drawing from System.Random with the same seed, so this expects
        // UnityEngine.Random to draw as it does. At level 98, only draws 98 and 99 succeed: 2 in
        // 100.
        bool success = new System.Random(seed).Next(0, 100) >= 98;
        UnityEngine.Random.InitState(seed);
        string shown = Run("click Prefs.ShurikenLevelUp ShurikenLV1", "show");
        // The price, 100 × (kind 1 + 1) × (level 98 + 1) = 19,800, is paid whether the roll
        // succeeds or fails.
        Assert.Equal(1000000 - 100 * 2 * 99, ObscuredPrefs.GetLong("COIN", 0));
        Assert.Equal(success ? 99 : 98, ObscuredPrefs.GetInt("ShurikenLV1", 0));
        Assert.Contains(success ? "popupText: SUCCESS" : "popupText: FAILED", shown);
        // Reaching level 99 disables the button and shows damage 200 with 8 hits.
        Assert.Equal(!success, Find<Prefs>().ShurikenButton[1].interactable);
        Assert.Equal(success, Find<Prefs>().ShurikenLevelText[1].text.EndsWith("DAMAGE : 200\nHITS : 8"));
    }

    [Fact]
    public void TheCollectionsShowTheUnlockedEntriesAndOpenOnePage()
    {
        ObscuredPrefs.SetBool("BOOLShuriken0", true);
        ObscuredPrefs.SetBool("BOOLShuriken1", true);
        ObscuredPrefs.SetBool("BOOLMonster2", true);
        Open();
        var pf = Find<Prefs>();
        // Star entries show for unlocked kinds 0 and 1, and monster entries only for monster 2.
        Assert.Equal(new[] { true, true, false }, pf.dogamImage.Take(3).Select(i => i.gameObject.activeSelf));
        Assert.Equal(new[] { false, false, true }, pf.dogamMonsterImage.Take(3).Select(i => i.gameObject.activeSelf));
        // Opening monster entry 3 fills its page, titled "5. SLIME SHAMAN", and leaves only the
        // page at index 4 active.
        string shown = Run("click Prefs.MonsterDogamActive 3", "show");
        Assert.Contains("dogamText 1: 2. WIND SHURIKEN", shown);
        Assert.Contains("dogamMonsterText 2: 3. SLIME ARCHER", shown);
        Assert.Contains("dogamNameText 0: 5. SLIME SHAMAN", shown);
        Assert.True(pf.oneDogam.activeSelf);
        Assert.Equal(new[] { 4 }, Enumerable.Range(0, pf.dogams.Length).Where(i => pf.dogams[i].activeSelf));
        // The page's close button hides the single-entry view.
        Run("click MainShurikenMove.DogamDestroy");
        Assert.False(pf.oneDogam.activeSelf);
    }
}
