using UnityEngine;
using UnityEngine.UI;

public class CryptoExchange : MonoBehaviour
{
    public Text moneyTxt;

    // Update is called once per frame
    void Update()
    {
        // A missing key reads as 0, shown as "0.0$"; refreshed every frame.
        moneyTxt.text = PlayerPrefs.GetFloat("cardmoney").ToString("F1")+"$";
    }
}
