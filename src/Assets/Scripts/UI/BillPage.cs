/*
 * Shows the PlayerPrefs "cardmoney" balance every frame, with one decimal.
 */
using UnityEngine;
using UnityEngine.UI;

public class BillPage : MonoBehaviour
{
    public Text moneyTxt;
    private void Update()
    {
        moneyTxt.text = "$" + PlayerPrefs.GetFloat("cardmoney").ToString("F1");
    }
}
