/*
 * Shows the credit-card balance and disables each house's buy button once its saved ownership int
 * reaches 5; RealEstateManager calls CheckButtonStatus after purchases and loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class RealEstatePage : MonoBehaviour
{
    public Text moneyTxt;
    public Button buyHouse1Btn;
    public Button buyHouse2Btn;
    public Button buyHouse3Btn;
    public Button buyHouse4Btn;

    void Update()
    {
        // Rewritten every frame with one decimal, so 1234.56 shows as $1234.6 and a missing key
        // shows $0.0.
        moneyTxt.text = "$" + PlayerPrefs.GetFloat("cardmoney").ToString("F1");
    }

    public void CheckButtonStatus()
    {
        if(PlayerPrefs.GetInt("house1buyed") >= 5)
        {
            buyHouse1Btn.interactable = false;
        }
        if (PlayerPrefs.GetInt("house2buyed") >= 5)
        {
            buyHouse2Btn.interactable = false;
        }
        if (PlayerPrefs.GetInt("house3buyed") >= 5)
        {
            buyHouse3Btn.interactable = false;
        }
        if (PlayerPrefs.GetInt("house4buyed") >= 5)
        {
            buyHouse4Btn.interactable = false;
        }
    }
}
