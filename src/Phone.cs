/*
 * Shows one message in a large panel: OpenBigMessage fills the sender and content texts and marks
 * the message as read. Awake sets Instance, and the last Phone to wake wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class Phone : MonoBehaviour
{
    public static Phone Instance;
    public GameObject bigMessagePanel;
    public Text senderTxt;
    public Text contentTxt;

    void Awake()
    {
        Instance = this;
    }

    public void OpenBigMessage(Message message)
    {
        bigMessagePanel.SetActive(true);
        senderTxt.text = message.senderName;
        contentTxt.text = message.content;
        message.isReaded = true;
    }
}
