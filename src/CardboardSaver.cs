/*
 * Keeps one cardboard box per save slot in PlayerPrefs, under keys that begin with savedNumber.
 * Each slot holds the id of the item in the box and the item's position, or an empty id when the
 * slot holds nothing. Load rebuilds a box from cardboardPrefab at that position. DeletedObject
 * empties the slot at once, both in PlayerPrefs and in memory.
 */
using UnityEngine;

public class CardboardSaver : MonoBehaviour
{
    public int savedNumber;
    public string _itemID;
    public Transform item;
    public bool itemSaved;
    public GameObject cardboardPrefab;

    public void Save()
    {
        if (itemSaved)
        {
            // With savedNumber 3 the keys are "3cardboarditemid", "3cardboardposx" and so on. item
            // must be set whenever itemSaved is true.
            PlayerPrefs.SetString(savedNumber + "cardboarditemid", _itemID);
            PlayerPrefs.SetFloat(savedNumber + "cardboardposx", item.position.x);
            PlayerPrefs.SetFloat(savedNumber + "cardboardposy", item.position.y);
            PlayerPrefs.SetFloat(savedNumber + "cardboardposz", item.position.z);
        }
        else
        {
            PlayerPrefs.SetString(savedNumber + "cardboarditemid", string.Empty);
        }
    }

    // Puts the saved box back; Cardboard.Loaded() takes this slot and finds its item by _itemID.
    public void Load()
    {
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString(savedNumber + "cardboarditemid")))
        {
            _itemID = PlayerPrefs.GetString(savedNumber + "cardboarditemid");
            itemSaved = true;
            Vector3 boxPos = new Vector3(PlayerPrefs.GetFloat(savedNumber + "cardboardposx"), PlayerPrefs.GetFloat(savedNumber + "cardboardposy"), PlayerPrefs.GetFloat(savedNumber + "cardboardposz"));
            GameObject box = Instantiate(cardboardPrefab, boxPos, Quaternion.identity);
            box.GetComponent<Cardboard>().saveSlot = this;
            box.GetComponent<Cardboard>().Loaded();
        }
    }

    public void DeletedObject()
    {
        PlayerPrefs.SetString(savedNumber + "cardboarditemid", string.Empty);
        _itemID = string.Empty;
        item = null;
        itemSaved = false;
    }
}
