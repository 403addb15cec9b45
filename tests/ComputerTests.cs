/*
 * Checks the in-game computer by feeding a Runner text scripts that add components to named
 * objects, set fields, call methods, simulate collisions, keys and elapsed frames or seconds, and
 * print values. Each test compares the printed lines, in order, against its expected array. Scene
 * snippets kept in constants are put in front of each test's own steps, so one desk, case or
 * taskbar setup serves several tests. Where a test runs a second script on the same runner, the
 * scene is built again, and only what was saved (player preferences or a saved case) can explain
 * the expected values. Out is used where objects the scene leaves unfilled would print exception
 * lines.
 */
namespace Game.Tests;

// The computer: the case and its parts, the desk, booting, the desktop and its apps, the browser, antivirus, VPN and deep web.
public class ComputerTests
{
    // What the runner's half-built neighbours print (exceptions of objects a real scene would fill) is left out.
    static string[] Out(Runner r, string script) => r.Lines(script).Where(l => !l.Contains("Exception")).ToArray();

    /// <summary>
    /// Sets the language preference to english before anything reads it, so the warning texts
    /// asserted below come out in English; WarningTipManager supplies the destTxt those tests read.
    /// </summary>
    const string English = "add AudioManager\nadd WarningTipManager\ncall PlayerPrefs.SetString(language, english)\n";

    /// <summary>
    /// A desk whose table points its _case at PC; the download and antivirus scenes reach the case
    /// through a panel's currentTable set to this desk.
    /// </summary>
    const string CaseOnDesk = "add Table Desk\nadd Case PC\nadd Parts PC\nset Desk.Table._case PC\n";

    // The case panel's five part slots; the other five share one empty slot.
    const string CaseScene = @"add CasePanel
add Slot Mb
add Slot Cpu
add Slot Gpu
add Slot Ssd
add Slot Ram
set CasePanel.mainboard Mb
set CasePanel.cpu Cpu
set CasePanel.displayCard1 Gpu
set CasePanel.ssd1 Ssd
set CasePanel.ram1 Ram
add AllGameObjets
set AllGameObjets.cpuSlot Cpu
set AllGameObjets.hdd1Slot Ssd
fill AllGameObjets.allItems 5
set AllGameObjets.allItems[0].itemName b450
set AllGameObjets.allItems[0].itemValue 100
set AllGameObjets.allItems[1].itemName ryzen5
set AllGameObjets.allItems[1].itemValue 200
set AllGameObjets.allItems[1].ghz 3.6
set AllGameObjets.allItems[2].itemName gtx1060
set AllGameObjets.allItems[2].itemValue 300
set AllGameObjets.allItems[3].itemName ssd240
set AllGameObjets.allItems[3].itemValue 50
set AllGameObjets.allItems[4].itemName ram8
set AllGameObjets.allItems[4].itemValue 40
add Case PC
set PC.Case.displayCard2 null
set PC.Case.ssd2 null
set PC.Case.ram1 null
set PC.Case.ram2 null
set PC.Case.ram3 null
set PC.Case.ram4 null
frames 1
";

