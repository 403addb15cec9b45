/*
 * Tracks whether this object is inside a trigger that has an InternetSetter, and saves and loads
 * houseNumber under the fixed PlayerPrefs key "housenumber".
 */
using UnityEngine;

public class HouseNumber : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at whichever instance woke last.
    /// </summary>
    public static HouseNumber Instance;

    public int houseNumber;
    public bool isHome;

    private void Awake()
    {
        Instance = this;
    }

    // On the player: the house triggers are the ones that set houseNumber (InternetSetter).
    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<InternetSetter>() != null)
        {
            isHome = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<InternetSetter>() != null)
        {
            isHome = false;
        }
    }

    public void Save()
    {
        PlayerPrefs.SetInt("housenumber", houseNumber);
    }

    public void Load()
    {
        // Gives 0 when nothing was saved.
        houseNumber = PlayerPrefs.GetInt("housenumber");
    }
}
