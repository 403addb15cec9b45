/*
 * Drives the car through scripted scenes. Scene seats the player through
 * EnterCarCamera.EnterCarMethod with 15 fuel in the tank, and the tests then follow the camera
 * switch, the ignition, driving, leaving by either door and the mouse view. Other tests build
 * their own objects to check the door and crash sounds, the gas station panel that charges the
 * wallet pref, and the trunk save.
 */
namespace Game.Tests;

// The car: getting in, starting and leaving it, its door and crash sounds, refuelling at the gas station, the trunk.
public class CarTests
{
    // The player, the map and the car with its two cameras (each with its listener) and a door on each side.
    const string Scene = @"call PlayerPrefs.SetString(language, english)
add AudioManager
add CharacterInfo
add PlayerController Player
set Monitor._table null
add HudNavigationManager
add RearWheelDrive Car
add CarManager
add Camera CarCam
add AudioListener CarCam
add Camera MainCam
add AudioListener MainCam
add EnterCarCamera
set EnterCarCamera.cam CarCam
set EnterCarCamera.mainCamera MainCam
set EnterCarCamera.zoomSpeed 10
set EnterCarCamera.carEnterPos.position (0, 1, 1)
set EnterCarCamera.playerSpawnPos.position (-2, 0, 0)
set EnterCarCamera.playerSpawnPos2.position (2, 0, 0)
set EnterCarCamera.carTransform Car.transform
set PlayerController.playerRay.playerMainCamera.transform.position (-2, 1.7, 0)
set Car.RearWheelDrive.fuel 15
frames 1
call EnterCarCamera.EnterCarMethod()
";

