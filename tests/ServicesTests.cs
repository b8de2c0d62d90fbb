// MainScene's outside services through their stand-ins: cloud save and load, achievements and
// leaderboards, purchases, rewarded ads and interstitials.
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using CompleteProject;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Runs MainScene against the save, social, store and ad objects that GameTest provides. Each test
/// then checks prefs, UI state and the log or recorded reports.
/// </summary>
public class ServicesTests : GameTest
{
    /// <summary>
    /// The nine Purchaser methods in the order they are clicked; the single-product grant test
    /// clicks the list twice.
    /// </summary>
    static readonly string[] buys = { "NoAdsBuy", "RubyPackageBuy", "RubyPackage3000Buy", "Ruby100Buy", "Ruby500Buy", "Ruby1000Buy", "Ruby2000Buy", "Ruby4000Buy", "Ruby8000Buy" };

    void Open() => Run("load MainScene", "wait 0.1");

    /// <summary>What the log gets while the commands run.</summary>
    string Logged(params string[] lines)
    {
        // Remembers the log's length so that Substring returns only the text written during Run.
        int at = log.ToString().Length;
        Run(lines);
        return log.ToString().Substring(at);
    }

    [Fact]
    public void ACloudLoadBringsTheSavedValuesBackAndStartsTheTwoHourCooldown()
    {
        ObscuredPrefs.SetInt("RUBY", 500);
        ObscuredPrefs.SetLong("COIN", 1000);
        ObscuredPrefs.SetInt("QuestBasicTimeCount", 500);
        ObscuredPrefs.SetInt("RankTimeCount", 3600);
        Open();
        Assert.Contains("cloudNoticeText: CLOUD SAVE SUCCESS!", Run("click GoogleManager.Save", "show"));
        // The saved game's played time, which a conflict compares, is the game's play time.
        Assert.Equal(System.TimeSpan.FromHours(1), SavedGameClient.Files.Values.Single().TotalTimePlayed);
        string saved = System.Text.Encoding.Default.GetString(SavedGameClient.Files.Values.Single().Data);
        // The saved data is text: a version prefix, then TYPE#KEY#VALUE entries joined by "@".
        Assert.StartsWith("GDv1:LONG#COIN#1000@", saved);
        Assert.Contains("@INT#RUBY#500@", saved);

        // Spends 200 rubies and makes a shuriken, so the load must undo both.
        Run("click ArtifactManager.ArtifactBuy", "click ShurikenCreate.InstantiateShuriken true", "wait 5");
        Assert.Equal(300, ObscuredPrefs.GetInt("RUBY", 0));
        Run("click GoogleManager.Load");
        // The load puts basic at 500 and CreateCount at 5, and moves to TitleScene.
        Assert.Equal(500, (int)TimeManager.Instance.basic);
        Assert.Equal(5, (int)ShurikenDataManager.Instance.CreateCount);
        Assert.Equal("TitleScene", Host.SceneName);
        Assert.Equal(500, ObscuredPrefs.GetInt("RUBY", 0));
        // The loaded rubies are back at 500, and CloudTimeBool starts the load cooldown.
        Assert.True(ObscuredPrefs.GetBool("CloudTimeBool", false));

        Run("load MainScene", "wait 3.5");
        var gm = Find<GoogleManager>();
        Assert.False(gm.cloudLoadBtn.interactable);
        Assert.Contains("rubyText: 500", Run("show"));
        // Two hours is 7200 s; 3 whole seconds later 7197 remain, shown as 119:57.
        Assert.Equal("쿨타임 119:57", gm.cloudTimeText.text);
        Assert.Equal(7197, ObscuredPrefs.GetInt("CloudTime", 0));
        Assert.Equal(7197, (int)TimeManager.Instance.CloudTime);
    }

    [Fact]
    public void TheCloudCooldownEndsAndTurnsTheLoadButtonBackOn()
    {
        ObscuredPrefs.SetBool("CloudTimeBool", true);
        ObscuredPrefs.SetInt("CloudTime", 2);
        Open();
        var gm = Find<GoogleManager>();
        Assert.False(gm.cloudLoadBtn.interactable);
        // With 2 s left, 4 s is enough to end the cooldown.
        Run("wait 4");
        Assert.True(gm.cloudLoadBtn.interactable);
        Assert.Equal("", gm.cloudTimeText.text);
        Assert.False(ObscuredPrefs.GetBool("CloudTimeBool", true));
        // At the end the flag is cleared and CloudTime goes back to the full 7200 for the next
        // load.
        Assert.Equal(7200, ObscuredPrefs.GetInt("CloudTime", 0));
    }

