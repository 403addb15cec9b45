/*
 * Exercises BillManager, BillPage and Tax in Scene: a phone, an inbox and three BillSaver slots, a
 * scene that BankTests also builds on. A second script on the same Runner stands for a reload.
 * Bills written by SaveBills come back through LoadBills, and the tax count of days carries over
 * in prefs.
 */
namespace Game.Tests;

// Bills: generated, charged or turned into penalties each night, paid on the bills page, saved and loaded; the tax.
public class BillTests
{
    // The phone, the inbox and the bills page with three save slots, as in the main scene.
    internal const string Scene = @"add AudioManager
add WarningTipManager
add Message Sms
add PhoneManager
set PhoneManager.messageObj Sms
add Mail MailRow
add MailManager
set MailManager.mailObj MailRow
add Bills BillRow
set BillRow.Bills.billDayTxt.transform.parent BillRow.transform
add BillManager
set BillManager.billsObj BillRow
fill BillManager.billSaver 3 BillSaver
set billSaver0.BillSaver.myBill null
set billSaver1.BillSaver.myBill null
set billSaver2.BillSaver.myBill null
set billSaver1.BillSaver.billNumber 1
set billSaver2.BillSaver.billNumber 2
add BillPage
call PlayerPrefs.SetString(language, english)
";

    [Fact]
    public void BillsArePaidChargedOrPenalizedAndKeepTheirPriceWhenLoaded()
    {
        using var r = new Runner();
        // Card and bank start at 100 each. The three bills are Internet at 40 due in 1 day, Tax at
        // 30 due today and a gas penalty at 80 due today. Paying the Tax from the card shows
        // $70.0. Two nightly rounds of CheckCurrentBill and CheckBillStatus turn the unpaid
        // Internet bill into #Penalty#Internet at 80, and the bank falls from 100 to 20.
        var o = r.Lines(Scene + @"call PlayerPrefs.SetInt(gameday, 2)
call PlayerPrefs.SetFloat(cardmoney, 100)
call PlayerPrefs.SetFloat(bankmoney, 100)
call BillManager.GenerateBill(Internet, 40, 1)
call BillManager.GenerateBill(Tax, 30, 0)
call BillManager.GenerateBill(#Penalty#Gas, 80, 0)
frames 1
print BillManager.billNotificationTxt.text
print BillManager.bills[0].billDayTxt.text
print BillManager.bills[1].billDayTxt.text
call BillManager.bills[1].Pay()
frames 1
print BillPage.moneyTxt.text
call BillManager.CheckCurrentBill()
call BillManager.CheckBillStatus()
call BillManager.CheckCurrentBill()
call BillManager.CheckBillStatus()
print BillManager.bills[0].billName
print BillManager.bills[0].billPrice
print MailManager.mails.Count
call PlayerPrefs.GetFloat(bankmoney)
call BillManager.SaveBills()
");
        Assert.Equal(new[] { "3", "1 Days", "Today", "$70.0", "#Penalty#Internet", "80", "2", "20" }, o);
        // After loading, the penalty keeps its price of 80 and shows 5 days. Seed 1 makes the bill
        // added by this check an Electricity bill of 3.
        o = r.Lines(Scene + @"seed 1
frames 1
call BillManager.LoadBills()
call BillManager.CheckBillStatus()
frames 1
print BillManager.billNotificationTxt.text
print BillManager.bills[0].billName
print BillManager.bills[0].billPrice
print BillManager.bills[0].billDayTxt.text
print BillManager.bills[1].billName
print BillManager.bills[1].billPrice
");
        Assert.Equal(new[] { "2", "#Penalty#Internet", "80", "5 Days", "Electricity bill", "3" }, o);
    }

    [Fact]
    public void TaxBecomesABillAtTheFifthSleepAcrossAReload()
    {
        using var r = new Runner();
        // AddTaxValue(1000) puts $130.00 due, and four daily checks still create no bill.
        var o = r.Lines(Scene + @"add Tax
frames 1
call Tax.AddTaxValue(1000)
frames 1
print Tax.amountYouhaveTopayTxt.text
print Tax.unrecordedMoneyTxt.text
call Tax.DailyCheck()
call Tax.DailyCheck()
call Tax.DailyCheck()
call Tax.DailyCheck()
print BillManager.bills.Count
");
        Assert.Equal(new[] { "$130.00", "$1000.00", "0" }, o);
        // The reload keeps the count, so this DailyCheck is the fifth. It creates a Tax bill of
        // 130 due on day 6, sends one phone message and resets the amount due to $0.00.
        o = r.Lines(Scene + @"add Tax
frames 1
print Tax.amountYouhaveTopayTxt.text
call Tax.DailyCheck()
frames 1
print BillManager.bills[0].billName
print BillManager.bills[0].billPrice
print BillManager.bills[0].dueDate
print PhoneManager.messageSpawnPos.childCount
print Tax.amountYouhaveTopayTxt.text
call PlayerPrefs.GetInt(dailycheck)
");
        Assert.Equal(new[] { "$130.00", "Tax", "130", "6", "1", "$0.00", "4" }, o);
    }
}
