/*
 * Plays a freelance coding job and the JobKing daily job through Runner scripts. Coding builds one
 * script from a list of entries, so a test can read the hidden codes in one seeded run. The test
 * then types those codes back in a second run that uses the same seed.
 */
namespace Game.Tests;

// Work: freelance coding jobs (entrance fee, five rounds of finding the hidden code, pay) and the JobKing daily job.
public class JobTests
{
    // Takes the seeded job offer, then types each entry and prints the code that was to be found before it.
    static string Coding(params string[] typed) => ShopTests.Card + @"add Jobs
fill Jobs._codingJobs 1 CodingJob
fill CodingFreelance.allSamples 1
set CodingFreelance.allSamples[0].text " + string.Concat(Enumerable.Repeat("int x = 0; ", 25)) + @"
set CodingFreelance.codeShowing.txt CodingFreelance.codeShowingTxt
seed 3
frames 1
print CodingJob.entranceFee
call CodingJob.TakeJobButton()
call PlayerPrefs.GetFloat(cardmoney)
" + string.Concat(typed.Select(t => $"print CodingFreelance.currentCode\nset CodingFreelance.codeinput.text {t}\nkey Return\nwait 1.1\n")) + @"print WarningTipManager.destTxt.text
print CodingFreelance.jobFinishMoneyTxt.text
call PlayerPrefs.GetFloat(cardmoney)
";

    [Fact]
    public void CodingJobPaysByTheNumberOfCodesFound()
    {
        // A first run reads the five codes; "1234" only warns, a wrong "Code X" loses its round. The second finds four of five.
        using var r = new Runner();
        // Output 0 is the fee and output 1 is the money. Outputs 2 to 7 are the codes shown before
        // each of the six entries, so [3..8] holds the codes of the five "Code" rounds.
        string[] codes = r.Lines(Coding("1234", "Code X", "Code X", "Code X", "Code X", "Code X"))[3..8];
        using var r2 = new Runner();
        // Seed 3 makes the second run show the same codes, so entries one, two, four and five
        // match and the third misses. The pay is 33.75, and 91 plus 33.75 gives 124.75.
        var o = r2.Lines(Coding("1234", "Code " + codes[0], "Code " + codes[1], "Code X", "Code " + codes[3], "Code " + codes[4]));
        Assert.Equal(new[] { "9", "91" }, o[..2]);
        Assert.Equal(codes, o[3..8]);
        Assert.Equal(new[] { "The entered key must start with \"Code \"", "$33.75", "124.75" }, o[^3..]);
    }

    [Fact]
    public void EnterPressedAgainWhileARoundIsCheckedCountsOnce()
    {
        using var r = new Runner();
        // The entry string carries its own script lines, so Return is pressed twice before the
        // one-second wait. The count still moves only to 2/5.
        var o = r.Lines(Coding("Code X\nkey Return\nframes 1") + "frames 1\nprint CodingFreelance.jobCountTxt.text\n");
        Assert.Equal("2/5", o[^1]);
    }

    /// <summary>
    /// Shared setup for both JobKing runs. The language is set to English so the printed texts can
    /// be compared in English.
    /// </summary>
    const string JobKingScene = @"call PlayerPrefs.SetString(language, english)
add AudioManager
add JobKing
fill JobKing.jobSprites 2
";

    [Fact]
    public void JobKingJobIsTakenOnceADayRemindedBeforeTheShiftAndSaved()
    {
        using var r = new Runner();
        // Across the three CheckJobTimer calls, at times 8, 10 and 10, only one reminder is
        // spawned. Taking works[0] while the Cashier job is held is refused with a warning.
        var o = r.Lines(JobKingScene + @"add WarningTipManager
add TimeManager
add PhoneManager
add Message Msg
set PhoneManager.messageObj Msg
fill JobKing.works 2 Work
set JobKing.works[1].jobID 1
set JobKing.works[1].jobNameTxt.text Cashier
seed 4
frames 1
print JobKing.works[1].hourstxt.text
print JobKing.works[1].energyTxt.text
call JobKing.works[1].GetToWork()
print JobKing.currentJobTxt.text
print JobKing.hourlyWageTxt.text
print JobKing.energySpentTxt.text
print JobKing.jobSpriteImage.sprite
call JobKing.works[0].GetToWork()
print WarningTipManager.destTxt.text
set TimeManager.time 8
call JobKing.CheckJobTimer()
set TimeManager.time 10
call JobKing.CheckJobTimer()
call JobKing.CheckJobTimer()
print PhoneManager.messageSpawnPos.childCount
print Msg(Clone).Message.content
call JobKing.SaveJob()
");
        Assert.Equal(new[] { "12-15", "-24", "Cashier", "$30", "-8", "jobSprites1 (Sprite)", "You can't change your job right now.", "1",
            "Your Cashier job will start at 12:00. Please be at work in time. Your employer can rate your work." }, o);
        // A fresh script on the same Runner loads the saved job back, restoring its name and its
        // hours.
        o = r.Lines(JobKingScene + "frames 1\ncall JobKing.LoadJob()\nprint JobKing.currentJobTxt.text\nprint JobKing.workingHoursTxt.text\n");
        Assert.Equal(new[] { "Cashier", "12-15" }, o);
    }
}
