/*
 * Every 0.2 seconds, shows a new random code built from A–Z and 0–9, one character per allText
 * slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtcCode : MonoBehaviour
{
    char[] alpha;
    bool readyForNewText = true;

    public Text btcTxt;
    public string[] allText;
    void Start()
    {
        alpha = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789".ToCharArray();
        readyForNewText = true;
    }

    void Update()
    {
        // The flag means only one NewText is ever pending, even though Update runs every frame.
        if(readyForNewText)
        {
            readyForNewText = false;

            Invoke("NewText", 0.2f);
        }
    }

    public void NewText()
    {
        string code = string.Empty;

        for (int i = 0; i < allText.Length; i++)
        {
            allText[i] = alpha[Random.Range(0, alpha.Length)].ToString();

            code += allText[i];
        }

        btcTxt.text = code;

        readyForNewText = true;
    }
}
