/*
 * Checks the internet flow from start to finish: a house's base speed, a bought package plus a
 * turbo, the bill that follows, and the speeds and package kept through PlayerPrefs. That saved
 * state is then read back by a second script run on the same Runner.
 */
namespace Game.Tests;

// The house's internet, the FastNet packages and their bill, the one-day turbo, the saved speeds.
public class InternetTests
{
    [Fact]
    public void APackageAndATurboSetTheSpeedThePackageIsBilledAndTheSpeedsAreKept()
    {
        using var r = new Runner();
        // Entering House2 shows its base speed of 5. The package's 50 plus the turbo's 30 gives
        // 80, and the card's 100 less 40 and 20 leaves 40.
        var o = r.Lines(BillTests.Scene + @"add InternetManager
add TurboManager
add HouseNumber Player
set Player.tag Player
add InternetSetter House2
set House2.InternetSetter.setConnectionDownloadSpeed 5
set House2.InternetSetter.homeNumber 2
fill FastNetPage.allNetPackages 1 FastNetPackage
set FastNetPage.allNetPackages[0].netName Fiber
set FastNetPage.allNetPackages[0].price 40
set FastNetPage.allNetPackages[0].downloadSpeed 50
set FastNetPage.allNetPackages[0].UploadSpeed 10
add TurboBoost
set TurboBoost.price 20
set TurboBoost.download 30
call PlayerPrefs.SetFloat(cardmoney, 100)
enter House2 Player
frames 1
print FastNetPage.currentPackageDownload.text
call FastNetPage.allNetPackages[0].BuyBtn()
call TurboBoost.BuyTurboBtn()
frames 1
print FastNetPage.currentPackageDownload.text
print FastNetPage.moneyTxt.text
print TurboBoost.buyBtn.interactable
call TurboManager.ResetTurbo()
call FastNetPage.NextDayUpdates()
call FastNetPage.NextDayUpdates()
call FastNetPage.NextDayUpdates()
print BillManager.bills.Count
call FastNetPage.NextDayUpdates()
print BillManager.bills[0].billName
print BillManager.bills[0].billPrice
call InternetManager.SaveSpeed()
call FastNetPage.SaveNetPackage()
");
        // ResetTurbo runs before SaveSpeed, so the saved download speed is the package's 50, not
        // 80. The bill appears only on the fourth NextDayUpdates call, at the package price of 40.
        Assert.Equal(new[] { "5 Mpbs", "80 Mpbs", "40.0$", "False", "0", "Fast-Net Bill", "40" }, o);
        // The second script adds no turbo and enters no house. After loading, the package's 50 and
        // 10 speeds come back, and its buy button stays disabled.
        o = r.Lines(@"add InternetManager
add HouseNumber
add FastNetPage
fill FastNetPage.allNetPackages 1 FastNetPackage
set FastNetPage.allNetPackages[0].netName Fiber
frames 1
call InternetManager.LoadSpeed()
call FastNetPage.LoadNetPackage()
frames 1
print FastNetPage.currentPackageDownload.text
print FastNetPage.currentPackageUpload.text
print FastNetPage.allNetPackages[0].buyBtn.interactable
");
        Assert.Equal(new[] { "50 Mpbs", "10 Mpbs", "False" }, o);
    }

    [Fact]
    public void APackageLoadedBeforeAnyDayPassedIsBilledAfterFourDays()
    {
        using var r = new Runner();
        // Here the bill price comes only from the netbillprice key set beforehand. Even with no
        // day passed before loading, the first bill still waits for the fourth NextDayUpdates
        // call.
        var o = r.Lines(BillTests.Scene + @"call PlayerPrefs.SetInt(netbillprice, 40)
add InternetManager
add HouseNumber
add FastNetPage
frames 1
call FastNetPage.LoadNetPackage()
call FastNetPage.NextDayUpdates()
call FastNetPage.NextDayUpdates()
call FastNetPage.NextDayUpdates()
print BillManager.bills.Count
call FastNetPage.NextDayUpdates()
print BillManager.bills.Count
");
        Assert.Equal(new[] { "0", "1" }, o);
    }
}
