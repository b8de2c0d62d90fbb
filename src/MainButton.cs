/*
 * Drives a Unity main-menu screen. It opens and closes a set of popup panels one at a time, tints
 * the menu button that opened each panel, and unlocks stage and boss buttons from flags stored in
 * ObscuredPrefs. It also grants one-time ruby rewards for opening other games' store pages and
 * starts scene transitions. Almost every popup method follows one toggle pattern: if its panel is
 * hidden, it calls AllClose, shows the panel, grays its button and sets isPanel; if the panel is
 * already shown, it only calls AllClose. AllClose is the one place that hides panels, restores
 * button colors and clears isPanel. Every scene change goes through OneMove, which saves shuriken
 * data, blocks canvas input and spawns a transition prefab whose screenId names the target scene.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class MainButton : MonoBehaviour {

    /// <summary>
    /// Awake overwrites any Inspector value here with the AdMob component found on the scene object
    /// named "Admob", so that object must exist before this component wakes.
    /// </summary>
    public AdMob am;
    /// <summary>
    /// Sound helper whose BuyBTN is played on every AllClose call, even when no panel was open and
    /// nothing gets hidden.
    /// </summary>
    public SoundManager sm;
    /// <summary>
    /// Currency helper: MoreGameDoveBtn and MoreGameBlockGameBtn use it to add the one-time ruby
    /// reward and refresh the ruby label.
    /// </summary>
    public Prefs pf;

    /// <summary>
    /// Popup panels. At most one of them is meant to be active at a time, because each opener calls
    /// AllClose before showing its own panel. The escape key and AllClose both test this whole
    /// list, so a panel added here must also be added to both conditions to take part in closing.
    /// </summary>
    [Header("Ui")]
    public GameObject shurikenLevelUpUi; 
    public GameObject itemUi;
    public GameObject warUi;
    public GameObject inAppUi;
    public GameObject shurikenDogamUi;
    public GameObject monsterDogamUi;
    public GameObject miniGameUi;
    public GameObject selectStageUi;
    public GameObject questUi;
    public GameObject artifactUi;
    public GameObject reviewUi;
    public GameObject giftUi;
    public GameObject settingAndroid;
    public GameObject settingiOS;
    public GameObject settingUi;
    public GameObject exitUi;
    public GameObject exitUi2;
    public GameObject creditUi;
    public GameObject moreGameUi;
    public GameObject cloudUi;
    public GameObject rubyResultUi;
    public GameObject blackUi;
    public GameObject languageUi;

    /// <summary>
    /// Button images tinted gray while their panel is open and tweened back by ResetBtnColor. Each
    /// entry has to be assigned, since AllClose reaches every one of them through ResetBtnColor.
    /// </summary>
    [Space]
    [Header("UiBtn")]
    public Image shurikenLevelUpUiBtn;
    public Image itemUiBtn;
    public Image warUiBtn;
    public Image inAppUiBtn;
    public Image shurikenDogamUiBtn;
    public Button miniGameStartBtn;
    public Text miniGameSecond;
    public Image selectStageUiBtn;
    public Image questUiBtn;
    public Image artifactUiBtn;
    public Image giftUiBtn;
    public Image settingUiBtn;
    public Image miniGameUiBtn;

    [Space]
    [Header("UiBtn")]
    Color btnBasicColor = new Color(145f / 255f, 149f / 255f, 161f / 255f);
    Color btnRedColor =  new Color(201f / 255f, 121f / 255f, 121f / 255f);
    Color battleBlueColor = new Color(96f / 255f, 161f / 255f, 199f / 255f);
    Color bossRedColor = new Color(227f / 255f, 88f / 255f, 88f / 255f);

    [Space]
    public Canvas canvas;
    /// <summary>
    /// Parallel arrays indexed by stage group. StageUnLock writes indices 0 through 46 of both, so
    /// each needs at least 47 entries; a shorter array throws IndexOutOfRangeException as soon as a
    /// high enough stage flag is set.
    /// </summary>
    public Button[] stageBtn;
    public GameObject[] stageLock;

    /// <summary>
    /// Kept in step with panel visibility: true after any opener shows its panel, false after
    /// AllClose hides everything. ObscuredBool stores the value in a masked form in memory, but it
    /// reads and writes like an ordinary bool.
    /// </summary>
    public ObscuredBool isPanel = false;
    public Text moreGameDoveText;
    public Text moreGameBlockText;
    public GameObject moreGameNotice;

    public ScrollRect battleScrollRect;  
    public RectTransform stageSelect;
    public RectTransform bossSelect;
    public Image battleBtn;
    public Image bossBtn;

    public Text shieldSlimeBossTime;
    public Button shieldSlimeBtn;
    public Text shieldSlimeCheckText;
    public Image shieldSlimeCheckImg;

    public Text slimeBossTime;
    public Button slimeBtn;
    public Text slimeCheckText;
    public Image slimeCheckImg;

    public Text dinoBossTime;
    public Button dinoBtn;
    public Text dinoCheckText;
    public Image dinoCheckImg;

    public Text hideDinoBossTime;
    public Button hideDinoBtn;
    public Text hideDinoCheckText;
    public Image hideDinoCheckImg;

    public Text changeMonBossTime;
    public Button changeMonBtn;
    public Text changeMonCheckText;
    public Image changeMonCheckImg;

    public Text alienBossTime;
    public Button alienBtn;
    public Text alienCheckText;
    public Image alienCheckImg;

    public Text whaleBossTime;
    public Button whaleBtn;
    public Text whaleCheckText;
    public Image whaleCheckImg;

    public GameObject blockUi;
    public Text gameText;
    public Image gameImg;
    public Sprite gameSr;

    public GameObject creditEldaLin;
    public GameObject creditBeldavo;

    /// <summary>
    /// Parallel boss arrays that Start unlocks by index 0 through 5, so each must hold at least six
    /// entries in that same boss order.
    /// </summary>
    public GameObject[] bossBlackPanel;
    public GameObject[] bossRock;
    public Button[] bossButton;

    Color greenColor = new Color(170f / 255f, 1, 163f / 255f);
    Color redColor = new Color(170f / 255f, 101f / 255f, 101f / 255f);


    void Awake()
    {
        // GameObject.Find matches by name among active objects; if none is found, it returns null
        // and GetComponent throws here.
        am = GameObject.Find("Admob").GetComponent<AdMob>();       
    }

    // Use this for initialization
    void Start ()
    {

        // Reassigning settingUi means SettingPopupOn, AllClose and the escape check all act on the
        // Android settings panel from now on, whatever was assigned in the Inspector.
        settingUi = settingAndroid;

        // Stage locks are applied before the menu is used, so buttons unlocked by earlier play are
        // interactable from the first frame.
        StageUnLock();

        // Refreshes the more-games labels and notice from the stored reward flags.
        MoreGameCheck();

        // Each stored boss-clear flag removes the dark overlay and lock icon for that boss slot
        // and re-enables its button. An unset flag defaults to false, so a fresh install leaves
        // every slot in its Inspector state. Nothing here locks a slot again; this code only
        // unlocks.
        if (ObscuredPrefs.GetBool("ShieldSlimeBossClear", false))
        {
            bossBlackPanel[0].SetActive(false);
            bossRock[0].SetActive(false);
            bossButton[0].enabled = true;
        }

        if (ObscuredPrefs.GetBool("SlimeBossClear", false))
        {
            bossBlackPanel[1].SetActive(false);
            bossRock[1].SetActive(false);
            bossButton[1].enabled = true;
        }

        if (ObscuredPrefs.GetBool("DinoBossClear", false))
        {
            bossBlackPanel[2].SetActive(false);
            bossRock[2].SetActive(false);
            bossButton[2].enabled = true;
        }

        if (ObscuredPrefs.GetBool("HideDinoBossClear", false))
        {
            bossBlackPanel[3].SetActive(false);
            bossRock[3].SetActive(false);
            bossButton[3].enabled = true;
        }

        if (ObscuredPrefs.GetBool("ChangeMonBossClear", false))
        {
            bossBlackPanel[4].SetActive(false);
            bossRock[4].SetActive(false);
            bossButton[4].enabled = true;
        }

        if (ObscuredPrefs.GetBool("AlienBossClear", false))
        {
            bossBlackPanel[5].SetActive(false);
            bossRock[5].SetActive(false);
            bossButton[5].enabled = true;
        }

    }
	
	// Update is called once per frame
	void Update ()
    {

        // Escape maps to the Android back button. With no panel showing, it opens the exit
        // confirmation; with any panel showing, including the blackUi backdrop, it closes
        // everything instead.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!shurikenLevelUpUi.activeSelf && !itemUi.activeSelf && !warUi.activeSelf && !inAppUi.activeSelf && !shurikenDogamUi.activeSelf && !monsterDogamUi.activeSelf && !miniGameUi.activeSelf &&
            !selectStageUi.activeSelf && !questUi.activeSelf && !artifactUi.activeSelf && !reviewUi.activeSelf && !giftUi.activeSelf && !settingUi.activeSelf &&
            !exitUi.activeSelf && !exitUi2.activeSelf && !creditUi.activeSelf && !moreGameUi.activeSelf && !cloudUi.activeSelf && !rubyResultUi.activeSelf &&
            !blackUi.activeSelf && !languageUi.activeSelf)
            {          
                ExitPopupOn();                
            }

            else
            {
                AllClose();
            }
        }
    }

    /// <summary>
    /// Switches the battle list to the boss tab. The scroll rect's content is swapped so that
    /// scrolling moves the boss list, and only that list is left active. The tab being shown turns
    /// gray while the other tab keeps its own accent color. The same color rule is repeated in
    /// SelectStagePopupOn so reopening the panel shows the last tab correctly.
    /// </summary>
    public void BossBtn()
    {
        blackUi.SetActive(true);

        battleScrollRect.content = bossSelect;
        bossSelect.gameObject.SetActive(true);
        stageSelect.gameObject.SetActive(false);

        battleBtn.color = battleBlueColor;
        bossBtn.color = Color.gray;
    }

    /// <summary>
    /// Mirror of BossBtn for the normal stage list: the stage tab goes gray and the boss tab turns
    /// red.
    /// </summary>
    public void StageBtn()
    {
        blackUi.SetActive(true);

        battleScrollRect.content = stageSelect;
        bossSelect.gameObject.SetActive(false);
        stageSelect.gameObject.SetActive(true);

        battleBtn.color = Color.gray;
        bossBtn.color = bossRedColor;
    }

    /// <summary>
    /// Unlocks stage buttons from flags keyed "Stage" plus a multiple of ten. Key StageN maps to
    /// index N / 10 - 1, so Stage10 unlocks index 0, Stage250 unlocks index 24 and Stage470 unlocks
    /// index 46. Each flag is checked on its own, so any pattern of set flags unlocks exactly those
    /// entries. A missing key reads as false and leaves that button's Inspector state unchanged.
    /// </summary>
    public void StageUnLock()
    {
        if (ObscuredPrefs.GetBool("Stage10", false))
        {
            stageBtn[0].interactable = true;
            stageLock[0].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage20", false))
        {
            stageBtn[1].interactable = true;
            stageLock[1].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage30", false))
        {
            stageBtn[2].interactable = true;
            stageLock[2].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage40", false))
        {
            stageBtn[3].interactable = true;
            stageLock[3].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage50", false))
        {
            stageBtn[4].interactable = true;
            stageLock[4].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage60", false))
        {
            stageBtn[5].interactable = true;
            stageLock[5].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage70", false))
        {
            stageBtn[6].interactable = true;
            stageLock[6].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage80", false))
        {
            stageBtn[7].interactable = true;
            stageLock[7].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage90", false))
        {
            stageBtn[8].interactable = true;
            stageLock[8].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage100", false))
        {
            stageBtn[9].interactable = true;
            stageLock[9].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage110", false))
        {
            stageBtn[10].interactable = true;
            stageLock[10].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage120", false))
        {
            stageBtn[11].interactable = true;
            stageLock[11].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage130", false))
        {
            stageBtn[12].interactable = true;
            stageLock[12].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage140", false))
        {
            stageBtn[13].interactable = true;
            stageLock[13].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage150", false))
        {
            stageBtn[14].interactable = true;
            stageLock[14].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage160", false))
        {
            stageBtn[15].interactable = true;
            stageLock[15].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage170", false))
        {
            stageBtn[16].interactable = true;
            stageLock[16].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage180", false))
        {
            stageBtn[17].interactable = true;
            stageLock[17].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage190", false))
        {
            stageBtn[18].interactable = true;
            stageLock[18].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage200", false))
        {
            stageBtn[19].interactable = true;
            stageLock[19].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage210", false))
        {
            stageBtn[20].interactable = true;
            stageLock[20].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage220", false))
        {
            stageBtn[21].interactable = true;
            stageLock[21].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage230", false))
        {
            stageBtn[22].interactable = true;
            stageLock[22].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage240", false))
        {
            stageBtn[23].interactable = true;
            stageLock[23].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage250", false))
        {
            stageBtn[24].interactable = true;
            stageLock[24].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage260", false))
        {
            stageBtn[25].interactable = true;
            stageLock[25].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage270", false))
        {
            stageBtn[26].interactable = true;
            stageLock[26].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage280", false))
        {
            stageBtn[27].interactable = true;
            stageLock[27].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage290", false))
        {
            stageBtn[28].interactable = true;
            stageLock[28].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage300", false))
        {
            stageBtn[29].interactable = true;
            stageLock[29].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage310", false))
        {
            stageBtn[30].interactable = true;
            stageLock[30].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage320", false))
        {
            stageBtn[31].interactable = true;
            stageLock[31].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage330", false))
        {
            stageBtn[32].interactable = true;
            stageLock[32].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage340", false))
        {
            stageBtn[33].interactable = true;
            stageLock[33].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage350", false))
        {
            stageBtn[34].interactable = true;
            stageLock[34].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage360", false))
        {
            stageBtn[35].interactable = true;
            stageLock[35].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage370", false))
        {
            stageBtn[36].interactable = true;
            stageLock[36].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage380", false))
        {
            stageBtn[37].interactable = true;
            stageLock[37].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage390", false))
        {
            stageBtn[38].interactable = true;
            stageLock[38].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage400", false))
        {
            stageBtn[39].interactable = true;
            stageLock[39].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage410", false))
        {
            stageBtn[40].interactable = true;
            stageLock[40].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage420", false))
        {
            stageBtn[41].interactable = true;
            stageLock[41].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage430", false))
        {
            stageBtn[42].interactable = true;
            stageLock[42].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage440", false))
        {
            stageBtn[43].interactable = true;
            stageLock[43].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage450", false))
        {
            stageBtn[44].interactable = true;
            stageLock[44].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage460", false))
        {
            stageBtn[45].interactable = true;
            stageLock[45].SetActive(false);
        }

        if (ObscuredPrefs.GetBool("Stage470", false))
        {
            stageBtn[46].interactable = true;
            stageLock[46].SetActive(false);
        }

    }

    /// <summary>
    /// Opens the store page and records the REVIEW flag right away, saving it immediately so the
    /// flag persists even if the app is left for the browser and not reopened.
    /// </summary>
    public void ReviewReward()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");

        ObscuredPrefs.SetBool("REVIEW", true);
        ObscuredPrefs.Save();
    }

    public void FacebookBtn()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio/");
    }

    public void HomepageBtn()
    {
        Application.OpenURL("http://cafe.naver.com/examplestudio");
    }

    public void ReviewBtn()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }

    /// <summary>
    /// Opens a store listing; unlike the MoreGame buttons, it grants no reward and sets no flag.
    /// </summary>
    public void DoveGameBtn()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dovegame");
    }

    /// <summary>
    /// One-time reward: the DoveGameCheck flag is tested and set before the 20 rubies are added, so
    /// later taps skip the reward and only open the page. MoreGameCheck then relabels the entry as
    /// rewarded before the store page opens.
    /// </summary>
    public void MoreGameDoveBtn()
    {
        if (!ObscuredPrefs.GetBool("DoveGameCheck", false))
        {
            ObscuredPrefs.SetBool("DoveGameCheck", true);
            pf.CountPlus("RUBY", 20);
            pf.RubyTextUpdate();
        }

        MoreGameCheck();

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.partnergame");
    }

    /// <summary>
    /// Same one-time 20-ruby pattern as MoreGameDoveBtn, guarded by its own BlockGameCheck flag, so
    /// each entry can pay out once and independently.
    /// </summary>
    public void MoreGameBlockGameBtn()
    {
        if (!ObscuredPrefs.GetBool("BlockGameCheck", false))
        {
            ObscuredPrefs.SetBool("BlockGameCheck", true);
            pf.CountPlus("RUBY", 20);
            pf.RubyTextUpdate();
        }

        MoreGameCheck();

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.blockgame");
    }

    /// <summary>
    /// Syncs the more-games panel with the stored reward flags. Each entry whose flag is set gets
    /// its label replaced by the localized "REWARDED!" text; an entry with no flag keeps its
    /// current text. It also resets the promo label text, hides blockUi and assigns gameSr to
    /// gameImg on every call. The notice badge is hidden once the DoveGameCheck flag is set.
    /// </summary>
    public void MoreGameCheck()
    {
        if (ObscuredPrefs.GetBool("BlockGameCheck", false))
        {
            moreGameBlockText.text = SmartLocalization.LanguageManager.Instance.GetTextValue("REWARDED!");
        }
        if (ObscuredPrefs.GetBool("DoveGameCheck", false))
        {
            moreGameDoveText.text = SmartLocalization.LanguageManager.Instance.GetTextValue("REWARDED!");
        }

        gameText.text = SmartLocalization.LanguageManager.Instance.GetTextValue("INSTALL BBTAN AND GET 20 FREE RUBIES");
        blockUi.SetActive(false);
        gameImg.sprite = gameSr;

        if (ObscuredPrefs.GetBool("DoveGameCheck", false))
        {
            moreGameNotice.SetActive(false);
        }

        if(ObscuredPrefs.GetBool("DoveGameCheck", false) && ObscuredPrefs.GetBool("BlockGameCheck", false))
        {
            moreGameNotice.SetActive(false);
        }
    }

    /// <summary>
    /// AdMobCounting runs before the toggle, so both opening and closing this panel count toward
    /// the ad threshold.
    /// </summary>
    public void ArtifactPopupOn()
    {
        AdMobCounting();

        if (!artifactUi.activeSelf)
        {
            AllClose();
            artifactUi.SetActive(true);
            artifactUiBtn.DOColor(Color.gray, 0.2f);
            isPanel = true;
        }

        else
        {
            AllClose();
        }
    }

    public void GiftPopupOn()
    {
        if (!giftUi.activeSelf)
        {
            AllClose();
            giftUi.SetActive(true);
            giftUiBtn.DOColor(Color.gray, 0.2f);
            isPanel = true;
        }

        else
        {
            AllClose();
        }
    }

    /// <summary>
    /// Opens exitUi2 only when neither exit panel is shown; if either one is showing, the call
    /// closes everything instead. Update calls this for the escape key.
    /// </summary>
    public void ExitPopupOn()
    {
        if (!exitUi.activeSelf && !exitUi2.activeSelf)
        {
            AllClose();
            exitUi2.SetActive(true);
            isPanel = true;
        }

        else
        {
            AllClose();
        }
    }

    public void RubyResultPopupOn()
    {
        if (!rubyResultUi.activeSelf)
        {
            AllClose();
            rubyResultUi.SetActive(true);
            isPanel = true;
        }

        else
        {
            AllClose();
        }
    }

    public void LanguagePopupOn()
    {
        if (!languageUi.activeSelf)
        {
            AllClose();
            languageUi.SetActive(true);
            isPanel = true;
        }

        else
        {
            AllClose();
        }
    }

    public void CloudPopupOn()
    {
        if (!cloudUi.activeSelf)
        {
            AllClose();
            cloudUi.SetActive(true);
            isPanel = true;
        }

        else
        {
            AllClose();
        }

    }

    public void MoreGamePopupOn()
    {
        if (!moreGameUi.activeSelf)
        {
            AllClose();
            moreGameUi.SetActive(true);
            isPanel = true;
        }

        else
        {
            AllClose();
        }
    }

    /// <summary>
    /// Besides the usual toggle, opening the credits swaps which of the two credit objects is
    /// visible, so the panel always opens on the same one.
    /// </summary>
    public void CreditPopupOn()
    {
        if (!creditUi.activeSelf)
        {
            AllClose();
            creditUi.SetActive(true);
            isPanel = true;

            creditEldaLin.SetActive(false);
            creditBeldavo.SetActive(true);
        }

        else
        {
            AllClose();
        }

    }
    /// <summary>
    /// Works on whichever panel settingUi holds, which Start sets to the Android settings panel.
    /// </summary>
    public void SettingPopupOn()
    {      
        if (!settingUi.activeSelf)
        {
            AllClose();
            settingUi.SetActive(true);
            settingUiBtn.DOColor(Color.gray, 0.2f);
            isPanel = true;
        }

        else
        {
            AllClose();
        }

    }

    public void MiniGamePopupOn()
    {
        if (!miniGameUi.activeSelf)
        {
            AllClose();
            miniGameUi.SetActive(true);
            miniGameUiBtn.DOColor(Color.gray, 0.2f);
            isPanel = true;
        }

        else
        {
            AllClose();
        }
    }

    public void ReviewPopupOn()
    {
        if (!reviewUi.activeSelf)
        {
            AllClose();
            reviewUi.SetActive(true);
            isPanel = true;
        }

        else
        {
            AllClose();
        }
    }

    public void QuestPopupOn()
    {
        if (!questUi.activeSelf)
        {
            AllClose();
            questUi.SetActive(true);
            questUiBtn.DOColor(Color.gray, 0.2f);           
            isPanel = true;
        }

        else
        {
            AllClose();
        }
    }

    /// <summary>
    /// Unlike the other openers, this one also turns on the blackUi backdrop. It then recolors the
    /// battle and boss tabs from the scroll rect's current content, so the tab colors match the
    /// list still shown from the last visit.
    /// </summary>
    public void SelectStagePopupOn()
    {
        if (!selectStageUi.activeSelf)
        {
            AllClose();
            blackUi.SetActive(true);
            selectStageUi.SetActive(true);
            selectStageUiBtn.DOColor(Color.gray, 0.2f);
            isPanel = true;

            if(battleScrollRect.content == bossSelect)
            {
                battleBtn.color = battleBlueColor;
                bossBtn.color = Color.gray;
            }

            else
            {
                battleBtn.color = Color.gray;
                bossBtn.color = bossRedColor;
            }

        }

        else
        {
            AllClose();
        }
    }

    public void InAppUiOn()
    {
        if (!inAppUi.activeSelf)
        {
            AllClose();
            inAppUi.SetActive(true);
            inAppUiBtn.DOColor(Color.gray, 0.2f);
            isPanel = true;
        }

        else
        {
            AllClose();
        }
    }

    /// <summary>
    /// Persistent tap counter that shows an interstitial on every 30th counted action. The value is
    /// read, incremented and saved each call. When it reaches 30 or more, the ad is shown unless
    /// the NoAdsBuy flag is set, and the counter goes back to 0 either way. For example, a stored
    /// 29 becomes 30, the ad shows, and 0 is saved; with NoAdsBuy set, the same 30th tap only
    /// resets the counter.
    /// </summary>
    public void AdMobCounting()
    {
        int count = ObscuredPrefs.GetInt("touchCount", 0);
        count++;
        ObscuredPrefs.SetInt("touchCount", count);
        ObscuredPrefs.Save();

        if (count >=30)
        {
            if (!ObscuredPrefs.GetBool("NoAdsBuy", false))
            {
                am.AdmobShow();             
            }
            ObscuredPrefs.SetInt("touchCount", 0);

            ObscuredPrefs.Save();
        }
    }

    /// <summary>
    /// Counts toward the ad threshold before toggling, like ArtifactPopupOn.
    /// </summary>
    public void ShurikenLevelUpUiOn()
    {
        AdMobCounting();

        if (!shurikenLevelUpUi.activeSelf)
        {            
            AllClose();
            shurikenLevelUpUi.SetActive(true);
            shurikenLevelUpUiBtn.DOColor(Color.gray, 0.2f);
            isPanel = true;

        }

        else
        {
            AllClose();
        }
    }

    public void ItemUiOn()
    {
        AdMobCounting();

        if (!itemUi.activeSelf)
        {
            AllClose();
            itemUi.SetActive(true);
            itemUiBtn.DOColor(Color.gray, 0.2f);
            isPanel = true;
        }

        else
        {
            AllClose();
        }
    }

    /// <summary>
    /// Application.Quit has no effect while running inside the Unity editor.
    /// </summary>
    public void GameExitButton()
    {
        Application.Quit();
    }

    /// <summary>
    /// Also counts toward the ad threshold before toggling.
    /// </summary>
    public void WarUiOn()
    {
        AdMobCounting();

        if (!warUi.activeSelf)
        {
            AllClose();
            warUi.SetActive(true);
            warUiBtn.DOColor(Color.gray, 0.2f);
            isPanel = true;
        }

        else
        {
            AllClose();
        }
    }

    public void ShurikenDogamUiOn()
    {
        if (!shurikenDogamUi.activeSelf)
        {
            AllClose();
            shurikenDogamUi.SetActive(true);
            shurikenDogamUiBtn.DOColor(Color.gray, 0.2f);
            isPanel = true;
        }

        else
        {
            AllClose();
        }
    }

    /// <summary>
    /// Opens the monster catalogue panel using the same toggle pattern as the other openers.
    /// </summary>
    public void MonsterDogamUiOn()
    {
        if (!monsterDogamUi.activeSelf)
        {
            AllClose();
            monsterDogamUi.SetActive(true);
            shurikenDogamUiBtn.DOColor(Color.gray, 0.2f);
            isPanel = true;
        }

        else
        {
            AllClose();
        }
    }

    /// <summary>
    /// Central close routine shared by every popup toggle and the escape key. The click sound
    /// always plays first. Hiding only happens if at least one listed panel is active; when none
    /// is, button colors and isPanel are left untouched. When it does run, every panel including
    /// the blackUi backdrop is hidden and all button tints are tweened back.
    /// </summary>
    public void AllClose()
    {
        sm.BuyBTN();

        if (shurikenLevelUpUi.activeSelf || itemUi.activeSelf || warUi.activeSelf || inAppUi.activeSelf || shurikenDogamUi.activeSelf || monsterDogamUi.activeSelf || miniGameUi.activeSelf
            || selectStageUi.activeSelf || questUi.activeSelf || artifactUi.activeSelf || reviewUi.activeSelf || giftUi.activeSelf || settingUi.activeSelf
            || exitUi.activeSelf || exitUi2.activeSelf || creditUi.activeSelf || moreGameUi.activeSelf || cloudUi.activeSelf || rubyResultUi.activeSelf || blackUi.activeSelf || languageUi.activeSelf)
        {
            itemUi.SetActive(false);
            shurikenLevelUpUi.SetActive(false);
            warUi.SetActive(false);
            inAppUi.SetActive(false);
            shurikenDogamUi.SetActive(false);
            monsterDogamUi.SetActive(false);
            miniGameUi.SetActive(false);
            selectStageUi.SetActive(false);
            questUi.SetActive(false);
            artifactUi.SetActive(false);
            reviewUi.SetActive(false);
            giftUi.SetActive(false);
            settingUi.SetActive(false);
            exitUi.SetActive(false);
            exitUi2.SetActive(false);
            creditUi.SetActive(false);
            moreGameUi.SetActive(false);
            cloudUi.SetActive(false);
            rubyResultUi.SetActive(false);
            languageUi.SetActive(false);
            blackUi.SetActive(false);
            ResetBtnColor();
            isPanel = false;
        }
    }

    /// <summary>
    /// Tweens each menu button back to its resting color over 0.2 seconds using DOTween's DOColor
    /// on the Image. Some buttons rest at btnBasicColor and others at white, matching their normal
    /// look. A new opener that grays a button needs a matching line here, or its button stays gray
    /// after closing.
    /// </summary>
    public void ResetBtnColor()
    {
        shurikenLevelUpUiBtn.DOColor(btnBasicColor, 0.2f);
        itemUiBtn.DOColor(btnBasicColor, 0.2f);
        warUiBtn.DOColor(btnBasicColor, 0.2f);
        inAppUiBtn.DOColor(Color.white, 0.2f);
        shurikenDogamUiBtn.DOColor(Color.white, 0.2f);
        
        questUiBtn.DOColor(Color.white, 0.2f);
        selectStageUiBtn.DOColor(btnBasicColor, 0.2f);
        artifactUiBtn.DOColor(btnBasicColor, 0.2f);
        giftUiBtn.DOColor(Color.white, 0.2f);
        settingUiBtn.DOColor(Color.white, 0.2f);
        miniGameUiBtn.DOColor(btnBasicColor, 0.2f);
    }

    /// <summary>
    /// The chosen stage number is saved under "Stage" before OneMove starts the transition to
    /// BattleScene (index 0).
    /// </summary>
    public void BattleSceneMove(int stage)
    {
        ObscuredPrefs.SetInt("Stage", stage);
        ObscuredPrefs.Save();

        OneMove(0);
        canvas.GetComponent<GraphicRaycaster>().enabled = false;
    }

    /// <summary>
    /// Shared scene-change routine. It saves shuriken data first, then disables the canvas
    /// GraphicRaycaster so further taps on menu buttons are ignored while the transition plays. A
    /// transition prefab is chosen by the stored Language value and instantiated. Its screenId is
    /// then set from i: 0 to BattleScene, 1 to BossScene, 2 through 7 to BossScene2 through
    /// BossScene7, 8 to MiniGameScene and 9 to DamageScene. Any other i leaves screenId as the
    /// prefab has it.
    /// </summary>
    public void OneMove(int i)
    {
        ShurikenDataManager.Instance.Save();
        canvas.GetComponent<GraphicRaycaster>().enabled = false;

        GameObject effect = null;

        // The stored language index is converted to a string so the switch can match it. Prefab
        // "SMNinjaTransition 1" serves indices 0, 3, 4, 6 and any unlisted value; 1, 2, 5, 7 and 8
        // map to variants 2, 3, 4, 5 and 6. For example, Language 5 with i 3 spawns variant 4 with
        // screenId BossScene3.
        string language = (ObscuredPrefs.GetInt("Language", 0)).ToString();
        switch (language)
        {          
            case "0":
                effect = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
                break;
            case "1":
                effect = (GameObject)Resources.Load("Transitions/SMNinjaTransition 2");
                break;
            case "2":
                effect = (GameObject)Resources.Load("Transitions/SMNinjaTransition 3");
                break;
            case "3":
                effect = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
                break;
            case "4":
                effect = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
                break;
            case "5":
                effect = (GameObject)Resources.Load("Transitions/SMNinjaTransition 4");
                break;
            case "6":
                effect = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
                break;
            case "7":
                effect = (GameObject)Resources.Load("Transitions/SMNinjaTransition 5");
                break;
            case "8":
                effect = (GameObject)Resources.Load("Transitions/SMNinjaTransition 6");
                break;


            default:
                effect = (GameObject)Resources.Load("Transitions/SMNinjaTransition 1");
                break;
        }
            // Resources.Load returns null when the path is not found under a Resources folder, and
            // Instantiate then throws, so every prefab name above must exist there.
            GameObject newEffect = (GameObject)Instantiate(effect);

            SMTransition transition = newEffect.GetComponent<SMTransition>();

        if (i == 0)
        {
            transition.screenId = "BattleScene";
        }
        if (i == 1)
        {
            transition.screenId = "BossScene";
        }
        if (i == 2)
        {
            transition.screenId = "BossScene2";
        }

        if (i == 3)
        {
            transition.screenId = "BossScene3";
        }
        if (i == 4)
        {
            transition.screenId = "BossScene4";
        }
        if (i == 5)
        {
            transition.screenId = "BossScene5";
        }
        if (i == 6)
        {
            transition.screenId = "BossScene6";
        }

        if (i == 7)
        {
            transition.screenId = "BossScene7";
        }
        if (i == 8)
        {
            transition.screenId = "MiniGameScene";
        }
        if (i == 9)
        {
            transition.screenId = "DamageScene";
        }

    }

    /// <summary>
    /// Opens the developer's store listing page.
    /// </summary>
    public void go111page()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    /// <summary>
    /// Each boss entry point passes its own fixed OneMove index, 1 through 7, which selects
    /// BossScene through BossScene7.
    /// </summary>
    public void BossSceneMove(int stage)
    {
        OneMove(1);
    }

    public void BossSceneMove2(int stage)
    {
        OneMove(2);
    }

    public void BossSceneMove3(int stage)
    {
        OneMove(3);
    }

    public void BossSceneMove4(int stage)
    {
        OneMove(4);
    }

    public void BossSceneMove5(int stage)
    {
        OneMove(5);
    }   

    public void BossSceneMove6(int stage)
    {
        OneMove(6);
    }

    public void BossSceneMove7(int stage)
    {
        OneMove(7);
    }  

    /// <summary>
    /// Index 8 makes OneMove target MiniGameScene.
    /// </summary>
    public void MiniGameSceneMove()
    {
        OneMove(8);
    }

    /// <summary>
    /// Index 9 makes OneMove target DamageScene.
    /// </summary>
    public void DamageSceneMove()
    {
        OneMove(9);
    }
}
