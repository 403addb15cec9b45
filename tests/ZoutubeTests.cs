/*
 * These tests drive the video flow on top of the shared Scene script. Scene wires the saved-video
 * and published-video prefabs and three save slots per manager. It also sets an upload slider
 * maximum of 100 and a download speed of 10. Videos are generated, uploaded over simulated
 * seconds, published, aged with NextDay and paid out, and the card money is read back from
 * PlayerPrefs. The last test runs several scripts on one Runner so that a later LoadVideo sees
 * what an earlier SavedVideo stored.
 */
namespace Game.Tests;

// Recorded streams and Zoutube: uploading, publishing, daily earnings, getting paid, deleting, saving and loading.
public class ZoutubeTests
{
    /// <summary>
    /// Every test prepends this script. It ends with one frame so the test's own lines start after
    /// that frame.
    /// </summary>
    const string Scene = @"call PlayerPrefs.SetString(language, english)
add AudioManager
add WarningTipManager
add AverageViewer
add BlenderShowAds
fill WorkersPage.banInfos 1
add SavedVideo VideoPrefab
set VideoPrefab.SavedVideo.mySaveSlot null
set VideoPrefab.SavedVideo.videoName.transform.parent VideoPrefab
set VideoPrefab.SavedVideo.videoHour.transform.parent VideoPrefab
add PublishedVideo PubPrefab
set PubPrefab.PublishedVideo.mySaver null
set PubPrefab.PublishedVideo.videoNameTxt.transform.parent PubPrefab
set PubPrefab.PublishedVideo.videohourTxt.transform.parent PubPrefab
set PubPrefab.PublishedVideo.earningTxt.transform.parent PubPrefab
set PubPrefab.PublishedVideo.dayTxt.transform.parent PubPrefab
add VideoSavedManager
set VideoSavedManager.videoObj VideoPrefab
fill VideoSavedManager.zoutubeSavers 3
set VideoSavedManager.zoutubeSavers[1].savedNumber 1
set VideoSavedManager.zoutubeSavers[2].savedNumber 2
set ZoutubePage.publishedObj PubPrefab
fill ZoutubePage.zoutubeSaverS 3
set ZoutubePage.zoutubeSaverS[1].savedNumber 1
set ZoutubePage.zoutubeSaverS[2].savedNumber 2
set ZoutubePage.uploadSlider.maxValue 100
set InternetManager.currentDownloadSpeed 10
frames 1
";

