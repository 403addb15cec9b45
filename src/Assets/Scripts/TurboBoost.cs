/*
 * UI for one purchasable internet turbo. SetTurboSettings writes its figures to the labels, and
 * BuyTurboBtn pays from the saved card balance and applies the boost through TurboManager and
 * InternetManager. Update keeps the buy button disabled while a turbo is active.
 */
using UnityEngine;
using NaughtyAttributes;
using UnityEngine.UI;

public class TurboBoost : MonoBehaviour
{
    public Text downloadTxt;
    public Text uploadTxt;
    public Text priceTxt;
    public int price;
    public int download;
    public int upload;
    public Button buyBtn;

    [Button("Set Turbo Settings")]
    public void SetTurboSettings()
    {
        downloadTxt.text = "+" + download.ToString();
        uploadTxt.text = "+" + upload.ToString();
        priceTxt.text = "$" + price.ToString();
    }

    public void BuyTurboBtn()
    {
        if (PlayerPrefs.GetFloat("cardmoney") >= price)
        {
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - price);
            
            // Storing the boost lets TurboManager.ResetTurbo later subtract exactly what is added
            // to the speeds here.
            TurboManager.Instance.turboDownloadBoost = download;
            TurboManager.Instance.turboUploadBoost = upload;
            InternetManager.Instance.currentDownloadSpeed += download;
            InternetManager.Instance.currenUploadSpeed += upload;
            TurboManager.Instance.turbo = true;
        }
        else
        {
            WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 1.5f);
        }
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1f);
    }

    private void Update()
    {
        // With the button disabled while turbo is on, a second purchase cannot add speed on top of
        // the first.
        if(TurboManager.Instance.turbo)
        {
            buyBtn.interactable = false;
        }
        else
        {
            buyBtn.interactable = true;
        }
    }
}
