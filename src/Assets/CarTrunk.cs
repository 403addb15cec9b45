/*
 * Saves each trunk slot as a PlayerPrefs string under the object's name, "savecartrunkslot" and
 * the slot index, with "empty" for a null slot. Loading matches saved names against
 * AllGameObjets.Instance.allItems, so that list must be set first; an unmatched name leaves the
 * slot null.
 */
using UnityEngine;

public class CarTrunk : MonoBehaviour
{
    public Item[] trunkItems;

    public void SaveCarTrunk()
    {
        for (int i = 0; i < trunkItems.Length; i++)
        {
            if (trunkItems[i] != null)
            {
                PlayerPrefs.SetString(transform.name + "savecartrunkslot" + i, trunkItems[i].itemName);
            }
            else
            {
                PlayerPrefs.SetString(transform.name + "savecartrunkslot" + i, "empty");
            }
        }
    }

    public void LoadCarTrunk()
    {
        for (int i = 0; i < trunkItems.Length; i++)
        {
            string savedItem = PlayerPrefs.GetString(transform.name + "savecartrunkslot" + i);
            trunkItems[i] = null;
            foreach (Item item in AllGameObjets.Instance.allItems)
            {
                if (item.itemName == savedItem)
                {
                    trunkItems[i] = item;
                    break;
                }
            }
        }
    }
}
