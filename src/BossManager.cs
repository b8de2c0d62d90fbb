/*
 * Runs a boss battle scene: it lays out the player's owned shurikens as pooled objects, lets the
 * player drag one and flick it upward to throw it, and grants rewards when another component calls
 * one of the boss-death methods. Throwing is driven from Update, which carries touchUp, wp, skPos
 * and the static bMouseButtonDown across frames, while the TimePos coroutine samples the pointer
 * in the background. Counts, flags and timers are kept in ObscuredPrefs, and effects come from
 * three SpawnPool instances and DOTween animations. Awake sets the language and label texts before
 * Start loads counters, places shurikens and starts the once-per-second ad timer.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using PathologicalGames;
using SmartLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BossManager : MonoBehaviour
{
    /// <summary>
    /// Collider found under the pointer on the last accepted press; it stays set after release and
    /// is what later frames drag, release and throw.
    /// </summary>
    public Collider2D touchUp;

    private Camera cm;

    /// <summary>
    /// Static, so one flag is shared by every instance and visible to other classes; it is true
    /// from an accepted press until release or a throw, and it also keeps the TimePos loop running.
    /// </summary>
    public static bool bMouseButtonDown = false;

    /// <summary>
    /// Pointer position in world space, refreshed on each held frame and on release; ShurikenTrans
    /// takes the throw direction from it.
    /// </summary>
    private Vector3 wp;
    /// <summary>
    /// Pointer position sampled by TimePos every 0.2 seconds, so it trails wp and serves as the
    /// start point of a flick.
    /// </summary>
    private Vector2 skPos;
    public GameObject[] shuriken;
    public GameObject smoke;
    /// <summary>
    /// Reused as the loop bound for each shuriken type while ShurikenCreate places them.
    /// </summary>
    private ObscuredInt shurikenPrefs;

    public Vector2 pos;

    private GameObject newShuriken;

    public BattlePrefs bp;

    public BattleSoundManager BSM;

    public Text shurikenCountText;
    /// <summary>
    /// Total of owned shurikens summed by ShurikenCountText; it is never reset, so that method
    /// expects a single call.
    /// </summary>
    private int shurikenCount = 0;
    
    /// <summary>
    /// sp holds shurikens and smoke, uiSp the damage texts, and coinSp the flying coins.
    /// </summary>
    public SpawnPool sp;
    public SpawnPool uiSp;
    public SpawnPool coinSp;

    private Transform coinUiTr;

    /// <summary>
    /// Read by MonsterShurikenRemoveOk only to test whether it is empty; nothing in this class adds
    /// to it.
    /// </summary>
    public List<Transform> monsterList = new List<Transform>();

    ObscuredInt createCount;
    ObscuredInt createMaxCount;

    /// <summary>
    /// Seconds accumulated by Cooltime toward createTime; set back to zero whenever a charge is
    /// added.
    /// </summary>
    ObscuredFloat time;
    ObscuredFloat createTime;

    /// <summary>
    /// Number of SlimeDeath calls; the slime boss counts as cleared at 32.
    /// </summary>
    public ObscuredInt slimeCount = 0;

    public ObscuredBool isAutoAttackOnOff;

    public Sprite[] autoAttackOnOffSp;

    public Text rubyText;

    public Canvas cavas;

    private bool gameOver = false;

    public Image backgroundUp;
    public Image backgroundDown;

    public Sprite[] bgUp;
    public Sprite[] bgDown;

    public Image blackBackground;

    public GameObject backUi;

    public GameObject victoryUi;
    public GameObject failUi;

    public Text backText;
    public Text backText2;
    public Text backText3;

    public Text battleText;
    public Text battleText2;

    public Text strongText;
    public Text strongYesText;
    public Text strongNoText;

    public GameObject backUi2;

    public Text failText;

    public GameObject ruby;
    public Transform rubyUiTr;
    public Transform rubyPos;

    public GameObject gold;
    public Transform goldUiTr;
    public Transform goldPos;

    #region 기본데미지
    /// <summary>
    /// Awake assigns the same values again, so anything set in the Inspector is replaced at
    /// runtime.
    /// </summary>
    public long[] damage = { 1, 2, 4, 7, 11, 16, 22, 32, 44, 64, 88, 128, 176, 256, 352, 512, 704, 1024, 1408, 2048, 2816, 4096, 5632, 8192, 11264, 16384, 22528, 32768 };
    #endregion

    public List<Transform> shurikenList = new List<Transform>();

    /// <summary>
    /// Critical-hit text color: full red with green and blue at 30 on the 0 to 255 scale.
    /// </summary>
    Color redColor = new Color(1, 30f / 255f, 30f / 255f);



    void Awake()
    {
        // Keeps the screen from dimming during battle.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Needs an active object tagged CoinUi in the scene; without one FindWithTag returns null
        // and this line throws.
        coinUiTr = GameObject.FindWithTag("CoinUi").GetComponent<Transform>();

        cm = Camera.main;

        // Needs a BattleSoundManager on the main camera, and replaces anything assigned to BSM in
        // the Inspector.
        BSM = Camera.main.GetComponent<BattleSoundManager>();

        #region 언어 예외처리
        damage = new long[] { 1, 2, 4, 7, 11, 16, 22, 32, 44, 64, 88, 128, 176, 256, 352, 512, 704, 1024, 1408, 2048, 2816, 4096, 5632, 8192, 11264, 16384, 22528, 32768 };
        // Language indices 0..9 map to the methods below, and any other value falls back to
        // English.
        string st = ObscuredPrefs.GetInt("Language", 0).ToString();

        switch (st)
        {
            case "0":
                English();
                break;
            case "1":
                China();
                break;
            case "2":
                Japan();
                break;
            case "3":
                Spanish();
                break;
            case "4":
                German();
                break;
            case "5":
                French();
                break;
            case "6":
                Italian();
                break;
            case "7":
                Portuguese();
                break;
            case "8":
                Turkish();
                break;
            case "9":
                Korea();
                break;
            default:
                English();
                break;
        }
        #endregion
    }

    #region 언어바꾸기
    /// <summary>
    /// Reads every label from the currently loaded language, so it must run after ChangeLanguage;
    /// each language method below does exactly that pair.
    /// </summary>
    public void TextUpdate()
    {
        backText.text = LanguageManager.Instance.GetTextValue("EXIT");
        backText2.text = LanguageManager.Instance.GetTextValue("EXIT");
        backText3.text = LanguageManager.Instance.GetTextValue("EXIT");

        battleText.text = LanguageManager.Instance.GetTextValue("BATTLE OVER");
        battleText2.text = LanguageManager.Instance.GetTextValue("BATTLE OVER");

        strongText.text = LanguageManager.Instance.GetTextValue("BACK TO MAIN?");
        strongYesText.text = LanguageManager.Instance.GetTextValue("YES");
        strongNoText.text = LanguageManager.Instance.GetTextValue("NO");

        failText.text = LanguageManager.Instance.GetTextValue("MAKE SHURIKENS AND UPGRADE THEM!");
    }

    public void Korea()
    {
        LanguageManager.Instance.ChangeLanguage("ko-KR");
        TextUpdate();
    }

    public void English()
    {
        LanguageManager.Instance.ChangeLanguage("en");
        TextUpdate();
    }

    public void China()
    {
        LanguageManager.Instance.ChangeLanguage("zh-CN");
        TextUpdate();
    }

    public void Japan()
    {
        LanguageManager.Instance.ChangeLanguage("ja-JP");
        TextUpdate();
    }

    public void Spanish()
    {
        LanguageManager.Instance.ChangeLanguage("es");
        TextUpdate();
    }

    public void German()
    {
        LanguageManager.Instance.ChangeLanguage("de");
        TextUpdate();
    }

    public void French()
    {
        LanguageManager.Instance.ChangeLanguage("fr");
        TextUpdate();
    }

    public void Italian()
    {
        LanguageManager.Instance.ChangeLanguage("it");
        TextUpdate();
    }

    public void Portuguese()
    {
        LanguageManager.Instance.ChangeLanguage("pt-BR");
        TextUpdate();
    }

    public void Turkish()
    {
        LanguageManager.Instance.ChangeLanguage("tr");
        TextUpdate();
    }
    #endregion

    #region 보상 생성

    /// <summary>
    /// After 0.1 seconds a ruby copy appears at rubyPos, the sound plays and the copy flies to the
    /// ruby counter over 0.7 seconds, then rubyCtrl finishes the sequence. The ruby amount itself
    /// is added earlier by the boss-death method, not here.
    /// </summary>
    IEnumerator RubyCreate()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject obj = Instantiate(ruby, rubyPos.position, Quaternion.identity) as GameObject;
        BSM.RubySound();
        obj.transform.DOMove(rubyUiTr.position, 0.7f);
        StartCoroutine(rubyCtrl(obj, 0.7f));
    }

    /// <summary>
    /// Waits a fixed 0.7 seconds to match the flight tween, whatever the time argument is. It then
    /// destroys the copy, pulses the counter to scale 1.5 and back over 0.2 seconds each, and calls
    /// bp.RubyCreate.
    /// </summary>
    public IEnumerator rubyCtrl(GameObject obj, float time)
    {
        yield return new WaitForSeconds(0.7f);
        Destroy(obj);
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(rubyUiTr.DOScale(1.5f, 0.2f));
        mySequence.Append(rubyUiTr.DOScale(1f, 0.2f));
        bp.RubyCreate();
    }

    /// <summary>
    /// Same flow as RubyCreate but for gold and without a sound; goldCtrl ends by calling
    /// bp.CoinCreate.
    /// </summary>
    IEnumerator GoldCreate()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject obj = Instantiate(gold, goldPos.position, Quaternion.identity) as GameObject;
        obj.transform.DOMove(goldUiTr.position, 0.7f);
        StartCoroutine(goldCtrl(obj, 0.7f));
    }

    public IEnumerator goldCtrl(GameObject obj, float time)
    {
        yield return new WaitForSeconds(0.7f);
        Destroy(obj);
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(goldUiTr.DOScale(1.5f, 0.2f));
        mySequence.Append(goldUiTr.DOScale(1f, 0.2f));
        bp.CoinCreate();
    }
    #endregion

    // Use this for initialization
    void Start()
    {
        ShurikenCountText();
        CreateReset();
        RubyTextUpdate();

        isAutoAttackOnOff = ObscuredPrefs.GetBool("AUTOATTACKONOFF", true);
        // Starts the endless ad timer, which stops only when this object is destroyed or
        // deactivated.
        StartCoroutine(TimeCount());
        ShurikenCreate();

        slimeCount = 0;
    }

    /// <summary>
    /// Each boss-death method follows the same pattern. It shows the victory UI, adds 10 rubies and
    /// a boss-specific coin amount at once, and plays both reward flights. It then sets that boss's
    /// clear flag and its TimeManager timer to 600, saving each.
    /// </summary>
    public void ShieldSlimeDeath()
    {
        victoryUi.SetActive(true);
        bp.CountPlus("RUBY", 10);
        bp.CountPlusLong("COIN", 50000);
        StartCoroutine(RubyCreate());
        StartCoroutine(GoldCreate());

        ObscuredPrefs.SetBool("ShieldSlimeBossClear", true);
        ObscuredPrefs.Save();

        TimeManager.Instance.BossTime0 = 600;
        TimeManager.Instance.Save();
    }

    /// <summary>
    /// Counts one slime per call; the reward block runs on the 32nd call and on every call after
    /// it.
    /// </summary>
    public void SlimeDeath()
    {
        slimeCount++;
        if (slimeCount >= 32)
        {
            victoryUi.SetActive(true);
            bp.CountPlus("RUBY", 10);
            bp.CountPlusLong("COIN", 100000);
            StartCoroutine(RubyCreate());
            StartCoroutine(GoldCreate());

            ObscuredPrefs.SetBool("SlimeBossClear", true);
            ObscuredPrefs.Save();

            TimeManager.Instance.BossTime1 = 600;
            TimeManager.Instance.Save();
        }
    }

    public void DinoDeath()
    {
        victoryUi.SetActive(true);
        bp.CountPlus("RUBY", 10);
        bp.CountPlusLong("COIN", 250000);
        StartCoroutine(RubyCreate());
        StartCoroutine(GoldCreate());

        ObscuredPrefs.SetBool("DinoBossClear", true);
        ObscuredPrefs.Save();

        TimeManager.Instance.BossTime2 = 600;
        TimeManager.Instance.Save();
    }

    public void HideDinoDeath()
    {
        victoryUi.SetActive(true);
        bp.CountPlus("RUBY", 10);
        bp.CountPlusLong("COIN", 500000);
        StartCoroutine(RubyCreate());
        StartCoroutine(GoldCreate());

        ObscuredPrefs.SetBool("HideDinoBossClear", true);
        ObscuredPrefs.Save();

        TimeManager.Instance.BossTime3 = 600;
        TimeManager.Instance.Save();
    }

    public void ChangeMonDeath()
    {
        victoryUi.SetActive(true);
        bp.CountPlus("RUBY", 10);
        bp.CountPlusLong("COIN", 800000);
        StartCoroutine(RubyCreate());
        StartCoroutine(GoldCreate());

        ObscuredPrefs.SetBool("ChangeMonBossClear", true);
        ObscuredPrefs.Save();

        TimeManager.Instance.BossTime4 = 600;
        TimeManager.Instance.Save();
    }

    public void AlienDeath()
    {
        victoryUi.SetActive(true);
        bp.CountPlus("RUBY", 10);
        bp.CountPlusLong("COIN", 1500000);
        StartCoroutine(RubyCreate());
        StartCoroutine(GoldCreate());

        ObscuredPrefs.SetBool("AlienBossClear", true);
        ObscuredPrefs.Save();

        TimeManager.Instance.BossTime5 = 600;
        TimeManager.Instance.Save();
    }

    public void WhaleDeath()
    {
        victoryUi.SetActive(true);
        bp.CountPlus("RUBY", 10);
        bp.CountPlusLong("COIN", 2000000);
        StartCoroutine(RubyCreate());
        StartCoroutine(GoldCreate());

        ObscuredPrefs.SetBool("WhaleBossClear", true);
        ObscuredPrefs.Save();

        TimeManager.Instance.BossTime6 = 600;
        TimeManager.Instance.Save();
    }


    #region 코인
    /// <summary>
    /// Once per second, for each ad slot 0 and 1 whose ADS flag is set, it decrements the stored
    /// ADSTIMECOUNT (default 300) and saves. When the count drops below zero, the flag clears and
    /// the count returns to 300. Example: from a stored 300 the flag stays on for 301 ticks,
    /// because the tick that reaches -1 is the one that clears it. Slot 0 is the one GoldPlus
    /// checks for doubled coins.
    /// </summary>
    IEnumerator TimeCount()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            if (ObscuredPrefs.GetBool("ADS" + 0, false))
            {
                ObscuredInt timeCountCoin = ObscuredPrefs.GetInt("ADSTIMECOUNT" + 0, 300);
                timeCountCoin--;

                ObscuredPrefs.SetInt("ADSTIMECOUNT" + 0, timeCountCoin);
                if (timeCountCoin < 0)
                {
                    ObscuredPrefs.SetBool("ADS" + 0, false);
                    ObscuredPrefs.SetInt("ADSTIMECOUNT" + 0, 300);
                }

                ObscuredPrefs.Save();
            }

            if (ObscuredPrefs.GetBool("ADS" + 1, false))
            {
                ObscuredInt timeCountDia = ObscuredPrefs.GetInt("ADSTIMECOUNT" + 1, 300);
                timeCountDia--;
                ObscuredPrefs.SetInt("ADSTIMECOUNT" + 1, timeCountDia);
                if (timeCountDia < 0)
                {
                    ObscuredPrefs.SetBool("ADS" + 1, false);
                    ObscuredPrefs.SetInt("ADSTIMECOUNT" + 1, 300);
                }
                ObscuredPrefs.Save();
            }
        }
    }
    #endregion

    #region null 표창배열 만들기

    /// <summary>
    /// The "n0" format shows the count with no decimals and with the current culture's group
    /// separators.
    /// </summary>
    public void RubyTextUpdate()
    {
        rubyText.text = ObscuredPrefs.GetInt("RUBY", 0).ToString("n0");
    }

    /// <summary>
    /// Loads the creation settings with defaults 0, 5 and 7 seconds; Cooltime compares against
    /// createMaxCount and createTime from here.
    /// </summary>
    public void CreateReset()
    {
        createCount = ObscuredPrefs.GetInt("CREATECOUNT", 0);
        createMaxCount = ObscuredPrefs.GetInt("CREATEMAXCOUNT", 5);

        createTime = ObscuredPrefs.GetFloat("CREATETIME", 7);
    }

    /// <summary>
    /// Called every frame from Update. While ShurikenDataManager's CreateCount is below
    /// createMaxCount, it adds frame time and, once the total passes createTime, adds one to that
    /// count and restarts from zero. Example: with createTime 7, about seven seconds of frames pass
    /// per added count. Frames where Update returns early skip this.
    /// </summary>
    void Cooltime()
    {
        if (ShurikenDataManager.Instance.CreateCount >= createMaxCount)
        {
            return;
        }
        else
        {
            if (time <= createTime)
            {
                time += Time.deltaTime;
            }
            else
            {
                time = 0;
                ShurikenDataManager.Instance.CreateCount += 1;
            }
        }
    }

    #endregion

    #region 이펙트 생성
    /// <summary>
    /// Spawns a pooled smoke effect at pos and returns it to the pool after 0.5 seconds.
    /// </summary>
    public void ParticleCreate(Vector2 pos)
    {
        Transform obj = sp.Spawn("smoke", pos, Quaternion.identity);
        StartCoroutine(ParticleOff(obj, 0.5f));
    }
    public IEnumerator ParticleOff(Transform obj, float t)
    {
        yield return new WaitForSeconds(t);
        sp.Despawn(obj);
    }

    /// <summary>
    /// Lets other components return objects to the main pool sp.
    /// </summary>
    public void DespawnObj(Transform obj)
    {
        sp.Despawn(obj);
    }
    #endregion

    #region 데미지 이펙트 생성
    /// <summary>
    /// Takes a DamageText from uiSp, places it at pos at unit scale, and colors it red for critical
    /// hits or white otherwise. The color is set on every spawn so a reused text never keeps a
    /// previous color. The text goes back to the pool after 0.7 seconds.
    /// </summary>
    public void UICreate(Vector2 pos, string st, bool cri)
    {
        Transform obj = uiSp.Spawn("DamageText");
        obj.position = pos;
        obj.localScale = Vector2.one;
        StartCoroutine(UiOff(obj, 0.7f));
        Text uiText = obj.GetComponent<Text>();
        if (cri == true)
        {
            uiText.text = st.ToString();
            uiText.color = redColor;
        }
        else
        {
            uiText.color = Color.white;
            uiText.text = st.ToString();
        }
    }
    IEnumerator UiOff(Transform obj, float t)
    {
        yield return new WaitForSeconds(t);
        uiSp.Despawn(obj);
    }
    #endregion

    #region 코인 생성
    /// <summary>
    /// Flies a pooled coin from pos to the coin counter in 0.8 seconds. GoldPlus credits the coins
    /// at 0.7 seconds; at 0.8 the coin returns to the pool and TextChange calls bp.CoinCreate.
    /// </summary>
    public void CoinCreate(Vector2 pos, long _coin, int _coinPersent)
    {
        Transform obj = coinSp.Spawn("coin");
        obj.position = pos;
        obj.DOMove(coinUiTr.position, 0.8f);
        StartCoroutine(GoldPlus(_coin, _coinPersent));
        StartCoroutine(CoinOff(obj, 0.8f));
        StartCoroutine(TextChange(0.8f));
    }
    IEnumerator CoinOff(Transform obj, float t)
    {
        yield return new WaitForSeconds(t);
        coinSp.Despawn(obj);
    }
    /// <summary>
    /// Adds _coinPersent percent using integer division, then doubles the total while ad slot 0 is
    /// active. Example: 100 coins at 20 percent gives 100 + 2000/100 = 120, or 240 with the ad.
    /// Five coins at 30 percent gives 5 + 150/100 = 6, since the fraction is dropped.
    /// </summary>
    IEnumerator GoldPlus(long _coin, int _coinPersent)
    {
        yield return new WaitForSeconds(0.7f);
        if (ObscuredPrefs.GetBool("ADS" + 0, false))
        {
            _coin = (_coin + _coin * _coinPersent / 100) * 2;
            bp.CountPlusLong("COIN", _coin);
        }
        else
        {
            _coin += _coin * _coinPersent / 100;
            bp.CountPlusLong("COIN", _coin);
        }
    }
    #endregion

    /// <summary>
    /// Sums the stored Shuriken0..ShurikenN-1 counts and shows them against SHURIKENMAXCOUNT
    /// (default 5) plus SHURIKENMAXCOUNTRUBY (default 0). Example: 3 owned with stored capacities 5
    /// and 2 shows "3 / 7".
    /// </summary>
    void ShurikenCountText()
    {
        for (int i = 0; i < shuriken.Length; i++)
        {
            ObscuredInt shuriCnt = ObscuredPrefs.GetInt("Shuriken" + i, 0);
            for (int j = 0; j < shuriCnt; j++)
            {
                shurikenCount += 1;
            }
        }
        shurikenCountText.text = shurikenCount.ToString() + " / " + (ObscuredPrefs.GetInt("SHURIKENMAXCOUNT", 5) + ObscuredPrefs.GetInt("SHURIKENMAXCOUNTRUBY", 0));
    }

    /// <summary>
    /// Fades a black overlay in over 0.3 seconds, swaps both background sprites while the screen is
    /// covered, then fades the overlay back out.
    /// </summary>
    IEnumerator StageBackgroundChanage(Sprite upSr, Sprite downSr)
    {
        blackBackground.DOFade(1, 0.3f);
        yield return new WaitForSeconds(0.3f);

        backgroundUp.sprite = upSr;
        backgroundDown.sprite = downSr;
        blackBackground.DOFade(0, 0.3f);
        yield return new WaitForSeconds(0.3f);
    }

    /// <summary>
    /// Spawns one pooled shuriken for each owned unit of each type, adds a smoke puff, and records
    /// each shuriken in shurikenList.
    /// </summary>
    void ShurikenCreate()
    {
        // x steps by 0.3 before each placement, so the first shuriken sits at (-0.8, -3.4).
        float x = -1.1f;
        float y = -3.4f;
        for (int i = 0; i < shuriken.Length; i++)
        {
            shurikenPrefs = ObscuredPrefs.GetInt("Shuriken" + i, 0);
            for (int j = 0; j < shurikenPrefs; j++)
            {
                #region 표창 보내기 위치 셋팅
                x += 0.3f;
                // When x reaches 1 on the first row, that shuriken moves to the start of a second
                // row at (-1.4, -3.9). Reaching 1.6 there starts a third row at (-2, -4.4), which
                // has no further wrap. The exact comparisons on y work because y is only ever
                // assigned these literals.
                if (x >= 1f && y == -3.4f)
                {
                    x = -1.4f;
                    y = -3.9f;
                }
                if (x >= 1.6f && y == -3.9f)
                {
                    x = -2;
                    y = -4.4f;
                }
                #endregion
                Vector2 pos = new Vector2(x, y);
                Transform obj = sp.Spawn("Shuriken_" + i, pos, Quaternion.identity);
                // Update refuses touches on FlyAfter but not on this layer, so it is what makes
                // the shuriken pickable; a throw switches it to FlyAfter.
                obj.gameObject.layer = LayerMask.NameToLayer("FlyBefore");
                ParticleCreate(pos);
                shurikenList.Add(obj);
            }
        }
    }

    /// <summary>
    /// Returns each listed shuriken that is still referenced to the pool, with a smoke puff at its
    /// position, then empties the list.
    /// </summary>
    void ShurikenRemove()
    {
        if (shurikenList.Count > 0)
        {
            for (int i = 0; i < shurikenList.Count; i++)
            {
                if (shurikenList[i] != null)
                {
                    sp.Despawn(shurikenList[i]);
                    ParticleCreate(shurikenList[i].transform.position);
                }
            }
            shurikenList.Clear();
        }
    }

    /// <summary>
    /// StartCoroutine runs this up to its first yield at once, so skPos is already set on the press
    /// frame.
    /// </summary>
    IEnumerator TimePos()
    {
        while (bMouseButtonDown == true)
        {
            skPos = cm.ScreenToWorldPoint(Input.mousePosition);
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Toggles the exit confirmation panel backUi2.
    /// </summary>
    public void BackBtn()
    {
        if (backUi2.activeSelf == true)
        {
            backUi2.SetActive(false);
        }
        else
        {
            backUi2.SetActive(true);
        }
    }

    /// <summary>
    /// Opens an external store page.
    /// </summary>
    public void DoveGameBtn()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.dovegame");
    }

    public void BackClose()
    {
        backUi.SetActive(false);
        backUi2.SetActive(false);
    }

    /// <summary>
    /// Escape closes any open back panel, or otherwise opens the confirmation. A press either grabs
    /// a shuriken or is ignored. A held pointer drags the shuriken until it crosses y -3.1, where
    /// it is thrown at once. A release throws only for a quick upward flick.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (backUi.activeSelf == true || backUi2.activeSelf == true)
            {
                BackClose();
            }
            else
            {
                BackBtn();
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 touchOverlapPos = cm.ScreenToWorldPoint(Input.mousePosition);
            touchUp = Physics2D.OverlapPoint(touchOverlapPos);
            if (touchUp != null)
            {
                #region 예외 처리
                // Thrown shurikens, monsters and Bubble-tagged objects are ignored; these early
                // returns also skip Cooltime for this frame.
                if (touchUp.gameObject.layer == LayerMask.NameToLayer("FlyAfter"))
                {
                    return;
                }
                else if (touchUp.gameObject.layer == LayerMask.NameToLayer("Monster"))
                {
                    return;
                }
                else if (touchUp.gameObject.tag == "Bubble")
                {
                    return;
                }
                #endregion
                bMouseButtonDown = true;
                // Any other collider is taken to carry BossShurikenMove; one without it makes
                // GetComponent return null, and this line throws.
                touchUp.GetComponent<BossShurikenMove>().isTouch = true;
                StartCoroutine(TimePos());
            }
        }
        else if (bMouseButtonDown == true && Input.GetMouseButtonUp(0))
        {
            bMouseButtonDown = false;
            touchUp.GetComponent<BossShurikenMove>().isTouch = false;
            wp = cm.ScreenToWorldPoint(Input.mousePosition);
            // Throws only if the pointer moved more than 0.2 units from the last sample and ended
            // more than 0.3 units above it. Example: with skPos at (0, -3.6), a release at (0.1,
            // -3.2) is about 0.41 away and 0.4 higher, so it throws. A release at (0.5, -3.5) is
            // 0.51 away but only 0.1 higher, so nothing is thrown.
            if (Vector2.Distance(new Vector2(wp.x, wp.y), new Vector2(skPos.x, skPos.y)) > 0.2f && wp.y > skPos.y + 0.3f)
            {
                ShurikenTrans();
            }
        }
        else if (bMouseButtonDown == true)
        {
            wp = cm.ScreenToWorldPoint(Input.mousePosition);
            // Crossing y -3.1 while holding throws without waiting for release. The zero-distance
            // return avoids a zero-length direction when the pointer has not moved since the last
            // sample.
            if (wp.y > -3.1f)
            {
                if (Vector2.Distance(new Vector2(wp.x, wp.y), new Vector2(skPos.x, skPos.y)) == 0)
                {
                    return;
                }
                ShurikenTrans();
            }
            else
            {
                if (touchUp != null)
                {
                    // Below that line the held shuriken follows the pointer.
                    touchUp.transform.position = new Vector2(wp.x, wp.y);
                }
            }
        }
        Cooltime();
    }

    #region 표창 던지기
    /// <summary>
    /// Counts the throw for the quest and rank counters, plays the sound and ends the hold. It
    /// sends the shuriken along the normalized vector from skPos to wp, with a random 0 or 1 as the
    /// third argument, since the integer Random.Range excludes its maximum. Moving the shuriken to
    /// FlyAfter stops it from being picked up again.
    /// </summary>
    void ShurikenTrans()
    {
        bp.CountPlus("QuestBasicThrowCount", 1);
        bp.CountPlus("QuestIntermediateThrowCount", 1);
        bp.CountPlus("QuestAdvancedThrowCount", 1);
        bp.CountPlus("RankThrowCount", 1);

        BSM.ShurikenThrowSound();
        bMouseButtonDown = false;
        Vector2 nomalVec = (new Vector2(wp.x, wp.y) - new Vector2(skPos.x, skPos.y)).normalized;
        if (touchUp != null)
        {
            touchUp.GetComponent<BossShurikenMove>().Num(true, nomalVec, Random.Range(0, 2));
            touchUp.gameObject.layer = LayerMask.NameToLayer("FlyAfter");
            int itemPersent = ObscuredPrefs.GetInt("ArtifactShadow", 0);
            // Random.Range(0, 101) yields 0 to 100, so an ArtifactShadow value p succeeds on p of
            // 101 outcomes: 0 never succeeds, and 101 or more always does.
            int ran = Random.Range(0, 101);
            if (itemPersent > ran)
            {
                // The pool name takes the characters after the eighth character of the tag. A tag
                // such as "Shuriken3" (9 characters) gives "3", while "Shuriken12" (10 characters)
                // takes two characters and gives "12". The copy starts at the thrown shuriken and
                // flies the opposite way.
                if (touchUp.tag.Length > 9)
                {
                    Transform obj = sp.Spawn("Shuriken_" + int.Parse(touchUp.tag.Substring(8, 2)), touchUp.transform.position, Quaternion.identity);
                    obj.gameObject.layer = LayerMask.NameToLayer("FlyAfter");
                    ParticleCreate(obj.position);
                    shurikenList.Add(obj);
                    obj.GetComponent<BossShurikenMove>().Num(true, -nomalVec, Random.Range(0, 2));
                }
                else
                {
                    Transform obj = sp.Spawn("Shuriken_" + int.Parse(touchUp.tag.Substring(8)), touchUp.transform.position, Quaternion.identity);
                    obj.gameObject.layer = LayerMask.NameToLayer("FlyAfter");
                    ParticleCreate(obj.position);
                    shurikenList.Add(obj);
                    obj.GetComponent<BossShurikenMove>().Num(true, -nomalVec, Random.Range(0, 2));
                }
            }
        }
    }
    /// <summary>
    /// Shows a smoke hit at pos.
    /// </summary>
    public void Attack(Vector2 pos)
    {
        ParticleCreate(pos);
    }
    #endregion

    #region 페이드 아웃
    /// <summary>
    /// Disables the canvas raycaster so no further UI button reacts. It then loads the transition
    /// prefab for the stored language index, with any index not listed (including 9) using the
    /// first one, instantiates it and passes "MainScene" as its screenId.
    /// </summary>
    public void OneMove()
    {
        cavas.GetComponent<GraphicRaycaster>().enabled = false;

        GameObject tmpObj = null;
        string st = ObscuredPrefs.GetInt("Language", 0).ToString();

        switch (st)
        {
            case "0":
                tmpObj = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1"); //영어
                break;
            case "1":
                tmpObj = (GameObject)Resources.Load("Transitions/SMNinjaTransition 2"); //중국어
                break;
            case "2":
                tmpObj = (GameObject)Resources.Load("Transitions/SMNinjaTransition 3"); //일본어
                break;
            case "3":
                tmpObj = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
                break;
            case "4":
                tmpObj = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
                break;
            case "5":
                tmpObj = (GameObject)Resources.Load("Transitions/SMNinjaTransition 4");
                break;
            case "6":
                tmpObj = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
                break;
            case "7":
                tmpObj = (GameObject)Resources.Load("Transitions/SMNinjaTransition 5"); //포르투갈어
                break;
            case "8":
                tmpObj = (GameObject)Resources.Load("Transitions/SMNinjaTransition 6");
                break;
            default:
                tmpObj = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1"); //영어
                break;
        }

        GameObject effect = Instantiate(tmpObj) as GameObject;
        SMTransition t = effect.GetComponent<SMTransition>();
        t.screenId = "MainScene";
    }

    public void SceneMove()
    {
        OneMove();
    }

    /// <summary>
    /// Destroys obj after time seconds.
    /// </summary>
    public IEnumerator DeleteObj(GameObject obj, float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(obj);
    }

    /// <summary>
    /// Calls bp.CoinCreate after time seconds; CoinCreate schedules it for when the coin lands.
    /// </summary>
    public IEnumerator TextChange(float time)
    {
        yield return new WaitForSeconds(time);
        bp.CoinCreate();
    }

    /// <summary>
    /// After 0.8 seconds it kills tweens running on obj so the pulses do not overlap, then scales
    /// to 1.2 and back to 1 over 0.1 seconds each.
    /// </summary>
    public IEnumerator ScaleUpDown(Transform obj)
    {
        yield return new WaitForSeconds(0.8f);
        obj.DOKill();
        obj.DOScale(1.2f, 0.1f);
        yield return new WaitForSeconds(0.1f);
        obj.DOScale(1f, 0.1f);
    }

    #endregion

    #region 몬스터, 표창 삭제
    /// <summary>
    /// Schedules the loss check 3 seconds later; each call starts its own separate check.
    /// </summary>
    public void MonsterShurikenRemoveQues()
    {
        StartCoroutine(MonsterShurikenRemoveOk());
    }
    /// <summary>
    /// For stage 0, failUi appears when fewer than 32 slimes have died and shurikenList is empty.
    /// For stages 1 to 6, it appears when monsterList still has entries and shurikenList is empty.
    /// Any other BossStageSelect value does nothing. Both lists are read when the 3 seconds end,
    /// not when the check was requested.
    /// </summary>
    private IEnumerator MonsterShurikenRemoveOk()
    {
        yield return new WaitForSeconds(3f);

        if (ObscuredPrefs.GetInt("BossStageSelect", 0).Equals(0))
        {
            if (slimeCount < 32)
            {
                if (shurikenList.Count <= 0)
                {
                    failUi.SetActive(true);
                }
            }
        }
        else if (ObscuredPrefs.GetInt("BossStageSelect", 0).Equals(1))
        {
            if (monsterList.Count >= 1)
            {
                if (shurikenList.Count <= 0)
                {
                    failUi.SetActive(true);
                }
            }
        }
        else if (ObscuredPrefs.GetInt("BossStageSelect", 0).Equals(2))
        {
            if (monsterList.Count >= 1)
            {
                if (shurikenList.Count <= 0)
                {
                    failUi.SetActive(true);
                }
            }
        }
        else if (ObscuredPrefs.GetInt("BossStageSelect", 0).Equals(3))
        {
            if (monsterList.Count >= 1)
            {
                if (shurikenList.Count <= 0)
                {
                    failUi.SetActive(true);
                }
            }
        }
        else if (ObscuredPrefs.GetInt("BossStageSelect", 0).Equals(4))
        {
            if (monsterList.Count >= 1)
            {
                if (shurikenList.Count <= 0)
                {
                    failUi.SetActive(true);
                }
            }
        }
        else if (ObscuredPrefs.GetInt("BossStageSelect", 0).Equals(5))
        {
            if (monsterList.Count >= 1)
            {
                if (shurikenList.Count <= 0)
                {
                    failUi.SetActive(true);
                }
            }
        }
        else if (ObscuredPrefs.GetInt("BossStageSelect", 0).Equals(6))
        {
            if (monsterList.Count >= 1)
            {
                if (shurikenList.Count <= 0)
                {
                    failUi.SetActive(true);
                }
            }
        }
    }
    #endregion
}
