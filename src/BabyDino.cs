/*
 * Drives one enemy that wanders inside a bounded area, takes shuriken hits and removes itself when
 * its hit points run out. Awake finds the shared managers by tag, reads the artifact bonuses and
 * keeps the collider off. Start turns stored upgrade levels into bonus percentages through the
 * lookup tables, lowers hit points by the artifact bonus and enables the collider half a second
 * later. Each recognised shuriken trigger becomes a base damage value for HitDamage. HitDamage
 * applies the bonuses, rolls a critical, shows the number through BossManager, updates the bar
 * and, on the killing hit only, lowers DinoBossMonster's count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using System.Security.Cryptography;
using UnityEngine.UI;
using System;

/// <summary>
/// Needs a BoxCollider2D on the same object, set as a trigger so OnTriggerEnter2D fires. It also
/// needs at least two hpBar images, since only element 1 is filled.
/// </summary>
public class BabyDino : MonoBehaviour
{
    /// <summary>
    /// Critical chance in percent, indexed by the level stored under "criticalPersentPRICE". It has
    /// 46 entries (0 to 45), so a stored level outside 0..45 makes the lookup in Start throw.
    /// </summary>
    ObscuredFloat[] arrCriticalPersent = { 0.0f, 1, 2, 3, 4, 5, 6, 7, 8, 9, //10
                                              10.0f, 11, 12, 13, 14, 15, 16, 17, 18, 19, //20
                                              20, 21, 22, 23, 24, 25, 26, 27, 28, 29, //30
                                              30, 31, 32, 33, 34, 35, 36, 37, 38, 39, //40
                                              40, 41, 42, 43, 44, 45}; //46
    /// <summary>
    /// Extra critical damage in percent, 8 per level across 46 entries; for example, level 5 gives
    /// 40.
    /// </summary>
    ObscuredInt[] arrCriticalDamage = { 0, 8, 16, 24, 32, 40, 48, 56, 64, 72, //10
                                              80, 88, 96, 104, 112, 120, 128, 136, 144, 152, //20
                                              160, 168, 176, 184, 192, 200, 208, 216, 224, 232, //30
                                              240, 248, 256, 264, 272, 280, 288, 296, 304, 312, //40
                                              320, 328, 336, 344, 352, 360}; //46
    /// <summary>
    /// Coin bonus percent, 4 per level across 61 entries. It is read in Start but not used by the
    /// damage path here.
    /// </summary>
    ObscuredInt[] arrCoinPersent = { 0, 4, 8, 12, 16, 20, 24, 28, 32, 36, //10
                                      40, 44, 48, 52, 56, 60, 64, 68, 72, 76, //20
                                      80, 84, 88, 92, 96, 100, 104, 108, 112, 116, //30
                                      120, 124, 128, 132, 136, 140, 144, 148, 152, 156, //40
                                      160, 164, 168, 172, 176, 180, 184, 188, 192, 196,//50
                                      200, 204, 208, 212, 216, 220, 224, 228, 232, 236,//60
                                      240};//61
    /// <summary>
    /// Damage bonus percent, 5 per level across 61 entries, added in HitDamage.
    /// </summary>
    ObscuredInt[] arrDamagePersent = { 0, 5, 10, 15, 20, 25, 30, 35, 40, 45, //10
                                  50, 55, 60, 65, 70, 75, 80, 85, 90, 95, //20
                                  100, 105, 110, 115, 120, 125, 130, 135, 140, 145, //30
                                  150, 155, 160, 165, 170, 175, 180, 185, 190, 195, //40
                                  200, 205, 210, 215, 220, 225, 230, 235, 240, 245, //50
                                  250, 255, 260, 265, 270, 275, 280, 285, 290, 295, //60
                                  300};
    /// <summary>
    /// Second damage bonus percent, 1 per level across 41 entries, summed with damagePersent in
    /// HitDamage.
    /// </summary>
    ObscuredInt[] arrGoldDamagePersent = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, //10
                                  10, 11, 12, 13, 14, 15, 16, 17, 18, 19, //20
                                  20, 21, 22, 23, 24, 25, 26, 27, 28, 29, //30
                                  30, 31, 32, 33, 34, 35, 36, 37, 38, 39, //40
                                  40};
    ObscuredInt[] arrGoldCoinPersent = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, //10
                                  10, 11, 12, 13, 14, 15, 16, 17, 18, 19, //20
                                  20, 21, 22, 23, 24, 25, 26, 27, 28, 29, //30
                                  30, 31, 32, 33, 34, 35, 36, 37, 38, 39, //40
                                  40};//41
    /// <summary>
    /// Second critical chance, 0.5 per level across 41 entries. It is added to criticalPersent, so
    /// fractional totals are possible.
    /// </summary>
    ObscuredFloat[] arrGoldCriticalPersent = { 0f, 0.5f, 1f, 1.5f, 2f, 2.5f, 3f, 3.5f, 4f, 4.5f, //10
                                              5f, 5.5f, 6f, 6.5f, 7f, 7.5f, 8f, 8.5f, 9f, 9.5f, //20
                                              10f, 10.5f, 11f, 11.5f, 12f, 12.5f, 13f, 13.5f, 14f, 14.5f, //30
                                              15f, 15.5f, 16f, 16.5f, 17f, 17.5f, 18f, 18.5f, 19f, 19.5f, //40
                                              20f}; //41
    /// <summary>
    /// Second critical damage percent, 3 per level across 41 entries.
    /// </summary>
    ObscuredInt[] arrGoldCriticalDamage = { 0, 3, 6, 9, 12, 15, 18, 21, 24, 27, //10
                                      30, 33, 36, 39, 42, 45, 48, 51, 54, 57, //20
                                      60, 63, 66, 69, 72, 75, 78, 81, 84, 87, //30
                                      90, 93, 96, 99, 102, 105, 108, 111, 114, 117, //40
                                      120};//41

    /// <summary>
    /// Start replaces any inspector value with the object tagged "DinoBossMonster". Its count is
    /// lowered once per death.
    /// </summary>
    public DinoBossMonster dbm;
	BattleAudioPool bap;	

    /// <summary>
    /// Current hit points. They can go below 0 on the killing hit.
    /// </summary>
    long hp = 500;
    /// <summary>
    /// Denominator for the bar ratio. Start scales it together with hp, so the bar still begins
    /// full.
    /// </summary>
    long fullHp = 500;

    Transform tr;

    BossManager bm;

    public SpriteRenderer sr;

    public Image[] hpBar;

    public CanvasGroup hpCanvasGrounp;
	
	ObscuredFloat criticalPersent;
	
	ObscuredInt criticalDamage;
	
	ObscuredInt coinPersent;
	
	ObscuredInt damagePersent;
	
	ObscuredInt golddamagePersent;
	ObscuredInt goldcoinPersent;
	ObscuredFloat goldcriticalPersent;
	ObscuredInt goldcriticalDamage;
	
	BoxCollider2D boxCollider;
	
	/// <summary>
	/// Whole-number percentages read in Awake. Start and HitDamage read them, relying on Unity
	/// running Awake before Start.
	/// </summary>
	ObscuredInt artifactPublicDamage;
	ObscuredInt artifactDamage;
	ObscuredInt artifactCoin;
	ObscuredInt artifactCriticalDamage;
	ObscuredInt artifactCriticalPersent;
	ObscuredInt artifactMonsterHp;
	
	Color redColor = new Color(1,94 /255f,94 /255f);

    void Awake()
    {
        // Reset here because Start scales both values by artifactMonsterHp and needs 500 as its
        // base.
        hp = 500;
        fullHp = 500;

        bm = GameObject.FindWithTag("BattleManager").GetComponent<BossManager>();

        boxCollider = GetComponent<BoxCollider2D>();
        bap = GameObject.FindWithTag("AudioPool").GetComponent<BattleAudioPool>();

        tr = GetComponent<Transform>();
		
		artifactPublicDamage = ObscuredPrefs.GetInt("ArtifactPublicDamage",0);
		artifactDamage = ObscuredPrefs.GetInt("ArtifactDamage",0);
		artifactCoin = ObscuredPrefs.GetInt("ArtifactCoin",0);
		artifactCriticalDamage = ObscuredPrefs.GetInt("ArtifactCriticalDamage",0);
		artifactCriticalPersent = ObscuredPrefs.GetInt("ArtifactCriticalPersent",0);
		artifactMonsterHp = ObscuredPrefs.GetInt("ArtifactMonsterHp",0);
		
        hpCanvasGrounp.alpha = 1;
		
		// Off at spawn so no shuriken can hit before BoxCollTrue turns it on, 0.5 s after Start.
		boxCollider.enabled = false;
    }

    // Use this for initialization
    void Start()
    {
        dbm = GameObject.FindWithTag("DinoBossMonster").GetComponent<DinoBossMonster>();

		// Starts the endless wander loop. It runs until the object is destroyed.
		StartCoroutine (autoMove());

        hpBar[1].fillAmount = 1;
		
		// The stored value is an index into the table, not a percentage; for example, a level of 3
		// gives a 3 percent critical chance.
		criticalPersent = arrCriticalPersent[ObscuredPrefs.GetInt("criticalPersentPRICE",0)];
		
		criticalDamage = arrCriticalDamage[ObscuredPrefs.GetInt("criticalDamagePRICE",0)];
		
		coinPersent = arrCoinPersent[ObscuredPrefs.GetInt("coinPersentPRICE",0)];
		
		damagePersent = arrDamagePersent[ObscuredPrefs.GetInt("damagePersentPRICE",0)];
		
		golddamagePersent = arrGoldDamagePersent[ObscuredPrefs.GetInt("golddamagePersentPRICE",0)];
		
		goldcoinPersent = arrGoldCoinPersent[ObscuredPrefs.GetInt("goldcoinPersentPRICE",0)];
		
		goldcriticalPersent = arrGoldCriticalPersent[ObscuredPrefs.GetInt("goldcriticalPersentPRICE",0)];
		
		goldcriticalDamage = arrGoldCriticalDamage[ObscuredPrefs.GetInt("goldcriticalDamagePRICE",0)];
		
		// Integer percentage cut; for example, an artifactMonsterHp of 10 gives 500 - 5000/100 =
		// 450. Both lines use the same formula, so the bar ratio starts at 1.
		hp = hp - ((hp * artifactMonsterHp) / 100);
		fullHp = fullHp - ((fullHp * artifactMonsterHp) / 100);
		
		StartCoroutine (BoxCollTrue());
    }
	
	IEnumerator BoxCollTrue()
    {
		yield return new WaitForSeconds(0.5f);
		boxCollider.enabled = true;
    }

    /// <summary>
    /// The tag picks the slot in bm.damage. Base damage is base × (1 + level); for example, a
    /// damage[3] of 20 with ShurikenLV3 at 2 gives 60. Tags other than Shuriken0 to Shuriken27 are
    /// ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Shuriken0")
        {
            HitDamage(bm.damage[0] + ObscuredPrefs.GetInt("ShurikenLV0", 0) * bm.damage[0], coll);
        }
        else if (coll.gameObject.tag == "Shuriken1")
        {
            HitDamage(bm.damage[1] + ObscuredPrefs.GetInt("ShurikenLV1", 0) * bm.damage[1], coll);
        }
        else if (coll.gameObject.tag == "Shuriken2")
        {
            HitDamage(bm.damage[2] + ObscuredPrefs.GetInt("ShurikenLV2", 0) * bm.damage[2], coll);
        }
        else if (coll.gameObject.tag == "Shuriken3")
        {
            HitDamage(bm.damage[3] + ObscuredPrefs.GetInt("ShurikenLV3", 0) * bm.damage[3], coll);
        }
        else if (coll.gameObject.tag == "Shuriken4")
        {
            HitDamage(bm.damage[4] + ObscuredPrefs.GetInt("ShurikenLV4", 0) * bm.damage[4], coll);
        }
        else if (coll.gameObject.tag == "Shuriken5")
        {
            HitDamage(bm.damage[5] + ObscuredPrefs.GetInt("ShurikenLV5", 0) * bm.damage[5], coll);
        }
        else if (coll.gameObject.tag == "Shuriken6")
        {
            HitDamage(bm.damage[6] + ObscuredPrefs.GetInt("ShurikenLV6", 0) * bm.damage[6], coll);
        }
        else if (coll.gameObject.tag == "Shuriken7")
        {
            HitDamage(bm.damage[7] + ObscuredPrefs.GetInt("ShurikenLV7", 0) * bm.damage[7], coll);
        }
        else if (coll.gameObject.tag == "Shuriken8")
        {
            HitDamage(bm.damage[8] + ObscuredPrefs.GetInt("ShurikenLV8", 0) * bm.damage[8], coll);
        }
        else if (coll.gameObject.tag == "Shuriken9")
        {
            HitDamage(bm.damage[9] + ObscuredPrefs.GetInt("ShurikenLV9", 0) * bm.damage[9], coll);
        }
        else if (coll.gameObject.tag == "Shuriken10")
        {
            HitDamage(bm.damage[10] + ObscuredPrefs.GetInt("ShurikenLV10", 0) * bm.damage[10], coll);
        }
        else if (coll.gameObject.tag == "Shuriken11")
        {
            HitDamage(bm.damage[11] + ObscuredPrefs.GetInt("ShurikenLV11", 0) * bm.damage[11], coll);
        }
        else if (coll.gameObject.tag == "Shuriken12")
        {
            HitDamage(bm.damage[12] + ObscuredPrefs.GetInt("ShurikenLV12", 0) * bm.damage[12], coll);
        }
        else if (coll.gameObject.tag == "Shuriken13")
        {
            HitDamage(bm.damage[13] + ObscuredPrefs.GetInt("ShurikenLV13", 0) * bm.damage[13], coll);
        }
        else if (coll.gameObject.tag == "Shuriken14")
        {
            HitDamage(bm.damage[14] + ObscuredPrefs.GetInt("ShurikenLV14", 0) * bm.damage[14], coll);
        }
        else if (coll.gameObject.tag == "Shuriken15")
        {
            HitDamage(bm.damage[15] + ObscuredPrefs.GetInt("ShurikenLV15", 0) * bm.damage[15], coll);
        }
        else if (coll.gameObject.tag == "Shuriken16")
        {
            HitDamage(bm.damage[16] + ObscuredPrefs.GetInt("ShurikenLV16", 0) * bm.damage[16], coll);
        }
        else if (coll.gameObject.tag == "Shuriken17")
        {
            HitDamage(bm.damage[17] + ObscuredPrefs.GetInt("ShurikenLV17", 0) * bm.damage[17], coll);
        }
        else if (coll.gameObject.tag == "Shuriken18")
        {
            HitDamage(bm.damage[18] + ObscuredPrefs.GetInt("ShurikenLV18", 0) * bm.damage[18], coll);
        }
        else if (coll.gameObject.tag == "Shuriken19")
        {
            HitDamage(bm.damage[19] + ObscuredPrefs.GetInt("ShurikenLV19", 0) * bm.damage[19], coll);
        }
        else if (coll.gameObject.tag == "Shuriken20")
        {
            HitDamage(bm.damage[20] + ObscuredPrefs.GetInt("ShurikenLV20", 0) * bm.damage[20], coll);
        }
        else if (coll.gameObject.tag == "Shuriken21")
        {
            HitDamage(bm.damage[21] + ObscuredPrefs.GetInt("ShurikenLV21", 0) * bm.damage[21], coll);
        }
        else if (coll.gameObject.tag == "Shuriken22")
        {
            HitDamage(bm.damage[22] + ObscuredPrefs.GetInt("ShurikenLV22", 0) * bm.damage[22], coll);
        }
        else if (coll.gameObject.tag == "Shuriken23")
        {
            HitDamage(bm.damage[23] + ObscuredPrefs.GetInt("ShurikenLV23", 0) * bm.damage[23], coll);
        }
        else if (coll.gameObject.tag == "Shuriken24")
        {
            HitDamage(bm.damage[24] + ObscuredPrefs.GetInt("ShurikenLV24", 0) * bm.damage[24], coll);
        }
        else if (coll.gameObject.tag == "Shuriken25")
        {
            HitDamage(bm.damage[25] + ObscuredPrefs.GetInt("ShurikenLV25", 0) * bm.damage[25], coll);
        }
        else if (coll.gameObject.tag == "Shuriken26")
        {
            HitDamage(bm.damage[26] + ObscuredPrefs.GetInt("ShurikenLV26", 0) * bm.damage[26], coll);
        }
        else if (coll.gameObject.tag == "Shuriken27")
        {
            HitDamage(bm.damage[27] + ObscuredPrefs.GetInt("ShurikenLV27", 0) * bm.damage[27], coll);
        }
   
    }

    /// <summary>
    /// Waits a whole 1 to 4 seconds each round, because the int overload of Random.Range excludes
    /// its upper bound.
    /// </summary>
    IEnumerator autoMove()
    {
        while (true)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(1,5));

            // Inside the box the dino takes a small step of up to ±0.5 on each axis. Outside it,
            // the dino heads back to a random point within x −2.5..2.5 and y −1.7..2.5.
            if (tr.position.x > -2.5f && tr.position.x < 2.5f && tr.position.y > -2.7f && tr.position.y < 2.6f)
            {
                float autoX = UnityEngine.Random.Range(-0.5f, 0.5f);
                float autoY = UnityEngine.Random.Range(-0.5f, 0.5f);

                float dir = tr.position.x + autoX;
                // Faces the sprite the way the step goes: flipX is true when moving right and
                // false when moving left or not at all.
                if (tr.position.x < dir)
                {
                    sr.flipX = true;
                }
                else
                {
                    sr.flipX = false;
                }

                // Stops any unfinished move so two DOMove tweens never fight over the position.
                tr.DOKill();
                tr.DOMove(new Vector2(dir, tr.position.y + autoY), 0.5f);
				
			
            }
            else
            {
                float autoXX = UnityEngine.Random.Range(-2.5f, 2.5f);
                float autoYY = UnityEngine.Random.Range(-1.7f, 2.5f);

                tr.DOKill();
                tr.DOMove(new Vector2(autoXX, autoYY), 1);
            }
        }
    }
	
	public void HitDamage(long dg, Collider2D coll)
    {
		// AttackDouble adds 200 percentage points to the damage bonus. For example, 100 base
		// damage with a 10 percent bonus gives 110 without it and 100 + 100×210/100 = 310 with it.
		// The long division truncates.
		if(ObscuredPrefs.GetBool("AttackDouble",false))
		{
			dg = dg + (dg * (damagePersent + golddamagePersent + artifactDamage + artifactPublicDamage + 200)) / 100;
		}
		else
		{
			dg = dg + (dg * (damagePersent + golddamagePersent + artifactDamage + artifactPublicDamage)) / 100;
		}

        // Random.Range(0,100) returns 0..99. With a total chance of 5.5, the rolls 0 through 5
        // pass, giving 6 chances in 100.
        if (UnityEngine.Random.Range(0, 100) < criticalPersent + goldcriticalPersent + artifactCriticalPersent)
        {
			// Applied after the normal bonus; for example, 110 with 40 percent critical damage
			// gives 110 + 4400/100 = 154. The true flag passed below marks the number as a
			// critical hit.
			dg = dg + (dg * (criticalDamage + goldcriticalDamage + artifactCriticalDamage)) / 100;
			
			bm.UICreate(new Vector2(tr.position.x, tr.position.y + 0.5f), dg.ToString(), true);
        }
		else
		{
			bm.UICreate(new Vector2(tr.position.x, tr.position.y + 0.5f), dg.ToString(), false);
		}

        // A large hit can push hp well below 0. The killing-hit check below relies on hp + dg to
        // recover the value before the hit.
        hp -= dg;
		bap.AudioSoundPlay();

        // The float cast keeps the ratio fractional, because long division would only give 0 or
        // 1. A negative hp is clamped to 0 by Image.fillAmount.
        hpBar[1].fillAmount = (float)hp / fullHp;

        // Only the hit that takes hp to 0 or below lowers the count; stars that hit in the same
        // physics step, before the collider is off, find it dead already.
        if (hp <= 0 && hp + dg > 0)
        {
			// Turning the collider off on the same hit stops later shurikens from reaching
			// HitDamage and lowering the count again. The dino is removed once the fades end.
			dbm.count--;
            // Stops the current move tween so the dino stays in place while it fades.
            tr.DOKill();
            boxCollider.enabled = false;
			
			hpCanvasGrounp.DOFade(0, 0.5f);
			sr.DOFade(0, 0.5f);
			StartCoroutine(MyDestroy());
		}
    }

    /// <summary>
    /// The 0.5 s wait matches both DOFade durations above. Changing one without the other either
    /// cuts the fade short or leaves an invisible object behind.
    /// </summary>
    IEnumerator MyDestroy()
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }
}
