/*
 * Replaces the showedName of an ItemInfo with the string entered for the language saved under
 * "language" in PlayerPrefs. Start applies the choice once, and SetLanguage repeats it whenever
 * called. A saved value that matches none of the ten fields leaves showedName unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageTextItemInfo : MonoBehaviour
{
    /// <summary>
    /// The item whose showedName is replaced; Reset fills this from the same GameObject.
    /// </summary>
    public ItemInfo txt;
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
    /// Runs in the editor when the component is added or reset. It needs an ItemInfo on the same
    /// object and copies its current showedName into english, so the English field starts as the
    /// name already set on the item.
    /// </summary>
    void Reset()
    {
        txt = GetComponent<ItemInfo>();
        english = txt.showedName;
    }
    /// <summary>
    /// Applies the saved language once at startup; the keys and branch order are the same as in
    /// SetLanguage.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetString("language") == "english")
        {
            txt.showedName = english;
        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
            txt.showedName = chinese;
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
            txt.showedName = french;
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
            txt.showedName = german;
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
            txt.showedName = spanish;
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
            txt.showedName = portuguese;
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
            txt.showedName = japanese;
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
            txt.showedName = polish;
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
            txt.showedName = russian;
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            txt.showedName = turkish;
        }
    }
    /// <summary>
    /// Call after the language preference changes so the item's displayed name follows without
    /// reloading; it repeats the same choice as Start.
    /// </summary>
    public void SetLanguage()
    {
        if (PlayerPrefs.GetString("language") == "english")
        {
            txt.showedName = english;
        }
        else if (PlayerPrefs.GetString("language") == "chinese")
        {
            txt.showedName = chinese;
        }
        else if (PlayerPrefs.GetString("language") == "french")
        {
            txt.showedName = french;
        }
        else if (PlayerPrefs.GetString("language") == "german")
        {
            txt.showedName = german;
        }
        else if (PlayerPrefs.GetString("language") == "spanish")
        {
            txt.showedName = spanish;
        }
        else if (PlayerPrefs.GetString("language") == "portuguese")
        {
            txt.showedName = portuguese;
        }
        else if (PlayerPrefs.GetString("language") == "japanese")
        {
            txt.showedName = japanese;
        }
        else if (PlayerPrefs.GetString("language") == "polish")
        {
            txt.showedName = polish;
        }
        else if (PlayerPrefs.GetString("language") == "russian")
        {
            txt.showedName = russian;
        }
        else if (PlayerPrefs.GetString("language") == "turkish")
        {
            txt.showedName = turkish;
        }
    }
}
