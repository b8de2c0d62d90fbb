/*
 * Keeps the boss entry screen in step with seven cooldown timers held by the TimeManager
 * singleton. Every frame, Update checks BossTime0 to BossTime6. A finished timer enables that boss
 * button with a green check and ENTER labels. A running timer disables it with a red check, NO
 * ENTRY and the remaining time as mm:ss. Enabling or disabling the component calls
 * TimeManager.Instance.Save, so it runs each time the screen is shown or hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SmartLocalization;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;

public class BossTimeManager : MonoBehaviour {
    /// <summary>
    /// bossBtn, bossTimeText, bossCheckText and CheckImg are indexed by boss 0 to 6. Update
    /// addresses those indices directly, so each array needs at least seven entries.
    /// </summary>
    public Button[] bossBtn;
    public Text[] bossTimeText;
    public Text[] bossCheckText;
    public Image[] CheckImg;
    /// <summary>
    /// Tint for the check image when a boss can be entered; redColor marks a boss still on
    /// cooldown.
    /// </summary>
    Color greenColor = new Color(0.6666667f, 1f, 0.6392157f);
    Color redColor = new Color(0.6666667f, 0.39607844f, 0.39607844f);
    
    private void OnEnable() {
     TimeManager.Instance.Save();
    }

    /// <summary>
    /// Rewrites all seven rows each frame, localized lookups included. A row flips from cooldown to
    /// ENTER on the first frame its timer reaches zero or below.
    /// </summary>
    void Update () {
        // Zero or below means the cooldown is over. The button is enabled here and disabled in the
        // else branch, so its state always follows the timer.
        if(TimeManager.Instance.BossTime0 <= 0) {
            bossBtn[0].interactable = true;
            bossTimeText[0].text = LanguageManager.Instance.GetTextValue("ENTER");
            CheckImg[0].color = greenColor;
            bossCheckText[0].text = LanguageManager.Instance.GetTextValue("ENTER");
        } else {
            // Splits the remaining time into whole minutes and the remainder. For example, 125
            // gives min 2 and sec 5, shown as 02:05 by the two-digit format.
            float min = Mathf.FloorToInt(TimeManager.Instance.BossTime0 / 60);
            float sec = TimeManager.Instance.BossTime0 % 60;
            bossTimeText[0].text = LanguageManager.Instance.GetTextValue("COOLTIME") + " " + string.Format("{0:00}:{1:00}", min, sec);
            CheckImg[0].color = redColor;
            bossBtn[0].interactable = false;
            bossCheckText[0].text = LanguageManager.Instance.GetTextValue("NO ENTRY");
        }

        // Rows 1 to 6 repeat row 0's logic, each against its own timer and its own array index.
        if(TimeManager.Instance.BossTime1 <= 0) {
            bossBtn[1].interactable = true;
            bossTimeText[1].text = LanguageManager.Instance.GetTextValue("ENTER");
            CheckImg[1].color = greenColor;
            bossCheckText[1].text = LanguageManager.Instance.GetTextValue("ENTER");
        } else {
            float min = Mathf.FloorToInt(TimeManager.Instance.BossTime1 / 60);
            float sec = TimeManager.Instance.BossTime1 % 60;
            bossTimeText[1].text = LanguageManager.Instance.GetTextValue("COOLTIME") + " " + string.Format("{0:00}:{1:00}", min, sec);
            CheckImg[1].color = redColor;
            bossBtn[1].interactable = false;
            bossCheckText[1].text = LanguageManager.Instance.GetTextValue("NO ENTRY");
        }

        if(TimeManager.Instance.BossTime2 <= 0) {
            bossBtn[2].interactable = true;
            
            bossTimeText[2].text = LanguageManager.Instance.GetTextValue("ENTER");
            CheckImg[2].color = greenColor;
            bossCheckText[2].text = LanguageManager.Instance.GetTextValue("ENTER");
        } else {
            float min = Mathf.FloorToInt(TimeManager.Instance.BossTime2 / 60);
            float sec = TimeManager.Instance.BossTime2 % 60;
            bossTimeText[2].text = LanguageManager.Instance.GetTextValue("COOLTIME") + " " + string.Format("{0:00}:{1:00}", min, sec);
            CheckImg[2].color = redColor;
            bossBtn[2].interactable = false;
            bossCheckText[2].text = LanguageManager.Instance.GetTextValue("NO ENTRY");
        }

        if(TimeManager.Instance.BossTime3 <= 0) {
            bossBtn[3].interactable = true;
            bossTimeText[3].text = LanguageManager.Instance.GetTextValue("ENTER");
            CheckImg[3].color = greenColor;
            bossCheckText[3].text = LanguageManager.Instance.GetTextValue("ENTER");
        } else {
            float min = Mathf.FloorToInt(TimeManager.Instance.BossTime3 / 60);
            float sec = TimeManager.Instance.BossTime3 % 60;
            bossTimeText[3].text = LanguageManager.Instance.GetTextValue("COOLTIME") + " " + string.Format("{0:00}:{1:00}", min, sec);
            CheckImg[3].color = redColor;
            bossBtn[3].interactable = false;
            bossCheckText[3].text = LanguageManager.Instance.GetTextValue("NO ENTRY");
        }

        if(TimeManager.Instance.BossTime4 <= 0) {
            bossBtn[4].interactable = true;
            bossTimeText[4].text = LanguageManager.Instance.GetTextValue("ENTER");
            CheckImg[4].color = greenColor;
            bossCheckText[4].text = LanguageManager.Instance.GetTextValue("ENTER");
        } else {
            float min = Mathf.FloorToInt(TimeManager.Instance.BossTime4 / 60);
            float sec = TimeManager.Instance.BossTime4 % 60;
            bossTimeText[4].text = LanguageManager.Instance.GetTextValue("COOLTIME") + " " + string.Format("{0:00}:{1:00}", min, sec);
            CheckImg[4].color = redColor;
            bossBtn[4].interactable = false;
            bossCheckText[4].text = LanguageManager.Instance.GetTextValue("NO ENTRY");
        }

        if(TimeManager.Instance.BossTime5 <= 0) {
            bossBtn[5].interactable = true;
            bossTimeText[5].text = LanguageManager.Instance.GetTextValue("ENTER");
            CheckImg[5].color = greenColor;
            bossCheckText[5].text = LanguageManager.Instance.GetTextValue("ENTER");
        } else {
            float min = Mathf.FloorToInt(TimeManager.Instance.BossTime5 / 60);
            float sec = TimeManager.Instance.BossTime5 % 60;
            bossTimeText[5].text = LanguageManager.Instance.GetTextValue("COOLTIME") + " " + string.Format("{0:00}:{1:00}", min, sec);
            CheckImg[5].color = redColor;
            bossBtn[5].interactable = false;
            bossCheckText[5].text = LanguageManager.Instance.GetTextValue("NO ENTRY");
        }

        if(TimeManager.Instance.BossTime6 <= 0) {
            bossBtn[6].interactable = true;
            bossTimeText[6].text = LanguageManager.Instance.GetTextValue("ENTER");
            CheckImg[6].color = greenColor;
            bossCheckText[6].text = LanguageManager.Instance.GetTextValue("ENTER");
        } else {
            float min = Mathf.FloorToInt(TimeManager.Instance.BossTime6 / 60);
            float sec = TimeManager.Instance.BossTime6 % 60;
            bossTimeText[6].text = LanguageManager.Instance.GetTextValue("COOLTIME") + " " + string.Format("{0:00}:{1:00}", min, sec);
            CheckImg[6].color = redColor;
            bossBtn[6].interactable = false;
            bossCheckText[6].text = LanguageManager.Instance.GetTextValue("NO ENTRY");
        }
    }

    private void OnDisable() {
     TimeManager.Instance.Save();
    }
}
