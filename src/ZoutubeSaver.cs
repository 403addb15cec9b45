/*
 * Holds one video entry in PlayerPrefs under keys prefixed with savedNumber, such as
 * "0zoutubestreamname". Save stores the name, hour text and hour count. Load hands a non-empty
 * slot to VideoSavedManager.GenerateVideo with itself as owner. DeleteSave empties the hour key,
 * which Load then treats as an empty slot.
 */
using UnityEngine;

public class ZoutubeSaver : MonoBehaviour
{
    public string streamName;
    public string streamHour;
    public float hour;
    public int savedNumber;
    public bool isFull;

    public void Save(string _streamName, string _streamHour, float _hour)
    {
        streamName = _streamName;
        streamHour = _streamHour;
        hour = _hour;
        // Bilgileri PlayerPrefs'e kaydet
        PlayerPrefs.SetString(savedNumber + "zoutubestreamname", streamName);
        PlayerPrefs.SetString(savedNumber + "zoutubestreamhour", streamHour);
        // This key holds the float hour count, separate from the hour text stored under
        // "zoutubestreamhour".
        PlayerPrefs.SetFloat(savedNumber + "zoutubestreamcounthour", hour);
        isFull = true;
    }

    public void Load()
    {
        // A blank hour text means there is no video, so the other keys are ignored.
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString(savedNumber + "zoutubestreamhour")))
        {
            isFull = true;
            // Bilgileri PlayerPrefs'ten oku
            streamName = PlayerPrefs.GetString(savedNumber + "zoutubestreamname");
            streamHour = PlayerPrefs.GetString(savedNumber + "zoutubestreamhour");
            hour = PlayerPrefs.GetFloat(savedNumber + "zoutubestreamcounthour");
            VideoSavedManager.Instance.GenerateVideo(streamName, streamHour, hour, this);
        }
    }

    public void DeleteSave()
    {
        // The other keys keep their old values but are never read while this one is empty.
        PlayerPrefs.SetString(savedNumber + "zoutubestreamhour", string.Empty);
        isFull = false;
    }
}
