/*
 * Refills shuriken creation charges over time and spends one charge per spawned shuriken. Update
 * advances a cooldown gauge that adds a charge each time createTime elapses, up to createMaxCount.
 * InstantiateShuriken spends a charge only when pf's shuriken count is below the combined cap held
 * by ShurikenDataManager. Otherwise it flashes a text as feedback. Charges live in
 * ShurikenDataManager.Instance.CreateCount, and the limits come from ObscuredPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

public class ShurikenCreate : MonoBehaviour
{
    public SoundManager sm;
    public GameObject shuriken0;

    Prefs pf;
    public Transform createPos;

    /// <summary>
    /// Charge cap, cooldown elapsed and cooldown length, defaulting to 5 charges and 7 seconds when
    /// nothing is stored.
    /// </summary>
    ObscuredInt createMaxCount;
    ObscuredFloat time = 0f;
    ObscuredFloat createTime;
    public Image shurikenCooltime;
    public Text shurikenCountText;
    public Text shurikenGetText;

    private void Awake()
    {
        // Prefs is found on the object tagged "MainManager", which must exist when Awake runs.
        pf = GameObject.FindWithTag("MainManager").GetComponent<Prefs>();
    }

    void Start()
    {
        CreateReset();
        CreateTextUpdate();   
    }

    void Update()
    {
        Cooltime();
    }

    /// <summary>
    /// Rereads the cap and cooldown length from ObscuredPrefs.
    /// </summary>
    public void CreateReset()
    {
        createMaxCount = ObscuredPrefs.GetInt("CREATEMAXCOUNT", 5);
        createTime = ObscuredPrefs.GetFloat("CREATETIME", 7f);
    }

    public void CreateTextUpdate()
    {
        shurikenCountText.text = "(" + ShurikenDataManager.Instance.CreateCount + " / " + createMaxCount + ")";
    }

    /// <summary>
    /// Below the cap, the gauge fills as time/createTime (3.5 of 7 seconds gives 0.5), and once
    /// time passes createTime it resets and one charge is added. At the cap the gauge stays full
    /// and time stops advancing.
    /// </summary>
    private void Cooltime()
    {
        if (ShurikenDataManager.Instance.CreateCount >= createMaxCount)
        {
            shurikenCooltime.fillAmount = 1f;
        }
        else
        {
            if (time <= createTime)
            {
                time += Time.deltaTime;
                shurikenCooltime.fillAmount = time / createTime;
            }
            else
            {
                time = 0;
                ShurikenDataManager.Instance.CreateCount += 1;
                CreateTextUpdate();
            }
        }
    }

    /// <summary>
    /// A shuriken is spawned only with a charge left and pf.shurikenCount below ShurikenMaxCount +
    /// ShurikenMaxCountRuby.
    /// </summary>
    public void InstantiateShuriken(bool textCheck)
    {
        if (ShurikenDataManager.Instance.CreateCount > 0)
        {
            if (pf.shurikenCount < ShurikenDataManager.Instance.ShurikenMaxCount + ShurikenDataManager.Instance.ShurikenMaxCountRuby)
            {
                ShurikenDataManager.Instance.CreateCount -= 1;

                GameObject createShuriken = Instantiate(shuriken0, new Vector2(createPos.position.x, createPos.position.y), Quaternion.identity) as GameObject;
                // This local tween duration, between 0.5 and 0.9 seconds, hides the cooldown field
                // of the same name.
                float time = UnityEngine.Random.Range(0.5f, 0.9f);
                // The shuriken moves to a random point with x in [-2, 2] and y in [-2, 0.4] while
                // spinning 800 degrees about z.
                createShuriken.transform.DOMove(new Vector2(Random.Range(-2f, 2f), Random.Range(-2f, 0.4f)), time);
                createShuriken.transform.DOLocalRotate(Vector3.forward * 800f, time, RotateMode.FastBeyond360);

                pf.shurikenList.Add(createShuriken);
                pf.CountPlus("Shuriken0", 1);
                pf.shurikenCount++;
                pf.ShurikenCountText();
                CreateTextUpdate();
                sm.CreateSound();

                // The first shuriken seen with a given tag stores a per-tag flag and calls
                // pf.DogamCreate, so that call happens only once per tag.
                var key = "BOOL" + createShuriken.tag;
                var isDogam = ObscuredPrefs.GetBool(key, false);

                if (isDogam == false)
                {
                    isDogam = true;
                    ObscuredPrefs.SetBool(key, isDogam);
                    ObscuredPrefs.Save();
                    pf.DogamCreate();
                }
            }
            else
            {
                StartCoroutine(ShurikenFail(shurikenGetText));
                // The popup appears only when textCheck is true and ShurikenMaxCount is not 30.
                // The flash above runs in every case.
                if (textCheck && ShurikenDataManager.Instance.ShurikenMaxCount != 30)
                {
                    pf.PopupBarCreate(Color.gray, LanguageManager.Instance.GetTextValue("YOU'VE REACHED THE MAX SHURIKENS"));
                }
            }
        }
        else
        {
            StartCoroutine(ShurikenFail2(shurikenCountText));
        }
    }


    /// <summary>
    /// Flashes red, white, red at 0.1 second steps and ends black.
    /// </summary>
    public IEnumerator ShurikenFail(Text t)
    {
        t.color = Color.red;
        yield return new WaitForSeconds(.1f);
        t.color = Color.white;
        yield return new WaitForSeconds(.1f);
        t.color = Color.red;
        yield return new WaitForSeconds(.1f);
        t.color = Color.black;

    }

    /// <summary>
    /// Same flash, but it ends white.
    /// </summary>
    public IEnumerator ShurikenFail2(Text t)
    {
        t.color = Color.red;
        yield return new WaitForSeconds(.1f);
        t.color = Color.white;
        yield return new WaitForSeconds(.1f);
        t.color = Color.red;
        yield return new WaitForSeconds(.1f);
        t.color = Color.white;

    }


}
