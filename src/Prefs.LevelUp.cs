/*
 * Runs the collection screens and the paid, chance-based upgrade of the numbered shurikens,
 * keeping every level, damage total, unlock flag and coin balance in ObscuredPrefs under string
 * keys. DogamCreate and MonsterDogamCreate reveal collection entries whose unlock flag is set. The
 * button handler ShurikenLevelUp turns its key string into an index and hands that index's price
 * table entries, keys and base damage to ShurikenLevelUp2, which charges the coins, rolls the
 * upgrade and refreshes the card through the text helpers. The roll and ShurikenPersentText share
 * one rule, a (100 - level) percent chance, so changing either means changing both. PopupBarCreate
 * reports each outcome.
 */
using System.Security.Cryptography;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CodeStage.AntiCheat;
using CodeStage.AntiCheat.ObscuredTypes;
using SmartLocalization;

public partial class Prefs : MonoBehaviour
{
    /// <summary>
    /// Reveals each shuriken whose "BOOLShuriken" + index flag is true: shows its image, labels it
    /// with a 1-based number and its name, lets its backing image take clicks and shows its
    /// level-up panel. Entries whose flag is false or absent are left as they are and are not
    /// hidden, so calling this again only adds entries.
    /// </summary>
    public void DogamCreate()
    {
        // The count comes from shurikenPrefab, so dogamImage, dogamText, dogamBackImage,
        // shurikenLevelUpUi and shurikenName must each hold at least that many elements or the
        // indexing throws.
        for (int i = 0; i < shurikenPrefab.Length; i++)
        {
            // The key is the prefix plus the plain index, e.g. index 3 reads "BOOLShuriken3"; a
            // missing key counts as locked.
            bool unlocked = ObscuredPrefs.GetBool("BOOLShuriken" + i.ToString(), false);

            if (unlocked == true)
            {
                dogamImage[i].gameObject.SetActive(true);
                dogamText[i].text = (i + 1) + ". " + shurikenName[i];
                dogamBackImage[i].raycastTarget = true;
                shurikenLevelUpUi[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Does the same for monsters, keyed "BOOLMonster" + index, but without a level-up panel; the
    /// loop runs over dogamMonsterImage, so dogamMonsterText, dogamMonsterBackImage and monsterName
    /// need at least as many elements.
    /// </summary>
    public void MonsterDogamCreate()
    {


        for (int i = 0; i < dogamMonsterImage.Length; i++)
        {
            bool unlocked = ObscuredPrefs.GetBool("BOOLMonster" + i.ToString(), false);
            if (unlocked == true)
            {
                dogamMonsterImage[i].gameObject.SetActive(true);
                dogamMonsterText[i].text = i + 1 + ". " + monsterName[i];
                dogamMonsterBackImage[i].raycastTarget = true;
            }
        }
    }


    /// <summary>
    /// Button entry point for an upgrade; the string must carry the shuriken index as decimal
    /// digits starting at its eleventh character, which is the length of the "ShurikenLV" prefix
    /// the cases below use as level keys.
    /// </summary>
    public void ShurikenLevelUp(string prefs)
    {

        // This call comes before the index is parsed or the balance checked, so it runs even when
        // the upgrade is refused or the string cannot be parsed.
        sm.BuyBTN();

        int index = 0;

        // Strings of 12 or more characters take two digits and shorter ones take one:
        // "ShurikenLV12" gives Substring(10, 2) = "12", "ShurikenLV7" gives "7". Anything past the
        // twelfth character is ignored, and a string under 11 characters or with non-digits there
        // makes Substring or int.Parse throw.
        if (prefs.Length >= 12)
        {
            index = int.Parse(prefs.Substring(10, 2));
        }
        else
        {
            index = int.Parse(prefs.Substring(10, 1));
        }



        // Each case passes the same shape of arguments for its own index: the price at the stored
        // level, the price one step higher, that index's level and damage keys, the index and its
        // base damage. An index outside 0 to 27 matches no case and the method ends with nothing
        // charged.
        switch (index)
        {
            case 0:
                // Both prices are read before the attempt; at stored level 4, for example, the
                // call gets ShurikenCoin0[4] as the cost and ShurikenCoin0[5] as the price to show
                // next. The table therefore needs an entry at stored level + 1, or the lookup
                // throws before any coins are charged.
                ShurikenLevelUp2(ShurikenCoin0[ObscuredPrefs.GetInt("ShurikenLV0", 0)],
                    ShurikenCoin0[ObscuredPrefs.GetInt("ShurikenLV0", 0)+1],
                    "ShurikenLV0",
                    "ShurikenDamage0",
                    0,damage[0]);
                // This check runs after ShurikenLevelUp2 returns, whatever its outcome, so
                // tutorial step 5 moves to 6 on a success, a failed roll or too few coins alike,
                // and is saved at once before the call on tm.
                if (ObscuredPrefs.GetInt("TUTORIAL", 0) == 5)
                {
                    ObscuredPrefs.SetInt("TUTORIAL", 6);
                    ObscuredPrefs.Save();
                    tm.TutoTextStart();
                }
                break;

            case 1:
                // Cases 1 to 27 differ from case 0 only in their price table, keys and index, and
                // have no tutorial step.
                ShurikenLevelUp2(ShurikenCoin1[ObscuredPrefs.GetInt("ShurikenLV1", 0)],
                    ShurikenCoin1[ObscuredPrefs.GetInt("ShurikenLV1", 0) + 1],
                    "ShurikenLV1",
                    "ShurikenDamage1",
                1,damage[1]);
                break;

            case 2:
                ShurikenLevelUp2(ShurikenCoin2[ObscuredPrefs.GetInt("ShurikenLV2", 0)],
                    ShurikenCoin2[ObscuredPrefs.GetInt("ShurikenLV2", 0) + 1],
                    "ShurikenLV2",
                    "ShurikenDamage2",
                2,damage[2]);
                break;

            case 3:
                ShurikenLevelUp2(ShurikenCoin3[ObscuredPrefs.GetInt("ShurikenLV3", 0)],
                    ShurikenCoin3[ObscuredPrefs.GetInt("ShurikenLV3", 0) + 1],
                    "ShurikenLV3",
                    "ShurikenDamage3",
                3,damage[3]);
                break;

            case 4:
                ShurikenLevelUp2(ShurikenCoin4[ObscuredPrefs.GetInt("ShurikenLV4", 0)],
                    ShurikenCoin4[ObscuredPrefs.GetInt("ShurikenLV4", 0) + 1],
                    "ShurikenLV4",
                    "ShurikenDamage4",
                4,damage[4]);
                break;

            case 5:
                ShurikenLevelUp2(ShurikenCoin5[ObscuredPrefs.GetInt("ShurikenLV5", 0)],
                    ShurikenCoin5[ObscuredPrefs.GetInt("ShurikenLV5", 0) + 1],
                    "ShurikenLV5",
                    "ShurikenDamage5",
                5,damage[5]);
                break;

            case 6:
                ShurikenLevelUp2(ShurikenCoin6[ObscuredPrefs.GetInt("ShurikenLV6", 0)],
                    ShurikenCoin6[ObscuredPrefs.GetInt("ShurikenLV6", 0) + 1],
                    "ShurikenLV6",
                    "ShurikenDamage6",
                6,damage[6]);
                break;

            case 7:
                ShurikenLevelUp2(ShurikenCoin7[ObscuredPrefs.GetInt("ShurikenLV7", 0)],
                    ShurikenCoin7[ObscuredPrefs.GetInt("ShurikenLV7", 0) + 1],
                    "ShurikenLV7",
                    "ShurikenDamage7",
                7,damage[7]);
                break;

            case 8:
                ShurikenLevelUp2(ShurikenCoin8[ObscuredPrefs.GetInt("ShurikenLV8", 0)],
                    ShurikenCoin8[ObscuredPrefs.GetInt("ShurikenLV8", 0) + 1],
                    "ShurikenLV8",
                    "ShurikenDamage8",
                8,damage[8]);
                break;

            case 9:
                ShurikenLevelUp2(ShurikenCoin9[ObscuredPrefs.GetInt("ShurikenLV9", 0)],
                    ShurikenCoin9[ObscuredPrefs.GetInt("ShurikenLV9", 0) + 1],
                    "ShurikenLV9",
                    "ShurikenDamage9",
                9,damage[9]);
                break;

            // From here the indices have two digits, which the caller's string reaches through the
            // length-12 branch above.
            case 10:
                ShurikenLevelUp2(ShurikenCoin10[ObscuredPrefs.GetInt("ShurikenLV10", 0)],
                    ShurikenCoin10[ObscuredPrefs.GetInt("ShurikenLV10", 0) + 1],
                    "ShurikenLV10",
                    "ShurikenDamage10",
                10,damage[10]);
                break;

            case 11:
                ShurikenLevelUp2(ShurikenCoin11[ObscuredPrefs.GetInt("ShurikenLV11", 0)],
                    ShurikenCoin11[ObscuredPrefs.GetInt("ShurikenLV11", 0) + 1],
                    "ShurikenLV11",
                    "ShurikenDamage11",
                11,damage[11]);
                break;

            case 12:
                ShurikenLevelUp2(ShurikenCoin12[ObscuredPrefs.GetInt("ShurikenLV12", 0)],
                    ShurikenCoin12[ObscuredPrefs.GetInt("ShurikenLV12", 0) + 1],
                    "ShurikenLV12",
                    "ShurikenDamage12",
                12,damage[12]);
                break;

            case 13:
                ShurikenLevelUp2(ShurikenCoin13[ObscuredPrefs.GetInt("ShurikenLV13", 0)],
                    ShurikenCoin13[ObscuredPrefs.GetInt("ShurikenLV13", 0) + 1],
                    "ShurikenLV13",
                    "ShurikenDamage13",
                13,damage[13]);
                break;

            case 14:
                ShurikenLevelUp2(ShurikenCoin14[ObscuredPrefs.GetInt("ShurikenLV14", 0)],
                    ShurikenCoin14[ObscuredPrefs.GetInt("ShurikenLV14", 0) + 1],
                    "ShurikenLV14",
                    "ShurikenDamage14",
                14,damage[14]);
                break;
            case 15:
                ShurikenLevelUp2(ShurikenCoin15[ObscuredPrefs.GetInt("ShurikenLV15", 0)],
                    ShurikenCoin15[ObscuredPrefs.GetInt("ShurikenLV15", 0) + 1],
                    "ShurikenLV15",
                    "ShurikenDamage15",
                15,damage[15]);
                break;
            case 16:
                ShurikenLevelUp2(ShurikenCoin16[ObscuredPrefs.GetInt("ShurikenLV16", 0)],
                    ShurikenCoin16[ObscuredPrefs.GetInt("ShurikenLV16", 0) + 1],
                    "ShurikenLV16",
                    "ShurikenDamage16",
                16,damage[16]);
                break;
            case 17:
                ShurikenLevelUp2(ShurikenCoin17[ObscuredPrefs.GetInt("ShurikenLV17", 0)],
                    ShurikenCoin17[ObscuredPrefs.GetInt("ShurikenLV17", 0) + 1],
                    "ShurikenLV17",
                    "ShurikenDamage17",
                17,damage[17]);
                break;
            case 18:
                ShurikenLevelUp2(ShurikenCoin18[ObscuredPrefs.GetInt("ShurikenLV18", 0)],
                    ShurikenCoin18[ObscuredPrefs.GetInt("ShurikenLV18", 0) + 1],
                    "ShurikenLV18",
                    "ShurikenDamage18",
                18,damage[18]);
                break;
            case 19:
                ShurikenLevelUp2(ShurikenCoin19[ObscuredPrefs.GetInt("ShurikenLV19", 0)],
                    ShurikenCoin19[ObscuredPrefs.GetInt("ShurikenLV19", 0) + 1],
                    "ShurikenLV19",
                    "ShurikenDamage19",
                19,damage[19]);
                break;

            case 20:
                ShurikenLevelUp2(ShurikenCoin20[ObscuredPrefs.GetInt("ShurikenLV20", 0)],
                    ShurikenCoin20[ObscuredPrefs.GetInt("ShurikenLV20", 0) + 1],
                    "ShurikenLV20",
                    "ShurikenDamage20",
                20,damage[20]);
                break;

            case 21:
                ShurikenLevelUp2(ShurikenCoin21[ObscuredPrefs.GetInt("ShurikenLV21", 0)],
                    ShurikenCoin21[ObscuredPrefs.GetInt("ShurikenLV21", 0) + 1],
                    "ShurikenLV21",
                    "ShurikenDamage21",
                21,damage[21]);
                break;
            case 22:
                ShurikenLevelUp2(ShurikenCoin22[ObscuredPrefs.GetInt("ShurikenLV22", 0)],
                    ShurikenCoin22[ObscuredPrefs.GetInt("ShurikenLV22", 0) + 1],
                    "ShurikenLV22",
                    "ShurikenDamage22",
                22,damage[22]);
                break;
            case 23:
                ShurikenLevelUp2(ShurikenCoin23[ObscuredPrefs.GetInt("ShurikenLV23", 0)],
                    ShurikenCoin23[ObscuredPrefs.GetInt("ShurikenLV23", 0) + 1],
                    "ShurikenLV23",
                    "ShurikenDamage23",
                23,damage[23]);
                break;
            case 24:
                ShurikenLevelUp2(ShurikenCoin24[ObscuredPrefs.GetInt("ShurikenLV24", 0)],
                    ShurikenCoin24[ObscuredPrefs.GetInt("ShurikenLV24", 0) + 1],
                    "ShurikenLV24",
                    "ShurikenDamage24",
                24,damage[24]);
                break;
            case 25:
                ShurikenLevelUp2(ShurikenCoin25[ObscuredPrefs.GetInt("ShurikenLV25", 0)],
                    ShurikenCoin25[ObscuredPrefs.GetInt("ShurikenLV25", 0) + 1],
                    "ShurikenLV25",
                    "ShurikenDamage25",
                25, damage[25]);
                break;
            case 26:
                ShurikenLevelUp2(ShurikenCoin26[ObscuredPrefs.GetInt("ShurikenLV26", 0)],
                    ShurikenCoin26[ObscuredPrefs.GetInt("ShurikenLV26", 0) + 1],
                    "ShurikenLV26",
                    "ShurikenDamage26",
                26, damage[26]);
                break;
            case 27:
                ShurikenLevelUp2(ShurikenCoin27[ObscuredPrefs.GetInt("ShurikenLV27", 0)],
                    ShurikenCoin27[ObscuredPrefs.GetInt("ShurikenLV27", 0) + 1],
                    "ShurikenLV27",
                    "ShurikenDamage27",
                27, damage[27]);
                break;
        }
    }

    /// <summary>
    /// Carries out one paid attempt: coin is the price charged now, nextCoin the price displayed
    /// after a success, lv and damagePrfs the keys to raise, arr the index into the UI arrays, and
    /// damage the base amount added per level. The coins are spent whether or not the roll
    /// succeeds.
    /// </summary>
    public void ShurikenLevelUp2(long coin,long nextCoin, string lv, string damagePrfs, int arr, long damage)
    {
        // A balance exactly equal to the price is enough; a missing COIN key counts as 0.
        if (ObscuredPrefs.GetLong("COIN", 0) >= coin)
        {
            // Coins are taken before the roll, and the coin text is refreshed right after.
            CountSubLong("COIN", coin);
            CoinTextUpdate();


            // Random.Range with int bounds returns 0 to 99, so the roll passes for 100 - level of
            // the 100 values: always at level 0, 50% at level 50, 1% at level 99.
            // ShurikenPersentText shows the same figure.
            if (UnityEngine.Random.Range(0,100) >= ObscuredPrefs.GetInt(lv, 0))
            {
                PopupBarCreate(blue, LanguageManager.Instance.GetTextValue("SUCCESS"));
                // The level rises by one and the stored damage total by the base damage, so after
                // n successes the total has grown by n * damage.
                CountPlus(lv, 1);
                CountPlusLong(damagePrfs, damage);
                // Read again after CountPlus so the checks below use the raised level.
                ObscuredInt intLv = ObscuredPrefs.GetInt(lv, 0);
                sm.LevelUpSound();

                // Reaching 99 disables the button and switches every text of the card to its
                // full-level variant, which receives the price just paid rather than a next price.
                if (intLv >= 99)
                {
                    ShurikenButton[arr].interactable = false;
                    FullLevelShurikenInfoText(ShurikenLevelText[arr], ObscuredPrefs.GetInt(lv, 0), damage, arr);
                    FullLevelShurikenPriceText(ShurikenCoin[arr], coin);
                    FullLevelShurikenPersentText(ShurikenPersent[arr], lv);
                }
                else
                {
                    // This branch shows the raised level and nextCoin, which was looked up at the
                    // old level + 1 and so is the price at the level just reached.
                    ShurikenInfoText(ShurikenLevelText[arr], ObscuredPrefs.GetInt(lv, 0), damage, arr);
                    ShurikenPriceText(ShurikenCoin[arr], nextCoin);
                    ShurikenPersentText(ShurikenPersent[arr], lv);
                }
                // Particles spawn at the popup bar's position with no rotation, on success here
                // and on failure below.
                Instantiate(successParticle, popupBar.transform.position,Quaternion.identity);
            }
            else
            {

                // On a failed roll the level, damage, info and price texts stay as they were; only
                // the popup and particles show the result.
                PopupBarCreate(red, LanguageManager.Instance.GetTextValue("FAILED"));
                Instantiate(failParticle, popupBar.transform.position, Quaternion.identity);
            }
            // Runs after both roll outcomes but not when coins are short; the stored level is
            // 0-based, so it displays one higher, e.g. stored 0 shows "LV 1".
            levelText[arr].text = "LV " + (ObscuredPrefs.GetInt(lv,0) + 1);
        }
        else
        {
            // Nothing is charged or changed on this path.
            PopupBarCreate(Color.yellow, LanguageManager.Instance.GetTextValue("NOT ENOUGH COIN"));
        }
    }

    /// <summary>
    /// Shows the same success popup and particles as a successful upgrade without touching any
    /// stored value.
    /// </summary>
    public void SuccessParticleOn()
    {
        PopupBarCreate(blue, LanguageManager.Instance.GetTextValue("SUCCESS"));
        Instantiate(successParticle, popupBar.transform.position, Quaternion.identity);
    }
    
    /// <summary>
    /// Recolors the bar and sets its text, then turns popupBarUi and popupBar off and on again. The
    /// off step makes Unity run their components' OnDisable and OnEnable even when they were
    /// already active, so whatever they start on enable restarts for every new message.
    /// </summary>
    public void PopupBarCreate(Color _color,string _string)
    {
        popupBar.GetComponent<Image>().color =_color;
        popupText.text = _string;
        popupBarUi.gameObject.SetActive(false);
        popupBarUi.gameObject.SetActive(true);
        popupBar.gameObject.SetActive(false);
        popupBar.gameObject.SetActive(true);
    }

    /// <summary>
    /// Builds the card text from the level it is given: a larger name line, then damage and hits as
    /// current -&gt; next. Damage is damage * (level + 1): base 10 at level 4 shows "50-&gt; 60".
    /// Hits is 3 + (level + 1) / 20 with integer division: level 18 shows "3-&gt; 4", level 0 shows
    /// "3-&gt; 3".
    /// </summary>
    public void ShurikenInfoText(Text txt ,int level, long damage,int arr)
    {
        // All cases build the same string and differ only in which shurikenName entry they use; an
        // arr outside 0 to 27 leaves the text unchanged.
        switch (arr)
        {
            case 0:
                // The "<size=40>" tag is Unity rich text and renders as a size change only when
                // the Text component has rich text enabled.
                txt.text = "<size=40>"+ shurikenName[0]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
                    (damage + damage * (level + 1))
                    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
                    (3 + (level + 2) / 20);
                break;
            case 1:
                txt.text = "<size=40>"+ shurikenName[1]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 2:
                txt.text = "<size=40>"+ shurikenName[2]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 3:
                txt.text = "<size=40>"+ shurikenName[3]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;

            case 4:
                txt.text = "<size=40>"+ shurikenName[4]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 5:
                txt.text = "<size=40>"+ shurikenName[5]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 6:
                txt.text = "<size=40>"+ shurikenName[6]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 7:
                txt.text = "<size=40>"+ shurikenName[7]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;

            case 8:
                txt.text = "<size=40>"+ shurikenName[8]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 9:
                txt.text = "<size=40>"+ shurikenName[9]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 10:
                txt.text = "<size=40>"+ shurikenName[10]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 11:
                txt.text = "<size=40>"+ shurikenName[11]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 12:
                txt.text = "<size=40>"+ shurikenName[12]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 13:
                txt.text = "<size=40>"+ shurikenName[13]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;

            case 14:
                txt.text = "<size=40>"+ shurikenName[14]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 15:
                txt.text = "<size=40>"+ shurikenName[15]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 16:
                txt.text = "<size=40>"+ shurikenName[16]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 17:
                txt.text = "<size=40>"+ shurikenName[17]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 18:
                txt.text = "<size=40>"+ shurikenName[18]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 19:
                txt.text = "<size=40>"+ shurikenName[19]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);break;


            case 20:
                txt.text = "<size=40>"+ shurikenName[20]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 21:
                txt.text = "<size=40>"+ shurikenName[21]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 22:
                txt.text = "<size=40>"+ shurikenName[22]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 23:
                txt.text = "<size=40>"+ shurikenName[23]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 24:
                txt.text = "<size=40>"+ shurikenName[24]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 25:
                txt.text = "<size=40>"+ shurikenName[25]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 26:
                txt.text = "<size=40>"+ shurikenName[26]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
            case 27:
                // This is the last index handled here, matching the last case in ShurikenLevelUp,
                // so a new index needs a case in both switches.
                txt.text = "<size=40>"+ shurikenName[27]+ "</size>" + "\n" + LanguageManager.Instance.GetTextValue("DAMAGE") + " : " + (damage + damage * level) + "-> " +
    (damage + damage * (level + 1))
    + "\n" + LanguageManager.Instance.GetTextValue("HITS") + " : " + (3 + (level + 1) / 20) + "-> " +
    (3 + (level + 2) / 20);
                break;
        }
    }

    /// <summary>
    /// Formats with "n0": group separators and no decimals, following the current culture, e.g.
    /// 1234567 becomes "1,234,567" under an English culture.
    /// </summary>
    public void ShurikenPriceText(Text txt,long coin)
    {
        txt.text = coin.ToString("n0");
    }

    /// <summary>
    /// Shows the success chance of the next attempt as 100 minus the stored level, e.g. level 30
    /// gives "70%", the same odds the roll in ShurikenLevelUp2 uses. The key is read at call time,
    /// so calling this after a level rise shows the new odds.
    /// </summary>
    public void ShurikenPersentText(Text txt, string prf)
    {
        txt.text = LanguageManager.Instance.GetTextValue("UPGRADE") + "\n[" + (100 - ObscuredPrefs.GetInt(prf, 0)) + "%"
            + LanguageManager.Instance.GetTextValue("CHANCE")+"]";
    }
    
}
