/*
 * Stores the background music and sound effect on/off choices in ObscuredPrefs under "ISBGM" and
 * "ISSFX", and shows them on two audio sources and two pairs of toggle icons. Start restores the
 * saved choices, and the two button handlers flip them. Index 1 of bgmSr and sfxSr marks "off" and
 * index 0 marks "on". The one-shot methods all play through SFXAS, so muting it silences every one
 * of them.
 */
using UnityEngine; 
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class SoundManager : MonoBehaviour
{

    public ItemManager im;

    public AudioClip buyBtn;
    public AudioClip createSound;
    public AudioClip levelUpSound;
    public AudioClip diaSound;


    bool isBGM;
    bool isSfx;

    public AudioSource SFXAS;    //사운드 이펙트(파열 효과) 등등
    public AudioSource AS;     //앰비언트(배경 음향)


    public Image bgmSprite;
    public Image bgmSprite2;

    public Sprite[] bgmSr;


    public Image sfxSprite;
    public Image sfxSprite2;

    public Sprite[] sfxSr;

    // Use this for initialization
    void Start()
    {
        StartSetting();
    }

    void StartSetting()
    {


        // A missing key reads as true, so a first launch starts with sound on. Only the off case
        // is applied here; the on case keeps whatever the scene already has.
        isBGM = ObscuredPrefs.GetBool("ISBGM", true);
        if (isBGM == false)
        {
            ObscuredPrefs.SetBool("ISBGM", isBGM);
            AS.Pause();
            bgmSprite.sprite = bgmSr[1];
            bgmSprite2.sprite = bgmSr[1];


        }

        isSfx = ObscuredPrefs.GetBool("ISSFX", true);
        if (isSfx == false)
        {
            SFXAS.mute = true;
            ObscuredPrefs.SetBool("ISSFX", isSfx);
            sfxSprite.sprite = sfxSr[1];
            sfxSprite2.sprite = sfxSr[1];

        }
    }



    public void BGMBtn()
    {
        // Reads the saved flag again instead of using the field, so each press flips the last
        // saved value.
        isBGM = ObscuredPrefs.GetBool("ISBGM", true);


        if (isBGM == true)
        {
            isBGM = false;
            ObscuredPrefs.SetBool("ISBGM", isBGM);
            AS.Pause();
            bgmSprite.sprite = bgmSr[1];
            bgmSprite2.sprite = bgmSr[1];
        }
        else if (isBGM == false)
        {
            isBGM = true;
            ObscuredPrefs.SetBool("ISBGM", isBGM);
            AS.UnPause();
            bgmSprite.sprite = bgmSr[0];
            bgmSprite2.sprite = bgmSr[0];
        }
        // Writes the choice to storage so it is still there after a restart.
        ObscuredPrefs.Save();
    }

    public void SFXBtn()
    {
        isSfx = ObscuredPrefs.GetBool("ISSFX", true);


        if (isSfx == true)
        {
            isSfx = false;
            SFXAS.mute = true;
            ObscuredPrefs.SetBool("ISSFX", isSfx);
            sfxSprite.sprite = sfxSr[1];
            sfxSprite2.sprite = sfxSr[1];
           
        }
        else if (isSfx == false)
        {
            isSfx = true;
            SFXAS.mute = false;
            ObscuredPrefs.SetBool("ISSFX", isSfx);
            sfxSprite.sprite = sfxSr[0];
            sfxSprite2.sprite = sfxSr[0];
           
        }
        ObscuredPrefs.Save();
    }


    public void BuyBTN()
    {
        SFXAS.PlayOneShot(buyBtn);
    }

    public void CreateSound()
    {
        SFXAS.PlayOneShot(createSound);
    }

    public void LevelUpSound()
    {
        SFXAS.PlayOneShot(levelUpSound);
        // A level-up also refreshes the damage text through im.
        im.DamageTextUpdate(); 
    }

    public void DiaSound()
    {
        SFXAS.PlayOneShot(diaSound);
    }
    
}
