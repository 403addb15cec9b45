/*
 * Plays the PC's casino and arcade games through scripted scenes: blackjack against a dealer who
 * draws to 17, case opening with a moving strip, the scratch card, and The Mitcher with its
 * loading, revive and fights. The blackjack decks hold only one or two playingCards, and the
 * script changes their values between deals, so every card drawn is known in advance. Elsewhere,
 * seed fixes the random picks. Money is read back from the cardmoney pref, and gamblingMotivation
 * falls by 10 with each round, case or card bought.
 */
namespace Game.Tests;

// The casino and arcade games on the PC: blackjack, case opening, the scratch card and The Mitcher.
public class ArcadeTests
{
    /// <summary>
    /// The names of the two hands. Table makes seven BlackjackCard objects for each hand and wires
    /// them to Blackjack's dealerCard1..7 and playerCard1..7.
    /// </summary>
    static readonly string[] Hands = { "dealer", "player" };

    // Warnings in English, with their sound.
    const string Warnings = "call PlayerPrefs.SetString(language, english)\nadd AudioManager\nadd WarningTipManager\n";

    // The table with its fourteen card slots (the dealer's second card is dealt face down), $1000 on the card.
    static readonly string Table = "call PlayerPrefs.SetFloat(cardmoney, 1000)\n" + Warnings
        + string.Concat(Hands.SelectMany(h => Enumerable.Range(1, 7).Select(i => $"add BlackjackCard {h}{i}\n")))
        + "add Blackjack\n"
        + string.Concat(Hands.SelectMany(h => Enumerable.Range(1, 7).Select(i => $"set Blackjack.{h}Card{i} {h}{i}\n")))
        + "set dealer2.BlackjackCard.isFirstCard true\nset PlayerStats.gamblingMotivation 50\n";

    /// <summary>
    /// Turns the first deck card into an ace worth 11. When a hand would pass 21, Blackjack counts
    /// one ace as 1, as the 12 for a pair of aces shows.
    /// </summary>
    const string Aces = "set Blackjack.playingCards[0].cardValue 11\nset Blackjack.playingCards[0].isA true\n";
    /// <summary>
    /// Waits a frame, bets 100 and deals. In the card money read afterwards, a win adds 100 to the
    /// stake, a push leaves the money as it was and a loss takes the 100.
    /// </summary>
    const string Bet100 = "frames 1\nset Blackjack.betSlider.value 100\ncall Blackjack.StartBet()\n";

