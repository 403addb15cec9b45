/*
 * Stores one published video in PlayerPrefs under keys prefixed with savedNumber, e.g. slot 2 uses
 * "2publishedzoutubestreamname". Save writes the name, hour text, earnings and day, and marks the
 * slot full. Load rebuilds the video on the Zoutube page when the hour key is non-empty.
 * DeleteSave blanks only that key.
 */
using UnityEngine;

public class ZoutubePublishedSaver : MonoBehaviour
{
    public string streamName;
    public string streamHour;
    public float price;
    public int day;
    public int savedNumber;
    public bool isFull;

    public void Save(string _streamName, string _streamHour, float _price,int _day)
    {
        streamName = _streamName;
        streamHour = _streamHour;
        price = _price;
        day = _day;
        // Bilgileri PlayerPrefs'e kaydet
        PlayerPrefs.SetString(savedNumber + "publishedzoutubestreamname", streamName);
        PlayerPrefs.SetString(savedNumber + "publishedzoutubestreamhour", streamHour);
        PlayerPrefs.SetFloat(savedNumber + "publishedzoutubestreamprice", price);
        PlayerPrefs.SetInt(savedNumber + "publishedzoutubeday", day);
        isFull = true;
    }

    public void Load()
    {
        // The hour key is the only marker of an empty slot, which is why DeleteSave blanks nothing
        // else.
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString(savedNumber + "publishedzoutubestreamhour")))
        {
            isFull = true;
            // Bilgileri PlayerPrefs'ten oku
            streamName = PlayerPrefs.GetString(savedNumber + "publishedzoutubestreamname");
            streamHour = PlayerPrefs.GetString(savedNumber + "publishedzoutubestreamhour");
            price = PlayerPrefs.GetFloat(savedNumber + "publishedzoutubestreamprice");
            day = PlayerPrefs.GetInt(savedNumber + "publishedzoutubeday");


            // Passes itself so that the created entry can save back into this slot.
            VideoSavedManager.Instance.zoutuberPage.GeneratePublishedVideos(streamName, streamHour, price,this,day);
        }
    }

    public void DeleteSave()
    {
        PlayerPrefs.SetString(savedNumber + "publishedzoutubestreamhour", string.Empty);
        isFull = false;
    }
}
