/*
 * Applies the player's chosen language to the game's user interface. On Start it reads a saved
 * language index from ObscuredPrefs and calls the matching language method. Each language method
 * switches the SmartLocalization LanguageManager to a culture code, saves its own index back under
 * the same "Language" key, and then calls TextUpdate. TextUpdate resets a few objects to a default
 * layout, asks the referenced managers to rebuild the texts they own, and then fills the Text
 * fields here with strings looked up by key in the now active language. The required order is:
 * inspector references assigned, a language method, then TextUpdate.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SmartLocalization;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 🚨현지화하려면 오브젝트가 비활성화 상태여도 된다.
/// 모든 스크립트가 실행되고 스타트 스크립트보다 늦게 왔을 때 다시 설정해야하니 혹시 모르니 써준다.
/// </summary>



public class Localized : MonoBehaviour
{
    /// <summary>
    /// Scene references whose methods TextUpdate calls. TextUpdate dereferences each one without a
    /// null check, so an unassigned reference throws NullReferenceException and stops the method;
    /// every label set after that call keeps its previous language.
    /// </summary>
    public Prefs p;
    public ArtifactManager am;
    public ItemManager im;
    public UnityAdsHelper uah;
    public MainShurikenMove msm;
    public MainButton mb;
    public TutorialManager tm;
    /// <summary>
    /// battleStageBtnText and battleText both receive the "BATTLE" key, and miniGameText and
    /// miniGameNameText both receive "MiniGame", so each pair always shows the same string.
    /// </summary>
    public Text battleStageBtnText;
    public Text miniGameText;


    /// <summary>
    /// Upgrade tab headings, each filled from a single lookup key with no formatting.
    /// </summary>
    public Text shurikenUpgradeText;
    public Text battleUpgradeText;
    public Text itemUpgradeText;
    public Text artifactsUpgradeText;
    public Text makeText;

    /// <summary>
    /// Each of the ten gift fields gets its own two-line text: a heading wrapped in a size 40 tag,
    /// a newline, then a body line, each part looked up under its own key.
    /// </summary>
    public Text gift0Text;
    public Text gift1Text;
    public Text gift2Text;
    public Text gift3Text;
    public Text gift4Text;
    public Text gift5Text;
    public Text gift6Text;
    public Text gift7Text;
    public Text gift8Text;
    public Text gift9Text;
    /// <summary>
    /// giftsText, getText and buyText may be any length, including zero. Each loop writes the same
    /// heading to every element, so adding an element in the inspector needs no code change.
    /// </summary>
    public Text[] giftsText;
    public Text[] getText;

    /// <summary>
    /// Indexed directly from 0 to 11, so each array must hold at least 12 elements or TextUpdate
    /// throws IndexOutOfRangeException; elements past 11 are left untouched. The two arrays pair by
    /// index, for example questText[3] "BEGINNER HUNTER" with quest2Text[3] "HUNT 300 MONSTERS".
    /// </summary>
    public Text[] questText;
    public Text[] quest2Text;

    /// <summary>
    /// Purchase notices and buy-button labels, refreshed together in TextUpdate.
    /// </summary>
    public Text paymentsBugText;
    public Text onlyOnePurchaseText;
    public Text[] buyText;


    /// <summary>
    /// Store entries. Each is built from a size 40 title, one or more description lines, and a
    /// bonus line in a white color tag.
    /// </summary>
    public Text skipAds;
    public Text chestOfRubies;
    public Text chestOfRubies2;
    public Text Rubies100;
    public Text Rubies500;
    public Text Rubies1000;
    public Text Rubies2000;
    public Text Rubies4000;
    public Text Rubies8000;
    public Text rePurchaseText;


    /// <summary>
    /// Two settings panels share the same keys. The second set (settingsText2 and the rest) mirrors
    /// this one. languageText through languageText4 all show "LANGUAGE".
    /// </summary>
    public Text settingsText;
    public Text bgmText;
    public Text soundText;
    public Text cloudText;
    public Text reviewText;
    public Text creditText;
    public Text facebookText;
    public Text moreGameText;
    public Text exitText;
    public Text languageText;
    public Text languageText2;

    public Text settingsText2;
    public Text bgmText2;
    public Text soundText2;
    public Text reviewText2;
    public Text creditText2;
    public Text facebookText2;

    public Text languageText3;
    public Text languageText4;
    
    public Text reviewsText;
    /// <summary>
    /// TextUpdate always hides both cafe buttons and shows both language buttons, whatever language
    /// is chosen, so any other code that toggles them is overridden on every language change.
    /// </summary>
    public GameObject cafeButton;
    public GameObject languageButton;
    public GameObject cafeButton2;
    public GameObject languageButton2;

    /// <summary>
    /// The seven bossReward fields and seven bossStageMentText fields are set one by one. The
    /// numbers inside their texts are part of the lookup keys, not values computed here.
    /// </summary>
    public Text battleText;
    public Text bossText;
    public Text bossReward0;
    public Text bossReward1;
    public Text bossReward2;
    public Text bossReward3;
    public Text bossReward4;
    public Text bossReward5;
    public Text bossReward6;
    public Text bossStageMentText0;
    public Text bossStageMentText1;
    public Text bossStageMentText2;
    public Text bossStageMentText3;
    public Text bossStageMentText4;
    public Text bossStageMentText5;
    public Text bossStageMentText6;

    public Text tutoText0;
    public Text miniGameNameText;
    public Text gameText;
    public Text gameText2;

    public Text strongText;
    public Text strongYesText;
    public Text strongNoText;
    public Text cloudText0;
    public Text cloudText1;
    public Text cloudText2;
    public Text cloudText3;
    public Text reviewYes;

    public Text magnetText;
    public Text autoMakeText;
    public Text mimicText;
    public Text fastGrowText;

    /// <summary>
    /// Collection-screen labels. The two YES fields and the two pairs of shuriken and monster
    /// labels get identical keys.
    /// </summary>
    public Text dogamYesText;
    public Text dogamYesText2;
    public Text forceText;
    public Text dogamShurikenText;
    public Text dogamMonsterText;
    public Text dogamShurikenText2;
    public Text dogamMonsterText2;

    /// <summary>
    /// Dialog buttons and messages. okText uses the "YES" key rather than a separate OK key.
    /// </summary>
    public Text thankYouText;
    public Text okText;
    public Text successText;
    public Text miniGameYes;
    public Text miniGameNo;
    public Text artifactYes;

    /// <summary>
    /// Reset at the start of every TextUpdate: the count-up object is hidden and the panel is set
    /// back to a fixed size.
    /// </summary>
    public GameObject rubyShurikenCountUp;
    public RectTransform rubyShurikenBuyPanelTr;


    /// <summary>
    /// Nested inside this class, so within Localized the name SystemLanguage refers to this enum
    /// and hides UnityEngine.SystemLanguage. Its values are not the numbers saved under the
    /// "Language" key.
    /// </summary>
    public enum SystemLanguage
    {
        Afrikaans,
        Arabic,
        Basque,
        Belarusian,
        Bulgarian,
        Catalan,
        Chinese,
        Czech,
        Danish,
        Dutch,
        English,
        Estonian,
        Faroese,
        Finnish,
        French,
        German,
        Greek,
        Hebrew,
        Hungarian,
        /// <summary>
        /// An alias, not a new member: Hugarian takes Hungarian's value 18, and Icelandic continues
        /// at 19, so the values after it are not shifted.
        /// </summary>
        Hugarian = Hungarian,
        Icelandic,
        Indonesian,
        Italian,
        Japanese,
        Korean,
        Latvian,
        Lithuanian,
        Norwegian,
        Polish,
        Portuguese,
        Romanian,
        Russian,
        SerboCroatian,
        Slovak,
        Slovenian,
        Spanish,
        Swedish,
        Thai,
        Turkish,
        Ukrainian,
        Vietnamese,
        /// <summary>
        /// Counting from Afrikaans at 0 with the alias adding no new value, Unknown ends at 40.
        /// </summary>
        Unknown,
    }


    // Use this for initialization
    void Start()
    {
        // The stored index is compared as text. A missing key reads as 0 and selects English. Any
        // value outside 0 to 9, negative ones included, reaches the default branch and also
        // becomes English. These numbers must stay in step with the SetInt calls in the language
        // methods, or a saved choice restores the wrong language.
        string languageIndex = ObscuredPrefs.GetInt("Language").ToString();
        switch (languageIndex)
        {
            case ("0")://English
                English();
                break;
            case ("1")://Chinese
                China();
                break;
            case ("2")://Japanese
                Japan();
                break;
            case ("3")://Spanish:
                Spanish();
                break;
            case ("4")://German
                German();
                break;
            case ("5")://French
                French();
                break;
            case ("6")://Italian
                Italian();
                break;
            case ("7")://Portuguese
                Portuguese();
                break;
            case ("8")://Turkish
                Turkish();
                break;
            case ("9")://Korean
                Korea();
                break;
            default:  //English
                English();
                break;
        }
    }

    /// <summary>
    /// Rebuilds every localized label from whatever language LanguageManager currently holds. It
    /// does not change the language itself, so it must run after ChangeLanguage; a language method
    /// does exactly that. It can be called again at any time to repaint the labels.
    /// </summary>
    public void TextUpdate()
    {
        // These visibility states are forced on every call, so they are the same after any
        // language change.
        cafeButton.SetActive(false);
        languageButton.SetActive(true);
        cafeButton2.SetActive(false);
        languageButton2.SetActive(true);


        rubyShurikenCountUp.SetActive(false);
        // Undoes any resize made elsewhere, putting the panel back to 1080 by 1745 each time the
        // language is applied.
        rubyShurikenBuyPanelTr.sizeDelta = new Vector2(1080, 1745); //기본 원상복귀
        //장신구
        im.MargnetText();
        im.CreateMaxCountText();
        im.AutoCreateText();
        im.RubyBoxText();
        im.FastGrowText();

        //업그레이드
        im.ShurikenMaxCountText();
        im.ShurikenTimeText();
        im.CriticalPersentText();
        im.GoldCriticalDamageText();
        im.DamagePersentText();
        im.CriticalDamageText();
        im.CoinPersentText();

        im.GoldCoinPersentText();
        im.GoldCriticalPersentText();
        im.GoldDamagePersentText();
        im.AttackDoubleText();

        //광고
        uah.TextCreate(0, 300);
        uah.TextCreate(1, 300);
        uah.UnityAdsCheck();

        //미니게임(아티팩트)
        am.Test();

        //현재 쌓은 각성
        p.ShurikensNameTextUpdate();
        p.ShurikensTextUpdate();
        im.ShurikenMaxCountRubyText();



        //스테이지
        battleStageBtnText.text = LanguageManager.Instance.GetTextValue("BATTLE");
        //미니게임
        miniGameText.text = LanguageManager.Instance.GetTextValue("MiniGame");
        //업그레이드
        shurikenUpgradeText.text = LanguageManager.Instance.GetTextValue("SHURIKEN UPGRADE");
        battleUpgradeText.text = LanguageManager.Instance.GetTextValue("BATTLE UPGRADE");
        itemUpgradeText.text = LanguageManager.Instance.GetTextValue("ITEMS");
        artifactsUpgradeText.text = LanguageManager.Instance.GetTextValue("ARTIFACT");
        makeText.text = LanguageManager.Instance.GetTextValue("MAKE");
        // Sits among the upgrade labels so damage text is rebuilt in the same pass as the upgrade
        // tab.
        im.DamageTextUpdate();
        //선물

        gift0Text.text = "<size=40>" + LanguageManager.Instance.GetTextValue("XX : Shuriken Evolution") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("THANK YOU FOR DOWNLOADING");
        gift1Text.text = "<size=40>" + LanguageManager.Instance.GetTextValue("YOUR REVIEW MATTERS") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("ENJOYING? PLEASE NOTE A REVIEW FOR US!");
        gift2Text.text = "<size=40>" + LanguageManager.Instance.GetTextValue("TRY OTHER GAMES") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("OTHER GAMES OF EldaLin ARE JUST AS FUN");
        gift3Text.text = "<size=40>" + LanguageManager.Instance.GetTextValue("FACEBOOK LIKE") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("LIKE EldaLin ON FACEBOOK");
        gift4Text.text = "<size=40>" + LanguageManager.Instance.GetTextValue("SHARE INFO") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("SHARE YOUR TIPS&TRICKS ON EldaLin FACEBOOK PAGE");
        gift5Text.text = "<size=40>" + LanguageManager.Instance.GetTextValue("TRY OTHER GAMES") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("OTHER GAMES OF velnedor ARE JUST AS FUN");
        gift6Text.text = "<size=40>" + LanguageManager.Instance.GetTextValue("POWERFUL ARTIFACTS") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DRAW ARTIFACTS. THERE ARE HIDDEN POWERS");
        gift7Text.text = "<size=40>" + LanguageManager.Instance.GetTextValue("TELL YOUR FRIENDS") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("SHARE THIS GAME WITH YOUR FRIENDS!");
        gift8Text.text = "<size=40>" + LanguageManager.Instance.GetTextValue("SURPRISE!") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("THANK YOU FOR PLAYING THIS GAME!");
        gift9Text.text = "<size=40>" + LanguageManager.Instance.GetTextValue("DECREASE COOLTIME OF AUTO-DAMAGE?") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("THE SECRET IS IN THE ARTIFACTS");

        // Every gift tab shares one "GIFTS" heading.
        for (int i = 0; i < giftsText.Length; i++)
        {
            giftsText[i].text = LanguageManager.Instance.GetTextValue("GIFTS");
        }
        for (int i = 0; i < getText.Length; i++)
        {
            getText[i].text = LanguageManager.Instance.GetTextValue("GET");
        }
        //달성 퀘스트
        questText[0].text = "<size=40>" + LanguageManager.Instance.GetTextValue("BEGINNER MERGE") + "</size>";
        questText[1].text = "<size=40>" + LanguageManager.Instance.GetTextValue("ADVANCED MERGE") + "</size>";
        questText[2].text = "<size=40>" + LanguageManager.Instance.GetTextValue("MASTER MERGE") + "</size>";
        questText[3].text = "<size=40>" + LanguageManager.Instance.GetTextValue("BEGINNER HUNTER") + "</size>";
        questText[4].text = "<size=40>" + LanguageManager.Instance.GetTextValue("ADVANCED HUNTER") + "</size>";
        questText[5].text = "<size=40>" + LanguageManager.Instance.GetTextValue("MASTER HUNTER") + "</size>";
        questText[6].text = "<size=40>" + LanguageManager.Instance.GetTextValue("BEGINNER THROWER") + "</size>";
        questText[7].text = "<size=40>" + LanguageManager.Instance.GetTextValue("ADVANCED THROWER") + "</size>";
        questText[8].text = "<size=40>" + LanguageManager.Instance.GetTextValue("MASTER THROWER") + "</size>";
        questText[9].text = "<size=40>" + LanguageManager.Instance.GetTextValue("BEGINNER PLAYTIME") + "</size>";
        questText[10].text = "<size=40>" + LanguageManager.Instance.GetTextValue("ADVANCED PLAYTIME") + "</size>";
        questText[11].text = "<size=40>" + LanguageManager.Instance.GetTextValue("MASTER PLAYTIME") + "</size>";

        // Quest targets such as 50, 200 and 800 merges live inside the keys, so changing a target
        // means changing both the key and the translation files.
        quest2Text[0].text = "<size=25>" + LanguageManager.Instance.GetTextValue("MERGE 50 TIMES") + "</size>";
        quest2Text[1].text = "<size=25>" + LanguageManager.Instance.GetTextValue("MERGE 200 TIMES") + "</size>";
        quest2Text[2].text = "<size=25>" + LanguageManager.Instance.GetTextValue("MERGE 800 TIMES") + "</size>";
        quest2Text[3].text = "<size=25>" + LanguageManager.Instance.GetTextValue("HUNT 300 MONSTERS") + "</size>";
        quest2Text[4].text = "<size=25>" + LanguageManager.Instance.GetTextValue("HUNT 1200 MONSTERS") + "</size>";
        quest2Text[5].text = "<size=25>" + LanguageManager.Instance.GetTextValue("HUNT 4800 MONSTERS") + "</size>";
        quest2Text[6].text = "<size=25>" + LanguageManager.Instance.GetTextValue("THROW 400 TIMES") + "</size>";
        quest2Text[7].text = "<size=25>" + LanguageManager.Instance.GetTextValue("THROW 1600 TIMES") + "</size>";
        quest2Text[8].text = "<size=25>" + LanguageManager.Instance.GetTextValue("THROW 6400 TIMES") + "</size>";
        quest2Text[9].text = "<size=25>" + LanguageManager.Instance.GetTextValue("ONLINE FOR 10 MINS") + "</size>";
        quest2Text[10].text = "<size=25>" + LanguageManager.Instance.GetTextValue("ONLINE FOR 40 MINS") + "</size>";
        quest2Text[11].text = "<size=25>" + LanguageManager.Instance.GetTextValue("ONLINE FOR 160 MINS") + "</size>";




        paymentsBugText.text = LanguageManager.Instance.GetTextValue("PLEASE RE-OPEN THE GAME AFTER PAYMENTS");
        onlyOnePurchaseText.text = LanguageManager.Instance.GetTextValue("ONE TIME ONLY PURCHASE");
        // Every buy button gets the same "BUY" label.
        for (int i = 0; i < buyText.Length; i++)
        {
            buyText[i].text = LanguageManager.Instance.GetTextValue("BUY");
        }


        // Three lines: title, description, and a bonus line colored #FFFFFFFF (opaque white in
        // RGBA).
        skipAds.text = "<size=40>" + LanguageManager.Instance.GetTextValue("SKIP ADS") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("YOU CAN SKIP VIDEO ADS") + "\n" + "<color=#FFFFFFFF>" + LanguageManager.Instance.GetTextValue("BONUS: ALSO REMOVES BANNERS") + "</color>";
        chestOfRubies.text = "<size=40>" + LanguageManager.Instance.GetTextValue("CHEST OF RUBIES") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("3000 RUBIES") + "\n" + "<color=#FFFFFFFF>" + LanguageManager.Instance.GetTextValue("BONUS: GET 3000 MORE") + "</color>";
        // Reuses the "CHEST OF RUBIES" key and appends a literal "2" inside the size tag, so the
        // second chest shows the same translated title followed by 2.
        chestOfRubies2.text = "<size=40>" + LanguageManager.Instance.GetTextValue("CHEST OF RUBIES") + "2" + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("9000 RUBIES") + "\n" + "<color=#FFFFFFFF>" + LanguageManager.Instance.GetTextValue("BONUS: GET 9000 MORE") + "</color>";
        Rubies100.text = "<size=40>" + LanguageManager.Instance.GetTextValue("GET 100 RUBIES") + "</size>" + "\n" + "<color=#FFFFFFFF>" + LanguageManager.Instance.GetTextValue("BONUS: GET 10 MORE") + "</color>";
        Rubies500.text = "<size=40>" + LanguageManager.Instance.GetTextValue("GET 500 RUBIES") + "</size>" + "\n" + "<color=#FFFFFFFF>" + LanguageManager.Instance.GetTextValue("BONUS: GET 100 MORE") + "</color>";
        Rubies1000.text = "<size=40>" + LanguageManager.Instance.GetTextValue("GET 1000 RUBIES") + "</size>" + "\n" + "<color=#FFFFFFFF>" + LanguageManager.Instance.GetTextValue("BONUS: GET 300 MORE") + "</color>";
        Rubies2000.text = "<size=40>" + LanguageManager.Instance.GetTextValue("GET 2000 RUBIES") + "</size>" + "\n" + "<color=#FFFFFFFF>" + LanguageManager.Instance.GetTextValue("BONUS: GET 800 MORE") + "</color>";
        Rubies4000.text = "<size=40>" + LanguageManager.Instance.GetTextValue("GET 4000 RUBIES") + "</size>" + "\n" + "<color=#FFFFFFFF>" + LanguageManager.Instance.GetTextValue("BONUS: GET 2000 MORE") + "</color>";
        Rubies8000.text = "<size=40>" + LanguageManager.Instance.GetTextValue("GET 8000 RUBIES") + "</size>" + "\n" + "<color=#FFFFFFFF>" + LanguageManager.Instance.GetTextValue("BONUS: GET 4800 MORE") + "</color>";
        rePurchaseText.text = LanguageManager.Instance.GetTextValue("RE-PURCHASABLE");

        // Name and collection entries are regenerated by these objects so that their list texts
        // follow the new language.
        msm.ShurikensNameTextUpdate();
        p.DogamCreate();
        p.MonsterDogamCreate();
        //설정
        settingsText.text = LanguageManager.Instance.GetTextValue("SETTINGS");
        bgmText.text = LanguageManager.Instance.GetTextValue("BGM");
        soundText.text = LanguageManager.Instance.GetTextValue("SOUND");
        cloudText.text = LanguageManager.Instance.GetTextValue("CLOUD");
        reviewText.text = LanguageManager.Instance.GetTextValue("REVIEW");
        creditText.text = LanguageManager.Instance.GetTextValue("CREDITS");
        facebookText.text = LanguageManager.Instance.GetTextValue("FACEBOOK");
        moreGameText.text = LanguageManager.Instance.GetTextValue("MORE GAMES");
        exitText.text = LanguageManager.Instance.GetTextValue("EXIT");
        // Three translated sentences joined by single newlines into one block.
        reviewsText.text = LanguageManager.Instance.GetTextValue("WE AWAIT FOR YOUR FEEDBACKS!") + "\n" + LanguageManager.Instance.GetTextValue("LEAVE REVIEW") + "\n" + LanguageManager.Instance.GetTextValue("SOMETHING GREAT MIGHT HAPPEN…");



        battleText.text = LanguageManager.Instance.GetTextValue("BATTLE");
        bossText.text = LanguageManager.Instance.GetTextValue("BOSS");
        // Each boss line is the boss name at size 25, a newline, then its reward line. Both parts
        // are separate keys.
        bossReward0.text = "<size=25>" + LanguageManager.Instance.GetTextValue("SHIELD SLIME") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("REWARD : 10 RUBIES, 50000 GOLD");
        bossReward1.text = "<size=25>" + LanguageManager.Instance.GetTextValue("DIVIDING SLIME") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("REWARD : 10 RUBIES, 100000 GOLD");
        bossReward2.text = "<size=25>" + LanguageManager.Instance.GetTextValue("SPAWNING T.REX") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("REWARD : 10 RUBIES, 250000 GOLD");
        bossReward3.text = "<size=25>" + LanguageManager.Instance.GetTextValue("HIDE DRAGON") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("REWARD : 10 RUBIES, 500000 GOLD");
        bossReward4.text = "<size=25>" + LanguageManager.Instance.GetTextValue("CHANGE MONSTER") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("REWARD : 10 RUBIES, 800000 GOLD");
        bossReward5.text = "<size=25>" + LanguageManager.Instance.GetTextValue("LASERMON") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("REWARD : 10 RUBIES, 1200000 GOLD");
        bossReward6.text = "<size=25>" + LanguageManager.Instance.GetTextValue("BUBBLY WHALE") + "</size>" + "\n" + LanguageManager.Instance.GetTextValue("REWARD : 10 RUBIES, 1700000 GOLD");

        //튜토리얼
        tm.TutoTextUpdate();
        miniGameNameText.text = LanguageManager.Instance.GetTextValue("MiniGame");

        //보스스테이지 메시지
        bossStageMentText0.text = LanguageManager.Instance.GetTextValue("EASIER AFTER STAGE 30");
        bossStageMentText1.text = LanguageManager.Instance.GetTextValue("EASIER AFTER STAGE 80");
        bossStageMentText2.text = LanguageManager.Instance.GetTextValue("EASIER AFTER STAGE 140");
        bossStageMentText3.text = LanguageManager.Instance.GetTextValue("EASIER AFTER STAGE 190");
        bossStageMentText4.text = LanguageManager.Instance.GetTextValue("EASIER AFTER STAGE 220");
        bossStageMentText5.text = LanguageManager.Instance.GetTextValue("EASIER AFTER STAGE 240");
        bossStageMentText6.text = LanguageManager.Instance.GetTextValue("EASIER AFTER STAGE 320");

        // Called before the two install labels are written.
        mb.MoreGameCheck();
        gameText.text = LanguageManager.Instance.GetTextValue("INSTALL");
        gameText2.text = LanguageManager.Instance.GetTextValue("INSTALL");


        strongText.text = LanguageManager.Instance.GetTextValue("WANNA BE STRONG?");
        strongYesText.text = LanguageManager.Instance.GetTextValue("YES");
        strongNoText.text = LanguageManager.Instance.GetTextValue("NO");
        cloudText0.text = LanguageManager.Instance.GetTextValue("SAVE DATA ON CLOUD");
        cloudText1.text = LanguageManager.Instance.GetTextValue("SAVE");
        cloudText2.text = LanguageManager.Instance.GetTextValue("LOAD");
        // Three dash-prefixed notes separated by blank lines, since "\n\n" leaves one empty line
        // between them.
        cloudText3.text = "-" + LanguageManager.Instance.GetTextValue("MUST! LOG-IN GOOGLEPLAY") + "\n\n" + "-" + LanguageManager.Instance.GetTextValue("GO TO 'RANK' TO LOG-IN GOOGLEPLAY") + "\n\n" + "-" + LanguageManager.Instance.GetTextValue("USE WHEN THE INTERNET IS STABLE");
        reviewYes.text = LanguageManager.Instance.GetTextValue("YES");
        magnetText.text = LanguageManager.Instance.GetTextValue("Magnet");
        autoMakeText.text = LanguageManager.Instance.GetTextValue("AutoProduction");
        mimicText.text = LanguageManager.Instance.GetTextValue("RubyBox");
        fastGrowText.text = LanguageManager.Instance.GetTextValue("FastGrowth");
        languageText.text = LanguageManager.Instance.GetTextValue("LANGUAGE");
        languageText2.text = LanguageManager.Instance.GetTextValue("LANGUAGE");

        //도감
        dogamYesText.text = LanguageManager.Instance.GetTextValue("YES");
        dogamYesText2.text = LanguageManager.Instance.GetTextValue("YES");
        forceText.text = LanguageManager.Instance.GetTextValue("FORCE MEASUREMENT");
        dogamShurikenText.text = LanguageManager.Instance.GetTextValue("SHURIKEN");
        dogamMonsterText.text = LanguageManager.Instance.GetTextValue("MONSTERS0");
        dogamShurikenText2.text = LanguageManager.Instance.GetTextValue("SHURIKEN");
        dogamMonsterText2.text = LanguageManager.Instance.GetTextValue("MONSTERS0");


        thankYouText.text = LanguageManager.Instance.GetTextValue("THANK YOU.");
        // The confirmation and payment-complete dialog texts are set together here.
        okText.text = LanguageManager.Instance.GetTextValue("YES");
        successText.text = LanguageManager.Instance.GetTextValue("COMPLETE PAYMENT");

        // Second settings panel; these keys match the first panel's.
        settingsText2.text = LanguageManager.Instance.GetTextValue("SETTINGS");
        bgmText2.text = LanguageManager.Instance.GetTextValue("BGM");
        soundText2.text = LanguageManager.Instance.GetTextValue("SOUND");
        reviewText2.text = LanguageManager.Instance.GetTextValue("REVIEW");
        creditText2.text = LanguageManager.Instance.GetTextValue("CREDITS");
        facebookText2.text = LanguageManager.Instance.GetTextValue("FACEBOOK");
        languageText3.text = LanguageManager.Instance.GetTextValue("LANGUAGE");
        miniGameYes.text = LanguageManager.Instance.GetTextValue("YES");
        miniGameNo.text = LanguageManager.Instance.GetTextValue("NO");
        artifactYes.text = LanguageManager.Instance.GetTextValue("YES");
        languageText4.text = LanguageManager.Instance.GetTextValue("LANGUAGE");
    }


    /// <summary>
    /// Korean's Language index is 9, the index of its title background.
    /// </summary>
    public void Korea()//한국
    {
        // ChangeLanguage comes first so that TextUpdate reads Korean strings. The index is saved
        // and flushed with Save before the repaint, so Start restores Korean on the next launch
        // even if TextUpdate throws.
        LanguageManager.Instance.ChangeLanguage("ko-KR");
        ObscuredPrefs.SetInt("Language", 9);
        ObscuredPrefs.Save();
        TextUpdate();
    }
    /// <summary>
    /// Index 0. Start also falls back to this method for a missing key or any unknown index, and
    /// calling it from Start writes 0 back again.
    /// </summary>
    public void English()//영어
    {
        LanguageManager.Instance.ChangeLanguage("en");
        ObscuredPrefs.SetInt("Language", 0);
        ObscuredPrefs.Save();
        TextUpdate();
    }
    /// <summary>
    /// Index 1, culture code "zh-CN". Every language method runs the same three steps as Korea:
    /// switch, save, repaint.
    /// </summary>
    public void China()//중국
    {
        LanguageManager.Instance.ChangeLanguage("zh-CN");
        ObscuredPrefs.SetInt("Language", 1);
        ObscuredPrefs.Save();
        TextUpdate();
    }
    /// <summary>
    /// Index 2, culture code "ja-JP".
    /// </summary>
    public void Japan()//일본
    {
        LanguageManager.Instance.ChangeLanguage("ja-JP");
        ObscuredPrefs.SetInt("Language", 2);
        ObscuredPrefs.Save();
        TextUpdate();
    }
    /// <summary>
    /// Index 3, culture code "es".
    /// </summary>
    public void Spanish()//스페인어
    {
        LanguageManager.Instance.ChangeLanguage("es");
        ObscuredPrefs.SetInt("Language", 3);
        ObscuredPrefs.Save();
        TextUpdate();
    }
    /// <summary>
    /// Index 4, culture code "de".
    /// </summary>
    public void German()//독일어
    {
        LanguageManager.Instance.ChangeLanguage("de");
        ObscuredPrefs.SetInt("Language", 4);
        ObscuredPrefs.Save();
        TextUpdate();
    }
    /// <summary>
    /// Index 5, culture code "fr".
    /// </summary>
    public void French()//프랑스어
    {
        LanguageManager.Instance.ChangeLanguage("fr");
        ObscuredPrefs.SetInt("Language", 5);
        ObscuredPrefs.Save();
        TextUpdate();
    }
    /// <summary>
    /// Index 6, culture code "it".
    /// </summary>
    public void Italian()//이탈리아어
    {
        LanguageManager.Instance.ChangeLanguage("it");
        ObscuredPrefs.SetInt("Language", 6);
        ObscuredPrefs.Save();
        TextUpdate();
    }
    /// <summary>
    /// Index 7. It uses the region code "pt-BR", so the translation data must contain that exact
    /// code.
    /// </summary>
    public void Portuguese()//포르투갈어
    {
        LanguageManager.Instance.ChangeLanguage("pt-BR");
        ObscuredPrefs.SetInt("Language", 7);
        ObscuredPrefs.Save();
        TextUpdate();
    }
    /// <summary>
    /// Index 8, culture code "tr". With Korean at 9, the saved indices run 0 to 9 with no gaps,
    /// matching the cases in Start.
    /// </summary>
    public void Turkish()//터키어
    {
        LanguageManager.Instance.ChangeLanguage("tr");
        ObscuredPrefs.SetInt("Language", 8);
        ObscuredPrefs.Save();
        TextUpdate();
    }


}