    [Fact]
    public void BlackjackHitStandAndTheDealerDrawingTo17PayWinPushAndLoss()
    {
        using var r = new Runner();
        // The deck holds one card, so every draw takes its current value: 5 for the deal, then
        // whatever the script sets before a hit or the dealer's draw. The three rounds take
        // gamblingMotivation from 50 to 20.
        var o = r.Lines(Table + "fill Blackjack.playingCards 1\nset Blackjack.playingCards[0].cardValue 5\n" + Bet100 + @"wait 3
print Blackjack.playerCount
call Blackjack.HitButton()
call Blackjack.HitButton()
set Blackjack.playingCards[0].cardValue 7
call Blackjack.StandButton()
wait 3
print Blackjack.dealerCount
call PlayerPrefs.GetFloat(cardmoney)
set Blackjack.playingCards[0].cardValue 5
call Blackjack.RepeatBet()
wait 2
set Blackjack.playingCards[0].cardValue 9
call Blackjack.HitButton()
call Blackjack.StandButton()
wait 3
print Blackjack.dealerCount
call PlayerPrefs.GetFloat(cardmoney)
call Blackjack.RepeatBet()
wait 2
call Blackjack.HitButton()
frames 1
print Blackjack.playerPointTxt.text
call PlayerPrefs.GetFloat(cardmoney)
print PlayerStats.gamblingMotivation
");
        // 5+5 hits to 20, the dealer's 5+5 draws a 7 and stops at 17: +200; 19 against 19: the bet back; 27: lost.
        Assert.Equal(new[] { "10", "17", "1100", "19", "1100", "27", "1000", "20" }, o);
    }

    [Fact]
    public void ADealers21AgainstAPlayers21PaysThePushOnce()
    {
        using var r = new Runner();
        // Two cards, an ace and a 10. Seed 2 fixes which one each deal draws, so both hands reach
        // 21.
        var o = r.Lines(Table + "fill Blackjack.playingCards 2\n" + Aces + "set Blackjack.playingCards[1].cardValue 10\nseed 2\n" + Bet100 + @"wait 5
print Blackjack.playerCount
print Blackjack.dealerCount
call PlayerPrefs.GetFloat(cardmoney)
");
        // A 21 against a 21 is a push: the card money is back at 1000, so the bet was returned
        // once and not twice.
        Assert.Equal(new[] { "21", "21", "1000" }, o);
    }

    [Fact]
    public void APairOfAcesCountsTwelveAndWinsOnADealerBust()
    {
        using var r = new Runner();
        // Both hands are dealt two 11-point aces. The 10 set after the deal is what the dealer
        // draws once the player stands.
        var o = r.Lines(Table + "fill Blackjack.playingCards 1\n" + Aces + Bet100 + @"wait 3
print Blackjack.playerCount
set Blackjack.playingCards[0].cardValue 10
set Blackjack.playingCards[0].isA false
call Blackjack.StandButton()
wait 5
print Blackjack.dealerCount
call PlayerPrefs.GetFloat(cardmoney)
");
        // The player's aces count 12. The dealer's aces plus the 10 make 22, a bust, so the card
        // money ends at 1100.
        Assert.Equal(new[] { "12", "22", "1100" }, o);
    }

    [Fact]
    public void ADealersSoftBustOnADrawnCardKeepsThatCardAndDrawsTheNextOne()
    {
        using var r = new Runner();
        // The value changes are timed against the dealing: the first cards come out as aces, later
        // ones as 5, and the 10 is set just before the player's hit.
        var o = r.Lines(Table + "fill Blackjack.playingCards 1\n" + Aces + Bet100 + @"wait 1.2
set Blackjack.playingCards[0].cardValue 5
set Blackjack.playingCards[0].isA false
wait 2
set Blackjack.playingCards[0].cardValue 10
call Blackjack.HitButton()
call Blackjack.StandButton()
set Blackjack.playingCards[0].cardValue 9
wait 2
set Blackjack.playingCards[0].cardValue 3
wait 5
print Blackjack.dealerCount
print dealer3.BlackjackCard.cardValue
print dealer4.activeSelf
call PlayerPrefs.GetFloat(cardmoney)
");
        // The dealer's A+5 draws a 9 (25, the ace counts 1: 15), then a 3 beside it: 18 against the player's 20.
        Assert.Equal(new[] { "18", "9", "True", "1100" }, o);
    }

    [Fact]
    public void ACaseWinsTheSkinUnderTheDetectorOpensAgainAndWarns()
    {
        using var r = new Runner();
        // The low case costs 20, taking the card from 100 to 80, and seed 3 places the Karambit in
        // box 2, the box that then enters the detector. Winning it adds 35 (115). Opening again
        // costs 20 (95) and leaves gamblingMotivation at 30. The rare case is refused at that
        // balance. Once motivation is set to 5, even the low case is refused, with a different
        // warning.
        var o = r.Lines("call PlayerPrefs.SetFloat(cardmoney, 100)\n" + Warnings + @"add SkinCase
fill SkinCase.skinBoxs 3 Skins
fill SkinCase.lowCase 2
set SkinCase.lowCase[0].itemName Karambit
set SkinCase.lowCase[0].itemPrice 35
set SkinCase.lowCase[1].itemName Gut Knife
set SkinCase.lowCase[1].itemPrice 3
set PlayerStats.gamblingMotivation 50
seed 3
call SkinCase.SelectLowCase()
call PlayerPrefs.GetFloat(cardmoney)
print skinBoxs2.Skins.mySkin.itemName
wait 2
print SkinCase.mainBox.localPosition
wait 4
print SkinCase.mainBox.localPosition
enter SkinsDetector skinBoxs2
wait 4
print SkinCase.winSkinName.text
print SkinCase.winSkinPrice.text
call PlayerPrefs.GetFloat(cardmoney)
call SkinCase.OpenAgain()
call PlayerPrefs.GetFloat(cardmoney)
print PlayerStats.gamblingMotivation
call SkinCase.SelectRareCase()
print WarningTipManager.destTxt.text
wait 2.1
set PlayerStats.gamblingMotivation 5
call SkinCase.SelectLowCase()
print WarningTipManager.destTxt.text
");
        // The strip covers 11959 in the first 2 s, 15938 in the next 4: it slows down.
        Assert.Equal(new[] { "80", "Karambit", "(-11958.94, 0.00, 0.00)", "(-27896.78, 0.00, 0.00)", "Karambit", "35$", "115", "95", "30",
            "Not enough balance on credit card", "You don't want to do this anymore today" }, o);
    }

    [Fact]
    public void AScratchCardWithThreeAlikePaysTheirPrize()
    {
        using var r = new Runner();
        // Six ScratchMoney fields are wired to money1..6. The card costs 50 of the 100 and lowers
        // gamblingMotivation from 30 to 20, and seed 10 fixes what the fields show. Holding mouse
        // 0 while entering a field scratches it. No prize is paid after five fields; after the
        // sixth, the 500 prize brings the card to 550.
        var o = r.Lines(@"call PlayerPrefs.SetFloat(cardmoney, 100)
add AudioManager
add ScratchPage
" + string.Concat(Enumerable.Range(1, 6).Select(i => $"add ScratchMoney m{i}\nset ScratchPage.money{i} m{i}\n")) + @"set PlayerStats.gamblingMotivation 30
seed 10
call ScratchPage.BuyStrach()
call PlayerPrefs.GetFloat(cardmoney)
print PlayerStats.gamblingMotivation
print m2.ScratchMoney.mySpriteRenderer.sprite
mouse 0
frames 1
" + string.Concat(Enumerable.Range(1, 5).Select(i => $"call m{i}.ScratchMoney.OnMouseEnter()\n")) + @"frames 1
call PlayerPrefs.GetFloat(cardmoney)
mouse 0
frames 1
call m6.ScratchMoney.OnMouseEnter()
frames 1
print ScratchCardEffect.Obj.Count
print ScratchPage.endGameImage.sprite
call PlayerPrefs.GetFloat(cardmoney)
");
        // The fields show 5k, 500, 500, 500, 500, 50; the card pays once the sixth is scratched too.
        Assert.Equal(new[] { "50", "20", "ScratchPage.sprite500 (Sprite)", "50", "2", "ScratchPage.sprite500 (Sprite)", "550" }, o);
    }

    [Fact]
    public void TheMitcherLoadsStartsRevivesForTwoDollarsAndQuits()
    {
        using var r = new Runner();
        // With 1 on the card, the first revive is refused. At 5, a revive costs 2 and leaves 3,
        // and it restores health to 100. The game area is still off after 10 s of loading and on
        // after 25.1 s.
        var o = r.Lines("call PlayerPrefs.SetFloat(cardmoney, 1)\n" + Warnings + @"add Camera Screen
add ManuelCameraRenderer Screen
add Parts PC
add Case PC
add Monitor
set Monitor.enabled false
add PlayerController
set PC.Case.mainboard.itemValue 60
set PC.Case.cpu.itemValue 40
add TheMitcher
call TheMitcher.TheMitcherGameArea.SetActive(false)
print TheMitcher.computerSource.played
call TheMitcher.StartMitcherGame()
wait 10
print TheMitcher.TheMitcherGameArea.activeSelf
wait 15.1
print TheMitcher.TheMitcherGameArea.activeSelf
print TheMitcher.menuSong.enabled
print Screen.ManuelCameraRenderer.fps
call MitcherPlayer.HitMitcher(100)
print TheMitcher.deadPanel.activeSelf
call TheMitcher.ReviveButton()
print WarningTipManager.destTxt.text
call PlayerPrefs.SetFloat(cardmoney, 5)
call TheMitcher.ReviveButton()
call PlayerPrefs.GetFloat(cardmoney)
print TheMitcher.deadPanel.activeSelf
print MitcherPlayer.health
call TheMitcher.QuitMitcherGame()
print TheMitcher.TheMitcherGameArea.activeSelf
");
        // Loading runs 4 a second to 100; the case's parts are worth (60+40)/5 = 20, so the game renders at 20*13 fps.
        Assert.Equal(new[] { "[TheMitcher.mitcheropeningtheme]", "False", "True", "False", "260", "True", "Not enough money on credit card",
            "3", "False", "100", "False" }, o);
    }

    [Fact]
    public void InTheMitcherThePlayerFightsEnemiesHealsAndDies()
    {
        using var r = new Runner();
        // The camera follows at offset (0,3,-5), so its z of -3.03 is the hero's 1.97 minus 5, and
        // the bar at (3,0,0) turns to face the hero. The sword's 25 damage leaves the enemy's bar
        // at 0.75. Entering the enemy head costs the hero 30 (70), the potion brings the hero back
        // to 100, and within 12 s the hero dies.
        var o = r.Lines(@"add AudioManager
add Camera Screen
add ManuelCameraRenderer Screen
add ComputerCamera
set ComputerCamera.zoomOn true
add Rigidbody Hero
add Animator Hero
add MitcherPlayer Hero
set Hero.tag Player
set Hero.MitcherPlayer.rb Hero
set Hero.MitcherPlayer.anim Hero
set Hero.MitcherPlayer.walkSpeed 2
set Hero.MitcherPlayer.runSpeed 5
set Hero.MitcherPlayer.jumpForce 1
add BoxCollider Blade
add Sword Blade
set Blade.Sword.swordDamageValue 25
set Hero.MitcherPlayer.sword1Collider Blade
add BoxCollider Ground
add MitcherManager
fill MitcherManager.allEnemies 1
add NavMeshAgent allEnemies0
add Animator allEnemies0
set allEnemies0.tag Enemy
set allEnemies0.MitcherEnemy.myAgent allEnemies0
set allEnemies0.MitcherEnemy.anim allEnemies0
set allEnemies0.MitcherEnemy.player Hero
set allEnemies0.MitcherEnemy.walkSpeed 1
set allEnemies0.MitcherEnemy.runSpeed 4
set allEnemies0.MitcherEnemy.damage 30
fill allEnemies0.MitcherEnemy.outsideCastlePositions 2
set outsideCastlePositions0.transform.position (0,0,20)
set outsideCastlePositions1.transform.position (0,0,30)
set allEnemies0.transform.position (0,0,15)
fill MitcherManager.allPotions 1
add MitcherPotion allPotions0
add FollowMitcher Cam
set FollowMitcher.followMitcher Hero
set FollowMitcher.offSet (0,3,-5)
set FollowMitcher.followSpeed 6
add MitcherLookPlayer Bar
set MitcherLookPlayer.player Hero
set Bar.transform.position (3,0,0)
seed 1
look Ground
axis Vertical 1
wait 1
print Hero.transform.position
print Cam.transform.position
print Bar.transform.eulerAngles
hold LeftShift
wait 1
release LeftShift
axis Vertical 0
print Hero.transform.position
key Space
frames 2
print Hero.Rigidbody.velocity
mouse 0
frames 1
call Hero.MitcherPlayer.HitOn()
enter Blade allEnemies0
frames 1
print allEnemies0.MitcherEnemy.healthImage.fillAmount
wait 1
key F
frames 1
print Hero.Animator.parameters
enter MitcherEnemyHead Hero
wait 2
print Hero.MitcherPlayer.health
enter allPotions0 Hero
print Hero.MitcherPlayer.health
wait 12
print TheMitcher.deadPanel.activeSelf
print allEnemies0.MitcherEnemy.myAgent.destination
");
        // Walks 2 a second, runs 5; the enemy at 15 chases, hits 30 when in reach; after the player dies it patrols to a new point.
        Assert.Equal(new[] { "(0.00, 0.00, 1.97)", "(0.00, 3.00, -3.03)", "(0.00, 303.25, 0.00)", "(0.00, 0.00, 6.92)", "(0.00, 166.67, 0.00)", "0.75",
            "{land: True, horizontal: 0, vertical: 0, run: False, jump: True, attackNumber: 2, attack: False, kick: True}",
            "70", "100", "True", "(0.00, 0.00, 30.00)" }, o);
    }

    [Fact]
    public void AMitcherEnemyWithOnePatrolPointWaitsThereAndTheGameGoesOn()
    {
        using var r = new Runner();
        // The hero stands at z 100, out of reach, and the only patrol point is at z 3. After 8 s
        // the enemy's destination is still that point.
        var o = r.Lines(@"add Camera Screen
add ManuelCameraRenderer Screen
add MitcherPlayer Hero
set Hero.transform.position (0,0,100)
add NavMeshAgent Enemy
add MitcherEnemy Enemy
set Enemy.MitcherEnemy.myAgent Enemy
set Enemy.MitcherEnemy.player Hero
set Enemy.MitcherEnemy.walkSpeed 1
set Enemy.MitcherEnemy.runSpeed 4
fill Enemy.MitcherEnemy.outsideCastlePositions 1
set outsideCastlePositions0.transform.position (0,0,3)
seed 1
wait 8
print Enemy.NavMeshAgent.destination
");
        Assert.Equal(new[] { "(0.00, 0.00, 3.00)" }, o);
    }
}
