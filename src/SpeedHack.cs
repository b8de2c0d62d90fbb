/*
 * Survives scene loads and starts speed hack detection once; when a speed hack is found it waits
 * three seconds, adds one to a saved "HACK" counter, freezes time and quits.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;


public class SpeedHack : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        SpeedHackDetector.StartDetection(OnSpeedHackDetected);
    }

    void OnSpeedHackDetected()
    {
        StartCoroutine(HackOut());
    }

    IEnumerator HackOut() {  

        yield return new WaitForSeconds(3);
        ObscuredPrefs.SetInt("HACK", ObscuredPrefs.GetInt("HACK", 0) + 1);
        ObscuredPrefs.Save();
        Time.timeScale = 0;
        // Uses a real-time wait because timeScale 0 would stop a scaled wait from ever ending.
        yield return new WaitForSecondsRealtime(0.1f);
        Application.Quit();
    }
}
