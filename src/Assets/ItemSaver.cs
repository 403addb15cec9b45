using UnityEngine;

public class ItemSaver : MonoBehaviour
{
    public int savedNumber;
    public Parts savedItem;

    public void Save()
    {
        if (savedItem != null)
        {
            PlayerPrefs.SetString(savedNumber + "saveditemname", savedItem.item.itemName);
            PlayerPrefs.SetFloat(savedNumber + "saveditemposx", savedItem.transform.position.x);
            PlayerPrefs.SetFloat(savedNumber + "saveditemposy", savedItem.transform.position.y);
            PlayerPrefs.SetFloat(savedNumber + "saveditemposz", savedItem.transform.position.z);
            PlayerPrefs.SetFloat(savedNumber + "saveditemrot", savedItem.transform.eulerAngles.y);
            PlayerPrefs.SetFloat(savedNumber + "saveditemdurability", savedItem.durability);
        }
        else
        {
            PlayerPrefs.SetString(savedNumber + "saveditemname", "noitem");
        }
    }

    // "noitem": the item had been taken away (destroyed) when the game was saved.
    public void Load()
    {
        string savedName = PlayerPrefs.GetString(savedNumber + "saveditemname");
        if (savedName == "noitem")
        {
            Destroy(savedItem.gameObject);
        }
        else if (!string.IsNullOrEmpty(savedName))
        {
            savedItem.transform.position = new Vector3(PlayerPrefs.GetFloat(savedNumber + "saveditemposx"), PlayerPrefs.GetFloat(savedNumber + "saveditemposy"), PlayerPrefs.GetFloat(savedNumber + "saveditemposz"));
            savedItem.transform.eulerAngles = new Vector3(0, PlayerPrefs.GetFloat(savedNumber + "saveditemrot"), 0);
            savedItem.durability = PlayerPrefs.GetFloat(savedNumber + "saveditemdurability");
        }
    }
}
