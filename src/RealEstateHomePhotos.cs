/*
 * While the pointer is over this element, the shared large preview shows this element's sprite;
 * moving the pointer away hides it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class RealEstateHomePhotos : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public Sprite img;
    public GameObject bigObj;
    public Image bigImg;
    public void OnPointerEnter(PointerEventData eventData)
    {
        bigObj.SetActive(true);
        bigImg.sprite = img;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        bigObj.SetActive(false);
    }
}
