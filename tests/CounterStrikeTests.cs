namespace Game.Tests;

// The Counter-Strike game on the PC: matchmaking, joining a tournament by IP, rank and experience, leaving early, the ban;
// a match against bots; the wallhack; the tournament offers.
public class CounterStrikeTests
{
    /// <summary>
    /// The English language setting makes warning texts come out as the English strings the asserts
    /// compare; WarningTipManager is where they are read back.
    /// </summary>
    const string Warnings = "call PlayerPrefs.SetString(language, english)\nadd AudioManager\nadd WarningTipManager\n";

    // The game's screen, and the match manager's bot names (the scene's spare bot, added with it, is switched off).
    const string Names = "fill CounterManager.botNames 1\nset CounterManager.botNames[0] Bob\n";
    /// <summary>
    /// The camera's renderer is where the rank-up test reads the map's frame rate, as
    /// Screen.ManuelCameraRenderer.fps.
    /// </summary>
    const string App = "add Camera Screen\nadd ManuelCameraRenderer Screen\nadd CountarStrika\n" + Names;
    /// <summary>
    /// The row is the mail template, so a sent mail can be read back as MailManager.mails[0].
    /// </summary>
    const string Mail = "add Mail MailRow\nadd MailManager\nset MailManager.mailObj MailRow\n";

    // A weapon: ammo, damage, seconds between shots, one shot a click.
    static string Weapon(string name, int ammo, int damage) => $@"add Weapon {name}
set {name}.Weapon.MaxAmmo {ammo}
set {name}.Weapon.ammo {ammo}
set {name}.Weapon.damage {damage}
set {name}.Weapon.MaxfireRate 0.2
set {name}.Weapon.weaponIsSingle true
set {name}.Weapon.weaponIsReady true
";

    // Bot i: allBots0-4 are terrorists (tBot1-5), allBots5-9 counter-terrorists; each has the other side as enemies.
    static string Bot(int i)
    {
        // Indices 0-4 give side "t" and 5-9 give "ct". The slot is i % 5 + 1, so allBots7 fills
        // ctBot3.
        string b = "allBots" + i, side = i < 5 ? "t" : "ct";
        // e is the first index of the other side. allBots2 gets allBots5-9 as enemy1-5, and
        // allBots7 gets allBots0-4.
        int e = i < 5 ? 5 : 0;
        return $@"add NavMeshAgent {b}
add Animator {b}
add Rigidbody {b}
add BoxCollider {b}
set {b}.tag CsEnemy
set {b}.CounterAi.{side} true
set {b}.CounterAi.myAgent {b}
set {b}.CounterAi.anim {b}
set {b}.CounterAi.player Player
set {b}.CounterAi.angle 60
fill {b}.CounterAi.walkPositions 1
fill {b}.CounterAi.weapons 1 Weapon
set CounterManager.{side}Bot{i % 5 + 1} {b}
" + string.Concat(Enumerable.Range(0, 5).Select(k => $"set {b}.CounterAi.enemy{k + 1} allBots{e + k}\n"));
    }

