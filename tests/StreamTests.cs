/*
 * Checks the streaming stack through Runner scripts: starting and stopping a stream, viewers,
 * followers and the average, chat with its commands and moderation, donations, decision cards,
 * hired moderators, other streamers' lists and the webcam overlay. Most tests build on the shared
 * Studio script and use a seed command so the random rolls repeat. Some tests drop lines starting
 * with SUPRISE or SELECTED that the game prints by itself; where results still vary, the
 * assertions check ranges or orderings instead.
 */
namespace Game.Tests;

// Streaming: the stream software, viewers, chat, donations, decision cards, moderators, other streamers, the webcam overlay.
public class StreamTests
{
    // The stream lab on the PC with the sleep manager it reads the day from (and the bits that one brings along).
    const string Studio = @"add AudioManager
add WarningTipManager
add PlayerStats
add AverageViewer
add BlenderShowAds
add TimeManager
add Camera StreamCam
add ManuelCameraRenderer StreamCam
add SleepManager
add Ops
fill WorkersPage.banInfos 5
fill CounterManager.botNames 1
add Rigidbody CounterAi
add BoxCollider CounterAi
add Chat ChatRow
set ChatManager.chatObj ChatRow
set ChatRow.Chat.contentTxt.transform.parent ChatRow
fill ChatManager.colors 15
fill ChatManager.allNicknames 1
set ChatManager.allNicknames[0] bob
add DonateOrSub DonateRow
set DonateManager.Obj DonateRow
fill CommentManager.donateMessagesEnglish 1
set CommentManager.donateMessagesEnglish[0] love it
fill CommentManager.chatMessages 1
set CommentManager.chatMessages[0] hi
fill CommentManager.toxicMessages 1
set CommentManager.toxicMessages[0] you suck
call PlayerPrefs.SetString(language, english)
call PlayerPrefs.SetString(blendernickname, Zed)
set Ops.bitrateInputField.text 3000
set PlayerStats.energy 100
";

