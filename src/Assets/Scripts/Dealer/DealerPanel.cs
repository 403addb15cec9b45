/*
 * Runs the selling counter. Items in the dealer slots are valued at 40% of their price, times a
 * daily factor between 0.7 and 1.3, plus a signed bargaining adjustment. Approve adds that total
 * to the money stored in PlayerPrefs and empties the slots. Bargaining raises the anger meter,
 * locks both buttons and slides a situation panel that slows down each frame. When it stops,
 * closebargainingpanel adds or removes 5–10% of the price depending on bargainingpassed. Sleeped
 * resets anger, the daily factor and the adjustment.
 */
using UnityEngine;
using UnityEngine.UI;

public class DealerPanel : MonoBehaviour
{
    public Slot dealerPanel1;
    public Slot dealerPanel2;
    public Slot dealerPanel3;
    public Slot dealerPanel4;
    public Slot dealerPanel5;
    public Slot dealerPanel6;
    public Slot dealerPanel7;
    public Slot dealerPanel8;
    /// <summary>
    /// Pricing, clearing and the emptiness check loop over this array. Update's per-frame item test
    /// reads the eight named slot fields instead.
    /// </summary>
    public Slot[] allDealerSlots;

    public RectTransform situationPanel;
    public GameObject bargainingPanel;
    /// <summary>
    /// The panel's leftward slide speed, reduced by speeddownGrade every second. Starting at 5000
    /// with a rate of 2500, it stops after 2 seconds, having moved 5000 units.
    /// </summary>
    public float speed;
    public float speeddownGrade;
    public bool bargainingpassed;

    public Bargaining[] allBargaining;
    public bool bargainingCompleted;


    public Button approvedBtn;
    public Button bargainingBtn;

    public Image angryImage;
    public Text angryTxt;
    public Text priceTxt;
    /// <summary>
    /// Anger as a percentage from 0 to 100. At 100 the bargain button stays disabled until Sleeped.
    /// </summary>
    public float angryValue;

    public float productprice;
    public float dealerDailyValue;
    /// <summary>
    /// A signed amount added on top of the computed price. It is positive after a successful
    /// bargain and negative after a failed one.
    /// </summary>
    public float bargainingPrice;


