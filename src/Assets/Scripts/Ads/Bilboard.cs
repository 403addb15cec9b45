/*
 * Shows either a paid campaign's channel name and message or a randomly chosen default ad on one
 * billboard, and saves the campaign in PlayerPrefs under keys that end in value. LoadBilboard
 * restores a saved campaign whose day counter is at least 1. Otherwise it falls through to
 * CheckBilboard, which spends one day and shows a random ad once no days remain.
 */
using UnityEngine;
using NaughtyAttributes;
using TMPro;
using System;
using UnityEngine.UI;
using DG.Tweening;

public class Bilboard : MonoBehaviour
{
    public Text channelNameTxt, adsMessageTxt;
    public int bilboardUsedDay = 0;
    public GameObject[] myAds;
    /// <summary>
    /// Suffix for every PlayerPrefs key of this billboard, so billboards with the same value share
    /// one saved campaign.
    /// </summary>
    public int value;
    public bool bilboardActive;

    public void LoadBilboard()
    {
        if (PlayerPrefs.GetInt("bilboardCounter" + value) >= 1)
        {
            SetBilboard(PlayerPrefs.GetString("bilboardChannelname" + value), PlayerPrefs.GetString("bilboardAdsMessage" + value), PlayerPrefs.GetInt("bilboardCounter" + value));
        }
        else
        {
            CheckBilboard();
        }

    }

    public void SetBilboard(string _channelName, string _adsMessage, int bilboardDay)
    {
        for (int i = 0; i < myAds.Length; i++)
        {
            myAds[i].SetActive(false);
        }





        channelNameTxt.text = _channelName.ToString();
        adsMessageTxt.text = _adsMessage.ToString();
        PlayerPrefs.SetString("bilboardChannelname" + value, _channelName);
        PlayerPrefs.SetString("bilboardAdsMessage" + value, _adsMessage);
        bilboardUsedDay = bilboardDay;

        PlayerPrefs.SetInt("bilboardCounter" + value, bilboardDay);
        bilboardActive = true;

    }
    [Button("Check Bilboard")]
    public void CheckBilboard()
    {
        // Example: with 2 days left the counter drops to 1 and the campaign stays; with 1 left it
        // drops to 0 and a random ad replaces the campaign.
        if (bilboardUsedDay >= 1)
        {
            bilboardUsedDay -= 1;

        }
        if (bilboardUsedDay <= 0)
        {
            for (int i = 0; i < myAds.Length; i++)
            {
                myAds[i].SetActive(false);
            }
            myAds[UnityEngine.Random.Range(0, myAds.Length)].SetActive(true);
            bilboardActive = false;
        }
        PlayerPrefs.SetInt("bilboardCounter" + value, bilboardUsedDay);
    }
}
