/*
 * Rebuilds a cart's product list each time the object is enabled. It reads the items of the
 * FoodCart or the ZamazorCart singleton, as isFoodCart picks, then asks that same cart to set its
 * prices.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cart : MonoBehaviour
{
    public bool isFoodCart;
    public GameObject productObj;
    public Transform productSpawnPos;

    // Opening the cart lists its items as Product rows and totals their prices.
    void OnEnable()
    {
        // Removes the rows left from the last opening so that items are not listed twice. Unity
        // destroys them at the end of the frame, not here.
        ClearList();

        List<Item> cartItems;
        if (isFoodCart)
        {
            cartItems = FoodCart.Instance.CartItems;
        }
        else
        {
            cartItems = ZamazorCart.Instance.CartItems;
        }

        foreach (Item _item in cartItems)
        {
            Product newProduct = Instantiate(productObj, productSpawnPos).GetComponent<Product>();
            newProduct.myItem = _item;
            newProduct.SetProduct();
        }

        if (isFoodCart)
        {
            FoodCart.Instance.SetPrices();
        }
        else
        {
            ZamazorCart.Instance.SetPrices();
        }
    }

    public void ClearList()
    {
        foreach (Transform product in productSpawnPos)
        {
            Destroy(product.gameObject);
        }
    }
}
