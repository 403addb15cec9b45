/*
 * Shows a marketplace page only while the VPN reports online, and every frame refreshes the BTC
 * balance and backdoor count from PlayerPrefs. Both items cost 0.005 BTC. Buying the wall hack
 * stores 50 under "buyedwallhack" and starts a progress slider that rises 2 per second, so going
 * from 0 to 100 takes 50 seconds before the completed panel and app appear.
 */
using UnityEngine;
using UnityEngine.UI;


public class DeepWeb : MonoBehaviour
{
    public GameObject vpnRequired;
    public GameObject mainPage;
    public Vpn vpn;
    public Text btcTxt;
    public Text ownedBackdoorTxt;
    public Text btc2Txt;
    public Slider wallHackSlider;
    public GameObject wallHackBuyCompleted;
    public GameObject wallHackApp;
    public GameObject wallHackBtn;
    public Text sliderValueTxt;
    /// <summary>
    /// Since BuyWallHack stores 50, any later Load sees at least 5 and shows the finished purchase
    /// directly, skipping the slider.
    /// </summary>
    public void Load()
    {
        if (PlayerPrefs.GetInt("buyedwallhack") >=5)
        {
            wallHackBtn.SetActive(false);
            wallHackBuyCompleted.SetActive(true);
            wallHackApp.SetActive(true);
        }
    }
    void Update()
    {
        if (wallHackSlider.gameObject.activeInHierarchy)
        {
            wallHackSlider.value += Time.deltaTime * 2;
            // Text shows one decimal with a leading percent sign, e.g. 37.4 becomes "%37.4".
            sliderValueTxt.text = "%" + wallHackSlider.value.ToString("F1");
            if (wallHackSlider.value >= 100)
            {
                wallHackBuyCompleted.SetActive(true);
                wallHackApp.SetActive(true);
                wallHackSlider.gameObject.SetActive(false);
            }
        }
        if (vpn.vpnOnline)
        {
            vpnRequired.SetActive(false);
            mainPage.SetActive(true);
        }
        else
        {
            vpnRequired.SetActive(true);
            mainPage.SetActive(false);
        }

        btcTxt.text = PlayerPrefs.GetFloat("coinbtc").ToString("F5") + "BTC";
        btc2Txt.text = btcTxt.text;
        ownedBackdoorTxt.text = PlayerPrefs.GetInt("backdoorhack").ToString();
    }

    public void BuyBackdoorHack()
    {
        // A balance of 0.012 passes and leaves 0.007; 0.004 only shows the warning.
        if (PlayerPrefs.GetFloat("coinbtc") >= 0.005f)
        {
            PlayerPrefs.SetInt("backdoorhack", PlayerPrefs.GetInt("backdoorhack") + 1);
            PlayerPrefs.SetFloat("coinbtc", PlayerPrefs.GetFloat("coinbtc") - 0.005f);
        }
        else
        {
            WarningTipManager.Instance.ShowWarning("Not enough BTC found", 1.5f);
        }
        // The click sound plays whether or not the purchase went through.
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }

    public void BuyWallHack()
    {
        if (PlayerPrefs.GetFloat("coinbtc") >= 0.005f)
        {
            PlayerPrefs.SetInt("buyedwallhack", 50);
            PlayerPrefs.SetFloat("coinbtc", PlayerPrefs.GetFloat("coinbtc") - 0.005f);
            wallHackSlider.gameObject.SetActive(true);
            wallHackSlider.value = 0;
            wallHackBtn.SetActive(false);
        }
        else
        {
            WarningTipManager.Instance.ShowWarning("Not enough BTC found", 1.5f);
        }
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1, 0);
    }
}