    /// <summary>
    /// Names a file that the saved game client does not hold.
    /// </summary>
    class EmptySlot : ISavedGameMetadata { public string Filename => "empty"; }

    [Fact]
    public void ALoadWithNoSavedGameChangesNothing()
    {
        Open();
        Run("click GoogleManager.Load");
        // With nothing saved, a load stays in MainScene and starts no cooldown.
        Assert.Equal("MainScene", Host.SceneName);
        Assert.False(ObscuredPrefs.GetBool("CloudTimeBool", false));
        var gm = Find<GoogleManager>();
        Assert.True(gm.cloudLoadBtn.interactable);

        // A picked slot that holds no saved game fails the load, and the notice can be closed.
        gm.SavedGameSelected(SelectUIStatus.SavedGameSelected, new EmptySlot());
        Assert.Equal("MainScene", Host.SceneName);
        Assert.False(ObscuredPrefs.GetBool("CloudTimeBool", false));
        Assert.True(gm.cloudNotice.interactable);
        Assert.Equal("CLOUD SAVE FAILED…", gm.cloudNoticeText.text);
    }

    [Fact]
    public void DiscoveryQuestAndButtonReportsReachSocialAfterSignIn()
    {
        // A pair of level-3 stars for the drag below, and the basic shuriken quest already at 50.
        ObscuredPrefs.SetInt("Shuriken3", 2);
        ObscuredPrefs.SetInt("QuestBasicShurikenCount", 50);
        Open();
        var pair = Stars("Shuriken3");
        Run("drag " + At(pair[0]) + " " + At(pair[1]), "wait 0.1", "click QuestManager.ShurikenBasicButton");
        // The merge reports ACHIEVEMENT_ID_1, and the quest adds ACHIEVEMENT_ID_5, both at 100.
        Assert.Equal(new[] { "ACHIEVEMENT_ID_1", "ACHIEVEMENT_ID_5" }, Social.Progress.Keys.OrderBy(k => k));
        Assert.All(Social.Progress.Values, v => Assert.Equal(100.0, v));

        Social.Progress.Clear();
        string logged = Logged("click GoogleManager.AchievementButton");
        Assert.StartsWith("Social: signed in", logged);
        // Removing "\r" makes the check work with either line ending.
        Assert.EndsWith("Play Games: achievements UI shown\n", logged.Replace("\r", ""));
        // The button signs in and resends the discovery achievement, but not the quest one.
        Assert.Equal(new[] { "ACHIEVEMENT_ID_1" }, Social.Progress.Keys);
    }

