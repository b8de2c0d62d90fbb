/*
 * Shows the mini game cooldown on its button every frame and enables the button once TimeManager's
 * remaining time reaches zero; TimeManager is saved on enable and disable.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameTimeManager : MonoBehaviour {

    public Button miniGameBtn;
    public Text miniGameText;

    private ObscuredInt miniGameCoolTime;

    void OnEnable()
    {
        TimeManager.Instance.Save();
    }

    void Update()
    {
        if (TimeManager.Instance.MiniGameTime <= 0)
        {
            miniGameBtn.interactable = true;

            ObscuredInt aratifactCoolTime = ObscuredPrefs.GetInt("ArtifactMiniGameTime", 0);
            // When ready, the label shows the full 600-second cooldown cut by the artifact percent
            // in integer math: 25 gives 450, shown as 07:30.
            miniGameCoolTime = 600 - 600 * aratifactCoolTime / 100;

            float mFindMinute = Mathf.FloorToInt(miniGameCoolTime / 60);
            float mFindSecond = miniGameCoolTime % 60;
            miniGameText.text = LanguageManager.Instance.GetTextValue("COOLTIME") + " " + string.Format("{0:00}:{1:00}", mFindMinute, mFindSecond);
        }
        else
        {

            // Otherwise the label shows the remaining time and the button stays disabled.
            float mFindMinute = Mathf.FloorToInt(TimeManager.Instance.MiniGameTime / 60);
            float mFindSecond = TimeManager.Instance.MiniGameTime % 60;
            miniGameText.text = LanguageManager.Instance.GetTextValue("COOLTIME") + " " + string.Format("{0:00}:{1:00}", mFindMinute, mFindSecond);
            miniGameBtn.interactable = false;
        }
    }

    void OnDisable()
    {
        TimeManager.Instance.Save();
    }
}
