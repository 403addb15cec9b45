/*
 * Runs a page for hiring moderators. The workers slider sets a price of $5 per worker,
 * SignAggrement charges that price from the "cardmoney" pref and records the agreement, and
 * Sleeped counts down a four-day cycle that raises a recurring bill through BillManager. The ban
 * slider picks which single entry of banInfos is visible. The agreement lives both in fields
 * (workingDays and the agreed counts) and in PlayerPrefs, and LoadGame copies the saved values
 * back into the fields and sliders. Update redraws the money, count and price texts every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorkersPage : MonoBehaviour
{
    public Slider workersCountSlider;
    public Slider banSlider;
    public Text workersCountTxt;
    public Text billPriceTxt;
    public GameObject[] banInfos;
    public Text cardmoneyTxt;
    /// <summary>
    /// Days left in the current agreement cycle: 4 right after signing or billing, 0 when no
    /// agreement runs. It is mirrored to the "workingdaysformod" pref.
    /// </summary>
    public int workingDays;
    public GameObject modsWorksInfo;
    /// <summary>
    /// Worker count fixed at signing. Sleeped bills from this value, not from the live slider, so
    /// moving the slider afterwards does not change the bill.
    /// </summary>
    public int workersAggrementCount;
    public int banInfoAggrementcount;


    private void OnEnable()
    {
        // Brings the visible ban info in line with the slider each time the page is shown.
        ChangedBanInfo();
    }
    private void Update()
    {
        cardmoneyTxt.text = "$" + PlayerPrefs.GetFloat("cardmoney").ToString("F1");
        workersCountTxt.text = workersCountSlider.value.ToString("F0");
        // Price is the worker count times $5, e.g. a slider value of 3 shows "$15".
        billPriceTxt.text = "$" + (workersCountSlider.value * 5);

        // Reads the live slider value, so the info hides when the slider is moved to 0 even while
        // an agreement is running.
        if(workingDays > 0 && workersCountSlider.value > 0)
        {
            modsWorksInfo.SetActive(true);
        }
        else
        {
            modsWorksInfo.SetActive(false);
        }
    }

    public void SignAggrement()
    {

        // Signing is refused while workingDays is 4 or more, which is its value just after a
        // signing or just after a billing sleep. The next Sleeped call drops it to 3 and allows
        // signing again.
        if(workingDays < 4)
        {
            if (PlayerPrefs.GetFloat("cardmoney") >= workersCountSlider.value * 5)
            {
                // Charges the full price up front, e.g. 3 workers take 15 from cardmoney.
                PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - (workersCountSlider.value * 5));
                AudioManager.Instance.PlaySound(AudioManager.Instance.cashRegister);
                PlayerPrefs.SetFloat("workerscountslider", workersCountSlider.value);
                PlayerPrefs.SetFloat("baninfo", banSlider.value);
                // Starting the cycle at 4 gives three plain sleeps before the fourth one bills.
                workingDays = 4;
                PlayerPrefs.SetInt("workingdaysformod", workingDays);
                workersAggrementCount = (int)workersCountSlider.value;
                banInfoAggrementcount = (int)banSlider.value;
            }
            else
            {
                // The warning text is picked by the "language" pref from ten languages. Any other
                // value shows no warning at all.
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
        }
        else
        {
            // Same language lookup, here for the signing cooldown message.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("I have to wait 1 day to sign an agreement again", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("我必须等待1天才能再次签署协议", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Je dois attendre 1 jour pour signer à nouveau un accord", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Ich muss 1 Tag warten, um eine Vereinbarung erneut zu unterzeichnen", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("Tengo que esperar 1 día para volver a firmar un acuerdo.", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Tenho que esperar 1 dia para assinar um acordo novamente", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("もう一度契約書に署名するまで1日待つ必要があります", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Na ponowne podpisanie umowy muszę czekać 1 dzień", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Мне нужно ждать 1 день, чтобы снова подписать договор", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Tekrar bir anlaşma imzalamak için 1 gün beklemem gerekiyor", 1.5f);
            }
        }

            
    }


    public void ChangedBanInfo()
    {
        // Hides every entry first so that only the selected one stays visible.
        foreach(GameObject myList in banInfos)
        {
            myList.SetActive(false);
        }

        // The slider value is truncated to an index, so it has to stay within 0 to banInfos.Length
        // - 1.
        banInfos[(int)banSlider.value].SetActive(true);
    }

    public void Sleeped()
    {
        // Counts down only while an agreement is running with at least one worker.
        if(workingDays > 0 && workersAggrementCount > 0)
        {
            workingDays -= 1;
            // Worked cycle: 4 → 3 → 2 → 1 → 0 over four sleeps. On reaching 0 it resets to 4 and
            // bills workersAggrementCount × 5, e.g. 3 workers give a bill of 15 every fourth
            // sleep.
            if(workingDays <= 0)
            {
                workingDays = 4;
                BillManager.Instance.GenerateBill("Moderators", workersAggrementCount * 5, 3);
            }
            PlayerPrefs.SetInt("workingdaysformod", workingDays);
        }else
        {
            // With no running agreement or zero agreed workers, the cycle is cleared. For example,
            // signing with the slider at 0 ends on the next sleep without any bill.
            workingDays = 0;
            PlayerPrefs.SetInt("workingdaysformod", workingDays);
        }
    }

    public void LoadGame()
    {
        // Missing keys read as 0, so a fresh save starts with no agreement.
        workingDays = PlayerPrefs.GetInt("workingdaysformod");
        workersCountSlider.value = PlayerPrefs.GetFloat("workerscountslider");
        banSlider.value = PlayerPrefs.GetFloat("baninfo");
        // Agreed counts come from the restored slider values, which are the ones stored at
        // signing.
        workersAggrementCount = (int)workersCountSlider.value;
        banInfoAggrementcount = (int)banSlider.value;
    }
}
