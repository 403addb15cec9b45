/*
 * Handles buying four houses with the credit-card balance kept in PlayerPrefs, and applies owned
 * houses to the world. Each BuyHouse method compares the stored cardmoney float with that house's
 * price. If the balance covers it, the method deducts the price, writes a per-house ownership int,
 * disables the matching button on the linked RealEstatePage, calls CheckBuyButtonsStatus and tries
 * to unlock a Steam achievement; if not, it shows a localized warning. CheckBuyButtonsStatus is
 * the shared path that turns the saved ownership ints into state: it refreshes the page's buttons
 * and, for each owned house, unlocks its doors and shows its map icon and owned marker.
 * SaveManager.Load runs the same method after loading.
 */
using UnityEngine;

public class RealEstateManager : MonoBehaviour
{
    /// <summary>
    /// Purchase prices, compared with and then subtracted from the cardmoney float; a price of zero
    /// passes the check even with no saved balance, because PlayerPrefs returns 0 for a missing
    /// key.
    /// </summary>
    public float house1Value;
    public float house2Value;
    public float house3Value;
    public float house4Value;

    /// <summary>
    /// Page whose buy buttons are disabled on purchase and whose CheckButtonStatus runs first in
    /// CheckBuyButtonsStatus; if it is unassigned, a purchase that passes the balance check fails
    /// with an exception after the money is already deducted.
    /// </summary>
    public RealEstatePage realEstatePage;

    /// <summary>
    /// Doors whose isLocked flag is cleared once the matching house is owned; house 3 has three
    /// doors and all three open together.
    /// </summary>
    public Door house1Door;
    public Door house2Door;
    public Door house3Door1;
    public Door house3Door2;
    public Door house3Door3;
    public Door house4Door;

    /// <summary>
    /// Map icons activated for owned houses; CheckBuyButtonsStatus only turns them on, never off,
    /// so an unowned house keeps whatever active state the scene gives it.
    /// </summary>
    public GameObject house1MapIcon;
    public GameObject house2MapIcon;
    public GameObject house3MapIcon;
    public GameObject house4MapIcon;

    /// <summary>
    /// Owned markers, switched on by the same ownership check as the map icons and doors.
    /// </summary>
    public GameObject owned1Obj;
    public GameObject owned2Obj;
    public GameObject owned3Obj;
    public GameObject owned4Obj;

