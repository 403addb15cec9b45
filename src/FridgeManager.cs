/*
 * Moves stored food items between a Fridge object and nine on-screen slots through one shared
 * instance. LoadFridge fills the slots from currentFridge, refreshes every slot and shows the
 * fridge panel. CloseFridge writes each slot's item and durability back into that Fridge and then
 * drops the reference. ClearFridgeSLots empties the slots through the fridgeSlots array, not
 * through the named slot fields.
 */
using UnityEngine;

public class FridgeManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so if more than one FridgeManager exists, the last one to wake is the one
    /// used.
    /// </summary>
    public static FridgeManager Instance;

    /// <summary>
    /// The fridge whose contents the slots currently show; CloseFridge sets it back to null.
    /// </summary>
    public Fridge currentFridge;

    /// <summary>
    /// Slot N pairs with the Fridge's fridgeSlotN and durationSlotN fields; the copying in
    /// LoadFridge and CloseFridge uses only these named fields.
    /// </summary>
    public Slot fridgeSlot1;
    public Slot fridgeSlot2;
    public Slot fridgeSlot3;
    public Slot fridgeSlot4;
    public Slot fridgeSlot5;
    public Slot fridgeSlot6;
    public Slot fridgeSlot7;
    public Slot fridgeSlot8;
    public Slot fridgeSlot9;

    /// <summary>
    /// Assigned separately from the nine named fields; clearing and the final refresh in LoadFridge
    /// walk this array instead.
    /// </summary>
    public Slot[] fridgeSlots; 

    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Empties every slot in the array and redraws it, leaving currentFridge and its stored
    /// contents untouched.
    /// </summary>
    public void ClearFridgeSLots()
    {
        foreach (Slot fridgeSlot in fridgeSlots)
        {
            fridgeSlot.myItem = null;
            // Called after nulling the item so the slot's display matches its now-empty state.
            fridgeSlot.SetSlot();
        }
    }
    /// <summary>
    /// With no fridge open this only clears currentFridge; otherwise each slot's item and
    /// durability are copied back before the reference is dropped.
    /// </summary>
    public void CloseFridge()
    {
        if (currentFridge != null)
        {
            if (fridgeSlot1 != null)
            {
                currentFridge.fridgeSlot1 = fridgeSlot1.myItem;
                currentFridge.durationSlot1 = fridgeSlot1.durability;
            }
            else
            {
                // When the slot reference is missing, only the item is cleared; durationSlot1
                // keeps its previous value. The same holds for slots 2 to 9.
                currentFridge.fridgeSlot1 = null;
            }

            if (fridgeSlot2 != null)
            {
                currentFridge.fridgeSlot2 = fridgeSlot2.myItem;
                currentFridge.durationSlot2 = fridgeSlot2.durability;
            }
            else
            {
                currentFridge.fridgeSlot2 = null;
            }

            if (fridgeSlot3 != null)
            {
                currentFridge.fridgeSlot3 = fridgeSlot3.myItem;
                currentFridge.durationSlot3 = fridgeSlot3.durability;
            }
            else
            {
                currentFridge.fridgeSlot3 = null;
            }

            if (fridgeSlot4 != null)
            {
                currentFridge.fridgeSlot4 = fridgeSlot4.myItem;
                currentFridge.durationSlot4 = fridgeSlot4.durability;
            }
            else
            {
                currentFridge.fridgeSlot4 = null;
            }

            if (fridgeSlot5 != null)
            {
                currentFridge.fridgeSlot5 = fridgeSlot5.myItem;
                currentFridge.durationSlot5 = fridgeSlot5.durability;
            }
            else
            {
                currentFridge.fridgeSlot5 = null;
            }

            if (fridgeSlot6 != null)
            {
                currentFridge.fridgeSlot6 = fridgeSlot6.myItem;
                currentFridge.durationSlot6 = fridgeSlot6.durability;
            }
            else
            {
                currentFridge.fridgeSlot6 = null;
            }

            if (fridgeSlot7 != null)
            {
                currentFridge.fridgeSlot7 = fridgeSlot7.myItem;
                currentFridge.durationSlot7 = fridgeSlot7.durability;
            }
            else
            {
                currentFridge.fridgeSlot7 = null;
            }

            if (fridgeSlot8 != null)
            {
                currentFridge.fridgeSlot8 = fridgeSlot8.myItem;
                currentFridge.durationSlot8 = fridgeSlot8.durability;
            }
            else
            {
                currentFridge.fridgeSlot8 = null;
            }

            if (fridgeSlot9 != null)
            {
                currentFridge.fridgeSlot9 = fridgeSlot9.myItem;
                currentFridge.durationSlot9 = fridgeSlot9.durability;
            }
            else
            {
                currentFridge.fridgeSlot9 = null;
            }


        }
        // Runs whether or not a fridge was open, so after this call currentFridge is always null.
        currentFridge = null;
    }
    /// <summary>
    /// Copies stored items into the slots, then redraws every slot and opens the fridge panel.
    /// </summary>
    public void LoadFridge()
    {
        if (currentFridge != null)
        {
            // A stored null item leaves the matching slot untouched, so it keeps whatever it
            // already held. If fridges 1 and 2 are opened in turn and fridge 2 has nothing in slot
            // 3, slot 3 still shows fridge 1's item.
            if (currentFridge.fridgeSlot1 != null)
            {
                fridgeSlot1.myItem = currentFridge.fridgeSlot1;
                fridgeSlot1.durability = currentFridge.durationSlot1;
                fridgeSlot1.SetSlot();
            }

            if (currentFridge.fridgeSlot2 != null)
            {
                fridgeSlot2.myItem = currentFridge.fridgeSlot2;
                fridgeSlot2.durability = currentFridge.durationSlot2;
                fridgeSlot2.SetSlot();
            }

            if (currentFridge.fridgeSlot3 != null)
            {
                fridgeSlot3.myItem = currentFridge.fridgeSlot3;
                fridgeSlot3.durability = currentFridge.durationSlot3;
                fridgeSlot3.SetSlot();
            }

            if (currentFridge.fridgeSlot4 != null)
            {
                fridgeSlot4.myItem = currentFridge.fridgeSlot4;
                fridgeSlot4.durability = currentFridge.durationSlot4;
                fridgeSlot4.SetSlot();
            }

            if (currentFridge.fridgeSlot5 != null)
            {
                fridgeSlot5.myItem = currentFridge.fridgeSlot5;
                fridgeSlot5.durability = currentFridge.durationSlot5;
                fridgeSlot5.SetSlot();
            }

            if (currentFridge.fridgeSlot6 != null)
            {
                fridgeSlot6.myItem = currentFridge.fridgeSlot6;
                fridgeSlot6.durability = currentFridge.durationSlot6;
                fridgeSlot6.SetSlot();
            }

            if (currentFridge.fridgeSlot7 != null)
            {
                fridgeSlot7.myItem = currentFridge.fridgeSlot7;
                fridgeSlot7.durability = currentFridge.durationSlot7;
                fridgeSlot7.SetSlot();
            }

            if (currentFridge.fridgeSlot8 != null)
            {
                fridgeSlot8.myItem = currentFridge.fridgeSlot8;
                fridgeSlot8.durability = currentFridge.durationSlot8;
                fridgeSlot8.SetSlot();
            }

            if (currentFridge.fridgeSlot9 != null)
            {
                fridgeSlot9.myItem = currentFridge.fridgeSlot9;
                fridgeSlot9.durability = currentFridge.durationSlot9;
                fridgeSlot9.SetSlot();
            }
        }

        // Redraws every slot in the array, including slots the copy above skipped.
        foreach (Slot fridgeSlot in fridgeSlots)
        {
            fridgeSlot.SetSlot();
        }

        // The panel is shown even when currentFridge is null, in which case the slots keep their
        // existing contents.
        PlayerController.Instance.fridgePanels.SetActive(true);
    }
}
