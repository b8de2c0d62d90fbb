// The boss scenes and the damage scene: throwing, each boss's rule, damage, victory and failure.
using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class BossSceneTests : GameTest
{
    static BossManager Bm => Find<BossManager>();

    /// <summary>The live script of that type (a boss), as dynamic to reach its HitDamage and hpBar.</summary>
    static dynamic Boss(string type) => Host.Objects.Where(o => o.activeInHierarchy)
        .SelectMany(o => o.GetComponents<MonoBehaviour>()).First(m => m.GetType().Name == type);

    /// <summary>
    /// Matches the whole name, unlike the prefix match in the battle tests.
    /// </summary>
    static GameObject[] Live(string name) => Host.Objects.Where(o => o.activeInHierarchy && o.name == name).ToArray();

    /// <summary>Drags the star toward a point, as far as a throw needs.</summary>
    void Throw(GameObject star, Vector2 at)
    {
        // The drag ends 4 units from the star in the target's direction, however far the target
        // is: a star at (0, -3.4) aimed at (0, 5) is dragged to (0, 0.6).
        Vector2 from = star.transform.position, to = from + (at - from).normalized * 4;
        Run(FormattableString.Invariant($"drag {At(star)} {to.x} {to.y}"));
    }

    /// <summary>
    /// The level key is built from the star's tag after its first 8 characters, so "Shuriken27"
    /// sets ShurikenLV27.
    /// </summary>
    void Enter(string scene, string star, int count, int level = 0)
    {
        ObscuredPrefs.SetInt(star, count);
        ObscuredPrefs.SetInt("ShurikenLV" + star.Substring(8), level);
        Run("load " + scene, "wait 0.6");
    }

    [Fact]
    public void AStarFliesHitsTurnsToTheNextMonsterOrAtTheWallBackUntilItsHitsAreUsed()
    {
        Enter("BossScene", "Shuriken0", 2);
        var star = Stars()[0];
        var move = star.GetComponent<BossShurikenMove>();
        // A new Shuriken0 has 3 hits.
        Assert.Equal(3, move.attackCount);
        // A tap on the first touch is no throw.
        Run("tap " + At(star), "wait 0.5");
        Assert.Equal(-3.4f, star.transform.position.y, 3);
        // A drag that ends lower, at y -4.5, only moves the star and does not start it.
        Run("drag " + At(star) + " -1 -4.5", "wait 0.5");
        Assert.Equal(-4.5f, star.transform.position.y, 3);
        Assert.False(move.isStart);
        Throw(star, Live("ShieldSlime")[0].transform.position);
        Run("wait 0.6");
        // 0.6 seconds after the throw the star is in flight with one hit spent.
        Assert.Equal(LayerMask.NameToLayer("FlyAfter"), star.layer);
        Assert.Equal(2, move.attackCount);
        Assert.Equal(1, ObscuredPrefs.GetInt("QuestBasicThrowCount", 0));
        Run("wait 1");
        // Within one more second it has turned to the next target or bounced off a wall and used
        // another hit.
        Assert.Equal(1, move.attackCount);
        Run("wait 3");
        // The star with no hits left is gone, and the list keeps only the second star.
        Assert.False(star.activeSelf);
        Assert.Single(Bm.shurikenList);

        // Restarts the engine on the same prefs file, so the earlier scene's objects go and the
        // saved values stay.
        Start();
        // Zeroes Shuriken0, so the only star in BossScene2 is the Shuriken27.
        ObscuredPrefs.SetInt("Shuriken0", 0);
        Enter("BossScene2", "Shuriken27", 1, 99);
        // A 1000-damage hit splits the slime into two halves, which are then live after 0.7
        // seconds.
        Find<SlimeMonster>().HitDamage(1000, null);
        Run("wait 0.7");
        var pair = Host.Objects.Where(o => o.activeInHierarchy && o.GetComponent<SlimeMonster>() != null).Select(o => o.GetComponent<BoxCollider2D>()).ToArray();
        Throw(Stars()[0], pair[0].transform.position);
        Run("wait 0.8");
        // One throw disables both halves' colliders, so a level-99 Shuriken27 hits both and still
        // has 6 hits left.
        Assert.All(pair, c => Assert.False(c.enabled));
        Assert.Equal(6, Stars()[0].GetComponent<BossShurikenMove>().attackCount);
    }

    [Fact]
    public void ABubbleTrapsAStarAndALaserUsesItUp()
    {
        // Seed 2 fixes where the whale's bubbles appear, so an enabled bubble exists after 2.5
        // seconds.
        UnityEngine.Random.InitState(2);
        Enter("BossScene7", "Shuriken0", 1);
        Run("wait 2.5");
        var star = Stars()[0];
        Throw(star, Host.Objects.First(o => o.tag == "Bubble" && o.GetComponent<CircleCollider2D>().enabled).transform.position);
        Run("wait 1.5");
        // A trapped star stops, loses its collider, sits at the bubble's centre and is dropped
        // from the manager's list.
        Assert.False(star.GetComponent<BossShurikenMove>().isStart);
        Assert.False(star.GetComponent<CircleCollider2D>().enabled);
        Assert.Contains(Live("Bubble(Clone)"), b => Vector2.Distance(b.transform.position, star.transform.position) < 0.01f);
        Assert.Empty(Bm.shurikenList);

        Start();
        Enter("BossScene6", "Shuriken0", 1, 99);
        star = Stars()[0];
        // In BossScene6 a star dragged toward (-0.8, 0) is gone within a second, and the alien's
        // hp bar is still full, so the star was used up without doing damage.
        Run("drag " + At(star) + " -0.8 0", "wait 1");
        Assert.False(star.activeSelf);
        Assert.Equal(1f, Boss("AlienBossMonster").hpBar[1].fillAmount);
    }

    [Fact]
    public void AStrongStarKillsTheDinoWhichPaysOnceSetsItsCooldownAndOpensTheVictoryPanel()
    {
        ObscuredPrefs.SetInt("Shuriken27", 1);
        ObscuredPrefs.SetInt("ShurikenLV27", 99);
        // The slime boss must be cleared before the main scene's third boss button leads to
        // BossScene3.
        ObscuredPrefs.SetBool("SlimeBossClear", true);
        Run("load MainScene", "wait 0.2", "click MainButton.BossSceneMove3 3", "wait 1.1");
        Assert.Equal("BossScene3", Host.SceneName);
        // Seed 1 is set after the load and before the dino's first random moves.
        UnityEngine.Random.InitState(1);
        Run("wait 0.6");
        Throw(Stars()[0], Live("Dino")[0].transform.position);
        Run("wait 3");
        string shown = Run("show");
        Assert.True(Bm.victoryUi.activeSelf);
        Assert.Contains("battleText: BATTLE OVER", shown);
        // The dino pays 10 rubies and 250,000 coins once, then saves its clear flag and a
        // 600-second cooldown.
        Assert.Contains("rubyText: 10", shown);
        Assert.Contains("coinText: 250,000", shown);
        Assert.False(Live("Dino")[0].GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(10, ObscuredPrefs.GetInt("RUBY", 0));
        Assert.Equal(250000, ObscuredPrefs.GetLong("COIN", 0));
        Assert.True(ObscuredPrefs.GetBool("DinoBossClear", false));
        Assert.Equal(600, ObscuredPrefs.GetInt("DinoBossTime", 0));

        Run("click BossManager.SceneMove", "wait 1.1");
        Assert.Equal("MainScene", Host.SceneName);
        // 600 seconds is 10:00, and after the scene change a few seconds have passed, so the text
        // reads 09:5 and a last digit.
        Assert.StartsWith("COOLTIME 09:5", Find<BossTimeManager>().bossTimeText[2].text);
    }

    // Upgrades: damage 10% + gold 5% + artifacts 3% + 2% (+ 200% with AttackDouble), so 1000 becomes
    // 1200 (3200); a critical (sure with the artifact at 100%) adds 40% + 6% + 4%. The HP artifact
    // cuts the boss's hp by 10%.
    [Theory]
    [InlineData("BossScene3", "DinoBossMonster", 600000, 250000, "DinoBoss", 100, false, 1800)]
    [InlineData("BossScene4", "HideDinoMonster", 7350000, 500000, "HideDinoBoss", 0, false, 1200)]
    [InlineData("BossScene5", "ChangeMon", 11462800, 800000, "ChangeMonBoss", 100, true, 4800)]
    [InlineData("BossScene6", "AlienBossMonster", 18547200, 1500000, "AlienBoss", 0, true, 3200)]
    [InlineData("BossScene7", "WhaleBossMonster", 373650000, 2000000, "WhaleBoss", 100, false, 1800)]
    public void EachBossTakesUpgradedDamageOnItsCutHpAndPaysItsRewardAtDeath(string scene, string type, long hp, long coin, string key, int critical, bool twice, long damage)
    {
        foreach (var (k, v) in new[] { ("damagePersentPRICE", 2), ("golddamagePersentPRICE", 5), ("ArtifactDamage", 3), ("ArtifactPublicDamage", 2),
            ("ArtifactCriticalPersent", critical), ("criticalDamagePRICE", 5), ("goldcriticalDamagePRICE", 2), ("ArtifactCriticalDamage", 4), ("ArtifactMonsterHp", 10) })
            ObscuredPrefs.SetInt(k, v);
        // AttackDouble adds 200% to the 1000 damage, making 3200 before any critical.
        ObscuredPrefs.SetBool("AttackDouble", twice);
        // Four seconds let each boss finish its entrance before it is hit.
        Run("load " + scene, "wait 4");
        var boss = Boss(type);
        // A hit with no collider must still work.
        boss.HitDamage(1000L, (Collider2D)null);
        // The bar is the damage left of the cut hp. For the dino, 600000 - 60000 = 540000, and a
        // 1800 hit leaves (540000 - 1800) / 540000 ≈ 0.99667.
        Assert.Equal((hp - hp / 10 - damage) / (float)(hp - hp / 10), (float)boss.hpBar[1].fillAmount, 5);
        Assert.Contains("DamageText(Clone): " + damage, Run("show"));
        // A critical shows its number in red (255, 30, 30), any other hit in white.
        Assert.Equal(critical > 0 ? new Color(1, 30f / 255f, 30f / 255f) : Color.white, Find<BossManager>().uiSp.First().GetComponent<UnityEngine.UI.Text>().color);
        Assert.Contains(Find<BattleAudioPool>().audioSources, a => a.isPlaying);
        Assert.False(Bm.victoryUi.activeSelf);

        // A billion damage is far over every boss's hp, so this hit kills.
        boss.HitDamage(1000000000L, (Collider2D)null);
        Run("wait 1");
        Assert.True(Bm.victoryUi.activeSelf);
        Assert.Equal(10, ObscuredPrefs.GetInt("RUBY", 0));
        Assert.Equal(coin, ObscuredPrefs.GetLong("COIN", 0));
        Assert.True(ObscuredPrefs.GetBool(key + "Clear", false));
        // Every boss pays 10 rubies and saves its clear flag and a 600-second cooldown under its
        // own key.
        Assert.Equal(600, ObscuredPrefs.GetInt(key + "Time", 0));
    }

    [Fact]
    public void TheSlimeSplitsDownTo32SmallOnesAndOnlyTheLastOnePays()
    {
        Run("load BossScene2", "wait 0.6");
        // Each round hits every live slime for 1000, doubling the count: 1, 2, 4, 8, 16, then 32,
        // each round 0.1 smaller in scale, from 1 down to 0.5.
        for (int round = 0; round < 6; round++)
        {
            var live = Host.Objects.Where(o => o.activeInHierarchy && o.GetComponent<SlimeMonster>() is SlimeMonster s && s.GetComponent<BoxCollider2D>().enabled).ToArray();
            Assert.Equal(1 << round, live.Length);
            Assert.All(live, s => Assert.Equal(new[] { 1f, 0.9f, 0.8f, 0.7f, 0.6f, 0.5f }[round], s.transform.localScale.x));
            // In the last round one of the 32 is spared, so 31 are counted and no victory is shown
            // yet.
            foreach (var s in live.Skip(round == 5 ? 1 : 0)) s.GetComponent<SlimeMonster>().HitDamage(1000, null);
            Run("wait 0.7");
        }
        Assert.Equal(31, (int)Bm.slimeCount);
        Assert.False(Bm.victoryUi.activeSelf);
        // Killing that last slime alone opens the victory panel and pays 100,000 coins.
        Host.Objects.Single(o => o.GetComponent<SlimeMonster>() is SlimeMonster s && s.GetComponent<BoxCollider2D>().enabled).GetComponent<SlimeMonster>().HitDamage(1000, null);
        Run("wait 1");
        Assert.True(Bm.victoryUi.activeSelf);
        Assert.Equal(100000, ObscuredPrefs.GetLong("COIN", 0));
        Assert.True(ObscuredPrefs.GetBool("SlimeBossClear", false));
    }

    [Fact]
    public void TheDinoLaysEggsThatHatchBabyDinos()
    {
        // Seed 3 makes the dino lay one egg within 1.2 seconds, and it hatches 0.6 seconds later.
        UnityEngine.Random.InitState(3);
        Run("load BossScene3", "wait 1.2");
        Assert.Single(Live("egg(Clone)"));
        Run("wait 0.6");
        Assert.Empty(Live("egg(Clone)"));
        var baby = Live("BabyDino(Clone)").Single().GetComponent<BabyDino>();
        Assert.Equal(1, (int)Boss("DinoBossMonster").count);
        // A 500-damage hit on the baby takes it off the boss's count of 1 and disables its
        // collider.
        baby.HitDamage(500, null);
        Assert.Equal(0, (int)Boss("DinoBossMonster").count);
        Assert.False(baby.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void TheHiddenDinoPopsUpInTheGrassAfterTheEggAndHidesAgain()
    {
        // Seed 4 shows the egg within 2.5 seconds while the dino stays hidden.
        UnityEngine.Random.InitState(4);
        Run("load BossScene4", "wait 2.5");
        var hd = Find<HideDinoStageManager>();
        Assert.True(hd.eggSr.enabled && hd.eggColl.enabled);
        Assert.False(hd.dinoSr.enabled || hd.dinoColl.enabled);
        Run("wait 2");
        Assert.True(hd.dinoSr.enabled && hd.dinoColl.enabled);
        // The dino appears at a grass tuft's x, above that tuft, and hides again within 1.2
        // seconds.
        Assert.Contains(hd.grassTr, g => g.position.x == hd.dino.position.x && hd.dino.position.y > g.position.y);
        Run("wait 1.2");
        Assert.False(hd.dinoSr.enabled || hd.dinoColl.enabled);
        // Once the dino has taken a killing hit, neither it nor the egg shows again within 4
        // seconds.
        hd.hdm.HitDamage(10000000, null);
        Run("wait 4");
        Assert.False(hd.dinoSr.enabled || hd.eggSr.enabled);
    }

    [Fact]
    public void ChangeMonsShieldTurnsAStarIntoABabyAndTheOpenShieldTakesDamage()
    {
        Enter("BossScene5", "Shuriken0", 2);
        var star = Stars()[0];
        // While the shield is closed, a star thrown at the boss is used up and becomes one baby,
        // and the boss's hp stays full.
        Throw(star, Live("ChangeMon")[0].transform.position);
        Run("wait 0.7");
        Assert.False(star.activeSelf);
        Assert.Single(Live("BabyChangeMon(Clone)"));
        Assert.Equal(1f, Boss("ChangeMon").hpBar[1].fillAmount);
        // Three seconds later the shield is open and a second throw does damage.
        Run("wait 3");
        Throw(Stars()[0], Live("ChangeMon")[0].transform.position);
        Run("wait 0.7");
        Assert.True(Boss("ChangeMon").hpBar[1].fillAmount < 1f);
        // A baby brought to 0 hp fades out and is gone.
        Boss("BabyChangeMon").HitDamage(200000L, null);
        Run("wait 0.6");
        Assert.Empty(Live("BabyChangeMon(Clone)"));
    }

    [Fact]
    public void TheWhaleBlowsAtMost14Bubbles()
    {
        // After 30 seconds the whale still has 14 bubbles and no more.
        Run("load BossScene7", "wait 30");
        Assert.Equal(14, Live("Bubble(Clone)").Length);
    }

    [Fact]
    public void WithNoStarsLeftAndTheBossAliveTheFailPanelOpensAndExitGoesToMain()
    {
        Enter("BossScene3", "Shuriken0", 1);
        // A throw straight up toward (0, 5) misses the dino.
        Throw(Stars()[0], new Vector2(0, 5));
        Run("wait 2");
        // Two seconds are too few for the fail panel; five more are enough.
        Assert.False(Bm.failUi.activeSelf);
        Run("wait 5");
        string shown = Run("show");
        Assert.True(Bm.failUi.activeSelf);
        Assert.Contains("failText: MAKE SHURIKENS AND UPGRADE THEM!", shown);
        Run("click BossManager.SceneMove", "wait 1.1");
        Assert.Equal("MainScene", Host.SceneName);
    }

    [Fact]
    public void EveryHitAddsToTheDamageSceneTotalAndTheTargetNeverDies()
    {
        // Turns sound effects off, so no audio source may play after the hits.
        ObscuredPrefs.SetBool("ISSFX", false);
        Enter("DamageScene", "Shuriken3", 1, 4);
        Throw(Stars()[0], Live("DamageTarget")[0].transform.position);
        Run("wait 0.7");
        // A level-4 Shuriken3 deals 7 + 7 × 4 = 35 a hit, by the formula the battle tests use, so
        // its three hits total 105.
        Assert.Contains("damageCountText: 35", Run("show"));
        Run("wait 5");
        Assert.Contains("damageText2: DAMAGE : 105", Run("show"));
        Assert.DoesNotContain(Find<BattleAudioPool>().audioSources, a => a.isPlaying);
        // A trillion damage is added to the 105 already counted, and the target neither dies nor
        // opens the victory panel.
        Find<DamageManager>().HitDamage(1000000000000, null);
        Assert.Contains("damageCountText: 1,000,000,000,105", Run("show"));
        Assert.True(Live("DamageTarget")[0].GetComponent<BoxCollider2D>().enabled);
        Assert.False(Bm.victoryUi.activeSelf);
    }
}
