/*
 * Drives a thrown shuriken. Once Num hands it a direction, it flies and spins every frame. Each
 * trigger contact with a Monster-layer collider uses up one of its hits until it is handed back to
 * the BattleManager. After a monster or wall contact, it scans a 50-unit circle and turns toward
 * the first other monster found. OnEnable clears the flight flag and resets the hit count, so Num
 * must be called after each enable before it moves.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ShurikenMove : MonoBehaviour 
{
    /// <summary>
    /// Hits left before despawn. OnEnable overwrites it for tags Shuriken0 to Shuriken27; any other
    /// tag keeps its current value, which starts at 1.
    /// </summary>
    public int attackCount = 1;
    public Collider2D[] touchDown;
    private BattleManager bm; // 전투관리자

    /// <summary>
    /// Distance per second along the direction vector; Start raises it once by a saved percentage
    /// bonus.
    /// </summary>
    private ObscuredFloat attackSpeed = 8f;
    public bool isStart;
    private Vector2 delta;
    private int rand;
    public bool isTouch;

    void Awake()
    {
        bm = GameObject.FindWithTag("BattleManager").GetComponent<BattleManager>();
    }

	// Use this for initialization
	void Start () 
    {
        // Adds the saved percentage to the base speed, e.g. 8 + 8 * 25 / 100 = 10 for a 25 percent
        // bonus. Start runs once per object, so re-enabling does not stack the bonus.
        attackSpeed = attackSpeed + (attackSpeed * ObscuredPrefs.GetInt("ArtifactShurikenSpeed", 0) / 100); 
    }

	void OnEnable () 
    {
        // Movement stays off until Num is called again.
        isStart = false;
        isTouch = false;
        
        // Every case gives 3 plus one extra hit per 20 levels, using integer division: level 0
        // gives 3 + 1 / 20 = 3, level 19 gives 4 and level 39 gives 5.
        switch(tag)
        {
            case "Shuriken0":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV0" , 0) + 1) / 20;
                break;

            case "Shuriken1":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV1", 0) + 1) / 20;
                break;

            case "Shuriken2":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV2", 0) + 1) / 20;
                break;

            case "Shuriken3":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV3", 0) + 1) / 20;
                break;

            case "Shuriken4":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV4", 0) + 1) / 20;
                break;

            case "Shuriken5":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV5", 0) + 1) / 20;
                break;

            case "Shuriken6":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV6", 0) + 1) / 20;
                break;

            case "Shuriken7":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV7", 0) + 1) / 20;
                break;

            case "Shuriken8":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV8", 0) + 1) / 20;
                break;

            case "Shuriken9":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV9", 0) + 1) / 20;
                break;

            case "Shuriken10":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV10", 0) + 1) / 20;
                break;

            case "Shuriken11":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV11", 0) + 1) / 20;
                break;

            case "Shuriken12":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV12", 0) + 1) / 20;
                break;

            case "Shuriken13":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV13", 0) + 1) / 20;
                break;

            case "Shuriken14":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV14", 0) + 1) / 20;
                break;

            case "Shuriken15":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV15", 0) + 1) / 20;
                break;

            case "Shuriken16":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV16", 0) + 1) / 20;
                break;

            case "Shuriken17":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV17", 0) + 1) / 20;
                break;

            case "Shuriken18":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV18", 0) + 1) / 20;
                break;

            case "Shuriken19":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV19", 0) + 1) / 20;
                break;

            case "Shuriken20":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV20", 0) + 1) / 20;
                break;

            case "Shuriken21":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV21", 0) + 1) / 20;
                break;

            case "Shuriken22":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV22", 0) + 1) / 20;
                break;

            case "Shuriken23":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV23", 0) + 1) / 20;
                break;

            case "Shuriken24":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV24", 0) + 1) / 20;
                break;

            case "Shuriken25":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV25", 0) + 1) / 20;
                break;

            case "Shuriken26":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV26", 0) + 1) / 20;
                break;

            case "Shuriken27":
                attackCount = 3 + (ObscuredPrefs.GetInt("ShurikenLV27", 0) + 1) / 20;
                break;
         }
	}

    void Update()
    {
        // Direction and spin come from the last Num call.
        if (isStart)
            Move(delta, rand);

    }

    public void Move(Vector2 delta, int randomNum)
    {
        // Moves in world space so the spin applied below does not bend the path; with a unit delta
        // this covers attackSpeed units per second.
        transform.Translate(delta * Time.deltaTime * attackSpeed, Space.World);
        // A value of 1 spins about -z and any other value about +z, both at 1000 degrees per
        // second.
        if (randomNum == 1)
        {
            transform.Rotate(Vector3.back * 1000f * Time.deltaTime);
        }
        else
        {
            transform.Rotate(Vector3.forward * 1000f * Time.deltaTime);
        }
    }

    /// <summary>
    /// Sets whether the shuriken flies, its direction vector and its spin choice; the retarget code
    /// below passes a normalized vector and 0 or 1.
    /// </summary>
    public void Num(bool isBool ,Vector2 pos, int ran)
    {
        isStart = isBool;
        delta = pos;
        rand = ran;

    }

	void OnTriggerEnter2D(Collider2D coll)
    {

        if(coll.gameObject.layer == LayerMask.NameToLayer("Monster"))
        {
            // Each monster contact uses one hit. At zero the shuriken is removed from the
            // BattleManager's list, MonsterShurikenRemoveQues is called and the object is
            // despawned.
            attackCount -= 1;
            if (attackCount <= 0)
            {
                bm.shurikenList.Remove(transform);
                bm.MonsterShurikenRemoveQues();
                
                bm.DespawnObj(transform);
            }

            
            // Gathers every collider within radius 50 of the shuriken as candidate new targets.
            touchDown = Physics2D.OverlapCircleAll(transform.position, 50);
            if (touchDown != null)
            {
                
                // Clears each entry that is not on the Monster layer, plus the monster just hit,
                // so the next loop picks a different monster.
                for (int i = 0; i < touchDown.Length; i++)
                {
                    if (touchDown[i].gameObject.layer == LayerMask.NameToLayer("Monster"))
                    {
                        if (touchDown[i] == coll)
                            touchDown[i] = null;
                    }
                    else
                        touchDown[i] = null;


                }

                // Heads for the first remaining monster with a random spin, since Random.Range(0,
                // 2) yields 0 or 1. If none remain, the shuriken keeps its current direction.
                for (int i = 0; i < touchDown.Length; i++)
                {
                    if (touchDown[i] != null)
                    {
                        // GetComponentInParent checks the collider's own object first, so this
                        // aims at that object's position.
                        Vector2 normVector = (new Vector2(touchDown[i].GetComponentInParent<Transform>().transform.position.x, touchDown[i].GetComponentInParent<Transform>().transform.position.y) - new Vector2(transform.position.x, transform.position.y)).normalized;
                        Num(true, normVector, Random.Range(0, 2));

                        touchDown = null;
                        return;
                    }

                }
            }
        }

        // A wall contact costs no hit; it only redirects the shuriken the same way as after a
        // monster contact.
        if (coll.gameObject.layer == LayerMask.NameToLayer("Wall"))
        {
            touchDown = Physics2D.OverlapCircleAll(transform.position, 50);
            if (touchDown != null)
            {

                for (int i = 0; i < touchDown.Length; i++)
                {
                    if (touchDown[i].gameObject.layer == LayerMask.NameToLayer("Monster"))
                    {
                        if (touchDown[i] == coll)
                            touchDown[i] = null;
                    }
                    else
                        touchDown[i] = null;


                }

                for (int i = 0; i < touchDown.Length; i++)
                {
                    if (touchDown[i] != null)
                    {
                        Vector2 normVector = (new Vector2(touchDown[i].GetComponentInParent<Transform>().transform.position.x, touchDown[i].GetComponentInParent<Transform>().transform.position.y) - new Vector2(transform.position.x, transform.position.y)).normalized;
                        Num(true, normVector, Random.Range(0, 2));

                        touchDown = null;
                        return;
                    }

                }
            }
        }
    }
}
