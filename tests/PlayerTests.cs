/*
 * Checks the player's needs through Runner scripts: hourly wear, starving and the hospital fee,
 * body heat inside and outside a house, clothing stats, the character's spoken warnings, and stat
 * pop-ups. The printed lines are compared in order with expected values.
 */
namespace Game.Tests;

// The player's needs: hourly wear, starving and the hospital, body heat, clothes, the character's comments and stat pop-ups.
public class PlayerTests
{
    [Fact]
    public void AnHourWearsTheNeedsDownWithinZeroToHundred()
    {
        using var r = new Runner();
        // Hunger 3 bottoms out at 0, toilet 98 tops out at 100, and energy drops from 50 to 49
        // after one hour.
        var o = r.Lines(@"add PlayerStats
set PlayerStats.health 80
set PlayerStats.energy 50
set PlayerStats.hunger 3
set PlayerStats.toilet 98
call PlayerStats.OneHourPassed()
frames 1
print PlayerStats.hunger
print PlayerStats.toilet
print PlayerStats.energy
");
        Assert.Equal(new[] { "0", "100", "49" }, o);
    }

    [Fact]
    public void StarvingCostsHealthUntilTheHospitalTakesItsFee()
    {
        using var r = new Runner();
        // With health 1, health reaches 0 by 61 s and the dead panel shows. By 63 s health is back
        // at 50, hunger is 20 and the fee has been taken; by 67 s the panel is hidden. The three
        // sounds play in that order.
        var o = r.Lines(@"add AudioManager
add PlayerStats
set PlayerStats.health 1
set WorldClimateManager.currentHouseHotDegree null
call PlayerPrefs.SetFloat(money, 500)
call PlayerPrefs.SetFloat(cardmoney, 1500)
call PlayerStats.deadPanel.SetActive(false)
wait 61
print PlayerStats.health
print PlayerStats.deadPanel.activeSelf
wait 2
print PlayerStats.health
print PlayerStats.hunger
call PlayerPrefs.GetFloat(money)
call PlayerPrefs.GetFloat(cardmoney)
wait 4
print PlayerStats.deadPanel.activeSelf
print AudioManager.mySource.played
");
        Assert.Equal(new[] { "0", "True", "50", "20", "500", "500", "False",
            "[AudioManager.stomach, AudioManager.bodyFalling, AudioManager.ambulance]" }, o);
    }

    /// <summary>
    /// The fee is 1000 and comes from the first source that covers it: 1500 cash leaves 500. With
    /// only 500 in cash, the fee comes from the card, or from the bank when the card is also short.
    /// </summary>
    [Theory]
    [InlineData(1500, 0, 0, "500 0 0")]
    [InlineData(500, 500, 1500, "500 500 500")]
    public void TheHospitalFeeComesFromCashElseCardElseBank(float cash, float card, float bank, string left)
    {
        using var r = new Runner();
        // Within 2.1 s of this setup the hospital fee has already been charged.
        var o = r.Lines($@"add AudioManager
add PlayerStats
set PlayerStats.hunger 50
call PlayerPrefs.SetFloat(money, {cash})
call PlayerPrefs.SetFloat(cardmoney, {card})
call PlayerPrefs.SetFloat(bankmoney, {bank})
wait 2.1
call PlayerPrefs.GetFloat(money)
call PlayerPrefs.GetFloat(cardmoney)
call PlayerPrefs.GetFloat(bankmoney)
");
        Assert.Equal(left, string.Join(" ", o));
    }

    [Fact]
    public void HeatFollowsTheWorldOutsideAndTheHouseInside()
    {
        using var r = new Runner();
        // Outside, heat equals worldHot (24). Inside the house, 24 with degree 3 gives 27 and 30
        // with degree 6 gives 35. The house number 2 comes from the entered house's
        // InternetSetter.
        var o = r.Lines(@"add InternetManager
add HouseNumber Player
add PlayerStats
set Player.tag Player
add HouseHotDegree House
add InternetSetter House
set House.InternetSetter.homeNumber 2
set House.HouseHotDegree.houseDegree 3
set WorldClimateManager.worldHot 24
set WorldClimateManager.currentHouseHotDegree null
set PlayerStats.health 80
frames 1
print PlayerStats.heat
enter Player House
enter House Player
frames 1
print PlayerStats.heat
print HouseNumber.houseNumber
exit Player House
frames 1
print PlayerStats.heat
set WorldClimateManager.worldHot 30
set House.HouseHotDegree.houseDegree 6
enter Player House
frames 1
print PlayerStats.heat
");
        Assert.Equal(new[] { "24", "27", "2", "24", "35" }, o);
    }

    [Fact]
    public void WornClothesGiveCharismaAndHeatLessTheirDirt()
    {
        using var r = new Runner();
        // With every other slot empty, the hat's charisma 10 and heat 5 come out as 8 and 3 at
        // durability 20.
        var o = r.Lines(@"add PlayerStats
add Slot Bare
set Bare.Slot.myItem null
set PlayerStats.torsoSlot Bare
set PlayerStats.shoeSlot Bare
set PlayerStats.pantSlot Bare
set PlayerStats.hatSlot.myItem.charismaPoint 10
set PlayerStats.hatSlot.myItem.heatPoint 5
set PlayerStats.hatSlot.durability 20
call PlayerStats.LoadCharismaAndHeatStats()
print PlayerStats.totalCharisma
print PlayerStats.totalHeat
");
        Assert.Equal(new[] { "8", "3" }, o);
    }

    [Fact]
    public void TheCharacterSaysTheMostUrgentNeedEveryTwoMinutes()
    {
        using var r = new Runner();
        // Health 15 is the most urgent need. The spoken line and the infoOn animation arrive
        // exactly at 120 s (nothing at 119.9 s) and go off 3 s later; once health is 80, the
        // status moves on to the low hunger.
        var o = r.Lines(@"call PlayerPrefs.SetString(language, english)
add AudioManager
add CharacterInfo
set PlayerStats.health 15
set PlayerStats.energy 50
set PlayerStats.hunger 5
set PlayerStats.hygiene 50
set WorldClimateManager.worldHot 24
set WorldClimateManager.currentHouseHotDegree null
frames 1
print CharacterInfo.statusTxt.text
wait 119.9
print CharacterInfo.myAnim.parameters
wait 0.1
print CharacterInfo.characterInfoTxt.text
print CharacterInfo.myAnim.parameters
wait 3
print CharacterInfo.myAnim.parameters
set PlayerStats.health 80
frames 1
print CharacterInfo.statusTxt.text
");
        Assert.Equal(new[] { "Your health is at a critical level", "{}", "I need medicine. I feel dizzy", "{infoOn: True}", "{infoOn: False}", "You should eat food" }, o);
    }

    [Fact]
    public void StatPopUpsShowTheChangeAndHideAfterFourSeconds()
    {
        using var r = new Runner();
        // Gains get a plus sign and losses keep their minus. The layout group is disabled while
        // the pop-ups animate, and 4.3 s in both pop-ups are hidden and the layout is on again.
        var o = r.Lines(@"add InfoManager
call InfoManager.SetInfo(money, 50)
call InfoManager.SetInfo(energy, -5)
print InfoManager.moneyTxt.text
print InfoManager.energyTxt.text
wait 0.3
print InfoManager.verticalLayoutGroup.enabled
wait 4
print InfoManager.moneyInfo.activeSelf
print InfoManager.energyInfo.activeSelf
print InfoManager.verticalLayoutGroup.enabled
");
        Assert.Equal(new[] { "+50", "-5", "False", "False", "False", "True" }, o);
    }
}
