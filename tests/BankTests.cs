/*
 * Tests the phone's bank app and the ATM against the wallet (money), bank and card prefs. The bank
 * script reuses BillTests.Scene because the loan installment arrives as a BillManager bill.
 */
namespace Game.Tests;

// The phone's bank app (login, transfers, loan) and the ATM.
public class BankTests
{
    [Fact]
    public void TheBankAppLogsInMovesMoneyAndBillsTheLoan()
    {
        using var r = new Runner();
        // Starting from wallet 200, bank 500 and card 50: moving 100 from the wallet to the
        // account leaves the wallet at 100, and moving 100 to the card makes the card 150. A loan
        // of 1000 over 10 days shows a $220 installment and brings the bank to 1500. The 220 bill
        // cannot be paid from the 150 on the card, and after one CheckBillStatus loanday reads 9.
        var o = r.Lines(BillTests.Scene + @"call PlayerPrefs.SetFloat(money, 200)
call PlayerPrefs.SetFloat(bankmoney, 500)
call PlayerPrefs.SetFloat(cardmoney, 50)
add FingerPrint Finger
add FingerCompleted Finger
add BankPage
set FingerCompleted.bankPanel BankPage.bankPanel
call FingerPrint.OnPointerDown(null)
print FingerPrint.fingerAnim.parameters
call FingerCompleted.FingerEnded()
print BankPage.bankPanel.activeSelf
set BankPage.sendMoneyAccountSlider.value 100
call BankPage.TransferToAccount()
set BankPage.sendMoneyCardToAccountSlider.value 100
call BankPage.TransferToCard()
set BankPage.moneySlider.maxValue 5000
set BankPage.moneySlider.value 1000
set BankPage.daySlider.maxValue 30
set BankPage.daySlider.value 10
frames 1
print BankPage.totalMoneyWallet.text
print BankPage.totalMoneyCard.text
print BankPage.transferAccountBtn.interactable
print BankPage.installmentTxt.text
call BankPage.GetALoan()
call BillManager.CheckBillStatus()
print BillManager.bills[0].billName
print BillManager.bills[0].billPrice
call BillManager.bills[0].Pay()
print WarningTipManager.destTxt.text
call PlayerPrefs.GetFloat(bankmoney)
call PlayerPrefs.GetInt(loanday)
");
        Assert.Equal(new[] { "{access: True}", "True", "100.0$", "150.0$", "False", "$220", "Bank Loan", "220",
            "Not enough balance on credit card", "1500", "9" }, o);
    }

    [Fact]
    public void TheAtmPaysOutFromTheCardWithItsCommission()
    {
        using var r = new Runner();
        // Withdrawing 90 from a card holding 100 shows a total of $92 and puts 90 in the wallet,
        // leaving 8 on the card. Asking for those 8 is then refused, and the card keeps its 8.
        var o = r.Lines(@"add AudioManager
add WarningTipManager
add AtmPanel
call PlayerPrefs.SetString(language, english)
call PlayerPrefs.SetFloat(cardmoney, 100)
call AtmPanel.CreditCartWithdrawSelected()
frames 1
set AtmPanel.withdrawSlider.value 90
frames 1
print AtmPanel.totalQuatityTxt.text
call AtmPanel.Approve()
call PlayerPrefs.GetFloat(money)
call AtmPanel.CreditCartWithdrawSelected()
frames 1
set AtmPanel.withdrawSlider.value 8
frames 1
call AtmPanel.Approve()
print WarningTipManager.destTxt.text
call PlayerPrefs.GetFloat(cardmoney)
");
        Assert.Equal(new[] { "$92", "90", "Insufficient funds", "8" }, o);
    }
}
