/*
 * Runs a timed merge minigame in which pieces spawn onto the field, the player drags one onto a
 * matching piece to combine them into the next level, and the highest level left when time runs
 * out is paid out as gems. Awake sets the language and UI texts, and Start loads stored values and
 * starts a once-per-second counter. GameStart then runs the countdown and the automatic spawner.
 * Update turns pointer input into drag and merge steps, and GameResult ends play and writes the
 * reward. Shared state includes the live piece count, the list of spawned pieces, the static drag
 * flag and several ObscuredPrefs keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;
using SmartLocalization;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 미니게임 전용 코드
/// </summary>
public class MiniGameManager : MonoBehaviour
{
    /// <summary>
    /// 미니게임 전용 사운드 담당
    /// </summary>
    public MiniGameSoundManager mgsm;

    /// <summary>
    /// 뒤로가기 UI
    /// </summary>
    public GameObject backUi;

    /// <summary>
    /// 게임오브젝트 저장 변수
    /// </summary>
    ObscuredInt gameObjectPrefs;

    /// <summary>
    /// 표창 오브젝트
    /// </summary>
    public GameObject[] obj;

    /// <summary>
    /// 쿠나이 클릭했을 때 나와야할 파티클
    /// </summary>
    public GameObject particleObj;
    /// <summary>
    /// 쿠나이 클릭했을 때 나와야할 파티클2 (성공시 나오는 파티클)
    /// </summary>
    public GameObject particleObj2;
    /// <summary>
    /// Cached in Awake so Update can turn pointer screen positions into world positions without
    /// looking up the main camera every frame.
    /// </summary>
    Camera cm;
    /// <summary>
    /// Holds the collider picked on press; Update moves it while the button is held and merges it
    /// on release.
    /// </summary>
    public Collider2D touchUp;
    /// <summary>
    /// Holds the colliders found within 0.4 units of the dropped piece; it is rebuilt on every
    /// release.
    /// </summary>
    public Collider2D[] touchDown;

    /// <summary>
    /// Remaining play time in seconds, counted down by 0.1 in TimeStart.
    /// </summary>
    ObscuredFloat time = 30f;
    public Text timeText;
    public GameObject startPopup;
    public GameObject resultPopup;
    public Button createButton;

    /// <summary>
    /// Set once by GameResult; it blocks further dragging, merging and touch spawns.
    /// </summary>
    bool gameOver;

    public Text resultText;
    public Text resultRubyText;

    /// <summary>
    /// Number of pieces on the field. Each spawn adds one and each merge takes one away, because
    /// two pieces are removed and one is added.
    /// </summary>
    ObscuredInt objCount = 0;
    /// <summary>
    /// The cap that both spawn paths check; the "0 / 10" text in Start assumes this value.
    /// </summary>
    ObscuredInt maxCount = 10;
    public Text objCountText;
    public Text coinText;
    public Text rubyText;

    public Transform createPos;

    public Canvas canvas;

    ObscuredInt createCount;
    ObscuredInt createMaxCount;
    /// <summary>
    /// Time accumulated by Cooltime toward the next refill, which happens once it passes
    /// createTime.
    /// </summary>
    ObscuredFloat cTime;
    ObscuredFloat createTime;
    public Text backText;
    public Text backText2;

    public Text strongText;
    public Text strongYesText;
    public Text strongNoText;
    public GameObject backUi2;

    public Text miniGameText;
    public Text miniGameText2;
    public Text miniGameText3;
    public Text startText;
    public Text makeText;
    public GameObject ruby;
    public Transform rubyUiTr;
    public Transform rubyPos;

    /// <summary>
    /// Every piece currently in play. GameResult reads the tags of these pieces to find the highest
    /// level reached.
    /// </summary>
    public List<GameObject> gameObjectList = new List<GameObject>();

    /// <summary>
    /// Static and true only while a drag that began on a collider is in progress; GameResult clears
    /// it so a drag in progress cannot finish after time is up.
    /// </summary>
    public static bool bMouseButtonDown = false;
    public List<int> list = new List<int>();

    /// <summary>
    /// 미니게임 프리팹 생성시 언어를 선택해 TextUpdate();함수 호출
    /// </summary>
    void Awake()
    {
        // Keeps the device screen awake for the whole minigame.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        cm = Camera.main;
        // The stored integer is turned into a string and matched against "0" to "9"; any other
        // value falls back to English.
        switch (ObscuredPrefs.GetInt("Language", 0).ToString())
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
    }
    /// <summary>
    /// 각 언어별로 Text내용을 바꿔주는 함수
    /// </summary>
    public void TextUpdate()
    {
        // The EXIT and MiniGame keys each fill two separate labels.
        backText.text = LanguageManager.Instance.GetTextValue("EXIT");
        backText2.text = LanguageManager.Instance.GetTextValue("EXIT");
        strongText.text = LanguageManager.Instance.GetTextValue("BACK TO MAIN?");
        strongYesText.text = LanguageManager.Instance.GetTextValue("YES");
        strongNoText.text = LanguageManager.Instance.GetTextValue("NO");
        miniGameText.text = LanguageManager.Instance.GetTextValue("MiniGame");
        miniGameText3.text = LanguageManager.Instance.GetTextValue("MiniGame");
        miniGameText2.text = LanguageManager.Instance.GetTextValue("MAKE&MERGE AS MANY AS POSSIBLE!");
        startText.text = LanguageManager.Instance.GetTextValue("START");
        makeText.text = LanguageManager.Instance.GetTextValue("MAKE");

    }
    public void Korea()
    {
        // Each language method switches the locale first and then calls TextUpdate, so the labels
        // are read in the new language.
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

    void Start()
    {
        // Loads the refill settings first, so Cooltime, which runs from the first Update, compares
        // against the stored cap and interval.
        CreateReset();
        //액티 : 미니게임 증강에 따른 게임시작시간 변경
        ObscuredInt miniGameTime = ObscuredPrefs.GetInt("ArtifactMiniGameTime", 0);
        // Shortens a 600 base by the stored percentage with integer math: a value of 25 gives 600
        // - 150 = 450, and 33 gives 600 - 198 = 402.
        TimeManager.Instance.MiniGameTime = 600 - (600 * miniGameTime / 100);
        // Shows the full 30.0 seconds before play starts, in the same format that TimeStart uses.
        timeText.text = LanguageManager.Instance.GetTextValue("REMAINING") + "\n " + time.ToString("N1") + " "+ LanguageManager.Instance.GetTextValue("Second");

        objCountText.text = "0 / 10";
        coinText.text = ObscuredPrefs.GetLong("COIN", 0).ToString("n0");
        rubyText.text = ObscuredPrefs.GetInt("RUBY", 0).ToString("n0");

        // This one-second counter starts at scene load and runs for the life of this object,
        // separate from the play countdown.
        StartCoroutine(TimeCount());

    }
    /// <summary>
    /// 표창 횟수 리셋 함수
    /// </summary>
    public void CreateReset()
    {
        createCount = ObscuredPrefs.GetInt("CREATECOUNT", 0);
        createMaxCount = ObscuredPrefs.GetInt("CREATEMAXCOUNT", 5);
        createTime = ObscuredPrefs.GetFloat("CREATETIME", 7f);
    }
    void Cooltime()
    {
        // Refills stop while the shared count is at or above the cap; otherwise the timer builds
        // up frame by frame.
        if (ShurikenDataManager.Instance.CreateCount >= createMaxCount)
        {
            return;

        }
        else
        {
            if (cTime <= createTime)
            {
                cTime += Time.deltaTime;
            }
            else
            {
                // Once the timer passes createTime, it resets and the count rises by one. With the
                // default of 7, about one point is added every 7 seconds.
                cTime = 0f;

                ShurikenDataManager.Instance.CreateCount++;
            }
        }
    }

    public void CountPlus(string tag, int num)
    {
        // Reads, adds to and saves the int under the given key in one call, so the new total
        // persists at once.
        ObscuredInt countPlus = ObscuredPrefs.GetInt(tag, 0);
        countPlus += num;
        ObscuredPrefs.SetInt(tag, countPlus);
        ObscuredPrefs.Save();
    }
    /// <summary>
    /// 미니 UI(룰렛,급성장,보석)에서 채굴하는 시간을 체크해주는 함수
    /// </summary>
    /// <returns></returns>
    IEnumerator TimeCount()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            // Each of the two flags ("ADS0" and "ADS1") counts its own stored value down once per
            // second while it is set. Starting from 300, the value passes below zero on the 301st
            // tick, and then the flag clears and the value returns to 300.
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
    /// <summary>
    /// 미니 게임 제한 시간을 체크해주는 함수
    /// </summary>
    /// <returns></returns>
    IEnumerator TimeStart()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            // Repeatedly subtracting 0.1 leaves float rounding error, so the end test uses 0.05
            // rather than exact zero.
            time -= 0.1f;
            timeText.text = LanguageManager.Instance.GetTextValue("REMAINING") + "\n " + time.ToString("N1") + " " + LanguageManager.Instance.GetTextValue("Second");
            if (time <= 0.05)
            {
                GameResult();
                // The loop breaks after GameResult, so the result runs only once per countdown.
                break;
            }
        }
    }

    public void StartPopupOff()
    {
        startPopup.gameObject.SetActive(false);
    }
    public void GameStart()
    {
        // Starts the countdown and the automatic spawner together when the start popup is
        // dismissed, and enables the manual spawn button.
        StartCoroutine(TimeStart());
        StartPopupOff();
        createButton.interactable = true;
        StartCoroutine(ObjOneCreate());

    }


    public void GameResult()
    {
        gameOver = true;
        bMouseButtonDown = false;
        createButton.interactable = false;
        // The level comes from the tag text after index 8. A tag of 9 characters gives one digit,
        // and longer tags give the two characters at index 8 and 9; a 10-character tag ending in
        // "12" parses as 12.
        foreach (var item in gameObjectList)
        {
            if (item.tag.Length > 9)
            {
                list.Add(int.Parse(item.tag.Substring(8, 2)));
            }
            else
            {
                list.Add(int.Parse(item.tag.Substring(8)));
            }
        }
        resultPopup.SetActive(true);
        if (list.Count > 0)
        {
            // Sorting ascending and then reversing puts the highest level first, so list[0] + 1 is
            // both the shown level and the number of gems paid.
            list.Sort();
            list.Reverse();
            resultText.text = LanguageManager.Instance.GetTextValue("Shuriken Lv.") + (list[0] + 1) + LanguageManager.Instance.GetTextValue("Achieved");
            resultRubyText.text = "+" + (list[0] + 1);
            // The reward is added to the stored gem total and saved before the animation, and
            // RubyCreate receives the new total to display.
            ObscuredInt rubyCount = ObscuredPrefs.GetInt("RUBY", 0);
            rubyCount += list[0] + 1;
            ObscuredPrefs.SetInt("RUBY", rubyCount);
            ObscuredPrefs.Save();

            mgsm.BuyBTN();
            StartCoroutine(RubyCreate(rubyCount));
        }
        else
        {
            // With no pieces left, the result names level 0 and no gems are paid.
            resultText.text = LanguageManager.Instance.GetTextValue("Shuriken Lv.") + 0 + LanguageManager.Instance.GetTextValue("Achieved");
            resultRubyText.text = "+" + 0;
        }

    }
    /// <summary>
    /// 미니게임 끝나고 결과창에서 루비획득시 나오는 루비 모션 함수
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    IEnumerator RubyCreate(int count)
    {

        // Waits one second so the result popup shows before the gem flies from rubyPos to the gem
        // counter over 0.7 seconds.
        yield return new WaitForSeconds(1f);
        GameObject obj = Instantiate(ruby, rubyPos.position, Quaternion.identity) as GameObject;
        mgsm.RubySound();
        obj.transform.DOMove(rubyUiTr.position, 0.7f);
        StartCoroutine(rubyCtrl(obj, 0.7f, count));


    }

    public IEnumerator rubyCtrl(GameObject obj, float time, int count)
    {
        // Waits as long as the flight takes, then removes the flying gem, pulses the counter to
        // 1.5 scale and back over 0.4 seconds, and shows the new total.
        yield return new WaitForSeconds(0.7f);
        Destroy(obj);
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(rubyUiTr.DOScale(1.5f, 0.2f));
        mySequence.Append(rubyUiTr.DOScale(1f, 0.2f));
        rubyText.text = count.ToString("n0");
    }
    public void BackBtn()
    {
        // Toggles the confirm panel: a second press hides it.
        if (backUi2.activeSelf)
        {
            backUi2.SetActive(false);
            return;
        }
        else
        {
            backUi2.SetActive(true);
        }
    }
    public void DoveGameBtn()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.EldaLin.DoveGame");
        return;
    }
    public void BackClose()
    {
        backUi.SetActive(false);
        backUi2.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            mgsm.BuyBTN();
            // Escape closes both panels if either one is open. Otherwise it opens the confirm
            // panel through BackBtn.
            if (backUi.activeSelf || backUi2.activeSelf)
            {
                BackClose();
            }
            else
            {
                BackBtn();
            }
        }

        if (!gameOver)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 touchPos = cm.ScreenToWorldPoint(Input.mousePosition);
                Vector2 touchPosition = new Vector2(touchPos.x, touchPos.y);

                // A press only starts a drag when a 2D collider lies under the pointer.
                touchUp = Physics2D.OverlapPoint(touchPosition);

                if (touchUp != null)
                {
                    bMouseButtonDown = true;
                }
            }
            else if (bMouseButtonDown && Input.GetMouseButtonUp(0))
            {
                bMouseButtonDown = false;
                // Searches around the dropped piece's current position. The piece itself is always
                // among the hits, so the check on the next lines needs both the same tag and a
                // different object.
                touchDown = Physics2D.OverlapCircleAll(touchUp.transform.position, 0.4f);
                for (int i = 0; i < touchDown.Length; i++)
                {
                    if (touchUp.gameObject.tag == touchDown[i].gameObject.tag && touchUp.gameObject != touchDown[i].gameObject)
                    {
                        gameObjectList.Remove(touchUp.gameObject);
                        // Destroy takes effect at the end of the frame, so touchUp's tag and
                        // position can still be read below to pick and place the result.
                        Destroy(touchUp.gameObject);
                        objCount--;
                        gameObjectList.Remove(touchDown[i].gameObject);
                        Destroy(touchDown[i].gameObject);
                        objCountText.text = objCount + " / " + maxCount;

                        for (int j = 0; j < obj.Length; j++)
                        {
                            // Finds the prefab index for the merged level; the result is the next
                            // prefab, or the one after it when the bonus roll succeeds.
                            if (obj[j].gameObject.tag == touchUp.gameObject.tag)
                            {
                                ObscuredInt prices = ObscuredPrefs.GetInt("fastGrowPRICE", 0);
                                if (prices >= 1)
                                {
                                    int percentCount = ObscuredPrefs.GetInt("FASTGROWPERSENT", 0);
                                    int percent = ObscuredPrefs.GetInt("ArtifactFastGrow", 0);
                                    // Random.Range with int bounds excludes the upper bound, so
                                    // the roll is 1 to 100. Stored values of 20 and 5 give 25 >
                                    // roll, which succeeds on rolls 1 to 24, or 24 percent.
                                    int randomPer = UnityEngine.Random.Range(1, 101);


                                    if (percentCount + percent > randomPer)
                                    {
                                        GameObject newGameObject = Instantiate(obj[j + 2], touchUp.transform.position, Quaternion.identity) as GameObject;
                                        gameObjectList.Add(newGameObject);
                                        GameObject particle2 = Instantiate(particleObj2, touchUp.transform.position, Quaternion.identity) as GameObject;
                                        Destroy(particle2.gameObject, 2);
                                    }
                                    else
                                    {
                                        GameObject newGameObject = Instantiate(obj[j + 1], touchUp.transform.position, Quaternion.identity) as GameObject;
                                        gameObjectList.Add(newGameObject);
                                        GameObject partice = Instantiate(particleObj, touchUp.transform.position, Quaternion.identity) as GameObject;
                                        Destroy(partice.gameObject, 2);
                                    }
                                }
                                else
                                {
                                    GameObject newGameObject = Instantiate(obj[j + 1], touchUp.transform.position, Quaternion.identity) as GameObject;
                                    gameObjectList.Add(newGameObject);
                                    GameObject partice = Instantiate(particleObj, touchUp.transform.position, Quaternion.identity) as GameObject;
                                    Destroy(partice.gameObject, 2);
                                }
                                mgsm.ShurikenCreateSound();
                                // Returning ends this Update after the first matching partner, so
                                // only one merge happens per drop and Cooltime is skipped for that
                                // frame.
                                return;
                            }
                        }
                    }
                }
            }
            else if (bMouseButtonDown)
            {
                Vector3 touchPos = cm.ScreenToWorldPoint(Input.mousePosition);
                // While the button is held, the dragged piece follows the pointer in world space.
                touchUp.transform.position = new Vector2(touchPos.x, touchPos.y);
            }

        }



        // Runs every frame, including after game over, so refill timing continues on the result
        // screen.
        Cooltime();
    }



    /// <summary>
    /// 미니 게임 제한 시간 동안 쿠나이가 계속 나오는 함수
    /// </summary>
    /// <returns></returns>
    public IEnumerator ObjOneCreate()
    {
        while (true)
        {
            // Tries to spawn every 0.4 seconds and skips the tick while the field is at the cap.
            yield return new WaitForSeconds(0.4f);
            if (objCount < maxCount)
            {
                GameObject newGameObject = Instantiate(obj[0], createPos.position, Quaternion.identity) as GameObject;
                gameObjectList.Add(newGameObject);
                objCount++;
                objCountText.text = objCount + " / " + maxCount;
                float randomTime = UnityEngine.Random.Range(0.5f, 0.9f);
                // Each new piece slides from createPos to a random point with x from -2 to 2 and y
                // from -2.5 to 2.5, spinning 800 degrees over the same random 0.5 to 0.9 seconds.
                newGameObject.transform.DOMove(new Vector2(UnityEngine.Random.Range(-2f, 2f), UnityEngine.Random.Range(-2.5f, 2.5f)), randomTime);
                newGameObject.transform.DOLocalRotate(Vector3.forward * 800, randomTime, RotateMode.FastBeyond360);

                mgsm.ShurikenCreateSound();
            }
        }
    }
    /// <summary>
    /// 미니게임 플레이 중 버튼을 터치했을 때 필드에 쿠나이를 생성시켜주는 함수
    /// </summary>
    public void ObjOneCreateTouch()
    {
        if (objCount < maxCount)
        {
            // The cap is checked before game over, so a tap at the cap after the game ends still
            // flashes the counter.
            if (gameOver)
                return;
            GameObject newGameObject = Instantiate(obj[0], createPos.position, Quaternion.identity) as GameObject;
            gameObjectList.Add(newGameObject);
            objCount++;
            objCountText.text = objCount + " / " + maxCount;
            float randomTime = UnityEngine.Random.Range(0.5f, 0.9f);
            newGameObject.transform.DOMove(new Vector2(UnityEngine.Random.Range(-2f, 2f), UnityEngine.Random.Range(-2.5f, 2.5f)), randomTime);
            newGameObject.transform.DOLocalRotate(Vector3.forward * 800, randomTime, RotateMode.FastBeyond360);
            mgsm.ShurikenCreateSound();
        }
        else
        {
            // At the cap, nothing spawns and the counter flashes red instead.
            StartCoroutine(CreateFail(objCountText));
        }
    }

    public void OneMove()
    {
        // Disables UI raycasts on the canvas so no further button presses register while the
        // transition plays.
        canvas.GetComponent<GraphicRaycaster>().enabled = false;

        GameObject transitionPrefab = null;
        // Chooses a transition prefab by the same language index as Awake. Indices 3, 4, 6 and 9,
        // and unknown values, all use the first variant.
        switch (ObscuredPrefs.GetInt("Language", 0).ToString())
        {
            case "0":
                transitionPrefab = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
                break;
            case "1":
                transitionPrefab = (GameObject)Resources.Load("Transitions/SMNinjaTransition 2");
                break;
            case "2":
                transitionPrefab = (GameObject)Resources.Load("Transitions/SMNinjaTransition 3");
                break;
            case "3":
                transitionPrefab = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
                break;
            case "4":
                transitionPrefab = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
                break;
            case "5":
                transitionPrefab = (GameObject)Resources.Load("Transitions/SMNinjaTransition 4");
                break;
            case "6":
                transitionPrefab = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
                break;
            case "7":
                transitionPrefab = (GameObject)Resources.Load("Transitions/SMNinjaTransition 5");
                break;
            case "8":
                transitionPrefab = (GameObject)Resources.Load("Transitions/SMNinjaTransition 6");
                break;
            default:
                transitionPrefab = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
                break;
        }

        GameObject screenChangeTransition = Instantiate(transitionPrefab) as GameObject;
        SMTransition smScript = screenChangeTransition.GetComponent<SMTransition>();
        // The transition object is told to load the scene with this id.
        smScript.screenId = "MainScene";
    }
    public void MainSceneMove()
    {
        OneMove();
    }
    public IEnumerator CreateFail(Text t)
    {
        // Alternates red and black at 0.1-second steps and always ends on black.
        t.color = Color.red;
        yield return new WaitForSeconds(0.1f);
        t.color = Color.black;
        yield return new WaitForSeconds(0.1f);
        t.color = Color.red;
        yield return new WaitForSeconds(0.1f);
        t.color = Color.black;
    }
}
