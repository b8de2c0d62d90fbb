/*
 * Runs the quest panel: four quest families (shurikens, monsters, throws, play time) each have
 * three tiers with fixed targets, and each tier shows a text counter, a gauge, a claim button and
 * an "Off" overlay. Shuriken, monster and throw progress is read from ObscuredPrefs, while time
 * progress comes from TimeManager.Instance. The CountUp methods write the gauges, and Notice then
 * reads those gauges to show the alert marker, so a gauge must be refreshed before Notice can
 * reflect it. A successful claim subtracts the target, refreshes its family, updates the alert and
 * flies a ruby reward to the UI.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class QuestManager : MonoBehaviour
{
    public MainButton mb;
    public GoogleManager gm;
    public Prefs pf;
    public ItemManager im;
    public GameObject ruby;
    /// <summary>
    /// Spawn points for ruby rewards, indexed 0–11 by the claim methods (three per family in
    /// shuriken, monster, throw, time order), so the array needs at least twelve entries.
    /// </summary>
    public Transform[] rubyPos;

    #region Notice
    /// <summary>
    /// Alert marker shown by Notice while any gauge is full.
    /// </summary>
    public GameObject notice;
    #endregion

    public ObscuredInt questBasicShurikenCount = 0;
    /// <summary>
    /// Each quest tier below is a gauge Image, a progress Text, a claim Button and an overlay
    /// object that is active while the tier cannot be claimed.
    /// </summary>
    public Image shurikenBasicGageBar;
    public ObscuredInt questIntermediateShurikenCount = 0;
    public Image shurikenIntermediateGageBar;
    public ObscuredInt questAdvancedShurikenCount = 0;
    public Image shurikenAdvancedGageBar;

    public Text shurikeBasicText;
    public Text shurikenIntermediateText;
    public Text shurikenAdvancedText;

    public Button shurikenBasicBtn;
    public Button shurikenIntermediateBtn;
    public Button shurikenAdvancedBtn;

    public GameObject shurikenBasicBtnOff;
    public GameObject shurikenIntermediateBtnOff;
    public GameObject shurikenAdvancedBtnOff;

    public ObscuredInt questBasicMonsterCount = 0;
    public Image monsterBasicGageBar;
    public ObscuredInt questIntermediateMonsterCount = 0;
    public Image monsterIntermediateGageBar;
    public ObscuredInt questAdvancedMonsterCount = 0;
    public Image monsterAdvancedGageBar;

    public Text monsterBasicText;
    public Text monsterIntermediateText;
    public Text monsterAdvancedText;

    public Button monsterBasicBtn;
    public Button monsterIntermediateBtn;
    public Button monsterAdvancedBtn;

    public GameObject monsterBasicBtnOff;
    public GameObject monsterIntermediateBtnOff;
    public GameObject monsterAdvancedBtnOff;

    public ObscuredInt questBasicThrowCount = 0;
    public Image throwBasicGageBar;
    public ObscuredInt questIntermediateThrowCount = 0;
    public Image throwIntermediateGageBar;
    public ObscuredInt questAdvancedThrowCount = 0;
    public Image throwAdvancedGageBar;

    public Text throwBasicText;
    public Text throwIntermediateText;
    public Text throwAdvancedText;

    public Button throwBasicBtn;
    public Button throwIntermediateBtn;
    public Button throwAdvancedBtn;

    public GameObject throwBasicBtnOff;
    public GameObject throwIntermediateBtnOff;
    public GameObject throwAdvancedBtnOff;

    public ObscuredInt questBasicTimeCount = 0;
    public Image timeBasicGageBar;
    public ObscuredInt questIntermediateTimeCount = 0;
    public Image timeIntermediateGageBar;
    public ObscuredInt questAdvancedTimeCount = 0;
    public Image timeAdvancedGageBar;

    public Text timeBasicText;
    public Text timeIntermediateText;
    public Text timeAdvancedText;

    public Button timeBasicBtn;
    public Button timeIntermediateBtn;
    public Button timeAdvancedBtn;

    public GameObject timeBasicBtnOff;
    public GameObject timeIntermediateBtnOff;
    public GameObject timeAdvancedBtnOff;

    private void Awake()
    {
    }

    private void Start()
    {
        // All four families are refreshed first because Notice decides from the gauges'
        // fillAmount, which is only set by these calls.
        QuestShurikenCountUp();
        QuestMonsterCountUp();
        QuestThrowCountUp();
        QuestTimeCountUp();

        Notice();
        // Notice is then repeated every five seconds for as long as this component runs.
        StartCoroutine(NoticeWhile());

        StartCoroutine(TimeQuest());
    }

    /// <summary>
    /// Polls every ten seconds while the stored boolean preference is false, and asks mb to open
    /// its popup when TimeManager's count equals exactly 480, 960 or 1440 at the moment of the
    /// poll.
    /// </summary>
    IEnumerator TimeQuest()
    {
        while (true)
        {
            yield return new WaitForSeconds(10f);
            if (ObscuredPrefs.GetBool("REVIEW", false) == false)
            {
                float ReviewTimeCount = TimeManager.Instance.ReviewTimeCount;

                if (ReviewTimeCount == 480)
                {
                    mb.ReviewPopupOn();
                }

                if (ReviewTimeCount == 960)
                {
                    mb.ReviewPopupOn();
                }

                if (ReviewTimeCount == 1440)
                {
                    mb.ReviewPopupOn();
                }

            }
        }
    }

    IEnumerator NoticeWhile()
    {
        while (true)
        {
            yield return new WaitForSeconds(5f);
            Notice();
        }
    }

    /// <summary>
    /// Shows the marker if at least one of the twelve gauges is full. Unity clamps Image.fillAmount
    /// to 0–1, so any count at or above its target reads as exactly 1 here (75 of 50 gives 1.5,
    /// stored as 1).
    /// </summary>
    public void Notice()
    {
        if (shurikenBasicGageBar.fillAmount == 1 || shurikenIntermediateGageBar.fillAmount == 1 || shurikenAdvancedGageBar.fillAmount == 1 ||
            monsterBasicGageBar.fillAmount == 1 || monsterIntermediateGageBar.fillAmount == 1 || monsterAdvancedGageBar.fillAmount == 1 ||
            throwBasicGageBar.fillAmount == 1 || throwIntermediateGageBar.fillAmount == 1 || throwAdvancedGageBar.fillAmount == 1 ||
            timeBasicGageBar.fillAmount == 1 || timeIntermediateGageBar.fillAmount == 1 || timeAdvancedGageBar.fillAmount == 1)
        {
            notice.SetActive(true);
        }
        else
        {
            notice.SetActive(false);
        }
    }

    #region Shuriken퀘스트
    /// <summary>
    /// Counts are read as ints into floats so the gauge divisions are not integer divisions: 25
    /// stored shurikens give "25/ 50" and a fill of 0.5. A tier's button becomes interactable and
    /// its overlay hides once its count reaches the target (50, 200, 800).
    /// </summary>
    public void QuestShurikenCountUp()
    {
        float count0 = ObscuredPrefs.GetInt("QuestBasicShurikenCount", 0);
        float count1 = ObscuredPrefs.GetInt("QuestIntermediateShurikenCount", 0);
        float count2 = ObscuredPrefs.GetInt("QuestAdvancedShurikenCount", 0);


        shurikeBasicText.text = count0 + "/ 50";
        shurikenIntermediateText.text = count1 + "/ 200";
        shurikenAdvancedText.text = count2 + "/ 800";

        shurikenBasicGageBar.fillAmount = count0 / 50;
        shurikenIntermediateGageBar.fillAmount = count1 / 200;
        shurikenAdvancedGageBar.fillAmount = count2 / 800;

        if (count0 >= 50)
        {
            shurikenBasicBtn.interactable = true;
            shurikenBasicBtnOff.SetActive(false);
        }
        else
        {
            shurikenBasicBtn.interactable = false;
            shurikenBasicBtnOff.SetActive(true);
        }

        if (count1 >= 200)
        {
            shurikenIntermediateBtn.interactable = true;
            shurikenIntermediateBtnOff.SetActive(false);
        }
        else
        {
            shurikenIntermediateBtn.interactable = false;
            shurikenIntermediateBtnOff.SetActive(true);
        }

        if (count2 >= 800)
        {
            shurikenAdvancedBtn.interactable = true;
            shurikenAdvancedBtnOff.SetActive(false);
        }
        else
        {
            shurikenAdvancedBtn.interactable = false;
            shurikenAdvancedBtnOff.SetActive(true);
        }
    }

    /// <summary>
    /// The stored count is checked again, so a call while below target does nothing. On success the
    /// target is handed to pf.CountSub, the shuriken gauges and the marker are refreshed, 1 ruby is
    /// spawned at rubyPos[0], and gm is notified.
    /// </summary>
    public void ShurikenBasicButton()
    {
        int count = ObscuredPrefs.GetInt("QuestBasicShurikenCount", 0);
        if (count >= 50)
        {
            pf.CountSub("QuestBasicShurikenCount", 50);
            QuestShurikenCountUp();
            Notice();
            RubyCreate(rubyPos[0], 1);
            gm.AchiveMentSuccess5();

        }
    }

    /// <summary>
    /// Same flow as the basic tier with a target of 200 and 3 rubies from rubyPos[1].
    /// </summary>
    public void ShurikenIntermediateButton()
    {
        int count = ObscuredPrefs.GetInt("QuestIntermediateShurikenCount", 0);
        if (count >= 200)
        {
            pf.CountSub("QuestIntermediateShurikenCount", 200);
            QuestShurikenCountUp();
            Notice();
            RubyCreate(rubyPos[1], 3);
            gm.AchiveMentSuccess6();
        }
    }

    /// <summary>
    /// Same flow with a target of 800 and 10 rubies from rubyPos[2].
    /// </summary>
    public void ShurikenAdvancedButton()
    {
        int count = ObscuredPrefs.GetInt("QuestAdvancedShurikenCount", 0);
        if (count >= 800)
        {
            pf.CountSub("QuestAdvancedShurikenCount", 800);
            QuestShurikenCountUp();
            Notice();
            RubyCreate(rubyPos[2], 10);
            gm.AchiveMentSuccess7();
        }
    }
    #endregion

    #region Monster퀘스트
    /// <summary>
    /// Same layout as the shuriken quests with targets of 300, 1200 and 4800; for example, 600 of
    /// 1200 shows "600/ 1200" and fills half the gauge.
    /// </summary>
    public void QuestMonsterCountUp()
    {
        float count0 = ObscuredPrefs.GetInt("QuestBasicMonsterCount", 0);
        float count1 = ObscuredPrefs.GetInt("QuestIntermediateMonsterCount", 0);
        float count2 = ObscuredPrefs.GetInt("QuestAdvancedMonsterCount", 0);

        monsterBasicText.text = count0 + "/ 300";
        monsterIntermediateText.text = count1 + "/ 1200";
        monsterAdvancedText.text = count2 + "/ 4800";

        monsterBasicGageBar.fillAmount = count0 / 300;
        monsterIntermediateGageBar.fillAmount = count1 / 1200;
        monsterAdvancedGageBar.fillAmount = count2 / 4800;

        if (count0 >= 300)
        {
            monsterBasicBtn.interactable = true;
            monsterBasicBtnOff.SetActive(false);
        }
        else
        {
            monsterBasicBtn.interactable = false;
            monsterBasicBtnOff.SetActive(true);

        }

        if (count1 >= 1200)
        {
            monsterIntermediateBtn.interactable = true;
            monsterIntermediateBtnOff.SetActive(false);
        }
        else
        {
            monsterIntermediateBtn.interactable = false;
            monsterIntermediateBtnOff.SetActive(true);
        }

        if (count2 >= 4800)
        {
            monsterAdvancedBtn.interactable = true;
            monsterAdvancedBtnOff.SetActive(false);
        }
        else
        {
            monsterAdvancedBtn.interactable = false;
            monsterAdvancedBtnOff.SetActive(true);
        }
    }

    /// <summary>
    /// Claims 300 monster progress for 1 ruby at rubyPos[3] once the stored count reaches 300.
    /// </summary>
    public void MonsterBasicButton()
    {
        int count = ObscuredPrefs.GetInt("QuestBasicMonsterCount", 0);
        if (count >= 300)
        {
            pf.CountSub("QuestBasicMonsterCount", 300);
            QuestMonsterCountUp();
            Notice();
            RubyCreate(rubyPos[3], 1);
            gm.AchiveMentSuccess8();
        }
    }

    /// <summary>
    /// Claims 1200 for 3 rubies at rubyPos[4].
    /// </summary>
    public void MonsterIntermediateButton()
    {
        int count = ObscuredPrefs.GetInt("QuestIntermediateMonsterCount", 0);
        if (count >= 1200)
        {
            pf.CountSub("QuestIntermediateMonsterCount", 1200);
            QuestMonsterCountUp();
            Notice();
            RubyCreate(rubyPos[4], 3);
            gm.AchiveMentSuccess9();
        }
    }

    /// <summary>
    /// Claims 4800 for 10 rubies at rubyPos[5].
    /// </summary>
    public void MonsterAdvancedButton()
    {
        int count = ObscuredPrefs.GetInt("QuestAdvancedMonsterCount", 0);
        if (count >= 4800)
        {
            pf.CountSub("QuestAdvancedMonsterCount", 4800);
            QuestMonsterCountUp();
            Notice();
            RubyCreate(rubyPos[5], 10);
            gm.AchiveMentSuccess10();
        }
    }

    #endregion

    #region Throw퀘스트
    /// <summary>
    /// Same layout with targets of 400, 1600 and 6400. These labels have no space after the slash,
    /// unlike the shuriken and monster labels.
    /// </summary>
    public void QuestThrowCountUp()
    {
        float count0 = ObscuredPrefs.GetInt("QuestBasicThrowCount", 0);
        float count1 = ObscuredPrefs.GetInt("QuestIntermediateThrowCount", 0);
        float count2 = ObscuredPrefs.GetInt("QuestAdvancedThrowCount", 0);

        throwBasicText.text = count0 + "/400";
        throwIntermediateText.text = count1 + "/1600";
        throwAdvancedText.text = count2 + "/6400";

        throwBasicGageBar.fillAmount = count0 / 400;
        throwIntermediateGageBar.fillAmount = count1 / 1600;
        throwAdvancedGageBar.fillAmount = count2 / 6400;

        if (count0 >= 400)
        {
            throwBasicBtn.interactable = true;
            throwBasicBtnOff.SetActive(false);
        }
        else
        {
            throwBasicBtn.interactable = false;
            throwBasicBtnOff.SetActive(true);
        }

        if (count1 >= 1600)
        {
            throwIntermediateBtn.interactable = true;
            throwIntermediateBtnOff.SetActive(false);
        }
        else
        {
            throwIntermediateBtn.interactable = false;
            throwIntermediateBtnOff.SetActive(true);
        }

        if (count2 >= 6400)
        {
            throwAdvancedBtn.interactable = true;
            throwAdvancedBtnOff.SetActive(false);
        }
        else
        {
            throwAdvancedBtn.interactable = false;
            throwAdvancedBtnOff.SetActive(true);
        }
    }

    /// <summary>
    /// Claims 400 throws for 1 ruby at rubyPos[6].
    /// </summary>
    public void ThrowBasicButton()
    {
        int count = ObscuredPrefs.GetInt("QuestBasicThrowCount", 0);
        if (count >= 400)
        {
            pf.CountSub("QuestBasicThrowCount", 400);
            QuestThrowCountUp();
            Notice();
            RubyCreate(rubyPos[6], 1);
            gm.AchiveMentSuccess11();
        }
    }

    /// <summary>
    /// Claims 1600 for 3 rubies at rubyPos[7].
    /// </summary>
    public void ThrowIntermediateButton()
    {
        int count = ObscuredPrefs.GetInt("QuestIntermediateThrowCount", 0);
        if (count >= 1600)
        {
            pf.CountSub("QuestIntermediateThrowCount", 1600);
            QuestThrowCountUp();
            Notice();
            RubyCreate(rubyPos[7], 3);
            gm.AchiveMentSuccess12();
        }
    }

    /// <summary>
    /// Claims 6400 for 10 rubies at rubyPos[8].
    /// </summary>
    public void ThrowAdvancedButton()
    {
        int count = ObscuredPrefs.GetInt("QuestAdvancedThrowCount", 0);
        if (count >= 6400)
        {
            pf.CountSub("QuestAdvancedThrowCount", 6400);
            QuestThrowCountUp();
            Notice();
            RubyCreate(rubyPos[8], 10);
            gm.AchiveMentSuccess13();
        }
    }
    #endregion

    #region Time 퀘스트
    /// <summary>
    /// Time progress is truncated to whole units and cast back to float for the gauge, so 1200.7
    /// shows "1200/2400" and a fill of 0.5. Targets are 600, 2400 and 9600.
    /// </summary>
    public void QuestTimeCountUp()
    {
        int count0 = (int)TimeManager.Instance.basic;
        int count1 = (int)TimeManager.Instance.intermediate;
        int count2 = (int)TimeManager.Instance.advanced;

        timeBasicText.text = count0 + "/600";
        timeIntermediateText.text = count1 + "/2400";
        timeAdvancedText.text = count2 + "/9600";

        timeBasicGageBar.fillAmount = (float)count0 / 600;
        timeIntermediateGageBar.fillAmount = (float)count1 / 2400;
        timeAdvancedGageBar.fillAmount = (float)count2 / 9600;

        if (count0 >= 600)
        {
            timeBasicBtn.interactable = true;
            timeBasicBtnOff.SetActive(false);
        }
        else
        {
            timeBasicBtn.interactable = false;
            timeBasicBtnOff.SetActive(true);
        }

        if (count1 >= 2400)
        {
            timeIntermediateBtn.interactable = true;
            timeIntermediateBtnOff.SetActive(false);
        }
        else
        {
            timeIntermediateBtn.interactable = false;
            timeIntermediateBtnOff.SetActive(true);
        }

        if (count2 >= 9600)
        {
            timeAdvancedBtn.interactable = true;
            timeAdvancedBtnOff.SetActive(false);
        }
        else
        {
            timeAdvancedBtn.interactable = false;
            timeAdvancedBtnOff.SetActive(true);
        }
    }

    /// <summary>
    /// Subtracts the target straight from TimeManager, so any excess carries over (650 becomes 50).
    /// TimeManager.Instance.Save runs even when nothing was claimed.
    /// </summary>
    public void TimeBasicButton()
    {
        if (TimeManager.Instance.basic >= 600)
        {
            TimeManager.Instance.basic -= 600;
            QuestTimeCountUp();
            Notice();
            RubyCreate(rubyPos[9], 1);
            gm.AchiveMentSuccess14();
        }
        TimeManager.Instance.Save();
    }

    /// <summary>
    /// Same as the basic time claim with 2400 and 3 rubies at rubyPos[10].
    /// </summary>
    public void TimeIntermediateButton()
    {
        if (TimeManager.Instance.intermediate >= 2400)
        {
            TimeManager.Instance.intermediate -= 2400;
            QuestTimeCountUp();
            Notice();
            RubyCreate(rubyPos[10], 3);
            gm.AchiveMentSuccess15();
        }
        TimeManager.Instance.Save();
    }

    /// <summary>
    /// Same with 9600 and 10 rubies at rubyPos[11].
    /// </summary>
    public void TimeAdvancedButton()
    {
        if (TimeManager.Instance.advanced >= 9600)
        {
            TimeManager.Instance.advanced -= 9600;
            QuestTimeCountUp();
            Notice();
            RubyCreate(rubyPos[11], 10);
            gm.AchiveMentSuccess16();
        }
        TimeManager.Instance.Save();
    }

    #endregion

    /// <summary>
    /// Spawns the ruby prefab at t and tweens it over 0.5 seconds to the ruby UI position held by
    /// im. im.rubyCtrl gets the same 0.5 duration and the reward count, and it runs as a coroutine
    /// on this component.
    /// </summary>
    public void RubyCreate(Transform t, int count)
    {
        GameObject createRuby = Instantiate(ruby, t.position, Quaternion.identity) as GameObject;
        createRuby.transform.DOMove(im.rubyUiTr.position, 0.5f);

        StartCoroutine(im.rubyCtrl(createRuby, 0.5f, count));
    }
}
