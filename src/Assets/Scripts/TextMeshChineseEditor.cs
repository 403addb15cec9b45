/*
 * Inspector button that copies each entry's English text into its Chinese and Japanese fields,
 * overwriting them.
 */
using UnityEngine;
using NaughtyAttributes;
using TMPro;
public class TextMeshChineseEditor : MonoBehaviour
{
    public LanguageTextMeshPro[] alltexts;

    [Button("a")]
    public void A()
    {
        foreach(LanguageTextMeshPro _text in alltexts)
        {
            _text.chinese = _text.english;
            _text.japanese = _text.english;
        }
    }
}
