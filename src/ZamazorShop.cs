/*
 * Sleep reactivates every object in zamazorProducts, so any hidden products show again.
 */
using UnityEngine;

public class ZamazorShop : MonoBehaviour
{
    public GameObject[] zamazorProducts;

    public void Sleep()
    {
        foreach(GameObject myList in zamazorProducts)
        {
            myList.SetActive(true);
        }
    }
}
