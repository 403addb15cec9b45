/*
 * Shows up to three key-and-description tips. Each tip is driven by its own Animator's "on" flag,
 * and the tips are reached through the static Instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;
public class TipManager : MonoBehaviour
{
    public Animator tipAnim;
    public Animator tipAnim2;
    public Animator tipAnim3;
    public Text keyTxt;
    public Text destTxt;
    public Text key2Txt;
    public Text key3Txt;
    public Text dest2Txt;
    public Text dest3Txt;
    public static TipManager Instance;
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Calling a show method again while that tip is open only replaces its text.
    /// </summary>
    public void ShowTip(string key, string desc)
    {
        tipAnim.SetBool("on", true);
        keyTxt.text = key;
        destTxt.text = desc;
    }

    public void ShowTip2(string key, string desc)
    {
        tipAnim2.SetBool("on", true);
        key2Txt.text = key;
        dest2Txt.text = desc;
    }

    public void ShowTip3(string key, string desc)
    {
        tipAnim3.SetBool("on", true);
        key3Txt.text = key;
        dest3Txt.text = desc;
    }

    public void CloseShowTip3()
    {
        tipAnim3.SetBool("on", false);
    }

    public void CloseShowTip2()
    {
        tipAnim2.SetBool("on", false);
    }

    /// <summary>
    /// Closes all three slots. The first slot has no close method of its own, so this is the only
    /// way to hide it.
    /// </summary>
    public void CloseTip()
    {
        tipAnim.SetBool("on", false);
        tipAnim2.SetBool("on", false);
        tipAnim3.SetBool("on", false);
    }

}
