/*
 * Spins a fan part and lowers the current house's temperature by ventDegree while it runs. A part
 * that is already built turns on one second after Start, and a new build turns on through
 * BuildCompleted. CloseVent and OnDestroy add ventDegree back only while openFan is set.
 */
using UnityEngine;

public class FanRotator : MonoBehaviour
{
    public Transform rotateObj;
    public bool openFan;
    public float speedX;
    public float speedY;
    public float speedZ;
    public AudioSource mySource;

    /// <summary>
    /// Degrees taken off houseDegree while the fan runs; a value of zero or less changes nothing.
    /// </summary>
    public float ventDegree;


    void Start() 
    {
        // One second after Start, a part that is already built is switched on.
        Invoke("freshStartCheck",1f);
    }

    void freshStartCheck()
    {
        if (this.GetComponent<Parts>().builded && !openFan) 
        {
           openFan = true;
           if (ventDegree > 0 && WorldClimateManager.Instance.currentHouseHotDegree != null)
           {
                WorldClimateManager.Instance.currentHouseHotDegree.houseDegree -= ventDegree;
           }
        }
    }

    public void BuildCompleted()
    {
        openFan = true;
        if (ventDegree > 0 && WorldClimateManager.Instance.currentHouseHotDegree != null)
        {
            WorldClimateManager.Instance.currentHouseHotDegree.houseDegree -= ventDegree;
        }
    }

    void Update()
    {
        if (openFan)
        {
            // Speeds are degrees per second around each local axis.
            rotateObj.Rotate(speedX * Time.deltaTime, speedY * Time.deltaTime, speedZ * Time.deltaTime);
        }
    }

    public void CloseVent() 
    {
        if (openFan)
        {
           openFan = false;
           if (ventDegree > 0 && WorldClimateManager.Instance.currentHouseHotDegree != null)
           {
             WorldClimateManager.Instance.currentHouseHotDegree.houseDegree += ventDegree;
           }
        }
    }

    void OnDestroy() 
    {
        if (openFan)
        {
           openFan = false;
           if (ventDegree > 0 && WorldClimateManager.Instance.currentHouseHotDegree != null)
           {
            WorldClimateManager.Instance.currentHouseHotDegree.houseDegree += ventDegree;
           }
        }
    }
}
