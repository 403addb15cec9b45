/*
 * Shows one of ten per-language strings on a TextMeshPro label, picked by the "language" key in
 * PlayerPrefs. Reset fills in the label reference and seeds the english field from the label's
 * current text. Start applies the stored language once. SetLanguage repeats the same choice so a
 * caller can refresh the label after the key changes. A key that matches none of the ten names
 * leaves the text exactly as it was.
 */
using UnityEngine;
using TMPro;

public class LanguageTextMeshPro : MonoBehaviour
{
    /// <summary>
    /// Label to rewrite; Reset fills it from a TMP_Text on the same GameObject.
    /// </summary>
    public TMP_Text txt;
    [Space(10)]
    public string english;
    public string chinese;
    public string french;
    public string german;
    public string spanish;
    public string portuguese;
    public string japanese;
    public string polish;
    public string russian;
    public string turkish;

    /// <summary>
    /// Runs when the component is added or reset in the editor. If no TMP_Text is on the object,
    /// GetComponent returns null and reading txt.text fails.
    /// </summary>
    private void Reset()
    {
        txt = GetComponent<TMP_Text>();
        english = txt.text;
    }

    void Start()
    {
        // Comparisons are exact and case-sensitive, so a key like "English" or an empty key
        // matches no branch and keeps the authored text.
        if(PlayerPrefs.GetString("language") == "english")
        {
            txt.text = english;

        }
        else if(PlayerPrefs.GetString("language") == "chinese")
        {
            txt.text = chinese;
        }
        else if(PlayerPrefs.GetString("language") == "french")
        {
            txt.text = french;
        }
        else if(PlayerPrefs.GetString("language") == "german")
        {
            txt.text = german;
        }
        else if(PlayerPrefs.GetString("language") == "spanish")
        {
            txt.text = spanish;
        }
        else if(PlayerPrefs.GetString("language") == "portuguese")
        {
            txt.text = portuguese;
        }
        else if(PlayerPrefs.GetString("language") == "japanese")
        {
            txt.text = japanese;
        }
        else if(PlayerPrefs.GetString("language") == "polish")
        {
            txt.text = polish;
        }
        else if(PlayerPrefs.GetString("language") == "russian")
        {
            txt.text = russian;
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            txt.text = turkish;
        }
    }

    /// <summary>
    /// Same mapping as Start. MenuGameManager calls this on every registered label after the
    /// language key changes, so the label switches without reloading.
    /// </summary>
    public void SetLanguage()
    {
        if (PlayerPrefs.GetString("language") == "english")
        {
            txt.text = english;

        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
            txt.text = chinese;
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
            txt.text = french;
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
            txt.text = german;
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
            txt.text = spanish;
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
            txt.text = portuguese;
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
            txt.text = japanese;
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
            txt.text = polish;
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
            txt.text = russian;
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            txt.text = turkish;
        }
    }
}
