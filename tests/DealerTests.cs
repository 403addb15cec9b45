namespace Game.Tests;

// The dealer: selling the items in its slots at the day's rate, and haggling with the moving arrow.
public class DealerTests
{
    // Items of 100 and 50 in two slots, the other six empty, two haggling zones and the arrow.
    const string Scene = @"call PlayerPrefs.SetString(language, english)
add AudioManager
add CharacterInfo
add DealerPanel
fill DealerPanel.allDealerSlots 2 Slot
set Slot.myItem null
set DealerPanel.dealerPanel1 allDealerSlots0
set DealerPanel.dealerPanel2 allDealerSlots1
set allDealerSlots0.Slot.myItem.itemPrice 100
set allDealerSlots1.Slot.myItem.itemPrice 50
fill DealerPanel.allBargaining 2 Bargaining
set DealerPanel.speeddownGrade 5000
add BargainingArrow Arrow
call DealerPanel.bargainingPanel.SetActive(false)
seed 2
frames 1
set DealerPanel.dealerDailyValue 1
frames 2
";

    // Haggles with the arrow stopping in the given zone: prints the zone's pass and fail graphics, the price change and the anger.
    static string Haggle(int zone) => $@"call DealerPanel.MakeBargainingButton()
print allBargaining{zone}.Bargaining.bargainingPassed.activeSelf
print allBargaining{zone}.Bargaining.bargainingFail.activeSelf
enter Arrow allBargaining{zone}
wait 2.5
frames 1
print DealerPanel.bargainingTxt.text
print DealerPanel.angryTxt.text
";

    /// <summary>
    /// The shown price is 40% of both items: (100 + 50) x 0.4 = 60. Winning in zone 1 adds
    /// 3.327015, shown as +3.3, and the card gets 63.327015. Approving empties the slots, and a new
    /// 100 item then shows $40.0, so the raise is gone.
    /// </summary>
    [Fact]
    public void AWonHaggleRaisesThePriceOfThisSaleOnly()
    {
        using var r = new Runner();
        var o = r.Lines(Scene + "print DealerPanel.priceTxt.text\n" + Haggle(1) + @"print DealerPanel.priceTxt.text
print DealerPanel.bargainingBtn.interactable
call DealerPanel.ApproveButton()
call PlayerPrefs.GetFloat(money)
print allDealerSlots0.Slot.myItem
add Parts Sold
set Sold.Parts.item.itemPrice 100
set allDealerSlots0.Slot.myItem Sold.Parts.item
frames 2
print DealerPanel.priceTxt.text
");
        Assert.Equal(new[] { "$60.0", "True", "False", "(+3.3)", "%42", "$63.3", "True", "63.327015", "null", "$40.0" }, o);
    }

    /// <summary>
    /// At anger 80, a loss in zone 0 takes 3.3 off and brings anger to 100. That switches haggling
    /// off while approval stays possible.
    /// </summary>
    [Fact]
    public void ALostHaggleLowersThePriceAndAFuriousDealerStopsHaggling()
    {
        using var r = new Runner();
        var o = r.Lines(Scene + "set DealerPanel.angryValue 80\n" + Haggle(0) + @"print DealerPanel.bargainingBtn.interactable
print DealerPanel.approvedBtn.interactable
");
        Assert.Equal(new[] { "False", "True", "(-3.3)", "%100", "False", "True" }, o);
    }
}
