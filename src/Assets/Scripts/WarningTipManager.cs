/*
 * Singleton that shows a short animated warning text with a random clip from warningClips at 0.4
 * volume, then hides it after closeDelay seconds through Invoke.
 */
using UnityEngine;
using UnityEngine.UI;

public class WarningTipManager : MonoBehaviour
{
    public Animator tipAnim;
    public Text destTxt;
    public AudioClip[] warningClips;
    public static WarningTipManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowWarning(string desc, float closeDelay = 1.5f)
    {
        // While a warning is still showing, new ones are dropped rather than queued or replacing
        // the text.
        if (!tipAnim.GetBool("on"))
        {
            tipAnim.SetBool("on", true);
            destTxt.text = desc;
            Invoke("CloseWarning", closeDelay);
            AudioManager.Instance.PlaySound(warningClips[Random.Range(0, warningClips.Length)], 0.4f);
        }
    }

    private void CloseWarning()
    {
        tipAnim.SetBool("on", false);
    }
}
