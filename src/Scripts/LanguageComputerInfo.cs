/*
 * Replaces the computerInfo string on a ComputerInfo component with the string entered for the
 * language saved under "language" in PlayerPrefs. Start applies the choice once, and SetLanguage
 * repeats it on demand. A saved value that matches none of the ten fields leaves computerInfo
 * unchanged.
 */
using UnityEngine;

public class LanguageComputerInfo : MonoBehaviour
{
    /// <summary>
    /// The component whose computerInfo is replaced; Reset fills this from the same GameObject.
    /// </summary>
    public ComputerInfo txt;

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
    /// Unity calls Reset in the editor when the component is added or reset. It needs a
    /// ComputerInfo on the same object and copies that object's current text into english, so the
    /// English field starts as the authored text.
    /// </summary>
    void Reset()
    {
        txt = GetComponent<ComputerInfo>();
        english = txt.computerInfo;
    }
    /// <summary>
    /// Applies the saved language once at startup; the branch order and keys are the same as in
    /// SetLanguage.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetString("language") == "english")
        {
            txt.computerInfo = english;
        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
            txt.computerInfo = chinese;
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
            txt.computerInfo = french;
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
            txt.computerInfo = german;
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
            txt.computerInfo = spanish;
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
            txt.computerInfo = portuguese;
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
            txt.computerInfo = japanese;
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
            txt.computerInfo = polish;
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
            txt.computerInfo = russian;
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            txt.computerInfo = turkish;
        }
    }
    /// <summary>
    /// Call this after the language preference changes so the info text follows without reloading
    /// the scene; it repeats exactly the same choice as Start.
    /// </summary>
    public void SetLanguage()
    {
        if (PlayerPrefs.GetString("language") == "english")
        {
            txt.computerInfo = english;
        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
            txt.computerInfo = chinese;
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
            txt.computerInfo = french;
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
            txt.computerInfo = german;
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
            txt.computerInfo = spanish;
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
            txt.computerInfo = portuguese;
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
            txt.computerInfo = japanese;
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
            txt.computerInfo = polish;
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
            txt.computerInfo = russian;
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            txt.computerInfo = turkish;
        }
    }
}
