/*
 * Hides this shop dog at start if its PlayerPrefs flag, keyed by the object's name, is already
 * set. Buying records the flag and activates, names and saves the spawned dog.
 */
using UnityEngine;

public class BuyableDog : MonoBehaviour
{
    public string dogName;
    public string dogDesc;
    public int dogValue;
    public GameObject spawnedDog;
    void Start()
    {
        if (PlayerPrefs.GetString("buyeabledogisbuyed" + this.transform.name) == "dogbuyed")
        {
            this.gameObject.SetActive(false);
        }
    }

    public void DogBuyed(string name)
    {
        // The key uses the object's name, so renaming the object loses the bought state.
        PlayerPrefs.SetString("buyeabledogisbuyed" + this.transform.name, "dogbuyed");
        spawnedDog.SetActive(true);
        this.gameObject.SetActive(false);
        spawnedDog.GetComponent<Dog>().dogName = name;
        spawnedDog.GetComponent<Dog>().Save();
    }
}
