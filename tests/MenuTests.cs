// The main screen's menus: items, panels, quests, artifacts, gifts, sound, language, timers.
using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test sets the saved values it needs through ObscuredPrefs, then loads the scene and drives
/// it with Run commands such as click, wait, key, drag and show. It then checks the prefs, the
/// components' state, and the "name: text" lines that a show returns.
/// </summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Loads MainScene and lets 0.1 s of game time pass before any click.
    /// </summary>
    void Open() => Run("load MainScene", "wait 0.1");

    /// <summary>
    /// buy is the ItemManager method to click and slot indexes itemBtn and the item labels. item
    /// prefixes the "PRICE" pref that holds the level, money is the currency pref, price is the
    /// level-1 cost, next is the level-2 price as displayed, and cap is the top level.
    /// </summary>
    [Theory]
    [InlineData("ShurikenMaxCount", 0, "shurikenMaxCount", "COIN", 50, "100", 25)]
    [InlineData("ShurikenCreateTime", 1, "createTime", "COIN", 50, "100", 30)]
    [InlineData("CreateMaxCount", 2, "createMaxCount", "COIN", 50, "100", 30)]
    [InlineData("MargnetBuy", 3, "margnet", "RUBY", 50, "60", 26)]
    [InlineData("AutoCreateBuy", 4, "autoCreate", "RUBY", 50, "60", 26)]
    [InlineData("RubyBoxBuy", 5, "rubyBox", "RUBY", 50, "60", 26)]
    [InlineData("FastGrowBuy", 6, "fastGrow", "RUBY", 50, "60", 26)]
    [InlineData("CriticalPersent", 7, "criticalPersent", "RUBY", 10, "20", 45)]
    [InlineData("CriticalDamage", 8, "criticalDamage", "RUBY", 10, "20", 45)]
    [InlineData("CoinPersent", 9, "coinPersent", "RUBY", 10, "20", 60)]
    [InlineData("DamagePersent", 10, "damagePersent", "RUBY", 10, "20", 60)]
    [InlineData("GoldDamagePersent", 11, "golddamagePersent", "COIN", 50, "100", 40)]
    [InlineData("GoldCoinPersent", 12, "goldcoinPersent", "COIN", 50, "100", 40)]
    [InlineData("GoldCriticalPersent", 13, "goldcriticalPersent", "COIN", 50, "100", 40)]
    [InlineData("GoldCriticalDamage", 14, "goldcriticalDamage", "COIN", 50, "100", 40)]
    [InlineData("ShurikenMaxCountRuby", 15, "shurikenMaxCountRuby", "RUBY", 1000, "2,000", 5)]
    public void EachItemIsBoughtUntilTheMoneyOrItsCapEnds(string buy, int slot, string item, string money, int price, string next, int cap)
    {
        // Coins are kept as a long and rubies as an int, so both the payment and the read-back at
        // the balance check must use the matching type.
        bool coin = money == "COIN";
        Action<long> pay = m => { if (coin) ObscuredPrefs.SetLong(money, m); else ObscuredPrefs.SetInt(money, (int)m); };
        // Exactly the first price is given, so the buy leaves a zero balance and the second press
        // further down must fail.
        pay(price);
        Open();
        string shown = Run("click ItemManager." + buy, "show");
        // The level lives in item + "PRICE", where the default 0 means not yet bought.
        Assert.Equal(1, ObscuredPrefs.GetInt(item + "PRICE", 0));
        Assert.Equal(0, coin ? ObscuredPrefs.GetLong(money, -1) : ObscuredPrefs.GetInt(money, -1));
        Assert.Contains("itemLevelText " + slot + ": LV 1", shown);
        Assert.Contains("itemPriceText " + slot + ": " + next, shown);
        // Only slot 0 and slot 15 raise the make limit, so the label reads 0 / 6 for those two and
        // 0 / 5 for every other row.
        Assert.Contains("shurikenCountText: 0 / " + (slot == 0 || slot == 15 ? 6 : 5), shown);
        // With the balance at zero, a second press is refused with a popup naming the currency
        // that ran out.
        Assert.Contains(coin ? "popupText: NOT ENOUGH COIN" : "popupText: NOT ENOUGH RUBY", Run("click ItemManager." + buy, "show"));

        // Starting one level below the cap means a single buy reaches it, e.g. cap 25: 24 → 25.
        ObscuredPrefs.SetInt(item + "PRICE", cap - 1);
        // The balance is far above any level's price, so only the cap can stop the buy;
        // 1,000,000,000 still fits an int for rubies.
        pay(coin ? 100000000000 : 1000000000);
        shown = Run("click ItemManager." + buy, "show");
        Assert.Equal(cap, ObscuredPrefs.GetInt(item + "PRICE", 0));
        // At the cap the row's button stops being interactable and its price label switches to
        // LEVEL MAX.
        Assert.False(Find<ItemManager>().itemBtn[slot].interactable);
        Assert.Contains("itemPriceText " + slot + ": LEVEL MAX", shown);
    }

    [Fact]
    public void ARaisedChargeCapShowsAtOnceOnTheMakeLabel()
    {
        ObscuredPrefs.SetLong("COIN", 50);
        Open();
        // With exactly 50 coins, one CreateMaxCount buy must change this label in the same click,
        // without a restart.
        Assert.Contains("shurikenCountText: (5 / 6)", Run("click ItemManager.CreateMaxCount", "show"));
    }

    [Theory]
    [InlineData("AutoCreateOnOff", "AUTOCREATEONOFF", "autoCreate [autoCreateOnOffSp 1]")]
    [InlineData("MargnetOnOff", "MARGNETONOFF", "margnet [margnetOnOffSp 1]")]
    [InlineData("FastGrowOnOff", "FASTGROWONOFF", "fastGrow [fastGrowOnOffSp 1]")]
    [InlineData("DamageTextOnOff", "DAMAGETEXTONOFF", "damageBtnText: <")]
    public void EachToggleSavesAndSwapsAndTheNextStartKeepsIt(string toggle, string key, string shownAfter)
    {
        Open();
        // Reads the current state with the same defaults the rows imply: true for every key except
        // DAMAGETEXTONOFF.
        bool before = ObscuredPrefs.GetBool(key, key != "DAMAGETEXTONOFF");
        Assert.Contains(shownAfter, Run("click ItemManager." + toggle, "show"));
        // One click must flip the saved bool.
        Assert.Equal(!before, ObscuredPrefs.GetBool(key, before));
        // After Start and a fresh Open the swapped look must still show, so it is rebuilt from the
        // saved pref.
        Start();
        Open();
        Assert.Contains(shownAfter, Run("show"));
        Run("click ItemManager." + toggle);
        // A second click writes the original value back, so each toggle has two states.
        Assert.Equal(before, ObscuredPrefs.GetBool(key, !before));
    }

    [Fact]
    public void AutoCreateMakesAStarOnItsIntervalOnlyWhileOn()
    {
        // Level 1 of autoCreate is enough to turn the feature on.
        ObscuredPrefs.SetInt("autoCreatePRICE", 1);
        Open();
        Run("wait 30");
        // Thirty seconds with the toggle at its default produce exactly one level-0 star.
        Assert.Single(Stars("Shuriken0"));
        Run("click ItemManager.AutoCreateOnOff", "wait 30");
        // After switching it off, another 30 s add nothing, so the count stays at one.
        Assert.Single(Stars("Shuriken0"));
    }

    [Fact]
    public void TheMagnetPullsAPairOfOneKindTogetherAndMergesItOnlyWhileOn()
    {
        ObscuredPrefs.SetInt("margnetPRICE", 1);
        // These prefs are per-level star counts that Open lays out: two level-0 stars and one
        // level-2 star.
        ObscuredPrefs.SetInt("Shuriken0", 2);
        ObscuredPrefs.SetInt("Shuriken2", 1);
        Open();
        Run("wait 30.2");
        // The magnet object is active once 30.2 s have passed.
        Assert.True(Find<Prefs>().margnet.activeSelf);
        Run("wait 0.5");
        // Half a second later the two level-0 stars have become one Shuriken1, and the lone
        // Shuriken2 is untouched.
        Assert.Equal(new[] { "Shuriken1", "Shuriken2" }, Stars().Select(s => s.tag).OrderBy(t => t));
        // A magnet merge counts toward the basic shuriken quest just as a hand merge does.
        Assert.Equal(1, ObscuredPrefs.GetInt("QuestBasicShurikenCount", 0));

        ObscuredPrefs.SetInt("Shuriken1", 2);
        ObscuredPrefs.SetBool("MARGNETONOFF", false);
        Start();
        Open();
        Run("wait 31");
        // With MARGNETONOFF saved as false, the Shuriken1 pair is still two stars after 31 s.
        Assert.Equal(2, Stars("Shuriken1").Length);
    }

    [Fact]
    public void TheRubyChestFillsOverTimeAndATapPaysItsRuby()
    {
        ObscuredPrefs.SetInt("rubyBoxPRICE", 1);
        // 290 of the chest's 300 seconds are already filled, so the chest fills after 10 s.
        ObscuredPrefs.SetInt("CurrentMimicTime", 290);
        Open();
        var im = Find<ItemManager>();
        Run("wait 5");
        // After 5 s the bar is 295 / 300 ≈ 0.983; it is compared to 3 decimals.
        Assert.Equal(295f / 300, im.mimicBar.fillAmount, 3);
        Assert.False(im.hugwang.activeSelf);
        Run("wait 5");
        // At 300 s the chest is full and hugwang turns on.
        Assert.True(im.hugwang.activeSelf);
        Run("click ItemManager.MimicClick", "wait 0.6");
        Assert.Equal(1, ObscuredPrefs.GetInt("RUBY", 0));
        // A tap pays 1 ruby, and after 0.6 s the fill time is back at 0 and hugwang is hidden.
        Assert.Equal(0, ObscuredPrefs.GetInt("CurrentMimicTime", -1));
        Assert.False(im.hugwang.activeSelf);
    }

    [Fact]
    public void TheDamageSummaryAddsTheBonusesUp()
    {
        ObscuredPrefs.SetInt("damagePersentPRICE", 2);
        ObscuredPrefs.SetInt("golddamagePersentPRICE", 3);
        ObscuredPrefs.SetInt("criticalPersentPRICE", 4);
        ObscuredPrefs.SetInt("goldcriticalPersentPRICE", 1);
        ObscuredPrefs.SetInt("criticalDamagePRICE", 1);
        ObscuredPrefs.SetBool("AttackDouble", true);
        // Artifact slot 0 holds type 0 at level 1, so that artifact adds to the summary together
        // with the item levels and AttackDouble.
        ObscuredPrefs.SetInt("Artifact0", 0);
        ObscuredPrefs.SetInt("ArtifactD0", 1);
        Open();
        Assert.Contains("damageText: TOTAL DAMAGE : 333% / CRITICAL DAMAGE CHANCE : 4.5% / CRITICAL DAMAGE : 108%", Run("show"));
    }

    [Fact]
    public void EachPanelOpensAndClosesAndTheBackKeyClosesItOrOpensTheExitPopup()
    {
        Open();
        var mb = Find<MainButton>();
        Run("click MainButton.ItemUiOn");
        // Opening a panel also sets isPanel, which the back key reads below.
        Assert.True(mb.itemUi.activeSelf && mb.isPanel);
        Run("click MainButton.QuestPopupOn");
        // Opening the quest panel while the item panel is open closes the item panel.
        Assert.True(mb.questUi.activeSelf && !mb.itemUi.activeSelf);
        Run("click MainButton.QuestPopupOn");
        // Pressing the same panel's button again closes it and clears isPanel.
        Assert.False(mb.questUi.activeSelf || mb.isPanel);
        Run("click MainButton.SelectStagePopupOn", "key escape");
        // With a panel open, escape closes it together with blackUi instead of offering to exit.
        Assert.False(mb.selectStageUi.activeSelf || mb.blackUi.activeSelf);
        Run("key escape");
        // With no panel open, escape brings up exitUi2, and its exit button sets Host.Quit.
        Assert.True(mb.exitUi2.activeSelf);
        Run("click MainButton.GameExitButton");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void StagesAndBossesUnlockFromTheirSavedFlags()
    {
        ObscuredPrefs.SetBool("Stage10", true);
        ObscuredPrefs.SetBool("Stage470", true);
        ObscuredPrefs.SetBool("DinoBossClear", true);
        Open();
        var mb = Find<MainButton>();
        // Only buttons 0 and 46 of the 47 open. This fits a flag named "Stage" plus 10 × (index +
        // 1): 10 × 1 = 10 and 10 × 47 = 470.
        Assert.Equal(new[] { 0, 46 }, Enumerable.Range(0, 47).Where(i => mb.stageBtn[i].interactable));
        // The lock covers follow the same two flags as the buttons.
        Assert.Equal(new[] { 0, 46 }, Enumerable.Range(0, 47).Where(i => !mb.stageLock[i].activeSelf));
        // With only DinoBossClear set, boss index 2 is the one button that is both enabled and
        // free of its bossRock cover.
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 6).Where(i => mb.bossButton[i].enabled && !mb.bossRock[i].activeSelf));
    }

    [Fact]
    public void ThePartnerGameAndReviewRewardsPayOnceAndTheLinksPrintTheirAddress()
    {
        Open();
        // Dove is pressed twice, but the two partner buttons together pay 40 rubies, which the
        // test name reads as each paying once.
        Run("click MainButton.MoreGameDoveBtn", "click MainButton.MoreGameDoveBtn", "click MainButton.MoreGameBlockGameBtn");
        Assert.Equal(40, ObscuredPrefs.GetInt("RUBY", 0));
        Assert.Contains("moreGameDoveText: REWARDED!", Run("show"));
        Run("click MainButton.ReviewReward", "click MainButton.FacebookBtn");
        // The review reward sets REVIEW, and each link button writes an OpenURL line to the log.
        Assert.True(ObscuredPrefs.GetBool("REVIEW", false));
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.game", log.ToString());
        Assert.Contains("OpenURL: https://www.facebook.com/", log.ToString());
    }

    [Theory]
    [InlineData("BattleSceneMove 3", "BattleScene")]
    [InlineData("BossSceneMove 0", "BossScene")]
    [InlineData("BossSceneMove2 0", "BossScene2")]
    [InlineData("BossSceneMove3 0", "BossScene3")]
    [InlineData("BossSceneMove4 0", "BossScene4")]
    [InlineData("BossSceneMove5 0", "BossScene5")]
    [InlineData("BossSceneMove6 0", "BossScene6")]
    [InlineData("BossSceneMove7 0", "BossScene7")]
    [InlineData("MiniGameSceneMove", "MiniGameScene")]
    [InlineData("DamageSceneMove", "DamageScene")]
    public void EachSceneButtonStartsATransitionThatLoadsItsScene(string button, string scene)
    {
        // The target scene is registered so the transition has something to load.
        Host.RegisterScene(scene, () => { });
        // Each boss after the first opens once the one before it is cleared.
        foreach (var boss in new[] { "ShieldSlime", "Slime", "Dino", "HideDino", "ChangeMon", "Alien" }) ObscuredPrefs.SetBool(boss + "BossClear", true);
        Open();
        Run("click MainButton." + button);
        // While the transition runs, the canvas's GraphicRaycaster is off, so further taps do
        // nothing.
        Assert.False(Find<MainButton>().canvas.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled);
        Run("wait 1.1");
        // After 1.1 s the named scene is the current one.
        Assert.Equal(scene, Host.SceneName);
        // Only the battle button saves its argument (3) in "Stage"; boss and other moves leave it
        // at 0.
        Assert.Equal(button.StartsWith("Battle") ? 3 : 0, ObscuredPrefs.GetInt("Stage", 0));
    }

    [Theory]
    [InlineData("ShurikenBasicButton", "QuestBasicShurikenCount", 50, 1, "ACHIEVEMENT_ID_5")]
    [InlineData("MonsterIntermediateButton", "QuestIntermediateMonsterCount", 1200, 3, "ACHIEVEMENT_ID_9")]
    [InlineData("ThrowAdvancedButton", "QuestAdvancedThrowCount", 6400, 10, "ACHIEVEMENT_ID_13")]
    public void AReachedQuestPaysItsRubiesOnceAndReportsItsAchievement(string button, string counter, int goal, int rubies, string achievement)
    {
        // Each counter starts 5 past its goal, so the leftover after payment is easy to check.
        ObscuredPrefs.SetInt(counter, goal + 5);
        Open();
        // The quest notice is already on when a counter has reached its goal.
        Assert.True(Find<QuestManager>().notice.activeSelf);
        // Two clicks pay only once; the wait covers the reward's delay.
        Run("click QuestManager." + button, "click QuestManager." + button, "wait 0.6");
        Assert.Equal(rubies, ObscuredPrefs.GetInt("RUBY", 0));
        // The goal is taken off the counter rather than resetting it, e.g. 1200 + 5 → 5.
        Assert.Equal(5, ObscuredPrefs.GetInt(counter, 0));
        // The achievement is reported at 100.0 percent progress.
        Assert.Equal(100.0, Social.Progress[achievement]);
        Assert.False(Find<QuestManager>().notice.activeSelf);
    }

    [Fact]
    public void PlayTimeFillsTheTimeQuestAndTheReviewPromptShowsAtItsPlayTime()
    {
        Open();
        // Two seconds before the 600 s basic time goal.
        TimeManager.Instance.basic = 598;
        TimeManager.Instance.ReviewTimeCount = 470;
        Run("wait 3");
        // After 3 s basic has passed 600, and the label shows 601/600 once QuestTimeCountUp has
        // run.
        Assert.Contains("timeBasicText: 601/600", Run("click QuestManager.QuestTimeCountUp", "show"));
        Run("click QuestManager.TimeBasicButton", "wait 0.6");
        Assert.Equal(1, ObscuredPrefs.GetInt("RUBY", 0));
        // Claiming the quest pays 1 ruby and counts one completion in QuestBasicTimeCount.
        Assert.Equal(1, ObscuredPrefs.GetInt("QuestBasicTimeCount", 0));
        Run("wait 6.5");
        // About 10.1 s after ReviewTimeCount was set to 470, the review prompt is showing.
        Assert.True(Find<MainButton>().reviewUi.activeSelf);
    }

    [Fact]
    public void TwoHundredRubiesBuyAnArtifactOrRaiseItsLevelUpToTheCap()
    {
        // 399 rubies pay for one 200-ruby buy and leave 199, too little for a second.
        ObscuredPrefs.SetInt("RUBY", 399);
        // A fixed seed makes the random artifact type repeatable from run to run.
        UnityEngine.Random.InitState(1);
        Open();
        string shown = Run("click ArtifactManager.ArtifactBuy", "show");
        int type = ObscuredPrefs.GetInt("Artifact0", 1000);
        Assert.InRange(type, 0, 9);
        Assert.Equal(199, ObscuredPrefs.GetInt("RUBY", 0));
        Assert.True(Find<ArtifactManager>().artifactUi[0].activeSelf);
        Assert.Contains("artifactLevelText 0: LV. 1", shown);
        Assert.Contains("artifactImage 0 [artifactSprite " + type + "]", shown);
        // A first level-1 artifact puts 5 into ArtifactPublicDamage.
        Assert.Equal(5, ObscuredPrefs.GetInt("ArtifactPublicDamage", 0));
        Assert.Contains("popupText: NOT ENOUGH RUBY", Run("click ArtifactManager.ArtifactBuy", "show"));

        for (int i = 0; i < 10; i++)
        {
            // All ten types fill slots 0–9 at level 24 except slot 4 at 23, so the only buy left
            // must raise slot 4.
            ObscuredPrefs.SetInt("Artifact" + i, i);
            ObscuredPrefs.SetInt("ArtifactD" + i, i == 4 ? 23 : 24);
        }
        ObscuredPrefs.SetInt("RUBY", 200);
        Start();
        Open();
        Run("click ArtifactManager.ArtifactBuy");
        Assert.Equal(24, ObscuredPrefs.GetInt("ArtifactD4", 0));
        // ArtifactMonsterHp reads 50 once slot 4 reaches 24.
        Assert.Equal(50, ObscuredPrefs.GetInt("ArtifactMonsterHp", 0));
        // With every artifact at 24 the buy button turns off.
        Assert.False(Find<ArtifactManager>().artifactBtn.interactable);
    }

    [Theory]
    [InlineData(0, 10)]
    [InlineData(3, 50)]
    [InlineData(6, 200)]
    public void EachGiftPaysItsRubiesOnce(int gift, int rubies)
    {
        Open();
        // The wait covers the reward's delay before the rubies are counted.
        Run("click GiftManager.GiftGet " + gift, "wait 0.6");
        Assert.Equal(rubies, ObscuredPrefs.GetInt("RUBY", 0));
        Start();
        Open();
        // After a restart the claimed gift keeps its button off and shows its giftBtnOff cover.
        Assert.False(Find<GiftManager>().giftBtn[gift].interactable);
        Assert.True(Find<GiftManager>().giftBtnOff[gift].activeSelf);
    }

    [Fact]
    public void APressOnALockedButtonIsRefusedUntilTheGameOpensIt()
    {
        // Gift 1 is already claimed, and boss 0 has 2 s of cooldown left.
        ObscuredPrefs.SetBool("Gift1", true);
        ObscuredPrefs.SetInt("ShieldSlimeBossTime", 2);
        Open();
        // Both presses are refused, and Run reports each one as a locked button.
        string said = Run("click MainButton.BossSceneMove 0", "click GiftManager.GiftGet 1", "wait 1.1");
        Assert.Contains("locked button: MainButton.BossSceneMove 0", said);
        Assert.Contains("locked button: GiftManager.GiftGet 1", said);
        Assert.Equal("MainScene", Host.SceneName);
        Assert.Equal(0, ObscuredPrefs.GetInt("RUBY", 0));
        // After 1 more second, 2.1 s in total, the cooldown is over and the same press loads
        // BossScene.
        Run("wait 1", "click MainButton.BossSceneMove 0", "wait 1.1");
        Assert.Equal("BossScene", Host.SceneName);
    }

    [Fact]
    public void TheSoundTogglesSaveAndSwap()
    {
        Open();
        string shown = Run("click SoundManager.BGMBtn", "click SoundManager.SFXBtn", "show");
        // One click each moves both sound buttons to sprite index 1 and mutes the effects source.
        Assert.Contains("bgmSprite [bgmSr 1]", shown);
        Assert.Contains("sfxSprite2 [sfxSr 1]", shown);
        Assert.True(Find<SoundManager>().SFXAS.mute);
        Start();
        Open();
        Assert.True(Find<SoundManager>().SFXAS.mute);
        // Both choices survive a restart: SFXAS stays muted and ISBGM reads false.
        Assert.False(ObscuredPrefs.GetBool("ISBGM", true));
        Run("click SoundManager.SFXBtn");
        Assert.False(Find<SoundManager>().SFXAS.mute);
    }

    [Fact]
    public void ALanguageButtonSavesTheChoiceRelabelsAndTheNextStartRestoresIt()
    {
        Open();
        // Blanking the label first proves that the German button wrote "MAKE" itself.
        Find<Localized>().makeText.text = "";
        Run("click Localized.German");
        // German is saved as 4.
        Assert.Equal(4, ObscuredPrefs.GetInt("Language", 0));
        Assert.Equal("MAKE", Find<Localized>().makeText.text);
        // There is no German table, so the log gets a "no language table" line and the label keeps
        // its fallback text.
        Assert.Contains("no language table for de", log.ToString());
        Start();
        // The log is cleared so the next message can only come from the restart restoring the
        // saved choice.
        log.GetStringBuilder().Clear();
        Open();
        Assert.Contains("no language table for de", log.ToString());

        // Korean is kept as 9, its title background's index, and the next start restores it.
        Run("click Localized.Korea");
        Start();
        log.GetStringBuilder().Clear();
        Open();
        Assert.Equal(9, ObscuredPrefs.GetInt("Language", 0));
        Assert.Contains("no language table for ko-KR", log.ToString());
    }

    [Fact]
    public void CooldownsCountDownAndABossOrTheMiniGameOpensAtZero()
    {
        Open();
        // 65 s on boss 3's cooldown and 2 s on the mini-game's.
        TimeManager.Instance.BossTime3 = 65;
        TimeManager.Instance.MiniGameTime = 2;
        string shown = Run("wait 1", "show");
        // After 1 s: 64 s shows as 01:04 and 1 s as 00:01, and the boss button stays off.
        Assert.Contains("bossTimeText 3: COOLTIME 01:04", shown);
        Assert.Contains("miniGameText: COOLTIME 00:01", shown);
        Assert.False(Find<BossTimeManager>().bossBtn[3].interactable);
        shown = Run("wait 64", "show");
        // After 64 more seconds both reach 0, the label reads ENTER and both buttons turn on.
        Assert.Contains("bossTimeText 3: ENTER", shown);
        Assert.True(Find<BossTimeManager>().bossBtn[3].interactable && Find<MiniGameTimeManager>().miniGameBtn.interactable);
        TimeManager.Instance.Save();
        // Save writes boss 3's time under HideDinoBossTime.
        Assert.Equal(0, ObscuredPrefs.GetInt("HideDinoBossTime", -1));
        // RankTimeCount holds whole seconds of play: 0.1 + 1 + 64 = 65.1 → 65.
        Assert.Equal(65, ObscuredPrefs.GetInt("RankTimeCount", 0));
    }

    [Fact]
    public void AddRubyAddsRubiesAndStarsSortByHeight()
    {
        ObscuredPrefs.SetInt("Shuriken0", 1);
        Open();
        // AddRuby adds its argument to the empty balance, giving 7.
        Assert.Contains("rubyText: 7", Run("click AddRuby.Addruby 7", "show"));
        var star = Stars().Single();
        // A star's sorting order is its height × −100, cut to an int, so lower stars draw on top,
        // e.g. y = 1.234 → −123.
        Assert.Equal((int)(-star.transform.position.y * 100), star.GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void ShurikenCtrlDragsTheTouchedObject()
    {
        // The drag is tested on its own in TitleScene, using one object with a 2D collider at the
        // origin.
        Host.LoadScene("TitleScene");
        var target = Example.SceneFile.Object("target", "Untagged", typeof(BoxCollider2D));
        Example.SceneFile.Add<ShurikenCtrl>("ShurikenCtrl");
        Run("drag 0 0 1 2");
        // A drag from (0, 0) to (1, 2) leaves the touched object at that point with z = 0.
        Assert.Equal(new Vector3(1, 2, 0), target.transform.position);
    }
}
