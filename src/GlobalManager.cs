/*
 * Picks the app's display language and applies it when this component wakes. On the first launch
 * it maps the device's system language to a stored index from 0 to 8, and on every launch it reads
 * that index back to call one of ten language methods. Each language method switches the
 * localization language, shows the matching background sprite and refreshes the start prompt.
 */
using UnityEngine;
using SmartLocalization;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class GlobalManager : MonoBehaviour {
    public Image bgImg;
    /// <summary>
    /// Indexed by the stored language index, so slot n must hold the background for language n; the
    /// methods below read indexes 0 through 9.
    /// </summary>
    public Sprite[] bgGlobal;

    public Text startText;

    public GameObject cloudText;
   
    void Awake() {
        // The flag defaults to true, so detection runs only while no false value has been saved;
        // it is cleared and saved before detection so later launches skip this block.
        if (ObscuredPrefs.GetBool("FirstLink", true)) {
            ObscuredPrefs.SetBool("FirstLink", false);
            ObscuredPrefs.Save();

            // Compares the SystemLanguage enum name; for example "ChineseTraditional" stores 1
            // like "Chinese", while any name not listed, Korean included, stores 0, so detection
            // never stores 9.
            string systemLang = Application.systemLanguage.ToString();
            switch (systemLang) {
                case "English":
                    ObscuredPrefs.SetInt("Language", 0);
                    break;
                case "Chinese":
                    ObscuredPrefs.SetInt("Language", 1);
                    break;
                case "Japanese":
                    ObscuredPrefs.SetInt("Language", 2);
                    break;
                case "Spanish":
                    ObscuredPrefs.SetInt("Language", 3);
                    break;
                case "German":
                    ObscuredPrefs.SetInt("Language", 4);
                    break;
                case "French":
                    ObscuredPrefs.SetInt("Language", 5);
                    break;
                case "Italian":
                    ObscuredPrefs.SetInt("Language", 6);
                    break;
                case "Portuguese":
                    ObscuredPrefs.SetInt("Language", 7);
                    break;
                case "Turkish":
                    ObscuredPrefs.SetInt("Language", 8);
                    break;
                case "ChineseTraditional":
                    ObscuredPrefs.SetInt("Language", 1);
                    break;
                case "ChineseSimplified":
                    ObscuredPrefs.SetInt("Language", 1);
                    break;
                default:
                    ObscuredPrefs.SetInt("Language", 0);
                    break;
            }

            ObscuredPrefs.Save();
        }

        // Hidden on every Awake, whichever language is chosen.
        cloudText.SetActive(false);

        // The stored int is compared as text, so a stored 2 becomes "2" and calls Japan; any value
        // outside 0 to 9 falls to English.
        string appLang = ObscuredPrefs.GetInt("Language", 0).ToString();
        switch (appLang) {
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

    public void TextUpdate() {
        // Reads the key from whatever language is active, so it must run after ChangeLanguage, as
        // each language method does.
        startText.text = LanguageManager.Instance.GetTextValue("TAP TO START");
    }

    public void Korea() {
        LanguageManager.Instance.ChangeLanguage("ko-KR");

        // Index 9 requires bgGlobal to hold at least ten sprites; it is also Korean's stored
        // index, which Localized saves.
        bgImg.sprite = bgGlobal[9];
        TextUpdate();
    }

    public void English() {
        LanguageManager.Instance.ChangeLanguage("en");

        // Index 0 matches the English stored index and the fallback for unknown values.
        bgImg.sprite = bgGlobal[0];
        TextUpdate();
    }

    public void China() {
        LanguageManager.Instance.ChangeLanguage("zh-CN");

        bgImg.sprite = bgGlobal[1];
        TextUpdate();
    }

    public void Japan() {
        LanguageManager.Instance.ChangeLanguage("ja-JP");

        bgImg.sprite = bgGlobal[2];
        TextUpdate();
    }

    public void Spanish() {
        LanguageManager.Instance.ChangeLanguage("es");

        bgImg.sprite = bgGlobal[3];
        TextUpdate();
    }

    public void German() {
        LanguageManager.Instance.ChangeLanguage("de");

        bgImg.sprite = bgGlobal[4];
        TextUpdate();
    }

    public void French() {
        LanguageManager.Instance.ChangeLanguage("fr");

        bgImg.sprite = bgGlobal[5];
        TextUpdate();
    }

    public void Italian() {
        LanguageManager.Instance.ChangeLanguage("it");

        bgImg.sprite = bgGlobal[6];
        TextUpdate();
    }

    public void Portuguese() {
        // Uses the regional code "pt-BR", while Spanish, German, French, Italian and Turkish use
        // bare language codes.
        LanguageManager.Instance.ChangeLanguage("pt-BR");

        bgImg.sprite = bgGlobal[7];
        TextUpdate();
    }

    public void Turkish() {
        LanguageManager.Instance.ChangeLanguage("tr");

        bgImg.sprite = bgGlobal[8];
        TextUpdate();
    }
}
