/*
 * Switches to the hover cursor while the pointer is over this UI element, and restores the default
 * cursor when it leaves.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CursorHover : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        CursorHoverManager.Instance.CursorHover();
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        CursorHoverManager.Instance.CursorNormal();
    }
}
