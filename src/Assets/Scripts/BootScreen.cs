/*
 * Prepares the video each time the object is enabled and checks once per second until it is ready.
 * It then shows the video's texture and starts the video and the audio together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class BootScreen : MonoBehaviour
{
    public RawImage rawImage;
    public VideoPlayer videoPlayer;
    public AudioSource mySource;
    private void OnEnable()
    {
        StartCoroutine(PlayVideo());
    }

    private IEnumerator PlayVideo()
    {
        videoPlayer.Prepare();
        WaitForSeconds waitTime = new WaitForSeconds(1);
        while (!videoPlayer.isPrepared)
        {
            yield return waitTime;
        }
        rawImage.texture = videoPlayer.texture;
        videoPlayer.Play();
        mySource.Play();
    }
}
