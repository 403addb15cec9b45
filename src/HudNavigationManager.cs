/*
 * Shows or hides navigation icons on the HUD navigation system according to UI toggles.
 * ChangeHudNavigationBase points the system at a player transform and camera. CheckAndOpenHuds
 * then copies each toggle's state onto its icon. For the ATM and zamazor groups it shows only the
 * icon nearest to that player transform. CloseAllHuds deactivates every object in allHuds, and
 * other scripts reach the component through the static Instance set in Awake.
 */
using UnityEngine;
using SickscoreGames.HUDNavigationSystem;
using UnityEngine.UI;


public class HudNavigationManager : MonoBehaviour
{
    /// <summary>
    /// Its PlayerController transform is both the player reference set by ChangeHudNavigationBase
    /// and the origin for the nearest-icon distance checks in CheckAndOpenHuds.
    /// </summary>
    public HUDNavigationSystem myHudSystem;
    /// <summary>
    /// Objects hidden by CloseAllHuds; every element is deactivated without a null check, so each
    /// entry has to be assigned.
    /// </summary>
    public GameObject[] allHuds;
    public Toggle house1Toggle;
    public Toggle house2Toggle;
    public Toggle house3Toggle;
    public Toggle house4Toggle;
    public Toggle house5Toggle;
    public Toggle zuberJobToggle;
    public Toggle PizzaJobToggle;
    public Toggle TaxiDriverToggle;
    public Toggle DeliveryJobToggle;
    public Toggle CashierJobToggle;
    public Toggle WaiterJobToggle;
    public Toggle MinerSellerToggle;
    public Toggle atmToggle;
    public Toggle dogToggle;
    public Toggle dealerToggle;
    public Toggle clubToggle;
    public Toggle zamazorToggle;


    public GameObject house1HudIcon;
    public GameObject house2HudIcon;
    public GameObject house3HudIcon;
    public GameObject house4HudIcon;
    public GameObject house5HudIcon;
    public GameObject zuberHudIcon;
    public GameObject PizzaJobHudIcon;
    public GameObject TaxiDriverHudIcon;
    public GameObject DelivryJobHudIcon;
    public GameObject CashierJobHudIcon;
    public GameObject WaiterJobHudIcon;
    public GameObject MinerSellerHudIcon;
    public GameObject atm1HudIcon;
    public GameObject atm2HudIcon;
    public GameObject atm3HudIcon;
    public GameObject atm4HudIcon;
    public GameObject dogHudIcon;
    public GameObject dealerHudIcon;
    public GameObject clubHudIcon;
    public GameObject zamazor1HudIcon;
    public GameObject zamazor2HudIcon;
    public GameObject zamazor3HudIcon;

