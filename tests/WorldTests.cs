/*
 * Each test feeds a line-based script to a disposable Runner and compares the printed values with
 * expected strings. The script sets fields, calls methods, and advances time with frames and
 * waits. It also simulates trigger entries, looks and key presses. Each print captures state only
 * at its place in the script, which is why the expected arrays follow print order. Every test
 * creates its own Runner in a using block, and the Dancer snippet is prepended wherever a stripper
 * is needed.
 */
namespace Game.Tests;

// The world around the house: map waypoints, the strip club, talking to people, and the small world details.
public class WorldTests
{
    [Fact]
    public void ToggledWaypointsShowAndOnlyTheNearestAtmAndZamazorAreMarked()
    {
        using var r = new Runner();
        // The positions are chosen so that, with the player at the origin, distance picks one
        // winner per group. atm2 at 10 beats atm3 at 30, atm1 at 50 and atm4 at 100. zamazor3 at
        // about 4.24 beats zamazor1 at 5 and zamazor2 at 50.
        var o = r.Lines(@"add PlayerController Player
set Monitor._table null
add HudNavigationManager
set HudNavigationManager.myHudSystem.PlayerController Player.transform
set HudNavigationManager.atm1HudIcon.transform.position (50, 0, 0)
set HudNavigationManager.atm2HudIcon.transform.position (0, 0, 10)
set HudNavigationManager.atm3HudIcon.transform.position (-30, 0, 0)
set HudNavigationManager.atm4HudIcon.transform.position (0, 0, -100)
set HudNavigationManager.zamazor1HudIcon.transform.position (5, 0, 0)
set HudNavigationManager.zamazor2HudIcon.transform.position (50, 0, 0)
set HudNavigationManager.zamazor3HudIcon.transform.position (3, 0, 3)
set HudNavigationManager.atmToggle.isOn true
set HudNavigationManager.zamazorToggle.isOn true
set HudNavigationManager.dogToggle.isOn true
call HudNavigationManager.CheckAndOpenHuds()
print HudNavigationManager.atm1HudIcon.activeSelf
print HudNavigationManager.atm2HudIcon.activeSelf
print HudNavigationManager.atm3HudIcon.activeSelf
print HudNavigationManager.zamazor1HudIcon.activeSelf
print HudNavigationManager.zamazor3HudIcon.activeSelf
print HudNavigationManager.dogHudIcon.activeSelf
print HudNavigationManager.house1HudIcon.activeSelf
set HudNavigationManager.atmToggle.isOn false
call HudNavigationManager.CheckAndOpenHuds()
print HudNavigationManager.atm2HudIcon.activeSelf
");
        // Only atm2 and zamazor3 show within their groups. The dog icon shows because its toggle
        // is on. house1 stays hidden because no house toggle is set. Turning the ATM toggle off
        // hides atm2 on the next check.
        Assert.Equal(new[] { "False", "True", "False", "False", "True", "True", "False", "False" }, o);
    }

    [Fact]
    public void TheClubMusicFadesInWhenThePlayerEntersAndOutWhenHeLeaves()
    {
        using var r = new Runner();
        // At speed 0.5, one second moves the volume halfway, and three seconds reach full volume.
        // The untagged Dancer entering the door must not start the fade, so the first print stays
        // 0.
        var o = r.Lines(@"add StripClub
set StripClub.speed 0.5
set StripClub.clubSong.volume 0
add ClubEventer Door
call Door.ClubEventer.myEvent.AddListener(StripClub.EnterClub)
add ClubEventer Street
call Street.ClubEventer.myEvent.AddListener(StripClub.ExitClub)
add BoxCollider Player
set Player.tag Player
add BoxCollider Dancer
enter Door Dancer
wait 1
print StripClub.clubSong.volume
enter Door Player
wait 1
print StripClub.clubSong.volume
wait 2
print StripClub.clubSong.volume
enter Street Player
wait 1
print StripClub.clubSong.volume
");
        // o[0] follows the Dancer entry, o[1] is one second in, o[2] is three seconds in, and o[3]
        // is one second after leaving. o[1] and o[3] are checked against 0.5 within a tolerance.
        Assert.Equal(new[] { "0", "1" }, new[] { o[0], o[2] });
        Assert.InRange(float.Parse(o[1]), 0.49f, 0.51f);
        Assert.InRange(float.Parse(o[3]), 0.49f, 0.51f);
    }

    /// <summary>
    /// This shared dancer setup puts a nav agent and an animator on one object and wires both into
    /// its Stripper component. Each test appends its own walk points.
    /// </summary>
    const string Dancer = @"add NavMeshAgent Dancer
add Animator Dancer
add Stripper Dancer
set Dancer.Stripper.myAgent Dancer
set Dancer.Stripper.myAnim Dancer
";

    [Fact]
    public void ADancerWalksToAPointWaitsThereAndWalksToAnother()
    {
        using var r = new Runner();
        // seed 1 fixes the random choice, so the first destination is walkPositions[0]. Two
        // seconds in, the walk parameter is False. Twelve seconds in, the destination has moved to
        // the second point.
        var o = r.Lines(Dancer + @"fill Dancer.Stripper.walkPositions 2
set Dancer.Stripper.walkPositions[0].position (4, 0, 0)
set Dancer.Stripper.walkPositions[1].position (0, 0, 4)
seed 1
frames 1
print Dancer.NavMeshAgent.destination
print Dancer.Animator.parameters
wait 2
print Dancer.Animator.parameters
wait 10
print Dancer.NavMeshAgent.destination
");
        Assert.Equal(new[] { "(4.00, 0.00, 0.00)", "{walk: True}", "{walk: False}", "(0.00, 0.00, 4.00)" }, o);
    }

    [Fact]
    public void ADancerWithOnePointWaitsThereAndTheGameGoesOn()
    {
        using var r = new Runner();
        // With a single walk point the destination is still that point after twelve seconds. The
        // script still reaches its print, so waiting with no other point to choose does not stall
        // the run.
        var o = r.Lines(Dancer + @"fill Dancer.Stripper.walkPositions 1
set Dancer.Stripper.walkPositions[0].position (4, 0, 0)
seed 1
wait 12
print Dancer.NavMeshAgent.destination
");
        Assert.Equal(new[] { "(4.00, 0.00, 0.00)" }, o);
    }

    [Fact]
    public void TheTalkingCameraTurnsTheShortWayPastNorth()
    {
        using var r = new Runner();
        var o = r.Lines(@"add TalkingCameraParent TalkCamRig
set TalkCamRig.TalkingCameraParent.lookSpeed 90
set TalkCamRig.transform.eulerAngles (0, 350, 0)
set TalkCamRig.TalkingCameraParent.goCameraPosition.eulerAngles (0, 10, 0)
frames 6
print TalkCamRig.transform.eulerAngles.y
wait 1
print TalkCamRig.transform.eulerAngles.y
");
        // 90 degrees a second: 9 in six frames, from 350 on past 0, not back through 180.
        Assert.InRange(float.Parse(o[0]), 358.9f, 359.1f);
        // One more second at 90 degrees a second would carry the rig far beyond 10 degrees. The
        // expected 10 shows that the turn stops at the target yaw.
        Assert.InRange(float.Parse(o[1]), 9.9f, 10.1f);
    }

    [Fact]
    public void ATalkMovesToTheTalkingCameraFreezesThePlayerOffersAnswersAndGivesControlBack()
    {
        using var r = new Runner();
        // Pressing E while looking at Mosi starts the talk, which switches the main camera off and
        // the talking camera's listener on. After the second E and two seconds of travel, the rig
        // faces the talking point's yaw of 180. The player's controller stays disabled until
        // TalkingCameraClose restores both the main camera and control.
        var o = r.Lines(HomeTests.Player + @"add TalkingCameraParent TalkCamRig
set TalkCamRig.TalkingCameraParent.speed 2
set TalkCamRig.TalkingCameraParent.lookSpeed 90
add Camera TalkCam
add AudioListener TalkCam
add TalkingCamera TalkCam
add Camera MainCam
add AudioListener MainCam
add TalkingCameraManager
set TalkingCameraManager.talkingCameraParent TalkCamRig.transform
set TalkingCameraManager.talkingCamera TalkCam
set TalkingCameraManager.talkingCamListener TalkCam
set TalkingCameraManager.mainCam MainCam
set TalkingCameraManager.mainListener MainCam
set TalkingCameraManager.camMainPos.position (0, 1.7, 0)
add MadMosi Mosi
add ItemInfo Mosi
set MadMosi.mosiTalkingPoint.position (0, 1.7, 4)
set MadMosi.mosiTalkingPoint.eulerAngles (0, 180, 0)
add TalkingPanelSelectionButton Answer
frames 1
look Mosi
key E
frames 1
print MainCam.Camera.enabled
print TalkCam.AudioListener.enabled
wait 1
key E
frames 1
print TalkCamRig.transform.position
wait 2
print TalkCamRig.transform.eulerAngles
print PlayerController.firstPersonController.enabled
call Answer.TalkingPanelSelectionButton.SetButtonText(""Sure, I'll help"")
call Answer.TalkingPanelSelectionButton.OnPointerEnter(null)
print Answer.TalkingPanelSelectionButton.selectionTxt.text
print Answer.TalkingPanelSelectionButton.bgAnim.parameters
call TalkingCameraManager.TalkingCameraClose()
frames 1
print MainCam.Camera.enabled
print TalkCam.Camera.enabled
print PlayerController.firstPersonController.enabled
");
        // Hovering the answer button sets the animator flag talkingselection. The text passed to
        // SetButtonText is shown unchanged.
        Assert.Equal(new[] { "False", "True", "(0.00, 1.70, 2.07)", "(0.00, 180.00, 0.00)", "False", "Sure, I'll help", "{talkingselection: True}",
            "True", "False", "True" }, o);
    }

    [Fact]
    public void TheRevolverSoundsAsThePlayerPassesAndMarkersTurnToHim()
    {
        using var r = new Runner();
        // The Cat collider is untagged, so its entry into the saloon plays nothing. Only the
        // Player-tagged entry plays the revolver clip. The marker then faces the player at (10, 5,
        // 0) with yaw 90 and no pitch, so height does not tilt it.
        var o = r.Lines(@"add AudioManager
add GameStartManager
add RevolverTriggedPoint Saloon
add BoxCollider Player
set Player.tag Player
add BoxCollider Cat
enter Saloon Cat
print AudioManager.mySource.played
enter Saloon Player
print AudioManager.mySource.played
add LookPlayer Marker
set Marker.LookPlayer.myHudSystem.PlayerController Player.transform
set Player.transform.position (10, 5, 0)
frames 1
print Marker.transform.eulerAngles
");
        Assert.Equal(new[] { "[]", "[GameStartManager.revolverSfx]", "(0.00, 90.00, 0.00)" }, o);
    }

    [Fact]
    public void FootstepsSoundByTheSurfaceAndConcreteElsewhere()
    {
        using var r = new Runner();
        // The first frame runs at zero speed and plays no step, so the first print is empty.
        // Afterwards one clip per surface is expected in the order grass, carpet, concrete. The
        // untagged Road falls back to the concrete list.
        var o = r.Lines(@"add FirstPersonController Player
set Player.FirstPersonController.walkSpeed 2
set Player.FirstPersonController.runSpeed 4
add FootstepsFx
set FootstepsFx.playerMotor Player
set FootstepsFx.walkDelay 0.5
set FootstepsFx.runDelay 0.3
add BoxCollider Lawn
set Lawn.tag Grass
add BoxCollider Rug
set Rug.tag Carpet
add BoxCollider Road
look Lawn
frames 1
print FootstepsFx.mySource.played
set Player.FirstPersonController.m_currentSpeed 2
frames 1
look Rug
set Player.FirstPersonController.m_currentSpeed 4
wait 0.6
look Road
wait 0.4
print FootstepsFx.mySource.played
");
        Assert.Equal(new[] { "[]", "[FootstepsFx._grassClips[0], FootstepsFx._carpetClips[0], FootstepsFx._concrateClips[0]]" }, o);
    }

    [Fact]
    public void TheCameraShakeSettlesAtRest()
    {
        using var r = new Runner();
        // The shake offset is printed straight after the call. Two seconds later the camera is
        // back at its local origin and shakeable is cleared.
        var o = r.Lines(@"add CameraShake
set CameraShake.minesValue 6
set CameraShake.shakeAmount 0.25
call CameraShake.CamShakeMethod()
print CameraShake.myCam.localPosition
wait 2
print CameraShake.myCam.localPosition
print CameraShake.shakeable
");
        Assert.Equal(new[] { "(0.00, 0.00, 0.15)", "(0.00, 0.00, 0.00)", "False" }, o);
    }

    [Fact]
    public void AnObjectPushedTooFarIsSnappedBack()
    {
        using var r = new Runner();
        // The first frame records (1, 0, 1) as home. A move 4 units away is kept, but a move 6
        // units away snaps the chair back home.
        var o = r.Lines(@"add ResetPosition Chair
set Chair.transform.position (1, 0, 1)
frames 1
set Chair.transform.position (5, 0, 1)
frames 1
print Chair.transform.position
set Chair.transform.position (7, 0, 1)
frames 1
print Chair.transform.position
");
        Assert.Equal(new[] { "(5.00, 0.00, 1.00)", "(1.00, 0.00, 1.00)" }, o);
    }

    [Fact]
    public void EachDayPeopleAndTrafficCarsGoBackToTheirStart()
    {
        using var r = new Runner();
        // TeleportPeople puts the walker back at its spawn point. DailiyCarReset places the car at
        // the start position with the same index, copying that position's rotation as well.
        var o = r.Lines(@"add NavMeshAgent Walker
add People Walker
set Walker.People.myAgent Walker
set Walker.People.spawnPosition.position (10, 0, 5)
add AIContoller
fill AIContoller.cars 1
fill AIContoller.carStartPositions 1
set AIContoller.carStartPositions[0].position (0, 0, 50)
set AIContoller.carStartPositions[0].eulerAngles (0, 90, 0)
set AIContoller.cars[0].position (30, 0, 7)
set Walker.transform.position (3, 0, 3)
frames 1
call Walker.People.TeleportPeople()
call AIContoller.manager.DailiyCarReset()
print Walker.transform.position
print AIContoller.cars[0].position
print AIContoller.cars[0].eulerAngles
");
        Assert.Equal(new[] { "(10.00, 0.00, 5.00)", "(0.00, 0.00, 50.00)", "(0.00, 90.00, 0.00)" }, o);
    }
}
