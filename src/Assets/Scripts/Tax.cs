/*
 * Tracks untaxed income and a 13 percent tax on it, and saves both to PlayerPrefs. It turns the
 * tax into a bill on a day countdown. AddTaxValue raises both totals, and Update shows them every
 * frame. DailyCheck counts down; when the count runs out it bills the saved tax, zeroes both
 * totals and sends a phone message in the saved language. Start loads the saved countdown, so
 * DailyCheck uses the inspector default of 4 until Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tax : MonoBehaviour
{
    /// <summary>
    /// Tax owed since the last bill, growing by 13 percent of every amount passed to AddTaxValue.
    /// </summary>
    public float taxvalue;
    /// <summary>
    /// Raw sum of the amounts passed to AddTaxValue since the last bill.
    /// </summary>
    public float saltTaxValue;
    public Text amountYouhaveTopayTxt;
    public Text unrecordedMoneyTxt;
    /// <summary>
    /// Calls left before the next bill; from 4, the fifth DailyCheck call bills.
    /// </summary>
    public int taxDayCheck =4;
    private void Start()
    {
        // Both totals are restored only when a positive tax was saved; otherwise the inspector
        // values stay.
        if(PlayerPrefs.GetFloat("taxvalue")>0)
        {
            taxvalue = PlayerPrefs.GetFloat("taxvalue");
            saltTaxValue = PlayerPrefs.GetFloat("salttaxvalue");
        }

        if(PlayerPrefs.HasKey("dailycheck"))
        {
            taxDayCheck = PlayerPrefs.GetInt("dailycheck"); 
        }
        else
        {
            taxDayCheck = 4;
        }
    }

    /// <summary>
    /// Example: an amount of 200 adds 200 to saltTaxValue and 200*13/100 = 26 to taxvalue. Both are
    /// saved at once, so a restart keeps them.
    /// </summary>
    public void AddTaxValue(float _taxValue)
    {
        saltTaxValue += _taxValue;
        taxvalue += _taxValue*13/100;
        PlayerPrefs.SetFloat("taxvalue", taxvalue);
        PlayerPrefs.SetFloat("salttaxvalue", saltTaxValue);
    }

    
    void Update()
    {
        amountYouhaveTopayTxt.text = "$" + taxvalue.ToString("F2");
        unrecordedMoneyTxt.text = "$" + saltTaxValue.ToString("F2");
    }

    public void DailyCheck()
    {
        // Starting from 4, calls lower the count to 3, 2, 1 and 0, and the fifth call bills, so a
        // bill comes on every fifth call.
        if(taxDayCheck <=0)
        {
            taxDayCheck = 4;
            // The bill amount is read from PlayerPrefs, not from the field, and both totals are
            // cleared only after the bill is made.
            BillManager.Instance.GenerateBill("Tax",PlayerPrefs.GetFloat("taxvalue"),6);
            PlayerPrefs.SetFloat("taxvalue",0);
            PlayerPrefs.SetFloat("salttaxvalue", 0);
            saltTaxValue = 0;
            taxvalue = 0;
            // The message is chosen by an exact match on the saved language. Any other value sends
            // no message, but the bill has already been made.
            if(PlayerPrefs.GetString("language") == "english")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "You have a new bill that you have to pay.");
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "您有一张新账单需要支付。");
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Vous avez une nouvelle facture à payer.");
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Sie haben eine neue Rechnung, die Sie bezahlen müssen.");
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Tiene una nueva factura que debe pagar.");
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Você tem uma nova conta que precisa pagar.");
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "支払う必要のある新しい請求書があります。");
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Masz nowy rachunek, który musisz zapłacić.");
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "У вас есть новый счет, который вы должны оплатить.");
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                PhoneManager.Instance.GeneratePhoneMessage("Bill Corp.", "Ödemeniz gereken yeni bir faturanız var.");
            }
        }
        else
        {
            taxDayCheck--;
        }
        // Saved on every call, billing or not, so the countdown survives a restart.
        PlayerPrefs.SetInt("dailycheck", taxDayCheck);
    }
}
