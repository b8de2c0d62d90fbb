using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The tutorial line of the main screen. The step is saved under TUTORIAL: merges move steps 0 to
/// 4 on, the battle moves 4 to 5 and the first upgrade of the basic star 5 to 6, which ends it.
/// ISTUTO stays true while the tutorial runs.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    //처음 합치기 전까지 보이는 손가락
    public GameObject finger;
    //합치기가 일어났는지
    public bool isBool;
    public Text tutoText;

    string[] tutoKey = new string[] { "MAKE TWO SHURIKENS AND DRAG ONE ONTO THE OTHER", "MERGE TWO ALIKE SHURIKENS INTO A STRONGER ONE",
        "KEEP MERGING TO FIND NEW SHURIKENS", "MERGE ONCE MORE", "PRESS BATTLE AND THROW SHURIKENS AT MONSTERS", "UPGRADE THE BASIC SHURIKEN WITH GOLD" };

    void Start()
    {
        finger.SetActive(ObscuredPrefs.GetBool("ISTUTO", true) && ObscuredPrefs.GetInt("TUTORIAL", 0) == 0);
        TutoTextUpdate();
    }

    /// <summary>
    /// Called after a merge (isBool set) and after the first upgrade: a merge moves the early steps
    /// on, then the line is shown again.
    /// </summary>
    public void TutoTextStart()
    {
        ObscuredInt step = ObscuredPrefs.GetInt("TUTORIAL", 0);
        if (isBool && step < 4)
        {
            ObscuredPrefs.SetInt("TUTORIAL", step + 1);
            ObscuredPrefs.Save();
        }
        isBool = false;
        TutoTextUpdate();
    }

    public void TutoTextUpdate()
    {
        ObscuredInt step = ObscuredPrefs.GetInt("TUTORIAL", 0);
        if (step >= tutoKey.Length && ObscuredPrefs.GetBool("ISTUTO", true))
        {
            ObscuredPrefs.SetBool("ISTUTO", false);
            ObscuredPrefs.Save();
        }
        if (!ObscuredPrefs.GetBool("ISTUTO", true))
        {
            tutoText.gameObject.SetActive(false);
            return;
        }
        tutoText.text = LanguageManager.Instance.GetTextValue(tutoKey[step]);
    }
}
