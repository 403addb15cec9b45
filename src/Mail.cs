/*
 * Represents one mail entry. SetMail fills both name labels, the body and a short preview.
 * OpenContent and CloseContent toggle the content panel and the animator's "open" bool; opening
 * also marks the mail read, which MailManager counts. DeleteMail unregisters the entry from
 * MailManager before destroying it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mail : MonoBehaviour
{
    public Text nameTxt;
    public Text name2Txt;
    public Text shortinfoTxt;
    public Text contentTxt;
    public GameObject contentPanel;
    public Animator mailAnim;
    public bool isReaded;

    public void OpenContent()
    {
        contentPanel.SetActive(true);
        mailAnim.SetBool("open", true);
        isReaded = true;
    }

    public void CloseContent()
    {
        contentPanel.SetActive(false);
        mailAnim.SetBool("open", false);
    }

    public void DeleteMail()
    {
        MailManager.Instance.DeleteMail(this);
        Destroy(gameObject);
    }

    public void SetMail(string name,string content)
    {
        nameTxt.text = name;
        name2Txt.text = name;
        contentTxt.text = content;

        // Preview example: a 10-character body shows its first 5 characters plus "...."; a
        // 40-character body shows its first 25. An empty body gives just "....".
        if (content.Length < 25)
        {
            shortinfoTxt.text = content.Substring(0, content.Length / 2) + "....";
        }
        else
        {
            shortinfoTxt.text = content.Substring(0, 25) + "....";
        }
        
    }
}
