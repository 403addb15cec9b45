using UnityEngine;
using UnityEngine.UI;

public class BtcCode : MonoBehaviour
{
    char[] alpha;
    bool boolA = true;

    public Text btcTxt;
    public string[] allText;
    void Start()
    {
        alpha = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789".ToCharArray();
        boolA = true;
    }

    void Update()
    {
        if(boolA)
        {
            boolA = false;

            Invoke("NewText", 0.2f);
        }
    }

    public void NewText()
    {
        string aha = string.Empty;

        for (int i = 0; i < allText.Length; i++)
        {
            allText[i] = alpha[Random.Range(0, alpha.Length)].ToString();

            aha += allText[i];
        }

        btcTxt.text = aha;

        boolA = true;
    }
}
