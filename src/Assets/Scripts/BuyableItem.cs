/*
 * Shop entry that fills its labels, picture and star rating from an Item and sends that item to
 * one of two carts when bought. SetItem must run before the entry is shown, and the inspector
 * button can also run it. Hovering shows the info panel through the animator's On flag.
 */
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;
using UnityEngine.EventSystems;

public class BuyableItem : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Makes BuyItem use FoodCart instead of ZamazorCart.
    /// </summary>
    public bool isFoodItem;
    public Item myItem;
    public Text itemName;
    public Text itemPrice;
    public Text infoTxt;
    public Image itemImage;
    public Animator infoAnim;
    /// <summary>
    /// Six full and six half star objects; SetItem switches all of them off, then on for the
    /// rating.
    /// </summary>
    [BoxGroup("Stars")]
    public GameObject starFull1;
    [BoxGroup("Stars")]
    public GameObject starFull2;
    [BoxGroup("Stars")]
    public GameObject starFull3;
    [BoxGroup("Stars")]
    public GameObject starFull4;
    [BoxGroup("Stars")]
    public GameObject starFull5;
    [BoxGroup("Stars")]
    public GameObject starFull6;
    [BoxGroup("Stars")]
    public GameObject starHalf1;
    [BoxGroup("Stars")]
    public GameObject starHalf2;
    [BoxGroup("Stars")]
    public GameObject starHalf3;
    [BoxGroup("Stars")]
    public GameObject starHalf4;
    [BoxGroup("Stars")]
    public GameObject starHalf5;
    [BoxGroup("Stars")]
    public GameObject starHalf6;

    /// <summary>
    /// Does nothing when myItem is null. Otherwise it also renames the GameObject to the shown item
    /// name.
    /// </summary>
    [Button("Set Item")]
    public void SetItem()
    {
        if(myItem != null)
        {
            itemName.text = myItem.showdItemName;
            itemPrice.text = myItem.itemPrice.ToString("F1") + "$";
            itemImage.sprite = myItem.itemSprite;
            this.transform.name = myItem.showdItemName;
            infoTxt.text = myItem.itemInfo;

            // Clearing everything first means a re-run with a lower rating leaves no stars from
            // before.
            starFull1.SetActive(false);
            starFull2.SetActive(false);
            starFull3.SetActive(false);
            starFull4.SetActive(false);
            starFull5.SetActive(false);
            starFull6.SetActive(false);

            starHalf1.SetActive(false);
            starHalf2.SetActive(false);
            starHalf3.SetActive(false);
            starHalf4.SetActive(false);
            starHalf5.SetActive(false);
            starHalf6.SetActive(false);

            // Ratings are matched exactly in half steps from 0.5 to 6; any other value, such as 0
            // or 3.2, leaves every star off. Example: 3.5 lights full stars 1 to 3 and half star
            // 4.
            if (myItem.itemValue == 0.5f) starHalf1.SetActive(true);

            if (myItem.itemValue == 1f) starFull1.SetActive(true);

            if (myItem.itemValue == 1.5f)
            {
                starFull1.SetActive(true);
                starHalf2.SetActive(true);
            }

            if (myItem.itemValue == 2f)
            {
                starFull1.SetActive(true);
                starFull2.SetActive(true);
            }

            if (myItem.itemValue == 2.5f)
            {
                starFull1.SetActive(true);
                starFull2.SetActive(true);
                starHalf3.SetActive(true);
            }

            if (myItem.itemValue == 3f)
            {
                starFull1.SetActive(true);
                starFull2.SetActive(true);
                starFull3.SetActive(true);
            }

            if (myItem.itemValue == 3.5f)
            {
                starFull1.SetActive(true);
                starFull2.SetActive(true);
                starFull3.SetActive(true);
                starHalf4.SetActive(true);
            }

            if (myItem.itemValue == 4f)
            {
                starFull1.SetActive(true);
                starFull2.SetActive(true);
                starFull3.SetActive(true);
                starFull4.SetActive(true);
            }

            if (myItem.itemValue == 4.5f)
            {
                starFull1.SetActive(true);
                starFull2.SetActive(true);
                starFull3.SetActive(true);
                starFull4.SetActive(true);
                starHalf5.SetActive(true);
            }

            if (myItem.itemValue == 5f)
            {
                starFull1.SetActive(true);
                starFull2.SetActive(true);
                starFull3.SetActive(true);
                starFull4.SetActive(true);
                starFull5.SetActive(true);
            }

            if (myItem.itemValue == 5.5f)
            {
                starFull1.SetActive(true);
                starFull2.SetActive(true);
                starFull3.SetActive(true);
                starFull4.SetActive(true);
                starFull5.SetActive(true);
                starHalf6.SetActive(true);
            }

            if (myItem.itemValue == 6f)
            {
                starFull1.SetActive(true);
                starFull2.SetActive(true);
                starFull3.SetActive(true);
                starFull4.SetActive(true);
                starFull5.SetActive(true);
                starFull6.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The chosen cart singleton must exist in the scene; the click sound plays after the item is
    /// added.
    /// </summary>
    public void BuyItem()
    {
        if (!isFoodItem)
        {
            ZamazorCart.Instance.AddNewItemToCart(myItem);
        }
        else
        {
            FoodCart.Instance.AddNewItemToCart(myItem);
        }
        
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }

    /// <summary>
    /// Entering sets the animator's On flag and exiting clears it.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        infoAnim.SetBool("On", true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        infoAnim.SetBool("On", false);
    }
}