    [Fact]
    public void ARecordedStreamIsUploadedPublishedEarnsAndIsPaidToTheCard()
    {
        using var r = new Runner();
        // At speed 10 against a maximum of 100, the upload reads 40% after four seconds and 100%
        // by eleven, and the publish button is hidden mid-upload. After one NextDay the day
        // counter reads 1/15. GetPaid moves the earnings onto the card and zeroes the video's
        // earnings text.
        var o = r.Lines(Scene + @"call PlayerPrefs.SetFloat(cardmoney, 100)
call VideoSavedManager.GenerateVideo(Stream 1, 2:30, 2.5)
call VideoSavedManager.AllVideos[0].UploadButton()
print VideoSavedManager.AllVideos.Count
wait 4
print ZoutubePage.sliderValueTxT.text
print ZoutubePage.publishBtn.activeSelf
wait 7
print ZoutubePage.sliderValueTxT.text
call ZoutubePage.Publish()
wait 1
print ZoutubePage.videoUploadingPanel.activeSelf
print ZoutubePage.videoListTxt.text
print ZoutubePage.publishedVideos[0].videoNameTxt.text
set BlenderShowAds.totalFollowers 500
call ZoutubePage.NextDay()
print ZoutubePage.publishedVideos[0].dayTxt.text
call ZoutubePage.OpenTakeMoneyPanel()
print ZoutubePage.totalMoneyTxt.text
call ZoutubePage.GetPaid()
print ZoutubePage.publishedVideos[0].earningTxt.text
call PlayerPrefs.GetFloat(cardmoney)
");
        // The first eight prints are exact. The ninth is the earnings total with a leading dollar
        // sign, parsed for the card check.
        Assert.Equal(new[] { "0", "%40.0", "False", "%100", "False", "1/15", "Stream 1", "1" }, o[..8]);
        float earned = float.Parse(o[8].TrimStart('$'));
        Assert.InRange(earned, 7f, 13f);
        Assert.Equal("$0.0", o[9]);
        // The card should end at its starting 100 plus the amount the panel showed, within 0.1.
        Assert.Equal(100 + earned, float.Parse(o[10]), 0.1f);
    }

    [Fact]
    public void EarningsFollowTheVideosLengthAndAge()
    {
        using var r = new Runner();
        // Both videos start with no earnings. After one NextDay, the new 0:45 video should earn
        // about 1, while the 2:30 video that is already 7 days old earns only 0.1 to 0.2.
        var o = r.Lines(Scene + @"set BlenderShowAds.totalFollowers 500
call ZoutubePage.GeneratePublishedVideos(Short, 0:45, 0, null, 0)
call ZoutubePage.GeneratePublishedVideos(Old, 2:30, 0, null, 7)
call ZoutubePage.NextDay()
print ZoutubePage.publishedVideos[0].earningPrice
print ZoutubePage.publishedVideos[1].earningPrice
");
        Assert.InRange(float.Parse(o[0]), 0.7f, 1.3f);
        Assert.InRange(float.Parse(o[1]), 0.1f, 0.2f);
    }

    [Fact]
    public void NoUploadBeyondFifteenPublishedVideos()
    {
        using var r = new Runner();
        // With 15 published videos already present, uploading shows the warning. The saved video
        // is kept and the upload never starts.
        var o = r.Lines(Scene + @"fill ZoutubePage.publishedVideos 15 PublishedVideo
call VideoSavedManager.GenerateVideo(Stream 1, 2:30, 2.5)
call VideoSavedManager.AllVideos[0].UploadButton()
print WarningTipManager.destTxt.text
print VideoSavedManager.AllVideos.Count
print ZoutubePage.updateStarted
");
        Assert.Equal(new[] { "You can't upload more videos", "1", "False" }, o);
    }

    [Fact]
    public void SavedAndPublishedVideosAreKeptOnceAndDeletedForGood()
    {
        using var r = new Runner();
        // This first script saves two streams, then uploads and publishes Stream 1, advances a day
        // and saves again.
        r.Run(Scene + @"call VideoSavedManager.GenerateVideo(Stream 1, 2:30, 2.5)
call VideoSavedManager.GenerateVideo(Stream 2, 0:45, 0.75)
call VideoSavedManager.SavedVideo()
call VideoSavedManager.AllVideos[0].UploadButton()
wait 10
call ZoutubePage.Publish()
call ZoutubePage.NextDay()
call VideoSavedManager.SavedVideo()
");
        // A fresh Scene on the same Runner loads the stored data. Only Stream 2 is expected to
        // remain saved, and Stream 1 is expected to be published at day 1.
        var o = r.Lines(Scene + @"call VideoSavedManager.LoadVideo()
print VideoSavedManager.AllVideos.Count
print VideoSavedManager.AllVideos[0].videoName.text
print ZoutubePage.publishedVideos.Count
print ZoutubePage.publishedVideos[0].videoNameTxt.text
print ZoutubePage.publishedVideos[0].dayTxt.text
call ZoutubePage.publishedVideos[0].DeleteVideo()
");
        Assert.Equal(new[] { "1", "Stream 2", "1", "Stream 1", "1" }, o);
        // After DeleteVideo, a further load finds no published video, which shows that the
        // deletion reached the stored data.
        Assert.Equal(new[] { "0" }, r.Lines(Scene + "call VideoSavedManager.LoadVideo()\nprint ZoutubePage.publishedVideos.Count\n"));
    }
}
