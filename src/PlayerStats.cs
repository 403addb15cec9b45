/*
 * Holds the player's needs, clamps them to 0..100 each frame and mirrors them to sliders, fill
 * images and texts, and derives heat from the climate manager and whether the player is home. When
 * health reaches zero, a death routine charges 1000 from the first money store that can pay and
 * restores health. Other code calls the methods for hourly decay, clothing wear, PlayerPrefs save
 * and load, and clothing charisma and heat totals.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;



public class PlayerStats : MonoBehaviour
{
    [BoxGroup("Stats")]
    public float health;
    [BoxGroup("Stats")]
    public float energy;
    [BoxGroup("Stats")]
    public float hunger;
    [BoxGroup("Stats")]
    public float hygiene;
    [BoxGroup("Stats")]
    public float toilet;
    [BoxGroup("Stats")]
    public float heat;
    [BoxGroup("Stats")]
    public float happiness;
    [BoxGroup("Stats")]
    public float gamblingMotivation;
    [BoxGroup("Stats")]
    public float gamblingLevel;
    [BoxGroup("Stats")]
    public float totalCharisma;
    [BoxGroup("Stats")]
    public float totalHeat;
    [BoxGroup("Stats")]
    public float dailyCalories;
    [BoxGroup("Stats")]
    public int staticWeight;
    [BoxGroup("Stats")]
    public int dynamicWeight;
    [BoxGroup("Stats")]
    public string playerGender;

    [BoxGroup("Slider")]
    public Slider healthSlider;
    [BoxGroup("Slider")]
    public Slider energySlider;
    [BoxGroup("Slider")]
    public Slider hungerslider;
    [BoxGroup("Slider")]
    public Image hygieneImage;
    [BoxGroup("Slider")]
    public Image toiletImage;

    [BoxGroup("Texts")]
    public Text healthTxt;
    [BoxGroup("Texts")]
    public Text energyTxt;
    [BoxGroup("Texts")]
    public Text hungerTxt;
    [BoxGroup("Texts")]
    public Text hygieneTxt;
    [BoxGroup("Texts")]
    public Text toiletTxt;
    [BoxGroup("Texts")]
    public Text heatTxt;

    [BoxGroup("Colors")]
    public Color veryCold;
    [BoxGroup("Colors")]
    public Color cold;
    [BoxGroup("Colors")]
    public Color norm;
    [BoxGroup("Colors")]
    public Color hot;
    [BoxGroup("Colors")]
    public Color veryHot;

    [BoxGroup("Colors")]
    public Image heatImage;


    /// <summary>
    /// Set in Awake, so the last PlayerStats to wake becomes the shared instance.
    /// </summary>
    public static PlayerStats Instance;
    public Slider energySlider2;
    public Text energyTxtPercent;


    [BoxGroup("Slots")]
    public Slot hatSlot;
    [BoxGroup("Slots")]
    public Slot torsoSlot;
    [BoxGroup("Slots")]
    public Slot shoeSlot;
    [BoxGroup("Slots")]
    public Slot pantSlot;
    public WorldClimateManager climateManager;
    public HouseNumber houseNumber;
    public GameObject deadPanel;
    private void Awake()
    {
        Instance = this;
    }
    public void Sleep()
    {
        // Integer Random.Range excludes the upper bound, so energy rises by 90 to 98 before Update
        // clamps it to 100.
        energy += Random.Range(90, 99);
    }
    void Start()
    {
        playerGender = PlayerPrefs.GetString("playergender");
    }

    /// <summary>
    /// Keeps the death check from starting the routine more than once; the routine clears it when
    /// it finishes.
    /// </summary>
    public bool dead;
    /// <summary>
    /// Seconds spent starving since the last health loss; it is not reset when hunger rises again,
    /// so its progress carries over.
    /// </summary>
    private float minutesHungerTimer = 0;
    IEnumerator DeadRoutine()
    {
        deadPanel.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        AudioManager.Instance.PlaySound(AudioManager.Instance.bodyFalling);
        yield return new WaitForSeconds(1.5f);
        AudioManager.Instance.PlaySound(AudioManager.Instance.ambulance);
        // Health goes back to 50 so the death check in Update doesn't fire again once dead is
        // cleared four seconds later.
        health = 50;
        hunger += 20;
        // 1000 money substrac
        if (PlayerPrefs.GetFloat("money") >= 1000)
        {
            PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") - 1000);
        }
        else if (PlayerPrefs.GetFloat("cardmoney") >= 1000)
        {
            PlayerPrefs.SetFloat("cardmoney", PlayerPrefs.GetFloat("cardmoney") - 1000);
        }
        else if (PlayerPrefs.GetFloat("bankmoney") >= 1000)
        {
            PlayerPrefs.SetFloat("bankmoney", PlayerPrefs.GetFloat("bankmoney") - 1000);
        }
        yield return new WaitForSeconds(4);
        dead = false;
        deadPanel.SetActive(false);
    }
    void Update()
    {
        if (hunger <= 0)
        {

            // While hunger is zero, every 60 s of accumulated frame time costs 1 health and plays
            // the stomach sound.
            minutesHungerTimer += Time.deltaTime;
            if (minutesHungerTimer >= 60)
            {
                
                minutesHungerTimer = 0;
                health--;
                AudioManager.Instance.PlaySound(AudioManager.Instance.stomach);

            }
        }
        if (health <= 0 && !dead)
        {
            dead = true;
            StartCoroutine(DeadRoutine());
        }

        // The display is written before the clamping below, so a value pushed out of range shows
        // for one frame before it is pulled back into 0..100. The hygiene and toilet fill images
        // scale 0..100 to 0..1.
        healthSlider.value = health;
        energySlider.value = energy;
        hungerslider.value = hunger;
        energySlider2.value = energy;
        hygieneImage.fillAmount = hygiene * 0.01f;
        toiletImage.fillAmount = toilet * 0.01f;

        healthTxt.text = health.ToString("F0");
        energyTxt.text = energy.ToString("F0");
        energyTxtPercent.text = "%" + energy.ToString("F0");
        hygieneTxt.text = hygiene.ToString("F0");
        toiletTxt.text = toilet.ToString("F0");
        hungerTxt.text = hunger.ToString("F0");
        heatTxt.text = heat.ToString("F0");

        if (health > 100)
        {
            health = 100;
        }
        else if (health < 0)
        {
            health = 0;
        }

        if (energy > 100)
        {
            energy = 100;
        }
        else if (energy < 0)
        {
            energy = 0;
        }

        if (hunger > 100)
        {
            hunger = 100;
        }
        else if (hunger < 0)
        {
            hunger = 0;
        }

        if (hygiene > 100)
        {
            hygiene = 100;
        }
        else if (hygiene < 0)
        {
            hygiene = 0;
        }

        if (toilet > 100)
        {
            toilet = 100;
        }
        else if (toilet < 0)
        {
            toilet = 0;
        }

        // The color uses last frame's heat, since heat is recomputed further down. Bands: below 0
        // very cold, 0 to under 24 cold, 24 to under 27 normal, 27 to under 31 hot, otherwise very
        // hot; for example, 25 gives normal.
        if (heat < 24 && heat >= 0)
        {
            heatImage.color = cold;
        }
        else if (heat < 0)
        {
            heatImage.color = veryCold;
        }
        else if (heat > 23 && heat < 27)
        {
            heatImage.color = norm;
        }
        else if (heat >= 27 && heat < 31)
        {
            heatImage.color = hot;
        }
        else
        {
            heatImage.color = veryHot;
        }

        // Outdoors, heat is the world value; at home, the current house's degree is added when one
        // is set, so world 18 plus house 6 gives 24. The result is then clamped to -20..35.
        if (!houseNumber.isHome)
        {
            heat = climateManager.worldHot;
        }
        else
        {
            if (climateManager.currentHouseHotDegree != null)
            {
                heat = climateManager.worldHot + climateManager.currentHouseHotDegree.houseDegree;
            }
            else
            {
                heat = climateManager.worldHot;
            }
        }

        if (heat > 35)
        {
            heat = 35;
        }
        else if (heat < -20)
        {
            heat = -20;
        }
    }

    /// <summary>
    /// Energy falls by 1 (integer Random.Range excludes its top), hunger by 5 to 9 and hygiene by 1
    /// to 3, while toilet rises by 5 to 9.
    /// </summary>
    public void OneHourPassed()
    {
        energy -= Random.Range(1, 2);
        hunger -= Random.Range(5, 10);
        hygiene -= Random.Range(1, 4);
        toilet += Random.Range(5, 10);

        // Each worn item whose durability value is above 40 costs another 1 to 4 hygiene, so four
        // such items can take up to 16 more.
        if (hatSlot.myItem != null)
        {
            if (hatSlot.durability > 40)
                hygiene -= Random.Range(1, 5);
        }
        if (pantSlot.myItem != null)
        {
            if (pantSlot.durability > 40)
                hygiene -= Random.Range(1, 5);
        }
        if (shoeSlot.myItem != null)
        {
            if (shoeSlot.durability > 40)
                hygiene -= Random.Range(1, 5);
        }
        if (torsoSlot.myItem != null)
        {
            if (torsoSlot.durability > 40)
                hygiene -= Random.Range(1, 5);
        }
    }

    /// <summary>
    /// Each worn item's durability value grows by 1; in this class a higher value lowers charisma
    /// and heat and, above 40, adds hygiene loss.
    /// </summary>
    public void AddTrashEffectToClots()
    {
        if (hatSlot.myItem != null)
        {
            hatSlot.durability += 1;
        }
        if (pantSlot.myItem != null)
        {
            pantSlot.durability += 1;
        }
        if (shoeSlot.myItem != null)
        {
            shoeSlot.durability += 1;
        }
        if (torsoSlot.myItem != null)
        {
            torsoSlot.durability += 1;
        }
    }
    /// <summary>
    /// Writes the needs, happiness, gambling values and dynamicWeight under their own keys;
    /// staticWeight, the totals and gender are not saved here.
    /// </summary>
    public void SaveStats()
    {
        PlayerPrefs.SetFloat("playerhealth", health);
        PlayerPrefs.SetFloat("playerEnergy", energy);
        PlayerPrefs.SetFloat("playerHunger", hunger);
        PlayerPrefs.SetFloat("playerHygiene", hygiene);
        PlayerPrefs.SetFloat("playerToilet", toilet);
        PlayerPrefs.SetFloat("playerHeat", heat);
        PlayerPrefs.SetFloat("playerHappiness", happiness);
        PlayerPrefs.SetFloat("playerGamblingMotivation", gamblingMotivation);
        PlayerPrefs.SetFloat("playerGamblingLevel", gamblingLevel);
        PlayerPrefs.SetInt("dynamicWeight", dynamicWeight);
    }

    /// <summary>
    /// PlayerPrefs gives 0 for missing keys, so a fresh profile loads every need as zero;
    /// staticWeight comes from a key this class never writes.
    /// </summary>
    public void LoadStats()
    {
        health = (PlayerPrefs.GetFloat("playerhealth"));
        energy = (PlayerPrefs.GetFloat("playerEnergy"));
        hunger = (PlayerPrefs.GetFloat("playerHunger"));
        hygiene = (PlayerPrefs.GetFloat("playerHygiene"));
        toilet = (PlayerPrefs.GetFloat("playerToilet"));
        heat = (PlayerPrefs.GetFloat("playerHeat"));
        happiness = (PlayerPrefs.GetFloat("playerHappiness"));
        gamblingMotivation = (PlayerPrefs.GetFloat("playerGamblingMotivation"));
        gamblingLevel = (PlayerPrefs.GetFloat("playerGamblingLevel"));
        dynamicWeight = PlayerPrefs.GetInt("dynamicWeight");
        staticWeight = PlayerPrefs.GetInt("staticweight");
    }

    /// <summary>
    /// Both totals restart from zero, and each worn item adds its points minus a tenth of its
    /// durability value; for example, heatPoint 5 with durability 20 adds 3. Empty slots add
    /// nothing.
    /// </summary>
    public void LoadCharismaAndHeatStats()
    {
        totalCharisma = 0;
        totalHeat = 0;

        if (hatSlot.myItem != null)
        {
            totalCharisma += hatSlot.myItem.charismaPoint - (hatSlot.durability * 0.1f);
            totalHeat += hatSlot.myItem.heatPoint - (hatSlot.durability * 0.1f);
        }
        if (torsoSlot.myItem != null)
        {
            totalCharisma += torsoSlot.myItem.charismaPoint - (torsoSlot.durability * 0.1f);
            totalHeat += torsoSlot.myItem.heatPoint - (torsoSlot.durability * 0.1f);
        }
        if (shoeSlot.myItem != null)
        {
            totalCharisma += shoeSlot.myItem.charismaPoint - (shoeSlot.durability * 0.1f);
            totalHeat += shoeSlot.myItem.heatPoint - (shoeSlot.durability * 0.1f);
        }
        if (pantSlot.myItem != null)
        {
            totalCharisma += pantSlot.myItem.charismaPoint - (pantSlot.durability * 0.1f);
            totalHeat += pantSlot.myItem.heatPoint - (pantSlot.durability * 0.1f);
        }
    }
}
