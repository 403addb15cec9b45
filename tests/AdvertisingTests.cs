/*
 * Tests the ad agency by running scripted scenes through Runner, where each print line and each
 * call that returns a value adds one output line. Billboard campaigns are paid from the card and
 * written onto the city billboards, and internet campaigns are paid for their days. A second
 * script on the same Runner rebuilds the scene but keeps the saved PlayerPrefs, so a campaign
 * started in one run is still seen in the next.
 */
namespace Game.Tests;

// The ad agency: billboard campaigns on the city billboards and internet ads, paid from the card.
public class AdvertisingTests
{
    /// <summary>
    /// Three billboards with two ad slots each, given the values 0, 1 and 2; both scripts in the
    /// billboard test start from this scene.
    /// </summary>
    const string Scene = @"call PlayerPrefs.SetString(language, english)
add AudioManager
add WarningTipManager
add BilboardManager
fill BilboardManager.bilboards 3 Bilboard
fill bilboards0.Bilboard.myAds 2
fill bilboards1.Bilboard.myAds 2
fill bilboards2.Bilboard.myAds 2
set bilboards1.Bilboard.value 1
set bilboards2.Bilboard.value 2
";

    [Fact]
    public void ABillboardCampaignIsPaidAndShownUntilItsDaysRunOut()
    {
        using var r = new Runner();
        var o = r.Lines(Scene + @"call PlayerPrefs.SetString(blendernickname, Bob)
call PlayerPrefs.SetFloat(cardmoney, 1000)
add Bilboardco
fill Bilboardco.bilboardsSprites 3
set Bilboardco.numberOfBilboardSlider.maxValue 3
set Bilboardco.adDurationSlider.maxValue 7
set Bilboardco.numberOfBilboardSlider.value 2
set Bilboardco.adDurationSlider.value 2
set Bilboardco.inputPlaceHolderTxt.text Watch my stream
frames 2
print Bilboardco.feeTxt.text
call Bilboardco.StartTheCampain()
call PlayerPrefs.GetFloat(cardmoney)
print bilboards1.Bilboard.channelNameTxt.text
print bilboards1.Bilboard.adsMessageTxt.text
print bilboards2.Bilboard.bilboardActive
call Bilboardco.gameObject.SetActive(false)
call Bilboardco.gameObject.SetActive(true)
print Bilboardco.startedCampainBtn.interactable
call BilboardManager.CheckAllBilboards()
");
        // A campaign on two billboards for two days costs $540, which leaves 460 of the 1000 on
        // the card. Turning the agency off and on again does not re-enable its start button.
        Assert.Equal(new[] { "$540", "460", "Bob", "Watch my stream", "False", "False" }, o);
        // This run builds a fresh scene, and billboard 0 still shows the campaign saved by the
        // first run. One more CheckAllBilboards turns that billboard off.
        o = r.Lines(Scene + @"frames 1
print bilboards0.Bilboard.channelNameTxt.text
print bilboards0.Bilboard.bilboardActive
call BilboardManager.CheckAllBilboards()
print bilboards0.Bilboard.bilboardActive
print bilboards0.Bilboard.myAds
");
        Assert.Equal(new[] { "Bob", "True", "False" }, o[..3]);
        Assert.Contains("(GameObject, active)", o[3]);
    }

    [Fact]
    public void AnInternetCampaignIsPaidForItsDaysAndTooLittleMoneyWarns()
    {
        using var r = new Runner();
        var o = r.Lines(Scene + @"call PlayerPrefs.SetFloat(cardmoney, 500)
add Bilboardco
set Bilboardco.dailyAdsBudgetSlider.maxValue 500
set Bilboardco.adDurationInternetSlider.maxValue 7
set Bilboardco.dailyAdsBudgetSlider.value 100
set Bilboardco.adDurationInternetSlider.value 3
frames 1
call Bilboardco.StartTheCampainInternet()
call PlayerPrefs.GetFloat(cardmoney)
call PlayerPrefs.GetInt(internetadsday)
print Bilboardco.startedCampainInternetBtn.interactable
set Bilboardco.adDurationInternetSlider.value 1
frames 1
print Bilboardco.feeInternet
call Bilboardco.StartTheCampainInternet()
print WarningTipManager.destTxt.text
call PlayerPrefs.GetFloat(cardmoney)
");
        // The campaign takes the card from 500 to 50. The one-day fee of 200 is then more than the
        // 50 left, so the warning shows and the card stays at 50.
        Assert.Equal(new[] { "50", "3", "False", "200", "Insufficient funds", "50" }, o);
    }
}