    /// <summary>
    /// Set in Awake, so it holds whichever instance woke last; other scripts use it without holding
    /// their own reference.
    /// </summary>
    public static HudNavigationManager Instance;
    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Swaps which transform and camera the navigation system follows; the nearest ATM and zamazor
    /// choice in CheckAndOpenHuds is measured from whatever transform was set here last.
    /// </summary>
    public void ChangeHudNavigationBase(Transform target,Camera cam)
    {
        myHudSystem.PlayerController = target;
        myHudSystem.PlayerCamera = cam;
    }
    public void CloseAllHuds()
    {
        foreach(GameObject go in allHuds)
        {
            go.SetActive(false);
        }
    }
    /// <summary>
    /// Each single icon ends up active exactly when its toggle is on; the ATM and zamazor groups
    /// instead show only their nearest member.
    /// </summary>
    public void CheckAndOpenHuds()
    {
        house1HudIcon.SetActive(house1Toggle.isOn);
        house2HudIcon.SetActive(house2Toggle.isOn);
        house3HudIcon.SetActive(house3Toggle.isOn);
        house4HudIcon.SetActive(house4Toggle.isOn);
        house5HudIcon.SetActive(house5Toggle.isOn);
        zuberHudIcon.SetActive(zuberJobToggle.isOn);
        PizzaJobHudIcon.SetActive(PizzaJobToggle.isOn);
        TaxiDriverHudIcon.SetActive(TaxiDriverToggle.isOn);
        DelivryJobHudIcon.SetActive(DeliveryJobToggle.isOn);
        CashierJobHudIcon.SetActive(CashierJobToggle.isOn);
        WaiterJobHudIcon.SetActive(WaiterJobToggle.isOn);
        MinerSellerHudIcon.SetActive(MinerSellerToggle.isOn);
        dogHudIcon.SetActive(dogToggle.isOn);
        dealerHudIcon.SetActive(dealerToggle.isOn);
        clubHudIcon.SetActive(clubToggle.isOn);
        // With the ATM toggle on, all four ATM icons are hidden first, so that only the closest
        // one is active after the search below.
        if (atmToggle.isOn)
        {
            atm1HudIcon.SetActive(false);
            atm2HudIcon.SetActive(false);
            atm3HudIcon.SetActive(false);
            atm4HudIcon.SetActive(false);
            float[] distances = new float[4];
            distances[0] = Vector3.Distance(myHudSystem.PlayerController.position, atm1HudIcon.transform.position);
            distances[1] = Vector3.Distance(myHudSystem.PlayerController.position, atm2HudIcon.transform.position);
            distances[2] = Vector3.Distance(myHudSystem.PlayerController.position, atm3HudIcon.transform.position);
            distances[3] = Vector3.Distance(myHudSystem.PlayerController.position, atm4HudIcon.transform.position);
            // Start value for the search; the strict < keeps the first of equal distances, e.g.
            // distances 120, 45, 300, 80 give minIndex 1 and only atm2 is shown. If every distance
            // is 9999 or more, minIndex stays -1 and no ATM icon is shown.
            float min = 9999;
            int minIndex=-1;
            for (int i = 0; i < distances.Length; i++)
            {
                if (distances[i]<min)
                {
                    min = distances[i];
                    minIndex = i;
                }
            }
            if (minIndex==0)
            {
                atm1HudIcon.SetActive(true);
            }
            if (minIndex == 1)
            {
                atm2HudIcon.SetActive(true);
            }
            if (minIndex == 2)
            {
                atm3HudIcon.SetActive(true);
            }
            if (minIndex == 3)
            {
                atm4HudIcon.SetActive(true);
            }
        }
        else
        {
            // With the toggle off, every ATM icon is hidden regardless of distance.
            atm1HudIcon.SetActive(false);
            atm2HudIcon.SetActive(false);
            atm3HudIcon.SetActive(false);
            atm4HudIcon.SetActive(false);
        }


        // Same nearest-only rule for the three zamazor icons, e.g. distances 50, 20, 20 pick index
        // 1, because the tie at index 2 is not strictly smaller.
        if (zamazorToggle.isOn)
        {
            zamazor1HudIcon.SetActive(false);
            zamazor2HudIcon.SetActive(false);
            zamazor3HudIcon.SetActive(false);   
            float[] distances = new float[3];
            distances[0] = Vector3.Distance(myHudSystem.PlayerController.position, zamazor1HudIcon.transform.position);
            distances[1] = Vector3.Distance(myHudSystem.PlayerController.position, zamazor2HudIcon.transform.position);
            distances[2] = Vector3.Distance(myHudSystem.PlayerController.position, zamazor3HudIcon.transform.position);
            float min = 9999;
            int minIndex = -1;
            for (int i = 0; i < distances.Length; i++)
            {
                if (distances[i] < min)
                {
                    min = distances[i];
                    minIndex = i;
                }
            }
            if (minIndex == 0)
            {
                zamazor1HudIcon.SetActive(true);
            }
            if (minIndex == 1)
            {
                zamazor2HudIcon.SetActive(true);
            }
            if (minIndex == 2)
            {
                zamazor3HudIcon.SetActive(true);
            }
        }
        else
        {
            // With the toggle off, all three zamazor icons are hidden.
            zamazor1HudIcon.SetActive(false);
            zamazor2HudIcon.SetActive(false);
            zamazor3HudIcon.SetActive(false);
        }
    }
}