    [Theory]
    [InlineData(3, new int[0])]
    [InlineData(9, new[] { 1, 2 })]
    [InlineData(19, new[] { 1, 2, 3, 4 })]
    public void TheAchievementButtonReportsEveryTierReached(int strongest, int[] ids)
    {
        // Marks the given level as reached, e.g. 9 reaches tiers 1 and 2.
        ObscuredPrefs.SetBool("BOOLShuriken" + strongest, true);
        Open();
        Run("click GoogleManager.AchievementButton");
        // Sorting by length before text keeps IDs in number order if they have two digits.
        Assert.Equal(ids.Select(i => "ACHIEVEMENT_ID_" + i), Social.Progress.Keys.OrderBy(k => k.Length).ThenBy(k => k));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void RankingSignsInAndReportsTheFiveBoardsTheFirstFourAtZeroAfterAHack(int hack)
    {
        ObscuredPrefs.SetInt("HACK", hack);
        ObscuredPrefs.SetInt("RankShurikenCount", 8);
        ObscuredPrefs.SetInt("RankMonsterCount", 9);
        ObscuredPrefs.SetInt("RankThrowCount", 11);
        ObscuredPrefs.SetInt("RankTimeCount", 600);
        ObscuredPrefs.SetBool("BOOLShuriken0", true);
        ObscuredPrefs.SetInt("ShurikenLV0", 4);
        ObscuredPrefs.SetBool("BOOLShuriken24", true);
        Open();
        string logged = Logged("click GoogleManager.RankingButton");
        Assert.StartsWith("Social: signed in", logged);
        Assert.Contains("Play Games: leaderboard UI shown", logged);
        // With HACK set, boards 1–4 get 0 instead of their counters; board 5 gets 5 in both cases.
        long[] counters = hack > 0 ? new long[4] : new long[] { 8, 9, 11, 600 };
        Assert.Equal(counters.Append(5), Enumerable.Range(1, 5).Select(i => Social.Scores["LEADERBOARD_ID_" + i]));
    }

    [Fact]
    public void TheProductsAreRegisteredAndWithTheStoreUnpaidNoBuyButtonGrantsAnything()
    {
        ObscuredPrefs.SetInt("RUBY", 10);
        Open();
        Assert.Equal(new[] { "noads", "ruby100", "ruby1000", "ruby2000", "ruby4000", "ruby500", "ruby8000", "rubypackage", "rubypackage3000" },
            StandInStore.ProductIds.OrderBy(id => id, System.StringComparer.Ordinal));
        Run(buys.Select(b => "click Purchaser." + b).ToArray());
        // With no product paid, nine clicks grant nothing, leave the banner up and keep the result
        // panel closed.
        Assert.Equal(10, ObscuredPrefs.GetInt("RUBY", 0));
        Assert.False(ObscuredPrefs.GetBool("NoAdsBuy", false) || ObscuredPrefs.GetBool("RubyPackage", false) || ObscuredPrefs.GetBool("RubyPackage3000", false));
        Assert.True(Find<AdMob>().bannerShown);
        Assert.False(Find<MainButton>().rubyResultUi.activeSelf);
    }

    [Theory]
    [InlineData("ruby100", 110)]
    [InlineData("ruby500", 600)]
    [InlineData("ruby1000", 1300)]
    [InlineData("ruby2000", 2800)]
    [InlineData("ruby4000", 6000)]
    [InlineData("ruby8000", 12800)]
    [InlineData("rubypackage", 18000)]
    [InlineData("rubypackage3000", 6000)]
    [InlineData("noads", 0)]
    public void APaidProductGetsExactlyItsGrantOnce(string product, int rubies)
    {
        ObscuredPrefs.SetInt("RUBY", 10);
        Open();
        StandInStore.SetPaid(product);
        // Every button is clicked twice, so a product paid once must not be granted again or
        // through another button.
        Run(buys.Concat(buys).Select(b => "click Purchaser." + b).Append("show").ToArray());
        var p = Find<Purchaser>();
        // Start balance plus the grant, e.g. ruby100: 10 + 110 = 120.
        Assert.Equal(10 + rubies, ObscuredPrefs.GetInt("RUBY", 0));
        Assert.Equal(product == "noads", ObscuredPrefs.GetBool("NoAdsBuy", false));
        Assert.Equal(product != "noads", Find<AdMob>().bannerShown);
        // noads and the two packages are one-time buys, so their buttons turn off once paid.
        Assert.Equal(new[] { product != "noads", product != "rubypackage", product != "rubypackage3000" },
            new[] { p.noAdsBtn, p.rubyPackageBtn, p.rubyPackage3000Btn }.Select(b => b.interactable));
        Assert.Equal(product == "rubypackage", ObscuredPrefs.GetBool("RubyPackage", false));
        Assert.Equal(product == "rubypackage3000", ObscuredPrefs.GetBool("RubyPackage3000", false));
    }

    [Fact]
    public void OwnedOneTimeProductsTurnTheirButtonsOffAtStart()
    {
        ObscuredPrefs.SetBool("NoAdsBuy", true);
        ObscuredPrefs.SetBool("RubyPackage3000", true);
        Open();
        var p = Find<Purchaser>();
        // Owned noads and rubypackage3000 turn their buttons off at Open, and rubypackage stays
        // on.
        Assert.Equal(new[] { false, true, false }, new[] { p.noAdsBtn, p.rubyPackageBtn, p.rubyPackage3000Btn }.Select(b => b.interactable));
    }

    [Fact]
    public void AReceiptTheStoreDidNotIssueGrantsNothing()
    {
        ObscuredPrefs.SetInt("RUBY", 10);
        Open();
        StandInStore.DeliverForged("noads");
        Assert.Equal(10, ObscuredPrefs.GetInt("RUBY", 0));
        Assert.False(ObscuredPrefs.GetBool("NoAdsBuy", false));
        Assert.True(Find<AdMob>().bannerShown);
        // A forged receipt is logged as invalid and changes no pref.
        Assert.Contains("Invalid receipt, not unlocking content", log.ToString());
    }

    [Fact]
    public void AnAdOnSlot0DoublesGoldFor5MinutesAndOnSlot1Pays5Rubies()
    {
        ObscuredPrefs.SetInt("RUBY", 10);
        Open();
        var ads = Find<UnityAdsHelper>();
        // The wait covers the ad's close, after which slot 0's double-gold reward starts.
        Run("click UnityAdsHelper.AdsBtn 0", "click UnityAdsHelper.ShowRewardedAd", "wait 2.1");
        Assert.True(ObscuredPrefs.GetBool("ADS0", false));
        Assert.Equal(1f, ads.coinDoubleCanvas.alpha);
        Assert.False(ads.BtnArr[0].interactable);
        Assert.True(ads.BtnArr2[0].activeSelf);
        // 300 s minus 2 whole seconds leaves 298 = 04:58.
        Assert.Equal("04:58", ads.timeText.text);
        // The camera's audio is unmuted after the ad.
        Assert.False(Camera.main.GetComponent<AudioSource>().mute);

        Run("click UnityAdsHelper.AdsBtn 1", "click UnityAdsHelper.ShowRewardedAd");
        // Slot 1 pays 5 rubies: 10 → 15.
        Assert.Equal(15, ObscuredPrefs.GetInt("RUBY", 0));
        Assert.Contains("rubyText: 15", Run("show"));
        Assert.True(ObscuredPrefs.GetBool("ADS1", false));
        Assert.False(ads.BtnArr[1].interactable);
    }

    [Fact]
    public void TheAdCooldownsCountDownThenUnlockTheButtons()
    {
        ObscuredPrefs.SetBool("ADS0", true);
        ObscuredPrefs.SetInt("ADSTIMECOUNT0", 2);
        ObscuredPrefs.SetBool("ADS1", true);
        ObscuredPrefs.SetInt("ADSTIMECOUNT1", 3);
        Open();
        var ads = Find<UnityAdsHelper>();
        // The label shows slot 0's remaining 2 s.
        Assert.Equal("00:02", ads.timeText.text);
        Assert.False(ads.BtnArr[0].interactable || ads.BtnArr[1].interactable);
        Run("wait 3.5");
        Assert.True(ads.BtnArr[0].interactable);
        Assert.False(ads.BtnArr[1].interactable);
        // When slot 0 ends, the double-gold canvas dims back to 0.5, the flag clears and its count
        // resets to 300.
        Assert.Equal(0.5f, ads.coinDoubleCanvas.alpha);
        Assert.False(ObscuredPrefs.GetBool("ADS0", true));
        Assert.Equal(300, ObscuredPrefs.GetInt("ADSTIMECOUNT0", 0));
        Run("wait 1.1");
        // Slot 1, which started at 3 s, has ended 1.1 s later.
        Assert.True(ads.BtnArr[1].interactable && !ads.BtnArr2[1].activeSelf);
    }

    [Theory]
    [InlineData(false, 10)]
    [InlineData(true, 15)]
    public void WithAdsBoughtOffTheRewardComesAtOnce(bool noAds, int rubies)
    {
        ObscuredPrefs.SetInt("RUBY", 10);
        ObscuredPrefs.SetBool("NoAdsBuy", noAds);
        Open();
        var ads = Find<UnityAdsHelper>();
        ads.AdsBtn(1);
        ads.ShowRewardedAd();
        // With NoAdsBuy no ad runs and the 5 rubies are paid during the call; without it they come
        // only after a frame.
        Assert.Equal(rubies, ObscuredPrefs.GetInt("RUBY", 0));
        Run("wait 0.1");
        Assert.Equal(15, ObscuredPrefs.GetInt("RUBY", 0));
        Assert.False(Camera.main.GetComponent<AudioSource>().mute);
    }

    [Theory]
    [InlineData(false, 2)]
    [InlineData(true, 0)]
    public void Every30thCountedMenuTapShowsAnInterstitialUnlessAdsAreBoughtOff(bool noAds, int shown)
    {
        ObscuredPrefs.SetBool("NoAdsBuy", noAds);
        Open();
        // Twenty-nine taps stay under the first interstitial.
        Run(Enumerable.Repeat("click MainButton.ItemUiOn", 29).ToArray());
        Assert.Equal(0, Find<AdMob>().interstitialsShown);
        Run(Enumerable.Repeat("click MainButton.ItemUiOn", 31).ToArray());
        // Sixty taps in total reach 30 twice, giving 2 interstitials unless NoAdsBuy is set.
        Assert.Equal(shown, Find<AdMob>().interstitialsShown);
        // Either way the tap count is back at 0 after 60 taps.
        Assert.Equal(0, ObscuredPrefs.GetInt("touchCount", -1));
    }
}
