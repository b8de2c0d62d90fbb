using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Plays the boss scenes' hit sound through a few sources in turn, so hits close together don't
/// cut each other off. Silent while the effect sound (ISSFX) is off.
/// </summary>
public class BattleAudioPool : MonoBehaviour
{
    public AudioClip hitSound;
    public AudioSource[] audioSources;

    int index;

    public void AudioSoundPlay()
    {
        if (!ObscuredPrefs.GetBool("ISSFX", true)) return;
        audioSources[index].clip = hitSound;
        audioSources[index].Play();
        index = (index + 1) % audioSources.Length;
    }
}
