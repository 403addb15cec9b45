/*
 * Holds one air conditioner's setting and turns its degree into an effect on a house temperature.
 * Update maps whole degrees from 17 to 30 to hottnestEffectValue. Switching the unit off or
 * destroying it while on subtracts that effect from savedHouseHotDegree, the house that
 * ClimateManager recorded for it.
 */
using UnityEngine;
using UnityEngine.Audio;

public class Climate : MonoBehaviour
{
    public bool climateOn;

    public AudioSource mySource;

    public float degree;
    public float hottnestEffectValue;

    public float savedHottnestEffectValue;

    public HouseHotDegree savedHouseHotDegree;

    /// <summary>
    /// Runs every frame. 17 gives -6, rising to -1 at 24, with 21 to 23 all -2; 25 gives +1, rising
    /// to +6 at 30. A degree outside 17 to 30, or one that is not exactly whole, keeps the previous
    /// value.
    /// </summary>
    private void Update()
    {
        if (degree == 17)
        {
            hottnestEffectValue = -6;
        }
        if (degree == 18)
        {
            hottnestEffectValue = -5;
        }
        if (degree == 19)
        {
            hottnestEffectValue = -4;
        }
        if (degree == 20)
        {
            hottnestEffectValue = -3;
        }
        if (degree == 21)
        {
            hottnestEffectValue = -2;
        }
        if (degree == 22)
        {
            hottnestEffectValue = -2;
        }
        if (degree == 23)
        {
            hottnestEffectValue = -2;
        }
        if (degree == 24)
        {
            hottnestEffectValue = -1;
        }
        if (degree == 25)
        {
            hottnestEffectValue = 1;
        }
        if (degree == 26)
        {
            hottnestEffectValue = 2;
        }
        if (degree == 27)
        {
            hottnestEffectValue = 3;
        }
        if (degree == 28)
        {
            hottnestEffectValue = 4;
        }
        if (degree == 29)
        {
            hottnestEffectValue = 5;
        }
        if (degree == 30)
        {
            hottnestEffectValue = 6;
        }
    }

    /// <summary>
    /// Undoes the effect only if the unit was on. For example, an effect of -3 raises houseDegree
    /// by 3. The unit is then marked off.
    /// </summary>
    public void ClimateClosedStatus()
    {
        if (climateOn)
        {
            if (savedHouseHotDegree != null)
            {
                savedHouseHotDegree.houseDegree += (hottnestEffectValue * -1);
            }
          
        }
        climateOn = false;
    }

    private void OnDestroy()
    {
        if (climateOn)
        {
            if (savedHouseHotDegree != null)
            {
                savedHouseHotDegree.houseDegree += (hottnestEffectValue * -1);
            }

            climateOn = false;
        }
    }
}
