/*
 * Connects the game to Google Play Games: it signs the player in, unlocks achievements by shuriken
 * tier, posts five leaderboard scores, and saves or restores progress in a cloud saved game. A
 * save packs many ObscuredPrefs keys into one text record with ValueAdd, wraps it in GameData with
 * a header and play time, and passes it through the select, open and commit callbacks. A load runs
 * that chain in reverse, and ValueCut writes every record back into ObscuredPrefs. The isSaving
 * field, set by Save or Load before the select UI opens, decides which branch each later callback
 * takes, and slot0 holds the record in flight. After a successful load, a 7200-second cooldown
 * starts; the TimeCount coroutine counts it down once a second, and the load button stays disabled
 * until it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using System.Text;
using System.Globalization;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using CodeStage.AntiCheat.ObscuredTypes;
using SmartLocalization;

public class GoogleManager : MonoBehaviour
{
    /// <summary>
    /// Achievement IDs passed to Social.ReportProgress. The first four are reported by shuriken
    /// tier in this class; the others only through their own public AchiveMentSuccess methods.
    /// </summary>
    public const string achievement_1 = "ACHIEVEMENT_ID_1";
    public const string achievement_2 = "ACHIEVEMENT_ID_2";
    public const string achievement_3 = "ACHIEVEMENT_ID_3";
    public const string achievement_4 = "ACHIEVEMENT_ID_4";
    public const string achievement_5 = "ACHIEVEMENT_ID_5";
    public const string achievement_6 = "ACHIEVEMENT_ID_6";
    public const string achievement_7 = "ACHIEVEMENT_ID_7";
    public const string achievement_8 = "ACHIEVEMENT_ID_8";
    public const string achievement_9 = "ACHIEVEMENT_ID_9";
    public const string achievement_10 = "ACHIEVEMENT_ID_10";
    public const string achievement_11 = "ACHIEVEMENT_ID_11";
    public const string achievement_12 = "ACHIEVEMENT_ID_12";
    public const string achievement_13 = "ACHIEVEMENT_ID_13";
    public const string achievement_14 = "ACHIEVEMENT_ID_14";
    public const string achievement_15 = "ACHIEVEMENT_ID_15";
    public const string achievement_16 = "ACHIEVEMENT_ID_16";
    /// <summary>
    /// Leaderboard IDs, in the order LeaderBoardBtn posts to them: shuriken count, monster count,
    /// throw count, time count, and the artifact sum built from owned shuriken levels.
    /// </summary>
    public const string leaderboard_1 = "LEADERBOARD_ID_1";
    public const string leaderboard_2 = "LEADERBOARD_ID_2";
    public const string leaderboard_3 = "LEADERBOARD_ID_3";
    public const string leaderboard_4 = "LEADERBOARD_ID_4";
    public const string leaderboard_5 = "LEADERBOARD_ID_5";

    /// <summary>
    /// Not interactive while the load cooldown runs. Start sets it from CloudTimeBool,
    /// SavedGameLoaded disables it, and TimeCount enables it when the countdown passes zero.
    /// </summary>
    public Button cloudLoadBtn;
    /// <summary>
    /// Shows the remaining cooldown as minutes and seconds, and is emptied when the cooldown ends.
    /// </summary>
    public Text cloudTimeText;

    /// <summary>
    /// The popup shows the progress and the outcome of a cloud save or load. cloudNotice is
    /// disabled while an operation runs and enabled again in each success and failure callback, so
    /// it stays inert until a result arrives.
    /// </summary>
    public GameObject cloudNoticePopup;
    public Button cloudNotice;
    public Text cloudNoticeText;

    /// <summary>
    /// pf supplies lastShuriken and the shuriken and monster array lengths, am the artifact count
    /// and gm the gift count. ValueAdd sizes its loops from these arrays, so they must be assigned
    /// before a save.
    /// </summary>
    public Prefs pf;
    public ArtifactManager am;
    public GiftManager gm;

    /// <summary>
    /// Save sets this to true and Load sets it to false before the select UI opens.
    /// SavedGameSelected and SavedGameOpened read it to choose the write path or the read path.
    /// </summary>
    bool isSaving = false;

    /// <summary>
    /// Runs for the life of the component once Start begins it, waking every second. It acts only
    /// while CloudTimeBool is set. The remaining seconds live in ObscuredPrefs rather than in a
    /// field, so a cooldown carries over to later sessions.
    /// </summary>
    IEnumerator TimeCount()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);

            // Nothing is counted until CloudTimeBool is true, and in this class only
            // SavedGameLoaded sets it.
            if (ObscuredPrefs.GetBool("CloudTimeBool", false))
            {
                // The count is read, decremented and written back on each tick. It defaults to
                // 7200 when the key is absent.
                ObscuredInt timeCount = ObscuredPrefs.GetInt("CloudTime", 7200);
                timeCount--;
                ObscuredPrefs.SetInt("CloudTime", timeCount);

                // The division is on ints, so the floor is already taken. For example, 125 seconds
                // left gives minute 2 and second 5, shown as 02:05, and 7199 gives 119:59.
                float minute = Mathf.FloorToInt(ObscuredPrefs.GetInt("CloudTime", 7200) / 60);
                float second = ObscuredPrefs.GetInt("CloudTime", 7200) % 60;

                cloudTimeText.text = "쿨타임 " + string.Format("{0:00}:{1:00}", minute, second);

                // The reset happens one tick after the count reaches zero, when it first drops to
                // -1. The flag clears, the counter goes back to 7200 for the next cooldown, the
                // button unlocks and the label empties.
                if (timeCount < 0)
                {
                    ObscuredPrefs.SetBool("CloudTimeBool", false);
                    ObscuredPrefs.SetInt("CloudTime", 7200);
                    cloudLoadBtn.interactable = true;
                    cloudTimeText.text = string.Empty;
                }

                // Prefs are flushed on every tick of an active cooldown, so the stored countdown
                // is never more than one tick behind.
                ObscuredPrefs.Save();
            }
       }
    }

    /// <summary>
    /// Only hides the popup; it does not stop a save or load already in flight.
    /// </summary>
    public void CloudNoticePopupOff()
    {
        cloudNoticePopup.SetActive(false);
    }

    /// <summary>
    /// Activates Play Games and signs in. On success it unlocks achievements by tier, comparing
    /// lastShuriken + 1 against 5, 10, 15 and 20. Below 5 nothing is reported, and a failed sign-in
    /// does nothing.
    /// </summary>
    public void GoogleLoginBtn()
    {
        PlayGamesPlatform.Activate();

        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                // The checks run from the highest tier down, so exactly one branch runs, and each
                // branch also reports every lower tier. For example, lastShuriken 11 gives 12,
                // which reaches the 10 tier and unlocks achievements 1 and 2; lastShuriken 19
                // gives 20 and unlocks all four.
                if (pf.lastShuriken + 1 >= 20)
                {
                    AchiveMentSuccess1();
                    AchiveMentSuccess2();
                    AchiveMentSuccess3();
                    AchiveMentSuccess4();
                }
                else if (pf.lastShuriken + 1 >= 15)
                {
                    AchiveMentSuccess1();
                    AchiveMentSuccess2();
                    AchiveMentSuccess3();
                }
                else if (pf.lastShuriken + 1 >= 10)
                {
                    AchiveMentSuccess1();
                    AchiveMentSuccess2();
                }
                else if (pf.lastShuriken + 1 >= 5)
                {
                    AchiveMentSuccess1();
                }
            }
        });
    }

    /// <summary>
    /// InitStart runs first, so slot0 exists and Play Games is configured before any button can
    /// start a save or load. The load button is then set from CloudTimeBool, so a cooldown left
    /// from an earlier session keeps it locked.
    /// </summary>
    void Start()
    {
        InitStart();
        StartCoroutine(TimeCount());

        if(!ObscuredPrefs.GetBool("CloudTimeBool", false))
        {
            cloudLoadBtn.interactable = true;
        }
        else
        {
            cloudLoadBtn.interactable = false;
        }
    }

    /// <summary>
    /// Each AchiveMentSuccess method reports 100 percent progress for one achievement ID, which
    /// unlocks it. The callback result is ignored, so a failed report gives no sign here.
    /// </summary>
    public void AchiveMentSuccess1()
    {
        Social.ReportProgress(achievement_1, 100.0, (bool ok) =>
        {
        });
    }

    public void AchiveMentSuccess2()
    {
        Social.ReportProgress(achievement_2, 100.0, (bool ok) =>
        {
        });
    }

    public void AchiveMentSuccess3()
    {
        Social.ReportProgress(achievement_3, 100.0, (bool ok) =>
        {
        });
    }

    public void AchiveMentSuccess5()
    {
        Social.ReportProgress(achievement_5, 100.0, (bool ok) =>
        {
        });
    }

    public void AchiveMentSuccess6()
    {
        Social.ReportProgress(achievement_6, 100.0, (bool ok) =>
        {
        });
    }

    public void AchiveMentSuccess7()
    {
        Social.ReportProgress(achievement_7, 100.0, (bool ok) =>
        {
        });
    }

    public void AchiveMentSuccess8()
    {
        Social.ReportProgress(achievement_8, 100.0, (bool ok) =>
        {
        });
    }

    public void AchiveMentSuccess9()
    {
        Social.ReportProgress(achievement_9, 100.0, (bool ok) =>
        {
        });
    }

    public void AchiveMentSuccess10()
    {
        Social.ReportProgress(achievement_10, 100.0, (bool ok) =>
        {
        });
    }

    public void AchiveMentSuccess11()
    {
        Social.ReportProgress(achievement_11, 100.0, (bool ok) =>
        {
        });
    }

    public void AchiveMentSuccess12()
    {
        Social.ReportProgress(achievement_12, 100.0, (bool ok) =>
        {
        });
    }

    public void AchiveMentSuccess13()
    {
        Social.ReportProgress(achievement_13, 100.0, (bool ok) =>
        {
        });
    }

    public void AchiveMentSuccess14()
    {
        Social.ReportProgress(achievement_14, 100.0, (bool ok) =>
        {
        });
    }

    public void AchiveMentSuccess15()
    {
        Social.ReportProgress(achievement_15, 100.0, (bool ok) =>
        {
        });
    }

    public void AchiveMentSuccess16()
    {
        Social.ReportProgress(achievement_16, 100.0, (bool ok) =>
        {
        });
    }

    /// <summary>
    /// Reports achievement_4, the top shuriken tier used by GoogleLoginBtn and AchievementButton.
    /// </summary>
    public void AchiveMentSuccess4()
    {
        Social.ReportProgress(achievement_4, 100.0, (bool ok) =>
        {
        });
    }

    /// <summary>
    /// Signs in first and posts scores only on success, because LeaderBoardBtn neither
    /// authenticates nor checks the sign-in state itself.
    /// </summary>
    public void RankingButton()
    {
        // 로그인 한 유저를 위한 조건
        Social.localUser.Authenticate((bool success) =>
        {
            // 로그인 성공
            if (success)
            {
                LeaderBoardBtn();
            }
        });
    }

    /// <summary>
    /// Reads the ranking counters, sums the artifact score, posts all five scores without waiting
    /// for their callbacks, then opens the leaderboard UI. The cast of Social.Active to
    /// PlayGamesPlatform relies on PlayGamesPlatform.Activate having run, as it does in InitStart.
    /// </summary>
    public void LeaderBoardBtn()
    {
        // 리더보드 안에 들어갈 값
        int shurikenCount = ObscuredPrefs.GetInt("RankShurikenCount", 0);
        int monsterCount = ObscuredPrefs.GetInt("RankMonsterCount", 0);
        int throwCount = ObscuredPrefs.GetInt("RankThrowCount", 0);
        // The time score comes from TimeManager rather than from ObscuredPrefs. The int cast drops
        // any fraction, so a value of 3599.7 would post as 3599.
        int timeCount = (int)TimeManager.Instance.RankTimeCount;


        // art adds level + 1 for each owned shuriken among indexes 0 to 23, so each owned shuriken
        // counts at least 1. For example, owning shurikens 0 and 5 at levels 0 and 3 gives 1 + 4 =
        // 5.
        int art = 0;

        for (int i = 0; i < 24; i++)
        {
            bool check = ObscuredPrefs.GetBool("BOOLShuriken" + i, false);

            if (check)
            {
                art += ObscuredPrefs.GetInt("ShurikenLV" + i, 0) + 1;
            }
        }

        // While HACK is above zero, the four counter scores are posted as 0. The art score is
        // still posted as computed.
        if(ObscuredPrefs.GetInt("HACK", 0) > 0)
        {
            shurikenCount = 0;
            monsterCount = 0;
            throwCount = 0;
            timeCount = 0;
        }

        // 리더 보드 정보 업데이트
        Social.ReportScore(shurikenCount, leaderboard_1, (bool success) =>
        {
        });
        Social.ReportScore(monsterCount, leaderboard_2, (bool success) =>
        {
        });
        Social.ReportScore(throwCount, leaderboard_3, (bool success) =>
        {
        });
        Social.ReportScore(timeCount, leaderboard_4, (bool success) =>
        {
        });
        Social.ReportScore(art, leaderboard_5, (bool success) =>
        {
        });

        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI();
    }

    /// <summary>
    /// Uses the same sign-in and tier reporting as GoogleLoginBtn, but does not call Activate. It
    /// opens the achievements UI right after issuing the reports, without waiting for them, and
    /// only when sign-in succeeds.
    /// </summary>
    public void AchievementButton()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                if (pf.lastShuriken + 1 >= 20)
                {
                    AchiveMentSuccess1();
                    AchiveMentSuccess2();
                    AchiveMentSuccess3();
                    AchiveMentSuccess4();
                }
                else if (pf.lastShuriken + 1 >= 15)
                {
                    AchiveMentSuccess1();
                    AchiveMentSuccess2();
                    AchiveMentSuccess3();
                }
                else if (pf.lastShuriken + 1 >= 10)
                {
                    AchiveMentSuccess1();
                    AchiveMentSuccess2();
                }
                else if (pf.lastShuriken + 1 >= 5)
                {
                    AchiveMentSuccess1();
                }

                ((PlayGamesPlatform)Social.Active).ShowAchievementsUI();
            }
        });
    }

    /// <summary>
    /// The text record stored in the cloud slot: a header, the packed prefs string and the total
    /// playing time in milliseconds, joined by colons. Playing time is the time carried over from a
    /// parsed record plus the time since loadedTime, so it keeps growing while the object lives.
    /// </summary>
    public class GameData
    {
        /// <summary>
        /// FromString accepts any first field that starts with this value.
        /// </summary>
        static readonly String HEADER = "GDv1";

        /// <summary>
        /// playingTime is the time carried in from a parsed record, and loadedTime is the moment
        /// this object was made or loaded. Together they give TotalPlayingTime.
        /// </summary>
        TimeSpan playingTime;
        DateTime loadedTime;
        string data;
        /// <summary>
        /// Status text set at each step of the save and load path; it does not affect which branch
        /// runs.
        /// </summary>
        string state;

        /// <summary>
        /// A new record starts with zero carried time, and its clock starts now.
        /// </summary>
        public GameData(string _initData)
        {
            data = _initData;
            state = "Initialized, modified";
            playingTime = new TimeSpan();
            loadedTime = DateTime.Now;
        }

        /// <summary>
        /// For example, a record loaded with 60000 ms and read 5 seconds later reports 65 seconds.
        /// </summary>
        public TimeSpan TotalPlayingTime
        {
            get
            {
                TimeSpan fromLoaded = DateTime.Now.Subtract(loadedTime);
                return playingTime.Add(fromLoaded);
            }
        }

        /// <summary>
        /// Produces HEADER:data:milliseconds, for example GDv1:LONG#COIN#1500@...:65000. The number
        /// is written in the invariant culture, so FromString parses it the same way on any locale.
        /// data must contain no colon, because FromString takes only the second field as data and
        /// the third as the time.
        /// </summary>
        public override string ToString()
        {

            string s = HEADER + ":" + data;
            s = s + ":" + TotalPlayingTime.TotalMilliseconds.ToString(CultureInfo.InvariantCulture);
            return s;
        }

        /// <summary>
        /// ToBytes and FromBytes both use Encoding.Default, so bytes written by a save are decoded
        /// on load by the matching call.
        /// </summary>
        public byte[] ToBytes()
        {
            return Encoding.Default.GetBytes(ToString());
        }

        public static GameData FromBytes(byte[] bytes)
        {
            return FromString(Encoding.Default.GetString(bytes));
        }

        /// <summary>
        /// The placeholder text given to the constructor is replaced by split[1] only after every
        /// check passes.
        /// </summary>
        public static GameData FromString(string _s)
        {

            GameData ret = new GameData("initializing from string");

            string[] split = _s.Split(":".ToCharArray());

            // On a header mismatch, a missing field or a time that is not a number (an empty
            // slot, say), null is returned and the caller restores nothing. The time is read in
            // the invariant culture, as ToString writes it.
            double totalMillisec;
            if (split.Length < 3 || !split[0].StartsWith(HEADER) || !double.TryParse(split[2], NumberStyles.Float, CultureInfo.InvariantCulture, out totalMillisec))
            {
                Debug.LogError("Failed to parse game data from: " + _s);
                return null;
            }
            ret.data = split[1];

            // A negative time becomes zero. loadedTime restarts, so TotalPlayingTime counts on
            // from the loaded value.
            ret.playingTime = TimeSpan.FromMilliseconds(totalMillisec > 0 ? totalMillisec : 0);
            ret.loadedTime = DateTime.Now;
            ret.state = "Loaded successfully";

            return ret;
        }

        /// <summary>
        /// Each set appends ", modified" to state, so repeated sets make the status string longer.
        /// </summary>
        public string Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
                state += ", modified";
            }
        }

        public string State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }
    }

    /// <summary>
    /// The record in flight. InitStart replaces it with a fresh "New game" record on Start, Save
    /// and Load, and SavedGameLoaded swaps in the parsed record.
    /// </summary>
    GameData slot0;

    /// <summary>
    /// Builds a client configuration with saved games enabled and passes it in before Activate, so
    /// the active instance has saved games on. Because this runs at the start of Save and Load too,
    /// each of those also starts a sign-in request.
    /// </summary>
    public void InitStart()
    {
        slot0 = new GameData("New game");

        PlayGamesClientConfiguration configuration = new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .Build();

        PlayGamesPlatform.InitializeInstance(configuration);
        PlayGamesPlatform.Activate();

        PlayGamesPlatform.DebugLogEnabled = false;

        // The callback only sets slot0's status text; a failed sign-in changes nothing here.
        PlayGamesPlatform.Instance.Authenticate((bool _success) =>
        {
            if (_success)
            {
                slot0.State = "Authenticated";
            }
        });
    }

    /// <summary>
    /// Restores the record that ValueAdd builds. '@' separates records, and '#' splits each record
    /// into type, key and value; for example, INT#RUBY#30 sets the int key RUBY to 30. A type other
    /// than LONG, INT, FLOAT or BOOL is skipped. A malformed value makes the parse throw, which
    /// ends the loop with the earlier records already saved. When a key appears twice, the later
    /// record's value is what remains.
    /// </summary>
    void ValueCut(string s)
    {
        string[] TT = s.Split('@');

        for (int i = 0; i < TT.Length; i++)
        {
            string[] T = TT[i].Split('#');

            switch (T[0])
            {
                case ("LONG"):
                    ObscuredPrefs.SetLong(T[1], long.Parse(T[2]));
                    break;
                case ("INT"):
                    ObscuredPrefs.SetInt(T[1], int.Parse(T[2]));
                    break;
                case ("FLOAT"):
                    // Floats are parsed in the invariant culture, matching how ValueAdd writes
                    // CREATETIME.
                    ObscuredPrefs.SetFloat(T[1], float.Parse(T[2], CultureInfo.InvariantCulture));
                    break;
                case ("BOOL"):
                    // bool.Parse accepts the True and False text produced when ValueAdd
                    // concatenates a bool into the string.
                    ObscuredPrefs.SetBool(T[1], bool.Parse(T[2]));
                    break;

            }
            // Prefs are flushed after each record, not once at the end.
            ObscuredPrefs.Save();

        }
    }

    /// <summary>
    /// Builds the save text from the current ObscuredPrefs values as TYPE#KEY#VALUE records joined
    /// by '@'. An absent key is written with the default given to its getter, so a restore stores
    /// that default as a real value; for example, an absent Artifact3 is saved and restored as
    /// 1000. The type tag must match the getter used, because ValueCut picks the setter and the
    /// parser from it.
    /// </summary>
    string ValueAdd()
    {

        string TT = "LONG#COIN#";

        long COIN = ObscuredPrefs.GetLong("COIN", 0);
        TT = TT + COIN;

        TT = TT + "@" + "INT#RankMonsterCount#";
        int RankMonsterCount = ObscuredPrefs.GetInt("RankMonsterCount", 0);
        TT = TT + RankMonsterCount;

        TT = TT + "@" + "INT#RankThrowCount#";
        int RankThrowCount = ObscuredPrefs.GetInt("RankThrowCount", 0);
        TT = TT + RankThrowCount;

        TT = TT + "@" + "INT#RankTimeCount#";
        int RankTimeCount = ObscuredPrefs.GetInt("RankTimeCount", 0);
        TT = TT + RankTimeCount;

        TT = TT + "@" + "INT#ArtifactMiniGameTime#";
        int ArtifactMiniGameTime = ObscuredPrefs.GetInt("ArtifactMiniGameTime", 0);
        TT = TT + ArtifactMiniGameTime;

        TT = TT + "@" + "INT#RUBY#";
        int RUBY = ObscuredPrefs.GetInt("RUBY", 0);
        TT = TT + RUBY;

        TT = TT + "@" + "INT#TUTORIAL#";
        int TUTORIAL = ObscuredPrefs.GetInt("TUTORIAL", 0);
        TT = TT + TUTORIAL;

        TT = TT + "@" + "INT#ArtifactAutoAttackTime#";
        int ArtifactAutoAttackTime = ObscuredPrefs.GetInt("ArtifactAutoAttackTime", 0);
        TT = TT + ArtifactAutoAttackTime;

        // The key is built by concatenation, so these records are ADSTIMECOUNT1 and ADSTIMECOUNT0,
        // each defaulting to 300.
        TT = TT + "@" + "INT#ADSTIMECOUNT" + 1 + "#"
               + ObscuredPrefs.GetInt("ADSTIMECOUNT" + 1, 300);
        TT = TT + "@" + "INT#ADSTIMECOUNT" + 0 + "#"
              + ObscuredPrefs.GetInt("ADSTIMECOUNT" + 0, 300);
        // These timers default to 600 when never set, and the boss flags below default to false.
        TT = TT + "@" + "INT#MiniGameTime#" + ObscuredPrefs.GetInt("MiniGameTime", 600);
        TT = TT + "@" + "INT#ShieldSlimeBossTime#" + ObscuredPrefs.GetInt("ShieldSlimeBossTime", 600);
        TT = TT + "@" + "INT#SlimeBossTime#" + ObscuredPrefs.GetInt("SlimeBossTime", 600);
        TT = TT + "@" + "INT#DinoBossTime#" + ObscuredPrefs.GetInt("DinoBossTime", 600);
        TT = TT + "@" + "INT#HideDinoBossTime#" + ObscuredPrefs.GetInt("HideDinoBossTime", 600);
        TT = TT + "@" + "INT#ChangeMonBossTime#" + ObscuredPrefs.GetInt("ChangeMonBossTime", 600);
        TT = TT + "@" + "INT#AlienBossTime#" + ObscuredPrefs.GetInt("AlienBossTime", 600);
        TT = TT + "@" + "INT#WhaleBossTime#" + ObscuredPrefs.GetInt("WhaleBossTime", 600);

        TT = TT + "@" + "INT#CREATECOUNT#" + ObscuredPrefs.GetInt("CREATECOUNT", 0);
        TT = TT + "@" + "INT#CREATEMAXCOUNT#" + ObscuredPrefs.GetInt("CREATEMAXCOUNT", 5);

        TT = TT + "@" + "INT#ArtifactFastGrow#" + ObscuredPrefs.GetInt("ArtifactFastGrow", 0);
        TT = TT + "@" + "INT#ArtifactPublicDamage#" + ObscuredPrefs.GetInt("ArtifactPublicDamage", 0);
        TT = TT + "@" + "INT#ArtifactDamage#" + ObscuredPrefs.GetInt("ArtifactDamage", 0);
        TT = TT + "@" + "INT#ArtifactCoin#" + ObscuredPrefs.GetInt("ArtifactCoin", 0);
        TT = TT + "@" + "INT#ArtifactCriticalDamage#" + ObscuredPrefs.GetInt("ArtifactCriticalDamage", 0);
        TT = TT + "@" + "INT#ArtifactCriticalPersent#" + ObscuredPrefs.GetInt("ArtifactCriticalPersent", 0);
        TT = TT + "@" + "INT#ArtifactMonsterHp#" + ObscuredPrefs.GetInt("ArtifactMonsterHp", 0);
        TT = TT + "@" + "INT#ArtifactShadow#" + ObscuredPrefs.GetInt("ArtifactShadow", 0);

        TT = TT + "@" + "INT#criticalPersentPRICE#" + ObscuredPrefs.GetInt("criticalPersentPRICE", 0);
        TT = TT + "@" + "INT#criticalDamagePRICE#" + ObscuredPrefs.GetInt("criticalDamagePRICE", 0);
        TT = TT + "@" + "INT#coinPersentPRICE#" + ObscuredPrefs.GetInt("coinPersentPRICE", 0);
        TT = TT + "@" + "INT#damagePersentPRICE#" + ObscuredPrefs.GetInt("damagePersentPRICE", 0);
        TT = TT + "@" + "INT#golddamagePersentPRICE#" + ObscuredPrefs.GetInt("golddamagePersentPRICE", 0);
        TT = TT + "@" + "INT#goldcoinPersentPRICE#" + ObscuredPrefs.GetInt("goldcoinPersentPRICE", 0);
        TT = TT + "@" + "INT#goldcriticalPersentPRICE#" + ObscuredPrefs.GetInt("goldcriticalPersentPRICE", 0);
        TT = TT + "@" + "INT#goldcriticalDamagePRICE#" + ObscuredPrefs.GetInt("goldcriticalDamagePRICE", 0);


        TT = TT + "@" + "INT#SHURIKENMAXCOUNT#" + ObscuredPrefs.GetInt("SHURIKENMAXCOUNT", 5);
        TT = TT + "@" + "INT#SHURIKENMAXCOUNTRUBY#" + ObscuredPrefs.GetInt("SHURIKENMAXCOUNTRUBY", 0);


        // These price keys were already written above, so ValueCut sets each of them twice with
        // the same value.
        TT = TT + "@" + "INT#golddamagePersentPRICE#" + ObscuredPrefs.GetInt("golddamagePersentPRICE", 0);
        TT = TT + "@" + "INT#goldcoinPersentPRICE#" + ObscuredPrefs.GetInt("goldcoinPersentPRICE", 0);
        TT = TT + "@" + "INT#damagePersentPRICE#" + ObscuredPrefs.GetInt("damagePersentPRICE", 0);
        TT = TT + "@" + "INT#coinPersentPRICE#" + ObscuredPrefs.GetInt("coinPersentPRICE", 0);

        TT = TT + "@" + "INT#criticalDamagePRICE#" + ObscuredPrefs.GetInt("criticalDamagePRICE", 0);
        TT = TT + "@" + "INT#goldcriticalDamagePRICE#" + ObscuredPrefs.GetInt("goldcriticalDamagePRICE", 0);

        TT = TT + "@" + "INT#criticalPersentPRICE#" + ObscuredPrefs.GetInt("criticalPersentPRICE", 0);
        TT = TT + "@" + "INT#goldcriticalPersentPRICE#" + ObscuredPrefs.GetInt("goldcriticalPersentPRICE", 0);

        TT = TT + "@" + "INT#fastGrowPRICE#" + ObscuredPrefs.GetInt("fastGrowPRICE", 0);
        TT = TT + "@" + "INT#rubyBoxPRICE#" + ObscuredPrefs.GetInt("rubyBoxPRICE", 0);
        TT = TT + "@" + "INT#autoCreatePRICE#" + ObscuredPrefs.GetInt("autoCreatePRICE", 0);
        TT = TT + "@" + "INT#margnetPRICE#" + ObscuredPrefs.GetInt("margnetPRICE", 0);
        TT = TT + "@" + "INT#createMaxCountPRICE#" + ObscuredPrefs.GetInt("createMaxCountPRICE", 0);
        TT = TT + "@" + "INT#shurikenMaxCountPRICE#" + ObscuredPrefs.GetInt("shurikenMaxCountPRICE", 0);
        TT = TT + "@" + "INT#shurikenMaxCountRubyPRICE#" + ObscuredPrefs.GetInt("shurikenMaxCountRubyPRICE", 0);
        TT = TT + "@" + "INT#createTimePRICE#" + ObscuredPrefs.GetInt("createTimePRICE", 0);

        TT = TT + "@" + "INT#FASTGROWPERSENT#" + ObscuredPrefs.GetInt("FASTGROWPERSENT", 0);
        // HACK travels with the save, so a restore also brings back the value that LeaderBoardBtn
        // checks before posting scores.
        TT = TT + "@" + "INT#HACK#" + ObscuredPrefs.GetInt("HACK", 0);

        TT = TT + "@" + "INT#QuestBasicShurikenCount#" + ObscuredPrefs.GetInt("QuestBasicShurikenCount", 0);
        TT = TT + "@" + "INT#QuestIntermediateShurikenCount#" + ObscuredPrefs.GetInt("QuestIntermediateShurikenCount", 0);
        TT = TT + "@" + "INT#QuestAdvancedShurikenCount#" + ObscuredPrefs.GetInt("QuestAdvancedShurikenCount", 0);

        TT = TT + "@" + "INT#QuestBasicMonsterCount#" + ObscuredPrefs.GetInt("QuestBasicMonsterCount", 0);
        TT = TT + "@" + "INT#QuestIntermediateMonsterCount#" + ObscuredPrefs.GetInt("QuestIntermediateMonsterCount", 0);
        TT = TT + "@" + "INT#QuestAdvancedMonsterCount#" + ObscuredPrefs.GetInt("QuestAdvancedMonsterCount", 0);

        TT = TT + "@" + "INT#QuestBasicThrowCount#" + ObscuredPrefs.GetInt("QuestBasicThrowCount", 0);
        TT = TT + "@" + "INT#QuestIntermediateThrowCount#" + ObscuredPrefs.GetInt("QuestIntermediateThrowCount", 0);
        TT = TT + "@" + "INT#QuestAdvancedThrowCount#" + ObscuredPrefs.GetInt("QuestAdvancedThrowCount", 0);

        TT = TT + "@" + "INT#QuestBasicTimeCount#" + ObscuredPrefs.GetInt("QuestBasicTimeCount", 0);
        TT = TT + "@" + "INT#QuestIntermediateTimeCount#" + ObscuredPrefs.GetInt("QuestIntermediateTimeCount", 0);
        TT = TT + "@" + "INT#QuestAdvancedTimeCount#" + ObscuredPrefs.GetInt("QuestAdvancedTimeCount", 0);

        TT = TT + "@" + "INT#Language#" + ObscuredPrefs.GetInt("Language", 0);

        // CREATETIME is written in the invariant culture so its decimal point matches ValueCut's
        // float parse. It defaults to 7.
        TT = TT + "@" + "FLOAT#CREATETIME#" + ObscuredPrefs.GetFloat("CREATETIME", 7).ToString(CultureInfo.InvariantCulture);

        TT = TT + "@" + "BOOL#MiniGame#" + ObscuredPrefs.GetBool("MiniGame", false);
        TT = TT + "@" + "BOOL#ShieldSlimeBoss#" + ObscuredPrefs.GetBool("ShieldSlimeBoss", false);
        TT = TT + "@" + "BOOL#SlimeBoss#" + ObscuredPrefs.GetBool("SlimeBoss", false);
        TT = TT + "@" + "BOOL#DinoBoss#" + ObscuredPrefs.GetBool("DinoBoss", false);
        TT = TT + "@" + "BOOL#HideDinoBoss#" + ObscuredPrefs.GetBool("HideDinoBoss", false);
        TT = TT + "@" + "BOOL#ChangeMonBoss#" + ObscuredPrefs.GetBool("ChangeMonBoss", false);
        TT = TT + "@" + "BOOL#AlienBoss#" + ObscuredPrefs.GetBool("AlienBoss", false);
        TT = TT + "@" + "BOOL#WhaleBoss#" + ObscuredPrefs.GetBool("WhaleBoss", false);

        TT = TT + "@" + "BOOL#ShieldSlimeBossClear#" + ObscuredPrefs.GetBool("ShieldSlimeBossClear", false);
        TT = TT + "@" + "BOOL#SlimeBossClear#" + ObscuredPrefs.GetBool("SlimeBossClear", false);
        TT = TT + "@" + "BOOL#DinoBossClear#" + ObscuredPrefs.GetBool("DinoBossClear", false);
        TT = TT + "@" + "BOOL#HideDinoBossClear#" + ObscuredPrefs.GetBool("HideDinoBossClear", false);
        TT = TT + "@" + "BOOL#ChangeMonBossClear#" + ObscuredPrefs.GetBool("ChangeMonBossClear", false);
        TT = TT + "@" + "BOOL#AlienBossClear#" + ObscuredPrefs.GetBool("AlienBossClear", false);
        TT = TT + "@" + "BOOL#WhaleBossClear#" + ObscuredPrefs.GetBool("WhaleBossClear", false);


        TT = TT + "@" + "BOOL#BlockGameCheck#" + ObscuredPrefs.GetBool("BlockGameCheck", false);
        TT = TT + "@" + "BOOL#DoveGameCheck#" + ObscuredPrefs.GetBool("DoveGameCheck", false);
        TT = TT + "@" + "BOOL#NoAdsBuy#" + ObscuredPrefs.GetBool("NoAdsBuy", false);
        TT = TT + "@" + "BOOL#ISBGM#" + ObscuredPrefs.GetBool("ISBGM", true);
        TT = TT + "@" + "BOOL#ISSFX#" + ObscuredPrefs.GetBool("ISSFX", true);
        TT = TT + "@" + "BOOL#ISTUTO#" + ObscuredPrefs.GetBool("ISTUTO", true);
        TT = TT + "@" + "BOOL#AUTOATTACKONOFF#" + ObscuredPrefs.GetBool("AUTOATTACKONOFF", true);
        TT = TT + "@" + "BOOL#ADS" + 0 + "#" + ObscuredPrefs.GetBool("ADS" + 0, false);
        TT = TT + "@" + "BOOL#ADS" + 1 + "#" + ObscuredPrefs.GetBool("ADS" + 1, false);
        TT = TT + "@" + "BOOL#AttackDouble#" + ObscuredPrefs.GetBool("AttackDouble", false);
        TT = TT + "@" + "BOOL#firstRewoard#" + ObscuredPrefs.GetBool("firstRewoard", true);
        TT = TT + "@" + "BOOL#FirstLink#" + ObscuredPrefs.GetBool("FirstLink", true);
        TT = TT + "@" + "BOOL#MIMICONOFF#" + ObscuredPrefs.GetBool("MIMICONOFF", true);
        TT = TT + "@" + "BOOL#MARGNETONOFF#" + ObscuredPrefs.GetBool("MARGNETONOFF", true);
        TT = TT + "@" + "BOOL#AUTOCREATEONOFF#" + ObscuredPrefs.GetBool("AUTOCREATEONOFF", true);
        TT = TT + "@" + "BOOL#MIMICONOFF#" + ObscuredPrefs.GetBool("MIMICONOFF", true);
        TT = TT + "@" + "BOOL#FASTGROWONOFF#" + ObscuredPrefs.GetBool("FASTGROWONOFF", true);
        TT = TT + "@" + "BOOL#REVIEW#" + ObscuredPrefs.GetBool("REVIEW", true);

        TT = TT + "@" + "BOOL#RubyPackage#" + ObscuredPrefs.GetBool("RubyPackage", false);
        TT = TT + "@" + "BOOL#RubyPackage3000#" + ObscuredPrefs.GetBool("RubyPackage3000", false);

        // The stage flags run in steps of 10 from Stage10 to Stage470, giving 47 records.
        TT = TT + "@" + "BOOL#Stage10#" + ObscuredPrefs.GetBool("Stage10", false);
        TT = TT + "@" + "BOOL#Stage20#" + ObscuredPrefs.GetBool("Stage20", false);
        TT = TT + "@" + "BOOL#Stage30#" + ObscuredPrefs.GetBool("Stage30", false);
        TT = TT + "@" + "BOOL#Stage40#" + ObscuredPrefs.GetBool("Stage40", false);
        TT = TT + "@" + "BOOL#Stage50#" + ObscuredPrefs.GetBool("Stage50", false);
        TT = TT + "@" + "BOOL#Stage60#" + ObscuredPrefs.GetBool("Stage60", false);
        TT = TT + "@" + "BOOL#Stage70#" + ObscuredPrefs.GetBool("Stage70", false);
        TT = TT + "@" + "BOOL#Stage80#" + ObscuredPrefs.GetBool("Stage80", false);
        TT = TT + "@" + "BOOL#Stage90#" + ObscuredPrefs.GetBool("Stage90", false);
        TT = TT + "@" + "BOOL#Stage100#" + ObscuredPrefs.GetBool("Stage100", false);
        TT = TT + "@" + "BOOL#Stage110#" + ObscuredPrefs.GetBool("Stage110", false);
        TT = TT + "@" + "BOOL#Stage120#" + ObscuredPrefs.GetBool("Stage120", false);
        TT = TT + "@" + "BOOL#Stage130#" + ObscuredPrefs.GetBool("Stage130", false);
        TT = TT + "@" + "BOOL#Stage140#" + ObscuredPrefs.GetBool("Stage140", false);
        TT = TT + "@" + "BOOL#Stage150#" + ObscuredPrefs.GetBool("Stage150", false);
        TT = TT + "@" + "BOOL#Stage160#" + ObscuredPrefs.GetBool("Stage160", false);
        TT = TT + "@" + "BOOL#Stage170#" + ObscuredPrefs.GetBool("Stage170", false);
        TT = TT + "@" + "BOOL#Stage180#" + ObscuredPrefs.GetBool("Stage180", false);
        TT = TT + "@" + "BOOL#Stage190#" + ObscuredPrefs.GetBool("Stage190", false);
        TT = TT + "@" + "BOOL#Stage200#" + ObscuredPrefs.GetBool("Stage200", false);
        TT = TT + "@" + "BOOL#Stage210#" + ObscuredPrefs.GetBool("Stage210", false);
        TT = TT + "@" + "BOOL#Stage220#" + ObscuredPrefs.GetBool("Stage220", false);
        TT = TT + "@" + "BOOL#Stage230#" + ObscuredPrefs.GetBool("Stage230", false);
        TT = TT + "@" + "BOOL#Stage240#" + ObscuredPrefs.GetBool("Stage240", false);
        TT = TT + "@" + "BOOL#Stage250#" + ObscuredPrefs.GetBool("Stage250", false);
        TT = TT + "@" + "BOOL#Stage260#" + ObscuredPrefs.GetBool("Stage260", false);
        TT = TT + "@" + "BOOL#Stage270#" + ObscuredPrefs.GetBool("Stage270", false);
        TT = TT + "@" + "BOOL#Stage280#" + ObscuredPrefs.GetBool("Stage280", false);
        TT = TT + "@" + "BOOL#Stage290#" + ObscuredPrefs.GetBool("Stage290", false);
        TT = TT + "@" + "BOOL#Stage300#" + ObscuredPrefs.GetBool("Stage300", false);
        TT = TT + "@" + "BOOL#Stage310#" + ObscuredPrefs.GetBool("Stage310", false);
        TT = TT + "@" + "BOOL#Stage320#" + ObscuredPrefs.GetBool("Stage320", false);
        TT = TT + "@" + "BOOL#Stage330#" + ObscuredPrefs.GetBool("Stage330", false);
        TT = TT + "@" + "BOOL#Stage340#" + ObscuredPrefs.GetBool("Stage340", false);
        TT = TT + "@" + "BOOL#Stage350#" + ObscuredPrefs.GetBool("Stage350", false);
        TT = TT + "@" + "BOOL#Stage360#" + ObscuredPrefs.GetBool("Stage360", false);
        TT = TT + "@" + "BOOL#Stage370#" + ObscuredPrefs.GetBool("Stage370", false);
        TT = TT + "@" + "BOOL#Stage380#" + ObscuredPrefs.GetBool("Stage380", false);
        TT = TT + "@" + "BOOL#Stage390#" + ObscuredPrefs.GetBool("Stage390", false);
        TT = TT + "@" + "BOOL#Stage400#" + ObscuredPrefs.GetBool("Stage400", false);
        TT = TT + "@" + "BOOL#Stage410#" + ObscuredPrefs.GetBool("Stage410", false);
        TT = TT + "@" + "BOOL#Stage420#" + ObscuredPrefs.GetBool("Stage420", false);
        TT = TT + "@" + "BOOL#Stage430#" + ObscuredPrefs.GetBool("Stage430", false);
        TT = TT + "@" + "BOOL#Stage440#" + ObscuredPrefs.GetBool("Stage440", false);
        TT = TT + "@" + "BOOL#Stage450#" + ObscuredPrefs.GetBool("Stage450", false);
        TT = TT + "@" + "BOOL#Stage460#" + ObscuredPrefs.GetBool("Stage460", false);
        TT = TT + "@" + "BOOL#Stage470#" + ObscuredPrefs.GetBool("Stage470", false);



        // The per-item loops take their sizes from the scene arrays. An index past the current
        // array length is not saved, so a restore leaves that key untouched.
        for (int i = 0; i < pf.shurikenPrefab.Length; i++)
        {
            TT = TT + "@" + "INT#" + "ShurikenLV" + i + "#"
                + ObscuredPrefs.GetInt("ShurikenLV" + i, 0);
        }

        for (int j = 0; j < pf.shurikenPrefab.Length; j++)
        {
            TT = TT + "@" + "INT#" + "Shuriken" + j + "#"
                + ObscuredPrefs.GetInt("Shuriken" + j, 0);
        }

        // Artifact counts default to 1000 and ArtifactD values to 0.
        for (int l = 0; l < am.artifactSprite.Length; l++)
        {
            TT = TT + "@" + "INT#" + "Artifact" + l + "#"
                + ObscuredPrefs.GetInt("Artifact" + l, 1000);
        }

        for (int l = 0; l < am.artifactSprite.Length; l++)
        {
            TT = TT + "@" + "INT#" + "ArtifactD" + l + "#"
                + ObscuredPrefs.GetInt("ArtifactD" + l, 0);
        }

        for (int i = 0; i < pf.shurikenPrefab.Length; i++)
        {
            TT = TT + "@" + "BOOL#" + "BOOLShuriken" + i + "#"
                + ObscuredPrefs.GetBool("BOOLShuriken" + i, false);
        }

        for (int i = 0; i < pf.dogamMonsterImage.Length; i++)
        {
            TT = TT + "@" + "BOOL#" + "BOOLMonster" + i + "#"
                + ObscuredPrefs.GetBool("BOOLMonster" + i, false);
        }

        for (int i = 0; i < gm.giftBtn.Length; i++)
        {
            TT = TT + "@" + "BOOL#" + "Gift" + i + "#"
                + ObscuredPrefs.GetBool("Gift" + i, false);
        }

        return TT;
    }

    /// <summary>
    /// Starts a load. InitStart resets slot0 and the platform, the flow is marked as a read, and
    /// the select UI opens showing at most one slot with creating and deleting turned off, so only
    /// an existing save can be picked.
    /// </summary>
    public void Load()
    {
        InitStart();

        isSaving = false;
        ((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Select Slot to Load",
            1,
            false,
            false,
            SavedGameSelected);
    }

    /// <summary>
    /// Packs the prefs into slot0 only after InitStart, because InitStart replaces slot0 and would
    /// drop data set before it. This select UI allows creating a new slot and deleting one.
    /// </summary>
    public void Save()
    {
        InitStart();

        slot0.Data = ValueAdd().ToString();
        isSaving = true;
        ((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Select Slot to Save",
            1,
            true,
            true,
            SavedGameSelected);
    }

    /// <summary>
    /// Runs when the select UI closes. Both the save and the load path show the popup with the
    /// notice button disabled, then open the file from cache or network, resolving any conflict
    /// toward the version with the longest played time. A cancel or error is only logged, and the
    /// popup is not shown.
    /// </summary>
    public void SavedGameSelected(SelectUIStatus _status, ISavedGameMetadata _game)
    {
        if (_status == SelectUIStatus.SavedGameSelected)
        {
            string filename = _game.Filename;
            if (isSaving)
            {
                // A slot with no file name gets one from "save" followed by
                // DateTime.Now.ToBinary(), a long integer, so each new save name differs by time.
                if (filename == null || filename.Length == 0)
                {
                    // generate timestamp name
                    filename = "save" + System.DateTime.Now.ToBinary();
                }
            }

            // Opening the file using the Saved Game api.
            if (isSaving)
            {
                // The button is disabled before the open call and stays inert until
                // SavedGameOpened, SavedGameLoaded or SavedGameWritten enables it again.
                cloudNotice.interactable = false;

                slot0.State = "Saving to " + filename;
                cloudNoticePopup.SetActive(true);
                cloudNoticeText.text = LanguageManager.Instance.GetTextValue("SAVING TO CLOUD");
            }
            else
            {
                cloudNotice.interactable = false;

                slot0.State = "Loading from " + filename;
                cloudNoticePopup.SetActive(true);
                cloudNoticeText.text = LanguageManager.Instance.GetTextValue("CONNECTING TO CLOUD…");
            }
            ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename,
                DataSource.ReadCacheOrNetwork,
                ConflictResolutionStrategy.UseLongestPlaytime,
                SavedGameOpened);
        }
        else
        {
            // handle cancel or error
            Debug.LogWarning("Error selecting save game: " + _status);
        }
    }

    /// <summary>
    /// On success, a save serializes slot0 and commits it with new metadata, ending in
    /// SavedGameWritten; a load reads the bytes, ending in SavedGameLoaded. On failure, the notice
    /// button is enabled again and the failure text is shown, with nothing written or read.
    /// </summary>
    public void SavedGameOpened(SavedGameRequestStatus _status, ISavedGameMetadata _game)
    {
        if (_status == SavedGameRequestStatus.Success)
        {
            if (isSaving)
            {
                slot0.State = "Opened, now writing";

                // handle reading or writing of saved game.
                byte[] data = slot0.ToBytes();

                // The played time written to metadata is the game's own play time, the seconds
                // TimeManager counts across sessions; slot0 is new on every save. UseLongestPlaytime
                // compares this value when two versions conflict.
                TimeSpan totalPlaytime = TimeSpan.FromSeconds(TimeManager.Instance.RankTimeCount);
                SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();
                // The description embeds DateTime.Now in the current culture's default text
                // format.
                builder = builder.WithUpdatedPlayedTime(totalPlaytime).WithUpdatedDescription("Saved Game at " + DateTime.Now);
                SavedGameMetadataUpdate updatedMetadata = builder.Build();

                ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(_game, updatedMetadata, data,
                    SavedGameWritten);
            }
            else
            {
                // Reading goes through ReadBinaryData, whose callback receives the raw bytes and a
                // status.
                slot0.State = "Opened, reading...";
                // handle reading
                ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(_game,
                    SavedGameLoaded);
            }
        }
        else
        {
            // handle error
            Debug.LogWarning("Error opening game: " + _status);
            cloudNotice.interactable = true;
            cloudNoticeText.text = LanguageManager.Instance.GetTextValue("CLOUD SAVE FAILED…");
        }
    }

    /// <summary>
    /// A load goes ahead only when the read succeeds and FromBytes also parses the bytes. The
    /// parsed record then replaces slot0, and ValueCut writes all its keys before TimeManager and
    /// ShurikenDataManager load. Those loads therefore run after the restored values are in
    /// ObscuredPrefs.
    /// </summary>
    public void SavedGameLoaded(SavedGameRequestStatus _status, byte[] _data)
    {
        GameData loaded = _status == SavedGameRequestStatus.Success ? GameData.FromBytes(_data) : null;
        if (loaded != null)
        {
            slot0 = loaded;
            ValueCut(slot0.Data);
            TimeManager.Instance.Load();
            ShurikenDataManager.Instance.Load();

            // Starts the load cooldown. It sets the flag TimeCount watches, sets TimeManager's
            // CloudTime to 7200 and saves TimeManager, locks the load button and flushes prefs.
            // TitleScene is then loaded, so play restarts from the title with the restored values.
            ObscuredPrefs.SetBool("CloudTimeBool", true);
            TimeManager.Instance.CloudTime = 7200f;
            TimeManager.Instance.Save();
            cloudLoadBtn.interactable = false;
            ObscuredPrefs.Save();
            SceneManager.LoadScene("TitleScene");
        }
        else
        {
            // handle error
            Debug.LogWarning("Error reading game: " + _status);
            // A failed read, or bytes that are no saved game, restore nothing and start no
            // cooldown; the popup button comes back so the player can close it.
            cloudNotice.interactable = true;
            cloudNoticeText.text = LanguageManager.Instance.GetTextValue("CLOUD SAVE FAILED…");
        }
    }

    /// <summary>
    /// Ends a save. Either way, the notice button is enabled again and the popup shows the success
    /// or failure text; slot0's status records only a success.
    /// </summary>
    public void SavedGameWritten(SavedGameRequestStatus _status, ISavedGameMetadata _game)
    {
        if (_status == SavedGameRequestStatus.Success)
        {
            slot0.State = ("Saved!");
            cloudNotice.interactable = true;
            cloudNoticeText.text = LanguageManager.Instance.GetTextValue("CLOUD SAVE SUCCESS!");
        }
        else
        {
            // handle error
            Debug.LogWarning("Error saving game: " + _status);
            cloudNotice.interactable = true;
            cloudNoticeText.text = LanguageManager.Instance.GetTextValue("CLOUD SAVE FAILED…");
        }
    }
}
