/*
 * A Unity component for one tradable coin on a market screen. SetCoin fills the name, icon and
 * price labels and fixes a price band. Update reprices the typed amount every frame and enables or
 * disables the buy button. BuyCoin moves money from the PlayerPrefs card balance into a per-coin
 * PlayerPrefs holding, and CoinExchange shifts the price by a random percentage that is pushed
 * back toward the band.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;
using TMPro;
using UnityEngine.Events;


public class Coin : MonoBehaviour
{
    public string coinTag;
    public Text priceTxt;
    public Text totalAmountTxt;
    public Text exchangeValueTxt;
    public GameObject upArrow;
    public GameObject downArrow;
    public float coinMaxValue;
    public float coinMinValue;
    public Text coinNameTxt;
    public Image coinImage;
    public TMP_InputField amount;
    public Button buyBtn;

    [BoxGroup("Required Areas")]
    public string coinName;

    [BoxGroup("Required Areas")]
    public float coinPrice;

    [BoxGroup("Required Areas")]
    public Sprite coinSprite;

    private float totalAmount;

    [Button("Set Coin")]
    public void SetCoin()
    {
        coinNameTxt.text = coinName;
        coinImage.sprite = coinSprite;
        priceTxt.text = coinPrice.ToString("F2") + "$";
        // The band runs from a quarter to three times the current price; a price of 100 gives a
        // band of 25 to 300.
        coinMinValue = coinPrice * 0.25f;
        coinMaxValue = coinPrice * 3f;
    }

    private void Update()
    {
        priceTxt.text = coinPrice.ToString("F2") + "$";

        // Empty or unparseable input gives a total of zero, which disables the buy button below.
        if (float.TryParse(amount.text, NumberStyles.Float, null, out float _amount))
        {
            totalAmount = _amount * coinPrice;
        }
        else totalAmount = 0;

        if (totalAmount > 0)
        {
            buyBtn.interactable = true;
            totalAmountTxt.text = totalAmount.ToString("F2")+"$";
        }
        else
        {
            buyBtn.interactable = false;
            totalAmountTxt.text = "0,00$";
        }
    }

    public void BuyCoin()
    {
        if (PlayerPrefs.GetFloat("cardmoney") >= totalAmount)
        {          
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") -  totalAmount);
            // The holding is stored under "coin" plus coinTag, and amount.text is parsed again
            // here.
            PlayerPrefs.SetFloat("coin" + coinTag, PlayerPrefs.GetFloat("coin" + coinTag) + float.Parse(amount.text));

            amount.text = string.Empty;
        }
        else WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 1.5f);

        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }

    public void CoinExchange()
    {
        int _value = 0;

        // About 30% of calls use the wider range; integer Random.Range excludes its upper bound.
        if (UnityEngine.Random.value > 0.7f)
        {
            _value = UnityEngine.Random.Range(-40, 40);
        }
        else _value = UnityEngine.Random.Range(-20, 20);

        //increase
        if (_value > 0)
        {
            if (coinPrice < coinMaxValue)
            {
                upArrow.SetActive(true);
                downArrow.SetActive(false);
            }
            else 
            {
                upArrow.SetActive(false);
                downArrow.SetActive(true);
                // When the price is at or above the maximum, a rise is turned into a fall of the
                // same size.
                _value *= -1;
            }    
        }
        //decrease
        else 
        {
            // A zero draw lands in this branch, which shows an arrow even though the price does
            // not move.
            if (coinPrice > coinMinValue)
            {
                upArrow.SetActive(false);
                downArrow.SetActive(true);
            }
            else 
            {
                upArrow.SetActive(true);
                downArrow.SetActive(false);
                _value *= -1;
            }
        }

        // With a price of 100 and a value of -15, the change is -15 and the new price is 85. The
        // band is checked before the step, so one step can overshoot it.
        float _priceChange = coinPrice * _value * 0.01f;
        coinPrice = _priceChange + coinPrice;
        // The label shows only the size of the change; the arrows show its direction.
        exchangeValueTxt.text = "%" + Mathf.Abs(_value);

    }

}
