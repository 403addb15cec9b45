/*
 * Runs the dog through its manager and panel buttons using the Runner's script: buying and naming
 * it, following and sleeping, dancing and riding in the car, feeding and vaccinating, whistling,
 * starving, and saving and loading. Most tests start from the shared Scene string with Rex at
 * house 1, whose single walk position is (0, 0, 20). Purchases, names, death and saved stats go
 * into PlayerPrefs. Later runs of the same Runner read those values back.
 */
namespace Game.Tests;

// The dog: buying and naming it at the pet shop, its commands and needs, feeding and vaccinating it, the daily
// refill of its pickups, saving and loading it.
public class DogTests
{
    // An English game at house 1 with the dog Rex (a walking and a running speed, half fed) and its panel.
    const string Scene = @"call PlayerPrefs.SetString(language, english)
add AudioManager
add HouseNumber
set HouseNumber.houseNumber 1
add WarningTipManager
add CharacterInfo
add PlayerController Player
set Monitor._table null
add NavMeshAgent Rex
add Animator Rex
add Dog Rex
set Rex.Dog.myAgent Rex
set Rex.Dog.anim Rex
set Rex.Dog.myHudSystem.PlayerController Player.transform
set Rex.Dog.walkSpeed 2
set Rex.Dog.runSpeed 6
set Rex.Dog.health 50
set Rex.Dog.hunger 60
set Rex.Dog.energy 80
fill AnimalWalkManager.home1WalkPositions 1
set AnimalWalkManager.home1WalkPositions[0].position (0, 0, 20)
set AnimalWalkManager.home1SleepPosition.position (-3, 0, 0)
add DogManager
";

    /// <summary>
    /// The shop dog spawns Rex and costs 300. The frame lets the shop dog start before any
    /// purchase.
    /// </summary>
    const string PetShop = Scene + @"add BuyableDog ShopDog
set ShopDog.BuyableDog.spawnedDog Rex
set ShopDog.BuyableDog.dogName Beagle
set ShopDog.BuyableDog.dogValue 300
frames 1
";

