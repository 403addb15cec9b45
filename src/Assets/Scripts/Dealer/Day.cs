/*
 * Fills one day entry: it writes the day number and, based on the stream flag, shows the approved
 * or declined marker and tints the image green or red.
 */
using UnityEngine;
using UnityEngine.UI;

public class Day : MonoBehaviour
{
    public Text dayTxt;
    public GameObject dayApproved;
    public GameObject dayDeclined;
    public Image dayImage;
    public Color redColor;
    public Color greenColor;

    public void SetDay(int dayCount, bool streamisopened)
    {
        dayTxt.text = dayCount.ToString();


        if(streamisopened == true)
        {
            dayApproved.SetActive(true);
            dayDeclined.SetActive(false);
            dayImage.color = greenColor;
        }
        else
        {
            dayApproved.SetActive(false);
            dayDeclined.SetActive(true);
            dayImage.color = redColor;
        }
    }
}
