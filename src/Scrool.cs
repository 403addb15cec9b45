/*
 * Sets streamChatController.clicked to true while a pointer is held down on this object, and back
 * to false on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Scrool : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    public StreamChatController streamChatController;
    public void OnPointerDown(PointerEventData eventData) {
        streamChatController.clicked = true;
    }

    public void OnPointerUp(PointerEventData eventData) {
        streamChatController.clicked = false;
    }
}
