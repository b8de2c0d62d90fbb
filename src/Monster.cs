using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Stage battle monster, spawned from BattleManager's monster pool. Thrown stars hurt it as they
/// hurt a boss; at 0 hp it pays its coins, counts toward the hunt quests and goes back to the
/// pool, and the last monster of a wave starts the next wave.
/// </summary>
public class Monster : MonoBehaviour
{
    // Set on each prefab.
    public long hp = 5;
    public long coin = 10;
    private long nowHp;
    private BattleManager bm;
    private Transform tr;
    private BoxCollider2D boxCollider;

    /// <summary>
    /// Per-level upgrade tables, as in the boss scripts, indexed by the saved purchase level.
    /// </summary>
    ObscuredFloat[] arrCriticalPersent = new ObscuredFloat[]
    { 0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31,32,33,34,35,36,37,38,39,40,41,42,43,44,45 };
    ObscuredInt[] arrCriticalDamage = new ObscuredInt[]
        { 0,8,16,24,32,40,48,56,64,72,80,88,96,104,112,120,128,136,144,152,160,
    168,176,184,192,200,208,216,224,232,240,248,256,264,272,280,288,296,304,312,320,328,336,344,352,360};
    ObscuredInt[] arrCoinPersent = new ObscuredInt[]
        { 0,4,8,12,16,20,24,28,32,36,40,44,48,52,56,60,64,68,72,76,80,84,88,92,96,100,104,108,112,116,120,
 124,128,132,136,140,144,148,152,156,160,164,168,172,176,180,184,188,192,196,200,
 204,208,212,216,220,224,228,232,236,240};
    ObscuredInt[] arrDamagePersent = new ObscuredInt[]
        { 0,5,10,15,20,25,30,35,40,45,50,55,60,65,70,75,80,85,90,95,100,105,110,115,120,125,130,135,140,145,
 150,155,160,165,170,175,180,185,190,195,200,205,210,215,220,225,230,235,240,245,
 250,255,260,265,270,275,280,285,290,295,300};
    ObscuredInt[] arrGoldDamagePersent = new ObscuredInt[]
        { 0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31,32,33,
 34,35,36,37,38,39,40};
    ObscuredInt[] arrGoldCoinPersent = new ObscuredInt[]
        { 0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31,32,33,
 34,35,36,37,38,39,40};
    ObscuredFloat[] arrGoldCriticalPersent = new ObscuredFloat[]
        { 0f,0.5f,1f,1.5f,2f,2.5f,3f,3.5f,4f,4.5f,5f,5.5f,6f,6.5f,7f,7.5f,8f,8.5f,9f,9.5f,
 10f,10.5f,11f,11.5f,12f,12.5f,13f,13.5f,14f,14.5f,15f,15.5f,16f,16.5f,17f,17.5f,18f,18.5f,19f,19.5f,20f};
    ObscuredInt[] arrGoldCriticalDamage = new ObscuredInt[]
        { 0,3,6,9,12,15,18,21,24,27,30,33,36,39,42,45,48,51,54,57,
 60,63,66,69,72,75,78,81,84,87,90,93,96,99,102,105,108,111,114,117,120};
    private ObscuredFloat criticalPersent;
    private ObscuredInt criticalDamage;
    private ObscuredInt coinPersent;
    private ObscuredInt damagePersent;
    private ObscuredInt golddamagePersent;
    private ObscuredInt goldcoinPersent;
    private ObscuredFloat goldcriticalPersent;
    private ObscuredInt goldcriticalDamage;
    private ObscuredInt artifactPublicDamage;
    private ObscuredInt artifactDamage;
    private ObscuredInt artifactCoin;
    private ObscuredInt artifactCriticalDamage;
    private ObscuredInt artifactCriticalPersent;
    private ObscuredInt artifactMonsterHp;

