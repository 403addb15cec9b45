using UnityEngine;
using UnityEngine.UI;

public class TrashBox : MonoBehaviour
{
    public Item trashboxItem; //Bu trashboxun içindeki item
    public GameObject questionObj; //soru işareti
    public GameObject selectionObj; //seçili
    public Image itemImage; //item görseli

    public int number; //numara

    /// <summary>
    /// trashboxItem must be set first; this only copies its sprite into the image.
    /// </summary>
    public void SetTrashBox() //item setleyen void
    {
        itemImage.sprite = trashboxItem.itemSprite;
    }
}
