/*
 * Inspector button that converts the assigned Text's content to lowercase in place.
 */
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;

public class StringChangeToLower : MonoBehaviour
{
    public Text txt;

    public void OnEnable()
    {
       
    }
    [Button("Generate")]
    public void Generate()
    {
        txt.text = txt.text.ToLower();
    }
}
