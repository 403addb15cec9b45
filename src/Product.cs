/*
 * A cart row that shows one item's name, price (one decimal) and sprite, and removes that item
 * from the food cart or the other cart before destroying itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Product : MonoBehaviour
{
    public Item myItem;
    public Text nameTxt;
    public Text pricetxt;
    public Image img;
    public void SetProduct()
    {
        nameTxt.text = myItem.showdItemName;
        pricetxt.text = myItem.itemPrice.ToString("F1");
        img.sprite = myItem.itemSprite;
    }

    public void DeleteThisProductInCart()
    {
        if (myItem.itemGroup == "food")
        {
            FoodCart.Instance.DeleteItemInCart(myItem);
        }
        else
        {
            ZamazorCart.Instance.DeleteItemInCart(myItem);
        }
        Destroy(gameObject);

    }
}
