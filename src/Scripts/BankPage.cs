/*
 * Runs the bank screen, with three balances kept as PlayerPrefs floats ("money", "bankmoney",
 * "cardmoney"). Four sliders choose amounts to move between them, and each slider's maximum tracks
 * its source balance every frame. Each transfer method adds the slider amount to one balance,
 * subtracts it from the other and resets the slider. The loan page computes an installment from
 * amount and days, and GetALoan stores "loanprice" and "loanday" and credits the principal to
 * "bankmoney"; a nonzero "loanday" marks a loan as taken.
 */
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;


public class BankPage : MonoBehaviour
{
    public Animator transferController;

    public Animator cardController;

    public GameObject bankPanel;



    public Slider sendMoneyAccountSlider;

    public Slider sendMoneyWalletSlider;

    public Slider sendMoneyCardSlider;

    public Slider sendMoneyCardToAccountSlider;



    public Text totalMoneyAccount;

    public Text totalMoneyWallet;

    public Text totalMoneyCard;



    public Text transferAccountMoneyTxt;

    public Text transferWalletMoneyTxt;

    public Text transferCardMoneyTxt;

    public Text transferCardToAccountMoneyTxt;

    public Text loanexpiresDate;

    public Button transferAccountBtn;

    public Button transferWalletBtn;

    public Button transferToCardBtn;

    public Button transferToCardToAccountBtn;

    public Button getALoanBtn;

    public GameObject loanTakedPanel;

    //laon page

    [BoxGroup("Loan")]
    public Slider moneySlider;

    [BoxGroup("Loan")]
    public Slider daySlider;

    [BoxGroup("Loan")]
    public Text moneyTxt;

    [BoxGroup("Loan")]
    public Text dayTxt;

    [BoxGroup("Loan")]
    public Text installmentTxt;

    public float loaninstallmentValue;
    private void OnEnable()
    {
        // Each enable rebuilds the view: sliders start at half their source balance, and the loan
        // button is usable only when 'loanday' is 0, which is also what GetInt returns when
        // nothing was stored.
        bankPanel.SetActive(false);
        sendMoneyAccountSlider.maxValue = PlayerPrefs.GetFloat("money");
        sendMoneyWalletSlider.maxValue = PlayerPrefs.GetFloat("bankmoney");
        sendMoneyCardSlider.maxValue = PlayerPrefs.GetFloat("cardmoney");
        sendMoneyCardToAccountSlider.maxValue = PlayerPrefs.GetFloat("bankmoney");
        sendMoneyCardSlider.value = PlayerPrefs.GetFloat("cardmoney") * 0.5f;
        sendMoneyAccountSlider.value = PlayerPrefs.GetFloat("money") * 0.5f;
        sendMoneyWalletSlider.value = PlayerPrefs.GetFloat("bankmoney") * 0.5f;
        sendMoneyCardToAccountSlider.value = PlayerPrefs.GetFloat("bankmoney") * 0.5f;
        loanexpiresDate.text = PlayerPrefs.GetInt("loanday").ToString();
        if(PlayerPrefs.GetInt("loanday")==0)
        {
            getALoanBtn.interactable = true;
            loanTakedPanel.SetActive(false);
        }
        else
        {
            getALoanBtn.interactable = false;
            loanTakedPanel.SetActive(true);
        }
    }

