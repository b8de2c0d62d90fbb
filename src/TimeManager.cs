/*
 * Keeps one set of play-time and cooldown counters alive across scene loads, created the first
 * time Instance is read. AddComponent runs Awake before it returns, so the saved values are loaded
 * and the one-second coroutine is running before the first caller gets the instance. Each tick
 * adds one to every play time and takes one off every cooldown through Down. The fields are
 * public, and they are floats in memory but ints in ObscuredPrefs.
 */
using System.Collections;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Counts whole seconds across scene loads: the play times go up and the cooldowns go down to 0.
/// It is made on first use and loads the saved values then; Save writes them back, and it saves
/// itself when it is disabled, as the game ends.
/// </summary>
public class TimeManager : MonoBehaviour
{
    /// <summary>
    /// Set only by the Instance getter; Awake does not set it.
    /// </summary>
    static TimeManager instance;

    //플레이 시간
    public ObscuredFloat RankTimeCount;
    public ObscuredFloat ReviewTimeCount;
    public ObscuredFloat basic;
    public ObscuredFloat intermediate;
    public ObscuredFloat advanced;

    //쿨타임
    public ObscuredFloat CloudTime;
    /// <summary>
    /// BossTime0 to BossTime6 are saved under ShieldSlimeBossTime, SlimeBossTime, DinoBossTime,
    /// HideDinoBossTime, ChangeMonBossTime, AlienBossTime and WhaleBossTime, in that order.
    /// </summary>
    public ObscuredFloat MiniGameTime;
    public ObscuredFloat BossTime0;
    public ObscuredFloat BossTime1;
    public ObscuredFloat BossTime2;
    public ObscuredFloat BossTime3;
    public ObscuredFloat BossTime4;
    public ObscuredFloat BossTime5;
    public ObscuredFloat BossTime6;

    public static TimeManager Instance
    {
        get
        {
            // Unity's null test is also true once the object has been destroyed, so a destroyed
            // manager is replaced by a new one that reloads the saved values.
            if (instance == null)
            {
                GameObject obj = new GameObject("TimeManager");
                DontDestroyOnLoad(obj);
                instance = obj.AddComponent<TimeManager>();
            }
            return instance;
        }
    }

    void Awake()
    {
        Load();
        StartCoroutine(TimeCount());
    }

    public void Load()
    {
        RankTimeCount = ObscuredPrefs.GetInt("RankTimeCount", 0);
        ReviewTimeCount = ObscuredPrefs.GetInt("ReviewTimeCount", 0);
        basic = ObscuredPrefs.GetInt("QuestBasicTimeCount", 0);
        intermediate = ObscuredPrefs.GetInt("QuestIntermediateTimeCount", 0);
        advanced = ObscuredPrefs.GetInt("QuestAdvancedTimeCount", 0);
        CloudTime = ObscuredPrefs.GetInt("CloudTime", 0);
        MiniGameTime = ObscuredPrefs.GetInt("MiniGameTime", 0);
        BossTime0 = ObscuredPrefs.GetInt("ShieldSlimeBossTime", 0);
        BossTime1 = ObscuredPrefs.GetInt("SlimeBossTime", 0);
        BossTime2 = ObscuredPrefs.GetInt("DinoBossTime", 0);
        BossTime3 = ObscuredPrefs.GetInt("HideDinoBossTime", 0);
        BossTime4 = ObscuredPrefs.GetInt("ChangeMonBossTime", 0);
        BossTime5 = ObscuredPrefs.GetInt("AlienBossTime", 0);
        BossTime6 = ObscuredPrefs.GetInt("WhaleBossTime", 0);
    }

    IEnumerator TimeCount()
    {
        while (true)
        {
            // WaitForSeconds counts scaled time, so the counting stops while Time.timeScale is 0,
            // and each tick adds exactly 1 however late it runs.
            yield return new WaitForSeconds(1f);
            RankTimeCount += 1;
            ReviewTimeCount += 1;
            basic += 1;
            intermediate += 1;
            advanced += 1;
            CloudTime = Down(CloudTime);
            MiniGameTime = Down(MiniGameTime);
            BossTime0 = Down(BossTime0);
            BossTime1 = Down(BossTime1);
            BossTime2 = Down(BossTime2);
            BossTime3 = Down(BossTime3);
            BossTime4 = Down(BossTime4);
            BossTime5 = Down(BossTime5);
            BossTime6 = Down(BossTime6);
        }
    }

    float Down(float time)
    {
        // Clamps at 0: 3 gives 2, 1 gives 0, and 0 stays 0.
        return time > 1 ? time - 1 : 0;
    }

    void OnDisable()
    {
        Save();
    }

    public void Save()
    {
        // The cast drops any fraction, so a cooldown set to 2.5 is saved as 2.
        ObscuredPrefs.SetInt("RankTimeCount", (int)RankTimeCount);
        ObscuredPrefs.SetInt("ReviewTimeCount", (int)ReviewTimeCount);
        ObscuredPrefs.SetInt("QuestBasicTimeCount", (int)basic);
        ObscuredPrefs.SetInt("QuestIntermediateTimeCount", (int)intermediate);
        ObscuredPrefs.SetInt("QuestAdvancedTimeCount", (int)advanced);
        ObscuredPrefs.SetInt("CloudTime", (int)CloudTime);
        ObscuredPrefs.SetInt("MiniGameTime", (int)MiniGameTime);
        ObscuredPrefs.SetInt("ShieldSlimeBossTime", (int)BossTime0);
        ObscuredPrefs.SetInt("SlimeBossTime", (int)BossTime1);
        ObscuredPrefs.SetInt("DinoBossTime", (int)BossTime2);
        ObscuredPrefs.SetInt("HideDinoBossTime", (int)BossTime3);
        ObscuredPrefs.SetInt("ChangeMonBossTime", (int)BossTime4);
        ObscuredPrefs.SetInt("AlienBossTime", (int)BossTime5);
        ObscuredPrefs.SetInt("WhaleBossTime", (int)BossTime6);
        ObscuredPrefs.Save();
    }
}
