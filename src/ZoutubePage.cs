/*
 * Drives a video upload page. UploadVideo starts an upload, Update fills the progress slider from
 * the internet manager's current speed, and Publish turns the finished upload into a
 * PublishedVideo entry in publishedVideos. OpenTakeMoneyPanel sums the earnings across that list,
 * and GetPaid moves the sum into the "cardmoney" pref, zeroes every video's earnings and saves.
 * Saving and loading go through a fixed set of ZoutubePublishedSaver slots, and NextDay advances
 * each published video by one day.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZoutubePage : MonoBehaviour
{
    /// <summary>
    /// Displayed as the upper figure of the video counter.
    /// </summary>
    public int maxVideoLimit = 15;
    public InternetManager internetManager;
    public Slider uploadSlider;
    public GameObject publishBtn;
    public string videoName;
    public string videoHours;
    public float hour;
    public GameObject videoUploadingPanel;
    public bool uploadComplete;
    public bool updateStarted;
    public GameObject publishedText;
    public Text sliderValueTxT;
    public GameObject publishedObj;
    public Transform publishedVideoParent;
    public List<PublishedVideo> publishedVideos;
    public Text videoListTxt;
    public ZoutubePublishedSaver[] zoutubeSaverS;
    public Text totalMoneyTxt;
    public Text cardmoneyTxt;
    /// <summary>
    /// Filled by OpenTakeMoneyPanel and paid out by GetPaid, so the panel has to be opened before
    /// paying.
    /// </summary>
    float totalaccumulatedmoney;
    public void UploadVideo(string _videoName, string _videoHours, float _hour)
    {
        // Clears the previous upload's result, so the publish button only reappears once this
        // upload reaches 100.
        publishedText.SetActive(false);
        uploadComplete = false;
        uploadSlider.value = 0;
        publishBtn.SetActive(false);
        videoName = _videoName;
        videoHours = _videoHours;
        hour = _hour;
        // Turns on the progress step in Update.
        updateStarted = true;
        videoUploadingPanel.SetActive(true);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }

    public void OpenTakeMoneyPanel()
    {
        totalaccumulatedmoney = 0;
        if (publishedVideos.Count >= 1)
        {
            foreach (PublishedVideo myList in publishedVideos)
            {
                // Sums the unpaid earnings, e.g. videos earning 2.5 and 4 give "$6.5".
                totalaccumulatedmoney += myList.earningPrice;
            }
        }

        totalMoneyTxt.text = "$" + totalaccumulatedmoney.ToString("F1");
        cardmoneyTxt.text = PlayerPrefs.GetFloat("cardmoney").ToString("F1");
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }

    public void GetPaid()
    {
        // Pays the total last computed by OpenTakeMoneyPanel.
        PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") + totalaccumulatedmoney);
        totalaccumulatedmoney = 0.0f;
        // Resets every video's earnings and refreshes its display, then saves the zeroed values.
        foreach(PublishedVideo myList in publishedVideos)
        {
            myList.earningPrice = 0;
            myList.SetEarnings();
        }
        SavePublishedVideo();
        cardmoneyTxt.text = PlayerPrefs.GetFloat("cardmoney").ToString("F1");
        totalMoneyTxt.text = "$" + totalaccumulatedmoney.ToString("F1");
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }

    private void Update()
    {
        // Counter redrawn every frame, e.g. "4/15".
        videoListTxt.text = publishedVideos.Count + "/" + maxVideoLimit;
        if (updateStarted)
        {
            if (hour < 1)
            {
                // Each second the slider grows by currentDownloadSpeed percent (0.2 × 5 = 1). For
                // example, a speed of 10 fills 100 in 10 seconds.
                uploadSlider.value += Time.deltaTime * (internetManager.currentDownloadSpeed * 0.2f) * 5f;
            }
            else
            {
                uploadSlider.value += Time.deltaTime * (internetManager.currentDownloadSpeed * 0.2f) * 5f;
            }
            sliderValueTxT.text = "%" + uploadSlider.value.ToString("F1");
            // Completion stops the progress step and shows the publish button. The text is set to
            // 100 in case the last step went past it.
            if (uploadSlider.value >= 100)
            {
                sliderValueTxT.text = "%100";
                uploadComplete = true;
                publishBtn.SetActive(true);
                updateStarted = false;
            }
        }
    }

    public void Publish()
    {
        publishedText.SetActive(true);
        publishBtn.SetActive(false);
        // A new entry starts with zero earnings, day 0 and no saver slot. It is written to a free
        // slot when SavePublishedVideo runs.
        GameObject myCopy = Instantiate(publishedObj, publishedVideoParent);
        myCopy.GetComponent<PublishedVideo>().SetPublishedVideo(videoName, videoHours, 0.0f, null, 0);
        publishedVideos.Add(myCopy.GetComponent<PublishedVideo>());
        // Invoked by method name, so renaming ClosedUploadPanel breaks the delayed close.
        Invoke("ClosedUploadPanel", 1f);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }

    public void GeneratePublishedVideos(string _videoname, string _videohour, float _price, ZoutubePublishedSaver _saver,int day = 0)
    {
        videoName = _videoname;
        videoHours = _videohour;
        // Called by each loaded slot, which hands itself to the new entry. SavePublishedVideo
        // writes back through an entry's mySaver when it has one.
        GameObject myCopy = Instantiate(publishedObj, publishedVideoParent);
        myCopy.GetComponent<PublishedVideo>().SetPublishedVideo(videoName, videoHours, _price, _saver ,day);
        publishedVideos.Add(myCopy.GetComponent<PublishedVideo>());
    }

    public void DeleteListMe(PublishedVideo video)
    {
        // Only drops the entry from the list, which leaves it out of the next save and the next
        // payout total.
        publishedVideos.Remove(video);
    }

    public void SavePublishedVideo()
    {
        // Every slot is cleared first, so the list alone decides what gets stored.
        foreach(ZoutubePublishedSaver myList in zoutubeSaverS)
        {
            myList.DeleteSave();
        }
        foreach(PublishedVideo myList in publishedVideos)
        {
            if (myList.mySaver != null)
            {
                myList.mySaver.Save(myList.videoNameTxt.text, myList.videohourTxt.text, myList.earningPrice,myList.day);
            }
            else
            {
                // An entry without a slot takes the first slot not yet refilled in this pass. If
                // every slot is full, the entry is not stored.
                foreach (ZoutubePublishedSaver myList2 in zoutubeSaverS)
                {
                    if (!myList2.isFull)
                    {
                        myList2.Save(myList.videoNameTxt.text, myList.videohourTxt.text, myList.earningPrice,myList.day);
                        break;
                    }
                }
            }
        }
    }
    public void LoadPublishedVideo()
    {
        // Each slot holding saved data recreates its own entry through GeneratePublishedVideos.
        foreach (ZoutubePublishedSaver myList in zoutubeSaverS)
        {
            myList.Load();
        }
    }

    public void NextDay()
    {
        foreach(PublishedVideo myList in publishedVideos)
        {
            // Per-video day handling lives in PublishedVideo.UpdateDay.
            myList.UpdateDay();
        }
    }

    void ClosedUploadPanel()
    {
        videoUploadingPanel.SetActive(false);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }
}
