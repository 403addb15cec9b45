/*
 * Runs the end-of-day sequence as one coroutine: it fades the screen, freezes the player, calls
 * each system's daily reset in a fixed order, saves, then fades back and advances the day counter.
 * Instance points at the last SleepManager to run Awake, and isSleeping blocks a second run while
 * one is in progress. Player weight is adjusted from the day's calorie total through a persisted
 * accumulator, and three Steam achievements are checked against saved money and coin values.
 * PeopleAudioDown and PeopleAudioUp forward to every entry in allPeople.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Steamworks;

public class SleepManager : MonoBehaviour
{
    public Animator faderAnim;
    public bool isSleeping;

    public static SleepManager Instance;

    public GameObject sleepPanel;

    public Coin[] allCoins;

    public ZornHubPage zornHub;

    public Jobs jobs;

    public ZoutubePage zoutube;

    public Animator savedAnim;

    public JobKing jobKing;

    public int day;

    public SunSettings sunSettings;

    public People[] allPeople;

    public TournamentPage tournamentPage;

    public CountarStrika countarStrika;

    public FastNetPage fastNetPage;

    public Tax tax;

    public Feedback feedbackPage;

    public StreamCalendar streamCalendar;

    public GameObject[] allPhills;

    public DonateManager donateManager;

    public WorkersPage workersPage;

    public ZamazorShop[] allZamazorShops;

    private void Start()
    {
        // Reads the persisted day count; a missing key gives 0.
        day = PlayerPrefs.GetInt("gameday");
        
    }

    private void Awake()
    {
        Instance = this;
    }

    public void Sleep()
    {
        // The flag stays set until the coroutine's last wait ends, so repeated calls during the
        // sequence start nothing.
        if (isSleeping == false)
        {
            isSleeping = true;
            StartCoroutine(SleepNum());
        }
    }

    IEnumerator SleepNum()
    {
        // Fading in and freezing the player first lets the 1.3 second wait cover the screen before
        // the panel appears.
        faderAnim.SetBool("on", true);
        PlayerController.Instance.freezed = true;
        yield return new WaitForSeconds(1.3f);
        sleepPanel.SetActive(true);

        yield return new WaitForSeconds(0.2f);


        // Refills gambling motivation by level: levels 1 to 8 give 100, 120, 130, 150, 170, 200,
        // 250 and 300, and any other level leaves it as it was.
        if(PlayerStats.Instance.gamblingLevel == 1)
        {
            PlayerStats.Instance.gamblingMotivation = 100;
        }
        if (PlayerStats.Instance.gamblingLevel == 2)
        {
            PlayerStats.Instance.gamblingMotivation = 120;
        }

        if (PlayerStats.Instance.gamblingLevel == 3)
        {
            PlayerStats.Instance.gamblingMotivation = 130;
        }
        if (PlayerStats.Instance.gamblingLevel == 4)
        {
            PlayerStats.Instance.gamblingMotivation = 150;
        }

        if (PlayerStats.Instance.gamblingLevel == 5)
        {
            PlayerStats.Instance.gamblingMotivation = 170;
        }

        if (PlayerStats.Instance.gamblingLevel == 6)
        {
            PlayerStats.Instance.gamblingMotivation = 200;
        }

        if (PlayerStats.Instance.gamblingLevel == 7)
        {
            PlayerStats.Instance.gamblingMotivation = 250;
        }

        if (PlayerStats.Instance.gamblingLevel == 8)
        {
            PlayerStats.Instance.gamblingMotivation = 300;
        }



        ZamazorCart.Instance.SpawnMyOrdersMethod();
        TimeManager.Instance.awakeTime = 0;
        // The clock restarts at 9 with awake time cleared, before the daily resets below run.
        TimeManager.Instance.time = 9;

        foreach (Coin coin in allCoins)
        {
            coin.CoinExchange();
        }
        zornHub.DownSlepp();
        BlenderShowAds.Instance.Payment();
        TurboManager.Instance.ResetTurbo();
        jobs.SetAllJobs();
        zoutube.NextDay();
        PlayerStats.Instance.Sleep();
        StreamManager.Instance.CheckSleep();
        jobKing.jobChange = true;
        jobKing.JobkingSleepMethod();

        WeightChange();

        sunSettings.SetLightPosZero();

        tournamentPage.GenerateTournaments();
        tax.DailyCheck();

        foreach (People person in allPeople)
        {
            person.TeleportPeople();
        }

        countarStrika.banned = false;

        fastNetPage.NextDayUpdates();

        BillManager.Instance.CheckCurrentBill();

        BillManager.Instance.CheckBillStatus();

        DogManager.Instance.OpenAllDogFood();

        PlayerController.Instance.dealerPanel.Sleeped();

        PlayerController.Instance.trashPanel.DailyResetTrashPanel();

        FoodAndClothManager.Instance.GetAllFoodAndCloth();

        // After the 4 second wait the car reset, billboard check and save run, then the saved
        // animation plays.
        yield return new WaitForSeconds(4f);
        AIContoller.manager.DailiyCarReset();
        BilboardManager.Instance.CheckAllBilboards();
        SaveManager.Instance.Save();
        savedAnim.SetTrigger("saved");

        QuestManager.Instance.CompleteQuest(7);

        yield return new WaitForSeconds(1f);
        sleepPanel.SetActive(false);

        faderAnim.SetBool("on", false);
        yield return new WaitForSeconds(0.3f);
        PlayerController.Instance.freezed = false;
        // No yield follows this point, so the remaining steps finish in the same frame and a Sleep
        // call cannot interleave with them.
        isSleeping = false;

        // The day counter is written to PlayerPrefs here, after SaveManager.Save has already run.
        day += 1;
        PlayerPrefs.SetInt("gameday", day);

        feedbackPage.ResetFeedback();

        workersPage.Sleeped();

        WorldClimateManager.Instance.ChangeWorldClimate();

        // Sums the three saved balances; at 150000 both the 10000 and the 100000 checks pass and
        // both achievements are set.
        float currentMoney = PlayerPrefs.GetFloat("money") + PlayerPrefs.GetFloat("cardmoney") + PlayerPrefs.GetFloat("bankmoney");
        if(currentMoney >= 10000)
        {
            bool isUnlocked;
            // GetAchievement returns false if the query fails, so nothing is set then; StoreStats
            // follows each SetAchievement.
            if (SteamUserStats.GetAchievement("achievement_07", out isUnlocked) && !isUnlocked)
            {
                SteamUserStats.SetAchievement("achievement_07");
                SteamUserStats.StoreStats();
            }

        }
        if (currentMoney >= 100000)
        {
            bool isUnlocked;
            if (SteamUserStats.GetAchievement("achievement_13", out isUnlocked) && !isUnlocked)
            {
                SteamUserStats.SetAchievement("achievement_13");
                SteamUserStats.StoreStats();
            }
        }

        if (PlayerPrefs.GetFloat("coinbtc") >= 1)
        {
            bool isUnlocked;
            if (SteamUserStats.GetAchievement("achievement_12", out isUnlocked) && !isUnlocked)
            {
                SteamUserStats.SetAchievement("achievement_12");
                SteamUserStats.StoreStats();
            }

        }

        streamCalendar.AddNewDayCalendar();
        foreach (GameObject toplarPhill in allPhills)
        {
            toplarPhill.SetActive(true);
        }

        foreach (ZamazorShop zamazorShop in allZamazorShops)
        {
            zamazorShop.Sleep();
        }

        donateManager.SleepClear();
    }

    /// <summary>
    /// Turns the day's calorie surplus or deficit against 2000 into the kgsaver accumulator; each
    /// 8000 of drift changes dynamicWeight by one and resets the accumulator to 0, dropping any
    /// excess, so 8300 becomes 0. Exactly 2000 calories changes nothing.
    /// </summary>
    void WeightChange()
    {
        if(PlayerStats.Instance.dailyCalories > 2000)
        {

            // The cast truncates, so 2500.7 calories adds 500, and sixteen days at 2500 reach 8000
            // and add one unit of weight.
            int dailyPlus = (int)PlayerStats.Instance.dailyCalories - 2000;
            PlayerPrefs.SetInt("kgsaver", PlayerPrefs.GetInt("kgsaver") + dailyPlus);

            if(PlayerPrefs.GetInt("kgsaver") >= 8000)
            {
                PlayerPrefs.SetInt("kgsaver", 0);
                PlayerStats.Instance.dynamicWeight++;
            }
        }
        else if(PlayerStats.Instance.dailyCalories < 2000)
        {
            // Mirrors the surplus case: 1500 calories subtracts 500, and reaching -8000 removes
            // one unit.
            int dailyMinus = (int)(2000 - PlayerStats.Instance.dailyCalories);
            PlayerPrefs.SetInt("kgsaver", PlayerPrefs.GetInt("kgsaver") - dailyMinus);

            if (PlayerPrefs.GetInt("kgsaver") <= -8000)
            {
                PlayerPrefs.SetInt("kgsaver", 0);
                PlayerStats.Instance.dynamicWeight--;
            }
        }
        // Cleared in every case so the next day counts from zero.
        PlayerStats.Instance.dailyCalories = 0;
    }

    public void PeopleAudioDown()
    {
        for (int i = 0; i < allPeople.Length; i++)
        {
            allPeople[i].PeopleAudioDown();
        }
    }

    public void PeopleAudioUp()
    {
        for (int i = 0; i < allPeople.Length; i++)
        {
            allPeople[i].PeopleAudioUp();
        }
    }
}
