/*
 * Loads the saved game state at startup and keeps the shop and collection screens in step with it.
 * Awake sets the damage table and respawns the saved stars around the screen. It then builds a
 * 100-level price table per star from that damage, and only after that fills the shop texts, which
 * index those tables by the saved level. Counters and currencies live in ObscuredPrefs under
 * string keys, and each Count helper reads, changes and saves one key. The magnet path has
 * ShurikenList pick one matching pair; the MargnetMove coroutine then pulls the pair together,
 * removes it and starts a merged star, sharing isMargnetStart and the same array.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using SmartLocalization;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class Prefs : MonoBehaviour
{

    public Text shurikenInfoText;
    public GameObject hackPopup;
    public TutorialManager tm;
    public SoundManager sm;
    MainShurikenMove msm;
    ItemManager im;
    /// <summary>
    /// Each index is a star kind. The same index builds the saved keys "Shuriken"+i (copies owned),
    /// "BOOLShuriken"+i (kind unlocked) and "ShurikenLV"+i (level), and selects damage[i] and
    /// shurikenName[i].
    /// </summary>
    public GameObject[] shurikenPrefab;
    /// <summary>
    /// Gets every star spawned by ShurikenCreate; ShurikenList scans it in order, and entries can
    /// be null, so that scan checks for null before using one.
    /// </summary>
    public List<GameObject> shurikenList = new List<GameObject>();

    /// <summary>
    /// ShurikenCreate adds one for each star it spawns, so after Awake it equals the total saved
    /// copies over all kinds; ShurikenCountText shows it against the saved limit.
    /// </summary>
    public ObscuredInt shurikenCount;//수리검 갯수가 20개를 넘기지 않도록 하기 위한 변수
    //보유한 수리검중 마지막 수리검
    public ObscuredInt lastShuriken = 0;

    //레벨 당 수리검의 데미지 셋팅
    public long[] damage = new long[]{ 1, 2, 4, 7, 11, 16, 22, 32, 44, 64, 88, 128, 176, 256, 352, 512, 704,1024,1408,2048,2816,4096,5632,8192, 11264, 16384, 22528, 32768};

    //수리검별 가격
    public ObscuredLong[] ShurikenCoin0;
    public ObscuredLong[] ShurikenCoin1;
    public ObscuredLong[] ShurikenCoin2;
    public ObscuredLong[] ShurikenCoin3;
    public ObscuredLong[] ShurikenCoin4;
    public ObscuredLong[] ShurikenCoin5;
    public ObscuredLong[] ShurikenCoin6;
    public ObscuredLong[] ShurikenCoin7;
    public ObscuredLong[] ShurikenCoin8;
    public ObscuredLong[] ShurikenCoin9;
    public ObscuredLong[] ShurikenCoin10;
    public ObscuredLong[] ShurikenCoin11;
    public ObscuredLong[] ShurikenCoin12;
    public ObscuredLong[] ShurikenCoin13;
    public ObscuredLong[] ShurikenCoin14;
    public ObscuredLong[] ShurikenCoin15;
    public ObscuredLong[] ShurikenCoin16;
    public ObscuredLong[] ShurikenCoin17;
    public ObscuredLong[] ShurikenCoin18;
    public ObscuredLong[] ShurikenCoin19;
    public ObscuredLong[] ShurikenCoin20;
    public ObscuredLong[] ShurikenCoin21;
    public ObscuredLong[] ShurikenCoin22;
    public ObscuredLong[] ShurikenCoin23;
    public ObscuredLong[] ShurikenCoin24;
    public ObscuredLong[] ShurikenCoin25;
    public ObscuredLong[] ShurikenCoin26;
    public ObscuredLong[] ShurikenCoin27;  

    public Text coinText;
    public Text rubyText;

    //레벨 텍스트
    public Text[] ShurikenLevelText;
    //가격 텍스트
    public Text[] ShurikenCoin;
    //확률 텍스트 
    public Text[] ShurikenPersent;
    //레벨 텍스트
    public Text[] levelText;
    //수리검 버튼
    public Button[] ShurikenButton;
    //팝업바
    public GameObject popupBar;
    public GameObject popupBarUi;
    //팝업 텍스트
    public Text popupText;

    /// <summary>
    /// Only slots 0 and 1 are used: they hold the pair chosen by ShurikenList until MargnetMove
    /// finishes and clears them. Awake sizes the array to 5.
    /// </summary>
    public GameObject[] same;

    /// <summary>
    /// Set for the whole run of MargnetMove, so ShurikenList returns early and only one pair is
    /// pulled at a time.
    /// </summary>
    public ObscuredBool isMargnetStart;
    //수리검템 프리팹 생성 위치 좌표 값
    public Vector2 pos;

    public GameObject margnet;
    //연기 붙는 아이템 오브젝트
    public GameObject smoke;
    public GameObject fireSmoke;

    public Text shurikenCountText;
    //뽑기 성공, 실패 시 파티클
    public GameObject successParticle;
    public GameObject failParticle;

    /// <summary>
    /// Indexed by star kind when the shop info text is built. Awake fills it with Korean names, and
    /// ShurikensNameTextUpdate replaces them with localized ones in the same order.
    /// </summary>
    public string[] shurikenName;

    public Image[] dogamBackImage;
    public Image[] dogamImage;
    public Text[] dogamText;
    /// <summary>
    /// MonsterDogamActive reads it at index i + 1, so its order must match the dogams objects.
    /// </summary>
    public string[] monsterName;
    public Image[] dogamMonsterBackImage;
    public Image[] dogamMonsterImage;
    public Text[] dogamMonsterText;


    public GameObject[] shurikenLevelUpUi;

    public RectTransform shurikenBuyPanelTr;

    Color red = new Color(1f, 100f / 255f, 100f/ 255f);
    Color blue = new Color(77f/ 255f, 167f/ 255f , 1f);

    public GameObject oneDogam;

    public GameObject[] dogams;
    public Text[] dogamNameText;
    public Image coin;

    /// <summary>
    /// Order matters here: damage must be set before ShurikenPrice reads it, pos before
    /// ShurikenCreate spreads stars with it, and the price tables before ShurikensTextUpdate
    /// indexes them by level.
    /// </summary>
    private void Awake()
    {

        // Keeps the device screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Tells Unity to skip the GUI layout pass for this behaviour's OnGUI calls.
        useGUILayout = false;

        // Re-assigning here makes the code table win over any values Unity serialized into this
        // public field from the inspector.
        damage = new long[]{ 1, 2, 4, 7, 11, 16, 22, 32, 44, 64, 88, 128, 176, 256, 352, 512, 704,1024,1408,2048,2816,4096,5632,8192, 11264, 16384, 22528, 32768};

        // Runs before the stars are spawned and only reads the saved unlock flags.
        ShurikenBuyPanel();

        shurikenName = new string[] {"기본표창", "바람개비표창", "소용돌이표창", "삼각표창", "톱니바퀴표창", "구리표창", "달표창", "클로버표창", "강철클로버표창", "고급표창", "불에달군표창",
        "도넛표창", "꽈배기표창", "눈꽃표창", "화살표표창", "얼룩표창", "튜브표창", "독이깃든표창", "단풍표창", "별표창", "블랙홀표창", "썬표창", "얼어붙은표창", "오로라표창",
        "번개표창", "물표창", "불표창", "루비표창" };

        monsterName = new string[] {"마법사슬라임", "전사슬라임", "궁수슬라임", "도적슬라임", "주술사슬라임", "뿔전사슬라임", "창기사슬라임", "지휘자슬라임", "갈기공룡",
            "익룡", "발톱공룡", "뿔공룡", "맘모스", "초식공룡", "수룡", "드래곤", "뿔몬", "쭈꾸몬", "풀몬", "놀몬", "버블몬", "아구몬", "키몬", "구몬", "열대어", "조개", "새우",
            "오징어", "가오리", "거북이", "고래", "상어", "유령", "미라", "해골", "도깨비", "곰인형", "펌킨", "붉은악마", "사신", "사슴", "코브라", "독수리", "고릴라",
            "늑대", "코끼리", "곰", "사자" };

        // Runs once per save: the flag defaults to true, so a fresh install grants the CREATECOUNT
        // value, then stores false and saves so it is not granted again.
        if (ObscuredPrefs.GetBool("firstRewoard", true))
        {
            ObscuredPrefs.SetInt("CREATECOUNT", 5);
            ObscuredPrefs.SetBool("firstRewoard", false);
            ObscuredPrefs.Save();
        }

        // Both checks read the same counter, so above 50 the coin is tinted and the popup is
        // shown.
        if (ObscuredPrefs.GetInt("HACK", 0) > 40)
        {
            coin.color = Color.red;
        }

        if (ObscuredPrefs.GetInt("HACK", 0) > 50)
        {
            hackPopup.gameObject.SetActive(true);
            // A time scale of 0 stops every time-based update and tween, pausing play while the
            // popup is up.
            Time.timeScale = 0;
        }

        msm = GetComponent<MainShurikenMove>();
        im = GetComponent<ItemManager>();

        //스크린 좌표를 월드 좌표로 환산
        pos = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));

        // Needs pos from the line above to place stars, and must run before ShurikenCountText,
        // which shows the count this builds.
        ShurikenCreate();

        //저장되어 있는 코인의 정보를 불러옴
        CoinTextUpdate();
        RubyTextUpdate();

        //수리검 가격을 업데이트 시켜줌
        ShurikenPrice();

        //수리검의 갯수를 업데이트 시켜줌

        ShurikenCountText();

        //수리검 정보들을 업데이트 시켜줌
        ShurikensTextUpdate();

        // Replaces whatever array the inspector held with five empty slots for the magnet pair.
        same = new GameObject[5];

        DogamCreate();
        MonsterDogamCreate();
    }

    /// <summary>
    /// Shows one monster entry in the collection: i is offset by one, so i = 0 opens dogams[1] and
    /// labels it "2. " + monsterName[1].
    /// </summary>
    public void MonsterDogamActive(int i)
    {
        msm.DogamDestroy();
        oneDogam.SetActive(true);

        // Hides every entry first so that only the chosen one stays visible.
        for(int a = 0; a < dogams.Length; a++)
        {
            dogams[a].SetActive(false);
        }

        dogams[i + 1].SetActive(true);

        // Both name texts get the same label, the 1-based position of entry i + 1 followed by its
        // name.
        dogamNameText[0].text = (i+2).ToString() + ". " + monsterName[i + 1];
        dogamNameText[1].text = (i+2).ToString() + ". " + monsterName[i + 1];
    }

    /// <summary>
    /// Finds the highest unlocked star kind and sizes the shop panel for it. If no kind is
    /// unlocked, lastShuriken and the panel size keep their previous values.
    /// </summary>
    public void ShurikenBuyPanel()
    {
        // Later indices overwrite earlier ones, so after the loop lastShuriken is the highest
        // unlocked index.
        for (int i = 0; i < shurikenPrefab.Length; i++)
        {
            //만약 저장되어 있는 수리검이 있다면
            if (ObscuredPrefs.GetBool("BOOLShuriken" + i.ToString(), false))
            {
                //저장되어 있는 수리검의 인덱스를 계속해서 대입시켜줌
                //마지막으로 대입되는 수리검이 곧 현재 가장 강한 수리검이므로 
                lastShuriken = i;
                // The panel grows by 200 for each kind past index 6; for example, i = 10 gives a
                // height of 1600 + 200 × 4 = 2400.
                shurikenBuyPanelTr.sizeDelta = new Vector2(1064, 1600 + (200 * (i - 6)));
            }
        }
    }

    public void DeleteCheat()
    {
        // Clears every saved key, so on the next load all counts, levels, currencies and the
        // first-run flag fall back to their defaults.
        ObscuredPrefs.DeleteAll();
    }

    public void CheatKey()
    {
        // Writes fixed values straight over the saved COIN and RUBY keys, without updating the
        // coin or ruby texts.
        ObscuredPrefs.SetLong("COIN", 10000000000);
        ObscuredPrefs.SetLong("RUBY", 500000);
    }

    void Start()
    {


    }

    //수리검과 몬스터 이름을 현재 언어에 맞게 수정시켜주는 스크립트
    public void ShurikensNameTextUpdate()
    {
        // Order must follow the star kind indices, since shurikenName[arr] labels the shop entry
        // for damage[arr] and prefab arr.
        shurikenName = new string[] {SmartLocalization.LanguageManager.Instance.GetTextValue("BASIC SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("WIND SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SWIRL SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("TRIANGLE SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("GEAR SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("COPPER SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("MOON SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("CLOVER SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("STEEL-CLOVER SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("ZEN SHURIKEN"),

            SmartLocalization.LanguageManager.Instance.GetTextValue("TEMPERED SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("DONUT SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("TWISTED SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SNOWFLAKE SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("ARROW SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SPIKE SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("TUBE SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("POISON SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("MAPLE SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("STAR SHURIKEN"),

            SmartLocalization.LanguageManager.Instance.GetTextValue("BLACKHOLE SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SUN SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("FROZEN SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("AURORA SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("TUNDER SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("HYDRO SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("FLAME SHURIKEN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("RUBY SHURIKEN")};



        // The order must match the Korean default list and the dogams objects that
        // MonsterDogamActive pairs by index.
        monsterName = new string[] {SmartLocalization.LanguageManager.Instance.GetTextValue("SLIME MAGE"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SLIME WARRIOR"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SLIME ARCHER"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SLIME THIEF"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SLIME SHAMAN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SLIME SOLDIER"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SLIME KNIGHT"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("KING SLIME"),

            SmartLocalization.LanguageManager.Instance.GetTextValue("BUSHY-DINO"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("WING-DINO"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("DINO"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("TRI-DINO"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("MAMMOTH"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("PARA-DINO"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("HYDRO-DINO"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("DRAGON"),

            SmartLocalization.LanguageManager.Instance.GetTextValue("GONY"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("TIM"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("TEI"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("LEESSANG"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("JOJO"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("CHRI"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("JAY"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("TONY"),

            SmartLocalization.LanguageManager.Instance.GetTextValue("TROPICAL FISH"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("CLAM"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SHRIMP"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SQUID"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("RAY"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("TURTLE"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("WHALE"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SHARK"),

            SmartLocalization.LanguageManager.Instance.GetTextValue("GHOST"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("MUMMY"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SKELETON"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("GOBLIN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("TEDDY BEAR"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("PUMPKIN"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("DEVIL"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("REAPER"),

            SmartLocalization.LanguageManager.Instance.GetTextValue("DEER"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("SNAKE"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("EAGLE"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("GORILLA"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("WOLF"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("ELEPHANT"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("BEAR"),
            SmartLocalization.LanguageManager.Instance.GetTextValue("LION")};
    }

    //각각의 조건에 맞게 수리검들의 텍스트를 업데이트 시켜주는 스크립트
    public void ShurikensTextUpdate()
    {
        // Each call looks up the price at the star's saved level. For example, a saved ShurikenLV3
        // of 4 picks ShurikenCoin3[4], which is 100 × 7 × 5 = 3500.
        ShurikenTextUpdate("ShurikenLV0", 0, damage[0], ShurikenCoin0[ObscuredPrefs.GetInt("ShurikenLV0", 0)]);
        ShurikenTextUpdate("ShurikenLV1", 1, damage[1], ShurikenCoin1[ObscuredPrefs.GetInt("ShurikenLV1", 0)]);
        ShurikenTextUpdate("ShurikenLV2", 2, damage[2], ShurikenCoin2[ObscuredPrefs.GetInt("ShurikenLV2", 0)]);
        ShurikenTextUpdate("ShurikenLV3", 3, damage[3], ShurikenCoin3[ObscuredPrefs.GetInt("ShurikenLV3", 0)]);
        ShurikenTextUpdate("ShurikenLV4", 4, damage[4], ShurikenCoin4[ObscuredPrefs.GetInt("ShurikenLV4", 0)]);
        ShurikenTextUpdate("ShurikenLV5", 5, damage[5], ShurikenCoin5[ObscuredPrefs.GetInt("ShurikenLV5", 0)]);
        ShurikenTextUpdate("ShurikenLV6", 6, damage[6], ShurikenCoin6[ObscuredPrefs.GetInt("ShurikenLV6", 0)]);
        ShurikenTextUpdate("ShurikenLV7", 7, damage[7], ShurikenCoin7[ObscuredPrefs.GetInt("ShurikenLV7", 0)]);
        ShurikenTextUpdate("ShurikenLV8", 8, damage[8], ShurikenCoin8[ObscuredPrefs.GetInt("ShurikenLV8", 0)]);
        ShurikenTextUpdate("ShurikenLV9", 9, damage[9], ShurikenCoin9[ObscuredPrefs.GetInt("ShurikenLV9", 0)]);
        ShurikenTextUpdate("ShurikenLV10", 10, damage[10], ShurikenCoin10[ObscuredPrefs.GetInt("ShurikenLV10", 0)]);
        ShurikenTextUpdate("ShurikenLV11", 11, damage[11], ShurikenCoin11[ObscuredPrefs.GetInt("ShurikenLV11", 0)]);
        ShurikenTextUpdate("ShurikenLV12", 12, damage[12], ShurikenCoin12[ObscuredPrefs.GetInt("ShurikenLV12", 0)]);
        ShurikenTextUpdate("ShurikenLV13", 13, damage[13], ShurikenCoin13[ObscuredPrefs.GetInt("ShurikenLV13", 0)]);
        ShurikenTextUpdate("ShurikenLV14", 14, damage[14], ShurikenCoin14[ObscuredPrefs.GetInt("ShurikenLV14", 0)]);
        ShurikenTextUpdate("ShurikenLV15", 15, damage[15], ShurikenCoin15[ObscuredPrefs.GetInt("ShurikenLV15", 0)]);
        ShurikenTextUpdate("ShurikenLV16", 16, damage[16], ShurikenCoin16[ObscuredPrefs.GetInt("ShurikenLV16", 0)]);
        ShurikenTextUpdate("ShurikenLV17", 17, damage[17], ShurikenCoin17[ObscuredPrefs.GetInt("ShurikenLV17", 0)]);
        ShurikenTextUpdate("ShurikenLV18", 18, damage[18], ShurikenCoin18[ObscuredPrefs.GetInt("ShurikenLV18", 0)]);
        ShurikenTextUpdate("ShurikenLV19", 19, damage[19], ShurikenCoin19[ObscuredPrefs.GetInt("ShurikenLV19", 0)]);
        ShurikenTextUpdate("ShurikenLV20", 20, damage[20], ShurikenCoin20[ObscuredPrefs.GetInt("ShurikenLV20", 0)]);
        ShurikenTextUpdate("ShurikenLV21", 21, damage[21], ShurikenCoin21[ObscuredPrefs.GetInt("ShurikenLV21", 0)]);
        ShurikenTextUpdate("ShurikenLV22", 22, damage[22], ShurikenCoin22[ObscuredPrefs.GetInt("ShurikenLV22", 0)]);
        ShurikenTextUpdate("ShurikenLV23", 23, damage[23], ShurikenCoin23[ObscuredPrefs.GetInt("ShurikenLV23", 0)]);
        ShurikenTextUpdate("ShurikenLV24", 24, damage[24], ShurikenCoin24[ObscuredPrefs.GetInt("ShurikenLV24", 0)]);
        ShurikenTextUpdate("ShurikenLV25", 25, damage[25], ShurikenCoin25[ObscuredPrefs.GetInt("ShurikenLV25", 0)]);
        ShurikenTextUpdate("ShurikenLV26", 26, damage[26], ShurikenCoin26[ObscuredPrefs.GetInt("ShurikenLV26", 0)]);
        ShurikenTextUpdate("ShurikenLV27", 27, damage[27], ShurikenCoin27[ObscuredPrefs.GetInt("ShurikenLV27", 0)]);

        // Set once after all entries, because it describes every star.
        shurikenInfoText.text = SmartLocalization.LanguageManager.Instance.GetTextValue("NUMBER OF DAMAGE INCREASES EVERY 20 LEVELS");
    }

    /// <summary>
    /// Builds one shop entry from the saved level, which is stored from 0: a saved 0 is shown as
    /// "LV 1". At a stored level of 99 or more, the upgrade button is switched off and the
    /// full-level formatters are used.
    /// </summary>
    public void ShurikenTextUpdate(string lv, int arr, long damage, long coin)
    {
        //Lv를 선언하고 불러오는 값을 따라 값을 업데이트 시켜줌 
        ObscuredInt level = ObscuredPrefs.GetInt(lv, 0);


        //해당 수리검의 Lv이 99보다 크거나 같다면
        if (level >= 99)
        {
            //강화 버튼을 비활성화
            ShurikenButton[arr].interactable = false;


            //Lv 99일 때의 텍스트 업데이트
            FullLevelShurikenInfoText(ShurikenLevelText[arr], ObscuredPrefs.GetInt(lv, 0), damage, arr);
            //Lv 99일 때의 코인 업데이트
            FullLevelShurikenPriceText(ShurikenCoin[arr], coin);
            // At full level the price and chance texts are produced by the same formatters as
            // below, since the FullLevel versions only forward to them.
            FullLevelShurikenPersentText(ShurikenPersent[arr], lv);
        }
        else
        {
            ShurikenInfoText(ShurikenLevelText[arr], ObscuredPrefs.GetInt(lv, 0), damage, arr);
            ShurikenPriceText(ShurikenCoin[arr], coin);
            ShurikenPersentText(ShurikenPersent[arr], lv);
        }

        // Written in both branches, so the label tracks the saved level even when the button is
        // disabled.
        levelText[arr].text = "LV " + (level + 1).ToString();


    }
    /// <summary>
    /// Read, change, store and save on one key. A missing key reads as 0, so subtracting from a new
    /// key stores a negative value. Each call saves at once, so a quit right after still keeps the
    /// change.
    /// </summary>
    public void CountPlus(string tag, int num)
    {
        ObscuredInt count = ObscuredPrefs.GetInt(tag, 0);
        count += num;
        ObscuredPrefs.SetInt(tag, count);
        ObscuredPrefs.Save();
    }

    public void CountSub(string tag, int num)
    {
        ObscuredInt count = ObscuredPrefs.GetInt(tag, 0);
        count -= num;
        ObscuredPrefs.SetInt(tag, count);
        ObscuredPrefs.Save();
    }

    /// <summary>
    /// Same read, change and save pattern as CountPlus, but on long keys such as COIN.
    /// </summary>
    public void CountPlusLong(string tag, long num)
    {
        ObscuredLong count = ObscuredPrefs.GetLong(tag, 0);
        count += num;
        ObscuredPrefs.SetLong(tag, count);
        ObscuredPrefs.Save();
    }

    public void CountSubLong(string tag, long num)
    {
        ObscuredLong count = ObscuredPrefs.GetLong(tag, 0);
        count -= num;
        ObscuredPrefs.SetLong(tag, count);
        ObscuredPrefs.Save();
    }

    /// <summary>
    /// The "n0" format groups thousands and drops decimals; for example, 1234567 shows as
    /// "1,234,567" under an English culture.
    /// </summary>
    public void CoinTextUpdate()
    {
        coinText.text = ObscuredPrefs.GetLong("COIN", 0).ToString("n0");
    }

    public void RubyTextUpdate()
    {
        rubyText.text = ObscuredPrefs.GetInt("RUBY", 0).ToString("n0");
    }

    /// <summary>
    /// Puts the saved stars back: "Shuriken" + i copies of shurikenPrefab[i], spread over the
    /// middle of the screen.
    /// </summary>
    void ShurikenCreate()
    {
        // Copies are spread over the middle 70% of the width and 40% of the height. For example,
        // with pos = (2.8, 5), x falls in ±1.96 and y in ±2.
        for (int i = 0; i < shurikenPrefab.Length; i++)
        {
            ObscuredInt count = ObscuredPrefs.GetInt("Shuriken" + i, 0);
            for (int j = 0; j < count; j++)
            {
                // Negating pos gives the bottom-left corner, so this range is symmetric about the
                // world origin.
                Vector2 newPos = new Vector2(Random.Range(-pos.x, pos.x) * 0.7f, Random.Range(-pos.y, pos.y) * 0.4f);
                shurikenList.Add(Instantiate(shurikenPrefab[i], newPos, Quaternion.identity) as GameObject);
                shurikenCount++;
            }
        }
    }

    /// <summary>
    /// The price of each level 0..99 of each star: 100 x the star's damage x (level + 1).
    /// </summary>
    void ShurikenPrice()
    {
        ShurikenCoin0 = PriceTable(0);
        ShurikenCoin1 = PriceTable(1);
        ShurikenCoin2 = PriceTable(2);
        ShurikenCoin3 = PriceTable(3);
        ShurikenCoin4 = PriceTable(4);
        ShurikenCoin5 = PriceTable(5);
        ShurikenCoin6 = PriceTable(6);
        ShurikenCoin7 = PriceTable(7);
        ShurikenCoin8 = PriceTable(8);
        ShurikenCoin9 = PriceTable(9);
        ShurikenCoin10 = PriceTable(10);
        ShurikenCoin11 = PriceTable(11);
        ShurikenCoin12 = PriceTable(12);
        ShurikenCoin13 = PriceTable(13);
        ShurikenCoin14 = PriceTable(14);
        ShurikenCoin15 = PriceTable(15);
        ShurikenCoin16 = PriceTable(16);
        ShurikenCoin17 = PriceTable(17);
        ShurikenCoin18 = PriceTable(18);
        ShurikenCoin19 = PriceTable(19);
        ShurikenCoin20 = PriceTable(20);
        ShurikenCoin21 = PriceTable(21);
        ShurikenCoin22 = PriceTable(22);
        ShurikenCoin23 = PriceTable(23);
        ShurikenCoin24 = PriceTable(24);
        ShurikenCoin25 = PriceTable(25);
        ShurikenCoin26 = PriceTable(26);
        ShurikenCoin27 = PriceTable(27);
    }

    /// <summary>
    /// Builds the price of each of the 100 levels of one kind as 100 × damage × (level + 1). For
    /// example, kind 0 with damage 1 costs 100 at level 0 and 10000 at level 99. The ShurikenCoin
    /// arrays are replaced here, so shop texts must be built after this runs.
    /// </summary>
    ObscuredLong[] PriceTable(int kind)
    {
        ObscuredLong[] price = new ObscuredLong[100];
        for (int level = 0; level < price.Length; level++)
        {
            // The product is computed as a long before it is stored in the obscured value.
            price[level] = 100 * damage[kind] * (level + 1);
        }
        return price;
    }

    public void ShurikenCountText()
    {
        // The limit adds the base limit (5 if unsaved) and the ruby-bought extra (0 if unsaved);
        // for example, three stars with nothing saved show "3 / 5".
        shurikenCountText.text = shurikenCount + " / " + (ObscuredPrefs.GetInt("SHURIKENMAXCOUNT", 5) + ObscuredPrefs.GetInt("SHURIKENMAXCOUNTRUBY", 0));
    }

    /// <summary>
    /// The magnet: pulls two stars of one kind together and merges them. The pair is marked
    /// isMargnet while it moves, so drag and merge leave it alone.
    /// </summary>
    public void ShurikenList()
    {
        // Does nothing unless the magnet item is on and no pull is already running.
        if (!im.isMargnetOnOff || isMargnetStart)
        {
            return;
        }
        // Checks each unordered pair once, since j starts after i, and stops at the first pair
        // found, so earlier list entries are preferred.
        for (int i = 0; i < shurikenList.Count; i++)
        {
            for (int j = i + 1; j < shurikenList.Count; j++)
            {
                GameObject a = shurikenList[i];
                GameObject b = shurikenList[j];
                // A pair must share a tag, must not carry the tag "Shuriken27", and neither star
                // may already be marked as pulled.
                if (a != null && b != null && a.tag == b.tag && a.tag != "Shuriken27"
                    && !a.GetComponent<MainShurikenCtrl>().isMargnet && !b.GetComponent<MainShurikenCtrl>().isMargnet)
                {
                    same[0] = a;
                    same[1] = b;
                    // The pair is stored in same before the coroutine starts, because MargnetMove
                    // reads it on its first step.
                    StartCoroutine(MargnetMove());
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Runs one merge over about half a second: it marks and tweens the pair to their midpoint,
    /// waits for the tween, then swaps the pair for one star of the matching kind.
    /// </summary>
    IEnumerator MargnetMove()
    {
        // Set first so that repeated ShurikenList calls during the wait return early.
        isMargnetStart = true;
        // The midpoint of the two positions; the Vector3 result is cast to Vector2, dropping z.
        Vector2 center = (same[0].transform.position + same[1].transform.position) / 2;
        margnet.transform.position = center;
        margnet.SetActive(true);
        for (int i = 0; i < 2; i++)
        {
            same[i].GetComponent<MainShurikenCtrl>().isMargnet = true;
            // Stops any tween already running on the star, so the pull below is the only one
            // moving it.
            same[i].transform.DOKill();
            same[i].transform.DOMove(center, 0.5f);
        }
        // The wait equals the 0.5 s tween, so both stars have reached the center before they are
        // removed.
        yield return new WaitForSeconds(0.5f);
        margnet.SetActive(false);

        // Finds the kind whose prefab tag matches the pair, and uses that index to create the
        // merged star at the center.
        for (int a = 0; a < shurikenPrefab.Length; a++)
        {
            if (shurikenPrefab[a].tag == same[0].tag)
            {
                msm.RemoveShuriken(same[0]);
                msm.RemoveShuriken(same[1]);
                msm.FastGrowStart(a, center);
                break;
            }
        }
        // Clears the pair and the guard so the next ShurikenList call can choose again.
        same[0] = null;
        same[1] = null;
        isMargnetStart = false;
    }

    /// <summary>
    /// Damage is shown as damage × (level + 1), and hits as 3 + (level + 1) / 20 with integer
    /// division. For example, damage 7 at level 99 gives 700 damage and 3 + 100 / 20 = 8 hits,
    /// while level 18 gives 3 hits and level 19 gives 4.
    /// </summary>
    public void FullLevelShurikenInfoText(Text txt, int level, long damage, int arr)
    {
        txt.text = "<size=40>" + shurikenName[arr] + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level)
            + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20);
    }

    /// <summary>
    /// Shows the price exactly as a normal level does; only the info text differs at full level.
    /// </summary>
    public void FullLevelShurikenPriceText(Text txt, long coin)
    {
        ShurikenPriceText(txt, coin);
    }

    public void FullLevelShurikenPersentText(Text txt, string prf)
    {
        ShurikenPersentText(txt, prf);
    }
}
