/*
 * Holds the player's active internet plan and bills it every four in-game days.
 * FastNetPackage.BuyBtn writes NetBillPrice and currentPackageName here. SaveNetPackage and
 * LoadNetPackage store and restore them in PlayerPrefs, and LoadNetPackage also restores the
 * countdown and disables the saved plan's buy button. NextDayUpdates counts down one day per call
 * and, at zero, issues a bill and a phone message. Update shows the package group for the current
 * house and refreshes the speed and balance labels each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class FastNetPage : MonoBehaviour{

    public Text currentPackageDownload;
    public Text currentPackageUpload;
    public Text moneyTxt;
    /// <summary>
    /// Days left until the next bill; it is reset to 4 after each bill.
    /// </summary>
    public int currentDayForPayBill = 4;
    /// <summary>
    /// Bill amount per cycle; at 0 no plan is active and NextDayUpdates does not count down.
    /// </summary>
    public int NetBillPrice;
    public string currentPackageName;

    public FastNetPackage[] allNetPackages;

    public GameObject house1Packages;
    public GameObject house2Packages;
    public GameObject house3Packages;
    public GameObject house4Packages;
    public GameObject house5Packages;

    /// <summary>
    /// This method only turns groups on, for house numbers 1 to 5; any other number turns none on.
    /// </summary>
    private void Update() 
    {
    if (HouseNumber.Instance.houseNumber == 1)
    {
      house1Packages.SetActive(true);
    }
    if (HouseNumber.Instance.houseNumber == 2)
    {
      house2Packages.SetActive(true);
    }
    if (HouseNumber.Instance.houseNumber == 3)
    {
      house3Packages.SetActive(true);
    }
    if (HouseNumber.Instance.houseNumber == 4)
    {
      house4Packages.SetActive(true);
    }
    if (HouseNumber.Instance.houseNumber == 5)
    {
      house5Packages.SetActive(true);
    }
    
        currentPackageDownload.text = InternetManager.Instance.currentDownloadSpeed + " Mpbs";
        currentPackageUpload.text = InternetManager.Instance.currenUploadSpeed +" Mpbs";
        moneyTxt.text = PlayerPrefs.GetFloat("cardmoney").ToString("F1") + "$";
    }

    public void SaveNetPackage()
    {
        // Only prices of 2 or more are written; otherwise the stored keys keep their earlier
        // values.
        if (NetBillPrice > 1)
        {
        PlayerPrefs.SetInt("netbillprice",NetBillPrice);
        PlayerPrefs.SetString("netpackagename",currentPackageName);
        }
    }

    public void OpenOtherPackageButtons() 
    {
        foreach (FastNetPackage otherButtons in allNetPackages)
        {
          otherButtons.buyBtn.interactable = true;
        }
    }

    public void LoadNetPackage()
    {
        // Missing keys read as a price of 0 and an empty name, which leaves the buy buttons as
        // they are and keeps billing off.
        NetBillPrice = PlayerPrefs.GetInt("netbillprice");
        currentPackageName = PlayerPrefs.GetString("netpackagename");

        foreach (FastNetPackage otherButtons in allNetPackages)
        {
          if (otherButtons.netName == currentPackageName) 
          {
             otherButtons.buyBtn.interactable = false;
          }
        }

        // The saved countdown is used only when a plan is active and a value is stored; otherwise
        // the field keeps its current value, 4 by default.
        if (NetBillPrice >= 1 && PlayerPrefs.HasKey("currentDayForPayBill"))
        {
          currentDayForPayBill = PlayerPrefs.GetInt("currentDayForPayBill");
        }
    }

    /// <summary>
    /// Example: with a countdown of 1, one call brings it to 0, issues a bill of NetBillPrice with
    /// 4 as the third argument, sends the message, then resets and saves the countdown as 4.
    /// </summary>
    public void NextDayUpdates()
    {

        if (NetBillPrice >= 1) 
        {
        currentDayForPayBill -= 1;
        if (currentDayForPayBill <= 0)
        {
            BillManager.Instance.GenerateBill("Fast-Net Bill",NetBillPrice,4);
            currentDayForPayBill = 4;
              if (PlayerPrefs.GetString("language") == "english")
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
        // Saved on every counted day so that LoadNetPackage can restore the countdown.
        PlayerPrefs.SetInt("currentDayForPayBill",currentDayForPayBill);
        }
    }
}
