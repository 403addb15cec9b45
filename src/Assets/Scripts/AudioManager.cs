/*
 * Plays one-shot clips through the Instance set in Awake, which other scripts such as
 * GameStartManager call. PlaySound uses mySource and ComputerPlaySound uses computerSource; both
 * start a coroutine on this object that waits the given delay in seconds, then plays the clip once
 * at the given volume, so overlapping calls layer rather than cut each other off.
 */
using System.Collections;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource mySource;
    public AudioSource computerSource;
    public AudioClip ambulance;
    public AudioClip bambooHit;
    public AudioClip bodyFalling;
    public AudioClip btnClick1;
    public AudioClip buttonPress;
    public AudioClip carGasPumpRoutine;
    public AudioClip cashRegister;
    public AudioClip closeTrash;
    public AudioClip computerClick;
    public AudioClip crowdSfx;
    public AudioClip donateComeSfx;
    public AudioClip doorClose1;
    public AudioClip doorClose2;
    public AudioClip doorCreack;
    public AudioClip doorCreack2;
    public AudioClip handbag1Sfx;
    public AudioClip handbag2Sfx;
    public AudioClip inventoryMove;
    public AudioClip openTrash;
    public AudioClip pee;
    public AudioClip questCompleted;
    public AudioClip shitCough;
    public AudioClip shower;
    public AudioClip slotDrop;
    public AudioClip stomach;
    public AudioClip syringeSfx;
    public AudioClip takeTrash;
    public AudioClip whoosh;
    public static AudioManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void PlaySound(AudioClip clip, float volume = 1f, float delay = 0f)
    {
        StartCoroutine(PlayDelayed(mySource, clip, volume, delay));
    }

    public void ComputerPlaySound(AudioClip clip, float volume = 1f, float delay = 0f)
    {
        StartCoroutine(PlayDelayed(computerSource, clip, volume, delay));
    }

    IEnumerator PlayDelayed(AudioSource source, AudioClip clip, float volume, float delay)
    {
        // A delay of zero or less skips the wait, so the clip plays as soon as the coroutine
        // starts.
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }
        source.PlayOneShot(clip, volume);
    }
}
