/*
 * Fills a three-slot kill feed. Each kill goes into the first KillerInfo slot that is not active.
 * When all three slots are showing, slot 1 is overwritten and its timer restarted. Names are
 * coloured by team: if killerIsT, the killer gets tColor and the victim CtColor; otherwise the two
 * colours are swapped.
 */
using UnityEngine;
using UnityEngine.UI;
public class KillerInfoManager : MonoBehaviour
{

    public Color tColor;
    public Color CtColor;
    public KillerInfo killerInfo1;
    public KillerInfo killerInfo2;
    public KillerInfo killerInfo3;

    public void ShowMyInfo(string killerName, string deadName, bool killerIsT)
    {
        // The literal "player" stands for the local player and is replaced by the nickname saved
        // under "blendernickname".
        if (killerName == "player")
        {
            killerName = PlayerPrefs.GetString("blendernickname");
        }
        if (!killerInfo1.gameObject.activeInHierarchy)
        {
            // Enabling the slot runs KillerInfo.OnEnable, which schedules its close after four
            // seconds.
            killerInfo1.gameObject.SetActive(true);

            killerInfo1.killerTxt.text = killerName;
            killerInfo1.deadTxt.text = deadName;
            if (killerIsT)
            {
                killerInfo1.killerTxt.color = tColor;
                killerInfo1.deadTxt.color = CtColor;
            }
            else
            {
                killerInfo1.killerTxt.color = CtColor;
                killerInfo1.deadTxt.color = tColor; 
            }
        }
        else if (!killerInfo2.gameObject.activeInHierarchy)
        {
            killerInfo2.gameObject.SetActive(true);

            killerInfo2.killerTxt.text = killerName;
            killerInfo2.deadTxt.text = deadName;
            if (killerIsT)
            {
                killerInfo2.killerTxt.color = tColor;
                killerInfo2.deadTxt.color = CtColor;
            }
            else
            {
                killerInfo2.killerTxt.color = CtColor;
                killerInfo2.deadTxt.color = tColor;
            }
        }
        else if (!killerInfo3.gameObject.activeInHierarchy)
        {
            killerInfo3.gameObject.SetActive(true);

            killerInfo3.killerTxt.text = killerName;
            killerInfo3.deadTxt.text = deadName;
            if (killerIsT)
            {
                killerInfo3.killerTxt.color = tColor;
                killerInfo3.deadTxt.color = CtColor;
            }
            else
            {
                killerInfo3.killerTxt.color = CtColor;
                killerInfo3.deadTxt.color = tColor;
            }
        }
        else
        {
            // Slot 1 is already active here, so SetActive(true) does not run OnEnable again.
            // CancelInvoke drops the pending close and the new Invoke gives the new entry a full
            // four seconds.
            killerInfo1.gameObject.SetActive(true);
            killerInfo1.CancelInvoke();
            killerInfo1.Invoke("close", 4);

            killerInfo1.killerTxt.text = killerName;
            killerInfo1.deadTxt.text = deadName;
            if (killerIsT)
            {
                killerInfo1.killerTxt.color = tColor;
                killerInfo1.deadTxt.color = CtColor;
            }
            else
            {
                killerInfo1.killerTxt.color = CtColor;
                killerInfo1.deadTxt.color = tColor;
            }
        }
    }
}
