using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class BossShurikenMove : MonoBehaviour
{
    private CircleCollider2D cc;
    /// <summary>
    /// Number of monster hits the shuriken can take before it is despawned; OnEnable sets it from
    /// the level pref, and a Bubble or Laser hit drops it to zero.
    /// </summary>
    public int attackCount = 1;
    /// <summary>
    /// World units per second along the unit direction in delta; Start raises it once by a
    /// percentage bonus.
    /// </summary>
    private ObscuredFloat attackSpeed = 8f;
    /// <summary>
    /// Gates movement: Update only calls Move while this is true, and Num sets it.
    /// </summary>
    public bool isStart;
    /// <summary>
    /// Unit direction of travel, stored by Num and read by Update each frame.
    /// </summary>
    Vector2 delta;
    /// <summary>
    /// Spin choice passed to Move: 1 spins one way and any other value spins the other way.
    /// </summary>
    int rand;
    public bool isTouch;
    /// <summary>
    /// Scratch buffer for the overlap search when picking the next target; it is set back to null
    /// once a target is chosen.
    /// </summary>
    public Collider2D[] touchDown;
    private BossManager bm;
    private SpriteRenderer sr;
    void Awake()
    {
        // Requires an object tagged BattleManager with a BossManager; FindWithTag returns null
        // otherwise, and this line would then throw.
        bm = GameObject.FindWithTag("BattleManager").GetComponent<BossManager>();
        sr = GetComponent<SpriteRenderer>();
        cc = GetComponent<CircleCollider2D>();
    }
    void Start()
    {
        // Adds the pref as a percent of the base speed; for example, a pref of 25 gives 8 + 8 * 25
        // / 100 = 10.
        attackSpeed += attackSpeed * ObscuredPrefs.GetInt("ArtifactShurikenSpeed") / 100f;
    }
    private void OnEnable()
    {
        // Runs on every enable, so a re-enabled shuriken stays still until Num starts it again.
        isStart = false;
        isTouch = false;
        // Each tag reads its own level pref: 3 + (level + 1) / 20 with integer division, so levels
        // 0 to 18 give 3, 19 to 38 give 4 and 39 gives 5.
        switch (tag)
        {
            case "Shuriken0": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV0") + 1) / 20; break;
            case "Shuriken1": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV1") + 1) / 20; break;
            case "Shuriken2": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV2") + 1) / 20; break;
            case "Shuriken3": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV3") + 1) / 20; break;
            case "Shuriken4": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV4") + 1) / 20; break;
            case "Shuriken5": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV5") + 1) / 20; break;
            case "Shuriken6": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV6") + 1) / 20; break;
            case "Shuriken7": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV7") + 1) / 20; break;
            case "Shuriken8": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV8") + 1) / 20; break;
            case "Shuriken9": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV9") + 1) / 20; break;
            case "Shuriken10": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV10") + 1) / 20; break;
            case "Shuriken11": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV11") + 1) / 20; break;
            case "Shuriken12": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV12") + 1) / 20; break;
            case "Shuriken13": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV13") + 1) / 20; break;
            case "Shuriken14": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV14") + 1) / 20; break;
            case "Shuriken15": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV15") + 1) / 20; break;
            case "Shuriken16": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV16") + 1) / 20; break;
            case "Shuriken17": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV17") + 1) / 20; break;
            case "Shuriken18": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV18") + 1) / 20; break;
            case "Shuriken19": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV19") + 1) / 20; break;
            case "Shuriken20": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV20") + 1) / 20; break;
            case "Shuriken21": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV21") + 1) / 20; break;
            case "Shuriken22": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV22") + 1) / 20; break;
            case "Shuriken23": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV23") + 1) / 20; break;
            case "Shuriken24": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV24") + 1) / 20; break;
            case "Shuriken25": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV25") + 1) / 20; break;
            case "Shuriken26": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV26") + 1) / 20; break;
            case "Shuriken27": attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV27") + 1) / 20; break;
        }
    }
    private void Update()
    {
        if (isStart)
        {
            Move(delta, rand);
        }
    }

    public void Move(Vector2 delta, int randomNum)
    {
        // Because delta is a unit vector from Num, the distance per frame is attackSpeed times the
        // frame time, whatever direction is set.
        transform.Translate(delta * Time.deltaTime * attackSpeed, Space.World);
        if (randomNum == 1)
        {
            // Spins at 1000 degrees per second; Random.Range(0, 2) from the retarget code yields 0
            // or 1, so both directions occur.
            transform.Rotate(Vector3.back * 1000f * Time.deltaTime);
        }
        else
        {
            transform.Rotate(Vector3.forward * 1000f * Time.deltaTime);
        }
    }
    /// <summary>
    /// Stores the movement state that Update reads next frame; pos is used as a direction, not a
    /// position.
    /// </summary>
    public void Num(bool isBool, Vector2 pos, int ran)
    {
        isStart = isBool;
        delta = pos;
        rand = ran;
    }
    /// <summary>
    /// The tag and layer checks are separate ifs, not else-if, so every test is made on each
    /// trigger.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Bubble")
        {
            attackCount = 0;
            isStart = false;
            // The shuriken is not despawned here; it tweens to the bubble's centre over one
            // second, and disabling both colliders stops further triggers between the pair.
            this.transform.DOMove(coll.transform.position, 1f);
            // Taking the shuriken out of the manager's list before notifying the manager keeps the
            // list in step with the objects still in flight.
            bm.shurikenList.Remove(this.transform);
            bm.MonsterShurikenRemoveQues();
            coll.GetComponent<CircleCollider2D>().enabled = false;
            cc.enabled = false;
        }
        if (coll.gameObject.tag == "Laser")
        {
            attackCount = 0;
            bm.ParticleCreate(transform.position);
            bm.shurikenList.Remove(this.transform);
            bm.MonsterShurikenRemoveQues();
            bm.DespawnObj(this.transform);
        }
        if (coll.gameObject.layer == LayerMask.NameToLayer("Monster"))
        {
            // Each monster contact uses up one hit; at zero the shuriken is removed and despawned.
            attackCount -= 1;
            bm.ParticleCreate(transform.position);
            if (attackCount <= 0)
            {
                bm.shurikenList.Remove(this.transform);
                bm.MonsterShurikenRemoveQues();
                bm.DespawnObj(this.transform);
            }
            // Searches a radius of 50 around the shuriken for the next target after a hit.
            touchDown = Physics2D.OverlapCircleAll(transform.position, 50f);
            if (touchDown != null)
            {
                // Filters in place: non-monster colliders and the monster just hit are set to
                // null, so only other monsters remain.
                for (int i = 0; i < touchDown.Length; i++)
                {
                    if (touchDown[i].gameObject.layer == LayerMask.NameToLayer("Monster"))
                    {
                        if (touchDown[i] == coll)
                        {
                            touchDown[i] = null;
                        }
                    }
                    else
                    {
                        touchDown[i] = null;
                    }
                }
                // Takes the first remaining entry in the order the overlap query returns them, not
                // the nearest one; Num then sends it along the normalized vector to that target.
                for (int i = 0; i < touchDown.Length; i++)
                {
                    if (touchDown[i] != null)
                    {
                        Vector2 toTarget = new Vector2(touchDown[i].GetComponentInParent<Transform>().transform.position.x, touchDown[i].GetComponentInParent<Transform>().transform.position.y) - new Vector2(transform.position.x, transform.position.y);
                        Num(true, toTarget.normalized, Random.Range(0, 2));
                        touchDown = null;
                        // Returns after the first retarget; if no other monster is found, the
                        // shuriken keeps its old direction.
                        return;
                    }
                }
            }
        }
        if (coll.gameObject.layer == LayerMask.NameToLayer("Wall"))
        {
            // After a wall contact it searches the wider radius of 200 and uses the same
            // filter-then-first-match steps to aim at a monster.
            touchDown = Physics2D.OverlapCircleAll(transform.position, 200f);
            if (touchDown != null)
            {
                for (int i = 0; i < touchDown.Length; i++)
                {
                    if (touchDown[i].gameObject.layer == LayerMask.NameToLayer("Monster"))
                    {
                        if (touchDown[i] == coll)
                        {
                            touchDown[i] = null;
                        }
                    }
                    else
                    {
                        touchDown[i] = null;
                    }
                }
                for (int i = 0; i < touchDown.Length; i++)
                {
                    if (touchDown[i] != null)
                    {
                        Vector2 toTarget = new Vector2(touchDown[i].GetComponentInParent<Transform>().transform.position.x, touchDown[i].GetComponentInParent<Transform>().transform.position.y) - new Vector2(transform.position.x, transform.position.y);
                        Num(true, toTarget.normalized, Random.Range(0, 2));
                        touchDown = null;
                        return;
                    }
                }
            }
        }
    }
}
