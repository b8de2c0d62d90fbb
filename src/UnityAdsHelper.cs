/*
 * Runs two rewarded-ad slots through the Supersonic SDK. Slot 0 turns on a timed effect shown by
 * coinDoubleCanvas and timeText, and slot 1 adds 5 RUBY through Prefs. Each slot's state lives in
 * ObscuredPrefs as a flag "ADS"+slot and a remaining-seconds count "ADSTIMECOUNT"+slot, which
 * defaults to 300. A button calls AdsBtn to record the slot in adsNum and then ShowRewardedAd. The
 * reward is granted in the ad-closed callback, or at once when "NoAdsBuy" is set. Two endless
 * coroutines started in Start count the cooldowns down every second and poll ad availability every
 * 5 seconds to lock or unlock the buttons.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using SmartLocalization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnityAdsHelper : MonoBehaviour
{
    public Prefs pf;
    /// <summary>
    /// Holds the slot chosen by the last AdsBtn call. The close handler and ShowRewardedAd read it
    /// to decide whether to grant the slot 0 or the slot 1 reward.
    /// </summary>
    private ObscuredInt adsNum;
    /// <summary>
    /// Elsewhere these arrays are indexed directly at 0 and 1, so BtnArr, BtnArr2, BtnText and
    /// rubyText each need at least two entries. A BtnArr2 entry is active while its matching button
    /// is locked.
    /// </summary>
    public Button[] BtnArr;
    public GameObject[] BtnArr2;
    /// <summary>
    /// Scratch values for the formatted mm:ss cooldown, shared by TextCreate and ShowRewardedAd and
    /// overwritten by each.
    /// </summary>
    private ObscuredFloat minute;
    private ObscuredFloat second;
    public Text[] BtnText;
    public Text[] rubyText;
    public CanvasGroup coinDoubleCanvas;

    public Text timeText;

    private string SuperSonicAndroid = "YOUR_SUPERSONIC_ANDROID_APP_KEY";
    private string SuperSonicIOS = "YOUR_SUPERSONIC_IOS_APP_KEY";
    private string uniqueUserId = SystemInfo.deviceUniqueIdentifier;

    /// <summary>
    /// Every handler added here is removed in OnDisable, so a disabled helper gets no SDK callbacks
    /// and enabling it again does not subscribe twice.
    /// </summary>
    void OnEnable()
    {
        // Rewarded Video API
        SupersonicEvents.onRewardedVideoInitSuccessEvent += RewardedVideoInitSuccessEvent;
        SupersonicEvents.onRewardedVideoInitFailEvent += RewardedVideoInitFailEvent;
        SupersonicEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
        SupersonicEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
        SupersonicEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;

        SupersonicEvents.onVideoAvailabilityChangedEvent += VideoAvailabilityChangedEvent;
        SupersonicEvents.onVideoStartEvent += VideoStartEvent;
        SupersonicEvents.onVideoEndEvent += VideoEndEvent;
    }
    void OnDisable()
    {
        SupersonicEvents.onRewardedVideoInitSuccessEvent -= RewardedVideoInitSuccessEvent;
        SupersonicEvents.onRewardedVideoInitFailEvent -= RewardedVideoInitFailEvent;
        SupersonicEvents.onRewardedVideoAdOpenedEvent -= RewardedVideoAdOpenedEvent;
        SupersonicEvents.onRewardedVideoAdRewardedEvent -= RewardedVideoAdRewardedEvent;
        SupersonicEvents.onRewardedVideoAdClosedEvent -= RewardedVideoAdClosedEvent;

        SupersonicEvents.onVideoAvailabilityChangedEvent -= VideoAvailabilityChangedEvent;
        SupersonicEvents.onVideoStartEvent -= VideoStartEvent;
        SupersonicEvents.onVideoEndEvent -= VideoEndEvent;

    }


    // Use this for initialization
    void Start()
    {
        // The SDK is started before rewarded video is initialised, and both happen before the
        // availability poll begins.
        Supersonic.Agent.start();
        Supersonic.Agent.initRewardedVideo(SuperSonicAndroid, uniqueUserId);
        // Restores each slot's locked state from its saved flag, so a cooldown carries over when
        // the game restarts.
        for (int i = 0; i < BtnArr.Length; i++)
        {
            bool btnbool = ObscuredPrefs.GetBool("ADS" + i, false);
            adsNum = i;

            if (btnbool == true)
            {
                BtnArr[i].interactable = false;
                BtnArr2[i].SetActive(true);
                if (i == 0)
                {
                    coinDoubleCanvas.alpha = 1.0f;

                    timeText.text = string.Empty;
                }
            }
        }
        StartCoroutine(TimeCount());
        StartCoroutine(UnityAdsCheckCo());


        // When slot 0 is active, the saved remaining seconds are shown straight away instead of
        // after TimeCount's first one-second tick.
        if (ObscuredPrefs.GetBool("ADS" + 0, false) == true)
        {
            coinDoubleCanvas.alpha = 1.0f;

            // Integer division and then remainder: a saved 125 gives 2 and 5, shown as 02:05, and
            // the default 300 shows 05:00.
            ObscuredFloat startMinute = Mathf.FloorToInt(ObscuredPrefs.GetInt("ADSTIMECOUNT" + 0, 300) / 60);
            ObscuredFloat startSecond = ObscuredPrefs.GetInt("ADSTIMECOUNT" + 0, 300) % 60;

            timeText.text = string.Format("{0:00}:{1:00}", startMinute, startSecond);
        }
        else
        {
            timeText.text = string.Empty;
        }



    }

    /// <summary>
    /// Shows the rewarded video directly, without AdsBtn's slot choice and mute and without the
    /// availability and NoAdsBuy checks in ShowRewardedAd.
    /// </summary>
    public void showz()
    {
        Supersonic.Agent.showRewardedVideo();
    }

    void RewardedVideoInitSuccessEvent()
    {
        //이니셜라이즈 성공
    }
    void RewardedVideoInitFailEvent(SupersonicError error)
    {
        Debug.Log("Init rewarded video error ");
        //이니셜라이즈 실패
    }
    void RewardedVideoAdOpenedEvent()
    {
        //광고 열림

    }
    /// <summary>
    /// The sound muted in AdsBtn is restored first. The grant happens here on close, not in the
    /// rewarded callback, which is empty, and it uses the adsNum that AdsBtn set.
    /// </summary>
    void RewardedVideoAdClosedEvent()
    {
        Camera.main.GetComponent<AudioSource>().mute = false;
        // 광고 닫힘

        if (adsNum == 0)
        {
            // Setting the flag starts slot 0's countdown in TimeCount, and the full-alpha canvas
            // marks the effect as on until the countdown resets it to 0.5.
            ObscuredPrefs.SetBool("ADS" + adsNum, true);
            ObscuredPrefs.Save();
            BtnArr[adsNum].interactable = false;
            BtnArr2[adsNum].SetActive(true);
            coinDoubleCanvas.alpha = 1.0f;
        }
        else if (adsNum == 1)
        {
            // Slot 1 pays 5 rubies once and then stays locked until TimeCount clears its flag.
            ObscuredPrefs.SetBool("ADS" + adsNum, true);
            ObscuredPrefs.Save();
            BtnArr[adsNum].interactable = false;
            BtnArr2[adsNum].SetActive(true);

            pf.CountPlus("RUBY", 5);
            pf.RubyTextUpdate();
        }





    }



    void VideoAvailabilityChangedEvent(bool available)
    {
    }
    void VideoStartEvent()
    {
    }
    void VideoEndEvent()
    {
    }

    void RewardedVideoAdRewardedEvent(SupersonicPlacement placement)
    {
    }

    IEnumerator UnityAdsCheckCo()
    {


        while (true)
        {
            // Availability is checked every 5 seconds, so a newly loaded ad can take up to that
            // long to unlock a button.
            yield return new WaitForSeconds(5.0f);

            UnityAdsCheck();
        }
    }


    public void UnityAdsCheck()
    {

        // With NoAdsBuy set, only the labels change to FREE, and the buttons keep the lock state
        // that the flags and TimeCount gave them.
        if (ObscuredPrefs.GetBool("NoAdsBuy", false) == false)
        {
            if (Supersonic.Agent.isRewardedVideoAvailable())
            {
                rubyText[0].text = LanguageManager.Instance.GetTextValue("FREE");
                rubyText[1].text = LanguageManager.Instance.GetTextValue("FREE");

                // Only slots that are not cooling down are unlocked, so an available ad never
                // reopens a button whose flag is still set.
                if (ObscuredPrefs.GetBool("ADS" + 0, false) == false)
                {
                    BtnArr[0].interactable = true;
                    BtnArr2[0].SetActive(false);
                }

                if (ObscuredPrefs.GetBool("ADS" + 1, false) == false)
                {
                    BtnArr[1].interactable = true;
                    BtnArr2[1].SetActive(false);
                }
            }
            else
            {
                // When no ad is ready, both buttons lock whatever their cooldown state. The next
                // poll that finds an ad unlocks those whose flags are clear.
                BtnArr[0].interactable = false;
                BtnArr2[0].SetActive(true);

                BtnArr[1].interactable = false;
                BtnArr2[1].SetActive(true);

                rubyText[0].text = LanguageManager.Instance.GetTextValue("WAITING FOR ADS…");
                rubyText[1].text = LanguageManager.Instance.GetTextValue("WAITING FOR ADS…");
            }
        }
        else
        {
            rubyText[0].text = LanguageManager.Instance.GetTextValue("FREE");
            rubyText[1].text = LanguageManager.Instance.GetTextValue("FREE");
        }
    }


    /// <summary>
    /// Ticks both slots once a second. A slot's saved count goes down only while its flag is set,
    /// and it is saved after each tick.
    /// </summary>
    IEnumerator TimeCount()
    {

        while (true)
        {
            yield return new WaitForSeconds(1.0f);

            if (ObscuredPrefs.GetBool("ADS" + 0, false) == true)
            {
                var timeCountCoin = ObscuredPrefs.GetInt("ADSTIMECOUNT" + 0, 300);
                // From the default 300, the count reaches 0 on the 300th tick and -1 on the 301st,
                // which triggers the reset below, so a cooldown lasts about 301 seconds.
                timeCountCoin--;
                ObscuredPrefs.SetInt("ADSTIMECOUNT" + 0, timeCountCoin);

                if (timeCountCoin < 0)
                {
                    ObscuredPrefs.SetBool("ADS" + 0, false);
                    ObscuredPrefs.SetInt("ADSTIMECOUNT" + 0, 300);

                    BtnArr[0].interactable = true;
                    BtnArr2[0].SetActive(false);

                    coinDoubleCanvas.alpha = 0.5f;

                    timeText.text = string.Empty;

                }
                // After a reset the stored count is 300 again, so the label reads 05:00 and the
                // cleared timeText stays empty.
                TextCreate(0, timeCountCoin);

                // Saving on every tick keeps the remaining time if the app quits during a
                // cooldown.
                ObscuredPrefs.Save();
            }



            if (ObscuredPrefs.GetBool("ADS" + 1, false) == true)
            {
                var timeCountDia = ObscuredPrefs.GetInt("ADSTIMECOUNT" + 1, 300);
                timeCountDia--;
                ObscuredPrefs.SetInt("ADSTIMECOUNT" + 1, timeCountDia);

                if (timeCountDia < 0)
                {
                    ObscuredPrefs.SetBool("ADS" + 1, false);
                    ObscuredPrefs.SetInt("ADSTIMECOUNT" + 1, 300);

                    BtnArr[1].interactable = true;
                    BtnArr2[1].SetActive(false);

                }

                TextCreate(1, timeCountDia);

                ObscuredPrefs.Save();
            }
        }
    }

    /// <summary>
    /// Slot 0 also updates timeText while its cooldown runs, while slot 1 only updates its button
    /// label. Any other num changes nothing.
    /// </summary>
    public void TextCreate(int num, int timeCount)
    {

        if (num == 0)
        {
            // Reads the remaining seconds back from ObscuredPrefs, where TimeCount writes them
            // just before calling here.
            var timeCountCoin = ObscuredPrefs.GetInt("ADSTIMECOUNT" + num, 300);

            minute = Mathf.FloorToInt(timeCountCoin / 60);
            second = timeCountCoin % 60;
            // The label joins localized strings with a two-digit mm:ss, so 59 seconds shows as
            // 00:59.
            BtnText[num].text = "<size=40>" + LanguageManager.Instance.GetTextValue("DOUBLE GOLD FOR 5 MINS") + "</size>\n" + LanguageManager.Instance.GetTextValue("COOLTIME") + string.Format(" {0:00}:{1:00}", minute, second);



            if (ObscuredPrefs.GetBool("ADS" + num, false))
            {
                timeText.text = string.Format("{0:00}:{1:00}", minute, second);
            }
        }
        else if (num == 1)
        {
            var timeCountDia = ObscuredPrefs.GetInt("ADSTIMECOUNT" + num, 300);
            minute = Mathf.FloorToInt(timeCountDia / 60);
            second = timeCountDia % 60;

            BtnText[num].text = "<size=40>" + LanguageManager.Instance.GetTextValue("GET 5 FREE RUBIES") + "</size>\n" + LanguageManager.Instance.GetTextValue("COOLTIME") + string.Format(" {0:00}:{1:00}", minute, second);
        }
    }

    /// <summary>
    /// With "NoAdsBuy" the reward is granted at once without an ad. Otherwise it waits for the
    /// close callback. Where no ad plays, the sound that AdsBtn muted comes back here.
    /// </summary>
    public void ShowRewardedAd()
    {
        // When no ad is ready, nothing is granted and no flag is set. A slot 1 button locked by
        // AdsBtn stays locked until a poll finds an ad available.
        if (ObscuredPrefs.GetBool("NoAdsBuy", false) == false)
        {
            if (Supersonic.Agent.isRewardedVideoAvailable())
            {
                Supersonic.Agent.showRewardedVideo();
            }
            else
            {
                Camera.main.GetComponent<AudioSource>().mute = false;
            }
        }
        else
        {
            Camera.main.GetComponent<AudioSource>().mute = false;
            if (adsNum == 0)
            {
                ObscuredPrefs.SetBool("ADS" + adsNum, true);
                ObscuredPrefs.Save();
                BtnArr[adsNum].interactable = false;
                BtnArr2[adsNum].SetActive(true);
                coinDoubleCanvas.alpha = 1.0f;

                // The count is read after the flag is set but before TimeCount ticks, so a fresh
                // slot shows its full saved time, 05:00 for the default 300.
                minute = Mathf.FloorToInt(ObscuredPrefs.GetInt("ADSTIMECOUNT0", 300) / 60);
                second = ObscuredPrefs.GetInt("ADSTIMECOUNT0", 300) % 60;
                BtnText[0].text = "<size=40>" + LanguageManager.Instance.GetTextValue("DOUBLE GOLD FOR 5 MINS") + "</size>\n" + LanguageManager.Instance.GetTextValue("COOLTIME") + string.Format(" {0:00}:{1:00}", minute, second);



                timeText.text = string.Format("{0:00}:{1:00}", minute, second);
            }
            else if (adsNum == 1)
            {
                ObscuredPrefs.SetBool("ADS" + adsNum, true);
                ObscuredPrefs.Save();
                BtnArr[adsNum].interactable = false;
                BtnArr2[adsNum].SetActive(true);

                // Matches the close handler's slot 1 branch: it adds 5 rubies and refreshes the
                // ruby text.
                pf.CountPlus("RUBY", 5);
                pf.RubyTextUpdate();
                BtnText[1].text = "<size=40>" + LanguageManager.Instance.GetTextValue("GET 5 FREE RUBIES") + "</size>\n" + LanguageManager.Instance.GetTextValue("COOLTIME") + string.Format(" {0:00}:{1:00}", minute, second);
            }
        }
    }

    /// <summary>
    /// Must run before the ad is shown. It records the slot and mutes the main camera's
    /// AudioSource, which the close handler unmutes, or ShowRewardedAd when no ad plays.
    /// Camera.main needs an AudioSource.
    /// </summary>
    public void AdsBtn(int num)
    {
        Camera.main.GetComponent<AudioSource>().mute = true;
        adsNum = num;
        // Only slot 1 locks its button here. Slot 0's button locks when the grant sets its flag.
        if (num == 1)
        {
            BtnArr[1].interactable = false;
            BtnArr2[1].SetActive(true);
        }
    }
}
