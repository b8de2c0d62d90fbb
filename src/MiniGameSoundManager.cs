using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;
using SmartLocalization;

/// <summary>
/// 미니게임 사운드 담당 코드
/// </summary>
public class MiniGameSoundManager : MonoBehaviour
{
    /// <summary>
    /// 쿠나이 터질 때 사운드
    /// </summary>
    public AudioClip shurikenCreateSound;
    /// <summary>
    /// 버튼 누를 때 나오는 사운드
    /// </summary>
    public AudioClip buyBtn;
    /// <summary>
    /// 루비 획득에 있어서의 사운드
    /// </summary>
    public AudioClip rubySound;
    /// <summary>
    /// Avaudio -> SFXAS 관리
    /// </summary>
    public AudioSource SFXAS;
    /// <summary>
    /// Audio -> AS ( BackGround ) 관리
    /// </summary>
    public AudioSource AS;
    public void Start()
    {
        StartSetting();
    }
    /// <summary>
    /// ObscuredPrfes를 이용하여 각각에 맞는 사운드 여부를 체크해주는 함수
    /// </summary>
    void StartSetting()
    {
        // The saved values are written back only when they are false, so a missing key is treated
        // as on and is not saved.
        ObscuredBool bgm = ObscuredPrefs.GetBool("ISBGM", true);
        if (bgm == false)
        {
            ObscuredPrefs.SetBool("ISBGM", bgm);
            AS.Pause();
        }
        ObscuredBool sfx = ObscuredPrefs.GetBool("ISSFX", true);

        if (sfx==false)
        {
            // Effects are muted rather than paused, so the PlayOneShot calls below still run but
            // make no sound.
            SFXAS.mute = true;
            ObscuredPrefs.SetBool("ISSFX", sfx);
        }
    }

    public void BuyBTN()
    {
        SFXAS.PlayOneShot(buyBtn);
    }

    public void ShurikenCreateSound()
    {
        SFXAS.PlayOneShot(shurikenCreateSound);
    }

    public void RubySound()
    {
        SFXAS.PlayOneShot(rubySound);
    }
}
