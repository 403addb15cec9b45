/*
 * Drives the ad purchase screen for billboard and internet campaigns. Update recomputes both fees
 * from the sliders every frame and refreshes the labels. The start methods compare a fee against
 * the "cardmoney" balance and deduct it. The billboard path hands the campaign to
 * BilboardManager.Instance, while the internet path stores its length in "internetadsday".
 * OnEnable hides the pages and disables each start button while its campaign is still running.
 * BilboardManager.Instance must be set and hold at least one billboard before this component is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;


public class Bilboardco : MonoBehaviour
{
  public Slider numberOfBilboardSlider, adDurationSlider, dailyAdsBudgetSlider, adDurationInternetSlider;
    public Text feeTxt, channelNameTxt, moneyTxt, pieceTxt, dayTxt, dailyAdsBudgetTxt, adDurationTxt, feeInternetTxt, inputPlaceHolderTxt;
    public InputField bilboardMessageInputField;
    public Button bilboardBtn, internetBtn, startedCampainBtn, startedCampainInternetBtn;
    /// <summary>
    /// Recomputed every Update from the sliders; the start methods charge whichever value the last
    /// Update left.
    /// </summary>
    public int fee,feeInternet;
    /// <summary>
    /// Preview objects; ChangeBilboardSPrites shows the first N of them, where N is the billboard
    /// count slider value.
    /// </summary>
    public GameObject[] bilboardsSprites;
    public GameObject adsPage, bilboardPage, internetPage;
    private void OnEnable()
    {
        ChangeBilboardSPrites();
        channelNameTxt.text = PlayerPrefs.GetString("blendernickname");
        // Opening the screen starts with all three pages hidden; OpenBilboardButton or
        // OpenInternetButton then reveals one.
        adsPage.SetActive(false);
        bilboardPage.SetActive(false);
        internetPage.SetActive(false);

        // Reads only the first billboard's counter, because GenerateBilboardCampain fills
        // billboards from index 0, so a running campaign includes it.
        if (PlayerPrefs.GetInt("bilboardCounter" + BilboardManager.Instance.bilboards[0].value) >= 1)
        {
            startedCampainBtn.interactable = false;
        }
        else
        {
            startedCampainBtn.interactable = true;
        }


        // The button stays disabled until BilboardManager.CheckAllBilboards has counted
        // "internetadsday" down to zero.
        if (PlayerPrefs.GetInt("internetadsday") <= 0)
        {
            startedCampainInternetBtn.interactable = true;
        }
        else
        {
            startedCampainInternetBtn.interactable = false;
        }


    }
    void Update()
    {
        moneyTxt.text = "$" + PlayerPrefs.GetFloat("cardmoney").ToString("F1");
        // These labels show the fee computed in the previous frame, since the fee fields are
        // updated only below.
        feeTxt.text = "$" + fee.ToString();
        feeInternetTxt.text = "$" + feeInternet.ToString();
        // Example: 3 billboards for 5 days cost 3 * 135 * 5 = 2025.
        fee = (int)(numberOfBilboardSlider.value * 135 * adDurationSlider.value);

        // Durations above 1 are charged 1.5 times the daily budget per day, otherwise 2 times. A
        // budget of 100 costs 100 * 4 * 1.5 = 600 for 4 days and 100 * 1 * 2 = 200 for 1 day.
        if (adDurationInternetSlider.value > 1)
        {
            feeInternet = (int)(dailyAdsBudgetSlider.value * (adDurationInternetSlider.value * 1.5f));
        }
        else
        {
            feeInternet = (int)(dailyAdsBudgetSlider.value * (adDurationInternetSlider.value * 2f));
        }

        pieceTxt.text = numberOfBilboardSlider.value.ToString();
        dayTxt.text = adDurationSlider.value.ToString();
        dailyAdsBudgetTxt.text = "$" + dailyAdsBudgetSlider.value.ToString("F1");
        adDurationTxt.text =  adDurationInternetSlider.value.ToString();
    }
    public void ChangeBilboardSPrites()
    {
        for (int i = 0; i < bilboardsSprites.Length; i++)
        {
            bilboardsSprites[i].SetActive(false);
        }
        // The slider value is truncated to an int and must not exceed bilboardsSprites.Length.
        for (int i = 0; i < (int)numberOfBilboardSlider.value; i++)
        {
            bilboardsSprites[i].SetActive(true);
        }
    }
    /// <summary>
    /// The two pages are exclusive: the button of the open page is disabled, so only the other tab
    /// can be clicked.
    /// </summary>
    public void OpenBilboardButton()
    {
        adsPage.SetActive(true);
        bilboardPage.SetActive(true);
        internetPage.SetActive(false);
        bilboardBtn.interactable = false;
        internetBtn.interactable = true;
    }
    public void OpenInternetButton()
    {
        adsPage.SetActive(true);
        bilboardPage.SetActive(false);
        internetPage.SetActive(true);
        bilboardBtn.interactable = true;
        internetBtn.interactable = false;
    }
    public void StartTheCampain()
    {
        // Compares against fee as of the last Update, not a fresh computation from the sliders.
        if (PlayerPrefs.GetFloat("cardmoney") >= fee)
        {
            string bilboardMessage;
            // A null or empty input uses the placeholder label's text as the message.
            if (string.IsNullOrEmpty(bilboardMessageInputField.text))
            {
                bilboardMessage = inputPlaceHolderTxt.text;
            }
            else
            {
                bilboardMessage = bilboardMessageInputField.text;
            }
            // The campaign carries the saved "blendernickname" as channel name, plus the truncated
            // slider values as billboard count and day count.
            BilboardManager.Instance.GenerateBilboardCampain((int)numberOfBilboardSlider.value, PlayerPrefs.GetString("blendernickname"), bilboardMessage, (int)adDurationSlider.value);
            // Money is deducted only after the campaign is applied. The button stays disabled
            // until OnEnable finds the first billboard's counter back at zero.
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - fee);
            startedCampainBtn.interactable = false;
        }
        else
        {
            // Each listed language gets its own warning; any other "language" value shows nothing.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Insufficient funds", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("不充足的资金", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Fonds insuffisants", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Unzureichende Mittel", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("Fondos insuficientes", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Fundos insuficientes", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("残高不足", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Niewystarczające środki", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно средств", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Yetersiz bakiye", 1.5f);
            }

        }
        // The click sound plays on both the success path and the insufficient-funds path.
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }
    public void StartTheCampainInternet()
    {
        if (PlayerPrefs.GetFloat("cardmoney") >= feeInternet)
        {
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - feeInternet);
            startedCampainInternetBtn.interactable = false;
            // Stores whole days. CheckAllBilboards subtracts one per call, and OnEnable re-enables
            // the button once the value reaches zero or below.
            PlayerPrefs.SetInt("internetadsday",(int)adDurationInternetSlider.value);
        }
        else
        {
            // Same language table as the billboard path; unmatched languages show no warning.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Insufficient funds", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("不充足的资金", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Fonds insuffisants", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Unzureichende Mittel", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("Fondos insuficientes", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Fundos insuficientes", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("残高不足", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Niewystarczające środki", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно средств", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Yetersiz bakiye", 1.5f);
            }

        }
        // Plays whether or not the purchase succeeded.
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }
}
