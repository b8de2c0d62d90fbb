// Stand-in for the game's AdMob ad component (the scene object "Admob"), ads not rebuilt: it shows a
// banner from Start unless no-ads was bought, counts the interstitials AdmobShow shows, and AdmobStop
// takes the banner off (the no-ads purchase); both log. Nothing is shown and nothing is fetched.
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class AdMob : MonoBehaviour
{
    /// <summary>How many interstitials have been shown.</summary>
    public int interstitialsShown;

    /// <summary>True while the banner is showing.</summary>
    public bool bannerShown;

    void Start()
    {
        bannerShown = !ObscuredPrefs.GetBool("NoAdsBuy", false);
    }

    public void AdmobShow()
    {
        interstitialsShown++;
        Debug.Log("AdMob: interstitial " + interstitialsShown + " shown");
    }

    public void AdmobStop()
    {
        bannerShown = false;
        Debug.Log("AdMob: banner off");
    }
}
