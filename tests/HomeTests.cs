/*
 * Runs the home through the player's look-and-press input and the managers' panels. Looking at a
 * thing names it, E uses it, holding E takes a placed thing back, F places the handed item and R
 * turns it. Most tests start from the Player string. Pages, Fader, Placing, Items and Laundry add
 * the pieces their tests share. Items move between the bag, the hand, component, fridge and washer
 * slots, and the placed save slots. Saving and loading go through PlayerPrefs, which later runs of
 * the same Runner read back.
 */
namespace Game.Tests;

// The home: climate, lights, the player's look-and-use interactions, inventory slots, food, clothes, dumpsters, delivered boxes, houses.
public class HomeTests
{
    // The player, whose PlayerRay names and uses what `look` points at; the scene's one Slot (every unset Slot field) is empty.
    internal const string Player = "add AudioManager\nadd WarningTipManager\nadd PlayerStats\nadd PlayerRay\nset Monitor._table null\n"
        + "set PlayerRay.handedItem null\nset PlayerRay.buildableItem null\nset PlayerStats.health 100\nset Slot.myItem null\n"
        + "set Inventory.movingItem null\nset PlayerController.handProgressBar PlayerRay.handProgressBarObj\n";

    // What the desktop pages that SaveManager, MonitorCanvasObj and SleepManager bring along need to wake quietly.
    const string Pages = "add InternetManager\nadd AverageViewer\nadd BlenderShowAds\nfill WorkersPage.banInfos 1\n";

    // SleepManager's fader, which the shower, the toilet and the shift fade through.
    const string Fader = "add InfoManager\nadd SleepManager\n" + Pages
        + "add Camera ManuelCameraRenderer\nadd Rigidbody CounterAi\nadd BoxCollider CounterAi\nfill CounterManager.botNames 1\n";

