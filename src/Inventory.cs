/*
 * Keeps the player's item slots and the item being dragged with the mouse. Only the first
 * slotNumber of inventorySlots are used and shown. forDeletedinventorySlots is the list searched
 * for lookups and removal, and HandSlot holds the held item. A dragged item lives in movingItem,
 * with its durability, until InventoryClosed returns it to a slot. Update redraws the money text
 * and the drag icon every frame.
 */
using UnityEngine;
using UnityEngine.UI;


public class Inventory : MonoBehaviour
{
    public Text itemNameTxt;
    public Text itemInfoTxt;
    public GameObject movingItemObj;
    public Image movingitemImage;
    public Item movingItem;
    public float durability;
    public GameObject inventoryObj;
    public static Inventory Instance;
    public Sprite emptySprite;
    public Slot[] inventorySlots;
    public Slot[] forDeletedinventorySlots;
    public int slotNumber;
    [HideInInspector]
    public Slot lastTakedSlot;
    public Slot HandSlot;
    public Text moneyTxt;
    public Inventory inventory;
    /// <summary>
    /// Hides every slot, then shows the first slotNumber, so slotNumber must not exceed
    /// inventorySlots.Length.
    /// </summary>
    private void OnEnable()
    {
        foreach(Slot go in inventorySlots)
        {
            go.gameObject.SetActive(false);
        }
        for (int i = 0; i < slotNumber; i++)
        {
            inventorySlots[i].gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Stores the item in the first empty slot among the first slotNumber; if all of them are full,
    /// it returns without storing anything.
    /// </summary>
    public void AddItem(Item _item,float _durability=0)
    {
        for (int i = 0; i < slotNumber; i++)
        {
           
            if (inventorySlots[i].myItem==null)
            {
                inventorySlots[i].myItem = _item;
                inventorySlots[i].durability = _durability;
                return;
            }
            
        }
        
    }
    public void AddItemHandSlot(Item _item, float _durability = 0)
    {
        HandSlot.myItem = _item;
        HandSlot.durability = _durability;
    }
    /// <summary>
    /// Matches by itemName and clears only the first matching slot in forDeletedinventorySlots,
    /// refreshing it with SetSlot. A match in the hand slot first tells the player ray that the
    /// held item is leaving.
    /// </summary>
    public void DeleteItem(Item _item)
    {
        foreach(Slot go in forDeletedinventorySlots)
        {
            if (go.myItem!=null && _item.itemName==go.myItem.itemName)
            {
                if (go.isHandSlot)
                {
                    PlayerController.Instance.playerRay.HandItemExit(HandSlot.myItem, 0.001f);
                    go.myItem = null;
                    go.SetSlot();
                    return;
                }
                go.myItem = null;
                go.SetSlot();
                return;
            }
        }
        return;
    }
    /// <summary>
    /// Same removal as the Item overload, keyed by the name alone.
    /// </summary>
    public void DeleteItem(string _itemName)
    {
        foreach(Slot go in forDeletedinventorySlots)
        {
            if (go.myItem!=null && _itemName == go.myItem.itemName)
            {
                if (go.isHandSlot)
                {
                    PlayerController.Instance.playerRay.HandItemExit(HandSlot.myItem, 0.001f);
                    go.myItem = null;
                    go.SetSlot();
                    return;
                }
                go.myItem = null;
                go.SetSlot();
                return;
            }
        }
        return;
    }
    /// <summary>
    /// Returns true as soon as any used slot is empty, so it reports free space; the hand slot is
    /// not checked.
    /// </summary>
    public bool InventoryIsEmpty()
    {
        for (int i = 0; i < slotNumber; i++)
        {

            if (inventorySlots[i].myItem == null)
            {
                return true;
            }

        }
        return false;
    }
    public void InventoryClosed()
    {
        // A dragged item goes back to lastTakedSlot if that slot is still free; only a hand slot
        // also gets the durability and the held-item callback.
        if (movingItem!=null)
        {
            if (lastTakedSlot.myItem==null)
            {
                lastTakedSlot.myItem = movingItem;
                if (lastTakedSlot.isHandSlot)
                {
                    lastTakedSlot.durability = durability;
                    PlayerController.Instance.playerRay.HandItemAdded(lastTakedSlot.myItem, 0.01f, false);
                }
                
                movingItem = null;
            }
            else
            {
                // Otherwise the first free regular slot takes it, then the hand slot; if neither
                // is free, the item stays in movingItem.
                for (int i = 0; i < slotNumber; i++)
                {

                    if (inventorySlots[i].myItem == null)
                    {
                        inventorySlots[i].durability = durability;
                        inventorySlots[i].myItem = movingItem;
                        movingItem = null;
                        break;
                    }

                }
                if (movingItem!=null)
                {
                    if(HandSlot.myItem == null)
                    {
                        HandSlot.myItem = movingItem;
                        HandSlot.durability = durability;
                        PlayerController.Instance.playerRay.HandItemAdded(HandSlot.myItem,0.01f,false);
                        movingItem = null;
                    }
                }
            }
        }
        
        
        // Clears the hover texts, resets the component, cloth and food hover managers, and reloads
        // charisma and heat stats.
        itemNameTxt.text = string.Empty;
        itemInfoTxt.text = string.Empty;
        ComponentsHoverManager.Instance.ResetHover();
        ClothHoverManager.Instance.ResetHover();
        PlayerStats.Instance.LoadCharismaAndHeatStats();
        FoodHoverManager.Instance.ResetHover();
    }
    public bool ThisItemInInventory(string itemName)
    {
        for (int i = 0; i < forDeletedinventorySlots.Length; i++)
        {
            if (forDeletedinventorySlots[i].myItem != null && forDeletedinventorySlots[i].myItem.itemName== itemName)
            {
                return true;
            }
        }
        return false;
    }
    private void Awake()
    {
        Instance = this;
    }
    private void Update()
    {
        // Money is read from PlayerPrefs each frame and shown with one decimal, e.g. 12.34 becomes
        // "12.3$".
        moneyTxt.text = PlayerPrefs.GetFloat("money").ToString("F1")+"$";
        // The drag icon follows the mouse every frame even while hidden, so it already sits under
        // the cursor when a drag starts.
        movingItemObj.transform.position = Input.mousePosition;
        if (movingItem!=null)
        {
            movingItemObj.SetActive(true);
            movingitemImage.sprite = movingItem.itemSprite;
            itemNameTxt.text = movingItem.showdItemName;
            itemInfoTxt.text = movingItem.itemInfo;
        }
        else
        {
            movingItemObj.SetActive(false);
            movingitemImage.sprite = emptySprite;
        }
    }

   
}
