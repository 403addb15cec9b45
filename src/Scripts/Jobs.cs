/*
 * Runs the coding-freelance job board. On Start every CodingJob offer is set up and shown, and
 * each frame the card balance stored in PlayerPrefs "cardmoney" is written to a label.
 * TakeCodingJob charges an offer's entrance fee against that balance, hides the offer, swaps the
 * job list for the coding panel and passes the fee on to CodingFreelance. BackJobListToCoding
 * swaps the two panels back.
 */
using UnityEngine;
using UnityEngine.UI;
public class Jobs : MonoBehaviour
{

    public GameObject jobs;
    public GameObject codingJobs;
    public CodingFreelance codingFreelance;
    public CodingJob[] _codingJobs;
    public Text moneyTxt;
    void Start()
    {
        SetAllJobs();
    }


    /// <summary>
    /// Reactivates every offer, including any that TakeCodingJob hid earlier.
    /// </summary>
    public void SetAllJobs()
    {
        foreach(CodingJob job in _codingJobs)
        {
            job.SetJob();
            job.gameObject.SetActive(true);
        }
    }

    void Update()
    {
        // Reads the balance every frame, so any change made elsewhere shows at once; 12.5 shows as
        // "$12.50".
        moneyTxt.text = "$" + PlayerPrefs.GetFloat("cardmoney").ToString("F2");
    }
    public void BackJobListToCoding()
    {
        jobs.SetActive(true);
        codingJobs.SetActive(false);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }
    /// <summary>
    /// The check uses &gt;=, so a balance of exactly the fee is accepted: 50 against a fee of 50
    /// leaves 0.
    /// </summary>
    public void TakeCodingJob(int entranceFee, int fee, GameObject jobObject)
    {
        if (PlayerPrefs.GetFloat("cardmoney") >= entranceFee)
        {
            jobObject.SetActive(false);
            jobs.SetActive(false);
            codingJobs.SetActive(true);
            codingFreelance.JobStarted(fee);
            // The balance is reread and reduced only after the panels have switched and JobStarted
            // has been called.
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - entranceFee);
        }
        else
        {
            // With too little money, a warning is shown for 1.5 seconds in the saved language; a
            // value that matches no branch shows nothing.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("You don't have enough entry fees to start work", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("您没有足够的入门费来开始工作", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Vous n'avez pas assez de frais d'entrée pour commencer à travailler", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Sie haben nicht genügend Startgebühren, um mit der Arbeit zu beginnen", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No tiene suficientes tarifas de entrada para comenzar a trabajar", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Você não tem taxas de inscrição suficientes para começar a trabalhar", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("あなたは仕事を始めるのに十分な入場料を持っていません", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Nie masz wystarczających opłat za wejście, aby rozpocząć pracę", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Вам не хватает вступительных взносов для начала работы", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("İşe başlamak için yeterli giriş ücretiniz yok", 1.5f);
            }
        }
        // The click sound plays whether or not the job was taken.
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }
}
