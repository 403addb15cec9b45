using UnityEngine;
using UnityEngine.EventSystems;

// A computer thing's info: hovering it shows its text on the inventory's info line.
public class ComputerInfo : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public string computerInfo;

    public void OnPointerEnter(PointerEventData eventData)
    {
        Inventory.Instance.itemInfoTxt.text = computerInfo;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Inventory.Instance.itemInfoTxt.text = string.Empty;
    }
}
