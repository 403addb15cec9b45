/*
 * Represents one chat line. SetMessage builds its colored text from nickname and content, picks an
 * icon, and decides randomly whether the sender counts as a subscriber. A line can be removed by
 * hovering it and pressing F, or by BanFromModerator, which does the same four seconds later. Both
 * paths replace the text with a localized removal notice, mark the line as banned and lower
 * StreamManager's toxicCount. Pointer enter and exit toggle the shared ChatManager banInfo hint
 * and the hover animation, and the banned flag also blocks further bans and hover changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using NaughtyAttributes;

public class Chat : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public Text contentTxt;
    public string nickname, content;
    public Image img;
    public Animator hoverAnim;
    public GameObject banLine;
    /// <summary>
    /// This is set by the pointer handlers and read in Update. The F key acts only on the line
    /// currently under the pointer.
    /// </summary>
    public bool hovered;
    /// <summary>
    /// This becomes true after either kind of ban. SetMessage also sets it for streamer and bot
    /// lines, which makes those lines impossible to ban or hover-highlight.
    /// </summary>
    public bool ban = false;
    public Image hoverColor;
    public bool isSub;
    /// <summary>
    /// This flag is only read and cleared in this class. Clearing it ensures the manual ban
    /// subtracts from toxicCount only once.
    /// </summary>
    public bool isToxic;

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Banned lines neither show the ban hint nor change their hover state, so their
        // highlighted look set at ban time is kept.
        if (!ban)
        {
            ChatManager.Instance.banInfo.SetActive(true);
            hoverAnim.SetBool("hover", true);
        }
        hovered = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // The shared hint is hidden on exit even for banned lines, so leaving any line clears it.
        ChatManager.Instance.banInfo.SetActive(false);
        if (!ban)
        {
            hoverAnim.SetBool("hover", false);
        }
        hovered = false;
    }

    private void Update()
    {
        //Ban
        if (hovered && Input.GetKeyDown(KeyCode.F) && !ban)
        {
            // This stays empty if the stored language matches none of the names, in which case the
            // line shows only the nickname and a colon.
            string mesg = "";

            if (PlayerPrefs.GetString("language") == "english")
            {
                mesg = "This user's message has been deleted by a moderator!";
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                mesg = "主持人已删除此用户的留言！";
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                mesg = "Le message de cet utilisateur a été supprimé par un modérateur!";
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                mesg = "Die Nachricht dieses Benutzers wurde von einem Moderator gelöscht!";
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                mesg = "El mensaje de este usuario ha sido eliminado por un moderador.";
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                mesg = "A mensagem deste usuário foi excluída por um moderador!";
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                mesg = "このユーザーのメッセージはモデレーターによって削除されました！";
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                mesg = "Wiadomość tego użytkownika została usunięta przez moderatora!";
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                mesg = "Сообщение этого пользователя было удалено модератором!";
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                mesg = "Bu kullanıcının mesajı bir moderatör tarafından silindi!";
            }

            banLine.SetActive(true);
            // The four leading spaces match SetMessage's layout. The nickname is always wrapped in
            // colors[2] here, regardless of the color it had before.
            contentTxt.text = "    " + ChatManager.Instance.colors[2] + nickname + ChatManager.Instance.closeColors + ": " + mesg;
            // Setting ban stops both a repeat F press and a pending BanFromModerator from acting
            // on this line again.
            ban = true;
            ChatManager.Instance.banInfo.SetActive(false);
            // The hover state is forced on and given a fixed color so the banned line stays
            // visibly marked after the pointer leaves.
            hoverAnim.SetBool("hover", true);
            hoverColor.color = new Color32(32, 123, 55, 255);

            if (isToxic)
            {
                isToxic = false;
                // A manual ban of a toxic line lowers toxicCount by 4. Banning a non-toxic line
                // changes nothing here.
                StreamManager.Instance.toxicCount -= 4f;
            }
        }
    }

    public void BanFromModerator()
    {
        // The coroutine runs on this object, so it stops if the object is disabled or destroyed
        // before the four seconds pass.
        StartCoroutine(BanFromModeratorRoutine());
    }

    IEnumerator BanFromModeratorRoutine()
    {
        yield return new WaitForSeconds(4f);
        // If the player banned the line during the wait, this check skips everything, including
        // the toxicCount change.
        if (!ban)
        {
            string mesg = "";

            if (PlayerPrefs.GetString("language") == "english")
            {
                mesg = "This user's message has been deleted by a moderator!";
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                mesg = "主持人已删除此用户的留言！";
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                mesg = "Le message de cet utilisateur a été supprimé par un modérateur!";
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                mesg = "Die Nachricht dieses Benutzers wurde von einem Moderator gelöscht!";
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                mesg = "El mensaje de este usuario ha sido eliminado por un moderador.";
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                mesg = "A mensagem deste usuário foi excluída por um moderador!";
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                mesg = "このユーザーのメッセージはモデレーターによって削除されました！";
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                mesg = "Wiadomość tego użytkownika została usunięta przez moderatora!";
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                mesg = "Сообщение этого пользователя было удалено модератором!";
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                mesg = "Bu kullanıcının mesajı bir moderatör tarafından silindi!";
            }

            banLine.SetActive(true);
            contentTxt.text = "    " + ChatManager.Instance.colors[2] + nickname + ChatManager.Instance.closeColors + ": " + mesg;
            ban = true;
            isToxic = false;
            hoverAnim.SetBool("hover", true);
            hoverColor.color = new Color32(32, 123, 55, 255);
            // Unlike the manual ban, this subtracts 5 whether or not the line was marked toxic.
            StreamManager.Instance.toxicCount -= 5f;
        }
    }

    /// <summary>
    /// NaughtyAttributes adds an inspector button that calls SetMessage, so a line can be rebuilt
    /// from the editor.
    /// </summary>
    [Button("Set Message")]
    public void SetMessage()
    {

        // ChatManager's submod flag forces subscriber status and skips the random roll.
        if (ChatManager.Instance.submod)
        {
            isSub = true;
        }
        else if (PlayerPrefs.GetInt("totalsubs") >= 1 && PlayerPrefs.GetInt("totalsubs") < 6)
        {
            // Random.value lies in [0, 1], so "> .95" is about a 5% chance. Higher tiers of the
            // "totalsubs" count raise the chance: 10% for 6–9, 15% for 10–19, 20% for 20–49, 25%
            // for 50–99, 30% for 100–199, and 35% at 200 or more. Only the below-1 case sets isSub
            // to false; a failed roll leaves any earlier true in place.
            if (UnityEngine.Random.value > .95f)
            {
                isSub = true;
            }
        }
        else if (PlayerPrefs.GetInt("totalsubs") >= 6 && PlayerPrefs.GetInt("totalsubs") < 10)
        {
            if (UnityEngine.Random.value > .9f)
            {
                isSub = true;
            }
        }
        else if (PlayerPrefs.GetInt("totalsubs") >= 10 && PlayerPrefs.GetInt("totalsubs") < 20)
        {
            if (UnityEngine.Random.value > .85f)
            {
                isSub = true;
            }
        }
        else if (PlayerPrefs.GetInt("totalsubs") >= 20 && PlayerPrefs.GetInt("totalsubs") < 50)
        {
            if (UnityEngine.Random.value > .8f)
            {
                isSub = true;
            }
        }
        else if (PlayerPrefs.GetInt("totalsubs") >= 50 && PlayerPrefs.GetInt("totalsubs") < 100)
        {
            if (UnityEngine.Random.value > .75f)
            {
                isSub = true;
            }
        }
        else if (PlayerPrefs.GetInt("totalsubs") >= 100 && PlayerPrefs.GetInt("totalsubs") < 200)
        {
            if (UnityEngine.Random.value > .7f)
            {
                isSub = true;
            }
        }
        else
        {
            // Reaching this else means the count is either below 1 or at least 200. The roll is
            // drawn before checking which of the two it is.
            float chance = UnityEngine.Random.value;

            if (PlayerPrefs.GetInt("totalsubs") < 1)
            {
                isSub = false;
            }
            else
            {
                if (chance > .65f)
                {
                    isSub = true;
                }
            }
        }


        //1.Streamer
        if (PlayerPrefs.GetString("blendernickname") == nickname)
        {
            contentTxt.text = "    " + ChatManager.Instance.colors[0] + nickname + ChatManager.Instance.closeColors + ": " + content;
            img.sprite = ChatManager.Instance.streamerIcon;
            ban = true;
        }
        else if ("streambot" == nickname) //Stream Bot
        {
            // The bot line reads colors[14], so ChatManager's colors array needs at least 15
            // entries.
            contentTxt.text = "    " + ChatManager.Instance.colors[14] + nickname + ChatManager.Instance.closeColors + ": " + content;
            img.sprite = ChatManager.Instance.modIcon;
            ban = true;
        }
        else
        {
            // The integer overload of Random.Range excludes its upper bound, so any index from 0
            // to Length-1 can be picked, including the streamer's and the ban color.
            contentTxt.text = "    " + ChatManager.Instance.colors[Random.Range(0, ChatManager.Instance.colors.Length)] + nickname + ChatManager.Instance.closeColors + ": " + content;

            if (isSub)
            {
                // The subscriber icon depends on isSub, which the tier logic above may have left
                // true from an earlier call.
                img.sprite = ChatManager.Instance.selectedSubIcon;
            }
            else
            {
                img.sprite = ChatManager.Instance.empty;
            }
        }
    }
}
