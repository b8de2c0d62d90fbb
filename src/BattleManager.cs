/*
 * Runs one battle scene. It reads saved progress and settings from ObscuredPrefs, lays out the
 * player's shurikens in a tray, and spawns the monster list for the current stage. Drags, upward
 * flicks and a timed auto attack become throws. Update handles input and the CreateCount timer
 * each frame. Coroutines started in Start count battle seconds, tick the two ad boost timers and
 * fire auto attacks. Monsters, shurikens, smoke, damage numbers and coins come from SpawnPools and
 * go back after fixed delays. StageUp, CoinCreate, UICreate and MonsterShurikenRemoveQues are
 * public and not called from this class; they advance waves, pay coins, show damage and end the
 * battle with a result popup and a countdown back to the main scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using SmartLocalization;
using PathologicalGames;

/// <summary>
/// A single MonoBehaviour holds all of the battle's state. Most public fields are inspector
/// references. The Obscured fields keep counters, timers and flags in the obscured in-memory form
/// of the CodeStage.AntiCheat library, and they convert to and from plain values wherever the code
/// does arithmetic or comparisons.
/// </summary>
public class BattleManager : MonoBehaviour {
    /// <summary>
    /// This field is static, so every instance shares it and it keeps its value across scene loads,
    /// because Awake does not reset it. It is true only while a tray shuriken is held. TimePos
    /// loops on it, and Update uses it to tell a drag from a release.
    /// </summary>
    public static bool bMouseButtonDown = false;
    /// <summary>
    /// Shows the time left on the coin ad boost as mm:ss. It is empty when the boost is off or has
    /// just expired.
    /// </summary>
    public Text timeText;
    public GameObject tutorial;
    public Text tutorialText;
    /// <summary>
    /// Holds twenty-eight fixed values. Awake assigns the same list again, so anything typed into
    /// the inspector for this field is replaced when the scene starts.
    /// </summary>
    public long[] damage = new long[]{1, 2, 4, 7, 11, 16, 22, 32, 44, 64, 88, 128, 176, 256, 352, 512, 704, 1024, 1408, 2048, 2816, 4096, 5632, 8192, 11264, 16384, 22528, 32768 };
    /// <summary>
    /// The collider found under the pointer on the most recent press. It stays set after release,
    /// and ShurikenTrans launches this object. Every press replaces it, even a press on empty
    /// space, which leaves it null.
    /// </summary>
    public Collider2D touchUp;
    /// <summary>
    /// Each monster spawned through MonsterCreate is appended here. AutoShurikenTrans needs this
    /// list non-empty before it throws. The end-of-battle check needs at least one entry in it.
    /// </summary>
    public List<Transform> monsterList = new List<Transform>();
    /// <summary>
    /// Holds tray shurikens from ShurikenCreate plus every shadow copy spawned by a throw.
    /// ShurikenRemove empties it at the start of each wave. An empty list stops auto attacks, and
    /// an empty list with monsters left ends the battle.
    /// </summary>
    public List<Transform> shurikenList = new List<Transform>();
    Camera cm;
    /// <summary>
    /// The pointer position in world space while dragging or on release. It is the end point of the
    /// throw direction in ShurikenTrans.
    /// </summary>
    Vector3 wp;
    /// <summary>
    /// The pointer position sampled by TimePos at most every 0.2 seconds. It is the start point of
    /// the throw direction and the reference point for both flick distance checks in Update.
    /// </summary>
    Vector2 skPos;
    /// <summary>
    /// Length is the number of shuriken kinds. Kind i is counted from the pref key "Shuriken"
    /// followed by i, and it is spawned from the sp item named "Shuriken_" followed by i.
    /// </summary>
    public GameObject[] shuriken;
    public GameObject smoke;
    /// <summary>
    /// Monster prefabs, indexed by the numbers in the wave tables. The tables use indices 0 through
    /// 47, so the array needs at least 48 entries for every wave up to 478 to spawn in full.
    /// </summary>
    public Transform[] monster;
    /// <summary>
    /// Scratch loop bound reused by ShurikenCreate. It holds the saved count of the kind currently
    /// being laid out.
    /// </summary>
    ObscuredInt shurikenPrefs;
    public Vector2 pos;
    GameObject newShuriken;
    public BattlePrefs bp;
    public Text stageText;
    /// <summary>
    /// Read from the Stage pref in Start. It picks the opening background and three of the
    /// background bands in StageUp. Nothing in this class changes it after Start.
    /// </summary>
    public int stageCount;
    public GameObject stageUi;
    /// <summary>
    /// RGB 255, 30, 30, scaled to the 0 to 1 range that Unity colours use. It is applied to
    /// critical damage numbers in UICreate.
    /// </summary>
    Color redColor = new Color(255 / 255f, 30 / 255f, 30 / 255f);
    /// <summary>
    /// The spawn list of the wave being set up. Each case passes its new array to MonsterCreateFor,
    /// which keeps its own reference. Reassigning this field for a later wave therefore does not
    /// change a spawn that is already running.
    /// </summary>
    int[] monsterArr;
    /// <summary>
    /// Replaced in Awake by the BattleSoundManager found on the main camera.
    /// </summary>
    public BattleSoundManager BSM;
    public Text shurikenCountText;
    /// <summary>
    /// A running total built by ShurikenCountText. It starts at zero and is never reset, so its
    /// value is right only for the single call that Start makes.
    /// </summary>
    int shurikenCount = 0; 

    /// <summary>
    /// Pool for tray shurikens, shadow copies and smoke puffs, addressed by item name.
    /// </summary>
    public SpawnPool sp;
    /// <summary>
    /// Pool for the floating damage number texts spawned by UICreate.
    /// </summary>
    public SpawnPool uiSp;
    /// <summary>
    /// Pool for monsters. MonsterDespawner empties it at the start of each wave.
    /// </summary>
    public SpawnPool monsterSp;
    /// <summary>
    /// Pool for the coin sprites that fly to the coin counter.
    /// </summary>
    public SpawnPool coinSp;

    /// <summary>
    /// Target of the coin flight tween. Awake finds it by the CoinUi tag.
    /// </summary>
    Transform coinUiTr;
    /// <summary>
    /// Shown in the result popup as the number hunted. Nothing in this class raises it.
    /// </summary>
    public ObscuredInt monsterCount = 0;
    /// <summary>
    /// Session total of coins actually credited by GoldPlus, after the percent bonus and any ad
    /// doubling. Shown in the result popup.
    /// </summary>
    public ObscuredLong coinCount = 0;
    /// <summary>
    /// Whole seconds of battle counted by TimeUp. It stops growing once gameOver is set, and the
    /// result popup shows it as mm:ss.
    /// </summary>
    public ObscuredInt timeCount = 0;

    ObscuredInt createCount = 0;
    /// <summary>
    /// Upper limit for ShurikenDataManager.Instance.CreateCount, loaded by CreateReset with a
    /// default of 5.
    /// </summary>
    ObscuredInt createMaxCount;
    /// <summary>
    /// Seconds accumulated toward the next CreateCount increment in Cooltime.
    /// </summary>
    ObscuredFloat time;
    /// <summary>
    /// Seconds between CreateCount increments, loaded by CreateReset with a default of 7.
    /// </summary>
    ObscuredFloat createTime;

    public GameObject autoAttackUi;
    public Image autoAttack;
    public Image autoAttackBar;
    /// <summary>
    /// Saved under AUTOATTACKONOFF, default on. AutoAttack reads it at the end of each wait, so a
    /// toggle affects the next scheduled shot.
    /// </summary>
    public ObscuredBool isAutoAttackOnOff;
    /// <summary>
    /// Index 0 is the on icon and index 1 is the off icon. Start and AutoCreateOnOff both rely on
    /// this order.
    /// </summary>
    public Sprite[] autoAttackOnOffSp;
    /// <summary>
    /// Base interval of 3 seconds. Awake shortens it by the ArtifactAutoAttackTime percentage
    /// before any coroutine reads it.
    /// </summary>
    ObscuredFloat autoAttackSpeed = 3.0f;

    public Text rubyText;

    /// <summary>
    /// OneMove turns off this canvas's GraphicRaycaster, so UI clicks stop working during the scene
    /// transition.
    /// </summary>
    public Canvas cavas;

    public GameObject resultPopup;
    public Text resultText;
    public Text resultTimeText;
    /// <summary>
    /// Set once, when the result popup opens. It stops TimeUp and keeps the popup from opening a
    /// second time.
    /// </summary>
    bool gameOver = false;

    /// <summary>
    /// The upper and lower halves of the scene background. Start and StageBackgroundChanage set
    /// both together from bgUp and bgDown at the same index.
    /// </summary>
    public Image backgroundUp, backgroundDown;
    public Sprite[] bgUp, bgDown;
    /// <summary>
    /// Faded to opaque and back around a background swap, so the sprite change happens while the
    /// screen is hidden.
    /// </summary>
    public Image blackBackground;

    /// <summary>
    /// BackBtn and the Escape key toggle backUi2. BackClose hides both panels.
    /// </summary>
    public GameObject backUi;
    public GameObject backUi2;
    /// <summary>
    /// Guard that lets SceneMove start the transition only once. Awake resets it.
    /// </summary>
    ObscuredBool sceneMoveBool = false;

    /// <summary>
    /// Fully opaque while the coin ad boost is active. TimeCount drops it to half transparency when
    /// the boost expires.
    /// </summary>
    public CanvasGroup coinDoubleCanvas;

    /// <summary>
    /// Label texts filled by TextUpdate from the active language.
    /// </summary>
    public Text autoAttackText;
    public Text backText;
    public Text backText2;
    public Text battleText;
    public Text strongText;
    public Text strongYesText;
    public Text strongNoText;

    /// <summary>
    /// Runs before Start. It caches scene objects, derives the auto attack interval and applies the
    /// saved language, so every label is localised before the first frame is drawn.
    /// </summary>
    void Awake() {
        sceneMoveBool = false;
        // Keeps the device screen from dimming or locking for the whole battle.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Throws if no object carries the CoinUi tag, because GetComponent is called on the result
        // without a check.
        coinUiTr = GameObject.FindWithTag("CoinUi").GetComponent<Transform>();
        cm = Camera.main;
        BSM = Camera.main.GetComponent<BattleSoundManager>();
        // The same 28 values as the field initialiser.
        damage = new long[] {1, 2, 4, 7, 11, 16, 22, 32, 44, 64, 88, 128, 176, 256, 352, 512, 704, 1024, 1408, 2048, 2816, 4096, 5632, 8192, 11264, 16384, 22528, 32768 };

        // Applies a percentage reduction. An ArtifactAutoAttackTime of 20 gives 3 - 3*20/100 = 2.4
        // seconds, and a missing key reads as 0 and keeps 3 seconds. At 100 the interval reaches
        // 0, and AutoAttack fires every frame.
        autoAttackSpeed = autoAttackSpeed - autoAttackSpeed * ObscuredPrefs.GetInt("ArtifactAutoAttackTime") / 100.0f;
        // The saved language code is matched as a string. 0 to 9 select the languages below, and
        // anything else falls back to English.
        switch(ObscuredPrefs.GetInt("Language").ToString()) {
        // A missing Language key reads as 0, so it lands here on English, the same as the default
        // branch.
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
        // Covers codes above 9 and negative codes.
        default:
            English();
            break;
        }
    }

    #region Language change
    /// <summary>
    /// Pushes the active language's strings into every fixed label. Each language method below
    /// calls it right after ChangeLanguage, so the labels follow the switch.
    /// </summary>
    public void TextUpdate() {
        tutorialText.text = LanguageManager.Instance.GetTextValue("THROW SHURIKENS AT MONSTERS");
        autoAttackText.text = LanguageManager.Instance.GetTextValue("AUTO ATTACK");
        backText.text = LanguageManager.Instance.GetTextValue("EXIT");
        backText2.text = LanguageManager.Instance.GetTextValue("EXIT");
        battleText.text = LanguageManager.Instance.GetTextValue("BATTLE OVER");
        strongText.text = LanguageManager.Instance.GetTextValue("BACK TO MAIN?");
        strongYesText.text = LanguageManager.Instance.GetTextValue("YES");
        strongNoText.text = LanguageManager.Instance.GetTextValue("NO");
    }
    /// <summary>
    /// 한국어 언어
    /// </summary>
    public void Korea() {
        // The language must change before TextUpdate runs, because TextUpdate reads its strings
        // from whichever language is active at that moment.
        LanguageManager.Instance.ChangeLanguage("ko-KR");
        TextUpdate();
    }
    /// <summary>
    /// 영어 언어
    /// </summary>
    public void English() {
        LanguageManager.Instance.ChangeLanguage("en");
        TextUpdate();
    }
    /// <summary>
    /// 중국어 언어
    /// </summary>
    public void China() {
        LanguageManager.Instance.ChangeLanguage("zh-CN");
        TextUpdate();
    }
    /// <summary>
    /// 일본어 언어
    /// </summary>
    public void Japan() {
        LanguageManager.Instance.ChangeLanguage("ja-JP");
        TextUpdate();
    }
    /// <summary>
    /// 스페인어 언어
    /// </summary>
    public void Spanish() {
        LanguageManager.Instance.ChangeLanguage("es");
        TextUpdate();

    }
    /// <summary>
    /// 독일어 언어
    /// </summary>
    public void German() {
        LanguageManager.Instance.ChangeLanguage("de");
        TextUpdate();
    }
    /// <summary>
    /// 프랑스어 언어
    /// </summary>
    public void French() {
        LanguageManager.Instance.ChangeLanguage("fr");
        TextUpdate();
    }
    /// <summary>
    /// 이탈리아어 언어
    /// </summary>
    public void Italian() {
        LanguageManager.Instance.ChangeLanguage("it");
        TextUpdate();

    }
    /// <summary>
    /// 포루투칼어 언어
    /// </summary>
    public void Portuguese() {
        LanguageManager.Instance.ChangeLanguage("pt-BR");
        TextUpdate();

    }
    /// <summary>
    /// 터키어 언어
    /// </summary>
    public void Turkish() {
        LanguageManager.Instance.ChangeLanguage("tr");
        TextUpdate();

    }
    #endregion

    /// <summary>
    /// Runs after every Awake. It reads progress, starts the first wave and the long-lived
    /// coroutines, then sets the background and the ad timer display.
    /// </summary>
    void Start() {
        // Tutorial step 4 shows the throw hint once. The step then advances to 5 and is saved at
        // once, so later battles skip the hint.
        if(ObscuredPrefs.GetInt("TUTORIAL") == 4) {
            tutorial.SetActive(true);
            ObscuredPrefs.SetInt("TUTORIAL", 5);
            ObscuredPrefs.Save();
        }
        // Stage is zero-based; StageWave shows it plus one.
        stageCount = ObscuredPrefs.GetInt("Stage");
        // StageWave first waits its own 0.2 seconds, so everything below in Start runs before the
        // wave is set up.
        StartCoroutine(StageWave(stageCount));

        // Builds the owned versus capacity label from the saved shuriken counts.
        ShurikenCountText();
        // Loads the CreateCount limit and interval before Update first calls Cooltime.
        CreateReset();
        RubyTextUpdate();
        // Only the off icon is set here. In the on state the image keeps whatever sprite it starts
        // the scene with.
        isAutoAttackOnOff = ObscuredPrefs.GetBool("AUTOATTACKONOFF", true);
        if (!isAutoAttackOnOff)
            autoAttack.sprite = autoAttackOnOffSp[1];
        // Starts three endless coroutines: auto attack, battle seconds and ad timers. Only TimeUp
        // ever stops on its own.
        StartCoroutine(AutoAttack());
        StartCoroutine(TimeUp());
        StartCoroutine(TimeCount());

        // Backgrounds come in bands of 80 stages. Each band starts at a stage where the wave table
        // brings in a new monster index. For example, stage 200 falls in the range 159 to 238 and
        // uses bgUp[2] and bgDown[2]; any stage from 399 up uses index 5.
        if(stageCount >= 399) {
            backgroundUp.sprite = bgUp[5];
            backgroundDown.sprite = bgDown[5];
        } else if(stageCount >= 319) {
            backgroundUp.sprite = bgUp[4];
            backgroundDown.sprite = bgDown[4];
        } else if(stageCount >= 239) {
            backgroundUp.sprite = bgUp[3];
            backgroundDown.sprite = bgDown[3];
        } else if(stageCount >= 159) {
            backgroundUp.sprite = bgUp[2];
            backgroundDown.sprite = bgDown[2];
        } else if(stageCount >= 79) {
            backgroundUp.sprite = bgUp[1];
            backgroundDown.sprite = bgDown[1];
        } else {
            backgroundUp.sprite = bgUp[0];
            backgroundDown.sprite = bgDown[0];
        }

        //광고
        if (ObscuredPrefs.GetBool("ADS" + 0, false) == true) {
            // Full opacity marks the coin boost as running.
            coinDoubleCanvas.alpha = 1;
            ObscuredInt timeCountCoin = ObscuredPrefs.GetInt("ADSTIMECOUNT" + 0, 300);
            // Integer division runs before FloorToInt. So 125 seconds gives minute 2 and second 5,
            // shown as 02:05, and the fallback 300 shows as 05:00.
            ObscuredFloat minute = (float)Mathf.FloorToInt(ObscuredPrefs.GetInt("ADSTIMECOUNT" + 0, 300) / 60);
            ObscuredFloat second = (float)(ObscuredPrefs.GetInt("ADSTIMECOUNT" + 0, 300) % 60);
            timeText.text = string.Format("{0:00}:{1:00}", minute, second);
        } else {
            // With no active boost the timer text is blank.
            timeText.text = string.Empty;
        }
    }

    /// <summary>
    /// Ticks both ad boosts once a second for the whole scene, whether or not gameOver is set.
    /// Prefs are saved on each tick where a boost is active.
    /// </summary>
    IEnumerator TimeCount() {
        while (true) {
            // The wait comes first, so the first tick lands one second after Start.
            yield return new WaitForSeconds(1);
            //골드
            if (ObscuredPrefs.GetBool("ADS" + 0, false) == true) {
                ObscuredInt timeCountCoin = ObscuredPrefs.GetInt("ADSTIMECOUNT" + 0, 300);
                // A stored 300 reaches 0 after 300 ticks and -1 on the 301st. That is when the
                // boost ends and the counter goes back to 300 for the next activation.
                timeCountCoin--;
                // Written back and saved every second, so the remaining time carries over between
                // scenes and app sessions.
                ObscuredPrefs.SetInt("ADSTIMECOUNT" + 0, timeCountCoin);
                ObscuredFloat minute = (float)Mathf.FloorToInt(ObscuredPrefs.GetInt("ADSTIMECOUNT" + 0, 300) / 60);
                ObscuredFloat second = (float)(ObscuredPrefs.GetInt("ADSTIMECOUNT" + 0, 300) % 60);
                timeText.text = string.Format("{0:00}:{1:00}", minute, second);
                // This check runs after the text update, so the brief -1 display is replaced by an
                // empty string in the same tick.
                if (timeCountCoin < 0) {
                    ObscuredPrefs.SetBool("ADS" + 0, false);
                    ObscuredPrefs.SetInt("ADSTIMECOUNT" + 0, 300);
                    // Half opacity marks the coin boost as inactive, matching the alpha Start
                    // leaves alone when no boost is running.
                    coinDoubleCanvas.alpha = 0.5f;
                    timeText.text = string.Empty;
                }
                ObscuredPrefs.Save();
            }
            //다이아
            if (ObscuredPrefs.GetBool("ADS" + 1, false) == true) {
                ObscuredInt timeCountDia = ObscuredPrefs.GetInt("ADSTIMECOUNT" + 1, 300);
                timeCountDia--;
                ObscuredPrefs.SetInt("ADSTIMECOUNT" + 1, timeCountDia);
                if (timeCountDia < 0) {
                    ObscuredPrefs.SetBool("ADS" + 1, false);
                    ObscuredPrefs.SetInt("ADSTIMECOUNT" + 1, 300);
                }
                ObscuredPrefs.Save();
            }
        }
    }

    /// <summary>
    /// 배틀 타임 업
    /// </summary>
    IEnumerator TimeUp() {
        // Counts whole battle seconds into timeCount for the result popup.
        while (true) {
            yield return new WaitForSeconds(1);
            // The check sits between the wait and the increment, so the second in progress when
            // the battle ends is not counted.
            if(gameOver)
                break;
            timeCount++;
        }
    }

    /// <summary>
    /// 다이아 업데이트
    /// </summary>
    public void RubyTextUpdate() {
        // The n0 format adds group separators and no decimals, following the current culture;
        // 12345 shows as 12,345 under English formatting.
        rubyText.text = ObscuredPrefs.GetInt("RUBY", 0).ToString("n0");
    }

    /// <summary>
    /// 자동 공격 시간
    /// </summary>
    /// <param name="maxTime"></param>
    /// <returns></returns>
    public IEnumerator AutoAttackTime(float maxTime) {
        // Fills the progress bar over roughly maxTime seconds. time grows by 0.11 for each 0.1
        // second wait. With maxTime 3 the loop runs 28 ticks, and the last fill drawn is 27 times
        // 0.11 divided by 3, which is 0.99. The bar is never set to exactly 1 here.
        float time = 0;
        while (time < maxTime) {
            yield return new WaitForSeconds(0.1f);
            // While auto attack is off the bar keeps its last drawn value, but time still advances
            // and the loop ends on schedule.
            if (isAutoAttackOnOff)
                autoAttackBar.fillAmount = time / maxTime;
            time += 0.11f;
        }
    }

    /// <summary>
    /// 자동 공격
    /// </summary>
    IEnumerator AutoAttack() {
        // Each cycle starts a fresh bar coroutine and then waits the same interval, so the bar and
        // the shot run on one clock. The new bar's first tick redraws the fill from near zero.
        while (true) {
            StartCoroutine(AutoAttackTime(autoAttackSpeed));
            yield return new WaitForSeconds(autoAttackSpeed);
            // Checked after the wait, so switching auto attack off during the wait cancels that
            // shot.
            if (isAutoAttackOnOff)
                AutoShurikenTrans();
        }

    }

    /// <summary>
    /// 자동 공격 온오프
    /// </summary>
    public void AutoCreateOnOff() {
        // Flips the flag and swaps the icon, then saves the choice so Start can read it back in
        // the next battle.
        if (isAutoAttackOnOff) {
            isAutoAttackOnOff = false;
            autoAttack.sprite = autoAttackOnOffSp[1];
        } else if (isAutoAttackOnOff == false) {
            isAutoAttackOnOff = true;
            autoAttack.sprite = autoAttackOnOffSp[0];
        }
        // Saved at once rather than on exit, so the choice survives even if the app is closed
        // mid-battle.
        ObscuredPrefs.SetBool("AUTOATTACKONOFF", isAutoAttackOnOff);
        ObscuredPrefs.Save();
    }

    /// <summary>
    /// Reads the CreateCount limit and interval from prefs into the obscured fields that Cooltime
    /// compares against.
    /// </summary>
    public void CreateReset() {
        createMaxCount = ObscuredPrefs.GetInt("CREATEMAXCOUNT", 5);
        createTime = ObscuredPrefs.GetFloat("CREATETIME", 7.0f);
    }

    /// <summary>
    /// 스킬 스폰 시간 조정
    /// </summary>
    void Cooltime() {
        // Called at the end of each Update. While CreateCount is below the limit, frame times add
        // up until they pass createTime. Then CreateCount rises by one and the sum restarts at
        // zero, dropping the overshoot. With createTime 7, each increment lands a little over 7
        // seconds after the last, on the frame after the sum passes 7.
        if (ShurikenDataManager.Instance.CreateCount >= createMaxCount)
            return;
        if (time <= createTime) {
            time += Time.deltaTime;
        } else {
            time = 0;
            // CreateCount lives on ShurikenDataManager.Instance; this method only ever raises it.
            ShurikenDataManager.Instance.CreateCount++;
        }
    }

    /// <summary>
    /// Spawns a smoke puff from sp at a world position with no rotation, and returns it to the pool
    /// after 0.5 seconds.
    /// </summary>
    public void ParticleCreate(Vector2 pos) {
        Transform obj = sp.Spawn("smoke", pos, Quaternion.identity);
        StartCoroutine(ParticleOff(obj, 0.5f));
    }

    public IEnumerator ParticleOff(Transform obj, float t) {
        yield return new WaitForSeconds(t);
        // The object must still belong to sp when the delay ends.
        sp.Despawn(obj);
    }

    /// <summary>
    /// Returns an object spawned from sp to that pool straight away.
    /// </summary>
    public void DespawnObj(Transform obj) {
        sp.Despawn(obj);
    }

    /// <summary>
    /// Shows a damage number at a world position for 0.7 seconds, red for a critical hit and white
    /// otherwise. Both branches set the colour, because a pooled text keeps the colour from its
    /// last use.
    /// </summary>
    public void UICreate(Vector2 pos, long st, bool cri) {
        Transform obj = uiSp.Spawn("DamageText");
        obj.position = pos;
        // Scale is reset on every spawn, so a reused instance starts at unit size.
        obj.localScale = Vector2.one;
        // The despawn timer starts before the text is filled in. Both happen in the same frame, so
        // the number is visible for the full 0.7 seconds.
        StartCoroutine(UiOff(obj, 0.7f));
        Text t = obj.GetComponent<Text>();
        if (cri) {
            // Formatted with group separators, so 1234567 shows as 1,234,567 under English
            // formatting.
            t.text = st.ToString("n0");
            t.color = redColor;
        } else {
            t.color = Color.white;
            t.text = st.ToString("n0");
        }
    }

    IEnumerator UiOff(Transform obj, float t) {
        yield return new WaitForSeconds(t);
        uiSp.Despawn(obj);
    }

    /// <summary>
    /// Launches a coin from pos toward the coin counter. Three timers share the 0.8 second flight.
    /// GoldPlus credits the coins at 0.7 seconds; at 0.8 seconds the coin returns to its pool and
    /// bp.CoinCreate runs. _coinPersent is a whole-number bonus percentage applied in GoldPlus.
    /// </summary>
    public void CoinCreate(Vector2 pos, long _coin, int _coinPersent) {
        Transform obj = coinSp.Spawn("coin");
        obj.position = pos;

        // The target position is passed by value when the tween starts, so the coin flies to where
        // the counter was at that moment.
        obj.DOMove(coinUiTr.position, 0.8f);
        StartCoroutine(GoldPlus(_coin, _coinPersent));
        StartCoroutine(CoinOff(obj, 0.8f));
        StartCoroutine(TextChange(0.8f));
    }
    IEnumerator CoinOff(Transform obj, float t) {
        yield return new WaitForSeconds(t);
        coinSp.Despawn(obj);
    }
    /// <summary>
    /// Uses integer arithmetic. A base of 150 with a 30 percent bonus gives 150 + 4500/100 = 195,
    /// or 390 while the coin boost is on. Small bases lose the fraction, so 5 at 10 percent stays
    /// 5.
    /// </summary>
    IEnumerator GoldPlus(long _coin, int _coinPersent) {
        yield return new WaitForSeconds(0.7f);
        // The boost flag is read when the coin lands, not when it spawned. A boost that expires
        // mid-flight therefore does not double the payout.
        if (ObscuredPrefs.GetBool("ADS" + 0, false) == true) {
            _coin = (_coin + _coin * _coinPersent / 100) * 2;
        } else {
            _coin = _coin + _coin * _coinPersent / 100;
        }
        // Adds to the stored COIN total through bp, and to the session total shown on the result
        // popup.
        bp.CountPlusLong("COIN", _coin);
        coinCount = coinCount + _coin;
    }

    /// <summary>
    /// Copies the pool's active instances into a new list first, because despawning while walking
    /// the pool itself would change the collection being iterated.
    /// </summary>
    public void MonsterDespawner() {
        List<Transform> list = new List<Transform>(monsterSp);
        foreach (Transform t in list) {
            monsterSp.Despawn(t);
        }
    }
    /// <summary>
    /// Returns a monster to monsterSp half a second after the call.
    /// </summary>
    public IEnumerator ObjSetActiveFalse(Transform obj) {
        yield return new WaitForSeconds(0.5f);
        monsterSp.Despawn(obj); ;
    }

    /// <summary>
    /// 자동공격
    /// </summary>
    public void AutoShurikenTrans() {
        // Throws at most one shuriken straight up, and only while both monsters and shurikens
        // exist. The loop walks the list from the end and takes the first entry that the player is
        // not holding and that is still on the FlyBefore layer. Moving it to FlyAfter keeps it
        // from being picked again and makes Update ignore presses on it.
        if (monsterList.Count > 0) {
            if (shurikenList.Count > 0) {
                for (int i = shurikenList.Count - 1; i >= 0; i--) {
                    // The null test skips entries whose object has been destroyed.
                    if (shurikenList[i] != null && shurikenList[i].GetComponent<ShurikenMove>().isTouch == false && shurikenList[i].gameObject.layer == LayerMask.NameToLayer("FlyBefore")) {
                        BSM.ShurikenThrowSound();
                        // Random.Range with integer bounds excludes the upper bound, so the last
                        // argument is 0 or 1.
                        shurikenList[i].GetComponent<ShurikenMove>().Num(true, Vector2.up, Random.Range(0, 2));
                        shurikenList[i].gameObject.layer = LayerMask.NameToLayer("FlyAfter");
                        // Shadow chance: randomShadow runs from 0 to 100 inclusive. An
                        // ArtifactShadow of 20 succeeds for draws 0 to 19, which is 20 times in
                        // 101. A value of 0 never succeeds, and 101 or more always does.
                        ObscuredInt SHADOW = ObscuredPrefs.GetInt("ArtifactShadow");
                        ObscuredInt randomShadow = Random.Range(0, 101);
                        if (SHADOW > randomShadow) {
                            // The copy's pool name comes from the tag. The first eight characters
                            // are skipped and the digits after them are kept. A ten-character tag
                            // ending in 12 spawns Shuriken_12, and a nine-character tag ending in
                            // 7 spawns Shuriken_7. int.Parse throws if those characters are not
                            // digits.
                            if (shurikenList[i].tag.Length > 9) {
                                Transform back = sp.Spawn("Shuriken_" + int.Parse(shurikenList[i].tag.Substring(8, 2)), shurikenList[i].transform.position, Quaternion.identity);
                                // The copy goes straight to FlyAfter, so it can never be grabbed
                                // or picked for another auto throw.
                                back.gameObject.layer = LayerMask.NameToLayer("FlyAfter");
                                ParticleCreate(back.position);
                                // The copy is tracked, so it keeps shurikenList non-empty and
                                // ShurikenRemove clears it with the tray at the next wave.
                                shurikenList.Add(back);
                                // The copy flies straight down, opposite the original.
                                back.GetComponent<ShurikenMove>().Num(true, Vector2.down, Random.Range(0, 2));
                            } else {
                                Transform back = sp.Spawn("Shuriken_" + int.Parse(shurikenList[i].tag.Substring(8)), shurikenList[i].transform.position, Quaternion.identity);
                                back.gameObject.layer = LayerMask.NameToLayer("FlyAfter");
                                ParticleCreate(back.position);
                                shurikenList.Add(back);
                                back.GetComponent<ShurikenMove>().Num(true, Vector2.down, Random.Range(0, 2));
                            }

                        }
                        // Stops after one throw per call.
                        break;
                    }
                }
            } else { return; }
        } else { return; }
    }
    /// <summary>
    /// Shows owned shurikens against capacity. The inner loop adds one per owned item, which is the
    /// same as adding the saved count when it is positive and nothing when it is zero or negative.
    /// Owning 3 of kind 0 and 2 of kind 1 with the default limits shows 5 / 5.
    /// </summary>
    void ShurikenCountText() {
        for (int i = 0; i < shuriken.Length; i++) {
            ObscuredInt shurikenPref = ObscuredPrefs.GetInt("Shuriken" + i);
            for (int j = 0; j < shurikenPref; j++) {
                shurikenCount++;
            }
        }
        // The parentheses make the two limits add as numbers before they join the text. A base of
        // 5 plus 2 bought with rubies shows 7, not 52.
        shurikenCountText.text = shurikenCount.ToString() + " / " + (ObscuredPrefs.GetInt("SHURIKENMAXCOUNT", 5) + ObscuredPrefs.GetInt("SHURIKENMAXCOUNTRUBY"));
    }
    /// <summary>
    /// Fades to the background band for a stage and starts that wave. The top three bands test
    /// stageCount, which StageUp does not change; the lower bands test the wave argument. So once
    /// stageCount is 239 or more, the background follows stageCount rather than wave. The fade runs
    /// even when the band is unchanged, blacking out and restoring the same sprites.
    /// </summary>
    public void StageUp(int wave) {
        if(stageCount >= 399) {
            StartCoroutine(StageBackgroundChanage(bgUp[5], bgDown[5]));
        } else if(stageCount >= 319) {
            StartCoroutine(StageBackgroundChanage(bgUp[4], bgDown[4]));
        } else if(stageCount >= 239) {
            StartCoroutine(StageBackgroundChanage(bgUp[3], bgDown[3]));
        } else if(wave >= 159) {
            StartCoroutine(StageBackgroundChanage(bgUp[2], bgDown[2]));
        } else if(wave >= 79) {
            StartCoroutine(StageBackgroundChanage(bgUp[1], bgDown[1]));
        } else {
            StartCoroutine(StageBackgroundChanage(bgUp[0], bgDown[0]));
        }
        // Runs alongside the fade. Because of StageWave's 0.2 second delay, monsters are cleared
        // while the screen is still darkening.
        StartCoroutine(StageWave(wave));
    }

    /// <summary>
    /// Takes 0.3 seconds to black, swaps both halves while the screen is hidden, then takes 0.3
    /// seconds back, 0.6 seconds in all.
    /// </summary>
    IEnumerator StageBackgroundChanage(Sprite upSr, Sprite downSr) {
        // DOFade tweens only the alpha of the black overlay image.
        blackBackground.DOFade(1f, 0.3f);
        yield return new WaitForSeconds(0.3f);
        backgroundUp.sprite = upSr;
        backgroundDown.sprite = downSr;
        blackBackground.DOFade(0f, 0.3f);
        yield return new WaitForSeconds(0.3f);
    }

    /// <summary>
    /// Spawns each listed monster index in order, one every 0.02 seconds, including a wait before
    /// the first. A 21-entry list such as wave 88 takes about 0.42 seconds to fill.
    /// </summary>
    IEnumerator MonsterCreateFor(int[] monsterNum){
        for (int i = 0; i < monsterNum.Length; i++) {
            yield return new WaitForSeconds(0.02f); //순차적 생성때문에 넣은것
            // An index past the end of the monster array throws here and stops the rest of that
            // wave's spawns.
            MonsterCreate(monster[monsterNum[i]]);
        }
    }

    /// <summary>
    /// Sets up a wave in a fixed order. After 0.2 seconds old monsters go back to their pool and
    /// the stage banner pulses for 0.4 seconds. The tray is then rebuilt from the saved counts, and
    /// only after that is this wave's monster list spawned. Waves with no matching case, such as
    /// negative numbers or anything past 479, spawn no monsters.
    /// </summary>
    public IEnumerator StageWave(int wave){
        yield return new WaitForSeconds(0.2f);
        // Clears every pooled monster, including any still alive from the previous wave.
        MonsterDespawner();
        // Waves are zero-based, so wave 0 shows STAGE with 1 on the next line.
        stageText.text = "STAGE \n" + (wave + 1);
        // Scales up to 1.3 and back to 1, each tween taking 0.2 seconds.
        stageUi.transform.DOScale(1.3f, 0.2f);
        yield return new WaitForSeconds(0.2f);
        stageUi.transform.DOScale(1, 0.2f);
        yield return new WaitForSeconds(0.2f);
        // Remove must come before create: ShurikenRemove empties shurikenList, and the new tray
        // entries are then appended to the empty list.
        ShurikenRemove();
        ShurikenCreate();
        // The net effect leaves the flag false, so a drag in progress ends and the TimePos loop
        // stops after its current wait.
        bMouseButtonDown = true;
        bMouseButtonDown = false;
        // Each case fills monsterArr and starts MonsterCreateFor. Every wave ending in 9, from 9
        // to 469, brings in the next monster index and sets two prefs: "Stage" followed by the
        // wave number plus one, and "BOOLMonster" followed by the new index.
        switch (wave) {
                #region Wave 0 ~79
            // Wave 0 spawns one monster of index 0 and sets only the BOOLMonster flag, with no
            // Stage flag.
            case 0:
                monsterArr = new int[]{ 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("BOOLMonster0", true);
                break;
            case 1:
                monsterArr = new int[]{ 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 2:
                monsterArr = new int[]{ 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 3:
                monsterArr = new int[]{ 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 4:
                monsterArr = new int[]{ 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 5:
                monsterArr = new int[]{ 0, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 6:
                monsterArr = new int[]{ 0, 0, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 7:
                monsterArr = new int[]{ 0, 0, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 8:
                monsterArr = new int[] { 0, 0, 0, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            // Index 1 appears alone here. Waves 10 to 18 then mix it with index 0, growing to
            // eight monsters at wave 18.
            case 9:
                monsterArr = new int[] { 1 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                // Stage flags use the one-based stage number, so wave 9 writes Stage10.
                ObscuredPrefs.SetBool("Stage10", true);
                ObscuredPrefs.SetBool("BOOLMonster1", true);
                break;
            case 10:
                monsterArr = new int[] { 1, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 11:
                monsterArr = new int[] { 1, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 12:
                monsterArr = new int[] { 1, 1 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 13:
                monsterArr = new int[] { 1, 1, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 14:
                monsterArr = new int[] { 1, 1, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 15:
                monsterArr = new int[] { 1, 1, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 16:
                monsterArr = new int[] { 1, 1, 1, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 17:
                monsterArr = new int[] { 1, 1, 1, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 18:
                monsterArr = new int[] { 1, 1, 1, 1, 0, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 19:
                monsterArr = new int[] { 2 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage20", true);
                ObscuredPrefs.SetBool("BOOLMonster2", true);
                break;
            // Waves that follow a new index usually open with one new monster backed by the older
            // indices, here one each of 2, 1 and 0.
            case 20:
                monsterArr = new int[] { 2, 1, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 21:
                monsterArr = new int[] { 2, 2, 1, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 22:
                monsterArr = new int[] { 2, 2, 2, 1, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 23:
                monsterArr = new int[] { 2, 2, 2, 1, 1, 1, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 24:
                monsterArr = new int[] { 2, 2, 2, 2 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 25:
                monsterArr = new int[] { 2, 2, 2, 2, 1, 1, 1, 1, 0, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            // Fifteen monsters: five each of indices 2, 1 and 0, spawned in that order.
            case 26:
                monsterArr = new int[] { 2, 2, 2, 2, 2, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 27:
                monsterArr = new int[] { 2, 2, 2, 2, 2, 2 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 28:
                monsterArr = new int[] { 2, 2, 2, 2, 2, 2, 2, 1, 1, 1, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 29:
                monsterArr = new int[] { 3 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage30", true);
                ObscuredPrefs.SetBool("BOOLMonster3", true);
                break;
            case 30:
                monsterArr = new int[] { 3, 2, 1, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 31:
                monsterArr = new int[] { 3, 3, 2, 1, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 32:
                monsterArr = new int[] { 3, 3, 2, 2, 1, 1, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 33:
                monsterArr = new int[] { 3, 3, 3, 2, 2, 2, 1, 1, 1, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 34:
                monsterArr = new int[] { 3, 3, 3, 3 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 35:
                monsterArr = new int[] { 3, 3, 3, 3, 2, 2, 2, 2 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 36:
                monsterArr = new int[] { 3, 3, 3, 3, 3 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 37:
                monsterArr = new int[] { 3, 3, 3, 3, 2, 2, 2, 2, 1, 1, 1, 1, 0, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 38:
                monsterArr = new int[] { 3, 3, 3, 3, 3, 3, 2, 2, 1, 1, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 39:
                monsterArr = new int[] { 4 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage40", true);
                ObscuredPrefs.SetBool("BOOLMonster4", true);
                break;
            case 40:
                monsterArr = new int[] { 4, 3 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 41:
                monsterArr = new int[] { 4, 4, 3, 3, 2, 2, 1, 1, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 42:
                monsterArr = new int[] { 4, 4, 4 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 43:
                monsterArr = new int[] { 4, 4, 4, 3, 3, 3 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 44:
                monsterArr = new int[] { 4, 4, 4, 3, 3, 3, 2, 2, 2, 1, 1, 1, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 45:
                monsterArr = new int[] { 4, 4, 4, 4 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 46:
                monsterArr = new int[] { 4, 4, 4, 4, 3, 3 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 47:
                monsterArr = new int[] { 4, 4, 4, 4, 3, 3, 3, 2, 2, 2, 1, 1, 1, 0, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 48:
                monsterArr = new int[] { 4, 4, 4, 4, 4, 3, 3 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 49:
                monsterArr = new int[] { 5 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage50", true);
                ObscuredPrefs.SetBool("BOOLMonster5", true);
                break;
            case 50:
                monsterArr = new int[] { 5, 5 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 51:
                monsterArr = new int[] { 5, 4, 3, 2, 1, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 52:
                monsterArr = new int[] { 5, 5, 4, 4, 4 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 53:
                monsterArr = new int[] { 5, 5, 5 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 54:
                monsterArr = new int[] { 5, 5, 5, 4, 4, 4 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 55:
                monsterArr = new int[] { 5, 5, 5, 5 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 56:
                monsterArr = new int[] { 5, 5, 5, 5, 4, 4, 4, 4 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 57:
                monsterArr = new int[] { 5, 5, 5, 5, 5 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 58:
                monsterArr = new int[] { 5, 5, 5, 5, 5, 4, 4, 4, 3, 3, 3, 2, 1, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            // Unlike the other waves that bring in a new index, wave 59 brings index 6 together
            // with one each of indices 5 down to 0, seven monsters in all.
            case 59:
                monsterArr = new int[] { 6, 5, 4, 3, 2, 1, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage60", true);
                ObscuredPrefs.SetBool("BOOLMonster6", true);
                break;
            case 60:
                monsterArr = new int[] { 6, 6 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 61:
                monsterArr = new int[] { 6, 6, 5, 5 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 62:
                monsterArr = new int[] { 6, 6, 6 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 63:
                monsterArr = new int[] { 6, 6, 6, 5, 5, 5 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 64:
                monsterArr = new int[] { 6, 6, 6, 5, 5, 5, 4, 4, 4 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 65:
                monsterArr = new int[] { 6, 6, 6, 6 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 66:
                monsterArr = new int[] { 6, 6, 6, 6, 5, 5, 5, 5 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 67:
                monsterArr = new int[] { 6, 6, 6, 6, 6, 5, 5, 5, 5, 5 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 68:
                monsterArr = new int[] { 6, 6, 6, 6, 6, 6, 5, 5, 4, 4, 3, 3, 2, 2, 1, 1, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 69:
                monsterArr = new int[] { 7 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage70", true);
                ObscuredPrefs.SetBool("BOOLMonster7", true);
                break;
            case 70:
                monsterArr = new int[] { 7, 6, 6 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 71:
                monsterArr = new int[] { 7, 6, 6, 5, 5 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 72:
                monsterArr = new int[] { 7, 7 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 73:
                monsterArr = new int[] { 7, 7, 6, 6, 5, 5 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 74:
                monsterArr = new int[] { 7, 7, 7 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 75:
                monsterArr = new int[] { 7, 7, 7, 6, 6, 6, 5, 5, 5 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 76:
                monsterArr = new int[] { 7, 7, 7, 7 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 77:
                monsterArr = new int[] { 7, 7, 7, 7, 6, 6, 6, 6 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 78:
                monsterArr = new int[] { 7, 7, 7, 7, 6, 6, 5, 5, 4, 4, 3, 3, 2, 2, 1, 1, 0, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
                #endregion
                #region Wave 80~159
            // Start of the second background band. Index 8 appears alone here, and Start and
            // StageUp switch to the index 1 backgrounds from this wave on.
            case 79:
                monsterArr = new int[] { 8 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage80", true);
                ObscuredPrefs.SetBool("BOOLMonster8", true);
                break;
            case 80:
                monsterArr = new int[] { 8, 8 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 81:
                monsterArr = new int[] { 8, 8, 7, 6 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 82:
                monsterArr = new int[] { 8, 8, 7, 7, 6 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 83:
                monsterArr = new int[] { 8, 8, 8, 7, 7, 7, 6, 6, 6 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 84:
                monsterArr = new int[] { 8, 8, 8, 8 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 85:
                monsterArr = new int[] { 8, 8, 8, 8, 7, 7, 7, 7, 6, 6, 6, 6 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 86:
                monsterArr = new int[] { 8, 8, 8, 8, 8, 7, 7, 7, 7, 7 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 87:
                monsterArr = new int[] { 8, 8, 8, 8, 8, 7, 7, 7, 7, 7, 6, 6, 6, 6, 6 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            // Twenty-one entries, the longest list in the table: six of index 8, then five, four,
            // three, two and one of indices 7 down to 3.
            case 88:
                monsterArr = new int[] { 8, 8, 8, 8, 8, 8, 7, 7, 7, 7, 7, 6, 6, 6, 6, 5, 5, 5, 4, 4, 3 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 89:
                monsterArr = new int[] { 9 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage90", true);
                ObscuredPrefs.SetBool("BOOLMonster9", true);
                break;
            case 90:
                monsterArr = new int[] { 9, 9 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 91:
                monsterArr = new int[] { 9, 9, 8, 8, 7, 7 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 92:
                monsterArr = new int[] { 9, 9, 8, 8, 7, 7, 6, 6, 5, 5 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 93:
                monsterArr = new int[] { 9, 9, 9 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 94:
                monsterArr = new int[] { 9, 9, 9, 8, 8, 8 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 95:
                monsterArr = new int[] { 9, 9, 9, 8, 8, 8, 7, 7, 7 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 96:
                monsterArr = new int[] { 9, 9, 9, 9, 8, 8, 8, 8 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 97:
                monsterArr = new int[] { 9, 9, 9, 9, 9, 8, 8, 8, 8, 8 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 98:
                monsterArr = new int[] { 9, 9, 9, 9, 9, 8, 8, 8, 8, 7, 7, 7, 6, 6, 5 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 99:
                // Index 10 arrives alone, and the flag written is Stage100 because the key uses
                // the one-based stage.
                monsterArr = new int[] { 10 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage100", true);
                ObscuredPrefs.SetBool("BOOLMonster10", true);
                break;
            case 100:
                monsterArr = new int[] { 10, 9, 8, 7, 6 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 101:
                monsterArr = new int[] { 10, 10, 9, 9 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 102:
                monsterArr = new int[] { 10, 10, 10, 9 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 103:
                monsterArr = new int[] { 10, 10, 10, 9, 9, 9 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 104:
                monsterArr = new int[] { 10, 10, 10, 10 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 105:
                monsterArr = new int[] { 10, 10, 10, 10, 9, 9, 9, 8, 8, 8 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 106:
                monsterArr = new int[] { 10, 10, 10, 10, 10, 9, 9, 9, 9 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 107:
                monsterArr = new int[] { 10, 10, 10, 10, 10, 10 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 108:
                monsterArr = new int[] { 10, 10, 10, 10, 10, 9, 9, 9, 9, 8, 8, 8, 7, 7, 6 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 109:
                monsterArr = new int[] { 11 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage110", true);
                ObscuredPrefs.SetBool("BOOLMonster11", true);
                break;
            case 110:
                monsterArr = new int[] { 11, 10, 9, 8, 7 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 111:
                monsterArr = new int[] { 11, 11 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 112:
                monsterArr = new int[] { 11, 11, 10, 10, 9, 9 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 113:
                monsterArr = new int[] { 11, 11, 11 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 114:
                monsterArr = new int[] { 11, 11, 11, 10, 10, 10 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 115:
                monsterArr = new int[] { 11, 11, 11, 11, 10, 10, 10, 10 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 116:
                monsterArr = new int[] { 11, 11, 11, 10, 10, 10, 9, 9, 9, 8, 8, 8, 7, 7, 7 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 117:
                monsterArr = new int[] { 11, 11, 11, 11, 11 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            // Eighteen monsters, reaching back to every index from 11 down to 0.
            case 118:
                monsterArr = new int[] { 11, 11, 11, 11, 10, 10, 10, 9, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 119:
                monsterArr = new int[] { 12 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage120", true);
                ObscuredPrefs.SetBool("BOOLMonster12", true);
                break;
            case 120:
                monsterArr = new int[] { 12, 11 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 121:
                monsterArr = new int[] { 12, 11, 10 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 122:
                monsterArr = new int[] { 12, 11, 10, 9, 8, 7 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 123:
                monsterArr = new int[] { 12, 12 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 124:
                monsterArr = new int[] { 12, 12, 11, 11 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 125:
                monsterArr = new int[] { 12, 12, 12, 11, 11, 11 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 126:
                monsterArr = new int[] { 12, 12, 12 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 127:
                monsterArr = new int[] { 12, 12, 12, 11, 11, 11 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 128:
                monsterArr = new int[] { 12, 12, 12, 12, 11, 11, 10, 10, 9, 9, 8, 8 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 129:
                monsterArr = new int[] { 13 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage130", true);
                ObscuredPrefs.SetBool("BOOLMonster13", true);
                break;
            case 130:
                monsterArr = new int[] { 13, 12 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 131:
                monsterArr = new int[] { 13, 13 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 132:
                monsterArr = new int[] { 13, 13, 12, 12, 11, 11 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 133:
                monsterArr = new int[] { 13, 13, 12, 12, 11, 11, 10, 10 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 134:
                monsterArr = new int[] { 13, 13, 13, 12, 12, 12 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 135:
                monsterArr = new int[] { 13, 13, 13, 13 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 136:
                monsterArr = new int[] { 13, 13, 13, 13, 12, 12, 12, 12 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 137:
                monsterArr = new int[] { 13, 13, 13, 13, 13 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 138:
                monsterArr = new int[] { 13, 13, 13, 13, 13, 12, 12, 12, 12, 12 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 139:
                monsterArr = new int[] { 14 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage140", true);
                ObscuredPrefs.SetBool("BOOLMonster14", true);
                break;
            case 140:
                monsterArr = new int[] { 14, 13 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 141:
                monsterArr = new int[] { 14, 13, 13 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 142:
                monsterArr = new int[] { 14, 14 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 143:
                monsterArr = new int[] { 14, 14, 13, 13 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 144:
                monsterArr = new int[] { 14, 14, 14 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 145:
                monsterArr = new int[] { 14, 14, 14, 13, 13, 13 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 146:
                monsterArr = new int[] { 14, 14, 14, 14, 13, 13, 13 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 147:
                monsterArr = new int[] { 14, 14, 14, 14, 13, 12, 11, 10 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 148:
                monsterArr = new int[] { 14, 14, 14, 14, 13, 13, 13, 12, 12, 11 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 149:
                monsterArr = new int[] { 15 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage150", true);
                ObscuredPrefs.SetBool("BOOLMonster15", true);
                break;
            case 150:
                monsterArr = new int[] { 15, 14, 13 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 151:
                monsterArr = new int[] { 15, 15, 15 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 152:
                monsterArr = new int[] { 15, 15, 15, 14 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 153:
                monsterArr = new int[] { 15, 15, 15, 14, 14, 14 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 154:
                monsterArr = new int[] { 15, 15, 15, 14, 14, 14, 13, 13, 13 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 155:
                monsterArr = new int[] { 15, 15, 15, 15 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 156:
                monsterArr = new int[] { 15, 15, 15, 15, 14, 14, 14, 14 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 157:
                monsterArr = new int[] { 15, 15, 15, 15, 15 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 158:
                monsterArr = new int[] { 15, 15, 15, 15, 15, 14, 13, 12, 11, 10 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            // Index 16 enters and the third background band begins.
            case 159:
                monsterArr = new int[] { 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage160", true);
                ObscuredPrefs.SetBool("BOOLMonster16", true);
                break;
                #endregion
                #region Wave 160~239
            // From wave 159 on, each band of 80 waves uses only indices from its own band: 16 to
            // 23 up to wave 238, 24 to 31 up to 318, 32 to 39 up to 398, and 40 to 47 after that.
            // Waves 160 to 168 use index 16 alone, rising by pairs from two monsters to six.
            case 160:
                monsterArr = new int[] { 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 161:
                monsterArr = new int[] { 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 162:
                monsterArr = new int[] { 16, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 163:
                monsterArr = new int[] { 16, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 164:
                monsterArr = new int[] { 16, 16, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 165:
                monsterArr = new int[] { 16, 16, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 166:
                monsterArr = new int[] { 16, 16, 16, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 167:
                monsterArr = new int[] { 16, 16, 16, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 168:
                monsterArr = new int[] { 16, 16, 16, 16, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 169:
                monsterArr = new int[] { 17 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage170", true);
                ObscuredPrefs.SetBool("BOOLMonster17", true);
                break;
            case 170:
                monsterArr = new int[] { 17, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 171:
                monsterArr = new int[] { 17, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 172:
                monsterArr = new int[] { 17, 16, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 173:
                monsterArr = new int[] { 17, 17 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 174:
                monsterArr = new int[] { 17, 17, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 175:
                monsterArr = new int[] { 17, 17, 17 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 176:
                monsterArr = new int[] { 17, 17, 17, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 177:
                monsterArr = new int[] { 17, 17, 17, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 178:
                monsterArr = new int[] { 17, 17, 17, 17, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 179:
                monsterArr = new int[] { 18 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage180", true);
                ObscuredPrefs.SetBool("BOOLMonster18", true);
                break;
            case 180:
                monsterArr = new int[] { 18, 17, 17 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 181:
                monsterArr = new int[] { 18, 17, 17, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 182:
                monsterArr = new int[] { 18, 18 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 183:
                monsterArr = new int[] { 18, 18, 17, 17 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 184:
                monsterArr = new int[] { 18, 18, 17, 17, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 185:
                monsterArr = new int[] { 18, 18, 18 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 186:
                monsterArr = new int[] { 18, 18, 18, 17, 17, 17, 16, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 187:
                monsterArr = new int[] { 18, 18, 18, 18 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 188:
                monsterArr = new int[] { 18, 18, 18, 18, 17, 17, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 189:
                monsterArr = new int[] { 19 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage190", true);
                ObscuredPrefs.SetBool("BOOLMonster19", true);
                break;
            case 190:
                monsterArr = new int[] { 19, 18, 17, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 191:
                monsterArr = new int[] { 19, 19 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 192:
                monsterArr = new int[] { 19, 19, 18, 17, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 193:
                monsterArr = new int[] { 19, 19, 18, 18, 17, 17 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 194:
                monsterArr = new int[] { 19, 19, 19 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 195:
                monsterArr = new int[] { 19, 19, 19, 18, 18, 18 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 196:
                monsterArr = new int[] { 19, 19, 19, 19 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 197:
                monsterArr = new int[] { 19, 19, 19, 19, 18, 18, 18 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 198:
                monsterArr = new int[] { 19, 19, 19, 19, 18, 18, 18, 18, 17, 17, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 199:
                monsterArr = new int[] { 20 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage200", true);
                ObscuredPrefs.SetBool("BOOLMonster20", true);
                break;
            case 200:
                monsterArr = new int[] { 20, 19, 18 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 201:
                monsterArr = new int[] { 20, 19, 18, 17, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 202:
                monsterArr = new int[] { 20, 20 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 203:
                monsterArr = new int[] { 20, 20, 19, 18, 17, 16 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 204:
                monsterArr = new int[] { 20, 20, 20, 19, 18 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 205:
                monsterArr = new int[] { 20, 20, 20, 19, 19, 18 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 206:
                monsterArr = new int[] { 20, 20, 20, 20 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 207:
                monsterArr = new int[] { 20, 20, 20, 20, 19, 18 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 208:
                monsterArr = new int[] { 20, 20, 20, 20, 20, 19, 19, 18 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 209:
                monsterArr = new int[] { 21 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage210", true);
                ObscuredPrefs.SetBool("BOOLMonster21", true);
                break;
            case 210:
                monsterArr = new int[] { 21, 20 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 211:
                monsterArr = new int[] { 21, 20, 19, 18, 17 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 212:
                monsterArr = new int[] { 21, 21 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 213:
                monsterArr = new int[] { 21, 21, 20, 20 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 214:
                monsterArr = new int[] { 21, 21, 20, 20, 19, 19 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 215:
                monsterArr = new int[] { 21, 21, 21 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 216:
                monsterArr = new int[] { 21, 21, 21, 20, 20, 19 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 217:
                monsterArr = new int[] { 21, 21, 21, 21 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 218:
                monsterArr = new int[] { 21, 21, 21, 21, 20, 20, 19, 18, 17 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 219:
                monsterArr = new int[] { 22 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage220", true);
                ObscuredPrefs.SetBool("BOOLMonster22", true);
                break;
            case 220:
                monsterArr = new int[] { 22, 21, 20 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 221:
                monsterArr = new int[] { 22, 22 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 222:
                monsterArr = new int[] { 22, 22, 21, 21 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 223:
                monsterArr = new int[] { 22, 22, 21, 21, 20 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 224:
                monsterArr = new int[] { 22, 22, 22 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 225:
                monsterArr = new int[] { 22, 22, 22, 21, 21 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 226:
                monsterArr = new int[] { 22, 22, 22, 22 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 227:
                monsterArr = new int[] { 22, 22, 22, 22, 21, 21 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 228:
                monsterArr = new int[] { 22, 22, 22, 22, 22, 21, 20, 19, 18 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 229:
                monsterArr = new int[] { 23 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage230", true);
                ObscuredPrefs.SetBool("BOOLMonster23", true);
                break;
            case 230:
                monsterArr = new int[] { 23, 22, 21, 20 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 231:
                monsterArr = new int[] { 23, 23 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 232:
                monsterArr = new int[] { 23, 23, 22, 21 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 233:
                monsterArr = new int[] { 23, 23, 23 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 234:
                monsterArr = new int[] { 23, 23, 23, 22, 21, 20 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 235:
                monsterArr = new int[] { 23, 23, 23, 22, 22, 21, 20 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 236:
                monsterArr = new int[] { 23, 23, 23, 22, 21, 20, 19 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 237:
                monsterArr = new int[] { 23, 23, 23, 23 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 238:
                monsterArr = new int[] { 23, 23, 23, 23, 22, 21, 20, 19, 18, 17 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            // Index 24 enters and the fourth background band begins.
            case 239:
                monsterArr = new int[] { 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage240", true);
                ObscuredPrefs.SetBool("BOOLMonster24", true);
                break;
                #endregion
                #region Wave 240~319
            // Waves 240 to 248 repeat the opening ramp of the previous band with index 24, from
            // two monsters up to seven.
            case 240:
                monsterArr = new int[] { 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 241:
                monsterArr = new int[] { 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 242:
                monsterArr = new int[] { 24, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 243:
                monsterArr = new int[] { 24, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 244:
                monsterArr = new int[] { 24, 24, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 245:
                monsterArr = new int[] { 24, 24, 24, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 246:
                monsterArr = new int[] { 24, 24, 24, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 247:
                monsterArr = new int[] { 24, 24, 24, 24, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 248:
                monsterArr = new int[] { 24, 24, 24, 24, 24, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 249:
                monsterArr = new int[] { 25 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage250", true);
                ObscuredPrefs.SetBool("BOOLMonster25", true);
                break;
            case 250:
                monsterArr = new int[] { 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 251:
                monsterArr = new int[] { 25, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 252:
                monsterArr = new int[] { 25, 25 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 253:
                monsterArr = new int[] { 25, 25, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 254:
                monsterArr = new int[] { 25, 25, 25 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 255:
                monsterArr = new int[] { 25, 25, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 256:
                monsterArr = new int[] { 25, 25, 25, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 257:
                monsterArr = new int[] { 25, 25, 25, 25 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 258:
                monsterArr = new int[] { 25, 25, 25, 25, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 259:
                monsterArr = new int[] { 26 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage260", true);
                ObscuredPrefs.SetBool("BOOLMonster26", true);
                break;
            // The mixes in this band draw on index 24, the band's first, instead of on earlier
            // bands.
            case 260:
                monsterArr = new int[] { 26, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 261:
                monsterArr = new int[] { 26, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 262:
                monsterArr = new int[] { 26, 26 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 263:
                monsterArr = new int[] { 26, 26, 25 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 264:
                monsterArr = new int[] { 26, 26, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 265:
                monsterArr = new int[] { 26, 26, 26 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 266:
                monsterArr = new int[] { 26, 26, 26, 25 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 267:
                monsterArr = new int[] { 26, 26, 26, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 268:
                monsterArr = new int[] { 26, 26, 26, 26, 25, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 269:
                monsterArr = new int[] { 27 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage270", true);
                ObscuredPrefs.SetBool("BOOLMonster27", true);
                break;
            case 270:
                monsterArr = new int[] { 27, 26, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 271:
                monsterArr = new int[] { 27, 26, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 272:
                monsterArr = new int[] { 27, 26, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 273:
                monsterArr = new int[] { 27, 27 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 274:
                monsterArr = new int[] { 27, 27, 26 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 275:
                monsterArr = new int[] { 27, 27, 26, 25 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 276:
                monsterArr = new int[] { 27, 27, 27, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 277:
                monsterArr = new int[] { 27, 27, 27, 26, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 278:
                monsterArr = new int[] { 27, 27, 27, 27, 26, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 279:
                monsterArr = new int[] { 28 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage280", true);
                ObscuredPrefs.SetBool("BOOLMonster28", true);
                break;
            case 280:
                monsterArr = new int[] { 28, 24, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 281:
                monsterArr = new int[] { 28, 27, 26, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 282:
                monsterArr = new int[] { 28, 28, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 283:
                monsterArr = new int[] { 28, 28, 27, 26, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 284:
                monsterArr = new int[] { 28, 28, 28 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 285:
                monsterArr = new int[] { 28, 28, 28, 27 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 286:
                monsterArr = new int[] { 28, 28, 28, 27, 26, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 287:
                monsterArr = new int[] { 28, 28, 28, 28 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 288:
                monsterArr = new int[] { 28, 28, 28, 28, 27, 26, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 289:
                monsterArr = new int[] { 29 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage290", true);
                ObscuredPrefs.SetBool("BOOLMonster29", true);
                break;
            case 290:
                monsterArr = new int[] { 29, 28, 27 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 291:
                monsterArr = new int[] { 29, 29 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 292:
                monsterArr = new int[] { 29, 29, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 293:
                monsterArr = new int[] { 29, 29, 25, 25 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 294:
                monsterArr = new int[] { 29, 29, 29, 26 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 295:
                monsterArr = new int[] { 29, 29, 29, 24, 24, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 296:
                monsterArr = new int[] { 29, 29, 29, 29, 28, 27 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 297:
                monsterArr = new int[] { 29, 29, 29, 28, 27, 26, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 298:
                monsterArr = new int[] { 29, 29, 29, 29, 28, 27, 26, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 299:
                monsterArr = new int[] { 30 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage300", true);
                ObscuredPrefs.SetBool("BOOLMonster30", true);
                break;
            case 300:
                monsterArr = new int[] { 30, 29 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 301:
                monsterArr = new int[] { 30, 29, 24, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 302:
                monsterArr = new int[] { 30, 30, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 303:
                monsterArr = new int[] { 30, 30, 24, 25 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 304:
                monsterArr = new int[] { 30, 30, 24, 25, 26, 27 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 305:
                monsterArr = new int[] { 30, 30, 30, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 306:
                monsterArr = new int[] { 30, 30, 30, 26, 25 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 307:
                monsterArr = new int[] { 30, 30, 30, 29, 28 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 308:
                monsterArr = new int[] { 30, 30, 30, 30, 29, 27, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 309:
                monsterArr = new int[] { 31 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage310", true);
                ObscuredPrefs.SetBool("BOOLMonster31", true);
                break;
            case 310:
                monsterArr = new int[] { 31, 31 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 311:
                monsterArr = new int[] { 31, 31, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 312:
                monsterArr = new int[] { 31, 31, 24, 25 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 313:
                monsterArr = new int[] { 31, 31, 31, 24, 25, 26 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 314:
                monsterArr = new int[] { 31, 31, 31, 30 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 315:
                monsterArr = new int[] { 31, 31, 31, 31, 30, 29, 28 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 316:
                monsterArr = new int[] { 31, 31, 31, 31, 31, 25 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 317:
                monsterArr = new int[] { 31, 31, 31, 31, 31, 30, 29, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 318:
                monsterArr = new int[] { 31, 31, 31, 31, 31, 31, 30, 29, 28, 27, 26, 25, 24 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            // Index 32 enters and the fifth background band begins.
            case 319:
                monsterArr = new int[] { 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage320", true);
                ObscuredPrefs.SetBool("BOOLMonster32", true);
                break;
                #endregion
                #region Wave 320~399
            // Wave 320 repeats the single monster of wave 319. The pairs and triples that follow
            // stay on index 32 alone up to wave 328.
            case 320:
                monsterArr = new int[] { 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 321:
                monsterArr = new int[] { 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 322:
                monsterArr = new int[] { 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 323:
                monsterArr = new int[] { 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 324:
                monsterArr = new int[] { 32, 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 325:
                monsterArr = new int[] { 32, 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 326:
                monsterArr = new int[] { 32, 32, 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 327:
                monsterArr = new int[] { 32, 32, 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 328:
                monsterArr = new int[] { 32, 32, 32, 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 329:
                monsterArr = new int[] { 33 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage330", true);
                ObscuredPrefs.SetBool("BOOLMonster33", true);
                break;
            case 330:
                monsterArr = new int[] { 33, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 331:
                monsterArr = new int[] { 33, 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 332:
                monsterArr = new int[] { 33, 33 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 333:
                monsterArr = new int[] { 33, 33, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 334:
                monsterArr = new int[] { 33, 33, 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 335:
                monsterArr = new int[] { 33, 33, 33 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 336:
                monsterArr = new int[] { 33, 33, 33, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 337:
                monsterArr = new int[] { 33, 33, 33, 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 338:
                monsterArr = new int[] { 33, 33, 33, 33, 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 339:
                monsterArr = new int[] { 34 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage340", true);
                ObscuredPrefs.SetBool("BOOLMonster34", true);
                break;
            case 340:
                monsterArr = new int[] { 34, 33 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 341:
                monsterArr = new int[] { 34, 33, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 342:
                monsterArr = new int[] { 34, 34 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 343:
                monsterArr = new int[] { 34, 34, 33, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 344:
                monsterArr = new int[] { 34, 34, 33, 33, 33 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 345:
                monsterArr = new int[] { 34, 34, 34 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 346:
                monsterArr = new int[] { 34, 34, 34, 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 347:
                monsterArr = new int[] { 34, 34, 34, 34 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 348:
                monsterArr = new int[] { 34, 34, 34, 34, 33, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 349:
                monsterArr = new int[] { 35 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage350", true);
                ObscuredPrefs.SetBool("BOOLMonster35", true);
                break;
            case 350:
                monsterArr = new int[] { 35, 34 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 351:
                monsterArr = new int[] { 35, 34, 33, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 352:
                monsterArr = new int[] { 35, 35 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 353:
                monsterArr = new int[] { 35, 35, 34, 34 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 354:
                monsterArr = new int[] { 35, 35, 34, 33, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 355:
                monsterArr = new int[] { 35, 35, 35 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 356:
                monsterArr = new int[] { 35, 35, 35, 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 357:
                monsterArr = new int[] { 35, 35, 35, 34, 33, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 358:
                monsterArr = new int[] { 35, 35, 35, 35, 34, 33, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 359:
                monsterArr = new int[] { 36 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage360", true);
                ObscuredPrefs.SetBool("BOOLMonster36", true);
                break;
            case 360:
                monsterArr = new int[] { 36, 35 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 361:
                monsterArr = new int[] { 36, 35, 34 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 362:
                monsterArr = new int[] { 36, 36, 35 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 363:
                monsterArr = new int[] { 36, 36, 35, 34, 33 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 364:
                monsterArr = new int[] { 36, 36, 36 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 365:
                monsterArr = new int[] { 36, 36, 36, 35 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 366:
                monsterArr = new int[] { 36, 36, 36, 35, 34, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 367:
                monsterArr = new int[] { 36, 36, 36, 36 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 368:
                monsterArr = new int[] { 36, 36, 36, 36, 35, 34, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 369:
                monsterArr = new int[] { 37 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage370", true);
                ObscuredPrefs.SetBool("BOOLMonster37", true);
                break;
            case 370:
                monsterArr = new int[] { 37, 36, 35 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 371:
                monsterArr = new int[] { 37, 37 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 372:
                monsterArr = new int[] { 37, 37, 32, 32, 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 373:
                monsterArr = new int[] { 37, 37, 37 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 374:
                monsterArr = new int[] { 37, 37, 37, 36, 35 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 375:
                monsterArr = new int[] { 37, 37, 37, 36, 35, 34 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 376:
                monsterArr = new int[] { 37, 37, 37, 37 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 377:
                monsterArr = new int[] { 37, 37, 37, 37, 32, 33, 34 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 378:
                monsterArr = new int[] { 37, 37, 37, 37, 36, 35, 34, 33, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 379:
                monsterArr = new int[] { 38 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage380", true);
                ObscuredPrefs.SetBool("BOOLMonster38", true);
                break;
            case 380:
                monsterArr = new int[] { 38, 37 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 381:
                monsterArr = new int[] { 38, 37, 36, 35 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 382:
                monsterArr = new int[] { 38, 38 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 383:
                monsterArr = new int[] { 38, 38, 37, 36 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 384:
                monsterArr = new int[] { 38, 38, 37, 36, 35, 34, 33, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 385:
                monsterArr = new int[] { 38, 38, 38 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 386:
                monsterArr = new int[] { 38, 38, 38, 37, 36 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 387:
                monsterArr = new int[] { 38, 38, 38, 38 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 388:
                monsterArr = new int[] { 38, 38, 38, 38, 37, 36, 35 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 389:
                monsterArr = new int[] { 39 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage390", true);
                ObscuredPrefs.SetBool("BOOLMonster39", true);
                break;
            case 390:
                monsterArr = new int[] { 39, 37, 35, 33 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 391:
                monsterArr = new int[] { 39, 38, 36, 34, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 392:
                monsterArr = new int[] { 39, 39 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 393:
                monsterArr = new int[] { 39, 39, 38, 37 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 394:
                monsterArr = new int[] { 39, 39, 35, 32, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 395:
                monsterArr = new int[] { 39, 39, 39 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 396:
                monsterArr = new int[] { 39, 39, 39, 37, 35, 33 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 397:
                monsterArr = new int[] { 39, 39, 39, 38, 37, 36 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 398:
                monsterArr = new int[] { 39, 39, 39, 39, 38, 37, 36, 35, 34, 33, 32 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            // Index 40 enters and the sixth and last background band begins.
            case 399:
                monsterArr = new int[] { 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage400", true);
                ObscuredPrefs.SetBool("BOOLMonster40", true);
                break;
            #endregion
            #region Wave 400~479
            // Waves 400 to 408 use index 40 alone, rising from one monster to six.
            case 400:
                monsterArr = new int[] { 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 401:
                monsterArr = new int[] { 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 402:
                monsterArr = new int[] { 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 403:
                monsterArr = new int[] { 40, 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 404:
                monsterArr = new int[] { 40, 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 405:
                monsterArr = new int[] { 40, 40, 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 406:
                monsterArr = new int[] { 40, 40, 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 407:
                monsterArr = new int[] { 40, 40, 40, 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 408:
                monsterArr = new int[] { 40, 40, 40, 40, 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 409:
                monsterArr = new int[] { 41 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage410", true);
                ObscuredPrefs.SetBool("BOOLMonster41", true);
                break;
            case 410:
                monsterArr = new int[] { 41, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 411:
                monsterArr = new int[] { 41, 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 412:
                monsterArr = new int[] { 41, 41, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 413:
                monsterArr = new int[] { 41, 41, 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 414:
                monsterArr = new int[] { 41, 41, 41 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 415:
                monsterArr = new int[] { 41, 41, 41, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 416:
                monsterArr = new int[] { 41, 41, 41, 41 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 417:
                monsterArr = new int[] { 41, 41, 41, 41, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 418:
                monsterArr = new int[] { 41, 41, 41, 41, 40, 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 419:
                monsterArr = new int[] { 42 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage420", true);
                ObscuredPrefs.SetBool("BOOLMonster42", true);
                break;
            case 420:
                monsterArr = new int[] { 42, 41 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 421:
                monsterArr = new int[] { 42, 41, 41 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 422:
                monsterArr = new int[] { 42, 42, 41 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 423:
                monsterArr = new int[] { 42, 42, 41, 41, 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 424:
                monsterArr = new int[] { 42, 42, 42 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 425:
                monsterArr = new int[] { 42, 42, 42, 41, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 426:
                monsterArr = new int[] { 42, 42, 42, 41, 41 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 427:
                monsterArr = new int[] { 42, 42, 42, 42 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 428:
                monsterArr = new int[] { 42, 42, 42, 42, 42, 41, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 429:
                monsterArr = new int[] { 43 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage430", true);
                ObscuredPrefs.SetBool("BOOLMonster43", true);
                break;
            case 430:
                monsterArr = new int[] { 43, 42, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 431:
                monsterArr = new int[] { 43, 42, 42, 41 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 432:
                monsterArr = new int[] { 43, 43, 42, 41 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 433:
                monsterArr = new int[] { 43, 43, 43 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 434:
                monsterArr = new int[] { 43, 43, 43, 42 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 435:
                monsterArr = new int[] { 43, 43, 43, 42, 42, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 436:
                monsterArr = new int[] { 43, 43, 43, 43 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 437:
                monsterArr = new int[] { 43, 43, 43, 43, 42, 41, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 438:
                monsterArr = new int[] { 43, 43, 43, 43, 43, 42, 41, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 439:
                monsterArr = new int[] { 44 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage440", true);
                ObscuredPrefs.SetBool("BOOLMonster44", true);
                break;
            case 440:
                monsterArr = new int[] { 44, 40, 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 441:
                monsterArr = new int[] { 44, 43, 42, 41, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 442:
                monsterArr = new int[] { 44, 44, 41 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 443:
                monsterArr = new int[] { 44, 44, 42, 41, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 444:
                monsterArr = new int[] { 44, 44, 44 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 445:
                monsterArr = new int[] { 44, 44, 44, 41, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 446:
                monsterArr = new int[] { 44, 44, 44, 43, 42, 41, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 447:
                monsterArr = new int[] { 44, 44, 44, 44 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 448:
                monsterArr = new int[] { 44, 44, 44, 44, 44, 42, 42 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 449:
                monsterArr = new int[] { 45 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage450", true);
                ObscuredPrefs.SetBool("BOOLMonster45", true);
                break;
            case 450:
                monsterArr = new int[] { 45, 43, 41 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 451:
                monsterArr = new int[] { 45, 45 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 452:
                monsterArr = new int[] { 45, 45, 43, 42 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 453:
                monsterArr = new int[] { 45, 45, 45 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 454:
                monsterArr = new int[] { 45, 45, 45, 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 455:
                monsterArr = new int[] { 45, 45, 45, 45, 40, 41 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 456:
                monsterArr = new int[] { 45, 45, 45, 45, 44, 43 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 457:
                monsterArr = new int[] { 45, 45, 45, 45, 45 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 458:
                monsterArr = new int[] { 45, 45, 45, 45, 45, 44, 42, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 459:
                monsterArr = new int[] { 46 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage460", true);
                ObscuredPrefs.SetBool("BOOLMonster46", true);
                break;
            case 460:
                monsterArr = new int[] { 46, 45 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 461:
                monsterArr = new int[] { 46, 46, 41 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 462:
                monsterArr = new int[] { 46, 46, 45, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 463:
                monsterArr = new int[] { 46, 46, 45, 44 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 464:
                monsterArr = new int[] { 46, 46, 46, 43 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 465:
                monsterArr = new int[] { 46, 46, 46, 42, 44, 43, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 466:
                monsterArr = new int[] { 46, 46, 46, 46, 43 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 467:
                monsterArr = new int[] { 46, 46, 46, 46, 45 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 468:
                monsterArr = new int[] { 46, 46, 46, 46, 46, 45, 44, 43 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            // Index 47, the highest in the table, enters here.
            case 469:
                monsterArr = new int[] { 47 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                ObscuredPrefs.SetBool("Stage470", true);
                ObscuredPrefs.SetBool("BOOLMonster47", true);
                break;
            case 470:
                monsterArr = new int[] { 47, 46 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 471:
                monsterArr = new int[] { 47, 46, 41, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 472:
                monsterArr = new int[] { 47, 47, 47 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 473:
                monsterArr = new int[] { 47, 47, 47, 40, 40, 40, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 474:
                monsterArr = new int[] { 47, 47, 47, 47 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 475:
                monsterArr = new int[] { 47, 47, 47, 47, 44, 42 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 476:
                monsterArr = new int[] { 47, 47, 47, 47, 46, 45, 44, 43 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            case 477:
                monsterArr = new int[] { 47, 47, 47, 47, 47 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            // The last wave with monsters: thirteen entries, six of index 47 and then one each of
            // 46 down to 40.
            case 478:
                monsterArr = new int[] { 47, 47, 47, 47, 47, 47, 46, 45, 44, 43, 42, 41, 40 };
                StartCoroutine(MonsterCreateFor(monsterArr));
                break;
            // Wave 479 only runs the shared setup above. It clears monsters and rebuilds the tray,
            // but spawns nothing.
            case 479:
                break;
            #endregion
        }
    }
    /// <summary>
    /// Every monster spawns from monsterSp at the world origin with no rotation, and is appended to
    /// monsterList. The prefab Transform selects which pooled kind to spawn.
    /// </summary>
    public void MonsterCreate(Transform monster) {
        Vector2 targetPos = new Vector2(0, 0);
        Transform obj = monsterSp.Spawn(monster, targetPos, Quaternion.identity);
        monsterList.Add(obj);
    }

    /// <summary>
    /// 투척 창
    /// </summary>
    void ShurikenCreate() {
        // Lays owned shurikens out in up to three rows, kind by kind in index order. x steps 0.3
        // before each spawn, so the first shuriken sits at -0.8, -3.4. When x reaches 1 on the top
        // row it wraps to -1.4, -3.9, and when it reaches 1.6 on the second row it wraps to -2,
        // -4.4. Nominally the top row holds six and the second ten; the third row has no wrap and
        // keeps extending to the right.
        float xPos = -1.1f;
        float yPos = -3.4f;
        for (int i = 0; i < shuriken.Length; i++) {
            // Kinds with a zero or negative saved count add nothing to the tray.
            shurikenPrefs = ObscuredPrefs.GetInt("Shuriken" + i);
            for (int j = 0; j < shurikenPrefs; j++) {
                xPos += 0.3f;
                // Exact float equality works on yPos because it is only ever assigned these
                // literals. The wrapped position itself is used for the current item.
                if (xPos >= 1f && yPos == -3.4f) {
                    xPos = -1.4f;
                    yPos = -3.9f;
                }
                if (xPos >= 1.6f && yPos == -3.9f) {
                    xPos = -2f;
                    yPos = -4.4f;
                }
                Vector2 vPos = new Vector2(xPos, yPos);
                // The pool item name is "Shuriken_" followed by the kind index, the same naming
                // the shadow copies rebuild from tags.
                Transform back = sp.Spawn("Shuriken_" + i, vPos, Quaternion.identity);
                // FlyBefore marks an unthrown tray shuriken. Auto attack picks only these, and
                // Update lets them be grabbed.
                back.gameObject.layer = LayerMask.NameToLayer("FlyBefore");
                // Each placed shuriken gets its own smoke puff at its tray position.
                ParticleCreate(vPos);
                shurikenList.Add(back);
            }
        }
    }

    /// <summary>
    /// 투척창 초기화
    /// </summary>
    void ShurikenRemove() {
        // Returns every remaining tray shuriken and shadow copy to sp with a smoke puff where it
        // sat, then empties the list.
        if (shurikenList.Count > 0) {
            for (int i = 0; i < shurikenList.Count; i++) {
                if (shurikenList[i] != null) {
                    sp.Despawn(shurikenList[i]);
                    // The position is read after despawning; the pooled instance still exists, so
                    // its last position is still available.
                    ParticleCreate(shurikenList[i].transform.position);
                }
            }
            shurikenList.Clear();
        }
    }

    /// <summary>
    /// Samples the pointer into skPos right away and then every 0.2 seconds while a shuriken is
    /// held. The loop ends on the first check after bMouseButtonDown turns false. Because of the
    /// interval, skPos can trail the pointer by up to 0.2 seconds, which gives the release check in
    /// Update a distance to measure.
    /// </summary>
    IEnumerator TimePos() {
        while (bMouseButtonDown) {
            skPos = cm.ScreenToWorldPoint(Input.mousePosition);
            yield return new WaitForSeconds(0.2f);
        }
    }

    #region UI관련
    /// <summary>
    /// Toggles the second back panel open or closed.
    /// </summary>
    public void BackBtn() {
        if (backUi2.activeSelf) {
            backUi2.SetActive(false);
        } else {
            backUi2.SetActive(true);
        }
    }

    /// <summary>
    /// Passes a fixed store page address to Application.OpenURL, which hands it to the device's
    /// default handler.
    /// </summary>
    public void DoveGameBtn() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.EldaLin.DoveGame");
    }

    /// <summary>
    /// Hides both back panels regardless of which one is open.
    /// </summary>
    public void BackClose() {
        backUi.SetActive(false);
        backUi2.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Handles Escape, then one of three pointer cases per frame, then the CreateCount timer. The
    /// three pointer branches are chained with else, so a new press takes priority over release and
    /// drag in the same frame.
    /// </summary>
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // Escape first closes whichever panel is open. Only when both are closed does it open
            // backUi2 through BackBtn.
            if (backUi.activeSelf == true || backUi2.activeSelf == true) {
                BackClose();
            } else {
                BackBtn();
            }
        }
        if (Input.GetMouseButtonDown(0)) {
            // OverlapPoint returns one collider under the pointer, or null on empty space; with
            // null the press does nothing.
            Vector2 p = cm.ScreenToWorldPoint(Input.mousePosition);
            touchUp = Physics2D.OverlapPoint(p);
            if (touchUp != null) {
                // Thrown shurikens and monsters cannot be grabbed. The early return also skips
                // this frame's Cooltime call.
                if (touchUp.gameObject.layer == LayerMask.NameToLayer("FlyAfter")) {
                    return;
                } else if (touchUp.gameObject.layer == LayerMask.NameToLayer("Monster")) {
                    return;
                } else {
                    // Any other collider is treated as a tray shuriken and must carry
                    // ShurikenMove, because its isTouch is set without a check.
                    bMouseButtonDown = true;
                    // Marking it held keeps AutoShurikenTrans from throwing the shuriken out of
                    // the player's hand.
                    touchUp.GetComponent<ShurikenMove>().isTouch = true;
                    // Starts sampling the throw start point from this frame on.
                    StartCoroutine(TimePos());
                }
            }
        } else if (bMouseButtonDown && Input.GetMouseButtonUp(0)) {
            bMouseButtonDown = false;
            // touchUp is still the collider set by the press in an earlier frame.
            touchUp.GetComponent<ShurikenMove>().isTouch = false;
            wp = cm.ScreenToWorldPoint(Input.mousePosition);
            if (Vector2.Distance(new Vector2(wp.x, wp.y), new Vector2(skPos.x, skPos.y)) > 0.2f && wp.y > skPos.y + 0.3f) {
                ShurikenTrans();
            }
        } else if (bMouseButtonDown) {
            wp = cm.ScreenToWorldPoint(Input.mousePosition);
            // Dragging above y -3.1, just above the top tray row at -3.4, throws at once without
            // waiting for release.
            if (wp.y > -3.1f) {
                // Zero distance would give a zero direction in ShurikenTrans, so the throw waits
                // until the pointer and skPos differ. This return also skips Cooltime for the
                // frame.
                if (Vector2.Distance(new Vector2(wp.x, wp.y), new Vector2(skPos.x, skPos.y)) == 0)
                    return;
                ShurikenTrans();
            } else {
                if (touchUp != null) {
                    // Below that line the held shuriken follows the pointer.
                    touchUp.transform.position = new Vector2(wp.x, wp.y);
                }
            }
        }
        // Runs every frame that reaches this point, whether or not the pointer is in use.
        Cooltime();
    }

    /// <summary>
    /// 수리검 날아가는 부분
    /// </summary>
    void ShurikenTrans() {
        // Counts the throw for three quest counters and the rank counter, then launches touchUp
        // along the direction from skPos to wp. The counters and sound run even when touchUp is
        // null.
        bp.CountPlus("QuestBasicThrowCount", 1);
        bp.CountPlus("QuestIntermediateThrowCount", 1);
        bp.CountPlus("QuestAdvancedThrowCount", 1);
        bp.CountPlus("RankThrowCount", 1);
        BSM.ShurikenThrowSound();
        // Clearing the flag here ends the hold for a drag-triggered throw too, so TimePos stops
        // after its current wait.
        bMouseButtonDown = false;
        // Normalised, so only the direction matters: from 0, -3.5 to 0.1, -3.0 gives about 0.196,
        // 0.981.
        Vector2 d = (new Vector2(wp.x, wp.y) - new Vector2(skPos.x, skPos.y)).normalized;
        if (touchUp != null) {
            touchUp.GetComponent<ShurikenMove>().Num(true, d, Random.Range(0, 2));
            // FlyAfter stops the flown shuriken from being grabbed again or picked by auto attack.
            touchUp.gameObject.layer = LayerMask.NameToLayer("FlyAfter");
            ObscuredInt SHADOW = ObscuredPrefs.GetInt("ArtifactShadow");
            ObscuredInt randomShadow = Random.Range(0, 101);
            // Same shadow chance as the auto throw, ArtifactShadow against a draw of 0 to 100.
            if (SHADOW > randomShadow) {
                // Tag parsing matches AutoShurikenTrans: the characters after the first eight name
                // the pool item.
                if (touchUp.tag.Length > 9) {
                    Transform back = sp.Spawn("Shuriken_" + int.Parse(touchUp.tag.Substring(8, 2)), touchUp.transform.position, Quaternion.identity);
                    back.gameObject.layer = LayerMask.NameToLayer("FlyAfter");
                    ParticleCreate(back.position);
                    shurikenList.Add(back);
                    // The copy flies along the reverse of the player's throw direction.
                    back.GetComponent<ShurikenMove>().Num(true, -d, Random.Range(0, 2));
                } else {
                    Transform back = sp.Spawn("Shuriken_" + int.Parse(touchUp.tag.Substring(8)), touchUp.transform.position, Quaternion.identity);
                    back.gameObject.layer = LayerMask.NameToLayer("FlyAfter");
                    ParticleCreate(back.position);
                    shurikenList.Add(back);
                    back.GetComponent<ShurikenMove>().Num(true, -d, Random.Range(0, 2));
                }

            }
        }

    }

    /// <summary>
    /// 그림자 복제수리검 공격
    /// </summary>
    public void ShdowAttack() {
       
    }

    /// <summary>
    /// Marks a hit position with a smoke puff from sp.
    /// </summary>
    public void Attack(Vector2 pos) {
        ParticleCreate(pos);
    }

    /// <summary>
    /// Blocks UI input, picks a transition prefab from Resources by the saved language,
    /// instantiates it and points it at MainScene. Codes 3, 4 and 6 share variant 1 with English.
    /// Code 9 has no case here and also gets variant 1 through the default branch.
    /// </summary>
    public void OneMove() {
        // With the raycaster off, buttons on this canvas stop receiving clicks while the
        // transition plays.
        cavas.GetComponent<GraphicRaycaster>().enabled = false;
        GameObject smt = null;
        switch (ObscuredPrefs.GetInt("Language").ToString()) {
        case "0":
            smt = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
            break;
        case "1":
            smt = (GameObject)Resources.Load("Transitions/SMNinjaTransition 2");
            break;
        case "2":
            smt = (GameObject)Resources.Load("Transitions/SMNinjaTransition 3");
            break;
        case "3":
            smt = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
            break;
        case "4":
            smt = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
            break;
        case "5":
            smt = (GameObject)Resources.Load("Transitions/SMNinjaTransition 4");
            break;
        case "6":
            smt = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
            break;
        case "7":
            smt = (GameObject)Resources.Load("Transitions/SMNinjaTransition 5");
            break;
        case "8":
            smt = (GameObject)Resources.Load("Transitions/SMNinjaTransition 6");
            break;
        default:
            smt = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
            break;
        }
        // Instantiate throws if Resources.Load found nothing and smt is null.
        GameObject smt1 = Instantiate(smt);
        SMTransition t = smt1.GetComponent<SMTransition>();
        t.screenId = "MainScene";
    }

    /// <summary>
    /// Only the first call starts a transition. Later calls, such as the countdown ending after the
    /// back panel already left, do nothing.
    /// </summary>
    public void SceneMove() {
        if (sceneMoveBool == false) {
            // The flag is set before OneMove, so a second call in the same frame is already
            // blocked.
            sceneMoveBool = true;
            OneMove();
        }
    }

    /// <summary>
    /// Destroys the object outright after the delay, rather than returning it to a pool.
    /// </summary>
    public IEnumerator DeleteObj(GameObject obj, float time) {
        yield return new WaitForSeconds(time);
        Destroy(obj);
    }

    /// <summary>
    /// After the delay, calls bp.CoinCreate. CoinCreate passes 0.8 seconds, so the call lines up
    /// with the coin's arrival.
    /// </summary>
    public IEnumerator TextChange(float time) {
        yield return new WaitForSeconds(time);
        bp.CoinCreate();
    }

    /// <summary>
    /// Waits 0.8 seconds, the coin flight time. It then kills running tweens on obj so the pop
    /// starts from its current scale, scales to 1.2 and back to 1 in 0.1 seconds each.
    /// </summary>
    public IEnumerator ScaleUpDown(Transform obj) {
        yield return new WaitForSeconds(0.8f);
        obj.DOKill();
        obj.DOScale(1.2f, 0.1f);
        yield return new WaitForSeconds(0.1f);
        obj.DOScale(1, 0.1f);
    }


    /// <summary>
    /// Starts the delayed end-of-battle check in a coroutine, because callers cannot wait
    /// themselves.
    /// </summary>
    public void MonsterShurikenRemoveQues() {
        StartCoroutine(MonsterShurikenRemoveOk());
    }
    /// <summary>
    /// Ends the battle one second after the call if monsters remain and no shurikens are left. The
    /// one second wait gives throws and removals in progress time to settle before the lists are
    /// counted.
    /// </summary>
    IEnumerator MonsterShurikenRemoveOk() {
        //딜레이가 있기 때문에 딜레이가 끝나고도 monster 가없으면 통과되지 않는다
        yield return new WaitForSeconds(1);
        // Both conditions must hold: at least one monster and zero shuriken entries. An empty
        // monster list, or any shuriken entry left, does nothing.
        if (monsterList.Count >= 1 && shurikenList.Count <= 0) {
            if(!gameOver) {
                // Set before the popup opens, so a second check that arrives later skips this
                // block and TimeUp stops counting.
                gameOver = true;
                resultPopup.SetActive(true);
                // A timeCount of 95 gives minute 1 and second 35, shown as 01:35.
                ObscuredFloat minute = (float)Mathf.FloorToInt(timeCount / 60);
                ObscuredFloat second = (float)(timeCount % 60);
                // Built from localised labels plus the session totals monsterCount and coinCount
                // and the elapsed mm:ss.
                resultText.text = LanguageManager.Instance.GetTextValue("HUNTED") + " : " + monsterCount + LanguageManager.Instance.GetTextValue("MONSTERS") + "\n"
                    + LanguageManager.Instance.GetTextValue("GOL") + " : " + coinCount + "\n" + LanguageManager.Instance.GetTextValue("BATTLE LASTED") + " : " + string.Format("{0:00}:{1:00}", minute, second);
                // The countdown starts at 10, and GameOverTime redraws it each second.
                resultTimeText.text = "10";
                StartCoroutine(GameOverTime(10));
            }

        }
    }

    /// <summary>
    /// Counts the shown number down by one per second and calls SceneMove on the tick after it
    /// reaches 0. A start of 10 therefore leaves the scene about 11 seconds after the popup opens.
    /// </summary>
    IEnumerator GameOverTime(int time) {
        while (true) {
            yield return new WaitForSeconds(1);
            // Zero is shown for one full second before the scene change is started.
            if(time <= 0) {
                SceneMove();
                break;
            } else {
                time--;
                resultTimeText.text = time.ToString();
            }
        }
    }
    
}
