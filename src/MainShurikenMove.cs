/*
 * Drives the merge board: Update lets the player drag one shuriken collider inside a fixed
 * rectangle and, on release, merges it with an overlapping collider of the same tag. A merge
 * removes both objects through RemoveShuriken and passes the prefab index of their tag to
 * FastGrowStart. FastGrowStart updates counters, unlocks the collection entry the first time a
 * tier is reached, and spawns the next tier, or after a random fast-grow roll the tier after that.
 * NewShuriken and RemoveShuriken keep pf's list, total count and per-tag counters in step.
 * DogamActive needs ShurikensNameTextUpdate to have filled the name table first.
 */
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MainShurikenMove : MonoBehaviour {

    public TutorialManager tm;
    public SoundManager sm;

    /// <summary>
    /// Collider picked on press; it is kept between frames so the later drag and release frames act
    /// on the same object.
    /// </summary>
    public Collider2D touchUp;
    /// <summary>
    /// Colliders within 0.2 units of the released shuriken; the dragged one is among them, which is
    /// why the merge test compares objects.
    /// </summary>
    public Collider2D[] touchDown;
    public GameObject smoke;
    public GameObject fireSmoke;
    /// <summary>
    /// Static, so every instance shares it; it is set only when a press lands on a collider, and it
    /// gates the drag and release handling.
    /// </summary>
    public static bool bMouseButtonDown = false;

    private Vector3 wp;
    private Camera cm;
    private Prefs pf;
    private GameObject newShuriken;
    private ItemManager im;

    public Text[] dogamNameText;
    public GameObject[] dogams;
    private string[] shurikenName;
    public GameObject oneDogam;

    public GoogleManager gm;
    public QuestManager qm;
    public MainButton mb;

    public GameObject ShareBtn;

    void Awake()
    {
        // Prefs is read from the object tagged MainManager, which must exist when this component
        // awakes.
        pf = GameObject.FindWithTag("MainManager").GetComponent<Prefs>();
        cm = Camera.main;
        im = GetComponent<ItemManager>();
    }

    void Start()
    {
    }

    public void ShurikensNameTextUpdate()
    {
        // Slot n holds the localized name of collection entry n; the 28 slots let DogamActive read
        // up to index 27.
        shurikenName = new string[28];
        shurikenName[0] = LanguageManager.Instance.GetTextValue("BASIC SHURIKEN");
        shurikenName[1] = LanguageManager.Instance.GetTextValue("WIND SHURIKEN");
        shurikenName[2] = LanguageManager.Instance.GetTextValue("SWIRL SHURIKEN");
        shurikenName[3] = LanguageManager.Instance.GetTextValue("TRIANGLE SHURIKEN");
        shurikenName[4] = LanguageManager.Instance.GetTextValue("GEAR SHURIKEN");
        shurikenName[5] = LanguageManager.Instance.GetTextValue("COPPER SHURIKEN");
        shurikenName[6] = LanguageManager.Instance.GetTextValue("MOON SHURIKEN");
        shurikenName[7] = LanguageManager.Instance.GetTextValue("CLOVER SHURIKEN");
        shurikenName[8] = LanguageManager.Instance.GetTextValue("STEEL-CLOVER SHURIKEN");
        shurikenName[9] = LanguageManager.Instance.GetTextValue("ZEN SHURIKEN");
        shurikenName[10] = LanguageManager.Instance.GetTextValue("TEMPERED SHURIKEN");
        shurikenName[11] = LanguageManager.Instance.GetTextValue("DONUT SHURIKEN");
        shurikenName[12] = LanguageManager.Instance.GetTextValue("TWISTED SHURIKEN");
        shurikenName[13] = LanguageManager.Instance.GetTextValue("SNOWFLAKE SHURIKEN");
        shurikenName[14] = LanguageManager.Instance.GetTextValue("ARROW SHURIKEN");
        shurikenName[15] = LanguageManager.Instance.GetTextValue("SPIKE SHURIKEN");
        shurikenName[16] = LanguageManager.Instance.GetTextValue("TUBE SHURIKEN");
        shurikenName[17] = LanguageManager.Instance.GetTextValue("POISON SHURIKEN");
        shurikenName[18] = LanguageManager.Instance.GetTextValue("MAPLE SHURIKEN");
        shurikenName[19] = LanguageManager.Instance.GetTextValue("STAR SHURIKEN");
        shurikenName[20] = LanguageManager.Instance.GetTextValue("BLACKHOLE SHURIKEN");
        shurikenName[21] = LanguageManager.Instance.GetTextValue("SUN SHURIKEN");
        shurikenName[22] = LanguageManager.Instance.GetTextValue("FROZEN SHURIKEN");
        shurikenName[23] = LanguageManager.Instance.GetTextValue("AURORA SHURIKEN");
        shurikenName[24] = LanguageManager.Instance.GetTextValue("TUNDER SHURIKEN");
        shurikenName[25] = LanguageManager.Instance.GetTextValue("HYDRO SHURIKEN");
        shurikenName[26] = LanguageManager.Instance.GetTextValue("FLAME SHURIKEN");
        shurikenName[27] = LanguageManager.Instance.GetTextValue("RUBY SHURIKEN");
    }

    public void DogamDestroy()
    {
        // Hides both the local single-entry panel and the one held by pf.
        oneDogam.SetActive(false);
        pf.oneDogam.SetActive(false);
    }

    /// <summary>
    /// Shows the entry one above the merged index i: for i = 0 it activates dogams[1] and writes
    /// "2. " plus shurikenName[1] into both labels. The share button is hidden here, and
    /// FastGrowStart turns it back on after this call.
    /// </summary>
    public void DogamActive(int i)
    {
        DogamDestroy();

        ShareBtn.SetActive(false);

        oneDogam.SetActive(true);

        for (int a = 0; a < dogams.Length; ++a)
        {
            dogams[a].SetActive(false);
        }
        dogams[i + 1].SetActive(true);
        dogamNameText[0].text = (i + 2) + ". " + shurikenName[i + 1];
        dogamNameText[1].text = (i + 2) + ". " + shurikenName[i + 1];
    }

    public void FastGrowOk(int i, Vector2 pos)
    {
        // Fast-grow result: NewShuriken adds one to its argument, so i + 1 spawns shurikenPrefab[i
        // + 2], two tiers above the merged pair, with the fire smoke effect.
        NewShuriken(i + 1, pos);
        Smoke(fireSmoke, pos);
    }

    public void FastGrowNo(int i, Vector2 pos)
    {
        // Normal result: spawns shurikenPrefab[i + 1], one tier above the merged pair.
        NewShuriken(i, pos);
        Smoke(smoke, pos);
    }

    void Update()
    {
        // Input is ignored while a panel is open, and frames with two or more touches are skipped.
        if (!mb.isPanel)
        {
            if (Input.touchCount < 2)
            {
                wp = cm.ScreenToWorldPoint(Input.mousePosition);
                // Press: the collider under the pointer becomes the drag target; a miss leaves the
                // flag false, so drag and release do nothing.
                if (Input.GetMouseButtonDown(0))
                {
                    touchUp = Physics2D.OverlapPoint(wp);
                    if (touchUp != null)
                    {
                        bMouseButtonDown = true;
                    }
                }
                else if (bMouseButtonDown && Input.GetMouseButtonUp(0))
                {
                    // Release: the flag is cleared first, so a later release cannot merge the same
                    // target again.
                    bMouseButtonDown = false;

                    if (touchUp != null && !touchUp.GetComponent<MainShurikenCtrl>().isMargnet)
                    {
                        // Stops any running tween on the dragged object so it does not move after
                        // the drop.
                        touchUp.transform.DOKill();
                        touchDown = Physics2D.OverlapCircleAll(touchUp.transform.position, 0.2f);
                        for (int i = 0; i < touchDown.Length; ++i)
                        {
                            if (!touchDown[i].GetComponent<MainShurikenCtrl>().isMargnet)
                            {
                                // A pair merges only with the same tag and two distinct objects,
                                // and never when the tag is Shuriken27.
                                if ((touchUp.gameObject.tag == touchDown[i].gameObject.tag) && (touchUp.gameObject != touchDown[i].gameObject) && (touchUp.gameObject.tag != "Shuriken27"))
                                {
                                    // Destroy is deferred to the end of the frame, so
                                    // touchUp.transform.position is still readable below after
                                    // removal.
                                    RemoveShuriken(touchUp.gameObject);
                                    RemoveShuriken(touchDown[i].gameObject);

                                    // The first prefab whose tag matches gives the merged tier
                                    // index. Returning ends the frame, so at most one pair merges
                                    // per release.
                                    for (int a = 0; a < pf.shurikenPrefab.Length; ++a)
                                    {
                                        if (pf.shurikenPrefab[a].gameObject.tag == touchUp.gameObject.tag)
                                        {
                                            FastGrowStart(a, touchUp.transform.position);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (bMouseButtonDown && touchUp != null && !touchUp.GetComponent<MainShurikenCtrl>().isMargnet)
                {
                    // Drag clamps the object to x in [-2.5, 2.5] and y in [-3.8, 2.6]. Past a
                    // corner it snaps to that corner. Past a side edge x keeps its last value
                    // while y follows the pointer, so pointer (3, 0) keeps the old x and sets y =
                    // 0. Past the top or bottom, y is held in the same way.
                    if (wp.x >= 2.5f && wp.y <= -3.8f)
                    {
                        touchUp.transform.position = new Vector2(2.5f, -3.8f);
                        return;
                    }
                    else if (wp.x >= 2.5f && wp.y >= 2.6f)
                    {
                        touchUp.transform.position = new Vector2(2.5f, 2.6f);
                        return;
                    }
                    else if (wp.x <= -2.5f && wp.y <= -3.8f)
                    {
                        touchUp.transform.position = new Vector2(-2.5f, -3.8f);
                        return;
                    }
                    else if (wp.x <= -2.5f && wp.y >= 2.6f)
                    {
                        touchUp.transform.position = new Vector2(-2.5f, 2.6f);
                        return;
                    }
                    else if (wp.x >= 2.5f || wp.x <= -2.5f)
                    {
                        touchUp.transform.position = new Vector2(touchUp.transform.position.x, wp.y);
                        return;
                    }
                    else if (wp.y >= 2.6f || wp.y <= -3.8f)
                    {
                        touchUp.transform.position = new Vector2(wp.x, touchUp.transform.position.y);
                        return;
                    }

                    // Inside the rectangle the object follows the pointer exactly.
                    touchUp.transform.position = new Vector2(wp.x, wp.y);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// i is the prefab index of the two merged shurikens; shurikenPrefab[i + 1] must exist, and [i
    /// + 2] as well when fast grow fires.
    /// </summary>
    public void FastGrowStart(int i, Vector2 pos)
    {
        pf.CountPlus("QuestBasicShurikenCount", 1);
        pf.CountPlus("QuestIntermediateShurikenCount", 1);
        pf.CountPlus("QuestAdvancedShurikenCount", 1);
        pf.CountPlus("RankShurikenCount", 1);
        qm.QuestShurikenCountUp();

        // ItemName.fastGrow converts to its name, so the key is fastGrowPRICE; a stored value
        // below 1 turns fast grow off further down.
        ObscuredInt fastGrowPrice = ObscuredPrefs.GetInt(ItemName.fastGrow + "PRICE", 0);

        // The first creation of tier i + 1 stores a flag, saves, opens its collection entry and
        // enables sharing.
        ObscuredBool isDogam = ObscuredPrefs.GetBool("BOOL" + pf.shurikenPrefab[i + 1].tag, false);
        if (!isDogam)
        {
            isDogam = true;
            ObscuredPrefs.SetBool("BOOL" + pf.shurikenPrefab[i + 1].tag, isDogam);
            ObscuredPrefs.Save();
            DogamActive(i);

            ShareBtn.SetActive(true);

            // Achievement calls scale with the tier: an i of 18 or more triggers all four, 13 to
            // 17 three, 8 to 12 two, 3 to 7 one, and below 3 none.
            if (i >= 18)
            {
                gm.AchiveMentSuccess1();
                gm.AchiveMentSuccess2();
                gm.AchiveMentSuccess3();
                gm.AchiveMentSuccess4();
            }
            else if (i >= 13)
            {
                gm.AchiveMentSuccess1();
                gm.AchiveMentSuccess2();
                gm.AchiveMentSuccess3();
            }
            else if (i >= 8)
            {
                gm.AchiveMentSuccess1();
                gm.AchiveMentSuccess2();
            }
            else if (i >= 3)
            {
                gm.AchiveMentSuccess1();
            }

            pf.DogamCreate();
            pf.ShurikenBuyPanel();
        }

        // Fast grow needs the stored flag keyed BOOLShuriken plus i + 2, a price of at least 1, a
        // winning roll and the on/off setting left on; if any of these fails, the normal tier
        // spawns.
        ObscuredBool isFastGrow = ObscuredPrefs.GetBool("BOOLShuriken" + (i + 2), false);
        if (isFastGrow)
        {
            if (fastGrowPrice >= 1)
            {
                int itemFastGrow = ObscuredPrefs.GetInt("FASTGROWPERSENT", 0);
                int artifactFastGrow = ObscuredPrefs.GetInt("ArtifactFastGrow", 0);
                // The roll runs from 1 to 100 inclusive and wins only when the summed percent is
                // strictly greater. A sum of 30 wins on rolls 1 to 29, which is 29 percent; 0
                // never wins and 101 or more always does.
                int roll = UnityEngine.Random.Range(1, 101);
                if (itemFastGrow + artifactFastGrow > roll)
                {
                    ObscuredBool fastGrowOnOff = ObscuredPrefs.GetBool("FASTGROWONOFF", true);
                    if (!fastGrowOnOff)
                        FastGrowNo(i, pos);
                    else
                        FastGrowOk(i, pos);
                }
                else
                    FastGrowNo(i, pos);
            }
            else
            {
                FastGrowNo(i, pos);
            }
        }
        else
        {
            FastGrowNo(i, pos);
        }

        // Runs after either spawn path: it plays the sound, hides the tutorial hand and advances
        // the tutorial text.
        sm.CreateSound();
        tm.finger.SetActive(false);
        tm.isBool = true;
        tm.TutoTextStart();
    }

    public void NewShuriken(int shurikenPrefabs, Vector2 newPos)
    {
        // Argument n spawns shurikenPrefab[n + 1] and adds 1 to the counter keyed Shuriken plus n
        // + 1; the new object joins pf.shurikenList and the total count is refreshed.
        newShuriken = Instantiate(pf.shurikenPrefab[shurikenPrefabs + 1], newPos, Quaternion.identity) as GameObject;
        pf.shurikenList.Add(newShuriken);

        pf.CountPlus("Shuriken" + (shurikenPrefabs + 1), 1);

        pf.shurikenCount++;
        pf.ShurikenCountText();
    }

    public void RemoveShuriken(GameObject delShuriken)
    {
        // Mirror of NewShuriken: drops the object from the list and total, subtracts 1 from the
        // counter keyed by its tag, then destroys it.
        pf.shurikenList.Remove(delShuriken);
        pf.shurikenCount--;

        pf.CountSub(delShuriken.gameObject.tag, 1);
        Destroy(delShuriken.gameObject);
        pf.ShurikenCountText();
    }

    public void Smoke(GameObject p, Vector2 pos)
    {
        // Spawns a one-off effect at pos and destroys it after 2 seconds.
        GameObject obj = Instantiate(p, pos, Quaternion.identity) as GameObject;
        Destroy(obj.gameObject, 2f);
    }

    /// <summary>
    /// Used only for its name, as a key prefix.
    /// </summary>
    public enum ItemName
    {
        fastGrow,
    }
}
