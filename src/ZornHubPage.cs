/*
 * Manages a paid membership page. Remaining days are kept in the "zornhubtotalday" pref, and
 * payment comes from the "cardmoney" pref. Opening the page always starts at the warning panel,
 * and NextButton lets the player into the content panel only while days remain. The two Buy
 * methods add 7 days for 50 or 30 days for 180. DownSlepp removes one day per call and never goes
 * below zero. Update redraws both prefs every frame, so purchases and day changes appear at once.
 */
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;

public class ZornHubPage : MonoBehaviour
{
    public Text totalDayCount;
    public Text moneyTxt;
    public GameObject membershippanel;
    public GameObject contentPanel;
    public GameObject warningPanel;
    public Sprite[] allAnimesSprites;
    /// <summary>
    /// Matched by index with allAnimesSprites, so it needs at least as many entries as that array.
    /// </summary>
    public Photos[] allPhotos;

    /// <summary>
    /// NaughtyAttributes shows this method as a button in the inspector, so the copy can be run by
    /// hand.
    /// </summary>
    [Button("Set All Photos")]
    public void SetAllPhotos()
    {
        for (int i = 0; i < allAnimesSprites.Length; i++)
        {
            // Sets both the stored sprite and the displayed image so that the data and the visuals
            // agree.
            allPhotos[i].girlSprite = allAnimesSprites[i];
            allPhotos[i].myImage.sprite = allAnimesSprites[i];
        }
    }


    private void OnEnable()
    {
        // Resets the panels every time the page opens, so the state from a previous visit is not
        // kept.
        membershippanel.SetActive(false);
        contentPanel.SetActive(false);
        warningPanel.SetActive(true);
    }

    private void Update()
    {
        totalDayCount.text = PlayerPrefs.GetInt("zornhubtotalday").ToString();
        // Shown with two decimals, while the other pages here format cardmoney with one.
        moneyTxt.text = PlayerPrefs.GetFloat("cardmoney").ToString("F2");
    }

    public void NextButton()
    {
        // Any positive day count grants access. Buying days does not open the content by itself;
        // the player still has to press this button.
        if (PlayerPrefs.GetInt("zornhubtotalday") > 0)
        {
            membershippanel.SetActive(false);
            contentPanel.SetActive(true);
        }
        else
        {

            // Text is chosen by the "language" pref from ten languages. An unmatched value shows
            // nothing.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("You have no time left in your account", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("您的帐户已无剩余时间", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Vous n'avez plus de temps dans votre compte", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Sie haben keine Zeit mehr in Ihrem Konto", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No te queda tiempo en tu cuenta", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Você não tem tempo restante em sua conta", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("アカウントに残り時間がありません", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Nie masz już czasu na swoim koncie", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("У вас не осталось времени в вашем аккаунте", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Hesabınızda vaktiniz kalmadı", 1.5f);
            }
        }
        // The click sound plays whether or not access was granted.
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }

    public void BuySevenDays()
    {
        // Exactly 50 is enough. For example, 120 in cardmoney leaves 70 and raises the days from 0
        // to 7.
        if (PlayerPrefs.GetFloat("cardmoney") >= 50)
        {
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - 50);
            // Days stack on top of what remains, so buying twice starting from 3 gives 17.
            PlayerPrefs.SetInt("zornhubtotalday", PlayerPrefs.GetInt("zornhubtotalday") + 7);
        }
        else
        {
            // Same ten-language lookup, here for the low-balance message.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信用卡余额不足", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Solde insuffisant sur la carte de crédit", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Nicht genug Guthaben auf Kreditkarte", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No hay suficiente saldo en la tarjeta de crédito", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Saldo insuficiente no cartão de crédito", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("クレジットカードの残高が不足しています", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Niewystarczające saldo na karcie kredytowej", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно средств на кредитной карте", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 1.5f);
            }
        }
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }

    public void BuyThirtyDay()
    {
        // Costs 180 for 30 days, which is 6 per day, against about 7.14 per day for the seven-day
        // pack.
        if (PlayerPrefs.GetFloat("cardmoney") >= 180)
        {
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - 180);
            // Stacks like the seven-day purchase, e.g. 5 remaining days become 35.
            PlayerPrefs.SetInt("zornhubtotalday", PlayerPrefs.GetInt("zornhubtotalday") + 30);
        }
        else
        {
            // Uses the same low-balance wording as BuySevenDays.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信用卡余额不足", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Solde insuffisant sur la carte de crédit", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Nicht genug Guthaben auf Kreditkarte", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No hay suficiente saldo en la tarjeta de crédito", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Saldo insuficiente no cartão de crédito", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("クレジットカードの残高が不足しています", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Niewystarczające saldo na karcie kredytowej", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно средств на кредитной карте", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 1.5f);
            }
        }
        // Plays for a purchase and for a refusal alike.
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }
    public void DownSlepp()
    {
        // The check keeps the count at 0 instead of going negative. For example, 1 becomes 0, and
        // further calls then do nothing.
        if (PlayerPrefs.GetInt("zornhubtotalday") > 0)
        {
            PlayerPrefs.SetInt("zornhubtotalday", PlayerPrefs.GetInt("zornhubtotalday") - 1);
        }
    }
}
