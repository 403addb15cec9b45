/*
 * A list entry for one published video that shows its name, hour text, earnings and age in days.
 * Each UpdateDay call ages it by a day and adds earnings from a follower-based rate that fades
 * with age. Deleting removes its save, its entry in the page list and its object.
 */
using UnityEngine;
using UnityEngine.UI;
public class PublishedVideo : MonoBehaviour
{
    public Text videoNameTxt;
    public Text videohourTxt;
    public Text earningTxt;
    public Text dayTxt;
    public float earningPrice;
    public int day;
    public ZoutubePublishedSaver mySaver;
    /// <summary>
    /// The optional arguments let an entry start with zero earnings, day 0 and no saver; earnings
    /// show as "$" plus one decimal, so 12.34 shows "$12.3".
    /// </summary>
    public void SetPublishedVideo(string videoName, string videoHour, float _earningPrice = 0, ZoutubePublishedSaver mySave = null, int _day = 0)
    {
        videoNameTxt.text = videoName;
        videohourTxt.text = videoHour;
        earningPrice = _earningPrice;
        earningTxt.text = "$" + earningPrice.ToString("F1");
        day = _day;
        mySaver = mySave;
        dayTxt.text = day.ToString();
    }
    public void UpdateDay()
    {
        day++;
        dayTxt.text = day.ToString();
        float videoEearningBasePrice = 0;
        // Follower tiers set the daily base rate; for example, 1200 followers is under 3000 and
        // gives 15.
        if (BlenderShowAds.Instance.totalFollowers < 100)
        {
            videoEearningBasePrice = 3;
        }
        else if (BlenderShowAds.Instance.totalFollowers < 400)
        {
            videoEearningBasePrice = 4;
        }
        else if (BlenderShowAds.Instance.totalFollowers < 1000)
        {
            videoEearningBasePrice = 10;
        }
        else if (BlenderShowAds.Instance.totalFollowers < 3000)
        {
            videoEearningBasePrice = 15;
        }
        else if (BlenderShowAds.Instance.totalFollowers < 5000)
        {
            videoEearningBasePrice = 25;
        }
        else if (BlenderShowAds.Instance.totalFollowers < 7000)
        {
            videoEearningBasePrice = 30;
        }
        else if (BlenderShowAds.Instance.totalFollowers < 10000)
        {
            videoEearningBasePrice = 35;
        }
        else if (BlenderShowAds.Instance.totalFollowers < 15000)
        {
            videoEearningBasePrice = 50;
        }
        else if (BlenderShowAds.Instance.totalFollowers < 25000)
        {
            videoEearningBasePrice = 60;
        }
        else if (BlenderShowAds.Instance.totalFollowers < 50000)
        {
            videoEearningBasePrice = 70;
        }
        else if (BlenderShowAds.Instance.totalFollowers < 100000)
        {
            videoEearningBasePrice = 75;
        }
        else if (BlenderShowAds.Instance.totalFollowers >= 100000)
        {
            videoEearningBasePrice = 100;
        }

        // The hour text's first character must be a digit, because an empty string or a non-digit
        // throws. If that digit is 0 and the video is under five days old, the base drops to a
        // tenth, so 15 becomes 1.5.
        if (float.Parse(videohourTxt.text.Substring(0, 1)) < 1 && day < 5)
        {
            videoEearningBasePrice = videoEearningBasePrice * 0.1f;
        }
        // Day factors shrink with age: day 1 adds 0.7 to 1.3 times the base, so a base of 15 adds
        // 10.5 to 19.5, and from day 8 on only 0.01 to 0.02 times is added. A day below 1 adds
        // nothing.
        if (day == 1)
        {
            earningPrice += videoEearningBasePrice * Random.Range(0.7f, 1.3f);
        }
        else if (day == 2)
        {
            earningPrice += videoEearningBasePrice * Random.Range(0.5f, 0.7f);
        }
        else if (day == 3)
        {
            earningPrice += videoEearningBasePrice * Random.Range(0.2f, 0.5f);
        }
        else if (day == 4)
        {
            earningPrice += videoEearningBasePrice * Random.Range(0.1f, 0.3f);
        }
        else if (day == 5)
        {
            earningPrice += videoEearningBasePrice * Random.Range(0.1f, 0.2f);
        }
        else if (day == 6)
        {
            earningPrice += videoEearningBasePrice * Random.Range(0.05f, 0.1f);
        }
        else if (day == 7)
        {
            earningPrice += videoEearningBasePrice * Random.Range(0.05f, 0.07f);
        }
        else if (day >= 8)
        {
            earningPrice += videoEearningBasePrice * Random.Range(0.01f, 0.02f);
        }
        SetEarnings();
    }
    public void SetEarnings()
    {
        earningTxt.text = "$" + earningPrice.ToString("F1");
    }
    public void DeleteVideo()
    {
        // Without a saver, only the list entry and the object are removed.
        if (mySaver != null)
        {
            mySaver.DeleteSave();
        }
        VideoSavedManager.Instance.zoutuberPage.DeleteListMe(this);
        Destroy(gameObject);
    }
}
