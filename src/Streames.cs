/*
 * Fills one stream listing entry from a StreamerPerson: copies its name, viewer range and sprite,
 * rolls a viewer count, and updates the texts, image and GameObject name.
 */
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;

public class Streames : MonoBehaviour
{
    public Text nameTxt, viewerTxt;
    public Image img;
    [ReadOnly] public int viewers;
    [ReadOnly] public string streamerName;
    [ReadOnly] public Sprite streamSprite;
    [ReadOnly] public int minViewer, maxViewer;

    public void SetStreamer(StreamerPerson _streamer)
    {
        streamerName = _streamer._streamerName;
        minViewer = _streamer.minViewer;
        maxViewer = _streamer.maxViewer;
        streamSprite = _streamer.streamSprite;

        nameTxt.text = streamerName;
        // The integer overload of Random.Range excludes the maximum, so min 100 and max 200 yields
        // 100 to 199.
        viewers = Random.Range(minViewer, maxViewer);
        viewerTxt.text = viewers.ToString() + " viewer";
        img.sprite = streamSprite;
        transform.name = streamerName;
    }
}
