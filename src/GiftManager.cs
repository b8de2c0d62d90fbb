/*
 * Records which of ten one-time gifts have been claimed, keeping a flag per gift in ObscuredPrefs
 * under "Gift" plus its index. It disables claimed buttons and shows a notice while any gift is
 * unclaimed. Claiming spawns a ruby at that gift's position, tweens it to the ruby UI and hands it
 * to the item manager's coroutine with the award amount.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine.UI;

public class GiftManager : MonoBehaviour
{
    public Prefs pf;
    public ItemManager im;
    public GameObject ruby;
    public Button[] giftBtn;
    public GameObject[] giftBtnOff;
    public Transform[] rubyPos;
    public GameObject notice;



    void Start()
    {
        GiftCheck();
    }

    public void GiftGet(int i)
    {
        // The flag is written before the ruby is spawned, so the GiftCheck call at the end already
        // sees this gift as claimed and disables its button.
        ObscuredPrefs.SetBool("Gift" + i, true);
        // Index 6 awards 200; indices 1, 3, 7 and 8 award 50; any other index awards 10.
        if (i == 1)
        {
            RubyCreate(rubyPos[i], 50);
        }
        else if(i == 3)
        {
            RubyCreate(rubyPos[i], 50);
        }
        else if(i == 7)
        {
            RubyCreate(rubyPos[i], 50);
        }
        else if(i == 6)
        {
            RubyCreate(rubyPos[i], 200);
        }
        else if(i == 8)
        {
            RubyCreate(rubyPos[i], 50);
        }
        else
        {
            RubyCreate(rubyPos[i], 10);
        }
        GiftCheck();
    }

    public void GiftCheck()
    {
        for (int i = 0; i < giftBtn.Length; i++)
        {
            if (ObscuredPrefs.GetBool("Gift" + i, false) == false)
            {
                giftBtn[i].interactable = true;
                giftBtnOff[i].SetActive(false);
            }
            else
            {
                giftBtn[i].interactable = false;
                giftBtnOff[i].SetActive(true);
            }
        }

        // Indices 0 to 9 are fixed here, so giftBtn needs at least ten entries or this throws.
        if(giftBtn[0].interactable || giftBtn[1].interactable || giftBtn[2].interactable
            || giftBtn[3].interactable || giftBtn[4].interactable || giftBtn[5].interactable
            || giftBtn[6].interactable || giftBtn[7].interactable || giftBtn[8].interactable
            || giftBtn[9].interactable)
        {
            notice.SetActive(true);
        }
        else
        {
            notice.SetActive(false);
        }

    }

    public void RubyCreate(Transform t, int count)
    {
        GameObject item = Instantiate(ruby, t.position, Quaternion.identity) as GameObject;
        // The 0.5-second move uses the same duration that is passed to rubyCtrl.
        item.transform.DOMove(im.rubyUiTr.position, 0.5f);
        StartCoroutine(im.rubyCtrl(item, 0.5f, count));
    }
}
