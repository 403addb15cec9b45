/*
 * Simulates installing seven apps. A download call sets that app's flag and shows its setup
 * slider. Update then fills the slider by elapsed time and, once it reaches 100, shows the
 * completion text and desktop icon and saves a "complete" string in PlayerPrefs. Start reads those
 * strings back, so apps installed in an earlier session appear finished with their slider and
 * button hidden. Each app repeats the same pattern through its own App reference, icon, flag and
 * key, so adding an app means extending Start, Update and the download methods together.
 */
using UnityEngine;

public class AppsManager : MonoBehaviour
{
    /// <summary>
    /// Each App supplies setupSlider, setupisCompleteTxt and Btn. The matching icon field and
    /// download flag below must refer to the same app.
    /// </summary>
    public App steem;
    public App avest;
    public App miner;
    public App ops;
    public App vpn;
    public App streamLap;
    public App spotiry;

    public GameObject steemDesktopIcon;
    public GameObject avestDesktopIcon;
    public GameObject minerDesktopIcon;
    public GameObject opsDesktopIcon;
    public GameObject vpnDesktopIcon;
    public GameObject streamlapIcon;
    public GameObject spotryIcon;

    /// <summary>
    /// True while that app's install is in progress. Update advances its slider only while the flag
    /// is set, and clears it on completion.
    /// </summary>
    public bool downloadSteam ;
    public bool downloadAvest;
    public bool downloadMiner;
    public bool downloadOps;
    public bool downloadVpn;
    public bool downloadStreamLap;
    public bool downloadSpotiry;


    /// <summary>
    /// Starts the install without animation or sound. The slider's current value is kept, so
    /// calling this mid-install just continues, and if the slider still holds 100 or more the next
    /// Update completes at once.
    /// </summary>
    public void DownloadSteamApp() {
        downloadSteam = true;
        steem.setupSlider.gameObject.SetActive(true);
    }
    public void DownloadAvestApp()
    {
        downloadAvest = true;
        avest.setupSlider.gameObject.SetActive(true);
    }
    public void DownloadMinerApp()
    {
        downloadMiner = true;
        miner.setupSlider.gameObject.SetActive(true);
    }
    public void DownloadOpsApp()
    {
        downloadOps = true;
        ops.setupSlider.gameObject.SetActive(true);
    }
    public void DownloadVpnApp()
    {
        downloadVpn = true;
        vpn.setupSlider.gameObject.SetActive(true);
    }
    public void DownloadStreamLap()
    {
        downloadStreamLap = true;
        streamLap.setupSlider.gameObject.SetActive(true);
    }
    public void DownloadSpotiry()
    {
        downloadSpotiry = true;
        spotiry.setupSlider.gameObject.SetActive(true);
    }

