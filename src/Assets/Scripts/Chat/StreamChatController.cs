/*
 * Scrolls the chat ScrollRect to its bottom by setting its vertical normalized position to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class StreamChatController : MonoBehaviour
{
    public ScrollRect chatScrollRect;
    public bool clicked;

    public void ForceVerticalNormalizedPositionZero()
    {
        chatScrollRect.verticalNormalizedPosition = 0f;
    }
}
