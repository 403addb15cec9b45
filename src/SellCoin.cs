/*
 * Sells a coin for balance. Holdings are stored in PlayerPrefs under "coin" plus the coin's tag,
 * and the proceeds go to "cardmoney". Update refreshes the texts from myCoin's current price every
 * frame, computes amount times price from the input, and enables the button only for a positive
 * total that the holdings cover. Sell and SellAll use the price cached by the last Update and
 * clear the input after a sale.
 */
using System.Globalization;
using NaughtyAttributes;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SellCoin : MonoBehaviour {
    public Button       sellButton;
    public Text         ownedAmountTxt;
    public Text         priceTxt;
    public Text         totalAmount;
    public TMP_InputField amountInput;
    private                float price;
    
    [BoxGroup("Required Areas")]
    public                 Coin  myCoin;
    
    private float sellPrices;



    private void Update() {
        ownedAmountTxt.text = PlayerPrefs.GetFloat("coin" + myCoin.coinTag).ToString("F3");
        price        = myCoin.coinPrice;
        priceTxt.text = price.ToString("F2");
        
        // The total is shown before the recompute below, so it lags the input by one frame.
        totalAmount.text = sellPrices.ToString("F2") + "$";

        if (float.TryParse(amountInput.text, NumberStyles.Float, null, out float amount)) {
            sellPrices = amount * price;
        }
        else {
            sellPrices = 0f;
        }

        // float.Parse below is reached only when TryParse succeeded and the total is positive.
        // Example: input 2 at price 10 gives 20, and the button is enabled if at least 2 coins are
        // held.
        if (sellPrices <= 0f) {
            sellButton.interactable = false;
        }
        else if (PlayerPrefs.GetFloat("coin" + myCoin.coinTag) >= float.Parse(amountInput.text)) {
            sellButton.interactable = true;
        }
        else {
            sellButton.interactable = false;
        }
    }
    
    public void Sell() {
        if (PlayerPrefs.GetFloat("coin" + myCoin.coinTag) >= float.Parse(amountInput.text)) {
            PlayerPrefs.SetFloat("cardmoney",PlayerPrefs.GetFloat("cardmoney") + float.Parse(amountInput.text) * price);
            PlayerPrefs.SetFloat("coin" + myCoin.coinTag,PlayerPrefs.GetFloat("coin" + myCoin.coinTag) - float.Parse(amountInput.text));
            sellPrices = 0f;
            amountInput.text  = string.Empty;
        }
        
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick,1f,0f);
    }
    
    public void SellAll() {
        // Sells the whole holding at the cached price. For example, 0.5 coins at price 40 add 20
        // to the balance.
        if (PlayerPrefs.GetFloat("coin" + myCoin.coinTag) > 0f) {
            PlayerPrefs.SetFloat("cardmoney",PlayerPrefs.GetFloat("cardmoney") + PlayerPrefs.GetFloat("coin" + myCoin.coinTag) * price);
            PlayerPrefs.SetFloat("coin" + myCoin.coinTag, 0f);
            sellPrices = 0f; amountInput.text  = string.Empty;
        }
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick,1f,0f);
    }
}