    /// <summary>
    /// Buys house 1 if the saved balance covers house1Value; an equal balance is enough, so 500
    /// against a price of 500 leaves 0. The method does not read house1buyed before charging; the
    /// button is made non-interactable right after a purchase.
    /// </summary>
    public void BuyHouse1()
    {
        if(PlayerPrefs.GetFloat("cardmoney")>=house1Value)
        {
            // Reads the balance a second time and stores the difference, e.g. 1200.5 minus a price
            // of 800 saves 400.5; the deduction happens before any UI work.
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - house1Value);
            // Writes 50 as the owned flag; every ownership check in these files tests for a value
            // of at least 5, so 50 counts as owned and the default 0 does not.
            PlayerPrefs.SetInt("house1buyed", 50);
            realEstatePage.buyHouse1Btn.interactable = false;
            // Runs the shared refresh so the doors, map icon and owned marker appear at once
            // rather than only on the next load.
            CheckBuyButtonsStatus();
            bool isUnlocked;
            // GetAchievement returns false when Steam cannot report the achievement, and then
            // nothing is set; otherwise the achievement is set and StoreStats is called only if it
            // is not yet unlocked. Every house uses the same achievement id, so the first purchase
            // of any house is the one that unlocks it.
            if (Steamworks.SteamUserStats.GetAchievement("achievement_05", out isUnlocked))
            {
                if (isUnlocked == false)
                {
                    Steamworks.SteamUserStats.SetAchievement("achievement_05");
                    Steamworks.SteamUserStats.StoreStats();
                }
            }
        }
        else
        {
            // The warning is chosen by an exact match of the saved language string against ten
            // names; an unset or unlisted language shows no warning at all, and nothing is
            // deducted on this branch.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信用卡余额不足", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Solde insuffisant sur la carte de crédit", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Nicht genug Guthaben auf Kreditkarte", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No hay suficiente saldo en la tarjeta de crédito", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Saldo insuficiente no cartão de crédito", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("クレジットカードの残高が不足しています", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Niewystarczające saldo na karcie kredytowej", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно средств на кредитной карте", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 1.5f);
            }
        }
    }

    /// <summary>
    /// Same flow as BuyHouse1, using house2Value, the house2buyed key and the second buy button; it
    /// shares the achievement id and the warning texts.
    /// </summary>
    public void BuyHouse2()
    {
        if (PlayerPrefs.GetFloat("cardmoney") >= house2Value)
        {
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - house2Value);
            PlayerPrefs.SetInt("house2buyed", 50);
            realEstatePage.buyHouse2Btn.interactable = false;
            CheckBuyButtonsStatus();
            bool isUnlocked;
            if (Steamworks.SteamUserStats.GetAchievement("achievement_05", out isUnlocked))
            {
                if (isUnlocked == false)
                {
                    Steamworks.SteamUserStats.SetAchievement("achievement_05");
                    Steamworks.SteamUserStats.StoreStats();
                }
            }
        }
        else
        {
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信用卡余额不足", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Solde insuffisant sur la carte de crédit", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Nicht genug Guthaben auf Kreditkarte", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No hay suficiente saldo en la tarjeta de crédito", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Saldo insuficiente no cartão de crédito", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("クレジットカードの残高が不足しています", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Niewystarczające saldo na karcie kredytowej", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно средств на кредитной карте", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 1.5f);
            }
        }
    }

    /// <summary>
    /// Same flow for house 3; once it is owned, CheckBuyButtonsStatus unlocks all three of its
    /// doors.
    /// </summary>
    public void BuyHouse3()
    {
        if (PlayerPrefs.GetFloat("cardmoney") >= house3Value)
        {
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - house3Value);
            PlayerPrefs.SetInt("house3buyed", 50);
            realEstatePage.buyHouse3Btn.interactable = false;
            CheckBuyButtonsStatus();
            bool isUnlocked;
            if (Steamworks.SteamUserStats.GetAchievement("achievement_05", out isUnlocked))
            {
                if (isUnlocked == false)
                {
                    Steamworks.SteamUserStats.SetAchievement("achievement_05");
                    Steamworks.SteamUserStats.StoreStats();
                }
            }
        }
        else
        {
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信用卡余额不足", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Solde insuffisant sur la carte de crédit", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Nicht genug Guthaben auf Kreditkarte", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No hay suficiente saldo en la tarjeta de crédito", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Saldo insuficiente no cartão de crédito", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("クレジットカードの残高が不足しています", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Niewystarczające saldo na karcie kredytowej", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно средств на кредитной карте", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 1.5f);
            }
        }
    }

    /// <summary>
    /// Same flow for house 4, using house4Value, house4buyed and the fourth buy button.
    /// </summary>
    public void BuyHouse4()
    {
        if (PlayerPrefs.GetFloat("cardmoney") >= house4Value)
        {
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - house4Value);
            PlayerPrefs.SetInt("house4buyed", 50);
            realEstatePage.buyHouse4Btn.interactable = false;
            CheckBuyButtonsStatus();
            bool isUnlocked;
            if (Steamworks.SteamUserStats.GetAchievement("achievement_05", out isUnlocked))
            {
                if (isUnlocked == false)
                {
                    Steamworks.SteamUserStats.SetAchievement("achievement_05");
                    Steamworks.SteamUserStats.StoreStats();
                }
            }
        }
        else
        {
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("Not enough balance on credit card", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning("信用卡余额不足", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning("Solde insuffisant sur la carte de crédit", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning("Nicht genug Guthaben auf Kreditkarte", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning("No hay suficiente saldo en la tarjeta de crédito", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning("Saldo insuficiente no cartão de crédito", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning("クレジットカードの残高が不足しています", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning("Niewystarczające saldo na karcie kredytowej", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning("Недостаточно средств на кредитной карте", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning("Kredi kartında yeterli bakiye yok", 1.5f);
            }
        }
    }

    /// <summary>
    /// Applies saved ownership to the page and the world. Each house is checked on its own against
    /// the threshold of 5, so any mix of owned houses works, and repeat calls only set the same
    /// values again. Nothing is ever relocked or hidden here, so clearing a buyed key does not undo
    /// an earlier unlock within the same scene.
    /// </summary>
    public void CheckBuyButtonsStatus()
    {
        // Refreshes the page's buttons first, so they match the keys even when this runs from
        // loading rather than from a purchase.
        realEstatePage.CheckButtonStatus();

        if(PlayerPrefs.GetInt("house1buyed") >= 5)
        {
            house1Door.isLocked = false;
            house1MapIcon.SetActive(true);
            owned1Obj.SetActive(true);
        }
        if (PlayerPrefs.GetInt("house2buyed") >= 5)
        {
            house2Door.isLocked = false;
            house2MapIcon.SetActive(true);
            owned2Obj.SetActive(true);
        }
        // House 3 is the only house with several doors; all three are unlocked together.
        if (PlayerPrefs.GetInt("house3buyed") >= 5)
        {
            house3Door1.isLocked = false;
            house3Door2.isLocked = false;
            house3Door3.isLocked = false;
            house3MapIcon.SetActive(true);
            owned3Obj.SetActive(true);
        }
        if (PlayerPrefs.GetInt("house4buyed") >= 5)
        {
            house4Door.isLocked = false;
            house4MapIcon.SetActive(true);
            owned4Obj.SetActive(true);
        }
    }
}
