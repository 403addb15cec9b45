/*
 * Saves and restores game state by passing one call to every persistent system in a fixed order.
 * Save and Load are the entry points, and other scripts reach them through the static Instance set
 * in Awake. Serialized arrays cover slots, cardboard savers, car trunks and room heat. Cases,
 * softbox lights, fridges, washing machines and BTC miners are found in the scene at call time,
 * and the remaining systems are reached through their own singletons or assigned references. Each
 * system handles its own storage; this class only decides what runs and in what order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveManager : MonoBehaviour
{
    public ItemSaver[] saveSlots;
    public CardboardSaver[] cardboardSaveSlots;
    public Slot[] allSlots;
    public FastNetPage fastNetPage;
    public JobKing jobKing;
    public CarTrunk[] carTrunks;
    public Avest avest;
    public RealEstateManager realEstateManager;
    public DeepWeb deepWeb;
    public static SaveManager Instance;
    public PlayerRay playerRay;

    public HouseHotDegree[] houseHotDegrees;

    public Wallpapers wallpapers;
    public WorkersPage workersPage;

    private void Awake()
    {
        // The last SaveManager to run Awake is the one Instance points to; calling Save or Load
        // through Instance before any Awake has run hits a null reference.
        Instance = this;
    }

    void Update()
    {
    }

    public void Save()
    {
        // The item in the player's hand is detached from its save slot, and that slot's
        // DeletedObject is called, before any slot is written; the held item is then not recorded
        // in the slot it came from.
        if(playerRay.handedItem != null)
        {
            if(playerRay.handedItem.saveSlot!=null)
            {
                playerRay.handedItem.saveSlot.DeletedObject();
                playerRay.handedItem.saveSlot = null;
            }
        }


        foreach (ItemSaver slot in saveSlots)
        {
            slot.Save();
        }
        foreach (CardboardSaver slot in cardboardSaveSlots)
        {
            slot.Save();
        }
        foreach (Slot slot in allSlots)
        {
            slot.SaveSlot();
        }
        // FindObjectsOfType returns only active objects, so an inactive case, light, fridge,
        // washing machine or miner is skipped on both save and load.
        Case[] cases = FindObjectsOfType<Case>();
        if (cases.Length >= 1)
        {
            foreach (Case casec in cases)
            {
                casec.SaveCase();
            }
        }
        SoftboxLight[] softBoxes = FindObjectsOfType<SoftboxLight>();
        if (softBoxes.Length >= 1)
        {
            foreach (SoftboxLight softBox in softBoxes)
            {
                softBox.SaveSoftBoxSettings();
            }
        }
        
        Fridge[] fridges = FindObjectsOfType<Fridge>();
        if (fridges.Length >= 1)
        {
            foreach (Fridge fridge in fridges)
            {
                fridge.SaveFridge();
            }
        }

        WashingMachine[] washingMachines = FindObjectsOfType<WashingMachine>();
        if (washingMachines.Length >= 1)
        {
            foreach (WashingMachine washingm in washingMachines)
            {
                washingm.Savewashingmachine();
            }
        }

        BTCMiner[] miners = FindObjectsOfType<BTCMiner>();
        if (miners.Length >= 1)
        {
            foreach (BTCMiner miner in miners)
            {
                miner.SaveBtcStatus();
            }
        }

        InternetManager.Instance.SaveSpeed();
        PlayerStats.Instance.SaveStats();
        BlenderShowAds.Instance.SaveGame();
        fastNetPage.SaveNetPackage();
        StreamManager.Instance.SaveToxicCount();
        VideoSavedManager.Instance.SavedVideo();
        AverageViewer.Instance.SaveAverageViewer();
        foreach (CarTrunk carTrunk in carTrunks)
        {
            carTrunk.SaveCarTrunk();
        }
        CarManager.Instance.SaveCars();
        jobKing.SaveJob();
        avest.AddVirusAndSaveVirus();
        PlayerController.Instance.SavePlayer();
        HouseNumber.Instance.Save();
        BillManager.Instance.SaveBills();
        DogManager.Instance.DogSaved();
        // Marker string written on every save; Load does not read it.
        PlayerPrefs.SetString("savedgamestatus", "gameissaved");
        foreach (HouseHotDegree houseHotDegree in houseHotDegrees)
        {
            houseHotDegree.SaveDegree();
        }
        print("saved");
    }

    /// <summary>
    /// Restores in roughly the order Save writes, with extra steps that Save has no counterpart
    /// for: house ownership is reapplied, and the deep web, wallpapers and workers page load their
    /// own state. The virus step here only loads, whereas Save calls AddVirusAndSaveVirus.
    /// </summary>
    public void Load()
    {
        foreach (ItemSaver slot in saveSlots)
        {
            slot.Load();
        }
        foreach (CardboardSaver slot in cardboardSaveSlots)
        {
            slot.Load();
        }
        foreach (Slot slot in allSlots)
        {
            slot.LoadSlot();
        }
        Case[] cases = FindObjectsOfType<Case>();
        if (cases.Length >= 1)
        {
            foreach (Case casec in cases)
            {
                casec.LoadCase();
            }
        }
        SoftboxLight[] softBoxes = FindObjectsOfType<SoftboxLight>();
        if (softBoxes.Length >= 1)
        {
            foreach (SoftboxLight softBox in softBoxes)
            {
                softBox.LoadSoftBoxSettings();
            }
        }
        Fridge[] fridges = FindObjectsOfType<Fridge>();
        if (fridges.Length >= 1)
        {
            foreach (Fridge fridge in fridges)
            {
                fridge.LoadFridge();
            }
        }
        WashingMachine[] washingMachines = FindObjectsOfType<WashingMachine>();
        if (washingMachines.Length >= 1)
        {
            foreach (WashingMachine washingm in washingMachines)
            {
                washingm.Loadwashingmachine();
            }
        }

        BTCMiner[] miners = FindObjectsOfType<BTCMiner>();
        if (miners.Length >= 1)
        {
            foreach (BTCMiner miner in miners)
            {
                miner.LoadBtcStatus();
            }
        }

        InternetManager.Instance.LoadSpeed();
        PlayerStats.Instance.LoadStats();
        BlenderShowAds.Instance.LoadGame();
        fastNetPage.LoadNetPackage();
        StreamManager.Instance.LoadToxicCount();
        VideoSavedManager.Instance.LoadVideo();
        AverageViewer.Instance.LoadAverageViewer();
        foreach (CarTrunk carTrunk in carTrunks)
        {
            carTrunk.LoadCarTrunk();
        }
        CarManager.Instance.LoadCars();
        jobKing.LoadJob();
        avest.LoadVirus();
        // Reapplies house ownership after the job and virus loads; it reads only the PlayerPrefs
        // keys written when houses are bought.
        realEstateManager.CheckBuyButtonsStatus();
        PlayerController.Instance.LoadPlayer();
        HouseNumber.Instance.Load();
        deepWeb.Load();
        BillManager.Instance.LoadBills();
        DogManager.Instance.DogLoad();
        foreach (HouseHotDegree houseHotDegree in houseHotDegrees)
        {
            houseHotDegree.LoadDegree();
        }
        wallpapers.Load();
        workersPage.LoadGame();
        print("loaded");
    }
}
