/*
 * Offers a coding job with a random entrance fee and payout, passed to jobs when taken.
 */
using UnityEngine;
using UnityEngine.UI;

public class CodingJob : MonoBehaviour
{
    public Jobs jobs;

    public int entranceFee;
    public int fee;

    public Text entranceFeeTxt;
    public Text feeTxt;

    public void SetJob()
    {
        // Integer Random.Range excludes 30, so fees run from 1 to 29; a fee of 12 gives a payout
        // of 60.
        entranceFee = Random.Range(1, 30);
        fee = entranceFee * 5;

        entranceFeeTxt.text = "$" + entranceFee.ToString("F0");
        feeTxt.text = "$" + fee.ToString("F0");
    }

    public void TakeJobButton()
    {
        jobs.TakeCodingJob(entranceFee,fee,gameObject);
    }
}
