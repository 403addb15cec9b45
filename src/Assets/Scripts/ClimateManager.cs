/*
 * Runs the air-conditioner panel for whichever Climate was passed to SetClimate. The slider edits
 * its degree, and the on/off buttons toggle it and its audio source. The house temperature in
 * WorldClimateManager is adjusted around the panel's use: SetClimate removes a running unit's
 * effect from the current house, and CloseClimatePanel adds the possibly changed effect back. The
 * two calls therefore belong in pairs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClimateManager : MonoBehaviour
{
    public static ClimateManager Instance;

    public Slider climateSlider;

    public Text degreeTxt;

    public Color coldValue;
    public Color hotValue;

    public Climate currentClimate;

    public GameObject climateObj;

    public Text statusOn;
    public Text statusOff;

    private void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // Values of 24 and above are coloured hotValue, everything lower coldValue.
        degreeTxt.text = climateSlider.value + "°";

        if (climateSlider.value >= 24)
        {
            degreeTxt.color = hotValue;
        }
        else
        {
            degreeTxt.color = coldValue;
        }
    }

    public void OnClimate()
    {
        currentClimate.climateOn = true;

        if (currentClimate.climateOn)
        {
            statusOff.gameObject.SetActive(false);
            statusOn.gameObject.SetActive(true);
        }
        else
        {
            statusOff.gameObject.SetActive(true);
            statusOn.gameObject.SetActive(false);
        }

        currentClimate.mySource.enabled = true;

        AudioManager.Instance.PlaySound(AudioManager.Instance.btnClick1, 0.3f);
    }

    public void CloseClimatePanel()
    {
        if (currentClimate.climateOn && WorldClimateManager.Instance.currentHouseHotDegree != null)
        {
            // Adds the unit's current effect, so a degree of 28 adds 4 to houseDegree. Nothing
            // happens when the unit is off or no house is set.
            WorldClimateManager.Instance.currentHouseHotDegree.houseDegree += currentClimate.hottnestEffectValue;
        }
    }

    public void OffClimate()
    {
        currentClimate.climateOn = false;

        if (currentClimate.climateOn)
        {
            statusOff.gameObject.SetActive(false);
            statusOn.gameObject.SetActive(true);
        }
        else
        {
            statusOff.gameObject.SetActive(true);
            statusOn.gameObject.SetActive(false);
        }

        currentClimate.mySource.enabled = false;

        AudioManager.Instance.PlaySound(AudioManager.Instance.btnClick1, 0.3f);
    }

    public void OnValueClimateSliderChanged(float _value)
    {
        // Reads the slider directly and stores it as the unit's degree; Climate.Update converts it
        // to an effect on the next frame.
        currentClimate.degree = climateSlider.value;
    }

    public void SetClimate(Climate climate)
    {
        currentClimate = climate;

        climateSlider.value = currentClimate.degree;
        climateObj.SetActive(true);

        if (currentClimate.climateOn)
        {
            statusOff.gameObject.SetActive(false);
            statusOn.gameObject.SetActive(true);

            if (WorldClimateManager.Instance.currentHouseHotDegree != null)
            {
                WorldClimateManager.Instance.currentHouseHotDegree.houseDegree += (currentClimate.hottnestEffectValue * - 1);
            }
        }
        else
        {
            statusOff.gameObject.SetActive(true);
            statusOn.gameObject.SetActive(false);
        }

        if (WorldClimateManager.Instance.currentHouseHotDegree != null)
        {
            // Stored on the unit so Climate can subtract its effect from this house when it is
            // switched off or destroyed.
            currentClimate.savedHouseHotDegree = WorldClimateManager.Instance.currentHouseHotDegree;
        }

   
    }
}
