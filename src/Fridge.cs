/*
 * Keeps a fridge of nine food slots, each an Item paired with a duration value, and saves and
 * loads them through PlayerPrefs under keys that start with the GameObject's name.
 * AddDurabilityAllFoods raises the duration of each occupied slot by a random whole number from 10
 * to 19, capped at 100. SaveFridge writes each slot's item name, or "empty". LoadFridge turns the
 * names back into Items by searching AllGameObjets.Instance.allItems, so that list must be filled
 * before loading. Because the keys use transform.name, two fridges with the same name read and
 * write the same saved slots.
 */
using UnityEngine;

public class Fridge : MonoBehaviour
{
    public Item fridgeSlot1;
    public Item fridgeSlot2;
    public Item fridgeSlot3;
    public Item fridgeSlot4;
    public Item fridgeSlot5;
    public Item fridgeSlot6;
    public Item fridgeSlot7;
    public Item fridgeSlot8;
    public Item fridgeSlot9;

    public float durationSlot1;
    public float durationSlot2;
    public float durationSlot3;
    public float durationSlot4;
    public float durationSlot5;
    public float durationSlot6;
    public float durationSlot7;
    public float durationSlot8;
    public float durationSlot9;

    /// <summary>
    /// True only when all nine item slots are null; the durations are not checked.
    /// </summary>
    public bool FridgeIsEmpty()
    {
        return fridgeSlot1 == null && fridgeSlot2 == null && fridgeSlot3 == null && fridgeSlot4 == null && fridgeSlot5 == null
            && fridgeSlot6 == null && fridgeSlot7 == null && fridgeSlot8 == null && fridgeSlot9 == null;
    }

    // End of the day: the food in the fridge rots at half the pace of the food outside (FoodAndClothManager).
    public void AddDurabilityAllFoods()
    {
        durationSlot1 = AddDurability(fridgeSlot1, durationSlot1);
        durationSlot2 = AddDurability(fridgeSlot2, durationSlot2);
        durationSlot3 = AddDurability(fridgeSlot3, durationSlot3);
        durationSlot4 = AddDurability(fridgeSlot4, durationSlot4);
        durationSlot5 = AddDurability(fridgeSlot5, durationSlot5);
        durationSlot6 = AddDurability(fridgeSlot6, durationSlot6);
        durationSlot7 = AddDurability(fridgeSlot7, durationSlot7);
        durationSlot8 = AddDurability(fridgeSlot8, durationSlot8);
        durationSlot9 = AddDurability(fridgeSlot9, durationSlot9);
    }

    /// <summary>
    /// An empty slot returns its duration unchanged; for example, 95 plus a roll of 12 gives 107,
    /// which is clamped to 100.
    /// </summary>
    float AddDurability(Item food, float duration)
    {
        if (food != null)
        {
            duration = duration + Random.Range(10, 20);
            if (duration > 100)
            {
                duration = 100;
            }
        }
        return duration;
    }

    public void SaveFridge()
    {
        SaveSlot(1, fridgeSlot1, durationSlot1);
        SaveSlot(2, fridgeSlot2, durationSlot2);
        SaveSlot(3, fridgeSlot3, durationSlot3);
        SaveSlot(4, fridgeSlot4, durationSlot4);
        SaveSlot(5, fridgeSlot5, durationSlot5);
        SaveSlot(6, fridgeSlot6, durationSlot6);
        SaveSlot(7, fridgeSlot7, durationSlot7);
        SaveSlot(8, fridgeSlot8, durationSlot8);
        SaveSlot(9, fridgeSlot9, durationSlot9);
    }

    /// <summary>
    /// An empty slot writes only "empty" and leaves the stored duration key as it was.
    /// </summary>
    void SaveSlot(int slot, Item food, float duration)
    {
        if (food != null)
        {
            PlayerPrefs.SetString(transform.name + "savefridgeslot" + slot, food.itemName);
            PlayerPrefs.SetFloat(transform.name + "savefridgeduration" + slot, duration);
        }
        else
        {
            PlayerPrefs.SetString(transform.name + "savefridgeslot" + slot, "empty");
        }
    }

    /// <summary>
    /// Durations are read back for every slot, empty or not, so an empty slot gets whatever value
    /// its duration key holds, or 0 if that key was never written.
    /// </summary>
    public void LoadFridge()
    {
        fridgeSlot1 = LoadSlot(1);
        fridgeSlot2 = LoadSlot(2);
        fridgeSlot3 = LoadSlot(3);
        fridgeSlot4 = LoadSlot(4);
        fridgeSlot5 = LoadSlot(5);
        fridgeSlot6 = LoadSlot(6);
        fridgeSlot7 = LoadSlot(7);
        fridgeSlot8 = LoadSlot(8);
        fridgeSlot9 = LoadSlot(9);
        durationSlot1 = PlayerPrefs.GetFloat(transform.name + "savefridgeduration1");
        durationSlot2 = PlayerPrefs.GetFloat(transform.name + "savefridgeduration2");
        durationSlot3 = PlayerPrefs.GetFloat(transform.name + "savefridgeduration3");
        durationSlot4 = PlayerPrefs.GetFloat(transform.name + "savefridgeduration4");
        durationSlot5 = PlayerPrefs.GetFloat(transform.name + "savefridgeduration5");
        durationSlot6 = PlayerPrefs.GetFloat(transform.name + "savefridgeduration6");
        durationSlot7 = PlayerPrefs.GetFloat(transform.name + "savefridgeduration7");
        durationSlot8 = PlayerPrefs.GetFloat(transform.name + "savefridgeduration8");
        durationSlot9 = PlayerPrefs.GetFloat(transform.name + "savefridgeduration9");
    }

    /// <summary>
    /// Returns the first item in allItems whose itemName matches; "empty", or any name with no
    /// match, gives null.
    /// </summary>
    Item LoadSlot(int slot)
    {
        string savedItem = PlayerPrefs.GetString(transform.name + "savefridgeslot" + slot);
        foreach (Item item in AllGameObjets.Instance.allItems)
        {
            if (item.itemName == savedItem)
            {
                return item;
            }
        }
        return null;
    }
}
