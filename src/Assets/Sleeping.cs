/*
 * Shows a random tip line on a Text while enabled, picking from the string array that matches the
 * saved "language" value and replacing it roughly every two seconds. OnEnable sets the first line
 * at once and restarts the cycle; Update and NewTxt then pass the newInfo flag back and forth so
 * only one delayed NewTxt call is pending at a time. A language value outside the ten handled
 * names leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sleeping : MonoBehaviour
{
    /// <summary>
    /// One array per language; the array chosen for the saved language must be non-empty, since the
    /// index is drawn from 0 to Length minus one.
    /// </summary>
    public string[] sleepingInfoTxt;
    public string[] sleepingInfoTxtChinese;
    public string[] sleepingInfoTxtFrench;
    public string[] sleepingInfoTxtGerman;
    public string[] sleepingInfoTxtSpanish;
    public string[] sleepingInfoTxtPortugal;
    public string[] sleepingInfoTxtJapanese;
    public string[] sleepingInfoTxtPolish;
    public string[] sleepingInfoTxtRussian;
    public string[] sleepingInfoTxtTurkish;


    public Text sleepingtxt;

    /// <summary>
    /// True means a delayed NewTxt call should be scheduled on the next Update; it starts true so
    /// the first enable schedules one.
    /// </summary>
    public bool newInfo = true;

    private void OnEnable()
    {
        // Cancelling any pending NewTxt before resetting the flag keeps a call left from an
        // earlier enable from running alongside the new one.
        CancelInvoke("NewTxt");
        newInfo = true;

        if (PlayerPrefs.GetString("language") == "english")
        {
            // Random.Range with int arguments excludes the upper bound, so any entry can be chosen
            // but never one past the end.
            sleepingtxt.text = sleepingInfoTxt[Random.Range(0, sleepingInfoTxt.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
            sleepingtxt.text = sleepingInfoTxtChinese[Random.Range(0, sleepingInfoTxtChinese.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
            sleepingtxt.text = sleepingInfoTxtFrench[Random.Range(0, sleepingInfoTxtFrench.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
            sleepingtxt.text = sleepingInfoTxtGerman[Random.Range(0, sleepingInfoTxtGerman.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
            sleepingtxt.text = sleepingInfoTxtSpanish[Random.Range(0, sleepingInfoTxtSpanish.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
            sleepingtxt.text = sleepingInfoTxtPortugal[Random.Range(0, sleepingInfoTxtPortugal.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
            sleepingtxt.text = sleepingInfoTxtJapanese[Random.Range(0, sleepingInfoTxtJapanese.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
            sleepingtxt.text = sleepingInfoTxtPolish[Random.Range(0, sleepingInfoTxtPolish.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
            sleepingtxt.text = sleepingInfoTxtRussian[Random.Range(0, sleepingInfoTxtRussian.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            sleepingtxt.text = sleepingInfoTxtTurkish[Random.Range(0, sleepingInfoTxtTurkish.Length)];
        }
    }

    private void Update()
    {
        // Clearing the flag right after Invoke stops a new call being scheduled every frame;
        // NewTxt sets it back once it has run.
        if (newInfo == true)
        {
            Invoke("NewTxt", 2);
            newInfo = false;
        }
    }

    /// <summary>
    /// Repeats the language lookup from OnEnable, then sets newInfo so Update schedules the next
    /// change two seconds later.
    /// </summary>
    void NewTxt()
    {
        if (PlayerPrefs.GetString("language") == "english")
        {
            sleepingtxt.text = sleepingInfoTxt[Random.Range(0, sleepingInfoTxt.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
            sleepingtxt.text = sleepingInfoTxtChinese[Random.Range(0, sleepingInfoTxtChinese.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
            sleepingtxt.text = sleepingInfoTxtFrench[Random.Range(0, sleepingInfoTxtFrench.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
            sleepingtxt.text = sleepingInfoTxtGerman[Random.Range(0, sleepingInfoTxtGerman.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
            sleepingtxt.text = sleepingInfoTxtSpanish[Random.Range(0, sleepingInfoTxtSpanish.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
            sleepingtxt.text = sleepingInfoTxtPortugal[Random.Range(0, sleepingInfoTxtPortugal.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
            sleepingtxt.text = sleepingInfoTxtJapanese[Random.Range(0, sleepingInfoTxtJapanese.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
            sleepingtxt.text = sleepingInfoTxtPolish[Random.Range(0, sleepingInfoTxtPolish.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
            sleepingtxt.text = sleepingInfoTxtRussian[Random.Range(0, sleepingInfoTxtRussian.Length)];
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            sleepingtxt.text = sleepingInfoTxtTurkish[Random.Range(0, sleepingInfoTxtTurkish.Length)];
        }
        // Without this line the text would change only once per enable.
        newInfo = true;
    }
}
