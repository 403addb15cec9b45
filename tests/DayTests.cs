/*
 * Runs the day cycle through the Runner's script: the hourly clock tick with its alarm, stream and
 * job side effects, sleeping into the next day, and a full save followed by a load in a later run.
 * Each script adds the managers it needs, sets starting values, steps frames or seconds, and
 * checks the printed lines. Saving and loading share the SaveScene and HomeScene strings. The same
 * Runner keeps PlayerPrefs between its runs, so one run writes the save and the next reads it.
 */
namespace Game.Tests;

// The day cycle: the game clock and its hourly tick, sleeping into the next day, saving and loading a whole game.
public class DayTests
{
    [Fact]
    public void TheClockTicksEachHourAndRingsThePhoneAlarm()
    {
        using var r = new Runner();
        // timeCounter 0.36 starts partway into the minute. The first two frames still show 06:59,
        // and the third turns to 07:00. That hour rings the 7 o'clock alarm once, which clears
        // alarmisOn. It also puts the renamed streamer on the stream list and sends the Cashier
        // job message.
        var o = r.Lines(@"call PlayerPrefs.SetString(language, english)
add PlayerStats
add PhoneManager
add Message Msg
set PhoneManager.messageObj Msg
add TimeManager
fill Streams.streamList 1 Streames
fill Streams.streamerPersons 1
set TimeManager.time 6.59
set TimeManager.timeCounter 0.36
set TimeManager.alarmApp.alarmHour 7
set TimeManager.alarmApp.alarmisOn true
set TimeManager.jobKing.hourlyWage 10
set TimeManager.jobKing.workingHoursStart 9
set TimeManager.jobKing.currentjobName Cashier
set PlayerStats.health 80
set PlayerStats.hunger 50
call PhoneManager.alarmPanel.SetActive(false)
frames 1
set Streams.streamerPersons[0]._streamerName Ninja
print TimeManager.timeStrTxt.text
print PhoneManager.alarmPanel.activeSelf
frames 1
print TimeManager.timeStrTxt.text
frames 1
print TimeManager.timeStrTxt.text
print TimeManager.phoneTimeTxt.text
print PhoneManager.alarmPanel.activeSelf
print TimeManager.alarmApp.alarmisOn
print Streams.streamList[0].streamerName
print Msg(Clone).Message.contentTxt.text
print PlayerStats.hunger
");
        Assert.Equal(new[] { "06:59", "False", "06:59", "07:00", "07:00", "True", "False", "Ninja", "Your Cashier job will start at..." }, o[..9]);
        // Hunger starts at 50, and the asserted 41–45 shows that the hourly tick lowers it.
        Assert.InRange(float.Parse(o[9]), 41, 45);
    }

    [Fact]
    public void AFastClockStillTurnsTheHour()
    {
        using var r = new Runner();
        // A counter of 1.8 is already past the minute's threshold, so a single frame takes 6.59
        // straight to 7 and applies the same hunger drop as a slow tick.
        var o = r.Lines(@"add PlayerStats
add TimeManager
fill Streams.streamList 1 Streames
fill Streams.streamerPersons 1
set TimeManager.time 6.59
set TimeManager.timeCounter 1.8
set PlayerStats.hunger 50
frames 1
print TimeManager.time
print PlayerStats.hunger
");
        Assert.Equal("7", o[0]);
        Assert.InRange(float.Parse(o[1]), 41, 45);
    }

    // The objects SaveManager reaches through X.Instance (the rest the runner adds as a scene would).
    const string SaveScene = @"add AverageViewer
add BlenderShowAds
add VideoSavedManager
add CarManager
add BillManager
add DogManager
add SaveManager
set Monitor._table null
";

    [Fact]
    public void SleepStartsTheNextDayAndSaves()
    {
        using var r = new Runner();
        // The [^13..] slice keeps the last 13 lines: two sleep tips, a "saved" line the save
        // prints, and the ten prints after it.
        var o = r.Lines("add ManuelCameraRenderer Cam\nadd Camera Cam\n" + SaveScene + @"add TimeManager
add SleepManager
add ZamazorCart
add TurboManager
add FoodAndClothManager
add AIContoller
add BilboardManager
add QuestManager
add Day DayRow
set StreamCalendar.dayObj DayRow
add Sleeping SleepScreen
set SleepManager.sleepPanel SleepScreen
fill Sleeping.sleepingInfoTxtGerman 3
set Sleeping.sleepingInfoTxtGerman[0] Trink Wasser
set Sleeping.sleepingInfoTxtGerman[1] Geh spazieren
set Sleeping.sleepingInfoTxtGerman[2] Lies ein Buch
set SunSettings.lightSettings SunSettings.transform
set SunSettings.lightStartPos (10, 0, 0)
set SunSettings.transform.localEulerAngles (50, 0, 0)
set PlayerStats.health 80
set PlayerStats.energy 5
set PlayerStats.gamblingLevel 3
set PlayerStats.dailyCalories 3000
set TimeManager.time 23.5
seed 3
call PlayerPrefs.SetString(language, german)
call PlayerPrefs.SetInt(kgsaver, 7500)
call SleepScreen.SetActive(false)
call SleepManager.Sleep()
wait 1.5
print Sleeping.sleepingtxt.text
wait 2
print Sleeping.sleepingtxt.text
wait 4
print SleepScreen.activeSelf
print TimeManager.time
print PlayerStats.gamblingMotivation
print PlayerStats.dynamicWeight
print SunSettings.transform.localEulerAngles
call PlayerPrefs.GetInt(gameday)
call PlayerPrefs.GetInt(kgsaver)
call PlayerPrefs.GetString(savedgamestatus)
print PlayerStats.energy
print WorldClimateManager.worldHot
")[^13..];
        // German is chosen just before Sleep, so both tips come from the German list. With seed 3
        // the two picks differ.
        string[] tips = { "Trink Wasser", "Geh spazieren", "Lies ein Buch" };
        Assert.Contains(o[0], tips);
        Assert.Contains(o[1], tips);
        Assert.NotEqual(o[0], o[1]);
        // Sleeping from 23.5 wakes the player at 9 and hides the sleep screen. It sets
        // gamblingMotivation to 130 and dynamicWeight to 1, and puts the sun back at
        // lightStartPos. It also stores game day 1, clears kgsaver from 7500 to 0, and marks the
        // game as saved.
        Assert.Equal(new[] { "saved", "False", "9", "130", "1", "(10.00, 0.00, 0.00)", "1", "0", "gameissaved" }, o[2..11]);
        // Energy rises from 5 to 95–100 overnight, and the new day's world heat lands between 20
        // and 29.
        Assert.InRange(float.Parse(o[11]), 95, 100);
        Assert.InRange(float.Parse(o[12]), 20, 29);
    }

    // Things SaveManager saves, as a scene holds them: an item, a bag slot, a box, a fridge, the car and its trunk,
    // the house's temperature, a softbox light and a PC case (with the case panel's own CPU slot).
    const string HomeScene = SaveScene + @"add AllGameObjets
fill AllGameObjets.allItems 3
set AllGameObjets.allItems[0].itemName Pizza
set AllGameObjets.allItems[1].itemName Chair
set AllGameObjets.allItems[2].itemName Ryzen
add Slot CpuSlot
set AllGameObjets.cpuSlot CpuSlot
fill SaveManager.saveSlots 1 ItemSaver
add Parts Chair
set Chair.Parts.item AllGameObjets.allItems[1]
set SaveManager.saveSlots[0].savedItem Chair
fill SaveManager.cardboardSaveSlots 1 CardboardSaver
add Cardboard Box
set SaveManager.cardboardSaveSlots[0].cardboardPrefab Box
fill SaveManager.allSlots 1 Slot
set SaveManager.allSlots[0].slotNumber 3
fill SaveManager.carTrunks 1 CarTrunk
fill CarTrunk.trunkItems 2
fill SaveManager.houseHotDegrees 1 HouseHotDegree
add Fridge
add SoftboxLight
add Case PcCase
";

    [Fact]
    public void ASavedGameLoadsInTheNextRun()
    {
        using var r = new Runner();
        // This run only fills the scene and calls Save. Everything it writes has to come back in
        // the third run.
        r.Run(HomeScene + @"set Box.Cardboard.cardboardItem AllGameObjets.allItems[2]
set Box.Cardboard.saveSlot null
set Box.transform.position (3, 0, 4)
call PlayerPrefs.SetFloat(money, 250)
set PlayerStats.health 70
set PlayerStats.hunger 40
set Chair.transform.position (1, 0, 2)
set Chair.Parts.durability 12
set SaveManager.allSlots[0].myItem AllGameObjets.allItems[0]
set SaveManager.allSlots[0].durability 0.5
set Fridge.fridgeSlot1 AllGameObjets.allItems[0]
set Fridge.durationSlot1 30
set CarManager.rearWheelDrive.transform.position (5, 0, 7)
set CarManager.rearWheelDrive.fuel 42
set CarTrunk.trunkItems[1] AllGameObjets.allItems[1]
set HouseNumber.houseNumber 2
set SaveManager.houseHotDegrees[0].houseDegree 4
set SoftboxLight.softboxLight.intensity 2.5
set PcCase.Case.cpu AllGameObjets.allItems[2]
set PcCase.Case.cpuDuration 30
wait 0.2
call SaveManager.Save()
");
        // A menu run between the two finds the saved game and enables the load button.
        Assert.Equal("True", r.Run("add MenuGameManager\nframes 1\nprint MenuGameManager.loadGameBtn.interactable\n").Trim());
        // The same scene, now with GameStartManager, loads the whole save on its first frame. The
        // cardboard box is spawned as a clone only after the two-second wait.
        var o = r.Lines(HomeScene + @"add GameStartManager
frames 1
call PlayerPrefs.GetFloat(money)
print PlayerStats.health
print PlayerStats.hunger
print Chair.transform.position
print Chair.Parts.durability
print SaveManager.allSlots[0].myItem.itemName
print SaveManager.allSlots[0].durability
print Fridge.fridgeSlot1.itemName
print Fridge.durationSlot1
print CarManager.rearWheelDrive.transform.position
print CarManager.rearWheelDrive.fuel
print CarTrunk.trunkItems[1].itemName
print HouseNumber.houseNumber
print SaveManager.houseHotDegrees[0].houseDegree
print SoftboxLight.softboxLight.intensity
print PcCase.Case.cpu.itemName
print PcCase.Case.cpuDuration
wait 2
print Box(Clone).transform.position
print Box(Clone).Cardboard.cardboardItem.itemName
");
        // The last 20 lines begin with the load's "loaded" line, then one value for each print in
        // order, ending with the box's clone position and its Ryzen item.
        Assert.Equal(new[] { "loaded", "250", "70", "40", "(1.00, 0.00, 2.00)", "12", "Pizza", "0.5", "Pizza", "30", "(5.00, 0.00, 7.00)", "42",
            "Chair", "2", "4", "2.5", "Ryzen", "30", "(3.00, 0.00, 4.00)", "Ryzen" }, o[^20..]);
    }
}
