/*
 * Highlights a dialogue choice button by toggling the animator's talkingselection flag on pointer
 * enter and exit, and sets its label text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TalkingPanelSelectionButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public Animator bgAnim;
    public Text selectionTxt;
    public void OnPointerEnter(PointerEventData eventData)
    {
        bgAnim.SetBool("talkingselection",true);       
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        bgAnim.SetBool("talkingselection", false);
    }

    public void SetButtonText(string txtContent)
    {   
        // Clears the hover highlight so a relabelled button does not keep the previous choice's
        // hover state.
        bgAnim.SetBool("talkingselection", false);
        selectionTxt.text = txtContent;
    }
}
