/*
 * Represents one feed entry. It shows either the subscription or the donation panel, stamps
 * TimeManager's current time text when filled in, and on being read asks DonateManager to destroy
 * it and remove it from the feed.
 */
using UnityEngine;
using UnityEngine.UI;

public class DonateOrSub : MonoBehaviour
{
    public GameObject donatePanel, subPanel;
    public Text nameTxT, priceTxt, donateTxt, timeTxt;

    public void ReadButton()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.whoosh, 1f, 0f);
        DonateManager.Instance.ClearButton(gameObject);
    }

    public void SetSub(string name)
    {
        nameTxT.text = name;

        donatePanel.SetActive(false);
        subPanel.SetActive(true);

        timeTxt.text = TimeManager.Instance.timeStrTxt.text;
    }

    public void SetDonate(string name, string content, float price)
    {
        nameTxT.text = name;
        donateTxt.text = content;
        // F1 keeps one decimal, so a price of 12.345 shows as "$12.3".
        priceTxt.text = "$" + price.ToString("F1");

        donatePanel.SetActive(true);
        subPanel.SetActive(false);

        timeTxt.text = TimeManager.Instance.timeStrTxt.text;
    }
}