    /// <summary>
    /// Restores finished installs from PlayerPrefs. GetString returns an empty string for a missing
    /// key, so an app counts as installed only if its key was saved as complete. Besides what
    /// Update's completion does, this also hides the app's Btn.
    /// </summary>
    void Start() {
        if (PlayerPrefs.GetString("steemdownload") == "complete") {
            steem.setupisCompleteTxt.SetActive(true);
            steem.setupSlider.gameObject.SetActive(false);
            steemDesktopIcon.SetActive(true);
            steem.Btn.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("avestdownload") == "complete")
        {
            avest.setupisCompleteTxt.SetActive(true);
            avest.setupSlider.gameObject.SetActive(false);
            avestDesktopIcon.SetActive(true);
            avest.Btn.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("minerdownload") == "complete")
        {
            miner.setupisCompleteTxt.SetActive(true);
            miner.setupSlider.gameObject.SetActive(false);
            minerDesktopIcon.SetActive(true);
            miner.Btn.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("opsdownload") == "complete")
        {
            ops.setupisCompleteTxt.SetActive(true);
            ops.setupSlider.gameObject.SetActive(false);
            opsDesktopIcon.SetActive(true);
            ops.Btn.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("vpndownload") == "complete")
        {
            vpn.setupisCompleteTxt.SetActive(true);
            vpn.setupSlider.gameObject.SetActive(false);
            vpnDesktopIcon.SetActive(true);
            vpn.Btn.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("streamlapdownload") == "complete")
        {
            streamLap.setupisCompleteTxt.SetActive(true);
            streamLap.setupSlider.gameObject.SetActive(false);
            streamlapIcon.SetActive(true);
            streamLap.Btn.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("spotirydownload") == "complete")
        {
            spotiry.setupisCompleteTxt.SetActive(true);
            spotiry.setupSlider.gameObject.SetActive(false);
            spotryIcon.SetActive(true);
            spotiry.Btn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Button variant of the download start. Besides setting the flag and showing the slider, it
    /// sets click on the pressed button's Animator and plays the computer click through the
    /// AudioManager singleton, which must already exist.
    /// </summary>
    public void DownloadSteamBTN(Animator anim) {
        downloadSteam = true;
        steem.setupSlider.gameObject.SetActive(true);
        anim.SetBool("click", true);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }
    public void DownloadAvestBTN(Animator anim)
    {
        downloadAvest = true;
        avest.setupSlider.gameObject.SetActive(true);
        anim.SetBool("click", true);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }
    public void DownloadMinerBTN(Animator anim)
    {
        downloadMiner = true;
        miner.setupSlider.gameObject.SetActive(true);
        anim.SetBool("click", true);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }
    public void DownloadOpsBTN(Animator anim)
    {
        downloadOps = true;
        ops.setupSlider.gameObject.SetActive(true);
        anim.SetBool("click", true);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }
    public void DownloadVpnBTN(Animator anim)
    {
        downloadVpn = true;
        vpn.setupSlider.gameObject.SetActive(true);
        anim.SetBool("click", true);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }
    public void DownloadStreamLapBTN(Animator anim)
    {
        downloadStreamLap = true;
        streamLap.setupSlider.gameObject.SetActive(true);
        anim.SetBool("click", true);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }
    /// <summary>
    /// Overload of DownloadSpotiry that takes the button's Animator and gives the same click
    /// feedback as the other BTN methods.
    /// </summary>
    public void DownloadSpotiry(Animator anim)
    {
        downloadSpotiry = true;
        spotiry.setupSlider.gameObject.SetActive(true);
        anim.SetBool("click", true);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }

    /// <summary>
    /// Advances each active install by Time.deltaTime per frame, one unit per second of scaled game
    /// time, so a slider starting at 0 needs about 100 seconds to reach the threshold. Each
    /// completion branch runs once per install because it clears its flag first.
    /// </summary>
    void Update()
    {
        if (downloadSteam)
        {
            if (steem.setupSlider.value >= 100)
            {
                downloadSteam = false;
                steem.setupisCompleteTxt.SetActive(true);
                steem.setupSlider.gameObject.SetActive(false);
                steemDesktopIcon.SetActive(true);
                // Start checks this exact key and value on the next launch, so both strings must
                // match the ones read there.
                PlayerPrefs.SetString("steemdownload", "complete");
            }
            else
            {
                // While the slider is below 100, it grows by the seconds elapsed in this frame.
                steem.setupSlider.value += Time.deltaTime;
            }
        }
        if (downloadAvest)
        {
            if (avest.setupSlider.value >= 100)
            {
                downloadAvest = false;
                avest.setupisCompleteTxt.SetActive(true);
                avest.setupSlider.gameObject.SetActive(false);
                avestDesktopIcon.SetActive(true);
                PlayerPrefs.SetString("avestdownload", "complete");
            }
            else
            {
                avest.setupSlider.value += Time.deltaTime;
            }
        }
            if (downloadMiner)
        {
            if (miner.setupSlider.value >= 100)
            {
                downloadMiner = false;
                miner.setupisCompleteTxt.SetActive(true);
                miner.setupSlider.gameObject.SetActive(false);
                minerDesktopIcon.SetActive(true);
                PlayerPrefs.SetString("minerdownload", "complete");
            }
            else
            {
                miner.setupSlider.value += Time.deltaTime;
            }
        }
        if (downloadOps)
        {
            if (ops.setupSlider.value >= 100)
            {
                downloadOps = false;
                ops.setupisCompleteTxt.SetActive(true);
                ops.setupSlider.gameObject.SetActive(false);
                opsDesktopIcon.SetActive(true);
                PlayerPrefs.SetString("opsdownload", "complete");
                // Only the ops install reports a quest completion, and only in the frame its
                // slider crosses the threshold.
                QuestManager.Instance.CompleteQuest(6);
            }
            else
            {
                ops.setupSlider.value += Time.deltaTime;
            }
        }
        if (downloadVpn)
        {
            if (vpn.setupSlider.value >= 100)
            {
                downloadVpn = false;
                vpn.setupisCompleteTxt.SetActive(true);
                vpn.setupSlider.gameObject.SetActive(false);
                vpnDesktopIcon.SetActive(true);
                PlayerPrefs.SetString("vpndownload", "complete");
            }
            else
            {
                vpn.setupSlider.value += Time.deltaTime;
            }
        }
        if (downloadStreamLap)
        {
            if (streamLap.setupSlider.value >= 100)
            {
                downloadStreamLap = false;
                streamLap.setupisCompleteTxt.SetActive(true);
                streamLap.setupSlider.gameObject.SetActive(false);
                streamlapIcon.SetActive(true);
                PlayerPrefs.SetString("streamlapdownload", "complete");
            }
            else
            {
                streamLap.setupSlider.value += Time.deltaTime;
            }
        }
        if (downloadSpotiry)
        {
            if (spotiry.setupSlider.value >= 100)
            {
                downloadSpotiry = false;
                spotiry.setupisCompleteTxt.SetActive(true);
                spotiry.setupSlider.gameObject.SetActive(false);
                spotryIcon.SetActive(true);
                PlayerPrefs.SetString("spotirydownload", "complete");
            }
            else
            {
                spotiry.setupSlider.value += Time.deltaTime;
            }
        }
    }
}
