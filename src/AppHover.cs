/*
 * Sets the open bool on the assigned Animator while the pointer is over this UI element, and
 * clears it when the pointer leaves.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AppHover : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
    public Animator appAnim;
    public void OnPointerEnter(PointerEventData eventData) {
        appAnim.SetBool("open", true);
    }
    public void OnPointerExit(PointerEventData eventData) {
        appAnim.SetBool("open", false);
    }
}