    private void Update()
    {

        // Maximums are re-read every frame, so after a transfer a slider cannot exceed the new
        // balance; Unity's Slider clamps its value to the new maximum.
        sendMoneyAccountSlider.maxValue = PlayerPrefs.GetFloat("money");
        sendMoneyWalletSlider.maxValue = PlayerPrefs.GetFloat("bankmoney");
        sendMoneyCardSlider.maxValue = PlayerPrefs.GetFloat("cardmoney");
        sendMoneyCardToAccountSlider.maxValue = PlayerPrefs.GetFloat("bankmoney");
        // The labels differ from the slider names: totalMoneyAccount shows 'bankmoney' and
        // totalMoneyWallet shows 'money'.
        totalMoneyAccount.text = PlayerPrefs.GetFloat("bankmoney").ToString("F1") + "$";
        totalMoneyWallet.text = PlayerPrefs.GetFloat("money").ToString("F1") + "$";
        totalMoneyCard.text = PlayerPrefs.GetFloat("cardmoney").ToString("F1") + "$";

        transferAccountMoneyTxt.text = sendMoneyAccountSlider.value.ToString("F1") + "$";
        transferWalletMoneyTxt.text = sendMoneyWalletSlider.value.ToString("F1") + "$";
        transferCardMoneyTxt.text = sendMoneyCardSlider.value.ToString("F1") + "$";
        transferCardToAccountMoneyTxt.text = sendMoneyCardToAccountSlider.value.ToString("F1") + "$";

        // A transfer button is enabled only when its amount is at least 1, so zero amounts and
        // amounts below 1 cannot be sent.
        if(sendMoneyAccountSlider.value>=1)
        {
            transferAccountBtn.interactable = true;
        }
        else
        {
            transferAccountBtn.interactable = false;
        }

        if(sendMoneyWalletSlider.value>=1)
        {
            transferWalletBtn.interactable = true;
        }
        else
        {
            transferWalletBtn.interactable = false;
        }

        if (sendMoneyCardSlider.value >= 1)
        {
            transferToCardBtn.interactable = true;
        }
        else
        {
            transferToCardBtn.interactable = false;
        }

        if (sendMoneyCardToAccountSlider.value >= 1)
        {
            transferToCardToAccountBtn.interactable = true;
        }
        else
        {
            transferToCardToAccountBtn.interactable = false;
        }

        moneyTxt.text = "$"+moneySlider.value.ToString();

        // The day suffix follows the stored language; an unmatched language leaves dayTxt
        // unchanged.
        if (PlayerPrefs.GetString("language") == "english")
        {
            dayTxt.text = daySlider.value.ToString() +" Day";

        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
            dayTxt.text = daySlider.value.ToString() + " 天";

        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
            dayTxt.text = daySlider.value.ToString() + " journée";

        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
            dayTxt.text = daySlider.value.ToString() + " Tag";

        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
            dayTxt.text = daySlider.value.ToString() + " Día";

        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
            dayTxt.text = daySlider.value.ToString() + " Dia";

        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
            dayTxt.text = daySlider.value.ToString() + " 日";

        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
            dayTxt.text = daySlider.value.ToString() + " Dzień";

        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
            dayTxt.text = daySlider.value.ToString() + " День";

        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            dayTxt.text = daySlider.value.ToString() + " Gün";

        }


        // Installment = amount / days × 1.2 + 10% of amount. For example, $1000 over 10 days gives
        // 1000 / 10 × 1.2 + 100 = 220.
        loaninstallmentValue = moneySlider.value / daySlider.value * 1.2f + (moneySlider.value * 0.1f);
        installmentTxt.text = "$" + loaninstallmentValue.ToString("F0");
    }



    public void Account()
    {
        transferController.SetBool("account", true);
    }

    public void Wallet()
    {
        transferController.SetBool("account", false);
    }

    public void AccountCard()
    {
        cardController.SetBool("bank", true);
    }
    public void Card()
    {
        cardController.SetBool("bank", false);
    }

    /// <summary>
    /// Moves the slider amount from 'money' to 'bankmoney'. The slider's maximum is 'money', so the
    /// amount is bounded by that balance as of the last frame.
    /// </summary>
    public void TransferToAccount()
    {
        PlayerPrefs.SetFloat("bankmoney", PlayerPrefs.GetFloat("bankmoney") + sendMoneyAccountSlider.value);
        PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") - sendMoneyAccountSlider.value);
        sendMoneyAccountSlider.value = 0;
    }

    public void TransferToWallet()
    {
        PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") + sendMoneyWalletSlider.value);
        PlayerPrefs.SetFloat("bankmoney", PlayerPrefs.GetFloat("bankmoney") - sendMoneyWalletSlider.value);
        sendMoneyWalletSlider.value = 0;
    }

    /// <summary>
    /// Moves the amount from 'cardmoney' to 'bankmoney', bounded by sendMoneyCardSlider's
    /// 'cardmoney' maximum.
    /// </summary>
    public void TransferToAccountToCard()
    {
        PlayerPrefs.SetFloat("bankmoney", PlayerPrefs.GetFloat("bankmoney") + sendMoneyCardSlider.value);
        PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - sendMoneyCardSlider.value);
        sendMoneyCardSlider.value = 0;
    }

    /// <summary>
    /// Moves the amount from 'bankmoney' to 'cardmoney', using the slider capped by 'bankmoney'.
    /// </summary>
    public void TransferToCard()
    {
        PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") + sendMoneyCardToAccountSlider.value);
        PlayerPrefs.SetFloat("bankmoney", PlayerPrefs.GetFloat("bankmoney") - sendMoneyCardToAccountSlider.value);
        sendMoneyCardToAccountSlider.value = 0;
    }

    public void GetALoan()
    {
        // The installment is truncated when stored as an int, so 219.9 becomes 219. Setting
        // loanday to the day count makes OnEnable show the loan as taken.
        PlayerPrefs.SetInt("loanprice", (int)loaninstallmentValue);
        PlayerPrefs.SetInt("loanday", (int)daySlider.value);
        PlayerPrefs.SetFloat("bankmoney", PlayerPrefs.GetFloat("bankmoney") + moneySlider.value);
        loanexpiresDate.text = PlayerPrefs.GetInt("loanday").ToString();
        getALoanBtn.interactable = false;
        loanTakedPanel.SetActive(true);
    }
}
