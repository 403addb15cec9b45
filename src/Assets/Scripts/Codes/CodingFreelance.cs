/*
 * Runs a five-round code-hunting freelance job. GenerateCode builds a random 4 to 6 character code
 * and hides its characters one by one inside a random sample text, which CodeShowing then types
 * out. On Enter, Update checks the player's "Code " + code entry. CheckNextJob then scores the
 * round, moves on, and after round five pays a share of jobFinishPrice into the saved "cardmoney"
 * balance. JobStarted runs first to reset the counters and set the price.
 */
using System.Collections;
using System.Collections.Generic;
using NaughtyAttributes;
using UnityEngine;
using UnityEngine.UI;

public class CodingFreelance : MonoBehaviour
{
    string[] Alphabet = new string[]
        { "A", "B", "C", "D", "E", "F", "G", "H", "J", "K", "M", "N", "O", "P", "R", "S", "T", "U", "V", "W", "X", "Y", "Z", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

    /// <summary>
    /// Current round, from 1 to 5; reaching 6 ends the job.
    /// </summary>
    public int jobNumber = 1;

    public Text[] allSamples;

    public Text codeShowingTxt;

    public string currentCode;

    private int _randSubStringCount;
    public InputField codeinput;

    public GameObject accessGranted;
    public GameObject accessDenied;
    public GameObject finishJob;

    public Text jobCountTxt;

    /// <summary>
    /// Number of rounds answered correctly, counted in CheckNextJob; it decides the payout share.
    /// </summary>
    public int corretJobNumber;
    public int jobFinishPrice;

    public Text jobFinishMoneyTxt;

    public GameObject noMoneyObj;

    public GameObject tutorial;

    public CodeShowing codeShowing;

    /// <summary>
    /// The tutorial is shown again every time this object is enabled.
    /// </summary>
    private void OnEnable()
    {
        tutorial.SetActive(true);
    }

    public void JobStarted(int _jobFinishPrice)
    {
        jobNumber = 1;
        corretJobNumber = 0;
        finishJob.SetActive(false);
        noMoneyObj.SetActive(false);
        GenerateCode();
        jobFinishPrice = _jobFinishPrice;
    }

    private void Update()
    {
        jobCountTxt.text = jobNumber + "/5";

        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (codeinput.interactable && !string.IsNullOrEmpty(codeinput.text))
            {
                // The match is exact and case-sensitive: for the code "K7PA", only "Code K7PA" is
                // accepted.
                if (codeinput.text == "Code " + currentCode)
                {
                    accessGranted.SetActive(true);
                    // Disabling the field blocks further Enter submissions during the one-second
                    // check.
                    codeinput.interactable = false;
                    StartCoroutine(CheckNextJob());
                }
                else
                {
                    // A wrong answer costs the round only when it starts with "Code ". Shorter or
                    // differently prefixed input just shows a warning and leaves the round open.
                    if (codeinput.text.Length > 4)
                    {
                        if (codeinput.text.Substring(0, 5) != "Code ")
                        {
                            WarningTipManager.Instance.ShowWarning("The entered key must start with \"Code \"", 3f);
                           
                        }
                        else
                        {
                            accessDenied.SetActive(true);
                            codeinput.interactable = false;
                            StartCoroutine(CheckNextJob());
                        }
                    }
                    else
                    {
                        WarningTipManager.Instance.ShowWarning("The entered key must start with \"Code \"", 3f);
                    }
                 

                }
            }
        }
    }

    IEnumerator CheckNextJob()
    {
        yield return new WaitForSeconds(1f);

        // An active granted panel is what marks the round as correct, so it must still be showing
        // when this runs.
        if (accessGranted.activeInHierarchy)
        {
            corretJobNumber++;
        }

        accessDenied.SetActive(false);
        accessGranted.SetActive(false);

        jobNumber++;
        codeinput.text = string.Empty;

        if (jobNumber > 5)
        {
            finishJob.SetActive(true);

            // Payout share by correct rounds: 5 pays in full, 4 pays 75%, 3 pays 65%, 2 pays 45%,
            // 1 pays 25%, and 0 pays nothing. Example: a price of 50 with 3 correct adds 32.5 and
            // shows "$32.50".
            if (corretJobNumber >= 1)
            {
                noMoneyObj.SetActive(false);
                float finishPrice = 0;
                if (corretJobNumber == 5)
                {
                    PlayerPrefs.SetFloat("cardmoney",PlayerPrefs.GetFloat("cardmoney") + jobFinishPrice);
                    finishPrice = jobFinishPrice;
                }

                if (corretJobNumber == 4)
                {
                    PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") + (jobFinishPrice - (jobFinishPrice * 0.25f)));
                    finishPrice = jobFinishPrice - (jobFinishPrice * 0.25f);
                }

                if (corretJobNumber == 3)
                {
                    PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") + (jobFinishPrice - (jobFinishPrice * 0.35f)));
                    finishPrice = jobFinishPrice - (jobFinishPrice * 0.35f);
                }

                if (corretJobNumber == 2)
                {
                    PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") + (jobFinishPrice - (jobFinishPrice * 0.55f)));
                    finishPrice = jobFinishPrice - (jobFinishPrice * 0.55f);
                }

                if (corretJobNumber == 1)
                {
                    PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") + (jobFinishPrice - (jobFinishPrice * 0.75f)));
                    finishPrice = jobFinishPrice - (jobFinishPrice * 0.75f);
                }

                jobFinishMoneyTxt.text = "$" + finishPrice.ToString("F2");
            }
            else
            {
                noMoneyObj.SetActive(true);
            }
        }
        else
        {
            GenerateCode();
        }
    }

    [Button("Generate Code")]
    public void GenerateCode()
    {
        codeinput.interactable = true;
        currentCode = string.Empty;
        // Integer Random.Range excludes its upper bound, so the code length is 4, 5 or 6.
        int lenght = Random.Range(4, 7);
        for (int i = 0; i < lenght; i++)
        {
            currentCode += Alphabet[Random.Range(0, Alphabet.Length)];
        }

        char[] charsList = currentCode.ToCharArray();

        string sampleText = allSamples[Random.Range(0, allSamples.Length)].text;

        // Each character is inserted at a random offset from a rising window (0–29, 30–59, and so
        // on), counted in the already modified text, so the characters appear in code order. The
        // sample must be at least as long as each offset drawn, up to 219 for the sixth character,
        // or Substring throws.
        for (int i = 0; i < charsList.Length; i++)
        {
            if (i == 0)
            {
                _randSubStringCount = Random.Range(0, 30);
            }
            if (i == 1)
            {
                _randSubStringCount = Random.Range(30, 60);
            }
            if (i == 2)
            {
                _randSubStringCount = Random.Range(60, 90);
            }
            if (i == 3)
            {
                _randSubStringCount = Random.Range(90, 120);
            }
            if (i == 4)
            {
                _randSubStringCount = Random.Range(120, 180);
            }
            if (i == 5)
            {
                _randSubStringCount = Random.Range(180, 220);
            }
            if (i == 6)
            {
                _randSubStringCount = Random.Range(220, 300);
            }

            string substring = sampleText.Substring(0, _randSubStringCount) + charsList[i].ToString();

            sampleText = substring + sampleText.Substring(_randSubStringCount, sampleText.Length - _randSubStringCount);

            codeShowingTxt.text = sampleText;
        }

        codeShowing.LetterToLetter();
    }
}
