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

    // A placed item takes a free slot (PlayerRay); a slot whose item is gone saves "noitem". Loading puts the saved item
    // back, from its prefab unless the scene holds it, under the placed copy's name (what it holds is saved under that name);
    // a scene item that was taken away or replaced is removed.
    public void Load()
    {
        string savedName = PlayerPrefs.GetString(savedNumber + "saveditemname");
        if (savedItem != null && !string.IsNullOrEmpty(savedName) && savedItem.item.itemName != savedName)
        {
            Destroy(savedItem.gameObject);
            savedItem = null;
        }
        if (!string.IsNullOrEmpty(savedName) && savedName != "noitem")
        {
            if (savedItem == null)
            {
                savedItem = Instantiate(SaveManager.Instance.playerRay.ItemPrefab(savedName));
                savedItem.builded = true;
                savedItem.saveSlot = this;
                savedItem.name = savedName + savedNumber;
            }
            savedItem.transform.position = new Vector3(PlayerPrefs.GetFloat(savedNumber + "saveditemposx"), PlayerPrefs.GetFloat(savedNumber + "saveditemposy"), PlayerPrefs.GetFloat(savedNumber + "saveditemposz"));
            savedItem.transform.eulerAngles = new Vector3(0, PlayerPrefs.GetFloat(savedNumber + "saveditemrot"), 0);
            savedItem.durability = PlayerPrefs.GetFloat(savedNumber + "saveditemdurability");
        }
    }

    public void DeletedObject()
    {
        PlayerPrefs.SetString(savedNumber + "saveditemname", "noitem");
        savedItem = null;
    }
}