    [Fact]
    public void AStreamStartsWithItsSettingsDropsFramesDrainsEnergyAndIsRecorded()
    {
        using var r = new Runner();
        // The right stream key shows the saved nickname. Then quality, fps, webcam, recording,
        // title, bitrate 5000, upload speed 2 and a fast stream clock are set before starting, and
        // the stream runs 4 s before stopping. After that, day 3 is added to the calendar.
        var o = r.Lines(Studio + @"add VideoSavedManager
add SavedVideo VideoRow
set VideoSavedManager.videoObj VideoRow
add Day DayCell
set StreamCalendar.dayObj DayCell
add Camera Webcam
set ComputerPanel.currentTable._webcam.myCam Webcam
call PlayerPrefs.SetInt(streamkey, 1234)
set Ops.inputField.text 1234
call Ops.ApproveButton()
print Ops.nicknameTxt.text
set Ops.streamQuality.selectedItemIndex 2
set Ops.streamFps.selectedItemIndex 1
set Ops.webCamToggle.isOn true
set Ops.saveVideoToggle.isOn true
set Ops.streamNameInput.text Chill
set Ops.bitrateInputField.text 5000
set InternetManager.currenUploadSpeed 2
set PlayerStats.energy 80
set Ops.energyMinusCounter 1
set StreamStats.speed 0.01
seed 1
frames 1
print Ops.recommendedBitrate
call Ops.StartStream()
wait 4
print Ops.bitrateInputField.text
print Ops.droppedFrames.text
print StreamStats.streamTimeTxt.text
print Webcam.activeSelf
print StreamCam.Camera.renders
print StreamCam.ManuelCameraRenderer.fpsTxt.text
print PlayerStats.energy
call Ops.StopStream()
frames 1
print Ops.droppedFrames.text
print VideoSavedManager.AllVideos[0].videoName.text
print VideoSavedManager.AllVideos[0].videoHour.text
call PlayerPrefs.SetInt(gameday, 3)
call StreamCalendar.AddNewDayCalendar()
print StreamCalendar.daySpawnPos.children[0].gameObject.Day.dayTxt.text
print StreamCalendar.daySpawnPos.children[0].gameObject.Day.dayApproved.activeSelf
print StreamCalendar.streamisopenedtoday
");
        // With upload speed 2, the recommended bitrate is 4500 and the 5000 field drops to 2000
        // once the stream starts; the stream clock reads 0+4 after four seconds.
        Assert.Equal(new[] { "Zed", "4500", "2000", "4177(%76)", "0+4", "True" }, o[..6]);
        Assert.True(int.Parse(o[6]) > 0);
        // The webcam's fps label varies with the roll but may only be one of these four values.
        Assert.Contains(o[7], new[] { "18", "19", "21", "22" });
        Assert.True(float.Parse(o[8]) < 80);
        // Stopping closes the dropped-frames text, and the recording is saved with the stream
        // title and length. The day-3 cell is marked approved.
        Assert.Equal(new[] { "Stream Closed", "Chill", "0+4", "3", "True", "False" }, o[9..]);
    }

    [Fact]
    public void AStreamDoesNotStartWithoutKeyBitrateEnergyOrMicrophone()
    {
        using var r = new Runner();
        // Each attempt fails on one requirement in turn: a wrong key, a bitrate under 100, energy
        // 10, and no microphone (the stream stays off). Turning the webcam toggle on with no
        // webcam warns and switches it back off.
        var o = r.Lines(Studio + @"call PlayerPrefs.SetInt(streamkey, 1234)
set Ops.inputField.text 9999
call Ops.ApproveButton()
print WarningTipManager.destTxt.text
wait 1.6
set Ops.bitrateInputField.text 50
call Ops.StartStream()
print WarningTipManager.destTxt.text
wait 1.6
set Ops.bitrateInputField.text 3000
set PlayerStats.energy 10
call Ops.StartStream()
print WarningTipManager.destTxt.text
wait 3.1
set PlayerStats.energy 100
set ComputerPanel.currentTable._microphone null
call Ops.StartStream()
print WarningTipManager.destTxt.text
print Ops.streamisStart
wait 3.1
set ComputerPanel.currentTable._webcam null
set Ops.webCamToggle.isOn true
frames 1
print WarningTipManager.destTxt.text
print Ops.webCamToggle.isOn
print Ops.webcamToggleAnim.toggleAnim.parameters
");
        Assert.Equal(new[] { "Key not found!", "The lowest bitrate you can give is 100", "Your energy level must be over 20 to start the stream.",
            "You need a microphone for start stream.", "False", "Camera not found", "False", "{on: False}" }, o);
    }

    [Fact]
    public void ViewersArriveAndFollowersDonationsChatAndTheAverageRollDuringTheStream()
    {
        using var r = new Runner();
        // Viewers climb 0, 3, 6 at two-second steps and reach 14 by 36 s. Followers go from 15 to
        // 17, with one donation and one chat line. After 66 s both average counters read 8, which
        // is saved as an int.
        var o = r.Lines(Studio + @"set BlenderShowAds.totalFollowers 15
set StreamStats.speed 0.01
seed 3
call Ops.StartStream()
wait 2
print StreamManager.liveViewerTxt.text
wait 2
print StreamManager.liveViewerTxt.text
wait 2
print StreamManager.liveViewerTxt.text
wait 30
print StreamManager.liveViewerCount
print BlenderShowAds.totalFollowers
print DonateManager.DonateLists[0].DonateOrSub.donateTxt.text
print ChatManager.allChats[0].contentTxt.text
wait 30
print AverageViewer.averageViewer
print BlenderShowAds.averageViewer
call AverageViewer.SaveAverageViewer()
");
        // Chat lines start with four spaces before the name. SUPRISE lines are filtered because
        // the game may print them during the stream.
        Assert.Equal(new[] { "0", "3", "6", "14", "17", "love it", "    bob: hi", "8", "8" }, o.Where(l => !l.StartsWith("SUPRISE")));
        Assert.Contains("averageviewer\ti\t8", File.ReadAllText(r.Prefs));
    }

    [Fact]
    public void ANonNumericBitrateDoesNotHaltTheRunningStream()
    {
        using var r = new Runner();
        // The bitrate field is set to letters and then emptied while the stream runs, with energy
        // printed after each 60 frames.
        var o = r.Lines(Studio + @"set Ops.energyMinusCounter 1
call Ops.StartStream()
frames 1
print PlayerStats.energy
set Ops.bitrateInputField.text abc
frames 60
print PlayerStats.energy
set Ops.bitrateInputField.text 
frames 60
print PlayerStats.energy
");
        // Exactly three lines means nothing else was printed while the field held text that is not
        // a number.
        Assert.Equal(3, o.Length);
        // Energy keeps falling across both stretches, so the stream kept running.
        Assert.True(float.Parse(o[0]) > float.Parse(o[1]) && float.Parse(o[1]) > float.Parse(o[2]));
    }

    [Fact]
    public void FollowersStillRiseAboveAHundredFramesASecond()
    {
        using var r = new Runner();
        // A frame time of 0.008 s is 125 frames per second. After 31 s of streaming, followers
        // must still have risen above 15.
        var o = r.Lines(Studio + @"set BlenderShowAds.totalFollowers 15
set Time.frameTime 0.008
seed 1
frames 1
call Ops.StartStream()
wait 31
print BlenderShowAds.totalFollowers
");
        Assert.True(int.Parse(o[0]) > 15);
    }

    [Fact]
    public void TheHudShortensLargeCounts()
    {
        using var r = new Runner();
        var o = r.Lines(Studio + @"set BlenderShowAds.totalFollowers 1234567
set BlenderShowAds.totalSubs 999999
call Ops.StartStream()
set StreamManager.liveViewerCount 9999
frames 1
print StreamManager.liveViewerTxt.text
print StreamManager.totalfollowers.text
print StreamManager.subCountTxt.text
set StreamManager.liveViewerCount 123456
set BlenderShowAds.totalSubs 1234
frames 1
print StreamManager.liveViewerTxt.text
print StreamManager.subCountTxt.text
");
        // Under ten thousand, a dot separates the thousands (9.999, 1.234). Thousands are cut, not
        // rounded, to K (999999 gives 999K and 123456 gives 123K), and millions show one decimal
        // (1.2M).
        Assert.Equal(new[] { "9.999", "1.2M", "999K", "123K", "1.234" }, o);
    }

    [Fact]
    public void ADayWithoutAnHourOfStreamCostsFollowersAndToxicityIsSaved()
    {
        using var r = new Runner();
        // Sleeping with no stream that day costs followers and subs. Then a toxic count of 7.5 is
        // saved for the second run on the same Runner.
        var o = r.Lines(Studio + @"set BlenderShowAds.totalFollowers 15
set BlenderShowAds.totalSubs 3
call StreamManager.CheckSleep()
print BlenderShowAds.totalFollowers
print BlenderShowAds.totalSubs
set StreamManager.toxicCount 7.5
call StreamManager.SaveToxicCount()
");
        // From 15 followers the loss leaves between 6 and 14.
        Assert.InRange(int.Parse(o[0]), 6, 14);
        // From 3 subs the loss leaves between 0 and 2.
        Assert.InRange(int.Parse(o[1]), 0, 2);
        // A fresh start loads the saved toxic count. At stream speed 0.1, nine seconds of
        // streaming mark the day as streamed, so sleeping keeps all 15 followers and clears the
        // flag.
        o = r.Lines(Studio + @"call StreamManager.LoadToxicCount()
print StreamManager.toxicCountTxt.text
set BlenderShowAds.totalFollowers 15
set StreamStats.speed 0.1
call Ops.StartStream()
wait 9
call Ops.StopStream()
print StreamManager.startStreamtoday
call StreamManager.CheckSleep()
print BlenderShowAds.totalFollowers
print StreamManager.startStreamtoday
");
        Assert.Equal(new[] { "%7.5", "True", "15", "False" }, o);
    }

    [Fact]
    public void ChatTakesThePlayersLinesModeratorCommandsAndViewersLines()
    {
        using var r = new Runner();
        // The player's line carries the saved nickname; slow30 and submod are answered by
        // streambot. By 34 s a viewer line arrives marked as a sub, and clear leaves one line. T
        // closes the chat, the chosen sub icon is saved, and 71 generated lines are capped.
        var o = r.Lines(Studio + @"fill ChatManager.subIcons 1
set BlenderShowAds.totalFollowers 15
seed 1
call Ops.StartStream()
set ChatManager.inputField.text hello chat
key Return
frames 1
set ChatManager.inputField.text slow30
key Return
frames 1
set ChatManager.inputField.text submod
key Return
frames 1
print ChatManager.allChats[0].contentTxt.text
print ChatManager.allChats[1].contentTxt.text
print ChatManager.allChats[2].contentTxt.text
wait 34
print ChatManager.allChats.Count
print ChatManager.allChats[3].contentTxt.text
print ChatManager.allChats[3].isSub
set ChatManager.inputField.text clear
key Return
frames 1
print ChatManager.allChats.Count
key T
frames 1
print ChatManager.chatAnim.parameters
call ChatManager.SelectSubIcon(1)
frames 1
print ChatManager.selectedSubIconImage.sprite
" + string.Concat(Enumerable.Repeat("call ChatManager.GenerateChatMessage(random, gg)\n", 71)) + @"print ChatManager.allChats.Count
");
        // After the 71 extra lines the chat holds 70.
        Assert.Equal(new[] { "    Zed: hello chat", "    streambot: This chat runs in slow mode for 30 seconds", "    streambot: Sub mode is active!",
            "4", "    bob: hi", "True", "1", "{open: False}", "subIcons1 (Sprite)", "70" }, o.Where(l => !l.StartsWith("SUPRISE")));
        // The selected icon index is saved as an int.
        Assert.Contains("selectedmysubicon\ti\t1", File.ReadAllText(r.Prefs));
    }

    [Fact]
    public void ToxicLinesAreBannedWithFOrByModeratorsAndTheScrollHoldsWhileTheBarIsHeld()
    {
        using var r = new Runner();
        // A toxic line adds 3 to the toxic count. With both lines hovered, F deletes the toxic
        // one, leaves the streamer's own line unchanged and resets the count to 0. Hired
        // moderators delete a random toxic line within 4.1 s. While the scroll bar is held, new
        // lines leave the position at 0.5; after release, a new line moves it to 0.
        var o = r.Lines(Studio + @"add Scrool Bar
call ChatManager.GenerateChatMessage(amy, you suck, true)
call ChatManager.GenerateChatMessage(Zed, my own line)
print StreamManager.toxicCount
call ChatManager.allChats[0].OnPointerEnter(null)
call ChatManager.allChats[1].OnPointerEnter(null)
key F
frames 2
print ChatManager.allChats[0].contentTxt.text
print ChatManager.allChats[1].contentTxt.text
print StreamManager.toxicCount
set WorkersPage.workersAggrementCount 2
set WorkersPage.banInfoAggrementcount 4
seed 1
call ChatManager.GenerateChatMessage(random, idiot, true)
wait 4.1
print ChatManager.allChats[2].contentTxt.text
print StreamManager.toxicCount
set StreamChatController.chatScrollRect.verticalNormalizedPosition 0.5
call Bar.Scrool.OnPointerDown(null)
call ChatManager.GenerateChatMessage(amy, hi)
print StreamChatController.chatScrollRect.verticalNormalizedPosition
call Bar.Scrool.OnPointerUp(null)
call ChatManager.GenerateChatMessage(amy, hi)
print StreamChatController.chatScrollRect.verticalNormalizedPosition
");
        // The line the moderators delete is the viewer line from bob, the only nickname in the
        // Studio setup.
        Assert.Equal(new[] { "3", "    amy: This user's message has been deleted by a moderator!", "    Zed: my own line", "0",
            "    bob: This user's message has been deleted by a moderator!", "0", "0.5", "0" }, o);
    }

    [Fact]
    public void DonationsAndSubsArriveInTheListAndAreReadAndCleared()
    {
        using var r = new Runner();
        // remoteconfig.json is written next to the prefs file in the run's working directory,
        // naming the streamer Zed (the Studio nickname) and carrying a 50 donation from Dev.
        File.WriteAllText(Path.Combine(Path.GetDirectoryName(r.Prefs), "remoteconfig.json"),
            "{\"streamerName\": \"Zed\", \"sendDonate\": true, \"senderName\": \"Dev\", \"donateMessage\": \"thanks\", \"donationprice\": 50}");
        // With 30 viewers and seed 3, a donation of 10 is listed as $12.0 at 14:35, plays the
        // alert and adds 12 to the saved total. A sub raises subs to 1. Reading one entry removes
        // it with a whoosh, and clearing shows the empty notice. Holding Space then brings in the
        // remote donation.
        var o = r.Lines(Studio + @"add RemoteDonateManager
set TimeManager.time 14.35
frames 1
set DonateManager.soundAlertToggle.isOn true
set StreamManager.liveViewerCount 30
seed 3
call DonateManager.GenerateDonate(false, Ann, gg, 10)
frames 1
print DonateManager.DonateLists[0].DonateOrSub.priceTxt.text
print DonateManager.DonateLists[0].DonateOrSub.timeTxt.text
print DonateManager.computerSource.played
call PlayerPrefs.GetFloat(totaldonates)
call DonateManager.GenerateDonate(true, Bob, gg, 0)
print BlenderShowAds.totalSubs
print DonateManager.DonateLists[1].DonateOrSub.subPanel.activeSelf
print DonateManager.DonateLists[1].DonateOrSub.nameTxT.text
call DonateManager.DonateLists[0].DonateOrSub.ReadButton()
frames 1
print DonateManager.DonateLists.Count
print AudioManager.mySource.played
call DonateManager.ClearButton()
frames 1
print DonateManager.noDonateObj.activeSelf
hold Space
frames 2
release Space
frames 1
print DonateManager.DonateLists.Count
print DonateManager.DonateLists[0].DonateOrSub.nameTxT.text
print DonateManager.DonateLists[0].DonateOrSub.donateTxt.text
");
        // After the clear, the only entry left is the remote one from Dev.
        Assert.Equal(new[] { "$12.0", "14:35", "[DonateManager.alertClip]", "12", "1", "True", "Bob", "1", "[AudioManager.whoosh]", "True", "1", "Dev", "thanks" }, o);
    }

    [Fact]
    public void TheSurpriseDonationComesOnceADay()
    {
        using var r = new Runner();
        // Ten one-dollar donations form a batch; the same batch runs again after SleepClear.
        string tenDonations = string.Concat(Enumerable.Repeat("call DonateManager.GenerateDonate(false, Ann, gg, 1)\n", 10));
        // SleepManager.day is printed between the two batches to show the day is still 0.
        var o = r.Lines(Studio + "frames 1\nseed 3\n" + tenDonations + "print SleepManager.day\ncall DonateManager.SleepClear()\n" + tenDonations);
        // Each batch prints the surprise line exactly once: once before SleepClear, and once more
        // after it on the same day.
        Assert.Equal(new[] { "SUPRISE DONATE IS COME", "0", "SUPRISE DONATE IS COME" }, o);
    }

    [Fact]
    public void ADecisionCardShowsDuringTheStreamAndItsAnswerChangesTheStats()
    {
        using var r = new Runner();
        // With the timer at 1 s, the card appears during the stream. The left answer is clicked
        // twice, a right answer follows after the next card, and a donation is tried with 10
        // viewers.
        var o = r.Lines(Studio + @"add StreamDecisionManager
set StreamDecisionManager.decisionPanelObj DecisionPanel
fill StreamDecisionManager.allCards 1
set StreamDecisionManager.allCards[0].askEnglish Play a horror game?
set StreamDecisionManager.allCards[0].leftfun 10
set StreamDecisionManager.allCards[0].leftliar -5
set StreamDecisionManager.allCards[0].rightquality 60
add SelectDecision Left
set Left.SelectDecision.isLeft true
call DecisionPanel.gameObject.SetActive(false)
call Ops.StartStream()
frames 1
set StreamDecisionManager.targetDecisionTimer 1
wait 1.1
print DecisionPanel.gameObject.activeSelf
print DecisionPanel.askTxt.text
call Left.SelectDecision.OnPointerEnter(null)
print DecisionPanel.decisionCardAnim.parameters
call Left.SelectDecision.Clicked()
call Left.SelectDecision.Clicked()
print DecisionPanel.fun
print DecisionPanel.liar
wait 2
print DecisionPanel.gameObject.activeSelf
set StreamDecisionManager.targetDecisionTimer 1
wait 1.1
call DecisionPanel.Clicked(false)
print DecisionPanel.quality
call DecisionPanel.isDonateCome()
set StreamManager.liveViewerCount 10
call StreamManager.Donate(5, 0)
wait 1.1
print DonateManager.DonateLists.Count
");
        // Left adds fun 10 and liar -5, giving 60 and 45 from 50, and the second click counts
        // nothing. The right answer's quality 60 gives 110. The SELECTED lines are filtered out.
        Assert.Equal(new[] { "True", "Play a horror game?", "{reset: True, hover: True, right: False}", "60", "45", "False", "110", "False", "0" },
            o.Where(l => !l.StartsWith("SELECTED")));
    }

    [Fact]
    public void ModeratorsAreHiredForFourDaysAndBilledEachCycle()
    {
        using var r = new Runner();
        // Three moderators at ban level 4 show the fifth ban info and a bill of $15. Signing costs
        // 15, from 100 down to 85, and a second signing the same day is refused. The slider is
        // then set to 0 before the sleeps.
        var o = r.Lines(@"add AudioManager
add WarningTipManager
add BillManager
add Bills BillRow
set BillManager.billsObj BillRow
add WorkersPage
fill WorkersPage.banInfos 5
set WorkersPage.workersCountSlider.maxValue 20
set WorkersPage.banSlider.maxValue 4
call PlayerPrefs.SetString(language, english)
call PlayerPrefs.SetFloat(cardmoney, 100)
set WorkersPage.workersCountSlider.value 3
set WorkersPage.banSlider.value 4
call WorkersPage.ChangedBanInfo()
print WorkersPage.banInfos[4].activeSelf
frames 1
print WorkersPage.billPriceTxt.text
call WorkersPage.SignAggrement()
call PlayerPrefs.GetFloat(cardmoney)
call WorkersPage.SignAggrement()
print WarningTipManager.destTxt.text
set WorkersPage.workersCountSlider.value 0
call WorkersPage.Sleeped()
call WorkersPage.Sleeped()
call WorkersPage.Sleeped()
print BillManager.bills.Count
call WorkersPage.Sleeped()
print BillManager.bills[0].billName
print BillManager.bills[0].billPrice
print WorkersPage.workingDays
wait 1.6
call PlayerPrefs.SetFloat(cardmoney, 10)
call WorkersPage.Sleeped()
set WorkersPage.workersCountSlider.value 3
call WorkersPage.SignAggrement()
print WarningTipManager.destTxt.text
");
        // No bill arrives over the first three sleeps; the fourth brings a Moderators bill of 15
        // after four working days, even with the slider at 0. With only 10 on the card, signing
        // again fails.
        Assert.Equal(new[] { "True", "$15", "85", "I have to wait 1 day to sign an agreement again", "0", "Moderators", "15", "4", "Insufficient funds" }, o);
        // The ban level is stored as a float.
        Assert.Contains("baninfo\tf\t4", File.ReadAllText(r.Prefs));
    }

    [Fact]
    public void LiveStreamersAreSortedByViewersAndRefreshedEachHour()
    {
        using var r = new Runner();
        // Fifty rows; streamer i gets min viewers 10i and max 10i+1, and its row is parented under
        // the list.
        string rows = string.Concat(Enumerable.Range(0, 50).Select(i => $"set streamList{i}.Transform.parent Streams.parentTransform\n" +
            $"set Streams.streamerPersons[{i}]._streamerName s{i}\nset Streams.streamerPersons[{i}].minViewer {i * 10}\nset Streams.streamerPersons[{i}].maxViewer {i * 10 + 1}\n"));
        // After one frame, the total equals the sum of the minimums, 10 × (0+…+49) = 12250, and s7
        // shows 70. Raising s0 to 600 and moving the clock to 0.605 refreshes the list: the total
        // becomes 12850 and s0 moves to the top.
        var o = r.Lines("add PlayerStats\nadd TimeManager\nfill Streams.streamList 50 Streames\nfill Streams.streamerPersons 50\n" + rows + @"frames 1
print Streams.totalViewers
print s7.Streames.viewerTxt.text
print Streams.parentTransform.transform.children
set Streams.streamerPersons[0].minViewer 600
set Streams.streamerPersons[0].maxViewer 601
set TimeManager.time 0.605
frames 1
print Streams.totalViewers
print Streams.parentTransform.transform.children
");
        // Builds the expected child list in the format the run prints it.
        string Order(IEnumerable<int> rows) => "[" + string.Join(", ", rows.Select(i => $"s{i} (RectTransform)")) + "]";
        // s49 down to s1; s0 is appended before the refresh and prepended after it.
        var fromS49ToS1 = Enumerable.Range(1, 49).Reverse();
        Assert.Equal(new[] { "12250", "70 viewer", Order(fromS49ToS1.Append(0)), "12850", Order(fromS49ToS1.Prepend(0)) }, o);
    }

    [Fact]
    public void TheWebcamOverlayIsDraggedWithinItsBoundsWithTheDragCursor()
    {
        using var r = new Runner();
        var o = r.Lines(@"add CursorHoverManager
add WebcamHeader
set WebcamHeader.dragSpeed 60
set WebcamHeader.rightMaxValue 150
set WebcamHeader.upMaxValue 100
call WebcamHeader.OnPointerEnter(null)
print Cursor.texture
call WebcamHeader.OnPointerDown(null)
call WebcamHeader.OnDrag((90, 30))
print WebcamHeader.headerTransform.anchoredPosition.x
print WebcamHeader.headerTransform.anchoredPosition.y
call WebcamHeader.OnDrag((90, 300))
print WebcamHeader.headerTransform.anchoredPosition.x
print WebcamHeader.headerTransform.anchoredPosition.y
call WebcamHeader.OnPointerUp(null)
call WebcamHeader.OnPointerExit(null)
print WebcamHeader.isMoving
print Cursor.texture
");
        // The header follows the drag, 90 and 30, then is clamped at the bounds 150 and 100. The
        // drag cursor shows on hover and is cleared on exit. Numbers are rounded to three decimals
        // before comparing.
        Assert.Equal(new[] { "CursorHoverManager.cursorDrag (Texture2D)", "90", "30", "150", "100", "False", "null" }, o.Select(l => float.TryParse(l, out float f) ? MathF.Round(f, 3).ToString() : l));
    }

    [Fact]
    public void ViewersMoveAtEachTenMinuteMarkAboveSevenThousandFollowers()
    {
        using var r = new Runner();
        // Six ten-minute marks in a row, run once before the stream and once on day 14.
        string sixMarks = string.Concat(Enumerable.Repeat("call StreamStats.Stream10MinuteTrigger()\n", 6));
        var o = r.Lines(Studio + @"set BlenderShowAds.totalFollowers 20000
set StreamStats.streamHour 1
set StreamManager.liveViewerCount 777
seed 1
" + sixMarks + @"print StreamManager.liveViewerCount
set SleepManager.day 14
call Ops.StartStream()
set StreamManager.liveViewerCount 777
set StreamStats.streamHour 1
" + sixMarks + "print StreamManager.liveViewerCount\n");
        // Over the day's viewer cap (not streaming yet, the cap is 0) they only fall; on day 14 there is no cap and they rise or fall.
        Assert.InRange(int.Parse(o[0]), 777 - 6 * 199, 777 - 6 * 40);
        // On day 14, the six marks must change the count from 777.
        Assert.NotEqual("777", o[1]);
    }
}
