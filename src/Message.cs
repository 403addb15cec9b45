/*
 * Represents one phone message row. SetMessage stores the sender and body and shows a truncated
 * preview. OpenBigMessage passes this row to Phone to show in full, hides the unread dot and plays
 * the phone click through PhoneManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Message : MonoBehaviour
{
    public Text senderTxt;
    public Text contentTxt;
    public string senderName;
    public string content;
    public bool isReaded;
    public GameObject readedDot;

    public void SetMessage(string _senderName,string _content)
    {
        senderName = _senderName;
        content = _content;

        senderTxt.text = senderName;

        // Example: a 45-character body shows its first 30 characters plus "..."; a shorter one
        // shows the whole body plus "...".
        if (content.Length >= 30)
        {
            contentTxt.text = content.Substring(0, 30) + "...";
        }
        else
        {
            contentTxt.text = content.Substring(0, content.Length) + "...";
        }
    }

    public void OpenBigMessage()
    {
        Phone.Instance.OpenBigMessage(this);
        readedDot.SetActive(false);
        PhoneManager.Instance.PhoneButtonClick();
    }
}
