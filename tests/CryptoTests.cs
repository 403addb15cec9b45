/*
 * Drives the coin exchange through the Runner's script language. Each test builds a scene and sets
 * fields, then steps frames or seconds and compares the printed lines in order. The coin tests
 * start from one shared string, so every script has a btc coin priced at 20 whose SetCoin has
 * already run. The coin balance sits in PlayerPrefs under coinbtc. Buying, selling and both mining
 * paths change it, and the tests read it back through GetFloat.
 */
namespace Game.Tests;

// Crypto: buying and selling coins with the card, the nightly price change, and mining in the pool.
public class CryptoTests
{
    /// <summary>
    /// SetCoin is called only after the tag and the price are set, so it sees btc at 20. The buy,
    /// sell and price traces below all start from that price.
    /// </summary>
    const string Coin = ShopTests.Card + @"add Coin
set Coin.coinTag btc
set Coin.coinPrice 20
call Coin.SetCoin()
";

    [Fact]
    public void CoinsAreBoughtAndSoldWithTheCard()
    {
        using var r = new Runner();
        // Two coins at 20 cost 40.00$ and leave the card at 60.0$, so buying four more (80) is
        // refused. Asking to sell 3 of the 2 coins held keeps the sell button off. Selling 0.5
        // returns 10 (card 70), and SellAll sells the other 1.5 for 30, ending with 0 coins and
        // 100.0$.
        var o = r.Lines(Coin + @"add SellCoin
add CryptoExchange
set Coin.amount.text 2
frames 1
print Coin.totalAmountTxt.text
call Coin.BuyCoin()
set Coin.amount.text 4
frames 1
call Coin.BuyCoin()
print WarningTipManager.destTxt.text
print CryptoExchange.moneyTxt.text
set SellCoin.amountInput.text 3
frames 1
print SellCoin.sellButton.interactable
set SellCoin.amountInput.text 0.5
frames 1
print SellCoin.sellButton.interactable
call SellCoin.Sell()
call PlayerPrefs.GetFloat(cardmoney)
call SellCoin.SellAll()
call PlayerPrefs.GetFloat(coinbtc)
frames 1
print CryptoExchange.moneyTxt.text
");
        Assert.Equal(new[] { "40.00$", "Not enough balance on credit card", "60.0$", "False", "True", "70", "0", "100.0$" }, o);
    }

    [Fact]
    public void APartlyTypedAmountCountsAsNoneWhileBuyingAndSelling()
    {
        using var r = new Runner();
        // A lone '.' or '-' is half of a number, so the total falls to zero and both buttons stay
        // off, even with 2 coins held.
        var o = r.Lines(Coin + @"add SellCoin
set Coin.amount.text 2
frames 1
set Coin.amount.text .
frames 1
print Coin.totalAmountTxt.text
print Coin.buyBtn.interactable
call PlayerPrefs.SetFloat(coinbtc, 2)
set SellCoin.amountInput.text 1
frames 1
set SellCoin.amountInput.text -
frames 1
print SellCoin.sellButton.interactable
");
        Assert.Equal(new[] { "0,00$", "False", "False" }, o);
    }

    [Fact]
    public void MiningKeepsAddingToALargeBalance()
    {
        using var r = new Runner();
        // Starting from 8 coins, ten seconds with one miner add 0.00022, and the addition still
        // shows on top of the large balance.
        var o = r.Lines(@"add Parts Miner
add BTCMiner Miner
add MinerManager
call MinerManager.minerCodePanel.SetActive(false)
call PlayerPrefs.SetFloat(coinbtc, 8)
call MinerManager.AddMiner()
wait 10
call PlayerPrefs.GetFloat(coinbtc)
");
        Assert.Equal(new[] { "8.00022" }, o);
    }

    [Fact]
    public void EachSleepMovesTheCoinPriceAndTurnsItBackAtItsBounds()
    {
        using var r = new Runner();
        // With seed 1 the price drops 16% from 20 to 16.8 and shows the down arrow. From 60 it
        // drops to 54, and from 5 it climbs to 5.15 with the up arrow.
        var o = r.Lines(Coin + @"seed 1
call Coin.CoinExchange()
print Coin.coinPrice
print Coin.exchangeValueTxt.text
print Coin.downArrow.activeSelf
set Coin.coinPrice 60
call Coin.CoinExchange()
print Coin.coinPrice
set Coin.coinPrice 5
call Coin.CoinExchange()
print Coin.coinPrice
print Coin.upArrow.activeSelf
");
        Assert.Equal(new[] { "16.8", "%16", "True", "54", "5.15", "True" }, o);
    }

    [Fact]
    public void ThePoolMinesWithThisPcAndWithMinersSetToItsCode()
    {
        using var r = new Runner();
        // The PC's 4 GHz CPU and one 8 GB card give 4.0 of pool power, which mines 0.0004 in ten
        // seconds. Q on the miner opens the code panel. Closing it empty warns and keeps the
        // player frozen, while the stored code 4321 closes it. E then joins the miner, raising the
        // power to 6.2 over 2 devices. Holding E for 61 frames takes the miner away again, back to
        // 1 device.
        var o = r.Lines(HomeTests.Player + @"call PlayerPrefs.SetString(language, english)
call PlayerPrefs.SetInt(minercode, 4321)
add WorldClimateManager
add Parts PC
add Case PC
add Parts Miner
set Miner.Parts.builded true
add BTCMiner Miner
add ItemInfo Miner
add MinerManager
call MinerManager.minerCodePanel.SetActive(false)
set PC.Case.cpu.ghz 4
set PC.Case.displayCard1.displayCardGB 8
set PC.Case.displayCard2 null
set MinerManager.computerPanel.currentTable._case PC
frames 1
call MinerManager.IncludedBtn()
wait 10
print MinerManager.totalPowerTxt.text
call PlayerPrefs.GetFloat(coinbtc)
look Miner
key E
frames 1
print MinerManager.devicesTxt.text
key Q
frames 1
print MinerManager.minerCodePanel.activeSelf
call MinerManager.CloseMinerCodePanel()
print WarningTipManager.destTxt.text
print PlayerController.freezed
set MinerManager.codeInput.text 4321
call MinerManager.CloseMinerCodePanel()
print PlayerController.freezed
key E
frames 1
print MinerManager.minerCodePanel.activeSelf
print MinerManager.totalPowerTxt.text
print MinerManager.devicesTxt.text
key E
frames 1
hold E
frames 61
release E
frames 1
print MinerManager.devicesTxt.text
");
        Assert.Equal(new[] { "4.0", "0.0004", "1", "True", "You must enter a defined code", "True", "False", "False", "6.2", "2", "1" }, o);
    }
}