    public Color bargainingNegativeColor;
    public Color bargainingPositiveColor;
    public Text bargainingTxt;
    void Start()
    {
        // A new factor is drawn at start and again in Sleeped, so prices change from day to day.
        dealerDailyValue = Random.Range(0.7f, 1.3f);
        bargainingPrice = 0;
    }
    public void ApproveButton()
    {
        if (productprice > 0)
        {
            // The sale is added to the "money" float in PlayerPrefs.
            PlayerPrefs.SetFloat("money", (PlayerPrefs.GetFloat("money") + productprice));
            productprice = 0;
            bargainingPrice = 0;

            // Empties every slot. The following CheckProductPrice then gives 0, since the slots
            // and the adjustment are both cleared.
            foreach (var item in allDealerSlots)
            {
                item.myItem = null;
                item.SetSlot();
            }
            CheckProductPrice();

            AudioManager.Instance.PlaySound(AudioManager.Instance.cashRegister, 0.7f, 0);
        }
        else
        {
            // If the stored language matches none of these, no message is shown.
            if (PlayerPrefs.GetString("language") == "english")
            {
                CharacterInfo.Instance.Generate("I have to put something to sell");
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                CharacterInfo.Instance.Generate("我要卖东西");
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                CharacterInfo.Instance.Generate("Je dois mettre quelque chose à vendre");
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                CharacterInfo.Instance.Generate("Ich muss etwas verkaufen");
            } 
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                CharacterInfo.Instance.Generate("Tengo que poner algo para vender");
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                CharacterInfo.Instance.Generate("Eu tenho que colocar algo para vender");
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                CharacterInfo.Instance.Generate("私は何かを売りに出さなければなりません");
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                CharacterInfo.Instance.Generate("Muszę coś sprzedać");
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                CharacterInfo.Instance.Generate("Я должен положить что-то, чтобы продать");
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                CharacterInfo.Instance.Generate("Satmak için bir şey koymak zorundayım");
            }
        }
    }


    public void MakeBargainingButton()
    {
        if (productprice > 0)
        {
            // The integer Random.Range excludes its upper bound, so anger rises by 10 to 89,
            // capped at 100.
            angryValue += Random.Range(10, 90);
            if (angryValue > 100)
            {
                angryValue = 100;
            }

            // Both buttons stay disabled until closebargainingpanel runs.
            bargainingBtn.interactable = false;
            approvedBtn.interactable = false;

            bargainingCompleted = false;

            foreach (var item in allBargaining)
            {
                item.SetBargaining();
            }
            // Resets the slide speed and start position so each bargaining run starts the same
            // way.
            speed = 5000f;
            situationPanel.transform.localPosition = new Vector3(9293f, -6.86f, 0);
            bargainingPanel.gameObject.SetActive(true);

            // The achievement is set and stored only when reading it succeeds and it is not yet
            // earned.
            if (Steamworks.SteamUserStats.GetAchievement("achievement_02", out bool isAchievementEarned) && !isAchievementEarned) // veri kontrol achievement
            {
                Steamworks.SteamUserStats.SetAchievement("achievement_02"); // achiev vericez
                Steamworks.SteamUserStats.StoreStats(); // kayıt edicez 
            }
        }
        else
        {
            if (PlayerPrefs.GetString("language") == "english")
            {
                CharacterInfo.Instance.Generate("I have to put something to sell");
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                CharacterInfo.Instance.Generate("我要卖东西");
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                CharacterInfo.Instance.Generate("Je dois mettre quelque chose à vendre");
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                CharacterInfo.Instance.Generate("Ich muss etwas verkaufen");
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                CharacterInfo.Instance.Generate("Tengo que poner algo para vender");
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                CharacterInfo.Instance.Generate("Eu tenho que colocar algo para vender");
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                CharacterInfo.Instance.Generate("私は何かを売りに出さなければなりません");
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                CharacterInfo.Instance.Generate("Muszę coś sprzedać");
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                CharacterInfo.Instance.Generate("Я должен положить что-то, чтобы продать");
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                CharacterInfo.Instance.Generate("Satmak için bir şey koymak zorundayım");
            }
        }
    }

    private void Update()
    {
        if (bargainingPanel.activeInHierarchy)
        {
            situationPanel.transform.localPosition += new Vector3(Time.deltaTime * -speed, 0, 0);
            if (speed > 0)
            {
                speed -= Time.deltaTime * speeddownGrade; 
            }
            if(speed <= 0)
            {
                speed = 0;
            }

            // bargainingCompleted makes sure the close is scheduled only once per run. Without it,
            // Invoke would be queued every frame while speed is 0.
            if (speed <= 0 && !bargainingCompleted)
            {

                bargainingCompleted = true;
                Invoke("closebargainingpanel", 1.5f);
            }

        }

        // Anger from 0 to 100 maps to a fill from 0 to 1.
        angryImage.fillAmount = angryValue * 0.01f;
        angryTxt.text = "%" + angryValue.ToString("F0");
        priceTxt.text = "$" + productprice.ToString("F1");
        //Slotlarda ürün olup olmadığı anlayıp producttan toplam fiyat gösteriyor
        if (dealerPanel1.myItem != null || dealerPanel2.myItem != null || dealerPanel3.myItem != null || dealerPanel4.myItem != null || dealerPanel5.myItem != null || dealerPanel6.myItem != null || dealerPanel7.myItem != null || dealerPanel8.myItem != null)
        {
            // The price is recalculated every frame while any named slot holds an item.
            CheckProductPrice();
        }
        else
        {
            productprice = 0;
        }


        // A positive adjustment shows with a plus sign and the positive color, and a negative one
        // with the negative color. Zero shows no text.
        if(bargainingPrice > 0)
        {
            bargainingTxt.text = "(+" + bargainingPrice.ToString("F1") + ")";
            bargainingTxt.color = bargainingPositiveColor;
        }
        else if(bargainingPrice < 0)
        {
            bargainingTxt.text = "(" + bargainingPrice.ToString("F1")+")";
            bargainingTxt.color = bargainingNegativeColor;
        }
        else
        {
            bargainingTxt.text = string.Empty;
        }
    }

    /// <summary>
    /// Called by its string name through Invoke 1.5 seconds after the slide stops.
    /// </summary>
    void closebargainingpanel()
    {
        if (bargainingpassed)
        {
            // The percentage is taken from the current price, which already includes earlier
            // adjustments. At a price of 200 and a roll of 0.08, the adjustment grows by 16.
            bargainingPrice += productprice*Random.Range(0.05f,0.1f);

        }
        else
        {
            bargainingPrice -= productprice * Random.Range(0.05f, 0.1f);
        }

        bargainingPanel.SetActive(false);

        bargainingCompleted = false;
        approvedBtn.interactable = true;

        // The bargain button is re-enabled only while anger is below 100.
        if (angryValue < 100)
        {
            bargainingBtn.interactable = true;
        }

        CheckProductPrice();

    }

    public void CheckProductPrice()
    {
        float value = 0;

        foreach (Slot item in allDealerSlots)
        {
            if (item.myItem != null)
            {
                // Example: items priced 100 and 50 give 60. A daily factor of 1.2 makes that 72,
                // and an adjustment of -5 gives a final price of 67.
                value += item.myItem.itemPrice * 0.4f;
            }
        }

        value *= dealerDailyValue;
       

        productprice = value + bargainingPrice;
    }

    /// <summary>
    /// Starts a new day: anger and the adjustment are cleared, and a new daily factor is drawn.
    /// </summary>
    public void Sleeped()
    {
        angryValue = 0;
        bargainingBtn.interactable = true;
        dealerDailyValue = Random.Range(0.7f, 1.3f);
        bargainingPrice = 0;
    }

    /// <summary>
    /// Only the adjustment is cleared. Items stay in the slots.
    /// </summary>
    public void ClosedDealerPanel()
    {
        bargainingPrice = 0;
    }

    /// <summary>
    /// Returns true when no slot in the array holds an item, which includes an empty array.
    /// </summary>
    public bool DealerPanelIsEmpty()
    {
        foreach (var item in allDealerSlots)
        {
            if(item.myItem != null)
            {
                return false;
            }

        }
        return true;
    }
}