    [Fact]
    public void TheHouseHeatFollowsTheWeatherTheAirConditionerTheFanAndTheMiner()
    {
        using var r = new Runner();
        // With seed 3, entering the house brings the heat to 19 after a second. The air
        // conditioner is then set to 17 and the miner is switched on with E. After that the
        // player's heat reads 14 and the panel shows 17°. Leaving the house returns the heat to
        // the outdoor 22.
        var o = r.Lines(Player + @"add InternetManager
add ClimateManager
add HouseHotDegree House
add InternetSetter House
set HouseNumber.tag Player
add Climate Aircon
add ItemInfo Aircon
set ClimateManager.climateSlider.minValue 17
set ClimateManager.climateSlider.maxValue 30
add Parts Fan
add FanRotator Fan
set Fan.Parts.builded true
set Fan.FanRotator.ventDegree 3
add BTCMiner Miner
add Parts Miner
add ItemInfo Miner
set Miner.Parts.builded true
add MinerManager
seed 3
call WorldClimateManager.ChangeWorldClimate()
enter House HouseNumber
enter HouseNumber House
wait 1.1
print PlayerStats.heat
look Aircon
key E
frames 1
set ClimateManager.climateSlider.value 17
call ClimateManager.OnValueClimateSliderChanged(17)
call ClimateManager.OnClimate()
frames 1
call ClimateManager.CloseClimatePanel()
look Miner
key E
frames 2
print PlayerStats.heat
print ClimateManager.degreeTxt.text
exit HouseNumber House
frames 1
print PlayerStats.heat
");
        Assert.Equal(new[] { "19", "14", "17°", "22" }, o);
    }

    [Fact]
    public void AFanBuiltAfterItsStartSpinsAndGivesTheHeatBackWhenClosed()
    {
        using var r = new Runner();
        // A fan that is built only after its start still lowers the house from 25 to 22 by its
        // ventDegree of 3. After sixty frames at speedY 90 its rotor stands at 90 degrees about Y.
        // Closing the vent gives the 3 degrees back.
        var o = r.Lines(@"add WorldClimateManager
add HouseHotDegree House
set House.HouseHotDegree.houseDegree 25
set WorldClimateManager.currentHouseHotDegree House
add Parts Fan
add FanRotator Fan
set Fan.FanRotator.ventDegree 3
set Fan.FanRotator.speedY 90
wait 1.1
set Fan.Parts.builded true
call Fan.FanRotator.BuildCompleted()
print House.HouseHotDegree.houseDegree
frames 60
print Fan.FanRotator.rotateObj.eulerAngles
call Fan.FanRotator.CloseVent()
print House.HouseHotDegree.houseDegree
");
        Assert.Equal(new[] { "22", "(0.00, 90.00, 0.00)", "25" }, o);
    }

    [Fact]
    public void TheClimatePanelOpensAndClosesForARunningAirConditionerOutsideAnyHouse()
    {
        using var r = new Runner();
        // With no current house, opening and closing the panel of a running air conditioner must
        // not fail, and it leaves the on status shown.
        var o = r.Lines(@"add AudioManager
add ClimateManager
add WorldClimateManager
add Climate Aircon
set Aircon.Climate.climateOn true
set WorldClimateManager.currentHouseHotDegree null
frames 1
call ClimateManager.SetClimate(Aircon)
call ClimateManager.CloseClimatePanel()
print ClimateManager.statusOn.gameObject.activeSelf
");
        Assert.Equal(new[] { "True" }, o);
    }

    [Fact]
    public void ARunningPcWarmsTheHouseUntilItIsShutDown()
    {
        using var r = new Runner();
        // CaseStart on the running PC warms the house by 1. Pressing E on it shuts it down:
        // caseStart goes off, the boot screen hides, and the house returns to 0.
        var o = r.Lines(Player + @"add HouseHotDegree House
set WorldClimateManager.currentHouseHotDegree House
add MonitorCanvasObj
" + Pages + @"add OpenedAppManager
add MinerManager
add Parts PC
add Case PC
add ItemInfo PC
set Table._case PC
call MonitorCanvasObj.CaseStart(PC)
set PC.Case.caseStart true
print House.HouseHotDegree.houseDegree
look PC
key E
frames 1
print PC.Case.caseStart
print MonitorCanvasObj.bootScreen.activeSelf
print House.HouseHotDegree.houseDegree
");
        Assert.Equal(new[] { "1", "False", "False", "0" }, o);
    }

    [Fact]
    public void TheLightPanelSwitchesAndDimsTheLightLookedAt()
    {
        using var r = new Runner();
        // E on the ceiling light opens the panel with the slider at the light's 0.8. The off and
        // on buttons toggle the Light component, and the slider sets the intensity directly.
        var o = r.Lines(Player + @"add LightManager
add Light Ceiling
add ItemInfo Ceiling
set Ceiling.Light.intensity 0.8
look Ceiling
key E
frames 1
print LightManager.lightObj.activeSelf
print LightManager.lightSlider.value
call LightManager.TurnOffLight()
print Ceiling.Light.enabled
call LightManager.TurnOnLight()
call LightManager.OnSliderValueChange(0.3)
print Ceiling.Light.enabled
print Ceiling.Light.intensity
");
        Assert.Equal(new[] { "True", "0.8", "False", "True", "0.3" }, o);
    }

    [Fact]
    public void ShowerToiletAndAShiftAtWorkAreUsedByLookingAndPressingE()
    {
        using var r = new Runner();
        // At 22 the office is closed, so the time stays put. The bathtub is named on sight, and a
        // bath brings hygiene to 100 and energy from 30 to 25. The toilet empties to at most 50.
        // From 9 the shift runs to 17, the jobMaxTime, and pays 40. That is less than eight hours
        // at 10, and it comes with the low-energy message. A second E at 17 does nothing.
        var o = r.Lines(Player + Fader + @"add TimeManager
add CharacterInfo
add Parts Bathtub
add ItemInfo Bathtub
set Bathtub.ItemInfo.itemTag shower
set Bathtub.ItemInfo.showedName Bathtub
set Bathtub.Parts.item.itemValue 6
add ItemInfo Toilet
set Toilet.ItemInfo.itemTag toilet
add ItemInfo Office
set Office.ItemInfo.itemTag job
set PlayerStats.hygiene 10
set PlayerStats.energy 30
set PlayerStats.toilet 80
set JobKing.hourlyWage 10
set JobKing.workingHoursStart 9
set JobKing.jobMaxTime 17
set JobKing.energySpent 4
set TimeManager.time 22
call PlayerPrefs.SetString(language, english)
look Office
key E
wait 3.1
print TimeManager.time
set TimeManager.time 9
look Bathtub
frames 1
print PlayerRay.iteminfoTxt.text
key E
wait 2.1
print PlayerStats.hygiene
print PlayerStats.energy
look Toilet
key E
wait 2.1
print PlayerStats.toilet
look Office
key E
wait 3.1
print TimeManager.time
call PlayerPrefs.GetFloat(money)
print CharacterInfo.characterInfoTxt.text
print PlayerController.freezed
key E
wait 3.1
print TimeManager.time
");
        Assert.Equal(new[] { "22", "Bathtub" }, o[0..2]);
        Assert.Equal(new[] { "100", "25" }, o[2..4]);
        Assert.InRange(float.Parse(o[4]), 0, 50);
        Assert.Equal(new[] { "17", "40", "I'll get paid less because my energy is low", "False", "17" }, o[5..]);
    }

    [Fact]
    public void AnItemIsTakenIntoTheHandAndPutDownWhereThePlayerLooks()
    {
        using var r = new Runner();
        // The lamp reaches the hand two seconds after E, keeping durability 7. F places a clone at
        // the floor point as built and empties the hand.
        var o = r.Lines(Player + Pages + @"add SaveManager
add Slot Hand
set Hand.Slot.myItem null
set Inventory.HandSlot Hand
fill PlayerRay.lampItems 1 Parts
set PlayerRay.lampItems[0].item.itemName lamp
add Parts Lamp
add ItemInfo Lamp
set Lamp.Parts.item PlayerRay.lampItems[0].item
set Lamp.Parts.durability 7
add BoxCollider Floor
set Floor.transform.position (1, 0, 2)
look Lamp
key E
wait 2.1
print Hand.Slot.myItem.itemName
print PlayerRay.lampHand.childCount
print PlayerRay.buildHandInfo.activeSelf
look Floor
key F
frames 2
print Hand.Slot.myItem
print PlayerRay.lampHand.childCount
print lampItems0(Clone)(Clone).Parts.builded
print lampItems0(Clone)(Clone).Parts.durability
print lampItems0(Clone)(Clone).transform.position
");
        Assert.Equal(new[] { "lamp", "1", "True", "null", "0", "True", "7", "(1.00, 0.00, 2.00)" }, o);
    }

    [Fact]
    public void EUsesThePcsMonitorToSitAtItAndEscapeLeaves()
    {
        using var r = new Runner();
        // E on the monitor does nothing while the case is off. Once the case runs, the player
        // sits: the cursor unlocks, the computer camera goes to enterCamPos and the main camera
        // hides. The hack screen appears when its 2-second timer ends. Escape undoes all of this
        // and frees the player.
        var o = r.Lines(Player + Pages + @"add MonitorCanvasObj
add Table Desk
add Case PC
add Parts PC
set Desk.Table._case PC
add Monitor Screen
add ItemInfo Screen
set Screen.Monitor._table Desk
set Screen.Monitor.enterCamPos.position (0, 1.2, 0.5)
add DogManager
add CursorManager
" + ComputerTests.ClosedPanels + @"call PlayerController.inventoryObj.SetActive(false)
add SendHackManager
set SendHackManager.avest.totalvirusCount 10
call SendHackManager.hackScreen.SetActive(false)
look Screen
key E
frames 1
print ComputerCamera.zoomOn
set PC.Case.caseStart true
key E
frames 1
print ComputerCamera.zoomOn
print Cursor.lockState
print PlayerRay.computerCameraObj.position
print PlayerRay.playerMainCamera.activeSelf
set SendHackManager.targetHackTimer 2
wait 2.1
print SendHackManager.hackScreen.activeSelf
key Escape
frames 1
print ComputerCamera.zoomOn
print Cursor.lockState
print PlayerRay.playerMainCamera.activeSelf
print PlayerController.freezed
");
        // Only the last ten lines are checked, so lines printed while the scene wakes are skipped.
        Assert.Equal(new[] { "False", "True", "None", "(0.00, 1.20, 0.50)", "False", "True", "False", "Locked", "True", "False" }, o[^10..]);
    }

    [Fact]
    public void ECasesThatAreOffOpenTheCasePanelWithTheirParts()
    {
        using var r = new Runner();
        // E on a PC that is off opens the case panel and fills its CPU slot with the case's CPU
        // and durability 42.
        var o = r.Lines(Player + @"add Case PC
add Parts PC
add ItemInfo PC
add CasePanel
add AllGameObjets
fill AllGameObjets.allItems 1
set AllGameObjets.allItems[0].itemName ryzen5
add Slot Cpu
set Cpu.Slot.myItem null
set CasePanel.cpu Cpu
set AllGameObjets.cpuSlot Cpu
set PC.Case.cpu AllGameObjets.allItems[0]
set PC.Case.cpuDuration 42
call PlayerRay.casePanelObj.SetActive(false)
look PC
key E
frames 1
print PlayerRay.casePanelObj.activeSelf
print Cpu.Slot.myItem.itemName
print Cpu.Slot.durability
");
        Assert.Equal(new[] { "True", "ryzen5", "42" }, o);
    }

    [Fact]
    public void TheLeftMouseButtonEatsTheFoodInTheHand()
    {
        using var r = new Runner();
        // The first click comes before the two-second hand delay, so hunger stays at 20. After
        // that, a click eats the pizza. Hunger gains 30, calories 800 and happiness 5, and the
        // hand empties.
        var o = r.Lines(Player + @"add InfoManager
add Slot Hand
set Hand.Slot.myItem null
set Inventory.HandSlot Hand
fill PlayerRay.foodItems 1 Parts
set PlayerRay.foodItems[0].item.itemName pizza
set PlayerRay.foodItems[0].item.isFood true
set PlayerRay.foodItems[0].item.food 30
set PlayerRay.foodItems[0].item.calories 800
set PlayerRay.foodItems[0].item.happiness 5
set PlayerStats.hunger 20
set PlayerStats.happiness 50
add Parts Pizza
add ItemInfo Pizza
set Pizza.Parts.item PlayerRay.foodItems[0].item
look Pizza
key E
frames 1
mouse 0
frames 1
print PlayerStats.hunger
wait 2.1
print PlayerRay.foodInfo.activeSelf
mouse 0
frames 2
print PlayerStats.hunger
print PlayerStats.dailyCalories
print PlayerStats.happiness
print Hand.Slot.myItem
print PlayerRay.foodHand.childCount
");
        Assert.Equal(new[] { "20", "True", "50", "800", "55", "null", "0" }, o);
    }

    // A fridge prefab, the hand slot and two free save slots; warnings in English.
    const string Placing = Player + Pages + @"add SaveManager
fill SaveManager.saveSlots 2 ItemSaver
set saveSlots0.ItemSaver.savedItem null
set saveSlots1.ItemSaver.savedItem null
set saveSlots1.ItemSaver.savedNumber 1
add Slot Hand
set Hand.Slot.myItem null
set Hand.Slot.isHandSlot true
set Inventory.HandSlot Hand
call PlayerPrefs.SetString(language, english)
add FridgeManager
fill PlayerRay.fridgeItems 1 Parts
set PlayerRay.fridgeItems[0].item.itemName fridge
set PlayerRay.fridgeItems[0].saveSlot null
add ItemInfo fridgeItems0
";

    [Fact]
    public void HoldingEOnAPlacedThingTakesItBackIntoTheHandWithWhatItHolds()
    {
        using var r = new Runner();
        // Thirty frames of holding E take nothing. Another thirty show the progress bar half full,
        // so the take needs about sixty. The fridge then reaches the hand with durability 9. A
        // fridge still holding pizza cannot go into the bag, and the fridge placed with F keeps
        // the pizza.
        var o = r.Lines(Placing + @"add Parts Cooler
add Fridge Cooler
add ItemInfo Cooler
set Cooler.Parts.item PlayerRay.fridgeItems[0].item
set Cooler.Parts.builded true
set Cooler.Parts.durability 9
set Cooler.Fridge.fridgeSlot1.itemName pizza
add BoxCollider Floor
set Floor.transform.position (1, 0, 2)
look Cooler
hold E
frames 30
release E
frames 1
print Hand.Slot.myItem
hold E
frames 30
print PlayerRay.takeItemProgress.activeSelf
print PlayerRay.takeItemLoadingImage.fillAmount
frames 31
release E
frames 1
print Hand.Slot.myItem.itemName
print Hand.Slot.durability
print PlayerRay.takeItemProgress.activeSelf
wait 2.1
print PlayerRay.handedItem.transform.parent.name
call Hand.Slot.OnPointerClick(null)
print WarningTipManager.destTxt.text
look Floor
key F
frames 2
print fridge0.Fridge.fridgeSlot1.itemName
");
        // The counts from the end skip the lines printed while the scene wakes.
        Assert.Equal(new[] { "null", "True" }, o[^9..^7]);
        Assert.StartsWith("0.5", o[^7]);
        Assert.Equal(new[] { "fridge", "9", "False", "PlayerRay.fridgeHandPos", "There are items in the refrigerator", "pizza" }, o[^6..]);
    }

    [Fact]
    public void APlacedItemIsTurnedWithRKeptInASaveSlotLoadedBackAndTakenOnlyByHoldingE()
    {
        using var r = new Runner();
        // Each R turns the handed item by 45 degrees, so two presses leave it at 90. F places it
        // into the first free save slot. The last line checks that the rotate hint shows while the
        // fridge is in the hand.
        var o = r.Lines(Placing + @"add BoxCollider Floor
set Floor.transform.position (1, 0, 2)
call Inventory.AddItemHandSlot(PlayerRay.fridgeItems[0].item, 6)
call PlayerRay.HandItemAdded(PlayerRay.fridgeItems[0].item, 0.5)
wait 0.6
print PlayerRay.rotateInfo.activeSelf
look Floor
key R
frames 1
key R
frames 1
key F
frames 2
call saveSlots0.ItemSaver.Save()
call saveSlots1.ItemSaver.Save()
");
        Assert.Equal("True", o[^1]);
        // The load restores slot 0's placed fridge with its position, turn and durability 6, while
        // slot 1 stays empty. A plain E press takes nothing, and holding E for 61 frames takes it
        // into the hand. Once the hand has been emptied, the slot's saved name reads noitem in the
        // prefs file.
        o = r.Lines(Placing + @"call saveSlots0.ItemSaver.Load()
call saveSlots1.ItemSaver.Load()
print saveSlots0.ItemSaver.savedItem.transform.position
print saveSlots0.ItemSaver.savedItem.transform.eulerAngles
print saveSlots0.ItemSaver.savedItem.durability
print saveSlots1.ItemSaver.savedItem
look fridge0
key E
frames 1
print Hand.Slot.myItem
hold E
frames 61
release E
wait 2.1
print saveSlots0.ItemSaver.savedItem.transform.parent.name
call Hand.Slot.OnPointerClick(null)
wait 2.1
print saveSlots0.ItemSaver.savedItem
");
        Assert.Equal(new[] { "(1.00, 0.00, 2.00)", "(0.00, 90.00, 0.00)", "6", "null", "null", "PlayerRay.fridgeHandPos", "null" }, o[^7..]);
        Assert.Contains("0saveditemname\ts\tnoitem\n", File.ReadAllText(r.Prefs));
    }

    [Fact]
    public void APlacedCaseTakenBackKeepsItsCpuOverASaveAndANewRun()
    {
        using var r = new Runner();
        // The placed case holding a CPU is taken back with a held E. Clicking the hand to move it
        // into the bag is refused, so it stays in the hand. F places it as case1, whose saved CPU
        // comes back in the next run.
        const string scene = Placing + @"fill PlayerRay.caseItems 1 Parts
set PlayerRay.caseItems[0].item.itemName case
set PlayerRay.caseItems[0].saveSlot null
add Case caseItems0
add AllGameObjets
fill AllGameObjets.allItems 1
set AllGameObjets.allItems[0].itemName ryzen5
";
        var o = r.Lines(scene + @"add Parts Pc
add Case Pc
add ItemInfo Pc
set Pc.Parts.item PlayerRay.caseItems[0].item
set Pc.Parts.builded true
set Pc.Parts.saveSlot saveSlots0.ItemSaver
set saveSlots0.ItemSaver.savedItem Pc.Parts
set Pc.Case.cpu AllGameObjets.allItems[0]
add BoxCollider Floor
look Pc
hold E
frames 61
release E
wait 2.1
call Hand.Slot.OnPointerClick(null)
print WarningTipManager.destTxt.text
print Hand.Slot.myItem.itemName
look Floor
key F
frames 2
call saveSlots1.ItemSaver.Save()
call case1.Case.SaveCase()
");
        Assert.Equal(new[] { "I can't do this without disassembling computer components.", "case" }, o);
        o = r.Lines(scene + @"call saveSlots1.ItemSaver.Load()
call case1.Case.LoadCase()
print case1.Case.cpu.itemName
");
        Assert.Equal(new[] { "ryzen5" }, o);
    }

    // Items: a CPU (AM4), a motherboard (LGA1200), an apple.
    const string Items = @"add AllGameObjets
fill AllGameObjets.allItems 3
set AllGameObjets.allItems[0].itemName cpu
set AllGameObjets.allItems[0].isComputerComponents true
set AllGameObjets.allItems[0].isCpu true
set AllGameObjets.allItems[0].ghz 3.6
set AllGameObjets.allItems[0].socketName AM4
set AllGameObjets.allItems[0].componentType cpu
set AllGameObjets.allItems[1].itemName board
set AllGameObjets.allItems[1].isMotherboard true
set AllGameObjets.allItems[1].socketName LGA1200
set AllGameObjets.allItems[2].itemName apple
set AllGameObjets.allItems[2].showdItemName Apple
set AllGameObjets.allItems[2].itemGroup food
set AllGameObjets.allItems[2].isFood true
";

    [Fact]
    public void ItemsMoveBetweenTheBagTheHandAndTheSlotsThatTakeThem()
    {
        using var r = new Runner();
        // Hovering the CPU shows 3.6Ghz. The AM4 CPU does not fit the LGA1200 board, and the
        // fridge slot takes only food. The hand clicks each wait out the two-second delay. In the
        // end the CPU sits in the second bag slot and the hand is empty.
        var o = r.Lines(Player + Items + @"add ComponentsHoverManager
fill Inventory.inventorySlots 2 Slot
set Inventory.slotNumber 2
set inventorySlots0.Slot.myItem AllGameObjets.allItems[0]
set inventorySlots1.Slot.myItem null
add Slot Hand
set Hand.Slot.isHandSlot true
set Hand.Slot.myItem null
set Inventory.HandSlot Hand
add Slot CpuSlot
set CpuSlot.Slot.isComponentSlot true
set CpuSlot.Slot.myItem null
set CpuSlot.Slot.slotComponentName cpu
set CasePanel.cpu CpuSlot
add Slot BoardSlot
set BoardSlot.Slot.myItem AllGameObjets.allItems[1]
set CasePanel.mainboard BoardSlot
add Slot FridgeSlot
set FridgeSlot.Slot.isFridgeSlot true
set FridgeSlot.Slot.myItem null
call PlayerPrefs.SetString(language, english)
call PlayerRay.handProgressBarObj.SetActive(false)
call inventorySlots0.Slot.OnPointerEnter(null)
print ComponentsHoverManager.cpuInfo.text
call inventorySlots0.Slot.OnPointerClick(null)
call CpuSlot.Slot.OnPointerClick(null)
print WarningTipManager.destTxt.text
wait 2.1
call FridgeSlot.Slot.OnPointerClick(null)
print WarningTipManager.destTxt.text
call Hand.Slot.OnPointerClick(null)
call Hand.Slot.OnPointerClick(null)
print Hand.Slot.myItem.itemName
wait 2
call Hand.Slot.OnPointerClick(null)
wait 2
call inventorySlots1.Slot.OnPointerClick(null)
print inventorySlots1.Slot.myItem.itemName
print Hand.Slot.myItem
");
        Assert.Equal(new[] { "3.6Ghz", "motherboard and cpu socket do not match", "I can only put food in the fridge", "cpu", "cpu", "null" }, o);
    }

    [Fact]
    public void TheSsdHoverShowsItsSpeed()
    {
        using var r = new Runner();
        // The hover fills the drive's capacity and speed texts from the item in the slot.
        var o = r.Lines(Player + @"add ComponentsHoverManager
add Slot Ssd
set Ssd.Slot.myItem.isComputerComponents true
set Ssd.Slot.myItem.isHdd true
set Ssd.Slot.myItem.hddCapacity 500
set Ssd.Slot.myItem.hddSpeed 3500
call Ssd.Slot.OnPointerEnter(null)
print ComponentsHoverManager.hddGbInfo.text
print ComponentsHoverManager.hddGbSpeedInfo.text
");
        Assert.Equal(new[] { "500GB", "3500Mb/s" }, o);
    }

    [Fact]
    public void BagAndHandSlotsAreSavedAndLoaded()
    {
        using var r = new Runner();
        // The slot numbers 3 and 4 keep the two saves under separate keys. Loading the hand also
        // spawns the matching CPU model under the hand position.
        const string scene = Player + Items + @"fill PlayerRay.cpuItems 1 Parts
set PlayerRay.cpuItems[0].item AllGameObjets.allItems[0]
add Slot Bag
set Bag.Slot.slotNumber 3
add Slot Hand
set Hand.Slot.slotNumber 4
set Hand.Slot.isHandSlot true
";
        r.Run(scene + @"set Bag.Slot.myItem AllGameObjets.allItems[2]
set Bag.Slot.durability 35
set Hand.Slot.myItem AllGameObjets.allItems[0]
call Bag.Slot.SaveSlot()
call Hand.Slot.SaveSlot()
");
        var o = r.Lines(scene + @"set Bag.Slot.myItem null
set Hand.Slot.myItem null
call Bag.Slot.LoadSlot()
call Hand.Slot.LoadSlot()
frames 2
print Bag.Slot.myItem.itemName
print Bag.Slot.durability
print Hand.Slot.myItem.itemName
print PlayerRay.cpuhandPos.childCount
");
        Assert.Equal(new[] { "apple", "35", "cpu", "1" }, o);
    }

    [Fact]
    public void TheFridgeKeepsFoodAndSlowsItsRottingWhileASleepAgesFoodAndClothes()
    {
        using var r = new Runner();
        // One apple goes into the fridge. GetAllFoodAndCloth then ages the items as a sleep does:
        // the apple left in the bag goes from 10 to 30–49, and the one in the fridge only to
        // 20–29. The shirt goes from 50 to 70–79. At this level the hover calls the apple a little
        // dirty.
        var o = r.Lines(Player + Items + @"add FoodHoverManager
add FridgeManager
add FoodAndClothManager
fill FoodAndClothManager.allSlots 3 Slot
set Inventory.inventorySlots FoodAndClothManager.allSlots
set Inventory.slotNumber 2
set allSlots0.Slot.myItem AllGameObjets.allItems[2]
set allSlots0.Slot.durability 10
set allSlots1.Slot.myItem AllGameObjets.allItems[2]
set allSlots1.Slot.durability 10
set allSlots2.Slot.myItem.itemGroup cloth
set allSlots2.Slot.durability 50
fill FridgeManager.fridgeSlots 1 Slot
set fridgeSlots0.Slot.isFridgeSlot true
set fridgeSlots0.Slot.myItem null
set FridgeManager.fridgeSlot1 fridgeSlots0
add Fridge Kitchen
add ItemInfo Kitchen
set FoodHoverManager.durabilitySlider.maxValue 100
call PlayerPrefs.SetString(language, english)
call Kitchen.Fridge.LoadFridge()
call PlayerRay.handProgressBarObj.SetActive(false)
look Kitchen
key E
frames 1
print PlayerController.fridgePanels.activeSelf
call allSlots0.Slot.OnPointerClick(null)
call fridgeSlots0.Slot.OnPointerClick(null)
call FridgeManager.CloseFridge()
print Kitchen.Fridge.fridgeSlot1.itemName
call FoodAndClothManager.GetAllFoodAndCloth()
print allSlots1.Slot.durability
print Kitchen.Fridge.durationSlot1
print allSlots2.Slot.durability
call allSlots1.Slot.OnPointerEnter(null)
frames 1
print FoodHoverManager.ItemName.text
print FoodHoverManager.dirtyInfoTxt.text
");
        Assert.Equal(new[] { "True", "apple" }, o[..2]);
        Assert.InRange(float.Parse(o[2]), 30, 49);
        Assert.InRange(float.Parse(o[3]), 20, 29);
        Assert.InRange(float.Parse(o[4]), 70, 79);
        Assert.Equal(new[] { "Apple", "Smells a little dirty" }, o[5..]);
    }

    // A shirt and socks in the bag, the washing machine with its first panel slot.
    const string Laundry = Player + @"add AllGameObjets
add ClothHoverManager
add WashingMachineManager
fill AllGameObjets.allItems 2
set AllGameObjets.allItems[0].itemName shirt
set AllGameObjets.allItems[0].isCloth true
set AllGameObjets.allItems[1].itemName socks
set AllGameObjets.allItems[1].isCloth true
fill Inventory.inventorySlots 2 Slot
set Inventory.slotNumber 2
set inventorySlots0.Slot.myItem AllGameObjets.allItems[0]
set inventorySlots0.Slot.durability 70
set inventorySlots1.Slot.myItem AllGameObjets.allItems[1]
set inventorySlots1.Slot.durability 60
fill WashingMachineManager.washingSlots 1 Slot
set washingSlots0.Slot.isWasherSlot true
set washingSlots0.Slot.myItem null
set WashingMachineManager.washingMachine1 washingSlots0
add WashingMachine Washer
add ItemInfo Washer
set Washer.WashingMachine.item1 null
set Washer.WashingMachine.item2 null
set Washer.WashingMachine.item3 null
set ClothHoverManager.durabilitySlider.maxValue 100
call PlayerPrefs.SetString(language, english)
call PlayerRay.handProgressBarObj.SetActive(false)
look Washer
key E
frames 1
";

    [Fact]
    public void TheWashingMachineCleansItsClothesIn100Seconds()
    {
        using var r = new Runner();
        // Starting the empty machine only warns. The shirt at 70 hovers as stinking. After 50
        // seconds the timer shows 50 and the wash button stays off. At 100 seconds the wash ends:
        // the shirt is at 0, the stored duration is 0 and the button is back on.
        var o = r.Lines(Laundry + @"call WashingMachineManager.StartWM()
print WarningTipManager.destTxt.text
call inventorySlots0.Slot.OnPointerEnter(null)
frames 1
print ClothHoverManager.dirtyInfoTxt.text
call inventorySlots0.Slot.OnPointerClick(null)
call washingSlots0.Slot.OnPointerClick(null)
call WashingMachineManager.StartWM()
wait 50
print WashingMachineManager.timerTxt.text
print WashingMachineManager.washBtn.interactable
wait 50.1
print washingSlots0.Slot.durability
print Washer.WashingMachine.durationSlot1
print WashingMachineManager.washBtn.interactable
");
        Assert.Equal(new[] { "The washing machine is empty", "Started to stink", "50", "False", "0", "0", "True" }, o);
    }

    [Fact]
    public void ClothesPutInAfterAWashStayDirtyUntilTheNextWash()
    {
        using var r = new Runner();
        // The shirt is washed, taken out, and returned to the bag at 0. The socks put in
        // afterwards keep their 60.
        var o = r.Lines(Laundry + @"call inventorySlots0.Slot.OnPointerClick(null)
call washingSlots0.Slot.OnPointerClick(null)
call WashingMachineManager.StartWM()
wait 100.1
call washingSlots0.Slot.OnPointerClick(null)
call inventorySlots0.Slot.OnPointerClick(null)
call inventorySlots1.Slot.OnPointerClick(null)
call washingSlots0.Slot.OnPointerClick(null)
frames 1
print inventorySlots0.Slot.durability
print washingSlots0.Slot.myItem.itemName
print washingSlots0.Slot.durability
");
        Assert.Equal(new[] { "0", "socks", "60" }, o);
    }

    [Fact]
    public void TheWashingMachineIsSavedAndLoaded()
    {
        using var r = new Runner();
        // Item slots 2 and 3 are nulled in both runs, so only item 1 and its duration are saved
        // and loaded.
        const string scene = "add AllGameObjets\nfill AllGameObjets.allItems 1\nset AllGameObjets.allItems[0].itemName shirt\nadd WashingMachine Washer\n"
            + "set Washer.WashingMachine.item2 null\nset Washer.WashingMachine.item3 null\n";
        r.Run(scene + "set Washer.WashingMachine.item1 AllGameObjets.allItems[0]\nset Washer.WashingMachine.durationSlot1 30\ncall Washer.WashingMachine.Savewashingmachine()\n");
        var o = r.Lines(scene + "set Washer.WashingMachine.item1 null\ncall Washer.WashingMachine.Loadwashingmachine()\n"
            + "print Washer.WashingMachine.item1.itemName\nprint Washer.WashingMachine.durationSlot1\nprint Washer.WashingMachine.item2\n");
        Assert.Equal(new[] { "shirt", "30", "null" }, o);
    }

    [Fact]
    public void DumpsterDivingUncoversCellsTakesAnItemAndRefillsDaily()
    {
        using var r = new Runner();
        // UpArrow moves to cell 4, which holds the cable, and Space takes it into the bag and
        // leaves the cell empty. DownArrow to cell 5 finds the filth, which lowers hygiene and
        // raises the torso durability from 10 to 11. At motivation 0 the cursor no longer moves
        // from cell 5. The daily reset restores motivation to 100 and refills the cells.
        var o = r.Lines(Player + @"add InfoManager
add Trash Bin
add ItemInfo Bin
set TrashPanel.currentTrashBox null
set TrashPanel.shit.itemName shit
set TrashPanel.empty.itemName empty
set Bin.Trash.shit TrashPanel.shit
fill Bin.Trash.randomItems 1
set Bin.Trash.randomItems[0].itemName cable
set Bin.Trash.randomItems[0].showdItemName Cable
fill Bin.Trash.trashItems 9
fill TrashPanel.allTrash 1 Trash
set TrashPanel.allTrash[0] Bin
fill TrashPanel.allTrashboxs 9 TrashBox
set allTrashboxs3.TrashBox.number 4
set allTrashboxs4.TrashBox.number 5
set TrashPanel.trashBox4 allTrashboxs3
set TrashPanel.trashBox5 allTrashboxs4
fill Inventory.inventorySlots 1 Slot
set Inventory.slotNumber 1
set inventorySlots0.Slot.myItem null
add Slot Torso
set PlayerStats.torsoSlot Torso
set Torso.Slot.durability 10
set PlayerStats.energy 50
set PlayerStats.hygiene 50
frames 1
set Bin.Trash.trashItems[3] Bin.Trash.randomItems[0]
set Bin.Trash.trashItems[4] TrashPanel.shit
look Bin
key E
frames 1
key UpArrow
frames 1
print TrashPanel.itemInfoName.text
key Space
frames 1
print inventorySlots0.Slot.myItem.itemName
print Bin.Trash.trashItems[3].itemName
print PlayerStats.energy
key DownArrow
frames 1
print PlayerStats.hygiene
print Torso.Slot.durability
set TrashPanel.trashMotivation 0
key UpArrow
frames 1
print TrashPanel.currentTrashNumber
call TrashPanel.DailyResetTrashPanel()
print TrashPanel.trashMotivation
print Bin.Trash.trashItems[3].itemName
");
        Assert.Equal(new[] { "Cable", "cable", "empty" }, o[..3]);
        // Energy and hygiene both start at 50. The ranges follow from the random costs of
        // searching cells.
        Assert.InRange(float.Parse(o[3]), 36, 45);
        Assert.InRange(float.Parse(o[4]), 34, 44);
        Assert.Equal(new[] { "11", "5", "100" }, o[5..8]);
        Assert.NotEqual("empty", o[8]);
    }

    [Fact]
    public void ADeliveredBoxIsKeptBetweenSavesAndOpensIntoTheHand()
    {
        using var r = new Runner();
        // The box is saved at (4, 0, 7) with its GPU. The next run loads a clone of the prefab
        // there. E opens it into the hand, after which the slot no longer counts as saved and its
        // stored item id is cleared.
        const string scene = Player + @"add AllGameObjets
add SaveManager
" + Pages + @"fill SaveManager.cardboardSaveSlots 1 CardboardSaver
fill AllGameObjets.allItems 1
set AllGameObjets.allItems[0].itemName gpu1
";
        r.Run(scene + @"add Cardboard Box
set Box.Cardboard.saveSlot null
set Box.Cardboard.cardboardItem AllGameObjets.allItems[0]
set Box.transform.position (4, 0, 7)
wait 0.2
call cardboardSaveSlots0.CardboardSaver.Save()
");
        var o = r.Lines(scene + @"add Cardboard BoxPrefab
add ItemInfo BoxPrefab
set cardboardSaveSlots0.CardboardSaver.cardboardPrefab BoxPrefab
add Slot Hand
set Hand.Slot.myItem null
set Inventory.HandSlot Hand
call cardboardSaveSlots0.CardboardSaver.Load()
wait 2.1
print BoxPrefab(Clone).transform.position
look BoxPrefab(Clone)
key E
frames 1
print Hand.Slot.myItem.itemName
print cardboardSaveSlots0.CardboardSaver.itemSaved
");
        Assert.Equal(new[] { "(4.00, 0.00, 7.00)", "gpu1", "False" }, o);
        Assert.Contains("0cardboarditemid\ts\t\n", File.ReadAllText(r.Prefs));
    }

    [Fact]
    public void BuyingAHouseChargesTheCardAndUnlocksItsDoor()
    {
        using var r = new Runner();
        // The card holds 50000, so house 2 at 80000 is refused. The locked door shows the locked
        // hint and does not animate. Buying house 1 leaves 20000, shows its map icon and disables
        // the buy button. E then opens the door. An E right after it is ignored, and one a second
        // later closes it.
        var o = r.Lines(Player + @"add RealEstateManager
add Door House1Door
add Animator House1Door
add ItemInfo House1Door
set RealEstateManager.house1Door House1Door
set House1Door.Door.isLocked true
set RealEstateManager.house1Value 30000
set RealEstateManager.house2Value 80000
add RealEstateHomePhotos Photo1
call PlayerPrefs.SetString(language, english)
call PlayerPrefs.SetFloat(cardmoney, 50000)
call RealEstateManager.house1MapIcon.SetActive(false)
call Photo1.RealEstateHomePhotos.OnPointerEnter(null)
print Photo1.RealEstateHomePhotos.bigImg.sprite
call RealEstateManager.BuyHouse2()
print WarningTipManager.destTxt.text
look House1Door
key E
frames 1
print PlayerRay.lockedUI.activeSelf
print House1Door.Animator.parameters
call RealEstateManager.BuyHouse1()
frames 1
print RealEstatePage.moneyTxt.text
print RealEstateManager.house1MapIcon.activeSelf
print RealEstatePage.buyHouse1Btn.interactable
key E
frames 1
print House1Door.Animator.parameters
key E
frames 1
print House1Door.Animator.parameters
wait 1
key E
frames 1
print House1Door.Animator.parameters
");
        Assert.Equal(new[] { "Photo1.img (Sprite)", "Not enough balance on credit card", "True", "{}", "$20000.0", "True", "False",
            "{open: True}", "{open: True}", "{open: False}" }, o);
    }
}
