/*
 * Spawns mail entries and keeps them in a list. Other code calls GenerateMail to add one and
 * Mail.DeleteMail to remove one. While the web browser object is active, Update counts unread
 * entries each frame: it shows that count on a badge, or shows the no-mail notice when the list is
 * empty. Instance is the last MailManager to wake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MailManager : MonoBehaviour
{
    public static MailManager Instance;
    public GameObject mailObj;
    public Transform mailSpawnPos;
    public List<Mail> mails;
    public Text mailTiptxt;
    public GameObject webBrowser;
    public GameObject noMailInfo;

    private void Awake()
    {
        // Set in Awake so Mail and other callers can reach the manager from their Start or later.
        Instance = this;
    }

    private void Update()
    {
        // The badge and the notice refresh only while the browser is active; otherwise they keep
        // their last state.
        if(webBrowser.activeInHierarchy)
        {
            if (mails.Count > 0)
            {
                noMailInfo.SetActive(false);
                int count = 0;
                for (int i = 0; i < mails.Count; i++)
                {
                    if (!mails[i].isReaded)
                    {
                        count += 1;
                    }
                }

                if (count > 0)
                {
                    mailTiptxt.gameObject.SetActive(true);
                    mailTiptxt.text = count.ToString();
                }
                else
                {
                    mailTiptxt.gameObject.SetActive(false);
                }
            }
            else
            {
                mailTiptxt.gameObject.SetActive(false);
                noMailInfo.SetActive(true);

            }
        }
    }

    public void GenerateMail(string name, string content)
    {
        GameObject mail = Instantiate(mailObj, mailSpawnPos.position, Quaternion.identity, mailSpawnPos);
        // Zeroes local rotation so the entry lines up with its parent whatever rotation the parent
        // has in the world.
        mail.transform.localEulerAngles = new Vector3(0, 0, 0);
        mail.GetComponent<Mail>().SetMail(name, content);

        mails.Add(mail.GetComponent<Mail>());
    }

    public void DeleteMail(Mail _mail)
    {
        // Mail.DeleteMail calls this before destroying itself, so Update never reads a destroyed
        // entry from the list.
        mails.Remove(_mail);
    }

}