    [Fact]
    public void PartsPutInTheCasePanelMakeTheCaseReadyAndASaveKeepsTheirDurability()
    {
        // Both scripts below run on this one runner, which is disposed when the test ends.
        using var r = new Runner();
        // The first sync has no RAM and must leave caseReady False; the second, after reopening
        // the case and filling the RAM slot, must make it True. The CPU slot's durability of 12 is
        // what SaveCase has to store.
        var o = r.Lines(CaseScene + @"call CasePanel.OpenCase(PC)
set Mb.Slot.myItem AllGameObjets.allItems[0]
set Cpu.Slot.myItem AllGameObjets.allItems[1]
set Cpu.Slot.durability 12
set Gpu.Slot.myItem AllGameObjets.allItems[2]
set Ssd.Slot.myItem AllGameObjets.allItems[3]
call CasePanel.SyncCaseSlots()
frames 1
print PC.Case.caseReady
call CasePanel.OpenCase(PC)
set Ram.Slot.myItem AllGameObjets.allItems[4]
call CasePanel.SyncCaseSlots()
frames 1
print PC.Case.caseReady
print PC.Case.totalGhz
call PC.Case.SetCaseValue()
print PC.Case.caseValue
call PC.Case.SaveCase()
");
        // caseValue is 138 because the five parts are worth 100 + 200 + 300 + 50 + 40 = 690 and
        // the case counts a fifth of that; totalGhz is the single CPU's 3.6.
        Assert.Equal(new[] { "False", "True", "3.6", "138" }, o);
        // The scene is built afresh, so the RAM name, the CPU duration and the value can only come
        // from LoadCase reading what SaveCase stored. Setting the CPU slot to 0 and reopening the
        // case shows OpenCase writing the case's duration of 12 back into the slot.
        o = r.Lines(CaseScene + @"call PC.Case.LoadCase()
print PC.Case.ram1.itemName
print PC.Case.cpuDuration
print PC.Case.caseValue
set Cpu.Slot.durability 0
call CasePanel.OpenCase(PC)
print Cpu.Slot.durability
");
        Assert.Equal(new[] { "ram8", "12", "138", "12" }, o);
    }

    // A built desk with a case, a screen, a keyboard, a mouse, a chair, a microphone and a webcam beside it.
    const string DeskScene = @"add Parts Desk
add Table Desk
set Desk.Parts.builded true
set Desk.Table._table Desk
set Desk.Table._case null
set Desk.Table._screen null
set Desk.Table._keyboard null
set Desk.Table._mouse null
set Desk.Table._chair null
set Desk.Table._microphone null
set Desk.Table._webcam null
add TableTriggerController DeskArea
add OpenedAppManager
add MonitorCanvasObj
add Parts PC
add Case PC
set PC.Parts.item.itemGroup case
set PC.Parts.builded true
set PC.Case.ram1 null
set PC.Case.ram2 null
set PC.Case.ram3 null
set PC.Case.ram4 null
add Parts Screen
add Monitor Screen
set Screen.Parts.item.itemGroup screen
set Screen.Parts.builded true
add Parts Keyboard
set Keyboard.Parts.item.itemGroup keyboard
set Keyboard.Parts.builded true
add Parts Mouse
set Mouse.Parts.item.itemGroup mouse
set Mouse.Parts.builded true
add Parts Chair
set Chair.Parts.item.itemGroup chair
set Chair.Parts.builded true
";

    [Fact]
    public void TheDeskRegistersItsDevicesAndTheMonitorShowsWhatIsMissing()
    {
        using var r = new Runner();
        // Screen and keyboard register by colliding with the desk; case, chair and webcam register
        // by entering the desk's trigger area. Microphone and mouse register by touching the mouse
        // pad, which itself touches the desk. The setup panel is hidden first, so its reappearance
        // shows the desk noticed something missing: the mouse, and the case, whose RAM slots are
        // all null.
        var o = Out(r, DeskScene + @"set Desk.Parts.item.itemGroup table
add Parts Mic
set Mic.Parts.item.itemGroup microphone
set Mic.Parts.builded true
add Parts Cam
set Cam.Parts.item.itemGroup webcam
set Cam.Parts.builded true
add MousePad Pad
call MonitorCanvasObj.SetupPanel.SetActive(false)
collide Desk Screen
collide Desk Keyboard
enter DeskArea PC
enter DeskArea Chair
enter DeskArea Cam
collide Pad Desk
collide Pad Mic
frames 1
print MonitorCanvasObj.SetupPanel.activeSelf
print MonitorCanvasObj.caseexcamition.activeSelf
print MonitorCanvasObj.keyboardtick.activeSelf
print MonitorCanvasObj.mouseCross.activeSelf
print MonitorCanvasObj.chairTick.activeSelf
print Desk.Table._webcam.name
print Desk.Table._microphone.name
collide Pad Mouse
set PC.Case.ram1 PC.Case.cpu
frames 1
print MonitorCanvasObj.mouseTick.activeSelf
print MonitorCanvasObj.caseTick.activeSelf
exit DeskArea Chair
frames 1
print MonitorCanvasObj.chairCross.activeSelf
print MonitorCanvasObj.SetupPanel.activeSelf
");
        // The case mark turns from exclamation to tick once ram1 is non-null. The chair leaving
        // the area turns its tick into a cross and keeps the setup panel up.
        Assert.Equal(new[] { "True", "True", "True", "True", "True", "Cam", "Mic", "True", "True", "True", "True" }, o);
    }

    [Fact]
    public void ThePowerButtonBootsInTheDiskTimeAndShuttingDownClosesEverything()
    {
        using var r = new Runner();
        // Screen, keyboard, mouse and case are in place but the chair is not, so the first
        // StartCase leaves the boot screen off. Once the chair enters, the boot video plays. The
        // boot screen still shows at 4.9 s, the loading screen by 5 s and the desktop 5 s later,
        // and the house is one degree warmer, 20 to 21.
        var o = Out(r, DeskScene + @"add AudioManager
add BlenderShowAds
add WorldClimateManager
set WorldClimateManager.currentHouseHotDegree.houseDegree 20
add BootScreen Boot
set MonitorCanvasObj.bootScreen Boot
call Boot.SetActive(false)
call MonitorCanvasObj.loadingScreen.SetActive(false)
call MonitorCanvasObj.desktop.SetActive(false)
add PlayerRay
add PanelStats OpsApp
add Ops OpsApp
set OpsApp.PanelStats.panelName Ops
fill MonitorCanvasObj.allPanels 1
set MonitorCanvasObj.allPanels[0] OpsApp
fill MonitorCanvasObj.library.gamePanels 1
add MinerManager
add OpenedApp AppEntry
add Text AppEntry
set AppEntry.OpenedApp.appName AppEntry
set OpenedAppManager.openedAppObj AppEntry
collide Desk Screen
collide Desk Keyboard
collide Desk Mouse
enter DeskArea PC
set PC.Case.ram1 PC.Case.cpu
set PC.Case.totalHddSpeed 3000
frames 1
call PlayerRay.StartCase()
print Boot.activeSelf
enter DeskArea Chair
call PlayerRay.StartCase()
frames 1
print Boot.BootScreen.videoPlayer.isPlaying
wait 4.9
print Boot.activeSelf
wait 0.1
print MonitorCanvasObj.loadingScreen.activeSelf
wait 5
print MonitorCanvasObj.desktop.activeSelf
print WorldClimateManager.currentHouseHotDegree.houseDegree
set OpsApp.Ops.streamisStart true
set MinerManager.thisComputerIncludedSystem true
set MinerManager.totalPower 2.5
set MinerManager.myComputerPower 2.5
call OpenedAppManager.OpenedApp(null, Ops, OpsApp)
call PlayerRay.ShutdownCase()
frames 1
print OpsApp.Ops.streamisStart
print OpsApp.activeSelf
print MinerManager.totalPower
print MonitorCanvasObj.library.gamePanels[0].activeSelf
print OpenedAppManager.allOpenedApps
print MonitorCanvasObj.desktop.activeSelf
print PC.Case.caseStart
print WorldClimateManager.currentHouseHotDegree.houseDegree
call PlayerRay.StartCase()
call PlayerRay.StartCase()
call PlayerRay.ShutdownCase()
wait 11
print MonitorCanvasObj.desktop.activeSelf
");
        // Shutdown must stop the stream, close the Ops and game panels, and empty the taskbar. It
        // also takes this computer's 2.5 off the miner's 2.5 total and brings the house back to
        // 20. In the last value, starting twice and shutting down mid-boot leaves the desktop off
        // even 11 s later, past the 10 s the full boot took.
        Assert.Equal(new[] { "False", "True", "True", "True", "True", "21", "False", "False", "0", "False", "[]", "False", "False", "20", "False" }, o);
    }

    /// <summary>
    /// An Ops app whose setup slider runs to 100, with its desktop icon hidden so that the icon
    /// showing marks the end of installation.
    /// </summary>
    const string AppsScene = "add QuestManager\nadd App OpsSetup\nadd AppsManager\nset AppsManager.ops OpsSetup\nset OpsSetup.App.setupSlider.maxValue 100\ncall AppsManager.opsDesktopIcon.SetActive(false)\nframes 1\n";

    [Fact]
    public void AnAppInstallsWithItsSetupBarAndStaysInstalled()
    {
        using var r = new Runner();
        // After 50 s the slider stands just under 50 of 100, so setup advances about one point a
        // second. The icon appears only after the full 100 s, and the slider then hides.
        var o = r.Lines("add AudioManager\n" + AppsScene + @"add Animator OpsBtn
call AppsManager.DownloadOpsBTN(OpsBtn)
wait 50
print OpsSetup.App.setupSlider.value
print AppsManager.opsDesktopIcon.activeSelf
wait 50.1
print AppsManager.opsDesktopIcon.activeSelf
print OpsSetup.App.setupSlider.gameObject.activeSelf
");
        Assert.Equal(new[] { "49.99941", "False", "True", "False" }, o);
        // A fresh scene with no download started shows the icon, hides the download button and
        // finds opsdownload saved as complete, so installation persists.
        o = r.Lines(AppsScene + "print AppsManager.opsDesktopIcon.activeSelf\nprint OpsSetup.App.Btn.gameObject.activeSelf\ncall PlayerPrefs.GetString(opsdownload)\n");
        Assert.Equal(new[] { "True", "False", "complete" }, o);
    }

    // The taskbar, which makes an entry from AppEntry for each opened app.
    const string Taskbar = "add OpenedApp AppEntry\nadd Text AppEntry\nset AppEntry.OpenedApp.appName AppEntry\nadd OpenedAppManager\n"
        + "set OpenedAppManager.openedAppObj AppEntry\n";

    /// <summary>
    /// Opening Zoutube a second time must not add a taskbar entry, so the count is 2. Clicking its
    /// entry twice leaves it minimized; clicking Steem's entry and then Zoutube's again restores
    /// it.
    /// </summary>
    [Fact]
    public void TheTaskbarOpensMinimizesAndClosesAppsAndTheDesktopAnswersThePointer()
    {
        using var r = new Runner();
        var o = r.Lines(Taskbar + @"add Animator Zoutube
add Animator Steem
add DownBar
add AppHover SteemIcon
add CursorHoverManager
add CursorHover StartButton
call DownBar.downPanel.SetActive(false)
call OpenedAppManager.OpenedApp(null, Zoutube, Zoutube)
call OpenedAppManager.OpenedApp(null, Steem, Steem)
call OpenedAppManager.OpenedApp(null, Zoutube, Zoutube)
print OpenedAppManager.allOpenedApps.Count
call OpenedAppManager.allOpenedApps[0].OpenApp()
call OpenedAppManager.allOpenedApps[0].OpenApp()
print Zoutube.Animator.parameters
call OpenedAppManager.allOpenedApps[1].OpenApp()
call OpenedAppManager.allOpenedApps[0].OpenApp()
print Zoutube.Animator.parameters
call OpenedAppManager.AppClosed(Zoutube, Zoutube)
frames 1
print OpenedAppManager.allOpenedApps
print Zoutube.activeSelf
call DownBar.OpenDownPanel()
print DownBar.downPanel.activeSelf
call SteemIcon.AppHover.OnPointerEnter(null)
print SteemIcon.AppHover.appAnim.parameters
call StartButton.CursorHover.OnPointerEnter(null)
print Cursor.texture
call StartButton.CursorHover.OnPointerExit(null)
print Cursor.texture
");
        // After Zoutube closes, only Steem's entry remains, a clone of AppEntry, and Zoutube is
        // inactive. Hovering the start button puts CursorHoverManager's texture on the cursor, and
        // leaving it clears the texture to null.
        Assert.Equal(new[] { "2", "{minimize: True}", "{minimize: False}", "[AppEntry(Clone) (OpenedApp)]", "False", "True", "{open: True}",
            "CursorHoverManager.cursorTexture (Texture2D)", "null" }, o);
    }

    // The cursor manager with every panel it watches closed but the bag.
    internal const string ClosedPanels = @"call CursorManager.counterStrike.SetActive(false)
call CursorManager.mitcherGame.SetActive(false)
call CursorManager.talkingPanel.SetActive(false)
call CursorManager.climateSettingsPanel.SetActive(false)
call CursorManager.miningCodePanel.SetActive(false)
call PlayerController.dogControlObj.SetActive(false)
call PlayerController.fridgePanels.SetActive(false)
call PlayerController.washingMachine.SetActive(false)
call DogManager.openDogInfoPanel.SetActive(false)
";

    [Fact]
    public void TheCursorIsFreeWhileAPanelIsOpenAndCTogglesItInTheShooter()
    {
        using var r = new Runner();
        // ClosedPanels shuts every watched panel except the inventory. The cursor is therefore
        // free (None) until the inventory closes too, and is then Locked. With the shooter open
        // and the computer zoomed in, C shows the cursor and a second C locks it again.
        var o = Out(r, @"add DogManager
add PlayerController
add CursorManager
" + ClosedPanels + @"frames 1
print Cursor.lockState
call PlayerController.inventoryObj.SetActive(false)
frames 1
print Cursor.lockState
set CursorManager.computerCamera.zoomOn true
call CursorManager.counterStrike.SetActive(true)
frames 1
key C
frames 1
print Cursor.visible
key C
frames 1
print Cursor.lockState
");
        Assert.Equal(new[] { "None", "Locked", "True", "Locked" }, o);
    }

    [Fact]
    public void AGameInstallsOnTheChosenDiskAtTheInternetSpeed()
    {
        using var r = new Runner();
        // Disk 1 holds 60 GB with 10 used, and there is no second disk, so its info stays hidden.
        // Pressing download before choosing a disk only warns.
        var o = r.Lines(English + CaseOnDesk + @"add InternetManager
set InternetManager.currentDownloadSpeed 100
set PC.Case.ssd1.hddCapacity 60
set PC.Case.hdd1CurrentCapacity 10
set PC.Case.ssd2 null
add Games Witcher
set Witcher.Games.gameName Witcher
set Witcher.Games.gameGB 10
add SteamLibrary
fill SteamLibrary.allGames 1
set SteamLibrary.allGames[0] Witcher
add DownloadsPanel
set DownloadsPanel.computerPanel.currentTable Desk
add Download
call DownloadsPanel.Check()
frames 1
print DownloadsPanel.disk2Info.activeSelf
call Download.DownloadBtn()
print WarningTipManager.destTxt.text
call Download.SelectedHdd1Btn()
call Download.DownloadBtn()
frames 1
print DownloadsPanel.disk1Capacity.text
wait 2
print Download.valueTxt.text
wait 2
print Witcher.Games.complete.activeSelf
call PlayerPrefs.GetString(Witcher)
set Witcher.Games.gameGB 45
wait 1.5
call Download.DownloadBtn()
print WarningTipManager.destTxt.text
");
        // Choosing disk 1 reserves the 10 GB game at once: 10 + 10 = 20/60GB. After 2 s at speed
        // 100 the text shows 5.0GB, so the game completes by 4 s and is saved as copleted. A 45 GB
        // game no longer fits, since 20 + 45 = 65 > 60.
        Assert.Equal(new[] { "False", "You must choose the disk to install", "20/60GB", "5.0GB", "True", "copleted", "No free space on selected disk" }, o);
    }

    [Fact]
    public void TheBrowserLoadsAtTheInternetSpeedGoesBackAndSwitchesTheTheme()
    {
        using var r = new Runner();
        // At speed 5 the URL shows at once, but the page appears only after 5 s (hidden at 4.9,
        // shown at 5.0). BackPage hides the current page immediately and brings back the previous
        // one, with its URL, within 2.5 s.
        var o = r.Lines(@"add AudioManager
add InternetManager
set InternetManager.currentDownloadSpeed 5
add Url Zoutube
set Zoutube.Url.url www.zoutube.com
add Url Zamazor
set Zamazor.Url.url www.zamazor.com
add WebBrowserManager
set WebBrowserManager.openedPage null
set WebBrowserManager.lastOpenedPage null
fill WebBrowserManager.webPanels 2
set WebBrowserManager.webPanels[0] Zoutube
set WebBrowserManager.webPanels[1] Zamazor
set WebBrowserManager.loadingSlider.maxValue 100
add ChangeWebSiteTheme
set ChangeWebSiteTheme.colorOne Color.white
call WebBrowserManager.OpenWebPage(Zoutube)
wait 1
print WebBrowserManager.url.text
wait 3.9
print Zoutube.activeSelf
wait 0.1
print Zoutube.activeSelf
call WebBrowserManager.OpenWebPage(Zamazor)
wait 5
call WebBrowserManager.BackPage()
print Zamazor.activeSelf
wait 2.5
print Zoutube.activeSelf
print WebBrowserManager.url.text
call ChangeWebSiteTheme.ChangeThemeBtn()
print ChangeWebSiteTheme.img.color.r
call ChangeWebSiteTheme.ChangeThemeBtn()
print ChangeWebSiteTheme.img.color.r
");
        // Each press of the theme button flips the image between colorOne (white, red 1) and a
        // colour with red 0.
        Assert.Equal(new[] { "www.zoutube.com", "False", "True", "False", "True", "www.zoutube.com", "1", "0" }, o);
    }

    [Fact]
    public void TheChosenWallpaperIsKept()
    {
        using var r = new Runner();
        const string scene = "add Wallpapers\nfill Wallpapers.allWallpapers 2\n";
        r.Run(scene + "call Wallpapers.SetWallpaper(2)\n");
        // This scene is built afresh, so the sprite can only come from what SetWallpaper saved in
        // the run before.
        var o = r.Lines(scene + "call Wallpapers.Load()\nprint Wallpapers.sourceImage.sprite\n");
        Assert.Equal(new[] { "allWallpapers2 (Sprite)" }, o);
    }

    /// <summary>
    /// Forty viruses are saved and 5 GB is in use on disk 1 of the desk's case; Avest is the
    /// antivirus under test.
    /// </summary>
    const string Antivirus = English + CaseOnDesk + @"call PlayerPrefs.SetInt(totalviruscount, 40)
set PC.Case.hdd1CurrentCapacity 5
add ComputerPanel
set ComputerPanel.currentTable Desk
add Avest
";

    [Fact]
    public void TheAntivirusScansTheChosenDiskAndClearsViruses()
    {
        using var r = new Runner();
        // Both disk markers are hidden, so scanning before a choice warns; seed 3 fixes the random
        // counts. The scan ends between 28.5 and 28.6 s, finding 20 and clearing 8. The saved 40
        // drops to 40 - 8 = 32, and the start button works again.
        var o = r.Lines(Antivirus + @"call Avest.selectedC.SetActive(false)
call Avest.selectedD.SetActive(false)
seed 3
call Avest.LoadVirus()
call Avest.StartScan()
print WarningTipManager.destTxt.text
call Avest.SelectedHdd1()
frames 1
call Avest.StartScan()
print Avest.totalGb
wait 28.5
print Avest.startScan
wait 0.1
print Avest.startScan
print Avest.foundVirusTxt.text
print Avest.clearVirusTxt.text
print Avest.totalvirusCount
print Avest.startScanBtn.interactable
");
        Assert.Equal(new[] { "I must choose the disk to be scanned", "10", "True", "False", "20", "8", "32", "True" }, o);
    }

    [Fact]
    public void TheAntivirusScanGoesOnFindingAfterItsPanelWasClosedAndOpened()
    {
        using var r = new Runner();
        // Disabling and re-enabling Avest a second into the scan must not stop it: the scan still
        // ends within 31 s, with the same 20 found under seed 3.
        var o = r.Lines(Antivirus + @"call Avest.selectedD.SetActive(false)
seed 3
call Avest.LoadVirus()
frames 1
call Avest.StartScan()
wait 1
call Avest.gameObject.SetActive(false)
call Avest.gameObject.SetActive(true)
wait 30
print Avest.startScan
print Avest.foundVirusTxt.text
");
        Assert.Equal(new[] { "False", "20" }, o);
    }

    [Fact]
    public void AHackScreenPopsUpAtTenVirusesAndTheFourSecretLettersWinIt()
    {
        using var r = new Runner();
        // With nine viruses, the hack screen stays hidden when the 2 s timer runs out; ten viruses
        // show it while the computer is zoomed in. Clicking K, E, S out of order leaves the count
        // at 1 a second later, with S unclicked. K, E, Y, S in order colours S with its true
        // colour, completes the hack and hides the screen a second later.
        var o = r.Lines(@"add AudioManager
add HackScreen Hack
set Hack.HackScreen.LetterOne K
set Hack.HackScreen.LetterTwo E
set Hack.HackScreen.LetterThree Y
set Hack.HackScreen.LetterFour S
add Letter K
set K.Letter.letterChar K
set K.transform.parent Hack.transform
add Letter E
set E.Letter.letterChar E
set E.transform.parent Hack.transform
add Letter Y
set Y.Letter.letterChar Y
set Y.transform.parent Hack.transform
add Letter S
set S.Letter.letterChar S
set S.Letter.trueColor Color.white
set S.transform.parent Hack.transform
add SendHackManager
set SendHackManager.hackScreen Hack
set SendHackManager.avest.totalvirusCount 9
call Hack.SetActive(false)
set SendHackManager.targetHackTimer 2
set SendHackManager.computerCam.zoomOn true
wait 2.1
print Hack.activeSelf
set SendHackManager.avest.totalvirusCount 10
set SendHackManager.targetHackTimer 2
wait 2.1
print Hack.activeSelf
call K.Letter.SetLetter()
call E.Letter.SetLetter()
call S.Letter.SetLetter()
wait 1.1
print Hack.HackScreen.letterCount
print S.Letter.letterClicked
call K.Letter.SetLetter()
call E.Letter.SetLetter()
call Y.Letter.SetLetter()
call S.Letter.SetLetter()
print S.Letter.defaultImage.color.r
print Hack.HackScreen.HackCompleted
wait 1.1
print Hack.activeSelf
");
        Assert.Equal(new[] { "False", "True", "1", "False", "1", "True", "False" }, o);
    }

    [Fact]
    public void TheDeepWebSellsHacksForBtcOnlyBehindTheVpn()
    {
        using var r = new Runner();
        // Without the VPN the main page stays hidden; turning it on shows the page and the VPN
        // icon. From 0.012 BTC, the backdoor and the wallhack together leave 0.00200, a cost of
        // 0.010. The wallhack app installs after 50 s, a second backdoor is refused, and turning
        // the VPN off shows vpnRequired.
        var o = r.Lines(English + @"add DeepWeb
set DeepWeb.wallHackSlider.maxValue 100
call DeepWeb.wallHackSlider.gameObject.SetActive(false)
call DeepWeb.wallHackApp.SetActive(false)
call PlayerPrefs.SetFloat(coinbtc, 0.012)
frames 1
print DeepWeb.mainPage.activeSelf
call DeepWeb.vpn.VpnButton()
frames 1
print DeepWeb.mainPage.activeSelf
print DeepWeb.vpn.vpnIcon.activeSelf
call DeepWeb.BuyBackdoorHack()
call DeepWeb.BuyWallHack()
frames 1
print DeepWeb.ownedBackdoorTxt.text
print DeepWeb.btcTxt.text
wait 50
print DeepWeb.wallHackApp.activeSelf
call DeepWeb.BuyBackdoorHack()
print WarningTipManager.destTxt.text
call DeepWeb.vpn.VpnButton()
frames 1
print DeepWeb.vpnRequired.activeSelf
");
        Assert.Equal(new[] { "False", "True", "True", "1", "0.00200BTC", "True", "Not enough BTC found", "True" }, o);
    }

    [Fact]
    public void TheAdultSiteSellsDaysFromTheCardShowsThePhotosWhileDaysRemainAndASleepTakesOne()
    {
        using var r = new Runner();
        // A card balance of 240 buys 7 and 30 days, 37 in all, and leaves 10.00, so the two plans
        // cost 230 together; a further seven days is refused. Before any days are bought,
        // NextButton only warns; afterwards it opens the content. One DownSlepp takes the saved 37
        // days down to 36.
        var o = r.Lines(English + @"call PlayerPrefs.SetFloat(cardmoney, 240)
add ZornHubPage
fill ZornHubPage.allPhotos 1 Photos
frames 1
print ZornHubPage.warningPanel.activeSelf
call ZornHubPage.NextButton()
print WarningTipManager.destTxt.text
print ZornHubPage.contentPanel.activeSelf
call ZornHubPage.BuySevenDays()
call ZornHubPage.BuyThirtyDay()
frames 1
print ZornHubPage.totalDayCount.text
print ZornHubPage.moneyTxt.text
wait 1.5
call ZornHubPage.BuySevenDays()
print WarningTipManager.destTxt.text
call ZornHubPage.NextButton()
print ZornHubPage.contentPanel.activeSelf
call ZornHubPage.SetAllPhotos()
print ZornHubPage.allPhotos[0].myImage.sprite
call ZornHubPage.DownSlepp()
call PlayerPrefs.GetInt(zornhubtotalday)
");
        Assert.Equal(new[] { "True", "You have no time left in your account", "False", "37", "10.00", "Not enough balance on credit card", "True",
            "ZornHubPage.allAnimesSprites[0] (Sprite)", "36" }, o);
    }

    [Fact]
    public void ComputerInfoTextsFollowTheChosenLanguage()
    {
        using var r = new Runner();
        // German is set before the first frame, so the text starts in German. After the switch to
        // French, the text changes only when SetLanguage is called.
        var o = r.Lines(@"call PlayerPrefs.SetString(language, german)
add ComputerInfo Ram
add LanguageComputerInfo Ram
set Ram.LanguageComputerInfo.english Memory
set Ram.LanguageComputerInfo.german Arbeitsspeicher
set Ram.LanguageComputerInfo.french Mémoire
frames 1
print Ram.ComputerInfo.computerInfo
call PlayerPrefs.SetString(language, french)
call Ram.LanguageComputerInfo.SetLanguage()
print Ram.ComputerInfo.computerInfo
");
        Assert.Equal(new[] { "Arbeitsspeicher", "Mémoire" }, o);
    }

    [Fact]
    public void OpeningADesktopAppPutsItOnTheTaskbarOnceAndClosingItTakesItOff()
    {
        using var r = new Runner();
        // Enabling the panel twice must still leave one taskbar entry, drawn with the panel's own
        // icon. CloseApp removes the entry and hides the panel.
        var o = r.Lines(Taskbar + @"add PanelStats Zoutube
set Zoutube.PanelStats.panelName Zoutube
call Zoutube.SetActive(false)
call Zoutube.SetActive(true)
call Zoutube.SetActive(false)
call Zoutube.SetActive(true)
print OpenedAppManager.allOpenedApps.Count
print OpenedAppManager.allOpenedApps[0].appImage.sprite
call Zoutube.PanelStats.CloseApp()
frames 1
print OpenedAppManager.allOpenedApps.Count
print Zoutube.activeSelf
");
        Assert.Equal(new[] { "1", "Zoutube.panelIcon (Sprite)", "0", "False" }, o);
    }

    [Fact]
    public void HoveringAComputerInfoShowsItsTranslatedTextOnTheInfoLine()
    {
        using var r = new Runner();
        // Hovering writes the German text on the inventory's info line, and leaving empties it to
        // length 0.
        var o = r.Lines(@"call PlayerPrefs.SetString(language, german)
add Inventory
add ComputerInfo Ram
add LanguageComputerInfo Ram
set Ram.LanguageComputerInfo.german Arbeitsspeicher
frames 1
call Ram.ComputerInfo.OnPointerEnter(null)
print Inventory.itemInfoTxt.text
call Ram.ComputerInfo.OnPointerExit(null)
print Inventory.itemInfoTxt.text.Length
");
        Assert.Equal(new[] { "Arbeitsspeicher", "0" }, o);
    }
}
