/*
 * Covers the Blender site: registration and login behind the finger check, the page's viewer count
 * and stream key, the partner application judged by the average viewer count, ad breaks that earn
 * only during a stream, and payouts on every third Payment. Results are read from printed values
 * and from the prefs file. That file stores each entry as its key, a type letter and its value,
 * separated by tabs.
 */
namespace Game.Tests;

// The Blender streaming site: registration, login, its panels and partner programme, ad breaks and payouts.
public class BlenderTests
{
    const string Site = @"call PlayerPrefs.SetString(language, english)
add AudioManager
add WarningTipManager
add AverageViewer
add BlenderShowAds
fill WorkersPage.banInfos 1
add Mail MailPrefab
add MailManager
set MailManager.mailObj MailPrefab
";

    [Fact]
    public void RegisteringNeedsANicknameAndTheFingerCheck()
    {
        using var r = new Runner();
        // Quest 5 is completed by registering. Running this same scene a second time shows that
        // the account was kept.
        const string scene = "add AudioManager\nadd QuestManager\nfill QuestManager.allQuests 1 Quest\nset QuestManager.allQuests[0].questNumber 5\nadd Registration\nframes 1\n";
        // A nickname alone leaves the complete button off; it turns on only once the finger check
        // is done too.
        var o = r.Lines(scene + @"print Registration.alreadyHasAccount.activeSelf
set Registration.nickNameInputField.text Bob
frames 1
print Registration.registrationCompleteBtn.interactable
call Registration.blenderFinger.FingerCompleted()
frames 1
print Registration.registrationCompleteBtn.interactable
call Registration.CompleteRegistration()
print Registration.completedRegistration.activeSelf
print QuestManager.allQuests[0].isquestCompleted
");
        Assert.Equal(new[] { "False", "False", "True", "True", "True" }, o);
        // The nickname is saved as a string, and quest 5's entry as the int 50.
        Assert.Contains("blendernickname\ts\tBob", File.ReadAllText(r.Prefs));
        Assert.Contains("slsquest5\ti\t50", File.ReadAllText(r.Prefs));
        Assert.Equal(new[] { "True" }, r.Lines(scene + "print Registration.alreadyHasAccount.activeSelf\n"));
    }

    [Fact]
    public void LoginWorksOnlyAfterTheFingerCheckWithARegisteredNickname()
    {
        using var r = new Runner();
        // The login button turns on only when the finger check is done and a blendernickname
        // exists. Logging in shows that nickname and the console button.
        var o = r.Lines(Site + @"add BlenderLoginPanel
frames 1
print BlenderLoginPanel.registrationInfo.activeSelf
call BlenderLoginPanel.loginFinger.FingerCompleted()
frames 1
print BlenderLoginPanel.loginButton.interactable
call PlayerPrefs.SetString(blendernickname, Bob)
frames 1
print BlenderLoginPanel.loginButton.interactable
call BlenderLoginPanel.LoginButton()
frames 1
print BlenderLoginPanel.nicknameTxt.text
print BlenderLoginPanel.loginCompleted.activeSelf
print BlenderPage.ConsoleBtn.activeSelf
");
        Assert.Equal(new[] { "True", "False", "True", "Bob", "True", "True" }, o);
    }

    [Fact]
    public void TheSiteShowsItsPanelsKeyAndViewersAndApprovesAPartner()
    {
        using var r = new Runner();
        // After JoinBtn, a mail arrives from Blender Noreply and the partner button turns off.
        // With 6000 followers, 120 subs and an average of 450 viewers, Payment approves the
        // application and shows the verified badge.
        var o = r.Lines(Site + @"frames 1
set Streams.totalViewers 1234
set BlenderPage.isLogin true
frames 1
print BlenderPage.peopleCountTxt.text
print BlenderPage.streamKeyTxt.text
call BlenderPage.DashboardButton()
print BlenderPage.dashboardPanel.activeSelf
print BlenderPage.welcomePanel.activeSelf
call BlenderPage.JoinBtn()
frames 1
print BlenderPage.becomeAPartnerBtn.interactable
print MailManager.mails[0].nameTxt.text
set BlenderShowAds.totalFollowers 6000
set BlenderShowAds.totalSubs 120
call AverageViewer.AverageViewerSended(450)
call BlenderShowAds.Payment()
frames 1
print BlenderPage.verifiedBadge.activeSelf
print MailManager.mails[1].contentTxt.text
print BlenderShowAds.blenderShare
");
        Assert.Equal("1234 people are watching streams right now.", o[0]);
        // The stream key is random, so the test checks that it has four digits and that the same
        // number is saved as the int streamkey.
        int key = int.Parse(o[1]);
        Assert.InRange(key, 1000, 9999);
        Assert.Equal(new[] { "True", "False", "False", "Blender Noreply", "True" }, o[2..7]);
        Assert.Contains("meets the necessary requirements", o[7]);
        Assert.Equal("32", o[8]);
        string prefs = File.ReadAllText(r.Prefs);
        Assert.Contains($"streamkey\ti\t{key}", prefs);
        Assert.Contains("blenderpartner\ts\tapproved", prefs);
    }

    [Fact]
    public void APartnerApplicationBelowAThresholdIsRejected()
    {
        using var r = new Runner();
        // The same followers and subs with an average of 399 are rejected, and the partner button
        // turns on again.
        var o = r.Lines(Site + @"frames 1
call BlenderPage.JoinBtn()
set BlenderShowAds.totalFollowers 6000
set BlenderShowAds.totalSubs 120
call AverageViewer.AverageViewerSended(399)
call BlenderShowAds.Payment()
frames 1
print BlenderShowAds.isPartner
print BlenderPage.becomeAPartnerBtn.interactable
print MailManager.mails[1].contentTxt.text
");
        Assert.Equal(new[] { "False", "True" }, o[..2]);
        Assert.Contains("did not meet the requirements", o[2]);
    }

    [Fact]
    public void AnAdBreakEarnsOnlyDuringAStream()
    {
        using var r = new Runner();
        // Before any stream, ShowAds only warns. The stream is then started by hand, with Ops,
        // StreamManager and CommentManager disabled so that the values set here stay as set. With
        // 100 viewers, adsValue 3 and the slider at 60, the expected revenue is 6.3$.
        var o = r.Lines(Site + @"frames 1
call BlenderShowAds.ShowAds()
print WarningTipManager.destTxt.text
set Ops.enabled false
set StreamManager.enabled false
set CommentManager.enabled false
set Ops.streamisStart true
set StreamManager.liveViewerCount 100
set BlenderShowAds.adsValue 3
set BlenderShowAds.adSlider.maxValue 80
set BlenderShowAds.adSlider.value 60
frames 1
print BlenderShowAds.expectedAdsRevenue.text
call BlenderShowAds.ShowAds()
wait 40
print BlenderShowAds.countDown.text
print BlenderShowAds.showAdsButton.interactable
wait 40
print BlenderShowAds.showAdsButton.interactable
print BlenderShowAds.adsRevenues
");
        // After 40 s the countdown shows 40 and the button is off; after 80 s it is on again.
        Assert.Equal(new[] { "Advertising is not available when the stream is closed", "6.3$", "40", "False", "True" }, o[..5]);
        // The revenue earned is random, between half of the expected 6.3 and all of it.
        Assert.InRange(float.Parse(o[5]), 3.15f, 6.3f);
    }

    [Fact]
    public void EarningsLessTheShareArePaidEveryThirdDayAndKept()
    {
        using var r = new Runner();
        // A revenue of 100 with 10 subs shows 60 as both the share and the expected earnings. The
        // first two Payment calls only count down. The third pays 60 into the bank, adds 7.8 to
        // taxvalue (13% of 60) and restarts the date at 3 days. A fourth call runs before
        // SaveGame.
        var o = r.Lines(Site + @"frames 1
set BlenderShowAds.adsRevenues 100
set BlenderShowAds.totalSubs 10
frames 1
print BlenderShowAds.blenderShare
print BlenderPage.expectedEarningsTxt.text
call BlenderShowAds.Payment()
call BlenderShowAds.Payment()
frames 1
print BlenderShowAds.paymentDateTxt.text
call BlenderShowAds.Payment()
frames 1
print MailManager.mails[0].contentTxt.text
print BlenderShowAds.paymentDateTxt.text
print BlenderPage.expectedEarningsTxt.text
call PlayerPrefs.GetFloat(bankmoney)
call PlayerPrefs.GetFloat(taxvalue)
call BlenderShowAds.Payment()
call BlenderShowAds.SaveGame()
");
        Assert.Equal(new[] { "60", "60.0$", "Payments will be sent tomorrow morning" }, o[..3]);
        Assert.EndsWith("Amount paid:60$", o[3]);
        Assert.Equal(new[] { "Payment will be made in 3 days", "20.0$", "60", "7.8" }, o[4..]);
        // The reload shows the saved subs and share, and paymentDate 2, because the fourth call
        // counted 3 down to 2.
        o = r.Lines(Site + "frames 1\ncall BlenderShowAds.LoadGame()\nframes 1\nprint BlenderShowAds.totalSubs\nprint BlenderShowAds.blenderShare\nprint BlenderShowAds.paymentDate\n");
        Assert.Equal(new[] { "10", "60", "2" }, o);
    }
}
