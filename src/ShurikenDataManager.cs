using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Keeps the make charges and the star caps across scene loads. It is made on first use, so it
/// loads after Prefs.Awake has granted the first-run charges.
/// </summary>
public class ShurikenDataManager : MonoBehaviour
{
    static ShurikenDataManager instance;

    public ObscuredInt CreateCount;
    public ObscuredInt ShurikenMaxCount;
    public ObscuredInt ShurikenMaxCountRuby;

    public static ShurikenDataManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = new GameObject("ShurikenDataManager");
                DontDestroyOnLoad(obj);
                instance = obj.AddComponent<ShurikenDataManager>();
            }
            return instance;
        }
    }

    void Awake()
    {
        Load();
    }

    public void Load()
    {
        CreateCount = ObscuredPrefs.GetInt("CREATECOUNT", 0);
        ShurikenMaxCount = ObscuredPrefs.GetInt("SHURIKENMAXCOUNT", 5);
        ShurikenMaxCountRuby = ObscuredPrefs.GetInt("SHURIKENMAXCOUNTRUBY", 0);
    }

    void OnDisable()
    {
        Save();
    }

    public void Save()
    {
        ObscuredPrefs.SetInt("CREATECOUNT", CreateCount);
        ObscuredPrefs.SetInt("SHURIKENMAXCOUNT", ShurikenMaxCount);
        ObscuredPrefs.SetInt("SHURIKENMAXCOUNTRUBY", ShurikenMaxCountRuby);
        ObscuredPrefs.Save();
    }
}
