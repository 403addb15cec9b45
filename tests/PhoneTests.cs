/*
 * Checks the phone's message list, the flashlight button, the mail inbox and the feedback form
 * through Runner scripts, comparing the printed lines in order. The feedback test also runs a
 * local HTTP listener in the test process, so it can capture the form post the game sends and
 * check its path and body.
 */
using System.Net;
using System.Net.Sockets;

namespace Game.Tests;

// The phone: messages and the flashlight, the e-mail inbox, the feedback form.
public class PhoneTests
{
    [Fact]
    public void AMessageComesUnreadAndOpensInFullAndTheFlashlightToggles()
    {
        using var r = new Runner();
        // Each generated message becomes a child of the spawn position. Opening the first shows
        // its full text and clears its unread dot, while the second stays unread; each flashlight
        // press flips the light and the button label after a frame.
        var o = r.Lines(@"add AudioManager
add Message Sms
set Sms.Message.readedDot.transform.parent Sms.transform
set Sms.Message.contentTxt.transform.parent Sms.transform
add PhoneManager
set PhoneManager.messageObj Sms
add Phone
call PhoneManager.GeneratePhoneMessage(Bill Corp., You have a new bill that you have to pay.)
call PhoneManager.GeneratePhoneMessage(Mom, Call me)
print PhoneManager.messageSpawnPos.children[0].gameObject.Message.contentTxt.text
call PhoneManager.messageSpawnPos.children[0].gameObject.Message.OpenBigMessage()
print Phone.contentTxt.text
print PhoneManager.messageSpawnPos.children[0].gameObject.Message.readedDot.activeSelf
print PhoneManager.messageSpawnPos.children[1].gameObject.Message.readedDot.activeSelf
add FlashlightManager
call FlashlightManager.Pressed()
frames 1
print FlashlightManager.flashlightBtnTxt.text
print FlashlightManager.flashlight.activeSelf
call FlashlightManager.Pressed()
frames 1
print FlashlightManager.flashlightBtnTxt.text
print FlashlightManager.flashlight.activeSelf
");
        // The preview keeps the first 30 characters, "You have a new bill that you h", and appends
        // "...".
        Assert.Equal(new[] { "You have a new bill that you h...", "You have a new bill that you have to pay.", "False", "True", "CLOSE", "True", "OPEN", "False" }, o);
    }

    [Fact]
    public void TheInboxCountsUnreadMailsAndShowsItsNoticeWhenEmpty()
    {
        using var r = new Runner();
        // The tip counts unread mails: 2, then 1 after opening one. Deleting the other unread mail
        // hides the tip, and deleting the last mail shows the empty notice with no rows left.
        var o = r.Lines(@"add Mail MailRow
set MailRow.Mail.shortinfoTxt.transform.parent MailRow.transform
add MailManager
set MailManager.mailObj MailRow
call MailManager.GenerateMail(Blender, Your video was published and is now watched by many people.)
call MailManager.GenerateMail(Tournament, You won)
frames 1
print MailManager.mailTiptxt.text
print MailManager.mails[0].shortinfoTxt.text
call MailManager.mails[0].OpenContent()
frames 1
print MailManager.mailTiptxt.text
call MailManager.mails[1].DeleteMail()
frames 1
print MailManager.mailTiptxt.gameObject.activeSelf
call MailManager.mails[0].DeleteMail()
frames 1
print MailManager.noMailInfo.activeSelf
print MailManager.mailSpawnPos.childCount
");
        // The mail preview keeps the first 25 characters, "Your video was published ", and adds
        // four dots.
        Assert.Equal(new[] { "2", "Your video was published ....", "1", "False", "True", "0" }, o);
    }

    [Fact]
    public void FeedbackIsPostedToTheFormOnceADay()
    {
        // Binding to port 0 and stopping again finds a free local port for the HttpListener.
        var tcp = new TcpListener(IPAddress.Loopback, 0);
        tcp.Start();
        int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
        tcp.Stop();
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        // Runs in the background and waits for exactly one request, returning its path and raw
        // body.
        var got = Task.Run(() =>
        {
            var ctx = listener.GetContext();
            string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
            ctx.Response.Close();
            return ctx.Request.Url.AbsolutePath + " " + body;
        });
        using var r = new Runner();
        // Submit stays disabled until an importance and some text are given. A second send on the
        // same day is refused with a warning, and the sent panel is shown at 1 s and gone 4 s
        // later.
        var o = r.Lines($@"add AudioManager
add WarningTipManager
add Feedback
set Feedback.kGFormBaseURL http://127.0.0.1:{port}/forms/d/e/test/
call PlayerPrefs.SetString(language, english)
frames 1
print Feedback.btnSumbit.interactable
call Feedback.ImportanceButton(4)
set Feedback.txtData.text hi there
frames 1
print Feedback.star4.activeSelf
print Feedback.btnSumbit.interactable
call Feedback.SendFeedBackButton()
wait 1
print Feedback.feedbackSendedPanel.activeSelf
call Feedback.SendFeedBackButton()
print WarningTipManager.destTxt.text
wait 4
print Feedback.feedbackSendedPanel.activeSelf
");
        // Waits up to five seconds for the post to arrive.
        Assert.True(got.Wait(5000));
        Assert.Equal(new[] { "False", "True", "True", "True", "You must spend 1 day in the game for a new feedback.", "False" }, o);
        // The request goes to the base URL plus formResponse, and the body is form-encoded, so the
        // colons become %3A and the spaces become +.
        Assert.Equal("/forms/d/e/test/formResponse entry.YOUR_ENTRY_ID=IL%3A4%3A+hi+there", got.Result);
    }
}
