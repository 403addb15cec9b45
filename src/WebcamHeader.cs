/*
 * Lets a UI window be dragged by its header. Pressing brings the window to the front, dragging
 * moves it within clamped bounds, and hovering switches the cursor through CursorHoverManager.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WebcamHeader : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, IDragHandler
{
    public RectTransform headerTransform;
    public bool isMoving;
    public float xValue;
    public float yValue;

    public float dragSpeed;

    public float MousePosx;
    public float MousePosY;

    public float mouseSpeed;

    public float upMaxValue;
    public float upMinValue;
    public float rightMaxValue;
    public float leftMaxValue;

    public float startValueX;
    public float startValueY;

    void Update()
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isMoving = true;

        headerTransform.transform.SetAsLastSibling();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isMoving = false;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        CursorHoverManager.Instance.CursorDrag();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        CursorHoverManager.Instance.CursorNormal();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // The move scales the pointer delta by frame time and dragSpeed, so a delta of (10, 0) at
        // 0.02 seconds with dragSpeed 50 moves 10 units right. Then y is clamped to
        // upMinValue..upMaxValue and x to leftMaxValue..rightMaxValue.
        headerTransform.anchoredPosition += eventData.delta * Time.deltaTime * dragSpeed;

        headerTransform.anchoredPosition = new Vector2(headerTransform.anchoredPosition.x, Mathf.Clamp(headerTransform.anchoredPosition.y, upMinValue, upMaxValue));

        headerTransform.anchoredPosition = new Vector2(Mathf.Clamp(headerTransform.anchoredPosition.x, leftMaxValue, rightMaxValue), headerTransform.anchoredPosition.y);
    }
}
