/*
 * Runs an in-game shop cart and its deliveries. Items are added to CartItems and SetPrices sums
 * their prices. CompletePayment deducts the total from the card balance stored in PlayerPrefs
 * under "cardmoney" and turns the cart into an Orders object kept in allOrderList. SpawnMyOrders
 * later walks the unfinished orders, spawns one cardboard box per item at the current house's
 * spawn points and marks each order completed. Update refreshes the count, balance and price texts
 * every frame.
 */
using NaughtyAttributes;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZamazorCart : MonoBehaviour
{
    public static ZamazorCart Instance;
    public Text cartCountTxt;
    public List<Item> CartItems;
    public List<Orders> allOrderList;
    public Text priceTxt;
    public Text creditCartMoneyTxt;
    public float totalPrice;
    public Button completePaymentBtn;
    public GameObject orderObj;
    public Transform orderSpawnPos;
    public Cart cart;

    [BoxGroup("CardboardSpawnPosition")]
    public Transform[] home1CardboardSpawnPos;
    [BoxGroup("CardboardSpawnPosition")]
    public Transform[] home2CardboardSpawnPos;
    [BoxGroup("CardboardSpawnPosition")]
    public Transform[] home3CardboardSpawnPos;
    [BoxGroup("CardboardSpawnPosition")]
    public Transform[] home4CardboardSpawnPos;
    [BoxGroup("CardboardSpawnPosition")]
    public Transform[] home5CardboardSpawnPos;

    /// <summary>
    /// Box prefabs; each spawned box picks one at random.
    /// </summary>
    public GameObject[] cardboards;

    /// <summary>
    /// Counter behind GetHomeSpawnPos, cycling through 1 to 6 and reset to 0 at the start of each
    /// spawn run.
    /// </summary>
    int getSpawnPosNumber;

    private void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        cartCountTxt.text = CartItems.Count.ToString();
        creditCartMoneyTxt.text = PlayerPrefs.GetFloat("cardmoney").ToString("F1") + "$";

        priceTxt.text = totalPrice.ToString("F1") + "$";

        // The payment button is interactable only while the cart holds at least one item.
        if (CartItems.Count >= 1)
        {
            completePaymentBtn.interactable = true;
        }
        else
        {
            completePaymentBtn.interactable = false;
        }

    }

    public void SpawnMyOrdersMethod()
    {
        StartCoroutine(SpawnMyOrders());
    }

    public void SetPrices()
    {
        totalPrice = 0;
        foreach(Item _item in CartItems)
        {
            totalPrice += _item.itemPrice;
        }
    }
    /// <summary>
    /// The total is not updated here; SetPrices must run before the price text reflects the new
    /// item.
    /// </summary>
    public void AddNewItemToCart(Item _item)
    {
        CartItems.Add(_item);
    }

    public void DeleteItemInCart(Item _item)
    {
        // List.Remove drops only the first matching entry, so only one of several identical items
        // is removed.
        CartItems.Remove(_item);
        SetPrices();

        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1f, 0);
    }

    public void CompletePayment()
    {
        // A total equal to the balance is accepted and leaves the balance at 0.
        if (PlayerPrefs.GetFloat("cardmoney") >= totalPrice)
        {
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - totalPrice);

            GameObject newObj = Instantiate(orderObj, orderSpawnPos);

            foreach(Item _orderItem in CartItems)
            {
                newObj.GetComponent<Orders>().orderList.Add(_orderItem);

                // Buying items in the microphone or toilet groups completes quests 8 and 11, once
                // per matching item.
                if (_orderItem.itemGroup == "microphone")
                {
                    QuestManager.Instance.CompleteQuest(8);
                }

                if (_orderItem.itemGroup == "toilet")
                {
                    QuestManager.Instance.CompleteQuest(11);
                }
            }

            allOrderList.Add(newObj.GetComponent<Orders>());

            newObj.GetComponent<Orders>().priceTxt.text = totalPrice.ToString("F1") + "$";

            newObj.GetComponent<Orders>().orderCountTxt.text = CartItems.Count.ToString();

            // Clears the cart UI and the list, then SetPrices brings the total back to 0.
            cart.ClearList();

            CartItems.Clear();

            SetPrices();
        }
        else
        {
            // A warning appears only for an exact language match; other language values show
            // nothing.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信用卡余额不足", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Solde insuffisant sur la carte de crédit", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Nicht genug Guthaben auf Kreditkarte", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No hay suficiente saldo en la tarjeta de crédito", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Saldo insuficiente no cartão de crédito", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("クレジットカードの残高が不足しています", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Niewystarczające saldo na karcie kredytowej", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно средств на кредитной карте", 1.5f);
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 1.5f);
            }
        }

        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1f, 0);
    }

    IEnumerator SpawnMyOrders()
    {
        getSpawnPosNumber = 0;
        // ToArray iterates over a copy, so orders added during the waits below do not disturb the
        // loop; those orders are handled on a later call.
        foreach (Orders _orders in allOrderList.ToArray())
        {
            if (!_orders.orderCompleted)
            {
                foreach (Item _order in _orders.orderList)
                {
                    // One box appears every 0.2 seconds, so an order of 3 items takes 0.6 seconds.
                    yield return new WaitForSeconds(0.2f);

                    GameObject newCardboard = Instantiate(cardboards[UnityEngine.Random.Range(0, cardboards.Length)], GetHomeSpawnPos().position, Quaternion.identity);

                    newCardboard.GetComponent<Cardboard>().cardboardItem = _order;
                }

                // An order is marked completed only after all its boxes are spawned, and completed
                // orders are skipped on later runs.
                _orders.orderCompleted = true;
            }
        }
    }

    public Transform GetHomeSpawnPos()
    {
        // The counter wraps after 6, so successive calls use indices 0 to 5 and the seventh call
        // uses index 0 again. Every house array therefore needs at least six positions.
        if(getSpawnPosNumber >= 6)
        {
            getSpawnPosNumber = 0;
        }

        getSpawnPosNumber += 1;

        if (HouseNumber.Instance.houseNumber == 1)
        {
            return home1CardboardSpawnPos[getSpawnPosNumber - 1];
        }

        if (HouseNumber.Instance.houseNumber == 2)
        {
            return home2CardboardSpawnPos[getSpawnPosNumber - 1];
        }

        if (HouseNumber.Instance.houseNumber == 3)
        {
            return home3CardboardSpawnPos[getSpawnPosNumber - 1];
        }

        if (HouseNumber.Instance.houseNumber == 4)
        {
            return home4CardboardSpawnPos[getSpawnPosNumber - 1];
        }

        if (HouseNumber.Instance.houseNumber == 5)
        {
            return home5CardboardSpawnPos[getSpawnPosNumber - 1];
        }

        // House numbers outside 1 to 5 get null.
        return null;
    }

}
