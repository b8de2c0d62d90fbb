/*
 * Plays sound effects through one shared AudioSource and, at start, applies the saved music and
 * effects on/off flags, which default to on.
 */
using UnityEngine;

public class BattleSoundManager : MonoBehaviour {
    public AudioClip shurikenAttackSound;
    public AudioClip shurikenThrowSound;
    public AudioClip buyBtn;
    public AudioSource SFXAS;
    
    public AudioSource AS;
    public AudioClip rubySound;

    

    // Use this for initialization
    public void Start()
    {
        StartSetting();
    }
    private void StartSetting()
    {
        // Only a false flag changes anything: music is paused and effects are muted, and the flag
        // is written back unchanged. When the flag is true, both sources keep whatever state they
        // already have.
        bool bgmVolume = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("ISBGM", true);
        if (bgmVolume == false)
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("ISBGM", bgmVolume);
            AS.Pause();
        }
        bool sfxVolume = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("ISSFX", true);
        if (sfxVolume == false)
        {
            SFXAS.mute = true;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("ISSFX", sfxVolume);
        }
    }
    public void BuyBTN()
    {
        // PlayOneShot lets clips overlap on SFXAS at full volume scale, and a muted SFXAS silences
        // every one of them.
        SFXAS.PlayOneShot(buyBtn, 1);
    }
    public void ShurikenAttackSound()
    {
        SFXAS.PlayOneShot(shurikenAttackSound, 1);
    }
    public void ShurikenThrowSound()
    {
        SFXAS.PlayOneShot(shurikenThrowSound, 1);
    }
    public void RubySound()
    {
        SFXAS.PlayOneShot(rubySound, 1);
    }
}
