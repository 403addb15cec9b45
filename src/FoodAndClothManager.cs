/*
 * Raises the durability of every food and cloth item in the scene by a random amount, capped at
 * 100. GetAllFoodAndCloth rebuilds foodList and clothList from all Parts objects by item group,
 * raises those values, then raises the items held in allSlots, and finally calls
 * AddDurabilityAllFoods on each Fridge.
 */
using System.Collections.Generic;
using UnityEngine;

public class FoodAndClothManager : MonoBehaviour
{
    public static FoodAndClothManager Instance;

    public List<Parts> foodList;
    public List<Parts> clothList;
    public Slot[] allSlots;
    private void Awake()
    {
        Instance = this;
    }

    public void GetAllFoodAndCloth()
    {
        // Clearing first makes each call start from the current scene, so no item is listed or
        // raised twice by repeated calls.
        foodList.Clear();
        clothList.Clear();

        var allFoodsAndClosths = FindObjectsOfType<Parts>();
        foreach (var foodAndCloth in allFoodsAndClosths)
        {
            if (foodAndCloth.item.itemGroup == "food")
            {
                foodList.Add(foodAndCloth);
            }


            if (foodAndCloth.item.itemGroup == "cloth")
            {
                clothList.Add(foodAndCloth);
            }
        }

        foreach (var food in foodList)
        {
            // Random.Range with ints excludes the maximum, so food gains 20 to 39 and cloth 20 to
            // 29; e.g. 85 + 30 = 115 is cut back to 100.
            food.durability = food.durability + Random.Range(20, 40);
            if (food.durability > 100)
            {
                food.durability = 100;
            }
        }

        foreach (var cloth in clothList)
        {
            cloth.durability = cloth.durability + Random.Range(20, 30);
            if (cloth.durability > 100)
            {
                cloth.durability = 100;
            }
        }





        foreach (var slot in allSlots)
        {
            if (slot.myItem != null)
            {
                if (slot.myItem.itemGroup == "food")
                {
                    // Food in a fridge slot gets no increase here, but the cap below still applies
                    // to it.
                    if (slot.isFridgeSlot!=true)
                    {
                        slot.durability = slot.durability + Random.Range(20, 40);
                    }

                    if (slot.durability > 100)
                    {
                        slot.durability = 100;
                    }
                }

                if (slot.myItem.itemGroup == "cloth")
                {
                    slot.durability = slot.durability + Random.Range(20, 30);
                    if (slot.durability > 100)
                    {
                        slot.durability = 100;
                    }
                }
            }
        }

        Fridge[] Fridges = FindObjectsOfType<Fridge>();
        foreach (var fridge in Fridges)
        {
            fridge.AddDurabilityAllFoods();
        }
    }
}
