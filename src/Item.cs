/*
 * Defines an item as an editor asset created from the Item menu, holding its sprite, names, text,
 * group, price and category flags. NaughtyAttributes groups the computer-component fields and
 * enables each category's fields in the Inspector only when its flag is set. These attributes
 * affect only the Inspector, not what code can read. Inventory compares items by itemName, so that
 * name needs to differ between items.
 */
using UnityEngine;
using NaughtyAttributes;

[CreateAssetMenu(fileName = "New Item", menuName = "Item")]

public class Item : ScriptableObject
{
    
    [ShowAssetPreview(64, 64)]
    public Sprite itemSprite;
    /// <summary>
    /// Key used by Inventory lookups and removal; showdItemName is the text shown while dragging.
    /// </summary>
    public string itemName;
    public string showdItemName;
    public string itemInfo;
    public string itemGroup;
    public string clampname;
    public string[] requiredClampNames;
    public float itemValue;
    public bool tagClampRequired;
    public bool isComputerComponents;
    public bool isFood;
    public bool isCloth;
    public string message;
    public float itemPrice;

    [BoxGroup("Computer Components")][EnableIf("isComputerComponents")] public bool isRam;
    [BoxGroup("Computer Components")][EnableIf("isComputerComponents")] public bool isMotherboard;
    [BoxGroup("Computer Components")][EnableIf("isComputerComponents")] public bool isCpu;
    [BoxGroup("Computer Components")][EnableIf("isComputerComponents")] public bool isDisplayCard;
    [BoxGroup("Computer Components")][EnableIf("isComputerComponents")] public bool isHdd;

    [BoxGroup("Computer Components")][EnableIf("isRam")] public int ramGB;
    [BoxGroup("Computer Components")][EnableIf("isRam")] public int ramMhz;
    [BoxGroup("Computer Components")][EnableIf("isDisplayCard")] public int displayCardGB;
    [BoxGroup("Computer Components")][EnableIf("isHdd")] public int hddCapacity;
    [BoxGroup("Computer Components")][EnableIf("isHdd")] public int hddSpeed;
    [BoxGroup("Computer Components")][EnableIf("isCpu")] public float ghz;
    [BoxGroup("Computer Components")][EnableIf("isComputerComponents")] public string socketName;
    [BoxGroup("Computer Components")][EnableIf("isComputerComponents")] public string componentType;

    public bool isFurniture;
    [EnableIf("isCloth")] public float charismaPoint;
    [EnableIf("isCloth")] public float heatPoint;
    [EnableIf("isFood")] public float calories;
    [EnableIf("isFood")] public float happiness;
    [EnableIf("isFood")] public float food;
}
