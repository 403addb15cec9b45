/*
 * Shows short stat-change notices for health, hunger, hygiene, toilet, energy and money in a
 * vertical list. SetInfo activates the matching entry and writes its value, then timers hide every
 * entry after 4 seconds. The layout group is enabled for a quarter second so that newly shown
 * entries get arranged, then turned off again.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoManager : MonoBehaviour
{
    public GameObject HealthInfo;
    public GameObject hungerInfo;
    public GameObject hygianeInfo;
    public GameObject toiletInfo;
    public GameObject energyInfo;
    public GameObject moneyInfo;

    public Text healthTxt;
    public Text hungerTxt;
    public Text hygianeTxt;
    public Text toiletTxt;
    public Text energyTxt;
    public Text moneyTxt;
    public static InfoManager Instance;
    public VerticalLayoutGroup verticalLayoutGroup;
    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// infoType must match one of the exact lowercase strings below; any other string shows nothing
    /// but still restarts the timers.
    /// </summary>
    public void SetInfo(string infoType,float infoValue)
    {
        if (infoType=="health")
        {
            HealthInfo.SetActive(true);
            healthTxt.text = infoValue.ToString();
        }
        if (infoType == "hunger")
        {
            hungerInfo.SetActive(true);
            hungerTxt.text = infoValue.ToString();
        }
        if (infoType == "hygiane")
        {
            hygianeInfo.SetActive(true);
            hygianeTxt.text = infoValue.ToString();
        }
        if (infoType == "toilet")
        {
            toiletInfo.SetActive(true);
            toiletTxt.text = infoValue.ToString();
        }
        if (infoType == "energy")
        {
            energyInfo.SetActive(true);
            energyTxt.text = infoValue.ToString();
        }
        if (infoType == "money")
        {
            moneyInfo.SetActive(true);
            // Gains get a plus sign: 50 shows "+50", -20 shows "-20", and 0 shows "0".
            if (infoValue>0)
            {
                moneyTxt.text = "+" + infoValue.ToString();
            }
            else
            {
                moneyTxt.text = infoValue.ToString();
            }
        }
        // CancelInvoke drops any pending hide calls, so a new notice restarts the 4-second window
        // instead of vanishing early.
        CancelInvoke();
        verticalLayoutGroup.enabled = true;
        Invoke("closeverticalayout", 0.25f);
        Invoke("closeAllOpenInfos", 4);
    }
    void closeverticalayout()
    {
        verticalLayoutGroup.enabled = false;
    }
    void closeAllOpenInfos()
    {
        HealthInfo.SetActive(false);
        hungerInfo.SetActive(false);
        hygianeInfo.SetActive(false);
        toiletInfo.SetActive(false);
        energyInfo.SetActive(false);
        moneyInfo.SetActive(false);
        verticalLayoutGroup.enabled = true;
    }
}
