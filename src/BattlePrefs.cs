/*
 * Stores coin and ruby balances and other counters in ObscuredPrefs and shows the two balances in
 * UI text. Each counter method reads the value under a key, adds or subtracts, writes it back and
 * saves at once. Start fills only the coin text, and no counter method refreshes either text, so
 * callers must call CoinCreate or RubyCreate again after a change.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattlePrefs : MonoBehaviour {

    public Text coinText;
    public Text rubyText;

	void Start () {
        CoinCreate();
	}

    public void CoinCreate()
    {
        // The "n0" format adds group separators and no decimals, so 1234567 shows as "1,234,567"
        // in an English culture; a missing key shows 0.
        coinText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetLong("COIN", 0).ToString("n0");
    }
    public void RubyCreate()
    {
        rubyText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("RUBY", 0).ToString("n0");
    }
    public void CountPlusLong(string tag, long num)
    {
        // A missing key reads as 0, so a first call with 5 stores 5.
        long count = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetLong(tag, 0);
        count += num;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetLong(tag, count);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Save();
    }
    public void CountSubLong(string tag, long num)
    {
        long count = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetLong(tag, 0);
        count -= num;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetLong(tag, count);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Save();
    }
    public void CountPlus(string tag, int num)
    {
        int count = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(tag, 0);
        count += num;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt(tag, count);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Save();
    }
    public void CountSub(string tag, int num)
    {
        // Nothing keeps the result at or above zero, so 3 minus 5 stores -2.
        int count = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(tag, 0);
        count -= num;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt(tag, count);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Save();
    }
}
