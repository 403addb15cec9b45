/*
 * A ScriptableObject asset that describes one decision card: a sprite, a question and left and
 * right answer texts in ten languages, and four integer values for each answer. It holds data only
 * and has no logic.
 */
using NaughtyAttributes;
using UnityEngine;

[CreateAssetMenu(fileName = "DecisionCard")]
public class DecisionCard : ScriptableObject
{
    /// <summary>
    /// NaughtyAttributes draws a 128×128 preview of the sprite in the inspector.
    /// </summary>
    [ShowAssetPreview(128, 128)]
    public Sprite cardSprite;
    //================================================================
    public string askEnglish;
    /// <summary>
    /// These fields, together with askEnglish, hold the card's question, one per language. The
    /// answer fields below follow the same language order.
    /// </summary>
    public string askChinese;
    public string askFrench;
    public string askGerman;
    public string askSpanish;
    public string askPortuguese;
    public string askJapanese;
    public string askPolish;
    public string askRussian;
    public string askTurkish;

    //================================================================
    public string leftAnswerEnglish;
    public string leftAnswerChinese;
    public string leftAnswerFrench;
    public string leftAnswerGerman;
    public string leftAnswerSpanish;
    public string leftAnswerPortuguese;
    public string leftAnswerJapanese;
    public string leftAnswerPolish;
    public string leftAnswerRussian;
    public string leftAnswerTurkish;

    //================================================================
    public string rightAnswerEnglish;
    public string rightAnswerChinese;
    public string rightAnswerFrench;
    public string rightAnswerGerman;
    public string rightAnswerSpanish;
    public string rightAnswerPortuguese;
    public string rightAnswerJapanese;
    public string rightAnswerPolish;
    public string rightAnswerRussian;
    public string rightAnswerTurkish;
    //================================================================
    public int leftfun;
    public int leftliar;
    public int leftquality;
    public int leftcommunity;

    //================================================================
    public int rightfun;
    public int rightliar;
    public int rightquality;
    public int rightcommunity;

}