    // dust2 on the PC: the player (pistol, deagle), the kill feed's three rows, ten bots at the spawns. The first terrorist
    // stands 15 m behind the player's spawn, facing it; the other four stand 15 m in front, facing away. There is no floor
    // here, so the player has no gravity.
    static readonly string Match = Warnings + @"call PlayerPrefs.SetString(blendernickname, Zed)
add Camera Screen
add ManuelCameraRenderer Screen
add Parts PC
add Case PC
set PC.Case.mainboard.itemValue 60
add Monitor
set Monitor.enabled false
add PlayerController
add CharacterController Player
add CsPlayerMovement Player
set Player.tag CsPlayer
set Player.CsPlayerMovement.controller Player
set Player.CsPlayerMovement.health 100
set Player.CsPlayerMovement.gravity 0
" + Weapon("Pistol", 12, 40) + Weapon("Deagle", 7, 200) + @"set Player.CsPlayerMovement.pistol Pistol
set Player.CsPlayerMovement.deagle Deagle
set CsCameraLook.currentWeapon Pistol
set CsCameraLook.playerBody Player
" + string.Concat(Enumerable.Range(1, 3).Select(i => $"add KillerInfo Kill{i}\nset KillerInfoManager.killerInfo{i} Kill{i}\n"))
        + Names + "fill CounterManager.tSpawn 5\nfill CounterManager.ctSpawn 5\nfill CounterManager.allBots 10 CounterAi\n"
        + string.Concat(Enumerable.Range(0, 10).Select(Bot))
        + "set tSpawn0.transform.position (0,0,-15)\n" + string.Concat(Enumerable.Range(1, 4).Select(i => $"set tSpawn{i}.transform.position (0,0,15)\n")) + @"call CounterAi.gameObject.SetActive(false)
set ComputerCamera.zoomOn true
call CountarStrika.marketPanel.SetActive(false)
call CsCameraLook.sensPanel.SetActive(false)
" + string.Concat(Enumerable.Range(1, 3).Select(i => $"call Kill{i}.SetActive(false)\ncall Kill{i}.KillerInfo.CancelInvoke()\n")) + "frames 1\n";

    // The player aims at a bot and clicks.
    static string Shoot(int bot) => $"look allBots{bot}\nmouse 0\nframes 15\n";