    [Fact]
    public void ABoughtDogIsNamedAndComesHomeAndTheShopDogStaysSold()
    {
        using var r = new Runner();
        // With 250 in the pocket the 300 purchase fails, and with 500 but no name it asks for one.
        // Named Rex, the dog comes home and the shop dog hides. The panel closes, the player is
        // freed and 200 money is left. The name is stored under dognameRex, and achievement_10 is
        // unlocked.
        var o = r.Lines(PetShop + @"call Rex.SetActive(false)
call PlayerPrefs.SetFloat(money, 250)
call DogManager.BuyDog(300, ShopDog)
print DogManager.dogValueTxt.text
call DogManager.DogBuyCompleted()
print WarningTipManager.destTxt.text
wait 1.5
call PlayerPrefs.SetFloat(money, 500)
call DogManager.DogBuyCompleted()
print WarningTipManager.destTxt.text
set DogManager.dogNameInput.text Rex
call DogManager.DogBuyCompleted()
print Rex.activeSelf
print ShopDog.activeSelf
print DogManager.openDogInfoPanel.activeSelf
print PlayerController.freezed
call PlayerPrefs.GetFloat(money)
call PlayerPrefs.GetString(dognameRex)
call SteamUserStats.achievements.Contains(achievement_10)
frames 1
print Rex.Dog.dogNameTxt.text
");
        Assert.Equal(new[] { "$300", "There's no money in your pocket", "You must give the dog a name", "True", "False", "False", "False", "200", "Rex", "True", "Rex" }, o);
        // A fresh run of the shop scene hides the shop dog again, so the sale persists through
        // PlayerPrefs.
        Assert.Equal("False", r.Run(PetShop + "print ShopDog.activeSelf\n").Trim());
    }

    [Fact]
    public void TheDogFollowsThenSleepsTillRestedAndWandersAgain()
    {
        using var r = new Runner();
        // With the player 30 units away the dog follows and is at x 11.80 after two seconds. Sleep
        // sets the sleep animation, and Wander is refused while it sleeps. Once its energy reaches
        // 99.9 it first waits, then wanders to the house 1 walk position.
        var o = r.Lines(Scene + @"seed 1
frames 1
set Player.transform.position (30, 0, 0)
call DogManager.OpenDogPanel(Rex)
print PlayerController.freezed
wait 2
print Rex.Dog.dogControl
print Rex.transform.position
call DogManager.SleepButton()
print PlayerController.dogControlObj.activeSelf
wait 8
print Rex.Animator.parameters
call DogManager.WanderButton()
print CharacterInfo.characterInfoTxt.text
set Rex.Dog.energy 99.9
wait 1
print Rex.Dog.dogControl
wait 2.5
print Rex.Dog.dogControl
print Rex.NavMeshAgent.destination
print Rex.Dog.hunger
");
        Assert.Equal(new[] { "True", "Follow", "(11.80, 0.00, 0.00)", "False", "{walk: False, run: False, crawl: False, idlecount: 0, sleep: True}",
            "The dog is sleeping, I must wait to for it wake up", "Wait", "Wander", "(0.00, 0.00, 20.00)" }, o[..9]);
        // Hunger slips from 60 to just under 58.7 over the roughly 14 seconds of this run.
        Assert.InRange(float.Parse(o[9]), 58.6f, 58.7f);
    }

    [Fact]
    public void TheDogDancesThenGetsIntoTheCarThroughTheOpenBackDoorAndOut()
    {
        using var r = new Runner();
        // The dance returns the dog to Follow after eight seconds. With noDancing set, it refuses
        // to dance. EnterCar walks it toward animalGoPos, where it waits outside until the back
        // door opens. Then it is parented to the car at the enter position with its agent off.
        // ExitCar puts it back at animalGoPos, following, with the agent on.
        var o = r.Lines("add RearWheelDrive Car\nset Car.RearWheelDrive.animalGoPos.position (4, 0, 0)\nset Car.RearWheelDrive.animalenterposition.position (9, 1, 0)\n" + Scene + @"add CarManager
seed 1
frames 1
call DogManager.DanceButton()
print Rex.Dog.dogControl
print Rex.Animator.parameters
wait 8
print Rex.Dog.dogControl
set Rex.Dog.noDancing true
call DogManager.DanceButton()
print WarningTipManager.destTxt.text
call DogManager.EnterCar()
wait 3
print Rex.transform.position
print Rex.Dog.enteredCar
call Car.RearWheelDrive.petBackDoor.SetBool(open, true)
wait 1
print Rex.transform.parent.name
print Rex.transform.position
print Rex.NavMeshAgent.enabled
call DogManager.ExitCar()
wait 1
print Rex.transform.parent
print Rex.transform.position
print Rex.Dog.dogControl
print Rex.NavMeshAgent.enabled
");
        Assert.Equal(new[] { "Dance", "{walk: False, run: False, crawl: False, dance: True}", "Follow", "This dog can't dance", "(3.07, 0.00, 0.00)", "False", "Car", "(9.00, 1.00, 0.00)", "False",
            "null", "(4.00, 0.00, 0.00)", "Follow", "True" }, o);
    }

    [Fact]
    public void FoodAndASyringeFromTheInventoryFeedAndHealTheDogAndTheirPickupsComeBackEachDay()
    {
        using var r = new Runner();
        var o = r.Lines(Scene + @"add Inventory
fill Inventory.forDeletedinventorySlots 2 Slot
set forDeletedinventorySlots0.Slot.myItem.itemName food38
set forDeletedinventorySlots1.Slot.myItem.itemName syringe1
set Rex.Dog.hunger 20
set Rex.Dog.energy 30
set Rex.Dog.health 10
fill DogManager.dogFoods 1
fill DogManager.syringes 1
seed 4
frames 1
call DogManager.dogFoods[0].SetActive(false)
call DogManager.syringes[0].SetActive(false)
call DogManager.DogFood()
call DogManager.DogVaccine()
print Rex.Dog.hunger
print Rex.Dog.energy
print Rex.Dog.health
print forDeletedinventorySlots0.Slot.myItem
print forDeletedinventorySlots1.Slot.myItem
print AudioManager.mySource.played
call DogManager.DogFood()
print CharacterInfo.characterInfoTxt.text
call DogManager.DogVaccine()
print CharacterInfo.characterInfoTxt.text
call DogManager.OpenAllDogFood()
print DogManager.dogFoods[0].activeSelf
print DogManager.syringes[0].activeSelf
");
        Assert.Equal(new[] { "null", "null", "[AudioManager.syringeSfx]", "I need to find dog food", "I need to find syringe", "True", "True" }, o[3..]);
        // With seed 4 the food adds 25–50 hunger and 5–15 energy, and the vaccine adds 40–80
        // health.
        Assert.InRange(float.Parse(o[0]) - 20, 25, 50);
        Assert.InRange(float.Parse(o[1]) - 30, 5, 15);
        Assert.InRange(float.Parse(o[2]) - 10, 40, 80);
    }

    [Fact]
    public void ASavedDogIsLoadedWhereItWasAndWandersOff()
    {
        using var r = new Runner();
        // The scene lists Rex in allDogs, and DogSaved and DogLoad go through that list.
        const string Dogs = Scene + "fill DogManager.allDogs 1\nset DogManager.allDogs[0] Rex\nframes 1\n";
        r.Run(Dogs + @"set Rex.Dog.dogName Rex
set Rex.Dog.health 70
set Rex.Dog.hunger 40
set Rex.Dog.energy 90
set Rex.transform.position (3, 0, 4)
call DogManager.DogSaved()
");
        // The load reactivates the hidden Rex with its saved name, position and health, then sends
        // it wandering to the house 1 point.
        var o = r.Lines(Dogs + @"call Rex.SetActive(false)
call DogManager.DogLoad()
print Rex.activeSelf
print Rex.Dog.dogName
print Rex.transform.position
print Rex.Dog.health
print Rex.Dog.dogControl
print Rex.NavMeshAgent.destination
");
        Assert.Equal(new[] { "True", "Rex", "(3.00, 0.00, 4.00)", "70", "Wander", "(0.00, 0.00, 20.00)" }, o);
    }

    [Fact]
    public void AtHouseTwoTheDogWandersToThatHousesPositions()
    {
        using var r = new Runner();
        // At house 2 the wander target comes from home2WalkPositions, not from house 1's list.
        var o = r.Lines(Scene + @"set HouseNumber.houseNumber 2
fill AnimalWalkManager.home2WalkPositions 1
set AnimalWalkManager.home2WalkPositions[0].position (50, 0, 0)
set Rex.Dog.crawlSpeed 1
seed 1
frames 1
call DogManager.OpenDogPanel(Rex)
call DogManager.WanderButton()
print Rex.Dog.dogControl
print Rex.NavMeshAgent.destination
set Rex.transform.position (50, 0, 0)
wait 11
print Rex.NavMeshAgent.destination
");
        // With its one walk position reached, the dog picks it again after its rest and the game goes on.
        Assert.Equal(new[] { "Wander", "(50.00, 0.00, 0.00)", "(50.00, 0.00, 0.00)" }, o);
    }

    [Fact]
    public void TheWhistleCallsTheDogOnlyWithinEarshot()
    {
        using var r = new Runner();
        // At 80 units the whistle is out of earshot and the dog keeps waiting. At 20 it hears and
        // follows.
        var o = r.Lines(Scene + @"set Player.transform.position (80, 0, 0)
key C
frames 1
print CharacterInfo.characterInfoTxt.text
print Rex.Dog.dogControl
set Player.transform.position (20, 0, 0)
wait 1.5
key C
frames 1
print Rex.Dog.dogControl
print AudioManager.mySource.played
");
        Assert.Equal(new[] { "I guess it doesn't hear me", "Wait", "Follow" }, o[..3]);
        // The whistle sound plays for both presses, heard or not.
        Assert.Equal(2, o[3].Split("Rex.whistles").Length - 1);
    }

    [Fact]
    public void AStarvingDogLosesHealthAndDies()
    {
        using var r = new Runner();
        // Hunger 1.05 runs out within the first second, after which the missing food drains the
        // 0.1 health. By the second second the dog is dead, the death is written under
        // dogisbuyedRex, and the panel shows the cause.
        var o = r.Lines(Scene + @"set Rex.Dog.hunger 1.05
set Rex.Dog.health 0.1
wait 1
print Rex.Dog.dogControl
wait 1
print Rex.Dog.dogControl
call PlayerPrefs.GetString(dogisbuyedRex)
call DogManager.OpenDogPanel(Rex)
print CharacterInfo.characterInfoTxt.text
");
        Assert.Equal(new[] { "Wait", "Dead", "Dead", "Starved to death" }, o);
    }
}
