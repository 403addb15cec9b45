// Stands in for UnityEngine.EventSystems (the UI event system): the base of UI components,
// the pointer handler interfaces the scripts implement, and the pointer event data a runner passes them.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }

    public interface IEventSystemHandler
    {
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public class BaseEventData
    {
    }

    /// <summary>
    /// Only delta is kept here; Unity's PointerEventData also carries position, button and more.
    /// </summary>
    public class PointerEventData : BaseEventData
    {
        // Pointer movement since the last event; the runner fills it.
        public Vector2 delta;
    }
}