    [Fact]
    public void ThePlayerGetsInStartsTheCarOnLowFuelAndGetsOut()
    {
        using var r = new Runner();
        // After 0.5 s the car camera has taken over and the HUD tracks the car, and at 2 s the
        // low-fuel line shows. The car becomes driveable 1 s after StartCar and covers 20 in one
        // second at full throttle. Leaving puts the player at playerSpawnPos, unfrozen, and hands
        // the main camera and the HUD back.
        var o = r.Lines(Scene + @"wait 0.5
print MainCam.Camera.enabled
print CarCam.Camera.enabled
print HudNavigationManager.myHudSystem.PlayerController.name
wait 1.5
print CharacterInfo.characterInfoTxt.text
print EnterCarCamera.rotateMoveCamera.enabled
call EnterCarCamera.StartCar()
print Car.RearWheelDrive.carSource.played
print Car.RearWheelDrive.driveable
wait 1
print Car.RearWheelDrive.driveable
axis Vertical 1
wait 1
print Car.transform.position
axis Vertical 0
call EnterCarCamera.ExitCarMethod()
print Car.RearWheelDrive.driveable
wait 5
print Player.transform.position
print PlayerController.freezed
print MainCam.Camera.enabled
print HudNavigationManager.myHudSystem.PlayerController.name
");
        Assert.Equal(new[] { "False", "True", "Car", "Soon gasoline will run out. I have to buy gas.", "True", "[Car.ignitionSfx]", "False", "True",
            "(0.00, 0.00, 20.00)", "False", "(-2.00, 0.00, 0.00)", "False", "True", "Player" }, o);
    }

    [Fact]
    public void ABlockedDoorLetsThePlayerOutOnTheOtherSide()
    {
        using var r = new Runner();
        // The wall placed in the player's view blocks the first door, so ExitCarMethod puts the
        // player at playerSpawnPos2 and opens carDoor2.
        var o = r.Lines(Scene + @"wait 3
add BoxCollider Wall
look Wall
call EnterCarCamera.ExitCarMethod()
print Player.transform.position
print EnterCarCamera.carDoor2.parameters
");
        Assert.Equal(new[] { "(2.00, 0.00, 0.00)", "{open: True}" }, o);
    }

    [Fact]
    public void DoorsSoundAndTheCarCrashesAudiblyFromSpeed15ButNotIntoTheGasStation()
    {
        using var r = new Runner();
        // At maxSpeed 4 the speed is 14, and hitting the tree makes no crash sound. At maxSpeed 5
        // the speed is 18: the tree hit then plays hitSfx, but entering the pump tagged GasArea
        // does not. The door sounds play through the car's source.
        var o = r.Lines(@"add RearWheelDrive Car
add CarBody Car
add CarDoor Door
set Door.CarDoor.carSource Car.RearWheelDrive.carSource
add CarBackDoor BackDoor
set BackDoor.CarBackDoor.carSource Car.RearWheelDrive.carSource
add BoxCollider Tree
add BoxCollider Pump
set Pump.tag GasArea
set Car.RearWheelDrive.driveable true
set Car.RearWheelDrive.maxSpeed 4
axis Vertical 1
frames 1
print Car.RearWheelDrive.speed
enter Car Tree
call Door.CarDoor.OpenCarDoorSfx()
call BackDoor.CarBackDoor.CloseCarDoorSfx()
set Car.RearWheelDrive.maxSpeed 5
frames 1
print Car.RearWheelDrive.speed
enter Car Pump
enter Car Tree
print Car.RearWheelDrive.carSource.played
");
        Assert.Equal(new[] { "14", "18", "[Door.openDoorSfx, BackDoor.closeDoorSfx, Car.hitSfx]" }, o);
    }

    [Fact]
    public void TheCarInTheGasStationIsFilledUpAndPaidFromTheWallet()
    {
        using var r = new Runner();
        // Pressing E at the station does nothing until the car body enters its area; after that
        // the player freezes. With 40 in the tank the slider allows 60. Filling 30 at price 2
        // costs $60.00 from the 100 wallet, bringing the tank to 70 and the wallet to 40. The
        // slider then allows 30, and a second $60 fill is refused. Refuelling unlocks
        // achievement_03, and leaving the area clears myCar.
        var o = r.Lines(HomeTests.Player + @"call PlayerPrefs.SetString(language, english)
call PlayerPrefs.SetFloat(money, 100)
add RearWheelDrive Car
set Car.RearWheelDrive.fuel 40
add BoxCollider CarBody
call CarBody.transform.SetParent(Car.transform)
add CarGasArea Station
add ItemInfo Station
set Station.CarGasArea.myCar null
add OpenGasolinePanel
set OpenGasolinePanel.fuelPrice 2
call OpenGasolinePanel.panel.SetActive(false)
look Station
key E
frames 1
print OpenGasolinePanel.panel.activeSelf
enter Station CarBody
key E
frames 1
print PlayerController.freezed
print OpenGasolinePanel.fuelSlider.maxValue
set OpenGasolinePanel.fuelSlider.value 30
frames 1
print OpenGasolinePanel.fuelPriceTxt.text
call OpenGasolinePanel.Fuel()
frames 1
print Car.RearWheelDrive.fuel
call PlayerPrefs.GetFloat(money)
print OpenGasolinePanel.fuelSlider.maxValue
set OpenGasolinePanel.fuelSlider.value 30
frames 1
call OpenGasolinePanel.Fuel()
print WarningTipManager.destTxt.text
print Car.RearWheelDrive.fuel
call SteamUserStats.achievements.Contains(achievement_03)
exit Station CarBody
print Station.CarGasArea.myCar
");
        Assert.Equal(new[] { "False", "True", "60", "$60.00", "70", "40", "30", "You don't have enough money in your wallet", "70", "True", "null" }, o);
    }

    [Fact]
    public void TheTrunkIsSavedAndLoadedWithItsEmptySlots()
    {
        using var r = new Runner();
        const string Trunk = @"add AllGameObjets
fill AllGameObjets.allItems 2
set AllGameObjets.allItems[0].itemName Pizza
set AllGameObjets.allItems[1].itemName Chair
add CarTrunk Trunk
fill Trunk.CarTrunk.trunkItems 2
";
        // The first run saves an empty slot followed by the Chair.
        r.Run(Trunk + "set Trunk.CarTrunk.trunkItems[0] null\nset Trunk.CarTrunk.trunkItems[1] AllGameObjets.allItems[1]\ncall Trunk.CarTrunk.SaveCarTrunk()\n");
        // The second run puts the Pizza in slot 0 before loading, and the load brings back the
        // saved empty slot over it.
        var o = r.Lines(Trunk + "set Trunk.CarTrunk.trunkItems[0] AllGameObjets.allItems[0]\ncall Trunk.CarTrunk.LoadCarTrunk()\nprint Trunk.CarTrunk.trunkItems[0]\nprint Trunk.CarTrunk.trunkItems[1].itemName\n");
        Assert.Equal(new[] { "null", "Chair" }, o);
    }

    [Fact]
    public void TheMouseTurnsTheCarViewOnlyWhileThePlayerSitsInTheCar()
    {
        using var r = new Runner();
        // Six frames of mouse input turn the view to (350, 30, 0). After the player leaves the
        // car, the same input leaves the view where it was.
        var o = r.Lines(Scene + @"wait 3
axis Mouse X 3
axis Mouse Y 1
frames 6
print EnterCarCamera.rotateMoveCamera.transform.localEulerAngles
call EnterCarCamera.ExitCarMethod()
frames 6
print EnterCarCamera.rotateMoveCamera.transform.localEulerAngles
");
        Assert.Equal(new[] { "(350.00, 30.00, 0.00)", "(350.00, 30.00, 0.00)" }, o);
    }
}
