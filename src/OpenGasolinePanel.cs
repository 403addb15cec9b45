/*
 * Fuel-purchase panel for a car. OpenGasoline records the car and its fuel level, and Update keeps
 * the slider range, gauge needle and price text in step with the slider. Fuel charges the money
 * stored in PlayerPrefs, adds the chosen amount to the car, plays the pump sound and unlocks a
 * Steam achievement if it isn't already unlocked. Without enough money, it warns in the saved
 * language instead. CloseFuelPanel unfreezes the player controller.
 */
using UnityEngine;
using UnityEngine.UI;
using Steamworks;

public class OpenGasolinePanel : MonoBehaviour
{
    public GameObject panel;
    public Slider fuelSlider;
    public float currentFuel;
    public Transform fuelGauge;
    public float fuelPrice;
    public static OpenGasolinePanel Instance;
    public Text fuelPriceTxt;
    float totalFuelPrice;
    RearWheelDrive currentCar;
    public Button fillBTN;

    private void Awake()
    {
        Instance = this;
    }

    public void OpenGasoline(RearWheelDrive car)
    {
        currentFuel = car.fuel;
        currentCar = car;
        panel.SetActive(true);
    }

    void Update()
    {
        // The slider covers only the room left in a 100-unit tank, so fuel at 30 allows up to 70.
        fuelSlider.maxValue = 100f - currentFuel;
        // The needle angle is −(current + chosen) × 1.65 degrees, so a full tank of 100 points at
        // −165°. The x and y angles come from this object, not from the gauge.
        fuelGauge.transform.eulerAngles = new Vector3(transform.eulerAngles.x,
            transform.eulerAngles.y,
            (currentFuel + fuelSlider.value) * 1.65f * -1);

        // With fuelPrice 2.5 and 40 chosen, the price is 100, shown as "$100.00" through the "F2"
        // format.
        totalFuelPrice = fuelPrice * fuelSlider.value;
        fuelPriceTxt.text = "$" + totalFuelPrice.ToString("F2");

        if (currentCar != null)
        {
            // The fill button is disabled once the tank reaches 100.
            if (currentCar.fuel >= 100f)
            {
                fillBTN.interactable = false;
            }
            else
            {
                fillBTN.interactable = true;
            }
        }
    }

    public void CloseFuelPanel()
    {
        PlayerController.Instance.freezed = false;
        panel.SetActive(false);
    }

    public void Fuel()
    {
        // Choosing nothing charges nothing and shows no warning.
        if (fuelSlider.value <= 0) return;
        // Uses the price computed in the last Update, so the charge matches the displayed text.
        if (PlayerPrefs.GetFloat("money") >= totalFuelPrice)
        {
            currentCar.fuel += fuelSlider.value;
            currentFuel = currentCar.fuel;
            AudioManager.Instance.PlaySound
                (AudioManager.Instance.carGasPumpRoutine, 1f);
            PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") - totalFuelPrice);
            // Resetting the slider after updating currentFuel lets the next Update shrink the
            // maximum to the new space left.
            fuelSlider.value = fuelSlider.minValue;
            bool isAchiev;
            // If the achievement can't be read, GetAchievement returns false and nothing is set.
            // Otherwise the achievement is set and stored only when it isn't unlocked yet.
            if (SteamUserStats.GetAchievement("achievement_03", out isAchiev) && isAchiev == false)
            {
                SteamUserStats.SetAchievement("achievement_03");
                SteamUserStats.StoreStats();
            }
        }
        else
        {
            // A language not listed here shows no warning at all.
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning
                    ("You don't have enough money in your wallet", 1.5f);
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                WarningTipManager.Instance.ShowWarning
                    ("你的钱包里没有足够的钱", 1.5f);
            }

            else if (PlayerPrefs.GetString("language") == "french")
            {
                WarningTipManager.Instance.ShowWarning
                    ("Vous n'avez pas assez d'argent dans votre portefeuille", 1.5f);
            }

            else if (PlayerPrefs.GetString("language") == "german")
            {
                WarningTipManager.Instance.ShowWarning
                    ("Sie haben nicht genug Geld in Ihrer Brieftasche", 1.5f);
            }

            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                WarningTipManager.Instance.ShowWarning
                    ("No tienes suficiente dinero en tu billetera", 1.5f);
            }

            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                WarningTipManager.Instance.ShowWarning
                    ("Você não tem dinheiro suficiente na carteira", 1.5f);
            }

            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                WarningTipManager.Instance.ShowWarning
                    ("財布に十分なお金がありません", 1.5f);
            }

            else if (PlayerPrefs.GetString("language") == "polish")
            {
                WarningTipManager.Instance.ShowWarning
                    ("Nie masz wystarczająco dużo pieniędzy w portfelu", 1.5f);
            }

            else if (PlayerPrefs.GetString("language") == "russian")
            {
                WarningTipManager.Instance.ShowWarning
                    ("У тебя недостаточно денег в кошельке", 1.5f);
            }

            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                WarningTipManager.Instance.ShowWarning
                    ("Cüzdanında yeterince para yok", 1.5f);
            }
        }
    }
}
