/*
 * Drives one bill entry in the UI. SetBill copies the public fields into the three Text labels,
 * picking the due-day wording from the "language" PlayerPrefs string and the colors from whether
 * the bill is due today. Pay and ForceDestory both end the bill the same way: they delete its save
 * data through mySaver, remove it from BillManager.Instance.bills and destroy its GameObject. Pay
 * does this only after taking the price from the "cardmoney" float, the same balance BillPage
 * displays.
 */
using System.Collections.Generic;
using NaughtyAttributes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fields are set from outside, so SetBill has to run again after any of them change for the
/// labels to match.
/// </summary>
public class Bills : MonoBehaviour
{
    public string billName;
    public float billPrice;
    public int dueDate;
    public Text billNameTxt;
    public Text billPriceTxt;
    public Text billDayTxt;
    public BillSaver mySaver;

    public Color todayColor, normalColor, whiteColor;

    /// <summary>
    /// The NaughtyAttributes Button lets SetBill be run from the Inspector as well as from code.
    /// </summary>
    [Button("Set Bill")]
    public void SetBill()
    {
        billNameTxt.text = billName;
        // "F1" rounds to one decimal, so a price of 12.34 shows as "$12.3".
        billPriceTxt.text = "$" + billPrice.ToString("F1");
        
        // A dueDate of 0 means the bill is due today. Any other value, including a negative one,
        // is shown as a day count.
        if (dueDate == 0)
        {
            // The language is read again for each comparison. If it matches none of the listed
            // strings, the label keeps its old text, but its color is still changed below.
            if (PlayerPrefs.GetString("language") == "english")
            {
                billDayTxt.text = "Today";
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                billDayTxt.text = "今天";
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                billDayTxt.text = "Aujourd'hui";
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                billDayTxt.text = "Heute";
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                billDayTxt.text = "Hoy";
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                billDayTxt.text = "Hoje";
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                billDayTxt.text = "今日";
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                billDayTxt.text = "Dzisiaj";
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                billDayTxt.text = "Cегодня";
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                billDayTxt.text = "Bugün";
            }
            billDayTxt.color = todayColor;
        }
        else
        {
            // For example, a dueDate of 3 with "english" gives "3 Days".
            if (PlayerPrefs.GetString("language") == "english")
            {
                billDayTxt.text = dueDate.ToString() + " Days";
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                billDayTxt.text = dueDate.ToString() + " 天";
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                billDayTxt.text = dueDate.ToString() + " Journées";
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                billDayTxt.text = dueDate.ToString() + " Tage";
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                billDayTxt.text = dueDate.ToString() + " Dias";
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                billDayTxt.text = dueDate.ToString() + " Dias";
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                billDayTxt.text = dueDate.ToString() + " 日々";
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                billDayTxt.text = dueDate.ToString() + " Dni";
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                billDayTxt.text = dueDate.ToString() + " дней";
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                billDayTxt.text = dueDate.ToString() + " Gün";
            }
            billDayTxt.color = normalColor;
        }
        // A bill whose name starts with "#" gets todayColor on its name label, whatever its due
        // date.
        if (billName.StartsWith("#"))
        {
            billNameTxt.color = todayColor;
        }
        else
        {
            billNameTxt.color = whiteColor;
        }
    }

    public void Pay()
    {
        // The check uses >=, so a bill equal to the whole balance can be paid. For example, a
        // balance of 20 and a price of 20 leaves 0.
        if (PlayerPrefs.GetFloat("cardmoney") >= billPrice)
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.cashRegister,0.7f);
            // The balance is read again here, so the new value is the stored balance minus
            // billPrice. With 50 and a price of 20, the new balance is 30.
            PlayerPrefs.SetFloat("cardmoney",PlayerPrefs.GetFloat("cardmoney") - billPrice);
            // The save data is cleared and the list entry is removed before Destroy. This way the
            // bill is not restored later and is not left in BillManager's list.
            mySaver.DeleteSaveData();
            BillManager.Instance.bills.Remove(this);
            Destroy(gameObject);
        }
        else
        {
            // If the balance is too low, nothing changes. Only a two-second warning is shown, and
            // no warning appears for a language not listed here.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信用卡上没有足够的钱", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Pas assez d'argent sur la carte de crédit", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Nicht genug Geld auf Kreditkarte", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No hay suficiente dinero en la tarjeta de crédito.", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Dinheiro insuficiente no cartão de crédito", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("クレジットカードに十分なお金がありません", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Za mało pieniędzy na karcie kredytowej", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно денег на кредитной карте", 2f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 2f);
            }
        }
    }
    /// <summary>
    /// Ends the bill the same way Pay does, but without checking or charging the card balance.
    /// </summary>
    public void ForceDestory()
    {
        mySaver.DeleteSaveData();
        BillManager.Instance.bills.Remove(this);
        Destroy(gameObject);
    }
}
