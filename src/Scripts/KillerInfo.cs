/*
 * Kill-feed entry that hides itself four seconds after each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class KillerInfo : MonoBehaviour
{
    public Text killerTxt;
    public Text deadTxt;
    public Image killedWeaponImage;

    private void OnEnable()
    {
        Invoke("close", 4);
    }
    void close()
    {
        gameObject.SetActive(false);
    }
}