    void Awake()
    {
        bm = GameObject.FindWithTag("BattleManager").GetComponent<BattleManager>();
        boxCollider = GetComponent<BoxCollider2D>();
        tr = GetComponent<Transform>();
        criticalPersent = arrCriticalPersent[ObscuredPrefs.GetInt("criticalPersentPRICE", 0)];
        criticalDamage = arrCriticalDamage[ObscuredPrefs.GetInt("criticalDamagePRICE", 0)];
        coinPersent = arrCoinPersent[ObscuredPrefs.GetInt("coinPersentPRICE", 0)];
        damagePersent = arrDamagePersent[ObscuredPrefs.GetInt("damagePersentPRICE", 0)];
        golddamagePersent = arrGoldDamagePersent[ObscuredPrefs.GetInt("golddamagePersentPRICE", 0)];
        goldcoinPersent = arrGoldCoinPersent[ObscuredPrefs.GetInt("goldcoinPersentPRICE", 0)];
        goldcriticalPersent = arrGoldCriticalPersent[ObscuredPrefs.GetInt("goldcriticalPersentPRICE", 0)];
        goldcriticalDamage = arrGoldCriticalDamage[ObscuredPrefs.GetInt("goldcriticalDamagePRICE", 0)];
        artifactPublicDamage = ObscuredPrefs.GetInt("ArtifactPublicDamage", 0);
        artifactDamage = ObscuredPrefs.GetInt("ArtifactDamage", 0);
        artifactCoin = ObscuredPrefs.GetInt("ArtifactCoin", 0);
        artifactCriticalDamage = ObscuredPrefs.GetInt("ArtifactCriticalDamage", 0);
        artifactCriticalPersent = ObscuredPrefs.GetInt("ArtifactCriticalPersent", 0);
        artifactMonsterHp = ObscuredPrefs.GetInt("ArtifactMonsterHp", 0);
    }

    /// <summary>
    /// Runs on every spawn from the pool, so a reused monster comes back whole, with the artifact
    /// hp cut applied as for a boss.
    /// </summary>
    void OnEnable()
    {
        nowHp = hp - hp * artifactMonsterHp / 100;
        boxCollider.enabled = true;
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Only the star tags Shuriken0..Shuriken27 hurt: base damage times (level + 1), as a boss hit.
        if (coll.gameObject.tag.StartsWith("Shuriken"))
        {
            int i = int.Parse(coll.gameObject.tag.Substring(8));
            HitDamage(bm.damage[i] + ObscuredPrefs.GetInt("ShurikenLV" + i, 0) * bm.damage[i]);
        }
    }

    /// <summary>
    /// The boss hit: percentage bonuses, then a possible crit on top, then the number is shown.
    /// </summary>
    public void HitDamage(long dg)
    {
        if (ObscuredPrefs.GetBool("AttackDouble", false))
        {
            dg += (dg * (damagePersent + golddamagePersent + artifactDamage + artifactPublicDamage + 200)) / 100;
        }
        else
        {
            dg += (dg * (damagePersent + golddamagePersent + artifactDamage + artifactPublicDamage)) / 100;
        }
        bool cri = Random.Range(0, 100) < criticalPersent + goldcriticalPersent + artifactCriticalPersent;
        if (cri)
        {
            dg += (dg * (criticalDamage + goldcriticalDamage + artifactCriticalDamage)) / 100;
        }
        bm.UICreate(new Vector2(tr.position.x, tr.position.y + 0.5f), dg, cri);
        bm.BSM.ShurikenAttackSound();
        nowHp -= dg;

        // Only the hit that takes it to 0 or below kills it; stars that hit in the same physics
        // step, before the collider is off, find it dead already.
        if (nowHp <= 0 && nowHp + dg > 0)
        {
            // The collider goes off at once so later stars pass through while it waits to despawn.
            boxCollider.enabled = false;
            bm.monsterList.Remove(tr);
            bm.monsterCount++;
            bm.bp.CountPlus("QuestBasicMonsterCount", 1);
            bm.bp.CountPlus("QuestIntermediateMonsterCount", 1);
            bm.bp.CountPlus("QuestAdvancedMonsterCount", 1);
            bm.bp.CountPlus("RankMonsterCount", 1);
            bm.CoinCreate(tr.position, coin, coinPersent + goldcoinPersent + artifactCoin);
            // Started on this monster, so it ends with it when the next wave's despawn comes first.
            StartCoroutine(bm.ObjSetActiveFalse(tr));
            if (bm.monsterList.Count == 0)
            {
                bm.stageCount++;
                bm.StageUp(bm.stageCount);
            }
        }
    }
}
