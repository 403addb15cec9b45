/*
 * Runs the shop cart and the delivery cycle. SetPrices totals the items in CartItems.
 * CompletePayment pays for them from the saved card balance and copies them into a new Orders
 * object kept in allOrderList. A payment starts a 30-second timer in Update. When the timer fires,
 * SpawnMyOrders goes through every unfinished order, spawns a matching prefab for each item at the
 * active house's cardboard positions, marks the order done and rings that house's door.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;

public class FoodCart : MonoBehaviour
{
    public static FoodCart Instance;

    public Text cartCountTxt;
    public List<Item> CartItems;
    public List<Orders> allOrderList;

    //=======FoodCartPay========
    public Text priceTxt;
    public Text creditCartMoneyTxt;

    public float totalPrice;
    public Button completePaymentBtn;


    public GameObject orderObj;
    public Transform orderSpawnPos;
    public Cart cart;

    //========Orders========
    [BoxGroup("CardboardSpawnPosition")] public Transform[] home1CardboardSpawnPos;
    [BoxGroup("CardboardSpawnPosition")] public Transform[] home2CardboardSpawnPos;
    [BoxGroup("CardboardSpawnPosition")] public Transform[] home3CardboardSpawnPos;
    [BoxGroup("CardboardSpawnPosition")] public Transform[] home4CardboardSpawnPos;
    [BoxGroup("CardboardSpawnPosition")] public Transform[] home5CardboardSpawnPos;


    /// <summary>
    /// Prefabs to deliver; each must carry a Parts component, since SpawnMyOrders matches them to
    /// ordered items by Parts.item.itemName.
    /// </summary>
    public GameObject[] foodItems;
    public float timer;
    /// <summary>
    /// Set by a successful payment; while it is true, Update counts timer up towards the 30-second
    /// delivery.
    /// </summary>
    public bool orderSetted;


    public AudioSource home1DoorAudioSource;
    public AudioSource home2DoorAudioSource;
    public AudioSource home3DoorAudioSource;
    public AudioSource home4DoorAudioSource;
    public AudioSource home5DoorAudioSource;

    public AudioClip doorRing;


    /// <summary>
    /// Running counter for GetHomeSpawnPos, between 0 and 6; it is reset at the start of each
    /// delivery run.
    /// </summary>
    private int getSpawnPosNumber = 0;

    private GameObject trueFoodItems;

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        cartCountTxt.text = CartItems.Count.ToString();
        // The balance is stored in PlayerPrefs under cardmoney, so it persists between sessions;
        // F1 shows one decimal, e.g. 7.5$.
        creditCartMoneyTxt.text = PlayerPrefs.GetFloat("cardmoney").ToString("F1") + "$";
        priceTxt.text = totalPrice.ToString("F1") + "$";

        if (CartItems.Count >= 1)
        {
            completePaymentBtn.interactable = true;
        }
        else
        {
            completePaymentBtn.interactable = false;
        }

        if (orderSetted)
        {
            timer += Time.deltaTime;
            // Clearing both the flag and the timer means only one delivery run starts per payment
            // cycle.
            if (timer >= 30)
            {
                StartCoroutine(SpawnMyOrders());
                orderSetted = false;
                timer = 0;
            }
        }
    }


    public void SetPrices()
    {
        // The total is rebuilt from scratch, so it never drifts; AddNewItemToCart does not call
        // this, so totalPrice stays unchanged until SetPrices runs.
        totalPrice = 0;
        foreach (var item in CartItems)
        {
            totalPrice += item.itemPrice;
        }
    }


    public void AddNewItemToCart(Item _item)
    {
        CartItems.Add(_item);
    }


    public void DeleteItemInCart(Item _item)
    {
        // List.Remove drops only the first matching entry, so a duplicated item loses one copy per
        // call.
        CartItems.Remove(_item);
        SetPrices();
    }

    public void CompletePayment()
    {
        // Example: a balance of 50 and a total of 42.5 leave 7.5 saved; with a balance of 40
        // nothing changes and the warning below shows instead.
        if (PlayerPrefs.GetFloat("cardmoney") >= totalPrice)
        {
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - totalPrice);
            var newOrder = Instantiate(orderObj, orderSpawnPos);
            foreach (var item in CartItems)
            {
                // The order's list gets the same Item references; only CartItems is emptied
                // afterwards, so the order keeps its items.
                newOrder.GetComponent<Orders>().orderList.Add(item);
            }

            allOrderList.Add(newOrder.GetComponent<Orders>());

            newOrder.GetComponent<Orders>().priceTxt.text = totalPrice.ToString("F1") + "$";
            newOrder.GetComponent<Orders>().orderCountTxt.text = CartItems.Count.ToString();

            cart.ClearList();
            CartItems.Clear();
            SetPrices();
            // Starts the delivery countdown; the timer is not reset here, so a second payment
            // before it fires joins the same run.
            orderSetted = true;
            QuestManager.Instance.CompleteQuest(10);
        }
        else
        {
            // Each language is tested separately; a saved language that matches none of them shows
            // no warning.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 2f);
            }

            if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信用卡上没有足够的钱", 2f);
            }

            if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Pas assez d'argent sur la carte de crédit", 2f);
            }

            if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Nicht genug Geld auf Kreditkarte", 2f);
            }

            if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No hay suficiente dinero en la tarjeta de crédito.", 2f);
            }

            if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Dinheiro insuficiente no cartão de crédito", 2f);
            }

            if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("クレジットカードに十分なお金がありません", 2f);
            }

            if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Za mało pieniędzy na karcie kredytowej", 2f);
            }

            if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно денег на кредитной карте", 2f);
            }

            if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 2f);
            }
        }
    }

    IEnumerator SpawnMyOrders()
    {
        // Positions restart from the first slot on every run.
        getSpawnPosNumber = 0;

        for (int i = 0; i < allOrderList.Count; i++)
        {
            var order = allOrderList[i];
            // Completed orders stay in allOrderList but are skipped, so each order is delivered
            // once.
            if (order.orderCompleted != true)
            {
                foreach (var orderedItem in order.orderList)
                {
                    // The 0.2-second pause spaces out the spawned items.
                    yield return new WaitForSeconds(0.2f);

                    // The loop does not break, so when several prefabs share a name the last one
                    // in foodItems is used.
                    foreach (var foodItem in foodItems)
                    {
                        if (foodItem.GetComponent<Parts>().item.itemName == orderedItem.itemName)
                        {
                            trueFoodItems = foodItem;
                        }
                    }

                    Instantiate(trueFoodItems, GetHomeSpawnPos().position, Quaternion.identity);
                }

                order.orderCompleted = true;
            }
        }

        timer = 0;
        orderSetted = false;

        // Only the door of the house given by HouseNumber rings, once per run, after every item
        // has spawned, even when no order was pending.
        if (HouseNumber.Instance.houseNumber == 1)
        {
            home1DoorAudioSource.PlayOneShot(doorRing, 1);
        }

        if (HouseNumber.Instance.houseNumber == 2)
        {
            home2DoorAudioSource.PlayOneShot(doorRing, 1);
        }

        if (HouseNumber.Instance.houseNumber == 3)
        {
            home3DoorAudioSource.PlayOneShot(doorRing, 1);
        }

        if (HouseNumber.Instance.houseNumber == 4)
        {
            home4DoorAudioSource.PlayOneShot(doorRing, 1);
        }

        if (HouseNumber.Instance.houseNumber == 5)
        {
            home5DoorAudioSource.PlayOneShot(doorRing, 1);
        }
    }

    public Transform GetHomeSpawnPos()
    {
        // The counter cycles 1 to 6 and the array index is counter minus 1, so 0 to 5, and each
        // home array needs six positions; the seventh call in a run wraps back to index 0. A house
        // number outside 1 to 5 returns null.
        if (getSpawnPosNumber >= 6)
        {
            getSpawnPosNumber = 0;
        }

        getSpawnPosNumber++;

        if (HouseNumber.Instance.houseNumber == 1)
        {
            return home1CardboardSpawnPos[getSpawnPosNumber - 1].transform;
        }

        if (HouseNumber.Instance.houseNumber == 2)
        {
            return home2CardboardSpawnPos[getSpawnPosNumber - 1].transform;
        }

        if (HouseNumber.Instance.houseNumber == 3)
        {
            return home3CardboardSpawnPos[getSpawnPosNumber - 1].transform;
        }

        if (HouseNumber.Instance.houseNumber == 4)
        {
            return home4CardboardSpawnPos[getSpawnPosNumber - 1].transform;
        }

        if (HouseNumber.Instance.houseNumber == 5)
        {
            return home5CardboardSpawnPos[getSpawnPosNumber - 1].transform;
        }

        return null;
    }
}
