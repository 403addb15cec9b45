/*
 * Rolls a bargain with about a 35 percent chance to pass, stores the result and shows the matching
 * pass or fail object.
 */
using UnityEngine;

public class Bargaining : MonoBehaviour
{
    public GameObject bargainingFail;

    public GameObject bargainingPassed;

    public bool bargainSituation;

    public void SetBargaining()
    {
        if (Random.value > 0.65f)
        {
            bargainSituation = true;
            bargainingPassed.SetActive(true);
            bargainingFail.SetActive(false);
        }
        else
        {
            bargainSituation = false;
            bargainingPassed.SetActive(false);
            bargainingFail.SetActive(true);
        }
    }
}
