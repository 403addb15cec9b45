/*
 * An inspector button copies productItem's showdItemName onto this object's ItemInfo showedName.
 */
using NaughtyAttributes;
using UnityEngine;

public class ZamazorProducts : MonoBehaviour
{
    public Item productItem;
    public float prodocutFee;

    [Button("Set")]
    void SetShowedName()
    {
        GetComponent<ItemInfo>().showedName = productItem.showdItemName;
    }
}
