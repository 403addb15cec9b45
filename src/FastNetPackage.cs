/*
 * One internet plan offered on an in-game computer page. SetButtonSettings fills the speed and
 * price labels from the Inspector values. BuyBtn charges the saved card balance and records the
 * plan on fastNetPage for billing and saving. It then enables every plan's button except its own
 * and sets InternetManager's speeds, adding the turbo boost when turbo is on. A failed purchase
 * shows a warning in the saved language, and the click sound plays in both cases.
 */
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;

public class FastNetPackage : MonoBehaviour{

    public FastNetPage fastNetPage;
    public Text downloadTxt;
    public Text uploadTxt;
    public Text priceTxt;
    public int downloadSpeed;
    public int UploadSpeed;
    public int price;
    public string netName;
    public Button buyBtn;

    [Button("Set Btn")]
    public void SetButtonSettings() 
    {
        downloadTxt.text = downloadSpeed.ToString() + " Mpbs";
        uploadTxt.text = UploadSpeed.ToString() + " Mpbs";
        priceTxt.text = "$" + price + "/4Day";
    }

    /// <summary>
    /// The balance is kept in PlayerPrefs under cardmoney. A price equal to the balance is allowed:
    /// a balance of 50 and a price of 30 leave 20, and a price of 50 leaves 0.
    /// </summary>
    public void BuyBtn() 
    {
    if (PlayerPrefs.GetFloat("cardmoney") >= price)
    {
        PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - price);
        fastNetPage.NetBillPrice = price;
        fastNetPage.currentPackageName = netName;
        // OpenOtherPackageButtons enables all plans, including this one, so this button is
        // disabled right after it.
        fastNetPage.OpenOtherPackageButtons();
        buyBtn.interactable = false;
        // Speeds replace the previous plan's values rather than adding to them; only the turbo
        // boost is added on top.
        InternetManager.Instance.currentDownloadSpeed = downloadSpeed;
        InternetManager.Instance.currenUploadSpeed = UploadSpeed;
        if (TurboManager.Instance.turbo)
        {
                InternetManager.Instance.currentDownloadSpeed += TurboManager.Instance.turboDownloadBoost;
                InternetManager.Instance.currenUploadSpeed += TurboManager.Instance.turboUploadBoost;
        }
    }
    else
    {
        // A language not in this list shows no warning.
        if (PlayerPrefs.GetString("language") == "english")
        {
        WarningTipManager.Instance.ShowWarning("Not enough balance on credit card",2);
        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
        WarningTipManager.Instance.ShowWarning("信用卡上没有足够的钱",2);
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
        WarningTipManager.Instance.ShowWarning("Pas assez d'argent sur la carte de crédit",2);
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
        WarningTipManager.Instance.ShowWarning("Nicht genug Geld auf Kreditkarte",2);
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
        WarningTipManager.Instance.ShowWarning("No hay suficiente dinero en la tarjeta de crédito.",2);
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
        WarningTipManager.Instance.ShowWarning("Dinheiro insuficiente no cartão de crédito",2);
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
        WarningTipManager.Instance.ShowWarning("クレジットカードに十分なお金がありません",2);
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
        WarningTipManager.Instance.ShowWarning("Za mało pieniędzy na karcie kredytowej",2);
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
        WarningTipManager.Instance.ShowWarning("Недостаточно денег на кредитной карте",2);
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
        WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok",2);
        }
    }
    // Runs after both a purchase and a refusal.
    AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1,0);
    }
}