    /// <summary>
    /// The waits follow the target printed after seed 1, which is 18. The loading panel is up at 1
    /// s and the menu at 8 s. The timer reads 5 after 5 s, the found panel shows at 18.1 s, and
    /// dust2 appears only in the second second after that.
    /// </summary>
    [Fact]
    public void RankedSearchFindsAMatchAndLoadsDust2()
    {
        using var r = new Runner();
        // dust2 and the side choice start hidden, so the prints show the search turning them on.
        var o = r.Lines(App + @"set CountarStrika.gameLoadSpeed 50
call CounterAi.gameObject.SetActive(false)
call CountarStrika.dust2Map.SetActive(false)
call CountarStrika.choosePanel.SetActive(false)
seed 1
wait 1
print CountarStrika.gameloadingPanel.activeSelf
wait 7
print CountarStrika.gameMenuPanel.activeSelf
call CountarStrika.StartRanked()
print CountarStrika.matchmakingTarget
wait 5
print CountarStrika.matchmakingTimeTxt.text
wait 13.1
print CountarStrika.matchmakingPanel.activeSelf
print CountarStrika.matchFoundedPanel.activeSelf
wait 1
print CountarStrika.dust2Map.activeSelf
wait 1
print CountarStrika.dust2Map.activeSelf
print CountarStrika.choosePanel.activeSelf
print CountarStrika.matchFoundedPanel.activeSelf
");
        // The search takes 18 s; the map loads at 50 %/s.
        Assert.Equal(new[] { "True", "True", "18", "5", "False", "True", "False", "True", "True", "False" }, o);
    }

    /// <summary>
    /// The deagle's 200 damage against a bot's 100 health makes each Shoot one kill. Money goes
    /// 800, then 0 after the deagle, then 0 + 5 x 500 = 2500 after the round, then 2500 + 1500 =
    /// 4000 once the next round starts two seconds later. Playing SWAT, the player takes the fifth
    /// CT slot, so ctBot5 is off and tBot5 is on.
    /// </summary>
    [Fact]
    public void AMatchAsSwatBuysWinsThreeRoundsOnKillsAndRanksUp()
    {
        using var r = new Runner();
        // Experience starts at 90 so the third win's 29 reaches rank 1; the stored experience then
        // reads 0. Each later round is five kills followed by wait 2 for the next round to begin.
        var o = r.Lines(Match + @"call PlayerPrefs.SetFloat(csexperinece, 90)
seed 4
call CountarStrika.SwatSelected()
print CsPlayerMovement.money
print CounterManager.ctBot5.gameObject.activeSelf
print CounterManager.tBot5.gameObject.activeSelf
print Screen.ManuelCameraRenderer.fps
key B
frames 1
print CountarStrika.marketPanel.activeSelf
call CsPlayerMovement.BuyKalash()
call CsPlayerMovement.BuyDeagle()
print CsPlayerMovement.money
print CsCameraLook.currentWeapon.name
call CountarStrika.marketPanel.SetActive(false)
" + Shoot(0) + @"print CsPlayerMovement.money
print Kill1.KillerInfo.killerTxt.text
print Kill1.KillerInfo.deadTxt.text
" + string.Concat(Enumerable.Range(1, 4).Select(Shoot)) + @"look none
print CounterManager.ctPoint
print CounterManager.swatWin.activeSelf
print CsPlayerMovement.money
wait 2
print CsPlayerMovement.money
print CsCameraLook.currentWeapon.ammo
print allBots0.CounterAi.health
wait 3
print Kill1.activeSelf
" + string.Concat(Enumerable.Repeat(string.Concat(Enumerable.Range(0, 5).Select(Shoot)) + "wait 2\n", 2)) + @"print CountarStrika.endGamePanel.activeSelf
print CountarStrika.youWinPointTxt.text
print CounterManager.gameObject.activeSelf
call PlayerPrefs.GetFloat(csexperinece)
call PlayerPrefs.GetFloat(csrank)
");
        // $800 buys the deagle (the AK costs 2700); five kills at $500 win the round; the next one adds $500 + $1000.
        // The case's parts are worth 60/5 = 12, so the map renders at 12*13 fps. The third win brings 29 experience: 119 ranks up.
        Assert.Equal(new[] { "800", "False", "True", "156", "True", "0", "Deagle", "500", "Zed", "Bob", "1", "True", "2500",
            "4000", "7", "100", "False", "True", "+29", "False", "0", "1" }, o);
    }

    /// <summary>
    /// 30 frames make 0.5 s, so frames here run at 60 a second. The slider's maximum is raised to
    /// 300 so 60 fits as its value. Yaw is 3 frames x 3 = 9; pitch goes 3 up and reads 357. The
    /// kick of -1 takes the pitch from 357 to 356.
    /// </summary>
    [Fact]
    public void MovingLookingRecoilFriendlyFireAndReload()
    {
        using var r = new Runner();
        // In the reload, the click a second after R leaves 11 rounds, and a second later the
        // magazine reads the full 12.
        var o = r.Lines(Match + @"set CsCameraLook.sensSlider.maxValue 300
set CsCameraLook.sensSlider.value 60
set Pistol.Weapon.recoilForge 60
seed 4
call CountarStrika.SwatSelected()
axis Vertical 1
frames 30
axis Vertical 0
axis Horizontal 1
hold LeftShift
frames 30
release LeftShift
axis Horizontal 0
print Player.transform.position
axis Mouse X 3
axis Mouse Y 1
frames 3
print CsCameraLook.sensValueTxt.text
print Player.transform.localEulerAngles
print CsCameraLook.transform.localEulerAngles
print Sway.transform.localPosition
axis Mouse X 0
axis Mouse Y 0
frames 30
print Sway.transform.localPosition
look allBots5
mouse 0
frames 1
print CsCameraLook.recoilValueX
frames 1
print CsCameraLook.transform.localEulerAngles
print allBots5.CounterAi.health
print CsPlayerMovement.money
key R
frames 1
wait 1
mouse 0
frames 1
print CsCameraLook.currentWeapon.ammo
wait 1
print CsCameraLook.currentWeapon.ammo
");
        // 12 m/s forward for 0.5 s, then half that with Shift to the side. The mouse turns 3 x 60/60 degrees a frame and pitches
        // 1 up; the weapon lags behind at 0.5 m/s and settles back. A shot kicks the view a degree; a teammate hit costs money.
        Assert.Equal(new[] { "(3.00, 0.00, 6.00)", "6.0", "(0.00, 9.00, 0.00)", "(357.00, 0.00, 0.00)", "(-0.02, -0.01, 0.00)",
            "(0.00, 0.00, 0.00)", "-1", "(356.00, 0.00, 0.00)", "63", "0", "11", "12" }, o);
    }

    /// <summary>
    /// With 0.1 s frames, the 183.7 s of waits take about 1,840 frames. After 30.1 + 1.6 + 20 + 70
    /// = 121.7 s the round has 58.3 s left, shown as "0:58"; 60 s more passes its end at 180 s.
    /// Health reads 80 after one hit and 0 by 21.6 s. Money goes 800 + 1000 = 1800, and health is
    /// back to 100 in the next round.
    /// </summary>
    [Fact]
    public void ALowBotKillsThePlayerWhoGetsNoAliveBonusAfterTheRoundTimesOut()
    {
        using var r = new Runner();
        // Seed 7 makes allBots0 the Low bot the test rests on.
        var o = r.Lines(Match + @"set Time.frameTime 0.1
seed 7
call CountarStrika.SwatSelected()
print allBots0.CounterAi.botLevel
wait 30.1
key B
frames 1
print WarningTipManager.destTxt.text
look Player
wait 1.6
print Player.CsPlayerMovement.health
wait 20
look none
print Player.CsPlayerMovement.health
print CsPlayerMovement.deadPanel.activeSelf
print Kill1.KillerInfo.killerTxt.text
print Kill1.KillerInfo.deadTxt.text
wait 70
print CsPlayerMovement.roundTimerTxt.text
wait 60
print CsPlayerMovement.roundTimerTxt.text
print CounterManager.tPoint
print CounterManager.terorWin.activeSelf
wait 2
print CsPlayerMovement.money
print Player.CsPlayerMovement.health
");
        // The buy menu closes after 30 s. The terrorist behind the player sees him and hits every 1.5 s. The clock counts the
        // last minute down too; at 3:00 the round is lost on time, and the next one pays the dead player $1000 and no $500
        // for surviving.
        Assert.Equal(new[] { "Low", "Purchase period expired", "80", "0", "True", "Bob", "Zed", "0:58", "0:0", "1", "True", "1800", "100" }, o);
    }

    /// <summary>
    /// Seed 7 and 0.1 s frames match the timeout test, so allBots0 is the same low terrorist.
    /// Health still reads 100 after 2 s, which is past when its shot would land.
    /// </summary>
    [Fact]
    public void ABotKilledBeforeItsShotLandsDoesNotHitThePlayer()
    {
        using var r = new Runner();
        var o = r.Lines(Match + @"set Time.frameTime 0.1
seed 7
call CountarStrika.SwatSelected()
call CsPlayerMovement.BuyDeagle()
look Player
frames 1
" + Shoot(0) + @"look none
print allBots0.CounterAi.health
wait 2
print Player.CsPlayerMovement.health
");
        // The low terrorist behind the player sees him and fires 1.5 s later; a deagle shot kills it first.
        Assert.Equal(new[] { "0", "100" }, o);
    }

    /// <summary>
    /// With look none the shot hits nothing; ammo at 11 shows it still fired.
    /// </summary>
    [Fact]
    public void ASingleShotIntoEmptySpaceWaitsForTheButtonsRelease()
    {
        using var r = new Runner();
        var o = r.Lines(Match + @"seed 4
call CountarStrika.SwatSelected()
look none
mouse 0
frames 1
print Pistol.Weapon.ammo
print Pistol.Weapon.weaponIsReady
frames 1
print Pistol.Weapon.weaponIsReady
");
        // The pistol fires once a click, whatever the shot hits: held, it fires no more until the button comes up.
        Assert.Equal(new[] { "11", "False", "True" }, o);
    }

    /// <summary>
    /// Rank 3 is set first so the ban's reset to 0 shows. As a terrorist, only the
    /// counter-terrorists' outline (ctEnemy1) switches on. Killing allBots5-9 wins the round
    /// (tPoint 1), and seed 4 decides the check two seconds later. Switching the app's object off
    /// and on hides the hack panel again.
    /// </summary>
    [Fact]
    public void TheWallhackOutlinesTheEnemiesAddsVirusesAndGetsThePlayerBanned()
    {
        using var r = new Runner();
        var o = r.Lines(Match + @"call PlayerPrefs.SetFloat(csrank, 3)
seed 4
call CountarStrika.TerroristSelected()
call CsPlayerMovement.BuyDeagle()
call WallHack.WallHackButton()
frames 1
print WallHack.ctEnemy1.enabled
print WallHack.tEnemy1.enabled
print WallHack.walHackOnlineObj.activeSelf
call PlayerPrefs.GetInt(totalviruscount)
" + string.Concat(Enumerable.Range(5, 5).Select(Shoot)) + @"print CounterManager.tPoint
wait 2
print CountarStrika.hackPanel.activeSelf
call PlayerPrefs.GetFloat(csrank)
print CounterManager.gameObject.activeSelf
call WallHack.CloseWallHack()
frames 1
print WallHack.ctEnemy1.enabled
call CountarStrika.gameObject.SetActive(false)
call CountarStrika.gameObject.SetActive(true)
print CountarStrika.hackPanel.activeSelf
");
        // The app adds 250 viruses when it starts and 20 a toggle. The next round's 50% check bans: rank 0, the match closed.
        Assert.Equal(new[] { "True", "False", "True", "270", "1", "True", "0", "False", "False", "True" }, o);
    }

    /// <summary>
    /// Leaving takes the experience from 40 to 25 and sends a mail. After StartRanked, 21 s covers
    /// the search and load, and the manager is active again.
    /// </summary>
    [Fact]
    public void LeavingAMatchCostsExperienceAndTheNextMatchOnTheOtherSideHasFourTeammates()
    {
        using var r = new Runner();
        var o = r.Lines(Mail + Match + @"set CountarStrika.dust2Map CounterManager
set CountarStrika.gameLoadSpeed 50
call PlayerPrefs.SetFloat(csexperinece, 40)
seed 4
call CountarStrika.TerroristSelected()
print CounterManager.ctBot5.gameObject.activeSelf
frames 1
call CountarStrika.CloseDustMap()
call PlayerPrefs.GetFloat(csexperinece)
print MailManager.mails[0].nameTxt.text
print CounterManager.gameObject.activeSelf
call CountarStrika.StartRanked()
wait 21
print CounterManager.gameObject.activeSelf
call CountarStrika.SwatSelected()
print CounterManager.ctBot5.gameObject.activeSelf
print CounterManager.tBot5.gameObject.activeSelf
");
        // The match manager sits on the dust2 map. Leaving costs 15 experience; the last match's fifth CT bot stays out.
        Assert.Equal(new[] { "True", "25", "VanvE Corp.", "False", "True", "False", "True" }, o);
    }

    /// <summary>
    /// A different port (3515) is not found. The exact IP joins straight to the found panel as a
    /// tournament match. The win pays the 869 set with the IP (100 + 869 = 969), marks the
    /// tournament completed and empties the stored IP to length 0.
    /// </summary>
    [Fact]
    public void JoiningATournamentByItsIpPaysItsPrizeOnAWin()
    {
        using var r = new Runner();
        var o = r.Lines(Warnings + Mail + App + @"call PlayerPrefs.SetFloat(cardmoney, 100)
call CounterAi.gameObject.SetActive(false)
call TournamentPage.SetTournamentIP(101.202.44:3514, 869)
set CountarStrika.inputField.text 101.202.44:3515
call CountarStrika.JoinButton()
print WarningTipManager.destTxt.text
set CountarStrika.inputField.text 101.202.44:3514
call CountarStrika.JoinButton()
print CountarStrika.matchFoundedPanel.activeSelf
print CountarStrika.tournamentJoin
call CountarStrika.EndGame(true, 25)
call PlayerPrefs.GetFloat(cardmoney)
print MailManager.mails[0].nameTxt.text
print TournamentPage.completed
print TournamentPage.currentTournamentIP.Length
print CountarStrika.youWinPointTxt.text
");
        Assert.Equal(new[] { "IP address not found", "True", "True", "969", "Tournament Co.", "True", "0", "+25" }, o);
    }

    // The tournament page with a low tournament (rank 0-2) and another one; its owners; the sleep manager it is reached through
    // (which brings the game's screen in).
    const string Page = Warnings + Mail + @"add Camera Screen
add ManuelCameraRenderer Screen
add TournamentPage
fill TournamentPage.tournamentOwnersnames 2
set TournamentPage.tournamentOwnersnames[0] ESL
set TournamentPage.tournamentOwnersnames[1] FaceIt
fill TournamentPage.tournaments 2 Tournament
set tournaments0.Tournament.tournamentGameName Countar Strika
set tournaments0.Tournament.lowTournament true
add SleepManager
call PlayerPrefs.SetFloat(cardmoney, 1000)
seed 2
frames 1
";

    /// <summary>
    /// Keeping the last 14 lines leaves one per print or get below and drops what Page's setup
    /// writes. The card goes 1000 - 342 = 658, and rank 2 meets the shown requirement. A completed
    /// day refuses a second join. GenerateTournaments clears completed and deals a new, unjoined
    /// offer with a fee of 241.
    /// </summary>
    [Fact]
    public void ATournamentOfferIsJoinedFromTheCardOnceADayAndRefreshedBySleep()
    {
        using var r = new Runner();
        var o = r.Lines(Page + @"print tournaments0.Tournament.tournamentOwnerTxt.text
print tournaments0.Tournament.tournamentGameNameTxt.text
print tournaments0.Tournament.tournamentJoinPriceTxt.text
print tournaments0.Tournament.tournamentEarnedPriceTxt.text
print tournaments0.Tournament.reuqiredRankTxt.text
call PlayerPrefs.SetFloat(csrank, 2)
call tournaments0.Tournament.JoinTournamentButton()
call PlayerPrefs.GetFloat(cardmoney)
print TournamentPage.tournamentWinPrize
print MailManager.mails[0].nameTxt.text
print MailManager.mails[0].contentTxt.text
print tournaments0.Tournament.activeObj.activeSelf
set TournamentPage.completed true
call tournaments0.Tournament.JoinTournamentButton()
print WarningTipManager.destTxt.text
call TournamentPage.GenerateTournaments()
print TournamentPage.completed
print tournaments0.Tournament.tournamentJoinPriceTxt.text
print tournaments0.Tournament.activeObj.activeSelf
")[^14..];
        // Fee 342, prize 342 x 1.66 + rank 2 x 150.
        Assert.Equal(new[] { "FaceIt", "Countar Strika", "342", "869", "2", "658", "869", "FaceIt",
            "Thank you very much for participating in the tournament we organized. If you win the tournament, we will make the payment directly to your credit card. IP address:105.101.55:4438",
            "True", "You can't join more tournaments today", "False", "241", "False" }, o);
    }

    /// <summary>
    /// With no rank stored the join fails on rank. With rank 2 but 300 on the card, the 342 fee
    /// fails and the card keeps 300. The 1.6 s wait separates the two warnings.
    /// </summary>
    [Fact]
    public void JoiningATournamentWarnsOfTooLowARankOrTooLittleMoney()
    {
        using var r = new Runner();
        var o = r.Lines(Page + @"call tournaments0.Tournament.JoinTournamentButton()
print WarningTipManager.destTxt.text
wait 1.6
call PlayerPrefs.SetFloat(csrank, 2)
call PlayerPrefs.SetFloat(cardmoney, 300)
call tournaments0.Tournament.JoinTournamentButton()
print WarningTipManager.destTxt.text
call PlayerPrefs.GetFloat(cardmoney)
")[^3..];
        Assert.Equal(new[] { "Rank is insufficient", "Insufficient funds", "300" }, o);
    }
}
