/*
 * Adds a Get inspector button that fills allAudioSources with every active AudioSource found in
 * the loaded scenes.
 */
using NaughtyAttributes;
using UnityEngine;
using UnityEngine.Audio;

public class AudioSourceSetter : MonoBehaviour
{
    public AudioSource[] allAudioSources;
    public AudioMixerGroup generalMixer;

    [Button("Get")]
    public void SetAudioSource() {
        allAudioSources = FindObjectsOfType<AudioSource>();
    }
}
