/*
 * Keeps the list of saved-video UI entries and copies them into a fixed array of ZoutubeSaver
 * slots. GenerateVideo instantiates an entry and appends it. SavedVideo assigns each unassigned
 * entry to a free saver and then saves the published page. LoadVideo loads every saver and then
 * the page.
 */
using System.Collections.Generic;
using UnityEngine;

public class VideoSavedManager : MonoBehaviour
{
    public GameObject videoObj;
    public Transform videoParent;
    public List<SavedVideo> AllVideos;
    public ZoutubeSaver[] zoutubeSavers;
    public static VideoSavedManager Instance;
    public ZoutubePage zoutuberPage;
    private void Awake()
    {
        Instance = this;
    }

    public void GenerateVideo(string _videoName, string _videoHour,float _hour, ZoutubeSaver zoutubeSaverObj = null)
    {
        // Caps the list at 30 by asking the oldest entry, at index 0, to delete itself before the
        // new one is added.
        if(AllVideos.Count >= 30)
        {
            AllVideos[0].DeleteVideoForce();
        }
        GameObject video;
        video = Instantiate(videoObj, videoParent);
        video.GetComponent<SavedVideo>().SetVideo(_videoName, _videoHour, _hour, zoutubeSaverObj);
        AllVideos.Add(video.GetComponent<SavedVideo>());
    }

    public void RemoveVideoList(SavedVideo myVideo)
    {
        AllVideos.Remove(myVideo);
    }

    public void SavedVideo()
    {
        foreach (var item in AllVideos)
        {
            // Entries that already own a slot are skipped. Each other entry takes the first saver
            // not marked full, and stays unassigned if all are full.
            if (item.mySaveSlot == null)
            {
                foreach (ZoutubeSaver zoutubeSaver in zoutubeSavers)
                {
                    if (!zoutubeSaver.isFull)
                    {
                        zoutubeSaver.Save(item.videoName.text, item.videoHour.text, item.hour);
                        item.mySaveSlot = zoutubeSaver;
                        break;
                    }
                }
            }
        }
        zoutuberPage.SavePublishedVideo();
    }

    public void LoadVideo()
    {
        foreach (ZoutubeSaver zoutubeSaver in zoutubeSavers)
        {
            zoutubeSaver.Load();
        }
        zoutuberPage.LoadPublishedVideo();
    }
}
